namespace Bytescout.FormFillerScout.Document
{
    /// <summary>
    /// Editing tools; ftNone means no tool is active.
    /// </summary>
    public enum FormTool
    {
        ftNone, // no tool selected (standart behaviour)
        ftSelect, // selection tool
        ftTextTool, // input text into document
        ftCheckTool, // add check lines to document,
        ftHand, //scroll document
    }

    /// <summary>
    /// Mouse-drag states for the selection tool.
    /// </summary>
    public enum SelectionMode
    {
        None,
        NetSelection,
        Move,
        Size
    }
}
