/*
 * Runs the program's page analysis on generated scans and on small drawn bitmaps. The auto-find
 * and auto-rotation commands go through the running window. ImageProcessor and ImageAnalyzer are
 * also called directly. Each window test opens a scan made by AppDriver.MakeScan, clicks a
 * command, and then waits for the text in the status label. The work runs after the click, so the
 * test polls until that text appears. The Lines helper runs the analyzer again on the page's
 * current bitmap and returns the fill-in lines it finds. A level 2-pixel line gives a short region
 * and a tilted one gives a tall region, so region height measures how far the page leans.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bytescout.FormTools;
using ImageProcessing;
using Xunit;

namespace FormDrawing.Tests
{
    /// <summary>
    /// Finding the fields to fill and straightening the page.
    /// </summary>
    public class AnalysisTests
    {
        /// <summary>
        /// The fill-in lines that the analyzer finds on a page, as the program finds them.
        /// </summary>
        static Rectangle[] Lines(Bitmap page)
        {
            // The analysis runs on a copy of the page bitmap, so binarizing it leaves the
            // program's own page as it was.
            Bitmap binary = new Bitmap(page);
            ImageProcessor.BinarizeWithThreshold(ref binary, 0d);
            ImageAnalyzer analyzer = new ImageAnalyzer();
            analyzer.SourceBitmap = binary;
            analyzer.Analyze();
            // Regions come from the whole page, labels included. IsInputField keeps only those
            // shaped like fill-in lines: the last test shows it rejecting a 30 by 20 block and
            // accepting a 150 by 2 line.
            return analyzer.Regions.Where(r => analyzer.IsInputField(binary, r)).Select(r => r.rectLocation).ToArray();
        }

        [Fact]
        public void AutoFindPutsAnEmptyFieldAboveEachBlankLine()
        {
            using (AppDriver app = new AppDriver())
            {
                app.OpenImage(AppDriver.MakeScan());
                app.Click("toolbtnAutofill");
                AppDriver.WaitFor(() => app.Field<ToolStripItem>("lblFilled").Text == "Fields detection completed");
                // Every object on the page is cast to TextTool, so any other kind of object that
                // auto-find added fails the test here.
                TextTool[] fields = Enumerable.Range(0, app.Page.Objects.Count).Select(i => (TextTool)app.Page.Objects[i]).ToArray();
                // MakeScan draws the lines at y = 120, 240 and 360. A 16-high field that ends
                // right on each line starts at 104, 224 and 344.
                Assert.Equal(new[] { 104, 224, 344 }, fields.Select(f => f.Rectangle.Y).OrderBy(y => y));
                // Each field spans its line's own x range, starting at 200 and running 480 wide.
                Assert.All(fields, f => Assert.Equal(new Rectangle(200, f.Rectangle.Y, 480, 16), f.Rectangle));
                // The fields are marked as made by auto-find, and none holds any text yet.
                Assert.All(fields, f => Assert.True(f.Autocreated && f.strText == ""));
            }
        }

        [Fact]
        public void AutoRotationLevelsAnAskewPage()
        {
            using (AppDriver app = new AppDriver())
            {
                app.OpenImage(AppDriver.MakeScan(4));
                // The 4 degree tilt is checked first: before rotation, every line's region is over
                // 20 high.
                Assert.All(Lines(app.Page.bmpImage), line => Assert.True(line.Height > 20));
                app.Click("autorotateToolStripMenuItem1");
                AppDriver.WaitFor(() => app.Field<ToolStripItem>("lblFilled").Text == "Auto-rotation completed");
                Rectangle[] lines = Lines(app.Page.bmpImage);
                // All three lines must still be found on the turned page.
                Assert.Equal(3, lines.Length);
                // A line 480 wide that was 36 high is left within about a degree of level.
                Assert.All(lines, line => Assert.True(line.Height <= 12, line.ToString()));
            }
        }

        [Fact]
        public void OpeningWithEveryOptionRotatesCleansAndFindsFields()
        {
            using (AppDriver app = new AppDriver())
            {
                // A gray pixel goes into the tilted scan at (400, 500), inside the 380–479 by
                // 470–559 block that is checked at the end.
                string scan = AppDriver.TempFile(".png");
                using (Bitmap page = new Bitmap(AppDriver.MakeScan(4)))
                {
                    page.SetPixel(400, 500, Color.Gray);
                    page.Save(scan);
                }
                // Answers are used in the order the windows open: the file dialog comes first,
                // then the open options dialog, where all three options are ticked before OK.
                app.AnswerFile("openFileDialog1", scan);
                AppDriver.Answer(DialogResult.OK, form =>
                {
                    OpenOptionsDialog options = (OpenOptionsDialog)form;
                    options.checkAutoFill.Checked = options.checkAutoRotate.Checked = options.checkRemoveNoise.Checked = true;
                });
                app.Click("openToolStripMenuItem");
                // The test waits until the open button is enabled again, and takes that as the
                // point where opening and all its steps have finished.
                AppDriver.WaitFor(() => app.Field<ToolStripItem>("toolbtnOpen").Enabled);

                Assert.All(Lines(app.Page.bmpImage), line => Assert.True(line.Height <= 12));
                // Auto-fill adds one field for each of the three lines.
                Assert.Equal(3, app.Page.Objects.Count);
                Bitmap image = app.Page.bmpImage;
                // The noise removal leaves a black and white page.
                Assert.All(Enumerable.Range(380, 100).SelectMany(x => Enumerable.Range(470, 90).Select(y => image.GetPixel(x, y).GetBrightness())), b => Assert.True(b == 0f || b == 1f));
            }
        }

        /// <summary>
        /// A white image with a black block that rises 20 pixels over 150.
        /// </summary>
        static Bitmap Slanted(int width)
        {
            // The image is 100 high and as wide as asked. The ink runs from x = 20 to x = 180, so
            // any width over 180 only adds white at the right.
            Bitmap bmp = new Bitmap(width, 100);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.FillPolygon(Brushes.Black, new[] { new Point(20, 40), new Point(170, 20), new Point(180, 60), new Point(30, 80) });
            }
            return bmp;
        }

        [Fact]
        public void SkewIsMeasuredOnTheInkAlone()
        {
            // Rows padded to a multiple of four bytes read as the same ink as rows that need none.
            double skew = ImageProcessor.EstimateSkewAngle(Slanted(200));
            // A nonzero angle shows that the slope of 20 over 150 is picked up at all.
            Assert.NotEqual(0d, skew);
            Assert.Equal(skew, ImageProcessor.EstimateSkewAngle(Slanted(201)));
            double orientation = ImageProcessor.ComputeOrientationAngle(Slanted(200), new Rectangle(0, 0, 200, 100));
            Assert.NotEqual(0d, orientation);
            // A rectangle one column narrower still covers all the ink, which ends at x = 180, so
            // it must give the same angle.
            Assert.Equal(orientation, ImageProcessor.ComputeOrientationAngle(Slanted(200), new Rectangle(0, 0, 199, 100)));

            // A blank page, or ink whose leftmost and topmost pixel are one, is not turned.
            Bitmap blank = Slanted(201);
            using (Graphics g = Graphics.FromImage(blank))
                g.Clear(Color.White);
            Assert.Equal(0d, ImageProcessor.EstimateSkewAngle(blank));
            Bitmap deskewed = blank;
            ImageProcessor.DeskewBitmap(ref deskewed);
            // With no angle to turn by, DeskewBitmap leaves the reference pointing at the same
            // bitmap object.
            Assert.Same(blank, deskewed);
            // deskewed still refers to blank, so this pixel lands in the bitmap that is deskewed
            // next.
            blank.SetPixel(50, 50, Color.Black);
            ImageProcessor.DeskewBitmap(ref deskewed);
            Assert.Same(blank, deskewed);
        }

        [Fact]
        public void BlursKeepAFlatColour()
        {
            // Every pixel of a flat opaque colour has identical neighbours, so a blur that mixes
            // neighbours should hand the colour back.
            Color colour = Color.FromArgb(255, 200, 100, 50);
            Bitmap flat = new Bitmap(10, 10);
            using (Graphics g = Graphics.FromImage(flat))
                g.Clear(colour);
            Bitmap blurred = new Bitmap(10, 10);
            ImageProcessor.ApplyBlur(flat, blurred);
            // The plain blur keeps the colour exactly at the centre pixel (5, 5), away from the
            // edges.
            Assert.Equal(colour.ToArgb(), blurred.GetPixel(5, 5).ToArgb());
            ImageProcessor.ApplyWeightedBlur(flat, blurred);
            Color weighted = blurred.GetPixel(5, 5);
            Assert.Equal(255, weighted.A);
            // The weighted blur may come out up to 3 lower on each channel, never higher, and it
            // keeps alpha at 255.
            Assert.All(new[] { weighted.R - colour.R, weighted.G - colour.G, weighted.B - colour.B }, d => Assert.InRange(d, -3, 0));
        }

        [Fact]
        public void AnalyzerFindsInkBlocksAndTellsLinesFromWordsAndSpecks()
        {
            Bitmap page = new Bitmap(200, 100);
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                // Three shapes are drawn: a 150 by 2 line at y = 80, then a 30 by 20 block and a 1
                // by 1 speck, both on the top row at y = 10.
                g.FillRectangle(Brushes.Black, 10, 80, 150, 2);
                g.FillRectangle(Brushes.Black, 10, 10, 30, 20);
                g.FillRectangle(Brushes.Black, 100, 10, 1, 1);
            }
            ImageProcessor.ConvertTo1Bpp(ref page, 0d);
            ImageAnalyzer analyzer = new ImageAnalyzer();
            analyzer.SourceBitmap = page;
            int last = -1;
            // Progress reports must never go back and never pass 100, and the last one must be
            // 100.
            analyzer.OnProgress += percent => { Assert.True(percent >= last && percent <= 100); last = percent; };
            analyzer.Analyze();
            Assert.Equal(100, last);
            // Regions come out with the top row first and left to right within a row. So the speck
            // at x = 100 sits between the block and the line, and ClusterID follows the same
            // order.
            Assert.Equal(new[] { new Rectangle(10, 10, 30, 20), new Rectangle(100, 10, 1, 1), new Rectangle(10, 80, 150, 2) },
                analyzer.Regions.Select(r => r.rectLocation));
            Assert.Equal(new[] { 0, 1, 2 }, analyzer.Regions.Select(r => r.ClusterID));
            // The line's region bitmap holds one set cell for each ink pixel: 150 by 2 gives 300.
            Assert.Equal(300, analyzer.Regions[2].bBitmap.Cast<bool>().Count(b => b));

            Assert.False(analyzer.IsInputField(page, analyzer.Regions[0]));
            Assert.True(analyzer.IsInputField(page, analyzer.Regions[2]));
            // With false, FilterRegions keeps all three regions; with true, it drops one of them.
            analyzer.FilterRegions(false);
            Assert.Equal(3, analyzer.Regions.Count);
            analyzer.FilterRegions(true);
            Assert.Equal(2, analyzer.Regions.Count);
        }
    }
}
