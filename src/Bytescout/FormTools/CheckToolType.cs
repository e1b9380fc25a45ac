namespace Bytescout.FormTools
{
    /// <summary>
    /// Styles for drawing a checkmark.
    /// </summary>
    public enum CheckToolType
    {
        cttRect, // rect-like check
        cttRound, // round check
        cttSimpleCheck, // simple check line
    }
}
