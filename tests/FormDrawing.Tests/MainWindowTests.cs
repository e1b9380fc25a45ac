using System.Windows.Forms;
using Xunit;

namespace FormDrawing.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void OpensWithEditingOffUntilAPageIsOpen()
        {
            using (AppDriver app = new AppDriver())
            {
                Assert.Contains("FREEWARE", app.Form.Text);
                Assert.True(app.Field<Label>("lblNoProjectOpen").Visible);
                Assert.False(app.Field<ToolStripItem>("toolbtnSave").Enabled);

                app.OpenImage(AppDriver.MakeScan());

                Assert.False(app.Field<Label>("lblNoProjectOpen").Visible);
                Assert.True(app.Field<ToolStripItem>("toolbtnSave").Enabled);
                Assert.Equal(800, app.Page.bmpImage.Width);
            }
        }
    }
}
