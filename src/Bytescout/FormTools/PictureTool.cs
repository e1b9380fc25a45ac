/*
 * A form object that paints a bitmap scaled into its rectangle, optionally with the colour of the
 * top-left pixel made transparent. Its eight resize handles are numbered 1 to 8 clockwise from the
 * top-left corner, and GetHandle, GetHandleCursor, MoveHandleTo and HitTest all use that
 * numbering. HitTest reports a handle number, 0 for the body or -1 for a miss, and a handle number
 * it returns is one that MoveHandleTo accepts. MoveHandleTo can leave a negative width or height
 * until Normalize is called. Serialization writes the bitmap and the transparent flag alongside
 * the base class state.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

namespace Bytescout.FormTools
{
	/// <summary>
	/// Serializable Image Tool Object.
	/// </summary>
	[Serializable()]
	[Annotations.Marker]
	internal class PictureTool : Bytescout.FormTools.FormObject
	{

		private System.Drawing.Bitmap bmpPicture;
		private bool bTransparent;

		public System.Drawing.Bitmap Picture
		{
			get
			{
				return this.bmpPicture;
			}
			set
			{
				this.bmpPicture = value;
			}
		}
		
		public bool Transparent
		{
			get 
			{
				return this.bTransparent;
			}
			set 
			{
				this.bTransparent = value;
			}
		}
		
		public PictureTool( System.Drawing.Bitmap b )
		{
			this.Picture = b;
		}
		
		public PictureTool()
		{
		}

		public override void Draw(System.Drawing.Graphics g, bool bPrint)
		{
			// The whole bitmap is scaled to fill the object's rectangle.
			if (!this.Transparent)
			{
				g.DrawImage(this.Picture, rectangle);
				return;
			}

			// A transparent picture is drawn from a copy of the image in which the colour of the
			// top-left pixel becomes transparent everywhere. The picture needs at least one pixel.
			using (System.Drawing.Bitmap bmpTransparent = new System.Drawing.Bitmap(this.Picture))
			{
				bmpTransparent.MakeTransparent(this.Picture.GetPixel(0, 0));
				g.DrawImage(bmpTransparent, rectangle);
			}
		}

		/// <summary>
		/// The copy gets the same Bitmap reference rather than a new image, so both objects share
		/// one bitmap.
		/// </summary>
		public override FormObject Clone()
		{
			PictureTool objCopy = new PictureTool();
			objCopy.Rectangle = this.Rectangle;
			objCopy.Picture = this.Picture;
			objCopy.Transparent = this.Transparent;
			Copy(objCopy);
			return objCopy;
		}

		public override int HandleCount
		{
			get
			{
				return 8;
			}
		}

		/// <summary>
		/// Handle positions come from the rectangle's edges and its integer-divided centre; for the
		/// rectangle (10, 20, 100, 50), handle 4 is (110, 45). Numbers outside 1 to 8 keep the
		/// top-left corner.
		/// </summary>
		public override System.Drawing.Point GetHandle(int handleNumber)
		{
			int x, y, xCenter, yCenter;
			xCenter = this.Rectangle.X + this.Rectangle.Width/2;
			yCenter = this.Rectangle.Y + this.Rectangle.Height/2;
			x = this.Rectangle.X;
			y = this.Rectangle.Y;

			switch (handleNumber)
			{
				case 1:
					x = this.Rectangle.X;
					y = this.Rectangle.Y;
					break;
				case 2:
					x = xCenter;
					y = this.Rectangle.Y;
					break;
				case 3:
					x = this.Rectangle.Right;
					y = this.Rectangle.Y;
					break;
				case 4:
					x = this.Rectangle.Right;
					y = yCenter;
					break;
				case 5:
					x = this.rectangle.Right;
					y = this.rectangle.Bottom;
					break;
				case 6:
					x = xCenter;
					y = this.Rectangle.Bottom;
					break;
				case 7:
					x = this.Rectangle.X;
					y = this.Rectangle.Bottom;
					break;
				case 8:
					x = this.Rectangle.X;
					y = yCenter;
					break;
			}

			return new System.Drawing.Point(x, y);
		}

		public override int HitTest(System.Drawing.Point point)
		{
			// Handles are tested only while the object is selected, and before the body, so a
			// handle inside the rectangle takes priority over the body.
			if (this.Selected)
			{
				for (int i = 1; i <= this.HandleCount; i++)
				{
					if (this.GetHandleRectangle(i).Contains(point))
						return i;
				}
			}
			if (this.PointInObject(point))
				return 0;
			return -1;
		}

		protected override bool PointInObject(System.Drawing.Point point)
		{
			return Rectangle.Contains(point);
		}

		/// <summary>
		/// Opposite handles share a cursor because 1 and 5, or 3 and 7, lie on the same diagonal.
		/// </summary>
		public override System.Windows.Forms.Cursor GetHandleCursor(int handleNumber)
		{
			switch (handleNumber)
			{
				case 1:
					return System.Windows.Forms.Cursors.SizeNWSE;
				case 2:
					return System.Windows.Forms.Cursors.SizeNS;
				case 3:
					return System.Windows.Forms.Cursors.SizeNESW;
				case 4:
					return System.Windows.Forms.Cursors.SizeWE;
				case 5:
					return System.Windows.Forms.Cursors.SizeNWSE;
				case 6:
					return System.Windows.Forms.Cursors.SizeNS;
				case 7:
					return System.Windows.Forms.Cursors.SizeNESW;
				case 8:
					return System.Windows.Forms.Cursors.SizeWE;
				default:
					return System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Only the edges the handle touches move; dragging handle 8 of (10, 20, 100, 50) to x 150
		/// gives left 150, right 110 and width -40.
		/// </summary>
		public override void MoveHandleTo(System.Drawing.Point point, int handleNumber)
		{
			int left, top, right, bottom;
			left = this.Rectangle.Left;
			top = this.Rectangle.Top;
			right = this.Rectangle.Right;
			bottom = this.Rectangle.Bottom;
			switch (handleNumber)
			{
				case 1:
					left = point.X;
					top = point.Y;
					break;
				case 2:
					top = point.Y;
					break;
				case 3:
					right = point.X;
					top = point.Y;
					break;
				case 4:
					right = point.X;
					break;
				case 5:
					right = point.X;
					bottom = point.Y;
					break;
				case 6:
					bottom = point.Y;
					break;
				case 7:
					left = point.X;
					bottom = point.Y;
					break;
				case 8:
					left = point.X;
					break;
			}
			SetBounds(left, top, right - left, bottom - top);
		}

		/// <summary>
		/// This writes the backing field directly, so width and height may become negative.
		/// </summary>
		protected void SetBounds(int x, int y, int width, int height)
		{
			rectangle.X = x;
			rectangle.Y = y;
			rectangle.Width = width;
			rectangle.Height = height;
		}

		public override bool IntersectsWith(System.Drawing.Rectangle rect)
		{
			return Rectangle.IntersectsWith(rect);
		}

		public override void Move(int deltaX, int deltaY)
		{
			rectangle.X += deltaX;
			rectangle.Y += deltaY;
		}

		public override void Normalize()
		{
			Rectangle = FormObject.NormalizeRectangle(Rectangle);
		}


		// === Serialization ===

		public PictureTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// These key names must match the ones written in GetObjectData.
			bmpPicture = (System.Drawing.Bitmap)info.GetValue("Picture", typeof(System.Drawing.Bitmap));
			bTransparent = info.GetBoolean("Transparent");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base state is written first, matching the base constructor call in the
			// deserializing constructor.
			base.GetObjectData(info, context);
			info.AddValue("Picture", this.bmpPicture, typeof(System.Drawing.Bitmap));
			info.AddValue("Transparent", bTransparent);
		}

	}

}
