/*
 * Drives the main window through an AppDriver and checks what it shows, how its pages change, and
 * what it writes or prints. AppDriver.Answer and AnswerFile are always called before the Click
 * that opens the dialog, so each modal dialog already has its answer waiting. Printed output is
 * checked in two ways: through a preview controller swapped into the window's PrintDocument, or as
 * a PDF sheet that poppler's tools turn into a PNG. DarkPixels and DarkBounds measure pictures by
 * brightness below 0.5. PdfExportTests also uses DarkBounds.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Bytescout.FormTools;
using Xunit;

namespace FormDrawing.Tests
{
    /// <summary>
    /// The window, opening a scan, the view, the page tools, pictures, printing and closing.
    /// </summary>
    public class MainWindowTests
    {
        [Fact]
        public void OpensWithEditingOffUntilAPageIsOpen()
        {
            // Before any page is open, the Right key must be handled without a page and without
            // throwing.
            using (AppDriver app = new AppDriver())
            {
                Assert.Contains("FREEWARE", app.Form.Text);
                Assert.True(app.Field<Label>("lblNoProjectOpen").Visible);
                Assert.False(app.Field<ToolStripItem>("toolbtnSave").Enabled);
                app.Key(Keys.Right);

                // The open dialog gets a scan, and the Cancel is queued for the one other dialog
                // that opening may show.
                app.AnswerFile("openFileDialog1", AppDriver.MakeScan());
                AppDriver.Answer(DialogResult.Cancel);
                app.Click("openToolStripMenuItem");

                Assert.False(app.Field<Label>("lblNoProjectOpen").Visible);
                Assert.True(app.Field<ToolStripItem>("toolbtnSave").Enabled);
                Assert.Equal(800, app.Page.bmpImage.Width);
                // At first the page fits the panel's width. The panel width less 56, over the
                // scan's 800 pixels, gives the zoom; a 856-pixel panel gives 1.0.
                Assert.Equal((app.Field<Panel>("scrollablePanel1").Width - 56) / 800f, app.Page.ScaleFactor);
            }
        }

        [Fact]
        public void ZoomsFitsAndPans()
        {
            using (AppDriver app = new AppDriver())
            {
                // Every toolbar row shows, the zoom toolbar's too, at the start size and wider.
                ToolStripPanel top = app.Field<ToolStripContainer>("toolStripContainer1").TopToolStripPanel;
                // Each width is applied and the layout is allowed to run, and then every strip
                // must lie inside the top panel.
                foreach (int width in new[] { app.Form.Width, 1270, 1600 })
                {
                    app.Form.Width = width;
                    Application.DoEvents();
                    foreach (Control strip in top.Controls)
                        Assert.True(strip.Bottom <= top.Height && strip.Right <= top.Width, strip.Name);
                }

                app.OpenImage(AppDriver.MakeScan());
                float fit = app.Page.ScaleFactor;
                app.Click("toolbtnZoomIn");
                // Each zoom step adds 0.1 to the fitted zoom, and the drawing area grows to match:
                // 800 times the new zoom, to within a pixel.
                Assert.Equal(fit + 0.1f, app.Page.ScaleFactor, 3);
                Assert.Equal((int)(800 * app.Page.ScaleFactor), app.Area.Width, 1.0);
                // Two steps out from fit+0.1 end at fit−0.1.
                app.Click("zoomOutToolStripMenuItem");
                app.Click("zoomOutToolStripMenuItem");
                Assert.Equal(fit - 0.1f, app.Page.ScaleFactor, 3);
                app.Click("fitToHeightToolStripMenuItem");
                // Fit to height uses the panel height less 56, over the scan's 600 pixels.
                Assert.Equal((app.Field<Panel>("scrollablePanel1").Height - 56) / 600f, app.Page.ScaleFactor, 3);
                Assert.Equal("Fit To Height", app.Field<ToolStripComboBox>("comboZoom").Text);
                // The first combo entry brings back the fitted zoom.
                app.Field<ToolStripComboBox>("comboZoom").SelectedIndex = 0;
                Assert.Equal(fit, app.Page.ScaleFactor, 3);
                app.Field<ToolStripComboBox>("comboZoom").Text = "150%";
                app.Call("comboZoom_KeyDown", null, new KeyEventArgs(Keys.Return));
                Assert.Equal(1.5f, app.Page.ScaleFactor, 3);

                app.Click("toolbtnPan");
                app.AreaEvent("DrawArea_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
                app.AreaEvent("DrawArea_MouseMove", new MouseEventArgs(MouseButtons.Left, 0, 160, 130, 0));
                app.AreaEvent("DrawArea_MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 160, 130, 0));
                // At 150% the 60- by 30-pixel drag gives an offset of 40 by 20, the drag divided
                // by the zoom.
                Assert.Equal(new Point(40, 20), new Point(app.Page.ViewBackDeltaX, app.Page.ViewBackDeltaY));
                // A double click resets the pan offset.
                app.AreaEvent("DrawArea_MouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 160, 130, 0));
                Assert.Equal(0, app.Page.ViewBackDeltaX);

                // Enter on an entry with no percentage leaves the zoom as it is; zooming out stops
                // at 10%.
                app.Field<ToolStripComboBox>("comboZoom").SelectedIndex = 0;
                app.Call("comboZoom_KeyDown", null, new KeyEventArgs(Keys.Return));
                Assert.Equal(fit, app.Page.ScaleFactor, 3);
                // Twenty-five steps out would pass below zero, so the zoom must stop at 0.1. The
                // area is then about 800 × 0.1 = 80 pixels wide.
                for (int i = 0; i < 25; i++)
                    app.Click("toolbtnZoomOut");
                Assert.Equal(0.1f, app.Page.ScaleFactor, 3);
                Assert.InRange(app.Area.Width, 70, 80);
            }
        }

        [Fact]
        public void RotatesCleansAndConvertsThePage()
        {
            using (AppDriver app = new AppDriver())
            {
                app.OpenImage(AppDriver.MakeScan());
                float scale = app.Page.ScaleFactor;
                // Turning the 800×600 scan clockwise swaps its sides.
                app.Click("rotateClockwizeToolStripMenuItem");
                Assert.Equal(new Size(600, 800), app.Page.bmpImage.Size);
                // The page fills its area at the zoom that it had, and after zooming.
                Assert.Equal(new Size((int)(600 * scale), (int)(800 * scale)), app.Area.Size);
                app.Click("fitToHeightToolStripMenuItem");
                Assert.Equal((int)(800 * app.Page.ScaleFactor), app.Area.Height, 1.0);
                // Clockwise turning moves (x, y) to (height−1−y, x). The scan's black pixel at
                // (400, 120) lands at (600−1−120, 400), which is (479, 400).
                Assert.Equal(Color.Black.ToArgb(), app.Page.bmpImage.GetPixel(600 - 121, 400).ToArgb());
                // Turning back the other way must put the black pixel at (400, 120) again.
                app.Click("rotateCounterClockwizeToolStripMenuItem");
                Assert.Equal((int)(800 * app.Page.ScaleFactor), app.Area.Width, 1.0);
                Assert.Equal(Color.Black.ToArgb(), app.Page.bmpImage.GetPixel(400, 120).ToArgb());

                // A lone black dot is planted so that noise removal has something to clear.
                app.Page.bmpImage.SetPixel(30, 30, Color.Black);
                app.Click("clearPictureNoiseToolStripMenuItem");
                // The pixels are checked only after the status label reports that noise removal
                // has completed.
                AppDriver.WaitFor(() => app.Field<ToolStripItem>("lblFilled").Text == "Noise removal completed");
                Assert.Equal(Color.White.ToArgb(), app.Page.bmpImage.GetPixel(30, 30).ToArgb());
                // The form's own marks must survive noise removal.
                Assert.Equal(Color.Black.ToArgb(), app.Page.bmpImage.GetPixel(400, 120).ToArgb());

                app.Page.bmpImage.SetPixel(50, 50, Color.DarkGray);
                // After the black-and-white conversion the page is 1 bit per pixel, and dark grey
                // becomes black.
                app.Click("newBlackwhiteAlgToolStripMenuItem");
                Assert.Equal(System.Drawing.Imaging.PixelFormat.Format1bppIndexed, app.Page.bmpImage.PixelFormat);
                Assert.Equal(Color.Black.ToArgb(), app.Page.bmpImage.GetPixel(50, 50).ToArgb());
            }
        }

        [Fact]
        public void SavesThePageWithItsFieldsAsAPicture()
        {
            using (AppDriver app = new AppDriver())
            {
                app.OpenImage(AppDriver.MakeScan());
                // A click in the drawing area places a field, and the typed text goes into it.
                app.ClickAt(300, 300);
                app.Type("WWWW");
                string[] types = { ".bmp", ".png", ".jpg" };
                for (int i = 0; i < 3; i++)
                {
                    string file = AppDriver.TempFile(types[i]);
                    // Filter indexes 1 to 3 pick BMP, PNG and JPEG in the order of types.
                    app.Field<SaveFileDialog>("saveFileDialog3").FilterIndex = i + 1;
                    app.AnswerFile("saveFileDialog3", file);
                    app.Click("saveAsPictureToolStripMenuItem");
                    using (Bitmap saved = new Bitmap(file))
                    {
                        Assert.Equal(800, saved.Width);
                        // The click was at area pixel 300. Dividing by the zoom gives the page
                        // pixel where the text starts in the saved image.
                        Point text = new Point((int)(300 / app.Page.ScaleFactor), (int)(300 / app.Page.ScaleFactor));
                        Assert.True(DarkPixels(saved.Clone(new Rectangle(text, new Size(40, 20)), saved.PixelFormat)) > 5);
                    }
                    // The file's first two bytes must match the signature of the chosen format.
                    // This shows the filter index, and not only the extension, chose the encoder.
                    Assert.Equal(new[] { "BM", "\u0089P", "\u00ff\u00d8" }[i], new string(Array.ConvertAll(File.ReadAllBytes(file), b => (char)b), 0, 2));
                }
            }
        }

        /// <summary>
        /// The page that a print menu item prints, caught by a preview controller.
        /// </summary>
        static Bitmap PrintedPage(AppDriver app, string item)
        {
            // The preview controller renders the pages into memory instead of sending them to the
            // printer.
            PreviewPrintController preview = new PreviewPrintController();
            PrintDocument document = app.Field<PrintDocument>("printDocument1");
            PrintController own = document.PrintController;
            document.PrintController = preview;
            app.Click(item);
            // The window's own controller is put back, so later prints go to the printer again.
            document.PrintController = own;
            // Only the first preview page is returned. It is copied into a new Bitmap.
            return new Bitmap(preview.GetPreviewPageInfo()[0].Image);
        }

        /// <summary>
        /// The sheet that a print menu item sends to the stand-in printer, at 100 dpi: a pixel a
        /// page unit.
        /// </summary>
        static Bitmap PrintedSheet(AppDriver app, string item)
        {
            // The sheets land in the PDF folder under HOME. The folder is emptied first, so the
            // wait below sees only this job's file.
            string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            if (Directory.Exists(folder))
                Array.ForEach(Directory.GetFiles(folder), File.Delete);
            app.Click(item);
            string sheet = Path.Combine(folder, "Untitled___1__enable.pdf");
            // The wait lasts until pdfinfo can read a page count, so the PDF is complete before it
            // is rendered.
            AppDriver.WaitFor(() => File.Exists(sheet) && PdfExportTests.Run("pdfinfo", "\"" + sheet + "\"").Contains("Pages:"));
            string png = AppDriver.TempFile("");
            // Rendering at 100 dpi makes one pixel equal one hundredth of an inch, the unit of
            // PrinterSettings. With -singlefile the output is png plus ".png".
            PdfExportTests.Run("pdftoppm", "-r 100 -singlefile -png \"" + sheet + "\" \"" + png + "\"");
            return new Bitmap(png + ".png");
        }

        /// <summary>
        /// Only every second column and row is sampled, so the count is about a quarter of the dark
        /// pixels. It is used only for comparisons and for zero checks.
        /// </summary>
        static int DarkPixels(Bitmap bmp)
        {
            int dark = 0;
            for (int x = 0; x < bmp.Width; x += 2)
                for (int y = 0; y < bmp.Height; y += 2)
                    if (bmp.GetPixel(x, y).GetBrightness() < 0.5f)
                        dark++;
            return dark;
        }

        /// <summary>
        /// Returns the smallest rectangle holding every pixel with brightness below 0.5. It returns
        /// Rectangle.Empty when there is none.
        /// </summary>
        internal static Rectangle DarkBounds(Bitmap bmp)
        {
            Rectangle bounds = Rectangle.Empty;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (bmp.GetPixel(x, y).GetBrightness() < 0.5f)
                        bounds = bounds.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(bounds, new Rectangle(x, y, 1, 1));
            return bounds;
        }

        /// <summary>
        /// What is dark on a sheet covers the page's rectangle scaled onto the sheet, to 3 units.
        /// </summary>
        static void AssertLands(Rectangle page, float scaleX, float scaleY, Bitmap sheet)
        {
            Rectangle printed = DarkBounds(sheet);
            // Each edge of the page rectangle is scaled separately, and each may miss by at most 3
            // pixels.
            float[] expected = { page.Left * scaleX, page.Top * scaleY, page.Right * scaleX, page.Bottom * scaleY };
            int[] actual = { printed.Left, printed.Top, printed.Right, printed.Bottom };
            for (int i = 0; i < 4; i++)
                Assert.True(Math.Abs(expected[i] - actual[i]) <= 3, page + " printed as " + printed);
        }

        [Fact]
        public void PrintsOnTheStandInPrinter()
        {
            using (AppDriver app = new AppDriver())
            {
                app.OpenImage(AppDriver.MakeScan());
                // This count with the scan is the baseline for the other print options.
                int withForm = DarkPixels(PrintedPage(app, "printToolStripMenuItem"));
                // The page has no fields yet, so printing without the background form prints
                // nothing dark.
                Assert.Equal(0, DarkPixels(PrintedPage(app, "printWithoutBackgroundFormToolStripMenuItem")));
                // The fitted print scales the scan up, so more of the sheet is dark than in the
                // baseline.
                Assert.True(DarkPixels(PrintedPage(app, "printToolStripMenuItem1")) > withForm);
                // This item is a switch: the first click makes the plain print skip the
                // background, and the second click turns it back.
                app.Click("printWithoutBackgroundFormToolStripMenuItem1");
                Assert.Equal(0, DarkPixels(PrintedPage(app, "printToolStripMenuItem")));
                app.Click("printWithoutBackgroundFormToolStripMenuItem1");
                // Fitting to the page while printing is a switch as well, turned on for one print
                // and then off again.
                app.Click("fitToPageWhilePrintingToolStripMenuItem");
                Assert.True(DarkPixels(PrintedPage(app, "printToolStripMenuItem")) > withForm);
                app.Click("fitToPageWhilePrintingToolStripMenuItem");

                // The Cancel closes the print setup dialog without changes.
                AppDriver.Answer(DialogResult.Cancel);
                app.Click("printSetupToolStripMenuItem");
                bool previewed = false;
                AppDriver.Answer(DialogResult.Cancel, form => previewed = form is PrintPreviewDialog);
                app.Click("printPreviewToolStripMenuItem");
                Assert.True(previewed);

                // After the preview the printer gets each job: the scan at its scanned size or
                // fitted to the sheet, and a picture (its top-left colour transparent) at its
                // rectangle, with or without the scan.
                Bitmap black = new Bitmap(40, 20);
                using (Graphics g = Graphics.FromImage(black))
                    g.Clear(Color.Black);
                // The top-left white pixel sets the transparent colour. The rest of the picture
                // stays black, so it prints dark.
                black.SetPixel(0, 0, Color.White);
                PictureTool picture = new PictureTool(black);
                picture.Transparent = true;
                picture.Rectangle = new Rectangle(300, 450, 100, 80);
                app.Page.AddObject(picture);
                // With the background printed, the dark area is the scan's marks joined with the
                // picture's rectangle.
                Rectangle page = Rectangle.Union(DarkBounds(app.Page.bmpImage), picture.Rectangle);
                // The page's pixels are at dDocumentResolution dpi, and the sheet's pixels are
                // hundredths of an inch. So 200 dpi would give 0.5.
                float actual = 100 / app.Field<float>("dDocumentResolution");
                PaperSize paper = app.Field<PrintDocument>("printDocument1").PrinterSettings.DefaultPageSettings.PaperSize;
                AssertLands(page, actual, actual, PrintedSheet(app, "printToolStripMenuItem"));
                // The fitted print stretches the 800×600 page over the paper, which is measured in
                // hundredths of an inch, separately on each axis.
                AssertLands(page, paper.Width / 800f, paper.Height / 600f, PrintedSheet(app, "printToolStripMenuItem1"));
                AssertLands(picture.Rectangle, actual, actual, PrintedSheet(app, "printWithoutBackgroundFormToolStripMenuItem"));
            }
        }

        [Fact]
        public void AsksToSaveOnClosing()
        {
            // This driver is not in a using block, because the window should close through the
            // exit item.
            AppDriver app = new AppDriver();
            app.OpenImage(AppDriver.MakeScan());
            app.ClickAt(100, 100);
            // Cancelling the save question keeps the window open.
            AppDriver.Answer(DialogResult.Cancel);
            app.Click("exitToolStripMenuItem");
            Assert.True(app.Form.Visible);

            string project = AppDriver.TempFile(".bff");
            // Answering Yes asks for a project path and saves the project there before closing.
            AppDriver.Answer(DialogResult.Yes);
            app.AnswerFile("saveFileDialog1", project);
            app.Click("exitToolStripMenuItem");
            Assert.True(File.Exists(project));
            Assert.True(app.Form.IsDisposed || !app.Form.Visible);

            using (AppDriver other = new AppDriver())
            {
                other.OpenImage(AppDriver.MakeScan());
                other.ClickAt(100, 100);
                // Answering No closes the window without saving.
                AppDriver.Answer(DialogResult.No);
                other.Click("exitToolStripMenuItem");
                Assert.True(other.Form.IsDisposed || !other.Form.Visible);
            }
        }
    }
}
