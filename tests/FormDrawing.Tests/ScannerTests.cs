using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Bytescout.FormFillerScout;
using Bytescout.FormTools;
using Xunit;

namespace FormDrawing.Tests
{
    /// <summary>
    /// Scanning through the TWAIN stand-in, whose paper is the file STUB_SCANNER_IMAGE names.
    /// </summary>
    public class ScannerTests
    {
        [Fact]
        public void SelectSourceChoosesTheStandInsSource()
        {
            using (AppDriver app = new AppDriver())
            {
                app.Click("selectSourceToolStripMenuItem");
                // The chosen source sits in a private static field, so both it and its ProductName
                // field are read by reflection.
                object source = typeof(ImageScanner).GetField("selectedSource", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Assert.Equal("Stand-in Scanner", source.GetType().GetField("ProductName").GetValue(source));
            }
        }

        [Fact]
        public void AcquireMakesANewDocumentOrReplacesThePage()
        {
            using (AppDriver app = new AppDriver())
            {
                // The image MakeScan supplies is 800 by 600.
                Environment.SetEnvironmentVariable("STUB_SCANNER_IMAGE", AppDriver.MakeScan());
                app.Click("acquireToolStripMenuItem");
                Assert.Single(app.Area.Document.listPages);
                Assert.Equal(new Size(800, 600), app.Page.bmpImage.Size);
                Assert.True(app.Field<ToolStripItem>("toolbtnSave").Enabled);

                // A second acquire keeps the single page and its objects and changes only the
                // image, here to 300 by 200.
                app.Page.AddObject(new CheckTool(10, 10, 20, 20, true));
                string other = AppDriver.TempFile(".bmp");
                new Bitmap(300, 200).Save(other);
                Environment.SetEnvironmentVariable("STUB_SCANNER_IMAGE", other);
                app.Click("acquireToolStripMenuItem");
                Assert.Single(app.Area.Document.listPages);
                Assert.Equal(new Size(300, 200), app.Page.bmpImage.Size);
                Assert.Equal(1, app.Page.Objects.Count);
            }
        }

        [Fact]
        public void AcquireWithNoPaperSaysScanningFailed()
        {
            using (AppDriver app = new AppDriver())
            {
                Environment.SetEnvironmentVariable("STUB_SCANNER_IMAGE", null);
                string caption = null;
                // The answer is registered before the click, so the error box raised during it is
                // closed with OK and its caption is kept.
                AppDriver.Answer(DialogResult.OK, form => caption = form.Text);
                app.Click("acquireToolStripMenuItem");
                Assert.Equal("Scanning failed", caption);
                Assert.Empty(app.Area.Document.listPages);
            }
        }
    }
}
