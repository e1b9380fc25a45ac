/*
 * Holds the program's user-visible English text as public constants: menu names, menu item
 * captions, tool captions, dialog prompts, error text and progress messages. The class has no
 * state and no methods. C# const strings are copied into each compiled caller, so an edited value
 * reaches another assembly only after that assembly is rebuilt.
 */
using System;

namespace UiText
{
    public static class UiMessages
    {
        public const string RemoveItemsConfirmation = "Are you really want to remove items(s)?";
        /// <summary>
        /// ErrorCaption is a bare title word kept apart from NotProjectFileError, so the caption
        /// and the message text can change independently.
        /// </summary>
        public const string ErrorCaption = "Error";
        /// <summary>
        /// Top-level menu names start here. The Edit, Image and Help menu names are declared
        /// further down, after the error strings.
        /// </summary>
        public const string FileMenu = "File";
        public const string ViewMenu = "View";
        public const string ToolsMenu = "Tools";
        /// <summary>
        /// These captions end in a space followed by three dots. OpenProjectLongText and
        /// SaveProjectLongText have no space before the dots, so the two pairs do not compare
        /// equal.
        /// </summary>
        public const string OpenProjectDialog = "Open Project ...";
        public const string OpenDialog = "Open ...";
        public const string PrintSetup = "Print Setup";
        public const string ExitItem = "Exit";
        public const string SaveAsPdfFormItem = "Save as PDF Form ...";
        public const string AcquireItem = "Acquire ...";
        public const string CutItem = "Cut";
        public const string PasteItem = "Paste";
        public const string FontItem = "Font ...";
        /// <summary>
        /// The clockwise caption here and the counter-clockwise caption below are separate
        /// constants, so a wording change must be made in both.
        /// </summary>
        public const string RotateClockwiseItem = "Rotate Picture clockwize";
        public const string EnterDegreesItem = "Enter Degrees ...";
        public const string AutoFindFieldsItem = "AutoFind Fields to Fill";
        public const string ConvertToBlackAndWhiteItem = "Convert To Black and White";
        /// <summary>
        /// The tool captions repeat the values of the menu-text constants further down (Select,
        /// Remove, Add Field and so on). Each is its own constant, so editing one leaves its twin
        /// unchanged.
        /// </summary>
        public const string SelectTool = "Select";
        public const string RemoveTool = "Remove";
        public const string AddFieldTool = "Add Field";
        public const string AddCheckmarkTool = "Add Checkmark";
        public const string SelectFontTool = "Select Font";
        public const string ZoomInTool = "Zoom In";
        public const string ZoomOutTool = "Zoom Out";
        /// <summary>
        /// The trailing colon is part of the value.
        /// </summary>
        public const string ZoomLabel = "Zoom:";

        /// <summary>
        /// RemoveCaption has the same value as RemoveTool and RemoveMenuText: three names for one
        /// text.
        /// </summary>
        public const string RemoveCaption = "Remove";
        /// <summary>
        /// Message body only; it holds no caption and no file name.
        /// </summary>
        public const string NotProjectFileError = "File is not a project format file";
        /// <summary>  Edit  </summary>
        public const string EditMenu = "Edit";
        /// <summary>  Image  </summary>
        public const string ImageMenu = "Image";
        /// <summary>  Help  </summary>
        public const string HelpMenu = "Help";
        /// <summary>
        /// This is the second block of menu item captions: saving, printing, PDF export, scanning,
        /// source selection, clipboard, format, rotation, cleanup and about.
        /// </summary>
        public const string SaveProjectDialog = "Save Project ...";
        public const string PrintDialog = "Print ...";
        public const string PrintPreview = "Print Preview ...";
        public const string SaveAsPdfItem = "Save as PDF ...";
        public const string ScanImageItem = "Scan Image ...";
        public const string SelectSourceItem = "Select Source ...";
        public const string CopyItem = "Copy";
        public const string FormatItem = "Format";
        public const string RotateItem = "Rotate";
        public const string RotateCounterClockwiseItem = "Rotate Picture counter-clockwize";
        public const string AutoRotationItem = "Auto-Rotation";
        public const string RemovePictureNoiseItem = "Remove Picture Noise";
        public const string AboutItem = "About ...";
        /// <summary>
        /// These menu-text twins of the tool captions above hold the same values under separate
        /// names.
        /// </summary>
        public const string SelectMenuText = "Select";
        public const string RemoveMenuText = "Remove";
        public const string AddFieldMenuText = "Add Field";
        public const string AddCheckmarkMenuText = "Add Checkmark";
        public const string SelectFontMenuText = "Select Font";
        public const string ZoomInMenuText = "Zoom In";
        public const string ZoomOutMenuText = "Zoom Out";
        public const string OpenProjectLongText = "Open Project...";

        public const string SaveProjectLongText = "Save Project...";

        public const string PrintDocumentText = "Print Document";
        /// <summary> Insert Image </summary>
        public const string InsertImageText = "Insert Image";
        /// <summary> Cut to Clipboard </summary>
        public const string CutToClipboardText = "Cut to Clipboard";
        /// <summary> Copy to Clipboard  </summary>
        public const string CopyToClipboardText = "Copy to Clipboard";
        /// <summary> Paste from Clipboard </summary>
        public const string PasteFromClipboardText = "Paste from Clipboard";
        /// <summary>
        /// Fit To Width
        /// </summary>
        public const string FitToWidthText = "Fit To Width";
        /// <summary>
        /// Fit To Height
        /// </summary>
        public const string FitToHeightText = "Fit To Height";
        /// <summary>
        /// Fit To Page
        /// </summary>
        public const string FitToPageText = "Fit To Page";
        /// <summary>
        /// Bold
        /// </summary>
        public const string BoldText = "Bold";
        /// <summary>
        /// Italic
        /// </summary>
        public const string ItalicText = "Italic";
        /// <summary>
        /// Underline
        /// </summary>
        public const string UnderlineText = "Underline";
        /// <summary>
        /// This prefix leaves an angle bracket open, and FileOpenedSuffix closes it. If the two are
        /// joined around form.png, the result is "When file is opened &lt;form.png&gt; do ...".
        /// </summary>
        public const string FileOpenedPrefix = "When file is opened <";
        /// <summary>
        /// This suffix begins with the closing bracket for FileOpenedPrefix, so the bracketed
        /// phrase is complete only when both are used together.
        /// </summary>
        public const string FileOpenedSuffix = "> do ...";
        // please wait while program is removing picture noise
        public const string RemovingNoiseMessage = "Please wait while program is removing picture noise ...";
        //  Please wait while program is auto rotating page
        public const string AutoRotatingMessage = "Please wait while program auto-rotating page ...";
        /// <summary>
        /// Please enter angle to rotate:
        /// </summary>
        public const string AngleInputPrompt = "Please enter angle to rotate:";
        /// <summary>
        /// Type angle value (degress)
        /// </summary>
        public const string AngleInputTitle = "Type angle value (degress)";
        /// <summary>
        /// Please wait while program detects text fields to fill
        /// </summary>
        public const string DetectingFieldsMessage = "Please wait while program detects text fields to fill...";
        /// <summary>
        /// Fields detection completed
        /// </summary>
        public const string FieldsDetectedMessage = "Fields detection completed";
        /// <summary>
        /// Auto-Rotation completed
        /// </summary>
        public const string AutoRotationCompleted = "Auto-rotation completed";
        /// <summary>
        /// Noise removal completed
        /// </summary>
        public const string NoiseRemovalCompleted = "Noise removal completed";
    }
}
