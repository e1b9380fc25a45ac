/*
 * Shows the current page of a FormDocument and turns mouse and keyboard input on it into edits of
 * that page's objects. Painting scales by the page's ScaleFactor, draws the page bitmap at its pan
 * offset, then lets the document draw the objects on top. Mouse handlers divide control
 * coordinates by ScaleFactor to get page units and drive a mode held in Document.selectMode: Size
 * for a grabbed handle, Move for dragging the selection, NetSelection for a rubber-band rectangle,
 * while the hand tool pans the bitmap instead. A press, its moves and its release share
 * startPoint, lastPoint and resizedObject on the current page, so MouseDown has to run before
 * MouseMove and MouseUp can use them. Keyboard handlers edit the text and cursor of selected
 * TextTool objects, toggle CheckTool objects and cycle the selection with Tab, and delegate fields
 * report these changes to the host.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

using System.Drawing.Printing;
using System.Runtime.InteropServices;
using Bytescout.FormTools;
using Bytescout.FormFillerScout.Document;
using SelectionMode = Bytescout.FormFillerScout.Document.SelectionMode;


namespace FormDrawing
{
    /// <summary>
    /// Keeps little page state of its own: the selection, the mode and the pointer points live on
    /// Document and its current page, while the fields here mostly hold hand-pan and hover state.
    /// </summary>
    public class DrawArea : UserControl
    {
        public FormDocument Document
        {
            set { document = value; }
            get { return document; }
        }
        /// <summary>
        /// ScrollWindow function define
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ScrollWindow")]
        private static extern bool ScrollWindow(IntPtr hWnd, int xAmount, int yAmount, IntPtr lpRect,
            IntPtr lpClipRect);
        private FormDocument document;
        public float ZoomLevel;
        private bool keepSelection = false;
        /// <summary>
        /// Set by MouseDown to the first object, in list order, whose body is under the press, or
        /// to null when the press hits no body.
        /// </summary>
        public FormObject HoveredObject;
        /// <summary>
        /// Control coordinates of the hand-tool press; MouseMove measures the drag from here.
        /// </summary>
        private int dragStartX = -1;
        private int dragStartY = -1;
        private bool handDragging = false;
        /// <summary>
        /// Pan offsets the page had at the hand-tool press; MouseMove adds the scaled drag to these
        /// rather than to the current offsets, so the pan stays tied to the press point.
        /// </summary>
        private int dragStartDeltaX;
        private int dragStartDeltaY;
        /// <summary>
        /// Plain delegate fields that the host assigns; each Raise method below calls one only when
        /// it is not null, so leaving a field unset is allowed.
        /// </summary>
        public SimpleHandler CheckToolAdded;
        public FormObjectHandler SelectionChanged;
        public TaskStep ViewRefreshed;
        public NotifyHandler ResizeEnded;
        public TaskDone ObjectsNormalized;
        /// <summary>
        /// Hides the inherited TextChanged event with a callback that RaiseTextChanged invokes
        /// after typed text, deletions and check-box toggles.
        /// </summary>
        public new NotifyCallback TextChanged;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// InitializeComponent attaches the Paint, mouse and key handlers, and the style call lets
        /// BackColor be transparent.
        /// </summary>
        public DrawArea()
        {
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
        /// <summary>
        /// Runs on every repaint; the order matters because each drawing step relies on the
        /// transform set before it.
        /// </summary>
        private void DrawArea_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Scaling first puts both the bitmap and the objects drawn by DrawCurrentPage in page
            // units; at ScaleFactor 2, a bitmap 300 units wide covers 600 pixels.
            if (Document != null && Document.iCurrentPage > -1)
                e.Graphics.ScaleTransform(Document.listPages[Document.iCurrentPage].ScaleFactor, Document.listPages[Document.iCurrentPage].ScaleFactor);
            // ViewBackDeltaX/Y are in page units because the transform is already in place. For
            // example, a delta of 50 at scale 2 shifts the image by 100 screen pixels. A worker
            // copies the image only while it is not drawn here.
            if (Document != null && Document.iCurrentPage > -1)
                lock (Document.listPages[Document.iCurrentPage].bmpImage)
                    e.Graphics.DrawImage(Document.listPages[Document.iCurrentPage].bmpImage, new Point(Document.listPages[Document.iCurrentPage].ViewBackDeltaX, Document.listPages[Document.iCurrentPage].ViewBackDeltaY));
            // Objects are drawn after the bitmap so they appear over it; this call is made
            // whenever a document is set, even when iCurrentPage is -1.
            if (Document != null)
                Document.DrawCurrentPage(e.Graphics, false);
        }
        /// <summary>
        /// Typed characters, Tab and the arrow keys go to the page's objects, not to the window's
        /// mnemonics or to moving the focus; Alt keys still reach the menus.
        /// </summary>
        protected override bool IsInputChar(char charCode)
        {
            return true;
        }
        protected override bool IsInputKey(Keys keyData)
        {
            // Only the Alt bit is tested: Tab, the arrow keys and Delete count as input keys and
            // reach the key handlers, while Alt+F returns false and goes to the menus.
            return (keyData & Keys.Alt) == 0;
        }
        private void DrawArea_Resize(object sender, EventArgs e)
        {
            // Repaints the whole control after a size change.
            Invalidate();
        }
        /// <summary>
        /// Each Raise method checks the delegate for null before calling it, because an unassigned
        /// field holds null.
        /// </summary>
        public void RaiseCheckToolAdded()
        {
            if (CheckToolAdded != null)
                CheckToolAdded();
        }
        public void RaiseViewRefreshed()
        {
            if (ViewRefreshed != null)
                ViewRefreshed();
        }
        public void RaiseResizeEnded()
        {
            if (ResizeEnded != null)
                ResizeEnded();
        }
        public void RaiseObjectsNormalized()
        {
            if (ObjectsNormalized != null)
                ObjectsNormalized();
        }
        public void RaiseTextChanged()
        {
            if (TextChanged != null)
                TextChanged();
        }
        /// <summary>
        /// Callers pass null to report that the selection was cleared and an object to report that
        /// it became selected.
        /// </summary>
        public void RaiseSelectionChanged(FormObject formObject)
        {
            if (SelectionChanged != null)
                SelectionChanged(formObject);
        }
        /// <summary>
        /// Decides what a press starts: a pan, a resize, a move, or a rubber-band selection, and
        /// records the start point that MouseMove and MouseUp read afterwards.
        /// </summary>
        private void DrawArea_MouseDown(object sender, MouseEventArgs e)
        {
            if (Document.CurrentTool == FormTool.ftHand)
            {
                // The hand tool only records where the drag began and the pan offsets at that
                // moment; it leaves selection and mode alone.
                handDragging = true;
                dragStartX = e.X;
                dragStartY = e.Y;
                dragStartDeltaX = Document.listPages[Document.iCurrentPage].ViewBackDeltaX;
                dragStartDeltaY = Document.listPages[Document.iCurrentPage].ViewBackDeltaY;
                // Capturing the mouse keeps MouseMove and MouseUp arriving even when the pointer
                // leaves the control during the drag.
                Capture = true;
                return;
            }
            keepSelection = false;
            if (Document.iCurrentPage == -1)
                return;

            Point point = new Point(e.X, e.Y);
            // A positive HitTest result names a resize handle and zero means the body; a handle on
            // an already selected object wins, making that object the only selection and switching
            // to Size mode.
            foreach (FormObject selected in Document.listPages[Document.iCurrentPage].Objects.Selection)
            {
                int handle = selected.HitTest(ToPagePoint(point));
                if (handle > 0)
                {
                    Document.listPages[Document.iCurrentPage].Objects.UnselectAll();
                    Document.selectMode = SelectionMode.Size;
                    Document.listPages[Document.iCurrentPage].resizedObject = selected;
                    Document.listPages[Document.iCurrentPage].resizedObjectHandle = handle;
                    selected.Selected = true;
                    RaiseSelectionChanged(selected);
                    break;
                }
            }
            // Independently of the handle check, the first object in list order whose body is
            // under the press becomes the hit object.
            int count = Document.listPages[Document.iCurrentPage].Objects.Count;
            FormObject hitObject = null;
            int index;
            for (index = 0; index < count; index++)
            {
                if (Document.listPages[Document.iCurrentPage].Objects[index].HitTest(ToPagePoint(point)) == 0)
                {
                    hitObject = Document.listPages[Document.iCurrentPage].Objects[index];
                    HoveredObject = hitObject;
                    break;
                }
            }
            if (hitObject == null)
                HoveredObject = null;
            if (hitObject != null)
            {
                Document.selectMode = SelectionMode.Move;

                // Without Control, pressing an object that is not yet selected drops the old
                // selection; pressing one that is already selected keeps the whole selection so it
                // can be dragged together, and Control adds to it.
                if ((ModifierKeys & Keys.Control) == 0 && !hitObject.Selected)
                {
                    RaiseSelectionChanged(null);
                    Document.listPages[Document.iCurrentPage].Objects.ClearEditMode();
                    Document.listPages[Document.iCurrentPage].Objects.UnselectAll();
                }
                hitObject.Selected = true;
                RaiseSelectionChanged(hitObject);
                Cursor = Cursors.SizeAll;
            }
            // Reached only when no earlier step changed the mode and it was already None; after a
            // MouseUp, which leaves NetSelection, a press on empty space stays in NetSelection and
            // keeps the current selection.
            if (Document.selectMode == SelectionMode.None)
            {
                if ((ModifierKeys & Keys.Control) == 0 && !keepSelection)
                {
                    RaiseSelectionChanged(null);
                    Document.listPages[Document.iCurrentPage].Objects.ClearEditMode();
                    Document.listPages[Document.iCurrentPage].Objects.UnselectAll();
                }
                if (!keepSelection)
                    Document.selectMode = SelectionMode.NetSelection;
            }
            // startPoint and lastPoint are kept in control coordinates, not page units; the
            // handlers convert them with ToPagePoint wherever they compare against objects.
            Document.listPages[Document.iCurrentPage].lastPoint.X = point.X;
            Document.listPages[Document.iCurrentPage].lastPoint.Y = point.Y;
            Document.listPages[Document.iCurrentPage].startPoint.X = point.X;
            Document.listPages[Document.iCurrentPage].startPoint.Y = point.Y;
            Capture = true;
            if (Document.selectMode == SelectionMode.NetSelection)
            {
                // A reversible frame is drawn by inverting screen pixels, so drawing the same
                // rectangle again erases it; this first frame is erased by MouseMove or MouseUp.
                // The call takes screen coordinates, hence RectangleToScreen.
                ControlPaint.DrawReversibleFrame(RectangleToScreen(FormObject.NormalizeRectangle(Document.listPages[Document.iCurrentPage].startPoint, Document.listPages[Document.iCurrentPage].lastPoint)), Color.Black, FrameStyle.Dashed);
            }
        }
        /// <summary>
        /// Finishes a press: a click without movement toggles, edits or creates objects, a drag
        /// ends the rubber band or resize, and the selected objects are normalized before
        /// repainting.
        /// </summary>
        private void DrawArea_MouseUp(object sender, MouseEventArgs e)
        {
            bool clickedEmpty = false;
            bool hitObject = false;
            if (Document.iCurrentPage == -1)
                return;

            // A hand-tool release only releases the capture; the pan offsets are already in place
            // from MouseMove.
            if (Document.CurrentTool == FormTool.ftHand)
            {
                Capture = false;
                return;
            }

            // The press counts as a click when start and end fall on the same page unit; at
            // ScaleFactor 2, moving from x 10 to x 11 gives 5 for both and is still a click.
            if (ToPagePoint(Document.listPages[Document.iCurrentPage].startPoint).X == ToPagePoint(Document.listPages[Document.iCurrentPage].lastPoint).X && ToPagePoint(Document.listPages[Document.iCurrentPage].startPoint).Y == ToPagePoint(Document.listPages[Document.iCurrentPage].lastPoint).Y)
            {
                Point point = ToPagePoint(new Point(e.X, e.Y));
                // The loop does not stop at the first hit, so every object under the point is
                // handled, for example several overlapping check boxes all flip.
                for (int index = 0; index < Document.listPages[Document.iCurrentPage].Objects.Count; index++)
                {
                    FormObject formObject = Document.listPages[Document.iCurrentPage].Objects[index];
                    if (formObject.HitTest(point) == 0)
                    {
                        // A left click flips a check box; a right click still counts as a hit but
                        // leaves Checked unchanged.
                        if (formObject is CheckTool)
                        {
                            if (e.Button == MouseButtons.Left)
                                (formObject as CheckTool).Checked = !(formObject as CheckTool).Checked;
                            hitObject = true;
                        }
                        if (formObject is TextTool)
                        {
                            (formObject as TextTool).EditMode = true;
                            hitObject = true;
                        }

                        if (formObject is PictureTool)
                        {
                            hitObject = true;
                        }
                    }
                    else if (formObject.HitTest(point) > 0)
                    {
                        hitObject = true;
                    }
                }
                // A click on empty space clears the selection and edit mode; a left or middle
                // click may then create an object at the click, in page units.
                if (!hitObject)
                {
                    RaiseSelectionChanged(null);
                    Document.listPages[Document.iCurrentPage].Objects.ClearEditMode();
                    Document.listPages[Document.iCurrentPage].Objects.UnselectAll();
                    if (e.Button != MouseButtons.Right)
                    {
                        if (Document.CurrentTool == FormTool.ftTextTool || Document.CurrentTool == FormTool.ftSelect)
                        {
                            Document.listPages[Document.iCurrentPage].Objects.ClearEditMode();
                            // With the text or select tool, creates an empty 100 by 20 text object
                            // whose corner is at the click point.
                            Document.AddObjectToCurrentPage(new TextTool(point.X, point.Y, 100, 20, "", true, Document.DocumentCurrentFontColor));
                        }
                    }
                    if (e.Button != MouseButtons.Right && Document.CurrentTool == FormTool.ftCheckTool)
                    {
                        Document.listPages[Document.iCurrentPage].Objects.ClearEditMode();
                        // Centers the 20 by 20 check box on the click: a click at page point (200,
                        // 150) gives a box from (190, 140) to (210, 160).
                        Document.AddObjectToCurrentPage(new CheckTool(point.X - 10, point.Y - 10, 20, 20, true));
                        RaiseCheckToolAdded();
                    }
                    // Marks the click as empty so the rubber-band step below does not also select
                    // by rectangle.
                    clickedEmpty = true;
                }
            }


            // The closing frame erase runs for the left button only, matching MouseMove, which
            // draws frames only during left-button drags.
            if (Document.selectMode == SelectionMode.NetSelection)
            {
                if (e.Button == MouseButtons.Left)
                {
                    ControlPaint.DrawReversibleFrame(RectangleToScreen(FormObject.NormalizeRectangle(Document.listPages[Document.iCurrentPage].startPoint, Document.listPages[Document.iCurrentPage].lastPoint)), Color.Black, FrameStyle.Dashed);
                }
                // startPoint and lastPoint are converted to page units before selecting, because
                // SelectInRectangle compares against object rectangles stored in page units.
                if (!clickedEmpty)
                    Document.listPages[Document.iCurrentPage].Objects.SelectInRectangle(FormObject.NormalizeRectangle(ToPagePoint(Document.listPages[Document.iCurrentPage].startPoint), ToPagePoint(Document.listPages[Document.iCurrentPage].lastPoint)));
                Document.selectMode = SelectionMode.None;
            }
            // Ends a resize: the grabbed object is normalized and released so the next MouseMove
            // no longer moves its handle.
            if (Document.listPages[Document.iCurrentPage].resizedObject != null)
            {
                Document.listPages[Document.iCurrentPage].resizedObject.Normalize();
                Document.listPages[Document.iCurrentPage].resizedObject = null;
                Document.selectMode = SelectionMode.NetSelection;
                RaiseObjectsNormalized();
            }
            // Every selected object is normalized after a move or resize, and ObjectsNormalized is
            // raised once for each of them.
            for (int index = 0; index < Document.listPages[Document.iCurrentPage].Objects.Count; index++)
            {
                FormObject formObject = Document.listPages[Document.iCurrentPage].Objects[index];
                if (formObject.Selected)
                {
                    formObject.Normalize();
                    RaiseObjectsNormalized();
                }
            }
            // Every release that gets this far leaves NetSelection as the mode, and the next
            // MouseDown starts from it.
            Document.selectMode = SelectionMode.NetSelection;
            Capture = false;
            Cursor = Cursors.Default;
            Refresh();
        }
        /// <summary>
        /// Handles hover cursors and left-button drags; lastPoint is advanced on each drag event,
        /// so the moves and resizes here are incremental.
        /// </summary>
        private void DrawArea_MouseMove(object sender, MouseEventArgs e)
        {
            if (Document.iCurrentPage == -1)
                return;

            if (Document.CurrentTool == FormTool.ftHand)
            {
                if (e.Button == MouseButtons.Left)
                {
                    int offsetX = e.X - dragStartX;
                    int offsetY = e.Y - dragStartY;
                    // The pixel drag is divided by ScaleFactor because Paint draws the offset in
                    // page units: dragging 100 pixels right at scale 2 adds 50, which Paint scales
                    // back to 100 pixels, so the image follows the pointer.
                    Document.listPages[Document.iCurrentPage].ViewBackDeltaX = dragStartDeltaX + (int)(offsetX / Document.listPages[Document.iCurrentPage].ScaleFactor);
                    Document.listPages[Document.iCurrentPage].ViewBackDeltaY = dragStartDeltaY + (int)(offsetY / Document.listPages[Document.iCurrentPage].ScaleFactor);
                    Invalidate();
                }
                return;
            }
            Point point = new Point(e.X, e.Y);
            Point previousPoint = Document.listPages[Document.iCurrentPage].lastPoint;
            // Set on every move event, hover included.
            Document.listPages[Document.iCurrentPage].wasMove = true;
            // Without a button pressed, the first object in list order with a handle under the
            // pointer picks the cursor; body hits leave the default cursor.
            if (e.Button == MouseButtons.None)
            {
                Cursor cursor = null;
                for (int index = 0; index < Document.listPages[Document.iCurrentPage].Objects.Count; index++)
                {
                    int handle = Document.listPages[Document.iCurrentPage].Objects[index].HitTest(ToPagePoint(point));
                    if (handle > 0)
                    {
                        cursor = Document.listPages[Document.iCurrentPage].Objects[index].GetHandleCursor(handle);
                        break;
                    }
                }
                if (cursor == null)
                    cursor = Cursors.Default;
                Cursor = cursor;
                return;
            }
            if (e.Button != MouseButtons.Left)
                return;

            // Each coordinate is truncated to page units before subtracting, so the steps add up
            // to the page distance of the whole drag without drift; at scale 1.5, last x 10 gives
            // 6 and new x 13 gives 8, so dx is 2.
            int dx = (int)(point.X / Document.listPages[Document.iCurrentPage].ScaleFactor) - (int)(Document.listPages[Document.iCurrentPage].lastPoint.X / Document.listPages[Document.iCurrentPage].ScaleFactor);
            int dy = (int)(point.Y / Document.listPages[Document.iCurrentPage].ScaleFactor) - (int)(Document.listPages[Document.iCurrentPage].lastPoint.Y / Document.listPages[Document.iCurrentPage].ScaleFactor);

            // previousPoint still holds the old value, which the rubber-band step needs to erase
            // the last frame.
            Document.listPages[Document.iCurrentPage].lastPoint.X = point.X;
            Document.listPages[Document.iCurrentPage].lastPoint.Y = point.Y;
            if (Document.selectMode == SelectionMode.Size)
            {
                if (Document.listPages[Document.iCurrentPage].resizedObject != null)
                {
                    RaiseSelectionChanged(Document.listPages[Document.iCurrentPage].resizedObject);
                    Document.listPages[Document.iCurrentPage].resizedObject.Selected = true;
                    // The handle follows the pointer in page units; SelectionChanged is raised and
                    // the object reselected on every move event of the resize.
                    Document.listPages[Document.iCurrentPage].resizedObject.MoveHandleTo(ToPagePoint(point), Document.listPages[Document.iCurrentPage].resizedObjectHandle);

                    // Text objects recompute their font data against a temporary Graphics after a
                    // resize, and the using block disposes it right away.
                    if (Document.listPages[Document.iCurrentPage].resizedObject is TextTool)
                        using (Graphics g = CreateGraphics())
                            (Document.listPages[Document.iCurrentPage].resizedObject as TextTool).UpdateFontData(g);
                }
            }

            if (Document.selectMode == SelectionMode.Move)
            {
                foreach (FormObject selected in Document.listPages[Document.iCurrentPage].Objects.Selection)
                {
                    // Every selected object moves by the same page-unit step, so a multi-selection
                    // keeps its layout.
                    selected.Move(dx, dy);
                }
                Cursor = Cursors.SizeAll;
            }

            // The rubber band is redrawn by erasing the frame to previousPoint and drawing the one
            // to the new point; other modes repaint the whole control instead.
            if (Document.selectMode == SelectionMode.NetSelection)
            {
                ControlPaint.DrawReversibleFrame(RectangleToScreen(FormObject.NormalizeRectangle(Document.listPages[Document.iCurrentPage].startPoint, previousPoint)), Color.Black, FrameStyle.Dashed);
                ControlPaint.DrawReversibleFrame(RectangleToScreen(FormObject.NormalizeRectangle(Document.listPages[Document.iCurrentPage].startPoint, point)), Color.Black, FrameStyle.Dashed);
            }
            else
                Refresh();
        }
        /// <summary>
        /// Inserts the typed character into each selected text object at its cursor, then advances
        /// the cursor and refreshes font data.
        /// </summary>
        private void DrawArea_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Document.iCurrentPage == -1)
                return;
            e.Handled = false;
            // All selected text objects receive the character, not just one.
            for (int index = 0; index < Document.listPages[Document.iCurrentPage].Objects.Count; index++)
            {
                FormObject formObject = Document.listPages[Document.iCurrentPage].Objects[index];
                if (formObject.Selected && formObject is TextTool)
                {
                    // Empty text gets the character appended and leaves e.Handled false; when
                    // CursorCharPos is -1 the character goes in front of the text, the cursor
                    // moves right there and once more after the branch; otherwise it is inserted
                    // into the current line.
                    if ((formObject as TextTool).strText == "")
                    {
                        (formObject as TextTool).strText += e.KeyChar.ToString();
                        RaiseTextChanged();
                    }
                    else if ((formObject as TextTool).CursorCharPos == -1)
                    {
                        (formObject as TextTool).strText = (formObject as TextTool).strText.Insert(0, e.KeyChar.ToString());
                        (formObject as TextTool).MoveCursorRight();
                        RaiseTextChanged();
                        e.Handled = true;
                    }
                    else
                    {
                        string line = (formObject as TextTool).CurrentString;
                        // A position equal to the line length appends, and a larger one leaves the
                        // line as it is while still raising TextChanged; for example line "abc",
                        // position 1 and key 'x' give "axbc".
                        if ((formObject as TextTool).CursorCharPos <= line.Length)
                        {
                            line = line.Insert((formObject as TextTool).CursorCharPos, e.KeyChar.ToString());
                            (formObject as TextTool).CurrentString = line;
                        }
                        RaiseTextChanged();
                        e.Handled = true;
                    }
                    // Enter ('\r') moves the cursor to the next line. Every other character moves it right after
                    // insertion.
                    if (e.KeyChar == '\r')
                        (formObject as TextTool).MoveCursorToNextLine();
                    else
                        (formObject as TextTool).MoveCursorRight();
                    // Font data is refreshed after each character so the object's measured size
                    // matches the new text.
                    using (Graphics g = CreateGraphics())
                        (formObject as TextTool).UpdateFontData(g);
                    System.Drawing.Rectangle rectangle = ToViewRectangle((formObject as TextTool).Rectangle);
                    rectangle.Inflate(new System.Drawing.Size(10, 10));
                }
            }
            // Update only paints areas that are already invalid; KeyDown for the same key runs
            // first and invalidates the selected object's area, so this paints the edited text at
            // once.
            Update();
        }
        /// <summary>
        /// Handles the keys that change text without typing a character, toggles check boxes, and
        /// invalidates the selected object's area so KeyPress and later paints redraw it.
        /// </summary>
        private void DrawArea_KeyDown(object sender, KeyEventArgs e)
        {
            if (Document.iCurrentPage == -1)
                return;

            // Keeps the last selected object in list order, so with several selected the keys
            // below act on that one.
            FormObject selected = null;
            for (int index = 0; index < Document.listPages[Document.iCurrentPage].Objects.Count; index++)
            {
                if (Document.listPages[Document.iCurrentPage].Objects[index].Selected)
                    selected = Document.listPages[Document.iCurrentPage].Objects[index];
            }

            switch (e.KeyCode)
            {
                // Tab is handled and suppressed here so no tab character reaches KeyPress;
                // PreviewKeyDown does the actual selection cycling.
                case Keys.Tab:
                    if (Document.listPages[Document.iCurrentPage].Objects.SelectionCount > 0)
                    {
                    }
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Delete:
                    // Delete acts only when exactly one object is selected. In edit mode it
                    // removes the character after the cursor. With Control held it removes the
                    // selection after a confirmation prompt.
                    if (Document.listPages[Document.iCurrentPage].Objects.SelectionCount == 1)
                    {
                        if (selected.EditMode)
                        {
                            if ((selected as TextTool).strText != "")
                            {
                                string line = (selected as TextTool).CurrentString;
                                // Removes the character at the cursor without moving it: "abc"
                                // with the cursor at 1 becomes "ac", and at the end of the line
                                // nothing is removed.
                                if ((selected as TextTool).CursorCharPos < line.Length)
                                {
                                    line = line.Remove((selected as TextTool).CursorCharPos, 1);
                                    (selected as TextTool).CurrentString = line;
                                }
                                RaiseTextChanged();
                            }
                            e.Handled = true;
                            e.SuppressKeyPress = false;
                        }
                        else if (e.Control)
                        {
                            // The two strings are the title and text of the confirmation prompt
                            // that RemoveSelected is passed together with true.
                            Document.listPages[Document.iCurrentPage].Objects.RemoveSelected(true, "Remove", "Are you really want to remove items(s)?");
                            e.Handled = true;
                            e.SuppressKeyPress = false;
                        }
                        break;
                    }
                    break;
                // Only text objects react to Backspace; for anything else the key falls through to
                // the invalidation below.
                case Keys.Back:
                    if (!(selected is TextTool))
                        break;
                    string text = (selected as TextTool).CurrentString;
                    // Removes the character before the cursor and moves left: "abc" with the
                    // cursor at 2 becomes "ac" with the cursor at 1; at position 0 nothing is
                    // removed, yet TextChanged is still raised.
                    if ((selected as TextTool).CursorCharPos > 0)
                    {
                        text = text.Remove((selected as TextTool).CursorCharPos - 1, 1);
                        (selected as TextTool).CurrentString = text;
                        (selected as TextTool).MoveCursorLeft();
                    }
                    e.Handled = true;
                    RaiseTextChanged();
                    // Suppressing the key press keeps the backspace character out of KeyPress,
                    // which would otherwise insert it into the text like any other character.
                    e.SuppressKeyPress = true;
                    break;
                // Space toggles a selected check box; the key is not suppressed, so KeyPress still
                // sees the space.
                case Keys.Space:
                    if (selected is CheckTool)
                    {
                        (selected as CheckTool).Checked = !(selected as CheckTool).Checked;
                        RaiseTextChanged();
                    }
                    break;
            }

            if (selected == null)
                return;
            // The scaled object rectangle grows by 10 pixels on each side: an object at page (20,
            // 30, 100, 20) at scale 2 becomes (40, 60, 200, 40) and then (30, 50, 220, 60).
            System.Drawing.Rectangle area = ToViewRectangle(selected.Rectangle);
            area.Inflate(new System.Drawing.Size(10, 10));
            Invalidate(area);
        }

        /// <summary>
        /// Runs before KeyDown; IsInputKey lets Tab and the arrow keys get here instead of moving
        /// the focus.
        /// </summary>
        private void DrawArea_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (Document == null || Document.iCurrentPage == -1)
                return;
            // Tab moves the selection to the next object, scrolls it into view and repaints right
            // away.
            if (e.KeyCode == Keys.Tab && Document != null)
            {
                Document.listPages[Document.iCurrentPage].Objects.SelectNext();
                ScrollToSelection();
                Refresh();
                return;
            }
            // Arrow keys move the text cursor of each selected text object, and every selected
            // object's area is invalidated so the cursor is redrawn.
            for (int index = 0; index < Document.listPages[Document.iCurrentPage].Objects.Count; index++)
            {
                FormObject formObject = Document.listPages[Document.iCurrentPage].Objects[index];
                if (formObject.Selected)
                {
                    if (formObject is TextTool)
                    {
                        switch (e.KeyCode)
                        {
                            case Keys.Left:
                                (formObject as TextTool).MoveCursorLeft();
                                break;
                            case Keys.Right:
                                (formObject as TextTool).MoveCursorRight();
                                break;
                            case Keys.Up:
                                (formObject as TextTool).MoveCursorUp();
                                break;
                            case Keys.Down:
                                (formObject as TextTool).MoveCursorDown();
                                break;
                        }
                    }
                    System.Drawing.Rectangle area = ToViewRectangle(formObject.Rectangle);
                    area.Inflate(new System.Drawing.Size(10, 10));
                    Invalidate(area);
                }
            }
        }
        /// <summary>
        /// Scrolls the parent panel so a single selected object comes into view; with more than one
        /// selected, or none, it does nothing.
        /// </summary>
        private void ScrollToSelection()
        {
            if (Document.listPages[Document.iCurrentPage].Objects.SelectionCount > 1) return;

            FormObject selected = null;
            for (int index = 0; index < Document.listPages[Document.iCurrentPage].Objects.Count; index++)
            {
                if (Document.listPages[Document.iCurrentPage].Objects[index].Selected)
                    selected = Document.listPages[Document.iCurrentPage].Objects[index];
            }
            if (selected == null) return;

            // Requires the control to sit directly in a Panel; any other parent makes this cast
            // throw InvalidCastException.
            Panel panel = (Panel)Parent;
            System.Drawing.Rectangle objectArea = ToViewRectangle(selected.Rectangle);
            System.Drawing.Rectangle visibleArea;
            // Uses the panel's DisplayRectangle when the object ends above the visible bottom, and
            // its ClientRectangle otherwise.
            if (objectArea.Bottom < panel.ClientRectangle.Bottom)
            {
                visibleArea = panel.DisplayRectangle;
            }
            else
            {
                visibleArea = panel.ClientRectangle;
            }
            // A scrolled panel reports DisplayRectangle with a negative origin, and negating it
            // gives a positive offset; ClientRectangle starts at zero and stays there.
            visibleArea.X = -visibleArea.X;
            visibleArea.Y = -visibleArea.Y;
            visibleArea.Width -= 36;
            visibleArea.Height -= 36;
            // The area was reduced by 36 pixels in width and height first, so an object within
            // that distance of the right or bottom edge still triggers scrolling.
            if (visibleArea.Contains(objectArea)) return;
            int scrollY = objectArea.Bottom - visibleArea.Bottom;
            int scrollX = objectArea.Right - visibleArea.Right;
            // Scrolls so the object's corner meets the reduced edge: with a 400 by 300 client area
            // reduced to 364 by 264 and an object bottom of 340, scrollY is 76.
            panel.AutoScrollPosition = new Point(scrollX, scrollY);
        }
        /// <summary>
        /// Takes the focus and scrolls the given panel 10 pixels further down, resetting the
        /// horizontal scroll.
        /// </summary>
        public void NudgeScroll(Panel panel)
        {
            Focus();
            // The AutoScrollPosition getter returns negative offsets while the setter takes
            // positive ones, hence Math.Abs: a current Y of -120 is set to (0, 130).
            panel.AutoScrollPosition = new Point(0, Math.Abs(panel.AutoScrollPosition.Y) + 10);
            // Pending window messages are processed here, so the scroll and its repaint happen
            // before the method returns.
            Application.DoEvents();
        }
        /// <summary>
        /// Converts control coordinates to page units by dividing by the current page's ScaleFactor
        /// and truncating; at 1.5, (100, 45) becomes (66, 30). A valid current page is required.
        /// </summary>
        private Point ToPagePoint(Point point)
        {
            return new Point((int)(point.X / Document.listPages[Document.iCurrentPage].ScaleFactor), (int)(point.Y / Document.listPages[Document.iCurrentPage].ScaleFactor));
        }
        /// <summary>
        /// The reverse conversion, multiplying and truncating: at 1.5, (66, 30) becomes (99, 45),
        /// so a round trip can lose a pixel.
        /// </summary>
        private Point ToViewPoint(Point point)
        {
            return new Point((int)(point.X * Document.listPages[Document.iCurrentPage].ScaleFactor), (int)(point.Y * Document.listPages[Document.iCurrentPage].ScaleFactor));
        }
        /// <summary>
        /// Scales each field separately and truncates, so at 1.5 the rectangle (3, 3, 5, 5) becomes
        /// (4, 4, 7, 7); the key handlers use it for invalidation areas.
        /// </summary>
        private System.Drawing.Rectangle ToViewRectangle(System.Drawing.Rectangle rectangle)
        {
            return new System.Drawing.Rectangle((int)(rectangle.X * Document.listPages[Document.iCurrentPage].ScaleFactor), (int)(rectangle.Y * Document.listPages[Document.iCurrentPage].ScaleFactor), (int)(rectangle.Width * Document.listPages[Document.iCurrentPage].ScaleFactor), (int)(rectangle.Height * Document.listPages[Document.iCurrentPage].ScaleFactor));
        }
        /// <summary>
        /// The inverse of ToViewRectangle, truncating each field; at 1.5 a view x of 4 gives 2, not
        /// the 3 it came from.
        /// </summary>
        private System.Drawing.Rectangle ToPageRectangle(System.Drawing.Rectangle rectangle)
        {
            return new System.Drawing.Rectangle((int)(rectangle.X / Document.listPages[Document.iCurrentPage].ScaleFactor), (int)(rectangle.Y / Document.listPages[Document.iCurrentPage].ScaleFactor), (int)(rectangle.Width / Document.listPages[Document.iCurrentPage].ScaleFactor), (int)(rectangle.Height / Document.listPages[Document.iCurrentPage].ScaleFactor));
        }
        /// <summary>
        /// Reads the pointer position from Cursor.Position because the click arguments carry no
        /// coordinates, converting it to client coordinates.
        /// </summary>
        private void HandleClick(object sender, EventArgs e)
        {
            if (Document.iCurrentPage == -1)
                return;

            Point point = PointToClient(Cursor.Position);
            bool editing = false;
            for (int index = 0; index < Document.listPages[Document.iCurrentPage].Objects.Count; index++)
            {
                FormObject formObject = Document.listPages[Document.iCurrentPage].Objects[index];
                // The first check box whose body is under the pointer flips, and the handler ends
                // there.
                if (formObject.HitTest(ToPagePoint(point)) == 0 && formObject is CheckTool)
                {
                    (formObject as CheckTool).Checked = !(formObject as CheckTool).Checked;
                    this.Refresh();
                    return;
                }
                if (formObject.Selected && formObject is TextTool)
                {
                    formObject.EditMode = true;
                    editing = true;
                }
            }

            // With no selected text object to edit, clears the selection and creates an object at
            // the click in page units; here the check box gets its corner at the click rather than
            // its center.
            if (!editing)
            {
                RaiseSelectionChanged(null);
                Document.listPages[Document.iCurrentPage].Objects.ClearEditMode();
                Document.listPages[Document.iCurrentPage].Objects.UnselectAll();
                if (Document.CurrentTool == FormTool.ftTextTool || Document.CurrentTool == FormTool.ftSelect)
                {
                    Document.listPages[Document.iCurrentPage].Objects.ClearEditMode();
                    Document.AddObjectToCurrentPage(new TextTool((int)(point.X / Document.listPages[Document.iCurrentPage].ScaleFactor), (int)(point.Y / Document.listPages[Document.iCurrentPage].ScaleFactor), 100, 20, "", true, Document.DocumentCurrentFontColor));
                }
                if (Document.CurrentTool == FormTool.ftCheckTool)
                {
                    Document.listPages[Document.iCurrentPage].Objects.ClearEditMode();
                    Document.AddObjectToCurrentPage(new CheckTool((int)(point.X / Document.listPages[Document.iCurrentPage].ScaleFactor), (int)(point.Y / Document.listPages[Document.iCurrentPage].ScaleFactor), 20, 20, true));
                }
            }
        }
        /// <summary>
        /// Press handling chosen by the current tool; it passes control coordinates straight to
        /// HitTest and stores them as start and last points.
        /// </summary>
        private void ToolMouseDown(object sender, MouseEventArgs e)
        {
            switch (Document.CurrentTool)
            {
                // A handle hit makes that object the only selection but leaves the mode and
                // resizedObject unchanged; a body hit selects for moving, and empty space starts a
                // rubber band and clears the selection.
                case FormTool.ftSelect:
                    {
                        Point point = new Point(e.X, e.Y);
                        foreach (FormObject selected in Document.listPages[Document.iCurrentPage].Objects.Selection)
                        {
                            int handle = selected.HitTest(point);
                            if (handle > 0)
                            {
                                Document.listPages[Document.iCurrentPage].Objects.UnselectAll();
                                selected.Selected = true;
                                RaiseSelectionChanged(selected);
                                break;
                            }
                        }
                        int count = Document.listPages[Document.iCurrentPage].Objects.Count;
                        FormObject hitObject = null;
                        int index;
                        for (index = 0; index < count; index++)
                        {
                            if (Document.listPages[Document.iCurrentPage].Objects[index].HitTest(point) == 0)
                            {
                                hitObject = Document.listPages[Document.iCurrentPage].Objects[index];
                                break;
                            };
                        }
                        if (hitObject != null)
                        {
                            Document.selectMode = SelectionMode.Move;
                            // As in MouseDown, without Control an unselected hit replaces the
                            // selection, while an already selected hit keeps it.
                            if ((ModifierKeys & Keys.Control) == 0 && !hitObject.Selected)
                            {
                                Document.listPages[Document.iCurrentPage].Objects.UnselectAll();
                            }
                            hitObject.Selected = true;
                            RaiseSelectionChanged(hitObject);
                            Cursor = Cursors.SizeAll;
                        }
                        else
                        {
                            Document.selectMode = SelectionMode.NetSelection;
                            RaiseSelectionChanged(null);
                            Document.listPages[Document.iCurrentPage].Objects.UnselectAll();
                        }
                        if (Document.selectMode == SelectionMode.None)
                        {
                            if ((ModifierKeys & Keys.Control) == 0)
                            {
                                RaiseSelectionChanged(null);
                                Document.listPages[Document.iCurrentPage].Objects.UnselectAll();
                            }
                            Document.selectMode = SelectionMode.NetSelection;
                        }
                        Document.listPages[Document.iCurrentPage].lastPoint.X = e.X;
                        Document.listPages[Document.iCurrentPage].lastPoint.Y = e.Y;
                        Document.listPages[Document.iCurrentPage].startPoint.X = e.X;
                        Document.listPages[Document.iCurrentPage].startPoint.Y = e.Y;
                        Capture = true;
                        if (Document.selectMode == SelectionMode.NetSelection)
                        {
                            ControlPaint.DrawReversibleFrame(RectangleToScreen(FormObject.NormalizeRectangle(Document.listPages[Document.iCurrentPage].startPoint, Document.listPages[Document.iCurrentPage].lastPoint)), Color.Black, FrameStyle.Dashed);
                        }
                        Refresh();
                        break;
                    }
                // Only the left button acts; each object hit on its body or a handle is selected
                // in turn after clearing the others, so the last such object in list order ends up
                // selected.
                case FormTool.ftTextTool:
                    {
                        bool hit = false;
                        if (e.Button == MouseButtons.Left)
                        {
                            for (int index = 0; index < Document.listPages[Document.iCurrentPage].Objects.Count; index++)
                            {
                                FormObject formObject = Document.listPages[Document.iCurrentPage].Objects[index];
                                if (formObject.HitTest(new Point(e.X, e.Y)) >= 0)
                                {
                                    Document.listPages[Document.iCurrentPage].Objects.UnselectAll();
                                    formObject.Selected = true;
                                    RaiseSelectionChanged(formObject);
                                    hit = true;
                                    if (formObject.HitTest(new Point(e.X, e.Y)) > 0)
                                    {
                                        int handle = formObject.HitTest(new Point(e.X, e.Y));
                                        Cursor = formObject.GetHandleCursor(handle);
                                    }
                                }
                            }
                            // A press on empty space adds a 100 by 20 text object holding
                            // placeholder text at the press point and reports it as the new
                            // selection.
                            if (!hit)
                            {
                                Document.listPages[Document.iCurrentPage].Objects.UnselectAll();
                                FormObject textTool = new TextTool(e.X, e.Y, 100, 20, "type text here", true, Document.DocumentCurrentFontColor);
                                Document.AddObjectToCurrentPage(textTool);
                                RaiseSelectionChanged(textTool);
                            }
                        }
                        Refresh();
                        break;
                    }
                case FormTool.ftNone:
                    {
                        break;
                    }

            }
        }
        /// <summary>
        /// Release handling for the select tool: ends the rubber band, releases a resized object,
        /// normalizes the selection and repaints.
        /// </summary>
        private void ToolMouseUp(object sender, MouseEventArgs e)
        {

            switch (Document.CurrentTool)
            {
                case FormTool.ftSelect:
                    if (Document.selectMode == SelectionMode.NetSelection)
                    {
                        ControlPaint.DrawReversibleFrame(RectangleToScreen(FormObject.NormalizeRectangle(Document.listPages[Document.iCurrentPage].startPoint, Document.listPages[Document.iCurrentPage].lastPoint)), Color.Black, FrameStyle.Dashed);
                        // The rectangle is built from control coordinates with no page conversion.
                        Document.listPages[Document.iCurrentPage].Objects.SelectInRectangle(FormObject.NormalizeRectangle(Document.listPages[Document.iCurrentPage].startPoint, Document.listPages[Document.iCurrentPage].lastPoint));
                        Document.selectMode = SelectionMode.NetSelection;
                    }

                    if (Document.listPages[Document.iCurrentPage].resizedObject != null)
                    {
                        Document.listPages[Document.iCurrentPage].resizedObject.Normalize();
                        Document.listPages[Document.iCurrentPage].resizedObject = null;
                        Document.selectMode = SelectionMode.NetSelection;
                    }
                    for (int index = 0; index < Document.listPages[Document.iCurrentPage].Objects.Count; index++)
                    {
                        FormObject formObject = Document.listPages[Document.iCurrentPage].Objects[index];
                        if (formObject.Selected)
                        {
                            formObject.Normalize();
                        }
                    }
                    Capture = false;
                    Cursor = Cursors.Default;
                    Refresh();
                    break;
            }
        }
        /// <summary>
        /// Move handling chosen by the current tool, working in control coordinates throughout.
        /// </summary>
        private void ToolMouseMove(object sender, MouseEventArgs e)
        {
            switch (Document.CurrentTool)
            {
                case FormTool.ftSelect:
                    {
                        Point point = new Point(e.X, e.Y);
                        Point previousPoint = Document.listPages[Document.iCurrentPage].lastPoint;
                        Document.listPages[Document.iCurrentPage].wasMove = true;
                        if (e.Button == MouseButtons.None)
                        {
                            Cursor cursor = null;
                            for (int index = 0; index < Document.listPages[Document.iCurrentPage].Objects.Count; index++)
                            {
                                int handle = Document.listPages[Document.iCurrentPage].Objects[index].HitTest(point);
                                if (handle > 0)
                                {
                                    cursor = Document.listPages[Document.iCurrentPage].Objects[index].GetHandleCursor(handle);
                                    break;
                                }
                            }
                            if (cursor == null)
                            {
                                cursor = Cursors.Default;
                            }
                            else
                            {
                                // Hovering over any handle switches the document's tool to the
                                // text tool, so the next press goes to the text-tool branch.
                                Document.CurrentTool = FormTool.ftTextTool;
                            }

                            Cursor = cursor;
                            return;
                        }
                        if (e.Button != MouseButtons.Left)
                            return;
                        // The step is taken in control pixels and lastPoint is advanced right
                        // after, so each event moves the selection by one increment.
                        int dx = e.X - Document.listPages[Document.iCurrentPage].lastPoint.X;
                        int dy = e.Y - Document.listPages[Document.iCurrentPage].lastPoint.Y;
                        Document.listPages[Document.iCurrentPage].lastPoint.X = e.X;
                        Document.listPages[Document.iCurrentPage].lastPoint.Y = e.Y;
                        if (Document.selectMode == SelectionMode.Size)
                        {
                            if (Document.listPages[Document.iCurrentPage].resizedObject != null)
                            {
                                Document.listPages[Document.iCurrentPage].resizedObject.MoveHandleTo(point, Document.listPages[Document.iCurrentPage].resizedObjectHandle);
                                Refresh();
                            }
                        }
                        if (Document.selectMode == SelectionMode.Move)
                        {
                            foreach (FormObject selected in Document.listPages[Document.iCurrentPage].Objects.Selection)
                            {
                                selected.Move(dx, dy);
                            }
                            Cursor = Cursors.SizeAll;
                            Refresh();
                        }

                        if (Document.selectMode == SelectionMode.NetSelection)
                        {
                            ControlPaint.DrawReversibleFrame(RectangleToScreen(FormObject.NormalizeRectangle(Document.listPages[Document.iCurrentPage].startPoint, previousPoint)), Color.Black, FrameStyle.Dashed);
                            ControlPaint.DrawReversibleFrame(RectangleToScreen(FormObject.NormalizeRectangle(Document.listPages[Document.iCurrentPage].startPoint, point)), Color.Black, FrameStyle.Dashed);
                        }
                        break;
                    }
                case FormTool.ftTextTool:
                    {
                        if (e.Button == MouseButtons.Left)
                        {
                            foreach (FormObject selected in Document.listPages[Document.iCurrentPage].Objects.Selection)
                            {
                                int handle = selected.HitTest(new Point(e.X, e.Y));
                                Cursor = selected.GetHandleCursor(handle);
                                // Each selected object gets its cursor from the handle under the
                                // pointer and has handle number 5 dragged to the pointer.
                                selected.MoveHandleTo(new Point(e.X, e.Y), 5);
                            }
                            Refresh();
                        }
                        break;
                    }
            }
        }


        /// <summary>
        /// With the hand tool, a double click resets the pan offsets so the page bitmap is drawn
        /// from the page origin again.
        /// </summary>
        private void DrawArea_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (Document.CurrentTool == FormTool.ftHand)
            {
                Document.listPages[Document.iCurrentPage].ViewBackDeltaX = 0;
                Document.listPages[Document.iCurrentPage].ViewBackDeltaY = 0;
                Invalidate();
            }
        }
        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Double buffering draws each repaint off-screen before showing it, which avoids flicker
        /// while dragging; the white background shows wherever the panned bitmap does not reach.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.BackColor = System.Drawing.Color.White;
            this.DoubleBuffered = true;
            this.Name = "DrawArea";
            this.Size = new System.Drawing.Size(545, 394);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawArea_Paint);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.DrawArea_PreviewKeyDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DrawArea_MouseMove);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.DrawArea_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawArea_MouseDown);
            this.Resize += new System.EventHandler(this.DrawArea_Resize);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DrawArea_KeyPress);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrawArea_MouseUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DrawArea_KeyDown);
            this.ResumeLayout(false);
        }

    }

}
