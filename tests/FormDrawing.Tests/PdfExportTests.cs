/*
 * Saves the main window's page as PDF through the menu, and checks the files with poppler's
 * command-line tools. Export builds one page with fixed content and answers the PDF settings
 * dialog, either through a callback that fills it in or with Cancel. The tests then read the
 * output with Run. The settings tests open several AppDriver windows in turn. The values kept by
 * one window are expected back in the next.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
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
        /// <summary>
        /// Runs a tool and returns its standard output followed by its standard error. Callers can
        /// then look for error text, such as a password failure, in the same string.
        /// </summary>
        internal static string Run(string tool, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(tool, arguments);
            start.RedirectStandardOutput = start.RedirectStandardError = true;
            start.UseShellExecute = false;
            using (Process process = Process.Start(start))
            {
                // Both streams are read to the end before waiting, so the output is complete when
                // the process has exited.
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// A page at 150 dpi with text fields at 12 and 20 points, a checkmark and a picture,
        /// exported through the menu with the settings dialog answered after settings has set it up.
        /// </summary>
        static string Export(string item, Action<PdfSettingsForm> settings)
        {
            using (AppDriver app = new AppDriver())
            {
                app.OpenImage(AppDriver.MakeScan());
                // A scan at 150 dpi, as the program reads it from the file (GDI+ here writes no dpi).
                typeof(MainForm).GetField("dDocumentResolution", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(app.Form, 150f);
                TextTool field = new TextTool(200, 410, 0, 0, "Anne Doe", false, Color.Black);
                field.fontCurrentFont = new Font("Liberation Serif", 12, FontStyle.Bold);
                // The font data is recomputed after the font is replaced.
                field.UpdateFontData(app.Area.CreateGraphics());
                app.Page.AddObject(field);
                app.Page.AddObject(new CheckTool(700, 100, 20, 20, true));
                TextTool large = new TextTool(200, 450, 0, 0, "Tom Hill", false, Color.Black);
                large.fontCurrentFont = new Font("Liberation Sans", 20);
                large.UpdateFontData(app.Area.CreateGraphics());
                app.Page.AddObject(large);
                PictureTool picture = new PictureTool(new Bitmap(40, 20));
                picture.Rectangle = new Rectangle(20, 500, 80, 60);
                app.Page.AddObject(picture);
                string file = AppDriver.TempFile(".pdf");
                app.AnswerFile("saveFileDialog2", file);
                // Without settings the dialog gets Cancel, and the file should not be written. The
                // last protection test checks this.
                AppDriver.Answer(settings == null ? DialogResult.Cancel : DialogResult.OK, form => settings?.Invoke((PdfSettingsForm)form));
                app.Click(item);
                return file;
            }
        }

        /// <summary>
        /// Turns protection off and sets the metadata that SavesThePageWithItsTextAndPictures reads
        /// back.
        /// </summary>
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
            Assert.Contains("Anne Doe", Run("pdftotext", "-layout \"" + file + "\" -"));
            string info = Run("pdfinfo", "\"" + file + "\"");
            Assert.Contains("Title:           A form", info);
            Assert.Contains("Author:          Jane", info);
            // At 150 dpi the 800×600 page becomes 800/150×72 = 384 by 600/150×72 = 288 points.
            Assert.Contains("384 x 288 pts", info);
            string images = Run("pdfimages", "-list \"" + file + "\"");
            // pdfimages lists both the scan at 800×600 and the 40×20 picture at their own pixel
            // sizes.
            Assert.Contains(" 800   600 ", images);
            Assert.Contains("  40    20 ", images);
            Assert.Contains("Times-Bold", Run("pdffonts", "\"" + file + "\""));
        }

        [Fact]
        public void SavesAFillablePdfForm()
        {
            string file = Export("saveAsPDFFileToolStripMenuItem", Plain);
            // Code page 28591 maps each byte to the character with the same code, so byte offsets
            // and text line up.
            string pdf = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(file));
            // Every hex string in the file is decoded as Latin-1 text, which brings out the field
            // names and values.
            string[] strings = Regex.Matches(pdf, "<([0-9A-F]+)>").Cast<Match>()
                .Select(m => Encoding.GetEncoding(28591).GetString(Enumerable.Range(0, m.Groups[1].Length / 2)
                    .Select(i => Convert.ToByte(m.Groups[1].Value.Substring(i * 2, 2), 16)).ToArray())).ToArray();
            Assert.Equal(2, strings.Where(s => s.StartsWith("TextField")).Distinct().Count());
            Assert.Contains("Tom Hill", strings);
            Assert.Contains("Anne Doe", strings);
            Assert.Contains("checkbox1", strings);
            // A button field whose value is /Yes means the checkmark was exported as checked.
            Assert.Matches("/FT /Btn /F 4 /P [0-9]+ 0 R /T <[0-9A-F]+> /V /Yes", pdf);
            Assert.Contains("Form:            AcroForm", Run("pdfinfo", "\"" + file + "\""));

            // Each field's text shows whole inside the field, clear of its bottom edge, at 150 dpi
            // a pixel of the page a pixel of the render.
            string png = AppDriver.TempFile("");
            Run("pdftoppm", "-r 150 -singlefile -png \"" + file + "\" \"" + png + "\"");
            using (Bitmap page = new Bitmap(png + ".png"))
            {
                // Only text fields are matched. Their /Rect values are in points, measured from
                // the bottom-left corner.
                MatchCollection fields = Regex.Matches(pdf, @"/FT /Tx .*?/Rect \[([\d.]+) ([\d.]+) ([\d.]+) ([\d.]+)\]");
                Assert.Equal(2, fields.Count);
                foreach (Match field in fields)
                {
                    // Points are turned into 150-dpi pixels by multiplying by 150/72. For example,
                    // 72 points gives 150 pixels.
                    int[] r = Enumerable.Range(1, 4).Select(i => (int)Math.Round(double.Parse(field.Groups[i].Value, CultureInfo.InvariantCulture) * 150 / 72)).ToArray();
                    // PDF y grows upward, so the top and bottom come from the page height minus
                    // the rectangle's y values.
                    Rectangle box = Rectangle.FromLTRB(r[0], page.Height - r[3], r[2], page.Height - r[1]);
                    Rectangle text = MainWindowTests.DarkBounds(page.Clone(box, page.PixelFormat));
                    // The text must not touch the box's top row or its bottom edge. It must also
                    // fill more than half the box's height.
                    Assert.True(text.Top > 0 && text.Bottom < box.Height - 1 && text.Height > box.Height / 2, box + ": text at " + text);
                }
            }
        }

        [Fact]
        public void ProtectsWithAPasswordAndKeepsTheSettings()
        {
            // Both key lengths must give a file that opens only with the user password.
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
                // Without a password, pdfinfo's output contains the password error.
                Assert.Contains("Incorrect password", Run("pdfinfo", "\"" + file + "\""));
                // With the password, the permissions show printing allowed and copying not
                // allowed.
                Assert.Contains("Encrypted:       yes (print:yes copy:no", Run("pdfinfo", "-upw secret \"" + file + "\""));
                Assert.Contains("Anne Doe", Run("pdftotext", "-upw secret \"" + file + "\" -"));
            }

            using (AppDriver app = new AppDriver())
            {
                // Continue with protection and no user password says so and keeps the dialog
                // open; with the password typed, it saves. OK goes through Continue.
                string message = null;
                // The three answers go, in turn, to the settings dialog with an empty password,
                // the message it raises, and the settings dialog again with the password.
                AppDriver.Answer(DialogResult.OK, form =>
                {
                    // Making Continue the accept button sends the OK through the Continue check.
                    form.AcceptButton = form.Controls.OfType<Button>().First(b => b.Text == "Continue");
                    ((PdfSettingsForm)form).ProtectionEnabled = ((PdfSettingsForm)form).UserPasswordEnabled = true;
                    ((PdfSettingsForm)form).UserPassword = "";
                });
                AppDriver.Answer(DialogResult.OK, form => message = form.Text);
                AppDriver.Answer(DialogResult.OK, form => ((PdfSettingsForm)form).UserPassword = "secret");
                app.Click("pDFSToolStripMenuItem");
                Assert.Equal("Enter Password", message);
            }

            using (AppDriver app = new AppDriver())
            {
                // Protection off with the user password option left on and its box emptied, and
                // a charset, are saved without a word and shown again.
                PdfSettingsForm shown = null;
                string failed = null;
                // The settings kept by the earlier window must be shown here: protection, the
                // password and the title.
                AppDriver.Answer(DialogResult.OK, form =>
                {
                    shown = (PdfSettingsForm)form;
                    Assert.True(shown.ProtectionEnabled);
                    Assert.Equal("secret", shown.UserPassword);
                    Assert.Equal("A form", shown.Title);
                    shown.ProtectionEnabled = false;
                    shown.UserPassword = "";
                    shown.FontCharset = PDFDocScout.FontCharset.FC_RUSSIAN;
                });
                // This answer would catch a message. If none is raised, failed stays null.
                AppDriver.Answer(DialogResult.OK, form => failed = form.Text);
                app.Click("pDFSToolStripMenuItem");
                Assert.NotNull(shown);
                Assert.Null(failed);
            }

            using (AppDriver app = new AppDriver())
            {
                PdfSettingsForm shown = null;
                // A fresh window shows the emptied password, the option left on, and the Russian
                // charset.
                AppDriver.Answer(DialogResult.Cancel, form => shown = (PdfSettingsForm)form);
                app.Click("pDFSToolStripMenuItem");
                Assert.True(shown.UserPasswordEnabled);
                Assert.Equal("", shown.UserPassword);
                Assert.Equal(PDFDocScout.FontCharset.FC_RUSSIAN, shown.FontCharset);
            }
            // Cancelling the settings dialog writes no file.
            Assert.False(File.Exists(Export("saveAsPDFToolStripMenuItem", null)));
        }
    }
}
