/*
 * Draws a text field: lines in one font and color from the top-left of its rectangle, with a gray
 * frame and, in edit mode, a caret on screen only. Printing fills glyph outlines instead of
 * calling DrawString. The text is held as one string: Lines and CurrentString split and rejoin it
 * on each use. The cursor methods keep the position within the current line's length, and
 * UpdateFontData only ever grows the rectangle to fit the text.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

namespace Bytescout.FormTools
{
	/// <summary>
	/// Serializable text field. Its lines are split by '\r'; the cursor is a line and a position in
	/// that line.
	/// </summary>
	[Serializable()]
	public class TextTool : Bytescout.FormTools.FormObject
	{
		public string strText;
		public System.Drawing.Font fontCurrentFont = new System.Drawing.Font("Arial", 12f);
		private System.Drawing.Color colorText;
		private int iCursorCharPos;
		/// <summary>
		/// An index into Lines; Draw clamps it to the last line before placing the caret.
		/// </summary>
		private int iCursorLine;

		public System.Drawing.Color TextColor
		{
			get { return colorText; }
			set { colorText = value; }
		}

		/// <summary>
		/// The cursor's position in its line; -1 means before the text.
		/// </summary>
		public int CursorCharPos
		{
			get { return iCursorCharPos; }
			set { iCursorCharPos = value; }
		}

		/// <summary>
		/// The text of the cursor's line.
		/// </summary>
		public string CurrentString
		{
			get { return Lines[iCursorLine]; }
			set
			{
				string[] lines = Lines;
				lines[iCursorLine] = value;
				strText = string.Join("\r", lines);
			}
		}

		private string[] Lines
		{
			// An empty string yields one empty line, so there is at least one line.
			get { return strText.Split('\r'); }
		}

		public TextTool(int x, int y, int width, int height, string text, bool bEditMode, System.Drawing.Color color)
		{
			rectangle = new System.Drawing.Rectangle(x, y, width, height);
			strText = text;
			EditMode = bEditMode;
			colorText = color;
		}

		public override void Draw(System.Drawing.Graphics g, bool bPrint)
		{
			string[] lines = Lines;
			using (SolidBrush brush = new SolidBrush(colorText))
			{
				for (int i = 0; i < lines.Length; i++)
				{
					// Lines step down by the font's line height as measured in this Graphics'
					// units.
					float y = rectangle.Y + i * fontCurrentFont.GetHeight(g);
					if (bPrint)
						DrawOutlines(g, brush, lines[i], y);
					else
						g.DrawString(lines[i], fontCurrentFont, brush, rectangle.X, y);
				}
			}
			// Nothing more goes on paper: the frame and caret are screen-only.
			if (bPrint)
				return;
			// Dividing by the zoom keeps the frame about one pixel wide on screen.
			using (Pen pen = new Pen(Color.Gray, 1 / ScaleFactor))
			{
				g.DrawRectangle(pen, rectangle);
				if (EditMode)
				{
					int line = Math.Min(iCursorLine, lines.Length - 1);
					// The line is clamped to the last one and the position to 0 through the line's
					// length, so -1 puts the caret before the text and 5 on "abc" puts it after
					// "c".
					string before = lines[line].Substring(0, Math.Max(0, Math.Min(iCursorCharPos, lines[line].Length)));
					float x = rectangle.X + MeasureLine(g, before);
					float y = rectangle.Y + line * fontCurrentFont.GetHeight(g);
					pen.Color = Color.Black;
					// The caret stops 2 units short of the line's top and bottom.
					g.DrawLine(pen, x, y + 2, x, y + fontCurrentFont.GetHeight(g) - 2);
				}
			}
		}

		/// <summary>
		/// Prints a line as glyph outlines, with its underline and strike-out: on a printer's
		/// graphics Mono's DrawString misplaces the text.
		/// </summary>
		private void DrawOutlines(System.Drawing.Graphics g, Brush brush, string line, float y)
		{
			FontFamily family = fontCurrentFont.FontFamily;
			FontStyle style = fontCurrentFont.Style;
			// GetHeight gives line spacing, while AddString wants an em size, so the height is
			// scaled by em height over line spacing.
			float em = fontCurrentFont.GetHeight(g) * family.GetEmHeight(style) / family.GetLineSpacing(style);
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddString(line, family, (int)style, em, new PointF(rectangle.X, y), StringFormat.GenericDefault);
				g.FillPath(brush, path);
			}
			// The baseline is one ascent below the line's top, in the same em units.
			float baseline = y + em * family.GetCellAscent(style) / family.GetEmHeight(style);
			float width = MeasureLine(g, line);
			if (fontCurrentFont.Underline)
				g.FillRectangle(brush, rectangle.X, baseline + em * 0.1f, width, em * 0.05f);
			if (fontCurrentFont.Strikeout)
				g.FillRectangle(brush, rectangle.X, baseline - em * 0.3f, width, em * 0.05f);
		}

		/// <summary>
		/// The width of a line in this font, without the padding that MeasureString adds around it.
		/// </summary>
		private float MeasureLine(System.Drawing.Graphics g, string line)
		{
			// Empty lines return 0 directly.
			if (line == "")
				return 0;
			StringFormat format = new StringFormat(StringFormat.GenericTypographic);
			// Trailing spaces are counted, so a caret after "a " lands after the space.
			format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
			return g.MeasureString(line, fontCurrentFont, PointF.Empty, format).Width;
		}

		/// <summary>
		/// Makes the field at least as large as its text in its font.
		/// </summary>
		public void UpdateFontData(System.Drawing.Graphics g)
		{
			string[] lines = Lines;
			float width = 0;
			foreach (string line in lines)
				width = Math.Max(width, MeasureLine(g, line));
			// The rectangle only grows: 4 units are added beyond the widest line, and a field
			// already larger keeps its size.
			rectangle.Width = Math.Max(rectangle.Width, (int)Math.Ceiling(width) + 4);
			rectangle.Height = Math.Max(rectangle.Height, (int)Math.Ceiling(lines.Length * fontCurrentFont.GetHeight(g)));
		}

		public void MoveCursorLeft()
		{
			if (iCursorCharPos > 0)
				iCursorCharPos--;
		}

		public void MoveCursorRight()
		{
			if (iCursorCharPos < CurrentString.Length)
				iCursorCharPos++;
		}

		public void MoveCursorUp()
		{
			if (iCursorLine > 0)
				iCursorLine--;
			// The position is clamped to the new line, so moving from position 7 onto a
			// 3-character line lands at 3.
			iCursorCharPos = Math.Min(iCursorCharPos, CurrentString.Length);
		}

		public void MoveCursorDown()
		{
			// On the last line the cursor stays there, and the position is still clamped.
			if (iCursorLine < Lines.Length - 1)
				iCursorLine++;
			iCursorCharPos = Math.Min(iCursorCharPos, CurrentString.Length);
		}

		/// <summary>
		/// After Enter: the start of the next line.
		/// </summary>
		public void MoveCursorToNextLine()
		{
			MoveCursorDown();
			// On the last line the cursor does not move down and only goes to the line's start.
			iCursorCharPos = 0;
		}

		public override FormObject Clone()
		{
			TextTool objCopy = new TextTool(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, strText, EditMode, colorText);
			// The clone shares this Font object instead of getting its own.
			objCopy.fontCurrentFont = fontCurrentFont;
			Copy(objCopy);
			return objCopy;
		}


		// === Serialization ===

		public TextTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			strText = info.GetString("Text");
			fontCurrentFont = (System.Drawing.Font)info.GetValue("Font", typeof(System.Drawing.Font));
			colorText = (System.Drawing.Color)info.GetValue("TextColor", typeof(System.Drawing.Color));
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Text", strText);
			info.AddValue("Font", fontCurrentFont, typeof(System.Drawing.Font));
			info.AddValue("TextColor", colorText, typeof(System.Drawing.Color));
		}
	}
}
