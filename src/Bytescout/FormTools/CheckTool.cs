/*
 * Draws a checkmark field: a tick inside the rectangle when checked, and an optional thin frame,
 * the same on screen and on paper. Clone and the serialization pair carry both flags on top of the
 * base state.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Bytescout.FormTools
{
	/// <summary>
	/// Serializable checkmark, drawn alike on screen and on paper.
	/// </summary>
	[Serializable()]
	public class CheckTool : Bytescout.FormTools.FormObject
	{
		private bool bChecked;
		private bool bShowFrame = true;

		public bool Checked
		{
			get { return bChecked; }
			set { bChecked = value; }
		}

		public bool ShowFrame
		{
			get { return bShowFrame; }
			set { bShowFrame = value; }
		}

		public CheckTool(int x, int y, int width, int height, bool bCheck)
		{
			rectangle = new System.Drawing.Rectangle(x, y, width, height);
			bChecked = bCheck;
		}

		public override void Draw(System.Drawing.Graphics g, bool bPrint)
		{
			System.Drawing.Rectangle r = rectangle;
			// The stroke scales with the box: a box 40 wide gives 40/8 = 5, and any box under 16
			// wide gets 2.
			using (Pen pen = new Pen(Color.Black, Math.Max(2, r.Width / 8)))
			{
				if (bChecked)
				{
					// The tick sits inside a margin of a fifth of each side: a 40x40 box leaves
					// 24x24, starting 8 in.
					System.Drawing.Rectangle inner = System.Drawing.Rectangle.Inflate(r, -r.Width / 5, -r.Height / 5);
					// The CheckToolType.cttSimpleCheck shape.
					g.DrawLines(pen, new Point[] {
						new Point(inner.Left, inner.Top + inner.Height / 2),
						new Point(inner.Left + inner.Width / 3, inner.Bottom),
						new Point(inner.Right, inner.Top) });
				}
				if (bShowFrame)
				{
					// The frame reuses the pen at width 1, which is why it is drawn after the
					// tick.
					pen.Width = 1;
					g.DrawRectangle(pen, r);
				}
			}
		}

		public override FormObject Clone()
		{
			CheckTool objCopy = new CheckTool(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, bChecked);
			objCopy.ShowFrame = bShowFrame;
			// Brings selection, edit mode, zoom and ID across; the constructor has already set the
			// rectangle.
			Copy(objCopy);
			return objCopy;
		}


		// === Serialization ===

		public CheckTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// From the base only Rectangle, ID and Autocreated are restored, so a loaded check
			// starts unselected and out of edit mode.
			bChecked = info.GetBoolean("Checked");
			bShowFrame = info.GetBoolean("ShowFrame");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Checked", bChecked);
			info.AddValue("ShowFrame", bShowFrame);
		}
	}
}
