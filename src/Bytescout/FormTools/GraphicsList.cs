using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Bytescout.FormTools
{
	/// <summary>
	/// Serializable list of the objects on one page, in drawing order.
	/// </summary>
	[Serializable()]
	public class GraphicsList : ISerializable
	{
		private List<FormObject> listObjects;

		public GraphicsList()
		{
			listObjects = new List<FormObject>();
		}

		public int Count
		{
			get { return listObjects.Count; }
		}

		public FormObject this[int index]
		{
			get { return listObjects[index]; }
		}

		/// <summary>
		/// An object whose ID is already taken in this list gets the next free one.
		/// </summary>
		public void Add(FormObject formObject)
		{
			while (listObjects.Exists(delegate(FormObject o) { return o.ID == formObject.ID; }))
				formObject.ID++;
			listObjects.Add(formObject);
		}

		public void RemoveAt(int index)
		{
			listObjects.RemoveAt(index);
		}

		public void RemoveFirst()
		{
			listObjects.RemoveAt(0);
		}

		/// <summary>
		/// The selected objects; a copy, so the list may change while it is walked.
		/// </summary>
		public IEnumerable<FormObject> Selection
		{
			get { return listObjects.FindAll(delegate(FormObject o) { return o.Selected; }); }
		}

		public int SelectionCount
		{
			get { return listObjects.FindAll(delegate(FormObject o) { return o.Selected; }).Count; }
		}

		public void UnselectAll()
		{
			foreach (FormObject o in listObjects)
				o.Selected = false;
		}

		public void ClearEditMode()
		{
			foreach (FormObject o in listObjects)
				o.EditMode = false;
		}

		/// <summary>
		/// Removes the selected objects, after a Yes to the question when ask is true.
		/// </summary>
		public void RemoveSelected(bool ask, string caption, string question)
		{
			if (SelectionCount == 0)
				return;
			if (ask && MessageBox.Show(question, caption, MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;
			listObjects.RemoveAll(delegate(FormObject o) { return o.Selected; });
		}

		/// <summary>
		/// Orders the objects top to bottom, then left to right.
		/// </summary>
		public void Sort()
		{
			listObjects.Sort(delegate(FormObject a, FormObject b)
			{
				int result = a.Rectangle.Y.CompareTo(b.Rectangle.Y);
				return result != 0 ? result : a.Rectangle.X.CompareTo(b.Rectangle.X);
			});
		}

		/// <summary>
		/// Selects every object that the rectangle touches.
		/// </summary>
		public void SelectInRectangle(System.Drawing.Rectangle rect)
		{
			foreach (FormObject o in listObjects)
			{
				if (o.IntersectsWith(rect))
					o.Selected = true;
			}
		}

		/// <summary>
		/// Selects the object after the selected one, wrapping round; the first when none is.
		/// </summary>
		public void SelectNext()
		{
			if (listObjects.Count == 0)
				return;
			int next = (listObjects.FindLastIndex(delegate(FormObject o) { return o.Selected; }) + 1) % listObjects.Count;
			UnselectAll();
			ClearEditMode();
			listObjects[next].Selected = true;
			listObjects[next].EditMode = listObjects[next] is TextTool;
		}


		// === Serialization ===

		protected GraphicsList(SerializationInfo info, StreamingContext context)
		{
			listObjects = (List<FormObject>)info.GetValue("Objects", typeof(List<FormObject>));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Objects", listObjects);
		}
	}
}
