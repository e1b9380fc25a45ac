/*
 * Runs the rotate-by-degrees entry and the About box through the running window. Each modal window
 * is answered through AppDriver.Answer, in the order the windows open. Rotation is checked by the
 * page bitmap's size, which grows to hold a turned page, and by the modified label.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FormDrawing.Tests
{
    /// <summary>
    /// Rotating by an entered angle, and the About box.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// Queues the answer for the entry dialog before the click. The answer types into the
        /// dialog's first text box, because the click only returns once that modal dialog is
        /// closed.
        /// </summary>
        static void EnterDegrees(AppDriver app, string text, DialogResult answer)
        {
            AppDriver.Answer(answer, form => form.Controls.OfType<TextBox>().First().Text = text);
            app.Click("enterDegreesToolStripMenuItem");
        }

        [Fact]
        public void EnterDegreesTurnsThePageByANumberOnly()
        {
            using (AppDriver app = new AppDriver())
            {
                app.OpenImage(AppDriver.MakeScan());
                // Neither Cancel nor an empty entry turns the page. It stays 800 by 600, and the
                // modified label stays empty.
                EnterDegrees(app, "30", DialogResult.Cancel);
                EnterDegrees(app, "", DialogResult.OK);
                Assert.Equal(new Size(800, 600), app.Page.bmpImage.Size);
                Assert.Equal("", app.Field<ToolStripItem>("lblModified").Text);

                string refused = null;
                // One click uses three answers. The entry dialog gets text that is not a number.
                // The message box that refuses it has its caption recorded and is closed. The
                // entry dialog, still open, is then cancelled.
                AppDriver.Answer(DialogResult.OK, form => form.Controls.OfType<TextBox>().First().Text = "thirty");
                AppDriver.Answer(DialogResult.OK, form => refused = form.Text);
                AppDriver.Answer(DialogResult.Cancel);
                app.Click("enterDegreesToolStripMenuItem");
                Assert.NotNull(refused);
                Assert.Equal(new Size(800, 600), app.Page.bmpImage.Size);

                EnterDegrees(app, "30", DialogResult.OK);
                // Turning 800 by 600 by 30 degrees needs 800·cos30 + 600·sin30 ≈ 992.8 wide and
                // 800·sin30 + 600·cos30 ≈ 919.6 high. The comparer allows 2 pixels either way.
                Assert.Equal(new Size(992, 919), app.Page.bmpImage.Size, new SizeComparer());
                // The draw area is sized as the bitmap's size times ScaleFactor, with each side
                // truncated.
                Assert.Equal(new Size((int)(app.Page.bmpImage.Width * app.Page.ScaleFactor), (int)(app.Page.bmpImage.Height * app.Page.ScaleFactor)), app.Area.Size);
                Assert.Equal("Modified", app.Field<ToolStripItem>("lblModified").Text);
            }
        }

        /// <summary>
        /// Treats two sizes as equal when both width and height differ by at most 2. Every size
        /// hashes to 0, so sizes that are near each other never differ by hash and Equals alone
        /// decides.
        /// </summary>
        class SizeComparer : System.Collections.Generic.IEqualityComparer<Size>
        {
            public bool Equals(Size a, Size b)
            {
                return System.Math.Abs(a.Width - b.Width) <= 2 && System.Math.Abs(a.Height - b.Height) <= 2;
            }

            public int GetHashCode(Size size)
            {
                return 0;
            }
        }

        [Fact]
        public void AboutShowsTheProductAndCloses()
        {
            using (AppDriver app = new AppDriver())
            {
                string text = null;
                // Before OK closes the About box, the answer joins the text of its top-level
                // controls.
                AppDriver.Answer(DialogResult.OK, form => text = string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                app.Click("aboutToolStripMenuItem");
                Assert.Contains(LicenseInfo.ProductVersion, text);
                Assert.Contains(LicenseInfo.SupportEmail, text);
                // After the OK answer, no About box is left open.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is AboutDialog);
            }
        }
    }
}
