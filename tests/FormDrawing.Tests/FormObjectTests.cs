/*
 * Tests the objects that sit on a page, through the running window. Text fields, checkmarks and
 * pictures are either added by clicks or built directly and added with Page.AddObject. They are
 * then edited through the draw area's mouse and key handlers, the menus and the toolbar. Points
 * given to the draw area are view coordinates, which are page coordinates scaled by
 * Page.ScaleFactor, and several checks convert between the two. Confirmation boxes and file
 * dialogs are answered before the click that opens them. The project round trip uses two AppDriver
 * windows in turn.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Bytescout.FormFillerScout.Document;
using Bytescout.FormTools;
using Xunit;

namespace FormDrawing.Tests
{
    /// <summary>
    /// Text fields, checkmarks and pictures on a page, their selection and editing, the clipboard,
    /// fonts and the project file.
    /// </summary>
    public class FormObjectTests
    {
        [Fact]
        public void AClickAddsATextFieldThatTakesTyping()
        {
            using (AppDriver app = new AppDriver())
            {
                app.OpenImage(AppDriver.MakeScan());
                app.Click("fitToHeightToolStripMenuItem");
                app.ClickAt(200, 200);
                TextTool field = Assert.IsType<TextTool>(app.Page.Objects[0]);
                // The click is given in view coordinates. The field's corner is that point divided
                // by ScaleFactor and truncated, so the check holds at whatever scale fitting to
                // height produced.
                Assert.Equal(new Point((int)(200 / app.Page.ScaleFactor), (int)(200 / app.Page.ScaleFactor)), field.Rectangle.Location);
                int width = field.Rectangle.Width;

                // The carriage return starts a second line, and the field grows wider as text is
                // typed.
                app.Type("Hello\rWorld and more");
                Assert.Equal("Hello\rWorld and more", field.strText);
                Assert.True(field.Rectangle.Width > width);
                // Left, then Back, removes the r of more. Up lands at the end of Hello, the
                // shorter line, and X is typed there. Down puts the caret at column 6 of the
                // second line, after World and its space. Left, then Delete, removes that space.
                app.Key(Keys.Left);
                app.Key(Keys.Back);
                app.Key(Keys.Up);
                app.Type("X");
                app.Key(Keys.Down);
                app.Key(Keys.Left);
                app.Key(Keys.Delete);
                Assert.Equal("HelloX\rWorldand moe", field.strText);
                Assert.Contains("Modified", app.Field<ToolStripItem>("lblModified").Text);
            }
        }

        [Fact]
        public void TheCheckmarkToolAddsACheckmarkThatToggles()
        {
            using (AppDriver app = new AppDriver())
            {
                app.OpenImage(AppDriver.MakeScan());
                app.Click("checkboxTool");
                app.ClickAt(100, 100);
                CheckTool check = Assert.IsType<CheckTool>(app.Page.Objects[0]);
                Assert.True(check.Checked && check.ShowFrame);
                // The tool button pops back up after placing one checkmark.
                Assert.False(app.Field<ToolStripButton>("checkboxTool").Checked);

                // A click on the placed checkmark unchecks it, and Space checks it again.
                app.ClickAt(100, 100);
                Assert.False(check.Checked);
                app.Key(Keys.Space);
                Assert.True(check.Checked);

                for (int i = 0; i < 2; i++)
                {
                    // Each pass runs the context menu's opening handler before clicking Show
                    // frame, as opening the menu would. The first pass turns the frame off and the
                    // second turns it back on.
                    app.Call("contextMenuItems_Opening", null, new System.ComponentModel.CancelEventArgs());
                    app.Click("showFrameToolStripMenuItem");
                    Assert.Equal(i == 1, check.ShowFrame);
                }
            }
        }

        [Fact]
        public void InsertsAPictureFromAFile()
        {
            using (AppDriver app = new AppDriver())
            {
                app.OpenImage(AppDriver.MakeScan());
                // A 60 by 40 red bitmap is saved in its own temp folder and inserted through the
                // open file dialog.
                string file = AppDriver.TempFile(".bmp");
                using (Bitmap red = new Bitmap(60, 40))
                {
                    using (Graphics g = Graphics.FromImage(red))
                        g.Clear(Color.Red);
                    red.Save(file);
                }
                app.AnswerFile("openFileDialog1", file);
                app.Click("pictureFromFileToolStripMenuItem");
                PictureTool picture = Assert.IsType<PictureTool>(app.Page.Objects[0]);
                // The picture keeps its pixel size and is placed at (20, 0).
                Assert.Equal(new Rectangle(20, 0, 60, 40), picture.Rectangle);

                // The picture's colour shows unless the picture is transparent; a copy draws alike.
                using (Bitmap page = new Bitmap(100, 50))
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    picture.Clone().Draw(g, false);
                    // (21, 1) lies one pixel inside the picture's top-left corner.
                    Assert.Equal(Color.Red.ToArgb(), page.GetPixel(21, 1).ToArgb());
                    g.Clear(Color.White);
                    picture.Transparent = true;
                    picture.Clone().Draw(g, false);
                    Assert.Equal(Color.White.ToArgb(), page.GetPixel(21, 1).ToArgb());
                }
            }
        }

        [Fact]
        public void SelectsMovesResizesAndTabsThroughObjects()
        {
            using (AppDriver app = new AppDriver())
            {
                app.OpenImage(AppDriver.MakeScan());
                app.Click("fitToHeightToolStripMenuItem");
                float scale = app.Page.ScaleFactor;
                // view maps a page coordinate to the view, rounding up, so each point given lands
                // at or just past its page point. Moves and sizes are then checked within 1 pixel
                // either way.
                Func<int, int> view = page => (int)Math.Ceiling(page * scale);
                // Three 20 by 20 checkmarks, at (100, 100), (300, 100) and (100, 300) in page
                // coordinates.
                app.Page.AddObject(new CheckTool(100, 100, 20, 20, true));
                app.Page.AddObject(new CheckTool(300, 100, 20, 20, true));
                app.Page.AddObject(new CheckTool(100, 300, 20, 20, true));
                GraphicsList objects = app.Page.Objects;
                objects.UnselectAll();

                // A press inside the first checkmark selects it alone.
                app.AreaEvent("DrawArea_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, view(110), view(110), 0));
                Assert.Equal(new[] { objects[0] }, objects.Selection.ToArray());
                // Dragging by 50 across and 20 down moves the checkmark from (100, 100) to about
                // (150, 120).
                app.AreaEvent("DrawArea_MouseMove", new MouseEventArgs(MouseButtons.Left, 0, view(160), view(130), 0));
                app.AreaEvent("DrawArea_MouseUp", new MouseEventArgs(MouseButtons.Left, 1, view(160), view(130), 0));
                Point moved = objects[0].Rectangle.Location;
                Assert.InRange(moved.X, 149, 151);
                Assert.InRange(moved.Y, 119, 121);

                // (170, 140) is the moved checkmark's bottom-right corner, that is 150 + 20 and
                // 120 + 20. Dragging it to (200, 180) resizes the checkmark to 50 by 60 and leaves
                // its top-left corner where it was.
                app.AreaEvent("DrawArea_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, view(170), view(140), 0));
                app.AreaEvent("DrawArea_MouseMove", new MouseEventArgs(MouseButtons.Left, 0, view(200), view(180), 0));
                app.AreaEvent("DrawArea_MouseUp", new MouseEventArgs(MouseButtons.Left, 1, view(200), view(180), 0));
                Assert.Equal(moved, objects[0].Rectangle.Location);
                Assert.InRange(objects[0].Rectangle.Width, 49, 51);
                Assert.InRange(objects[0].Rectangle.Height, 59, 61);

                objects.UnselectAll();
                // A press on empty page at (90, 90) drags a selection band to (305, 305). The
                // second and third checkmarks reach 320, so they lie only partly inside the band,
                // yet all three end up selected.
                app.AreaEvent("DrawArea_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, view(90), view(90), 0));
                app.AreaEvent("DrawArea_MouseMove", new MouseEventArgs(MouseButtons.Left, 0, view(305), view(305), 0));
                app.AreaEvent("DrawArea_MouseUp", new MouseEventArgs(MouseButtons.Left, 1, view(305), view(305), 0));
                Assert.Equal(3, objects.SelectionCount);

                objects.UnselectAll();
                objects[1].Selected = true;
                // Tab moves the selection from the second object to the third, then wraps round to
                // the first.
                app.Key(Keys.Tab);
                Assert.Equal(new[] { objects[2] }, objects.Selection.ToArray());
                app.Key(Keys.Tab);
                Assert.Equal(new[] { objects[0] }, objects.Selection.ToArray());
            }
        }

        [Fact]
        public void RemovesTheSelectionOnlyAfterYes()
        {
            using (AppDriver app = new AppDriver())
            {
                app.OpenImage(AppDriver.MakeScan());
                app.Page.AddObject(new CheckTool(100, 100, 20, 20, true));
                // Each way of removing asks first, in a box captioned Remove, and the answer No
                // leaves the object in place.
                string[] ways = { "toolbtnRemove", "deleteToolStripMenuItem", "removeToolStripMenuItem" };
                foreach (string way in ways)
                {
                    string caption = null;
                    AppDriver.Answer(DialogResult.No, form => caption = form.Text);
                    app.Click(way);
                    Assert.Equal("Remove", caption);
                    Assert.Equal(1, app.Page.Objects.Count);
                }
                AppDriver.Answer(DialogResult.No);
                // Ctrl+Delete in the draw area asks in the same way.
                app.AreaEvent("DrawArea_KeyDown", new KeyEventArgs(Keys.Delete | Keys.Control));
                Assert.Equal(1, app.Page.Objects.Count);
                AppDriver.Answer(DialogResult.Yes);
                app.Click("toolbtnRemove");
                Assert.Equal(0, app.Page.Objects.Count);
            }
        }

        [Fact]
        public void CutsCopiesAndPastes()
        {
            using (AppDriver app = new AppDriver())
            {
                app.OpenImage(AppDriver.MakeScan());
                TextTool field = new TextTool(10, 10, 100, 20, "copy me", false, Color.Red);
                app.Page.AddObject(field);
                app.Click("copyToolStripMenuItem");
                app.Click("toolbtnPaste");
                Assert.Equal(2, app.Page.Objects.Count);
                TextTool pasted = Assert.IsType<TextTool>(app.Page.Objects[1]);
                Assert.Equal("copy me", pasted.strText);
                Assert.Equal(Color.Red.ToArgb(), pasted.TextColor.ToArgb());
                // The pasted copy keeps the text and colour but gets its own ID.
                Assert.NotEqual(field.ID, pasted.ID);

                // Cut asks like Remove. Answered Yes, it takes the original field and leaves the
                // pasted one, and pasting again brings the count back to 2.
                AppDriver.Answer(DialogResult.Yes);
                app.Click("toolbtnCut");
                Assert.Equal(1, app.Page.Objects.Count);
                Assert.Same(pasted, app.Page.Objects[0]);
                app.Click("pasteToolStripMenuItem");
                Assert.Equal(2, app.Page.Objects.Count);
            }
        }

        [Fact]
        public void SetsFontsOnTheSelectedFieldsOrAsTheDefault()
        {
            using (AppDriver app = new AppDriver())
            {
                app.OpenImage(AppDriver.MakeScan());
                ToolStripComboBox size = app.Field<ToolStripComboBox>("comboFontSize");
                // With no field on the page yet, typing a size into the combo box sets the
                // document's default font, and a newly clicked field takes it.
                size.Text = "20";
                Assert.Equal(20f, app.Area.Document.DocumentCurrentFont.Size);
                app.ClickAt(50, 50);
                TextTool field = Assert.IsType<TextTool>(app.Page.Objects[0]);
                Assert.Equal(20f, field.fontCurrentFont.Size);

                // The new field then takes each later change of size, face, bold and italic into
                // its own font.
                size.Text = "36";
                Assert.Equal(36f, field.fontCurrentFont.Size);
                app.Field<ToolStripComboBox>("comboFonts").Text = "Liberation Serif";
                Assert.Equal("Liberation Serif", field.fontCurrentFont.Name);
                app.Click("toolbtnBold");
                Assert.True(field.fontCurrentFont.Bold);
                app.Click("toolbtnItalic");
                Assert.True(field.fontCurrentFont.Italic);

                // The font dialog is preset and answered OK unchanged, so the selected field takes
                // that font.
                AppDriver.Answer(DialogResult.OK);
                app.Field<FontDialog>("fontDialog1").Font = new Font("Liberation Mono", 9);
                app.Click("setFontMenuItem");
                Assert.Equal("Liberation Mono", field.fontCurrentFont.Name);

                // Each later use of the dialog, a font picked in its list, leaves the fonts that it
                // gave before whole: on another field through the context menu, then as the default
                // with nothing selected.
                Action<Form> pick = form => form.Controls.OfType<ListBox>().First().SelectedIndex++;
                app.ClickAt(50, 150);
                TextTool other = Assert.IsType<TextTool>(app.Page.Objects[1]);
                app.Page.Objects.UnselectAll();
                other.Selected = true;
                AppDriver.Answer(DialogResult.OK, pick);
                app.Click("changeFontToolStripMenuItem");
                app.Page.Objects.UnselectAll();
                AppDriver.Answer(DialogResult.OK, pick);
                app.Click("setFontMenuItem");
                other.Selected = true;
                AppDriver.Answer(DialogResult.OK, pick);
                app.Click("changeFontToolStripMenuItem");
                app.Page.Objects.UnselectAll();
                // A field clicked after all of this takes the default font that the dialog set.
                app.ClickAt(50, 250);
                using (Bitmap page = new Bitmap(400, 300))
                using (Graphics g = Graphics.FromImage(page))
                {
                    // Drawing every object uses each field's font. That is where a font spoiled by
                    // a later use of the dialog would show.
                    for (int i = 0; i < app.Page.Objects.Count; i++)
                        app.Page.Objects[i].Draw(g, false);
                }
                Assert.Equal(3, app.Page.Objects.Count);
            }
        }

        [Fact]
        public void SavesAndOpensAProject()
        {
            // The project path is made before either window exists, so the second window can open
            // it.
            string project = AppDriver.TempFile(".bff");
            using (AppDriver app = new AppDriver())
            {
                app.OpenImage(AppDriver.MakeScan());
                // Each value here is checked after reopening: text with a second line, a colour,
                // and an italic 14-point serif font.
                TextTool field = new TextTool(10, 10, 100, 20, "kept\rtwo", false, Color.Blue);
                field.fontCurrentFont = new Font("Liberation Serif", 14, FontStyle.Italic);
                app.Page.AddObject(field);
                // An unchecked checkmark with its frame off, so both flags read back false only if
                // both were kept.
                CheckTool check = new CheckTool(50, 60, 20, 20, false);
                check.ShowFrame = false;
                app.Page.AddObject(check);
                PictureTool picture = new PictureTool(new Bitmap(4, 4));
                picture.Rectangle = new Rectangle(5, 6, 7, 8);
                app.Page.AddObject(picture);
                app.AnswerFile("saveFileDialog1", project);
                app.Click("saveProjectToolStripMenuItem");
            }
            // Dispose clears the first window's modified flag and closes it before a fresh window
            // opens the project.
            using (AppDriver app = new AppDriver())
            {
                app.AnswerFile("openProjectDialog", project);
                app.Click("openProjectToolStripMenuItem");
                GraphicsList objects = app.Page.Objects;
                TextTool field = Assert.IsType<TextTool>(objects[0]);
                Assert.Equal("kept\rtwo", field.strText);
                Assert.Equal(Color.Blue.ToArgb(), field.TextColor.ToArgb());
                Assert.Equal("Liberation Serif", field.fontCurrentFont.Name);
                Assert.True(field.fontCurrentFont.Italic);
                Assert.Equal(14f, field.fontCurrentFont.Size);
                CheckTool check = Assert.IsType<CheckTool>(objects[1]);
                Assert.False(check.Checked || check.ShowFrame);
                Assert.Equal(new Rectangle(5, 6, 7, 8), Assert.IsType<PictureTool>(objects[2]).Rectangle);
                // Nothing comes back selected, and the window title names the project file.
                Assert.Equal(0, objects.SelectionCount);
                Assert.Contains(project, app.Form.Text);

                string image = AppDriver.MakeScan();
                app.AnswerFile("openFileDialog1", image);
                // The file dialog's answer comes first in the queue, and the next modal window
                // gets Cancel. The result is a single page with no objects.
                AppDriver.Answer(DialogResult.Cancel);
                app.Click("openToolStripMenuItem");
                Assert.Single(app.Area.Document.listPages);
                Assert.Equal(0, app.Page.Objects.Count);

                // A copy of the same project under a .txt name is refused with a box captioned
                // Error, and the page stays empty.
                string notAProject = Path.ChangeExtension(project, ".txt");
                File.Copy(project, notAProject);
                string caption = null;
                app.AnswerFile("openProjectDialog", notAProject);
                AppDriver.Answer(DialogResult.OK, form => caption = form.Text);
                app.Click("openProjectToolStripMenuItem");
                Assert.Equal("Error", caption);
                Assert.Equal(0, app.Page.Objects.Count);

                // A project file that holds an object of a type that no project has is refused
                // before that object is made.
                string foreign = AppDriver.TempFile(".bff");
                // A header is written field by field, followed by a Foreign object serialized with
                // BinaryFormatter.
                using (FileStream stream = File.Create(foreign))
                {
                    BinaryWriter writer = new BinaryWriter(stream);
                    writer.Write("BSFF");
                    writer.Write(1d);
                    writer.Write(false);
                    writer.Write("");
                    writer.Write(0);
                    new BinaryFormatter().Serialize(stream, new Foreign());
                }
                // Made is static, so it is reset before this open. Only Foreign's deserialization
                // constructor sets it, and it stays false when the file is refused before the
                // object is built.
                Foreign.Made = false;
                caption = null;
                app.AnswerFile("openProjectDialog", foreign);
                AppDriver.Answer(DialogResult.OK, form => caption = form.Text);
                app.Click("openProjectToolStripMenuItem");
                Assert.Equal("Error", caption);
                Assert.False(Foreign.Made);
            }

            // A page written before its view offset was kept opens at offset 0.
            SerializationInfo older = new SerializationInfo(typeof(Page), new FormatterConverter());
            // Only these two entries are added: there is no entry for the view offset.
            older.AddValue("Source Bitmap", new Bitmap(4, 4));
            older.AddValue("Graphics List", new GraphicsList());
            Assert.Equal(0, new Page(older, new StreamingContext()).ViewBackDeltaX);
        }

        /// <summary>
        /// Serializable, with a private deserialization constructor that only records that it ran,
        /// and a GetObjectData that writes nothing. A formatter building it from a stream is the
        /// only thing that sets Made.
        /// </summary>
        [Serializable]
        class Foreign : ISerializable
        {
            public static bool Made;

            public Foreign()
            {
            }

            Foreign(SerializationInfo info, StreamingContext context)
            {
                Made = true;
            }

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
            }
        }
    }
}
