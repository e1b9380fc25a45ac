using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Bytescout.FormTools;
using Xunit;

namespace FormDrawing.Tests
{
    /// <summary>
    /// Save as PDF, Save as PDF Form and their settings, read back with poppler's tools.
    /// </summary>
    public class PdfExportTests
    {
        static string Run(string tool, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(tool, arguments);
            start.RedirectStandardOutput = start.RedirectStandardError = true;
            start.UseShellExecute = false;
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// A page with a text field, a checkmark and a picture, exported through the menu with the
        /// settings dialog answered after settings has set it up.
        /// </summary>
        static string Export(string item, Action<PdfSettingsForm> settings)
        {
            using (AppDriver app = new AppDriver())
            {
                app.OpenImage(AppDriver.MakeScan());
                TextTool field = new TextTool(200, 80, 200, 30, "Jane Doe", false, Color.Black);
                field.fontCurrentFont = new Font("Liberation Serif", 14, FontStyle.Bold);
                app.Page.AddObject(field);
                app.Page.AddObject(new CheckTool(700, 100, 20, 20, true));
                PictureTool picture = new PictureTool(new Bitmap(40, 20));
                picture.Rectangle = new Rectangle(20, 500, 80, 60);
                app.Page.AddObject(picture);
                string file = AppDriver.TempFile(".pdf");
                app.AnswerFile("saveFileDialog2", file);
                AppDriver.Answer(settings == null ? DialogResult.Cancel : DialogResult.OK, form => settings?.Invoke((PdfSettingsForm)form));
                app.Click(item);
                return file;
            }
        }

        static void Plain(PdfSettingsForm settings)
        {
            settings.ProtectionEnabled = false;
            settings.Title = "A form";
            settings.Author = "Jane";
        }

        [Fact]
        public void SavesThePageWithItsTextAndPictures()
        {
            string file = Export("saveAsPDFToolStripMenuItem", Plain);
            Assert.Contains("Jane Doe", Run("pdftotext", "-layout \"" + file + "\" -"));
            string info = Run("pdfinfo", "\"" + file + "\"");
            Assert.Contains("Title:           A form", info);
            Assert.Contains("Author:          Jane", info);
            Assert.Contains("600 x 450 pts", info);
            string images = Run("pdfimages", "-list \"" + file + "\"");
            Assert.Contains(" 800   600 ", images);
            Assert.Contains("  40    20 ", images);
            Assert.Contains("Times-Bold", Run("pdffonts", "\"" + file + "\""));
        }

        [Fact]
        public void SavesAFillablePdfForm()
        {
            string file = Export("saveAsPDFFileToolStripMenuItem", Plain);
            string pdf = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(file));
            string[] strings = Regex.Matches(pdf, "<([0-9A-F]+)>").Cast<Match>()
                .Select(m => Encoding.GetEncoding(28591).GetString(Enumerable.Range(0, m.Groups[1].Length / 2)
                    .Select(i => Convert.ToByte(m.Groups[1].Value.Substring(i * 2, 2), 16)).ToArray())).ToArray();
            Assert.Contains("TextField0", strings);
            Assert.Contains("Jane Doe", strings);
            Assert.Contains("checkbox1", strings);
            Assert.Matches("/FT /Btn /F 4 /P [0-9]+ 0 R /T <[0-9A-F]+> /V /Yes", pdf);
            Assert.Contains("Form:            AcroForm", Run("pdfinfo", "\"" + file + "\""));
        }

        [Fact]
        public void ProtectsWithAPasswordAndKeepsTheSettings()
        {
            foreach (PDFDocScout.KeyLength length in new[] { PDFDocScout.KeyLength.KL_40, PDFDocScout.KeyLength.KL_128 })
            {
                string file = Export("saveAsPDFToolStripMenuItem", settings =>
                {
                    Plain(settings);
                    settings.ProtectionEnabled = settings.UserPasswordEnabled = true;
                    settings.UserPassword = "secret";
                    settings.ProtectionKeyLength = length;
                    settings.AllowPrint = true;
                });
                Assert.Contains("Incorrect password", Run("pdfinfo", "\"" + file + "\""));
                Assert.Contains("Encrypted:       yes (print:yes copy:no", Run("pdfinfo", "-upw secret \"" + file + "\""));
                Assert.Contains("Jane Doe", Run("pdftotext", "-upw secret \"" + file + "\" -"));
            }

            using (AppDriver app = new AppDriver())
            {
                PdfSettingsForm shown = null;
                AppDriver.Answer(DialogResult.OK, form =>
                {
                    shown = (PdfSettingsForm)form;
                    Assert.True(shown.ProtectionEnabled);
                    Assert.Equal("secret", shown.UserPassword);
                    Assert.Equal("A form", shown.Title);
                    shown.ProtectionEnabled = false;
                });
                app.Click("pDFSToolStripMenuItem");
                Assert.NotNull(shown);
            }
            Assert.False(File.Exists(Export("saveAsPDFToolStripMenuItem", null)));
        }
    }
}
