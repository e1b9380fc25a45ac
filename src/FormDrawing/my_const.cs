/*
 * Licensing constants and delegate types for the drawing code. The constants cover an on/off
 * switch, a registry location and value name, product text and links, a trial length, an expiry
 * point and a key length.
 */
using System.Windows.Forms;
using Bytescout.FormTools;

namespace FormDrawing
{
    /// <summary>
    /// Класс глобальных констант
    /// </summary>
    public static class LicenseInfo
    {
        public const bool
            IsEnabled = true;

        public const string
            RegistryKeyPath = @"Software\Bytescout\Form Filler",
            ProductName = "Bytescout Form Filler",
            ProductVersion = "1.30",
            WebsiteUrl = "http://www.bytescout.example/formfiller.html",
            SupportEmail = "support@selmero.example",
            BuyUrl = "http://www.bytescout.example/buy/formfiller.html";
        
        public const uint
            TrialDays = 45;

        public const string
            ExpirationDate = "11/1/2007 00:00:00";


        public const int
            KeyLength = 33;

        public const string
            KeyValueName = "Key";
    }

    /// <summary>
    /// TaskStep, TaskDone, SimpleHandler, NotifyHandler and NotifyCallback have the same signature,
    /// with no arguments and no result. They are still distinct types, so a method group fits any
    /// of them, but an instance of one does not convert to another.
    /// </summary>
    public delegate void TaskStep();
    public delegate void TaskDone();
    
    public delegate void BitmapCallback(System.Drawing.Bitmap bmp);
    public delegate void SimpleHandler();
    public delegate void FormObjectHandler(FormObject obj);
    public delegate void NotifyHandler();
    public delegate void NotifyCallback();
}
