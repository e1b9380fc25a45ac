/*
 * Holds the program's Russian interface text as compile-time constants: progress and completion
 * messages for page processing, confirmation and error captions, menu and item labels, and toolbar
 * names and tips. Because they are const, their values are copied into each assembly that uses
 * them at compile time, so changing one requires those callers to be rebuilt.
 */
namespace Resources
{
    public static class UiStrings
    {
        #region --- STRING ---
        /// <summary>
        /// PromptAfterOpen ends with an opening angle bracket and PromptDoAction starts with the
        /// closing one, so text joined between the two comes out bracketed.
        /// </summary>
        public const string PromptAfterOpen = "После открытия файла <";
        public const string PromptDoAction = "> сделать ...";
        /// <summary>
        /// WaitingDenoise, WaitingRotate and WaitingAutoFields ask the user to wait during noise
        /// removal, page rotation and automatic field creation. The three strings ending in Done
        /// below are their completion counterparts.
        /// </summary>
        public const string WaitingDenoise = "Пожалуйста, подождите пока программа очищает от шумов страницу ...";
        public const string WaitingRotate = "Пожалуйста, подождите пока программа поворачивает страницу ...";
        /// <summary>
        /// Two angle prompts: the first asks for an angle, the second asks for it in degrees.
        /// </summary>
        public const string PromptEnterAngle = "Пожалуйста, введите угол:";
        public const string PromptAngleInDegrees = "Пожалуйста, введите угол в градусах";
        public const string WaitingAutoFields = "Пожалуйста, подождите пока программа создает поля ...";
        public const string AutoFieldsDone = "Автосоздание полей закончено!";
        public const string AutoRotateDone = "Автоповорот закончен!";
        public const string DenoiseDone = "Очистка от шумов закончена!";

        /// <summary>
        /// The question and caption for confirming a deletion, the caption for errors, and the
        /// message for a file that is not a project file.
        /// </summary>
        public const string ConfirmDeleteQuestion = "Вы действительно хотите удалисть?";
        public const string DeleteCaption = "Удалить";
        public const string ErrorCaption = "Ошибка";
        public const string NotProjectFileMessage = "Файл не являеться файлов проекта.";
        /// <summary>
        /// Top-level menu names: File, Edit, View, Image, Tools and Help.
        /// </summary>
        public const string FileMenu = "Файл";
        public const string EditMenu = "Правка";
        public const string ViewMenu = "Просмотр";
        public const string ImageMenu = "Изображение";
        public const string ToolsMenu = "Инструменты";
        public const string HelpMenu = "Справка";
        /// <summary>
        /// File menu items for projects, opening, printing, PDF output, scanning and exit.
        /// </summary>
        public const string OpenProjectItem = "Открыть проект ...";
        public const string SaveProjectItem = "Сохранить проект ...";
        public const string OpenItem = "Открыть ...";
        public const string PrintItem = "Печать ...";
        public const string PrintSettingsItem = "Настройки печати";
        public const string PrintPreviewItem = "Предварительный просмотр печати ...";
        public const string ExitItem = "Выход";
        public const string SaveAsPdfItem = "Сохранить как PDF ...";
        public const string SaveAsPdfFormItem = "Сохранить как PDF Форму ...";
        public const string ScanItem = "Сканировать ...";
        public const string ScanImageItem = "Сканировать изображение ...";
        public const string SelectSourceItem = "Выбор источника ...";
        public const string CutItem = "Вырезать";
        public const string CopyItem = "Скопировать";
        public const string PasteItem = "Вставить";
        public const string FormattingMenu = "Форматирование";
        public const string SetFontItem = "Установить шрифт ...";
        /// <summary>
        /// Rotation submenu with fixed clockwise and counterclockwise turns, angle entry and
        /// automatic rotation. The three items after it name the processing commands.
        /// </summary>
        public const string RotateMenu = "Повернуть";
        public const string RotateClockwiseItem = "Повернуть по часовой стрелке";
        public const string RotateCounterClockwiseItem = "Повернуть против часовой стрелке";
        public const string EnterAngleItem = "Ввести угол поворота ...";
        public const string AutoRotateItem = "Автоматически повернуть";
        public const string AutoCreateFieldsItem = "Автоматически создать поля";
        public const string DenoiseItem = "Очистить от шумов";
        public const string ConvertToBlackWhiteItem = "Преобразовать в чорно-белый формат";
        public const string AboutItem = "О программе ...";
        /// <summary>
        /// Each tool has two constants with identical text, one for the tool and one for its
        /// button, so renaming one without the other makes them differ.
        /// </summary>
        public const string SelectTool = "Выбрать";
        public const string SelectToolButton = "Выбрать";
        public const string DeleteTool = "Удалить";
        public const string DeleteToolButton = "Удалить";
        public const string AddFieldTool = "Добавить поле";
        public const string AddFieldButton = "Добавить поле";
        public const string AddMarkTool = "Добавить отметку";
        public const string AddMarkButton = "Добавить отметку";
        public const string SelectFontTool = "Выбрать шрифт";
        public const string SelectFontButton = "Выбрать шрифт";
        public const string ZoomInTool = "Увеличить масштаб";
        public const string ZoomInButton = "Увеличить масштаб";
        public const string ZoomOutTool = "Уменшить масштаб";
        public const string ZoomOutButton = "Уменшить масштаб";
        /// <summary>
        /// ZoomLabel ends with a colon so it can precede a zoom value.
        /// </summary>
        public const string ZoomLabel = "Масштаб:";
        /// <summary>
        /// Toolbar tooltips for the project, print, image, clipboard, fit-to-view and text style
        /// buttons.
        /// </summary>
        public const string LoadProjectItem = "Загрузить проект";
        public const string SaveProjectTip = "Сохранить проект";
        public const string PrintDocumentTip = "Печатать документ";
        public const string InsertImageTip = "Вставить изображение";
        public const string CutToClipboardTip = "Вырезать в буфер обмена";
        public const string CopyToClipboardTip = "Скопировать в буфер обмена";
        public const string PasteFromClipboardTip = "Вставить из буфера обмена";
        public const string FitWidthTip = "Заполнить по ширине";
        public const string FitHeightTip = "Заполнить по высоте";
        public const string FitPageTip = "Вписать в страницу";
        public const string BoldTip = "Жирный";
        public const string ItalicTip = "Наклонный";
        public const string UnderlineTip = "Подчеркнутый";

        #endregion
    }
}
