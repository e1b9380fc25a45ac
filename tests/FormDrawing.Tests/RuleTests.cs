/*
 * Tests for the drawing objects' handle hits, resizing and normalizing, the object list's IDs,
 * sorting and selection, and a multi-line text field's cursor, all built directly without the app.
 */
using System.Drawing;
using System.Linq;
using Bytescout.FormTools;
using Xunit;

namespace FormDrawing.Tests
{
    /// <summary>
    /// The rules under the jobs: object handles, the list's IDs, order and selection, and the
    /// text cursor.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void HandlesHitResizeAndNormalize()
        {
            // The box spans x 10 to 110 and y 20 to 70, so (110, 45) is the middle of its right
            // edge.
            CheckTool check = new CheckTool(10, 20, 100, 50, true);
            Assert.Equal(-1, check.HitTest(new Point(9, 19)));
            Assert.Equal(0, check.HitTest(new Point(60, 45)));
            // Once the box is selected, points near the corner and edges return handle numbers,
            // while the interior still returns 0.
            check.Selected = true;
            Assert.Equal(1, check.HitTest(new Point(12, 22)));
            Assert.Equal(4, check.HitTest(new Point(110, 45)));
            Assert.Equal(0, check.HitTest(new Point(60, 45)));
            check.ScaleFactor = 0.25f;
            Assert.Equal(28, check.GetHandleRectangle(5).Width);

            // Handle 8 moves only the left edge and ignores Y. Since x 150 lies past the right
            // edge at 110, the width becomes -40.
            check.MoveHandleTo(new Point(150, 30), 8);
            Assert.Equal(new Rectangle(150, 20, -40, 50), check.Rectangle);
            check.Normalize();
            Assert.Equal(new Rectangle(110, 20, 40, 50), check.Rectangle);
            // Handle 7 moves the left and bottom edges together, which puts the bottom at 0 above
            // the top at 20.
            check.MoveHandleTo(new Point(0, 0), 7);
            Assert.Equal(Rectangle.FromLTRB(0, 20, 150, 0), check.Rectangle);
            Assert.Equal(new Rectangle(5, 5, 10, 20), FormObject.NormalizeRectangle(new Point(15, 25), new Point(5, 5)));
        }

        [Fact]
        public void TheListGivesFreeIdsSortsAndSelects()
        {
            GraphicsList list = new GraphicsList();
            CheckTool[] checks = { new CheckTool(50, 10, 5, 5, true), new CheckTool(10, 10, 5, 5, true), new CheckTool(0, 5, 5, 5, true) };
            // Though preset to 1, the third check ends with 2, because the second check already
            // holds 1 when the third is added.
            checks[2].ID = 1;
            foreach (CheckTool check in checks)
                list.Add(check);
            Assert.Equal(new[] { 0, 1, 2 }, checks.Select(c => c.ID));

            // Sorting by position orders the checks at (0, 5), (10, 10), then (50, 10).
            list.Sort();
            Assert.Equal(new[] { checks[2], checks[1], checks[0] }, Enumerable.Range(0, 3).Select(i => list[i]));

            // A partial overlap is enough, and only the second check reaches into this area.
            list.SelectInRectangle(new Rectangle(8, 8, 5, 5));
            Assert.Equal(new[] { checks[1] }, list.Selection.ToArray());
            list.SelectNext();
            Assert.Equal(new[] { checks[0] }, list.Selection.ToArray());
            // SelectNext wraps from the last object back to the first.
            list.SelectNext();
            Assert.Equal(new[] { checks[2] }, list.Selection.ToArray());

            list.RemoveSelected(false, "", "");
            Assert.Equal(2, list.Count);
            list.UnselectAll();
            list.RemoveSelected(true, "", "");
            Assert.Equal(2, list.Count);
        }

        [Fact]
        public void TheCursorKeepsToItsLines()
        {
            TextTool field = new TextTool(0, 0, 10, 10, "abc\rd", true, Color.Black);
            // Moving right stops at the end of "abc" rather than crossing to the next line.
            field.MoveCursorRight();
            field.MoveCursorRight();
            field.MoveCursorRight();
            field.MoveCursorRight();
            Assert.Equal(3, field.CursorCharPos);
            // Moving down onto "d" clamps the position from 3 to that line's length of 1.
            field.MoveCursorDown();
            Assert.Equal(1, field.CursorCharPos);
            Assert.Equal("d", field.CurrentString);
            field.MoveCursorDown();
            field.CurrentString = "de";
            Assert.Equal("abc\rde", field.strText);
            field.MoveCursorUp();
            field.MoveCursorLeft();
            field.MoveCursorLeft();
            field.MoveCursorLeft();
            Assert.Equal(0, field.CursorCharPos);
            // A line assigned with a \r in it splits in two, and moving to the next line lands at
            // position 0.
            field.CurrentString = "ab\rc";
            field.MoveCursorToNextLine();
            Assert.Equal("c", field.CurrentString);
            Assert.Equal(0, field.CursorCharPos);
        }
    }
}
