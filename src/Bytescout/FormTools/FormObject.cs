using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Bytescout.FormTools
{
	/// <summary>
	/// Base of every object placed on a page: a rectangle with eight resize handles. The state
	/// written in GetObjectData goes into the project file and onto the clipboard.
	/// </summary>
	[Serializable()]
	public abstract class FormObject : ISerializable
	{
		protected System.Drawing.Rectangle rectangle;
		private bool bSelected;
		private bool bEditMode;
		private bool bAutocreated;
		private float fScaleFactor = 1f;
		private int iID;

		public System.Drawing.Rectangle Rectangle
		{
			get { return rectangle; }
			set { rectangle = value; }
		}

		public bool Selected
		{
			get { return bSelected; }
			set { bSelected = value; }
		}

		public bool EditMode
		{
			get { return bEditMode; }
			set { bEditMode = value; }
		}

		public bool Autocreated
		{
			get { return bAutocreated; }
			set { bAutocreated = value; }
		}

		/// <summary>
		/// The page's zoom; handles are divided by it so that they keep their size on screen.
		/// </summary>
		public float ScaleFactor
		{
			get { return fScaleFactor; }
			set { fScaleFactor = value; }
		}

		/// <summary>
		/// Unique within the object's GraphicsList, which changes a taken one on Add.
		/// </summary>
		public int ID
		{
			get { return iID; }
			set { iID = value; }
		}

		protected FormObject()
		{
		}

		public abstract void Draw(System.Drawing.Graphics g, bool bPrint);

		public abstract FormObject Clone();

		/// <summary>
		/// Draws the selection handles.
		/// </summary>
		public virtual void DrawTracker(System.Drawing.Graphics g)
		{
			for (int i = 1; i <= HandleCount; i++)
				g.FillRectangle(Brushes.Black, GetHandleRectangle(i));
		}

		public virtual int HandleCount
		{
			get { return 8; }
		}

		/// <summary>
		/// Handles run clockwise from 1 at top-left; any other number gives the top-left corner.
		/// </summary>
		public virtual System.Drawing.Point GetHandle(int handleNumber)
		{
			System.Drawing.Rectangle r = Rectangle;
			int[] xs = { r.X, r.X + r.Width / 2, r.Right, r.Right, r.Right, r.X + r.Width / 2, r.X, r.X };
			int[] ys = { r.Y, r.Y, r.Y, r.Y + r.Height / 2, r.Bottom, r.Bottom, r.Bottom, r.Y + r.Height / 2 };
			if (handleNumber < 1 || handleNumber > 8)
				return r.Location;
			return new System.Drawing.Point(xs[handleNumber - 1], ys[handleNumber - 1]);
		}

		public virtual System.Drawing.Rectangle GetHandleRectangle(int handleNumber)
		{
			System.Drawing.Point point = GetHandle(handleNumber);
			int size = Math.Max(1, (int)(7 / ScaleFactor));
			return new System.Drawing.Rectangle(point.X - size / 2, point.Y - size / 2, size, size);
		}

		/// <summary>
		/// A handle number while selected, 0 for the body, -1 for a miss.
		/// </summary>
		public virtual int HitTest(System.Drawing.Point point)
		{
			if (Selected)
			{
				for (int i = 1; i <= HandleCount; i++)
				{
					if (GetHandleRectangle(i).Contains(point))
						return i;
				}
			}
			if (PointInObject(point))
				return 0;
			return -1;
		}

		protected virtual bool PointInObject(System.Drawing.Point point)
		{
			return Rectangle.Contains(point);
		}

		public virtual Cursor GetHandleCursor(int handleNumber)
		{
			Cursor[] cursors = { Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE };
			if (handleNumber < 1 || handleNumber > 8)
				return Cursors.Default;
			return cursors[(handleNumber - 1) % 4];
		}

		/// <summary>
		/// Only the edges tied to the handle move; the rectangle may come out negative until
		/// Normalize.
		/// </summary>
		public virtual void MoveHandleTo(System.Drawing.Point point, int handleNumber)
		{
			int left = rectangle.Left, top = rectangle.Top, right = rectangle.Right, bottom = rectangle.Bottom;
			if (handleNumber == 1 || handleNumber == 7 || handleNumber == 8)
				left = point.X;
			if (handleNumber >= 3 && handleNumber <= 5)
				right = point.X;
			if (handleNumber >= 1 && handleNumber <= 3)
				top = point.Y;
			if (handleNumber >= 5 && handleNumber <= 7)
				bottom = point.Y;
			rectangle = System.Drawing.Rectangle.FromLTRB(left, top, right, bottom);
		}

		public virtual bool IntersectsWith(System.Drawing.Rectangle rect)
		{
			return Rectangle.IntersectsWith(rect);
		}

		public virtual void Move(int deltaX, int deltaY)
		{
			rectangle.X += deltaX;
			rectangle.Y += deltaY;
		}

		public virtual void Normalize()
		{
			Rectangle = NormalizeRectangle(Rectangle);
		}

		/// <summary>
		/// Copies the base state, all but the rectangle, into a clone.
		/// </summary>
		protected void Copy(FormObject formObject)
		{
			formObject.Selected = Selected;
			formObject.EditMode = EditMode;
			formObject.Autocreated = Autocreated;
			formObject.ScaleFactor = ScaleFactor;
			formObject.ID = ID;
		}

		/// <summary>
		/// The same rectangle with a positive width and height.
		/// </summary>
		public static System.Drawing.Rectangle NormalizeRectangle(System.Drawing.Rectangle r)
		{
			return NormalizeRectangle(new System.Drawing.Point(r.Left, r.Top), new System.Drawing.Point(r.Right, r.Bottom));
		}

		/// <summary>
		/// The rectangle spanned by two opposite corners, in any order.
		/// </summary>
		public static System.Drawing.Rectangle NormalizeRectangle(System.Drawing.Point p1, System.Drawing.Point p2)
		{
			return System.Drawing.Rectangle.FromLTRB(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y));
		}


		// === Serialization ===

		protected FormObject(SerializationInfo info, StreamingContext context)
		{
			rectangle = (System.Drawing.Rectangle)info.GetValue("Rectangle", typeof(System.Drawing.Rectangle));
			iID = info.GetInt32("ID");
			bAutocreated = info.GetBoolean("Autocreated");
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Rectangle", rectangle);
			info.AddValue("ID", iID);
			info.AddValue("Autocreated", bAutocreated);
		}
	}
}
