/*
 * Holds a form-filling project as a list of pages, each a scanned bitmap plus a list of form
 * objects drawn over it. The document routes adding and drawing through the page at iCurrentPage,
 * which is -1 while there are no pages. Pages can straighten their image by measuring skew, and
 * can detect input fields and place empty text boxes on them. Two file layouts exist.
 * SaveFile/LoadFile write a short binary header followed by the whole serialized document.
 * SaveDocument/LoadDocument write a text signature, a page count and each page's bitmap and object
 * list in turn, and the read side must consume them in that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;

using Bytescout.FormTools;

using FormCallbacks;
using FormDrawing;
using ImageProcessing;
using ProgressCallbacks;

namespace Bytescout.FormFillerScout.Document {
	/// <summary>
	/// One page: the image, its form objects, view offsets and the state used while dragging or
	/// resizing objects.
	/// </summary>
	[Serializable]
	public class Page : ISerializable {
		public Bitmap m_bmpImage;
		private GraphicsList graphicsList;
		private bool m_bFitPrintPage;
		public int ViewBackDeltaX;
		public int ViewBackDeltaY;
		/// <summary>
		/// True right after construction or loading; RemoveEmptyTextObject uses it to skip its
		/// first call.
		/// </summary>
		protected bool bFirstTime;
		public FormObject resizedObject;
		public int resizedObjectHandle;
		public bool wasMove;
		public double AutoAngle;

		[NonSerialized]
		public ProgressHandler OnRotateProgress;

		private float m_fScaleFactor = 1f;
		public Point lastPoint = new Point( 0, 0 );
		public Point startPoint = new Point( 0, 0 );
		public bool bShowAutoCreatedFields = true;

		public bool FitPrintPage {
			get {
				return m_bFitPrintPage;
			}
			set {
				m_bFitPrintPage = value;
			}
		}

		public float ScaleFactor {
			get {
				return m_fScaleFactor;
			}
			// Pushes the new scale onto each object currently in the list, so that page and
			// objects draw at the same zoom.
			set {
				m_fScaleFactor = value;
				for ( int i = 0; i < graphicsList.Count; i++ ) {
					graphicsList[ i ].ScaleFactor = value;
				}
			}
		}

		public Bitmap bmpImage {
			get {
				return m_bmpImage;
			}
			set {
				m_bmpImage = value;
			}
		}

		public GraphicsList Objects {
			get {
				return graphicsList;
			}
			set {
				graphicsList = value;
			}
		}

		public Page( Bitmap image ) {
			graphicsList = new GraphicsList();
			bFirstTime = true;
			bmpImage = image;
		}

		public Page( Stream stream ) {
			LoadFromStream( stream );
		}

		/// <summary>
		/// Serialization constructor. The bitmap and the object list are required. The FitPrintPage
		/// and view-offset entries are optional: GetValue throws when a name is absent, and the
		/// catch blocks then fall back to false and 0.
		/// </summary>
		public Page( SerializationInfo info, StreamingContext context ) {
			m_bmpImage = (Bitmap)info.GetValue( "Source Bitmap", typeof( Bitmap ) );
			graphicsList = (GraphicsList)info.GetValue( "Graphics List", typeof( GraphicsList ) );
			try {
				m_bFitPrintPage = (bool)info.GetValue( "FitPrintPage", typeof( bool ) );
			} catch {
				m_bFitPrintPage = false;
			}
			try {
				ViewBackDeltaX = (int)info.GetValue( "ViewBackDeltaX", typeof( int ) );
				ViewBackDeltaY = (int)info.GetValue( "ViewBackDeltaY", typeof( int ) );
			} catch {
				ViewBackDeltaX = 0;
				ViewBackDeltaY = 0;
			}
			bFirstTime = true;
		}

		/// <summary>
		/// A TextTool is added in edit mode so that typing can begin at once. Every added object
		/// ends up selected.
		/// </summary>
		public void AddObject( FormObject formObject ) {
			formObject.Selected = true;
			if ( formObject is TextTool ) {
				formObject.EditMode = true;
			}
			graphicsList.Add( formObject );
			formObject.Selected = true;
		}

		/// <summary>
		/// The first call after construction or loading only clears bFirstTime. Later calls drop
		/// the object at index 0 when it is a TextTool with empty text.
		/// </summary>
		public void RemoveEmptyTextObject() {
			if ( bFirstTime ) {
				bFirstTime = false;
				return;
			}
			if ( ( graphicsList[ 0 ] is TextTool ) && ( ( graphicsList[ 0 ] as TextTool ).strText == "" ) ) {
				graphicsList.RemoveFirst();
			}
		}

		/// <summary>
		/// Draws in list order, so later objects paint over earlier ones. Auto-created objects are
		/// skipped entirely when bShowAutoCreatedFields is false. Selection trackers are drawn only
		/// on screen, never when printing.
		/// </summary>
		public void DrawObjects( Graphics graphics, bool printing ) {
			for ( int i = 0; i < graphicsList.Count; i++ ) {
				if ( graphicsList[ i ].Autocreated ) {
					if ( bShowAutoCreatedFields ) {
						graphicsList[ i ].Draw( graphics, printing );
						if ( graphicsList[ i ].Selected && !printing ) {
							graphicsList[ i ].DrawTracker( graphics );
						}
					}
				} else {
					graphicsList[ i ].Draw( graphics, printing );
					if ( graphicsList[ i ].Selected && !printing ) {
						graphicsList[ i ].DrawTracker( graphics );
					}
				}
			}
		}

		/// <summary>
		/// Averages the orientation angle over the detected input-field regions and rotates the
		/// image by that average. For example, fields measuring 2.0 and 1.0 give a rotation of 1.5.
		/// </summary>
		public void AutoDeskewImage() {
			ImageAnalyzer analyzer = new ImageAnalyzer();
			// Works on a binarized copy so that bmpImage is left untouched until the rotation.
			Bitmap binary = new Bitmap( bmpImage );
			ImageProcessor.BinarizeWithThreshold( ref binary, 0d );
			analyzer.SourceBitmap = binary;
			analyzer.OnProgress += OnRotateProgress;
			analyzer.Analyze();

			double angle = 0d;
			int count = 0;
			for ( int i = 0; i < analyzer.Regions.Count; i++ ) {
				if ( analyzer.IsInputField( binary, analyzer.Regions[ i ] ) ) {
					Rectangle rect = analyzer.Regions[ i ].rectLocation;
					// A zero-sized region is widened to 1 pixel so that the angle routine always
					// receives a non-empty rectangle.
					if ( rect.Width == 0 ) {
						rect.Width = 1;
					}
					if ( rect.Height == 0 ) {
						rect.Height = 1;
					}
					count++;
					angle += ImageProcessor.ComputeOrientationAngle( binary, rect );
				}
			}
			binary.Dispose();

			// With no input fields, count is 0 and 0/0 yields NaN, so the check below leaves the
			// image unrotated.
			angle /= count;
			if ( ( angle != 0d ) && !double.IsNaN( angle ) ) {
				Bitmap rotated = new Bitmap( bmpImage );
				ImageProcessor.RotateBitmap( bmpImage, ref rotated, angle );
				bmpImage = rotated;
			}
		}

		/// <summary>
		/// Estimates a single skew angle from the whole binarized page instead of from individual
		/// fields.
		/// </summary>
		public void AutoRotateImage() {
			Bitmap binary = new Bitmap( bmpImage );
			ImageProcessor.BinarizeWithThreshold( ref binary, 0d );
			double angle = ImageProcessor.EstimateSkewAngle( binary );
			binary.Dispose();
			if ( ( angle != 0d ) && !double.IsNaN( angle ) ) {
				Bitmap rotated = new Bitmap( bmpImage );
				ImageProcessor.RotateBitmap( bmpImage, ref rotated, angle );
				bmpImage = rotated;
			}
		}

		/// <summary>
		/// Adds an auto-created TextTool for each region the analyzer accepts as an input field.
		/// </summary>
		public void AutoCreateFields( Graphics graphics, ProgressHandler progress ) {
			ImageAnalyzer analyzer = new ImageAnalyzer();
			Bitmap binary = new Bitmap( bmpImage );
			ImageProcessor.ConvertTo1Bpp( ref binary, 0d );
			analyzer.SourceBitmap = binary;
			if ( progress != null ) {
				analyzer.OnProgress += progress;
			}
			analyzer.Analyze();
			analyzer.FilterRegions( true );

			for ( int i = 0; i < analyzer.Regions.Count; i++ ) {
				if ( analyzer.IsInputField( binary, analyzer.Regions[ i ] ) ) {
					// The box is 16 pixels tall and sits directly above the region. A region at
					// (100, 200) with width 150 gives a box at (100, 184) sized 150 by 16.
					int fieldHeight = 16;
					Rectangle location = analyzer.Regions[ i ].rectLocation;
					TextTool textTool = new TextTool( location.X, location.Y - fieldHeight, location.Width, fieldHeight, "", false,
					                                  Color.Black );
					textTool.Autocreated = true;
					// AddObject selects the box and puts it in edit mode, so both flags are
					// cleared again here.
					AddObject( textTool );
					textTool.EditMode = false;
					textTool.Selected = false;
				}
			}
			binary.Dispose();

			// Afterwards only the last object in the list is selected and editing, whether or not
			// it was auto-created.
			if ( Objects.Count > 0 ) {
				Objects[ Objects.Count - 1 ].Selected = true;
				Objects[ Objects.Count - 1 ].EditMode = true;
			}
		}

		public void RemoveAutoCreatedObjects() {
			int count = graphicsList.Count;
			// Walks backwards so that RemoveAt does not shift the indices still to be visited.
			for ( int i = count - 1; i >= 0; i-- ) {
				if ( graphicsList[ i ].Autocreated ) {
					graphicsList.RemoveAt( i );
				}
			}
		}

		/// <summary>
		/// Writes the bitmap and then the object list. LoadFromStream reads them back in the same
		/// order.
		/// </summary>
		public void SaveToStream( Stream stream ) {
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Serialize( stream, bmpImage );
			formatter.Serialize( stream, graphicsList );
		}

		public void LoadFromStream( Stream stream ) {
			BinaryFormatter formatter = new BinaryFormatter();
			// The binder restricts the types the stream may create.
			formatter.Binder = new ProjectBinder();
			bmpImage = (Bitmap)formatter.Deserialize( stream );
			graphicsList = (GraphicsList)formatter.Deserialize( stream );
			bFirstTime = true;
		}

		[SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
		public void DeserializeData( SerializationInfo info, StreamingContext context ) {
			// Requires bmpImage and graphicsList to be non-null already, because their runtime
			// types are passed to GetValue.
			bmpImage = (Bitmap)info.GetValue( "Source Bitmap", bmpImage.GetType() );
			graphicsList = (GraphicsList)info.GetValue( "Graphics List", graphicsList.GetType() );
			try {
				m_bFitPrintPage = (bool)info.GetValue( "FitPrintPage", typeof( bool ) );
			} catch {
				m_bFitPrintPage = false;
			}
			try {
				ViewBackDeltaX = (int)info.GetValue( "ViewBackDeltaX", typeof( int ) );
				ViewBackDeltaY = (int)info.GetValue( "ViewBackDeltaY", typeof( int ) );
			} catch {
				ViewBackDeltaX = 0;
				ViewBackDeltaY = 0;
			}
			bFirstTime = true;
		}

		[SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
		public void GetObjectData( SerializationInfo info, StreamingContext context ) {
			info.AddValue( "Source Bitmap", bmpImage );
			info.AddValue( "Graphics List", Objects );
			info.AddValue( "FitPrintPage", m_bFitPrintPage );
			info.AddValue( "ViewBackDeltaX", ViewBackDeltaX );
			info.AddValue( "ViewBackDeltaY", ViewBackDeltaY );
		}
	}

	/// <summary>
	/// The whole project: its pages, the current page index, the active tool and selection mode,
	/// and the font and colour given to new text objects.
	/// </summary>
	[Serializable]
	public class FormDocument : ISerializable {
		public List<Page> listPages;

		[NonSerialized]
		public FormObjectCallback OnSelectObject;

		/// <summary>
		/// -1 means no page is current. AddPage and LoadDocument move it to the newest page.
		/// </summary>
		public int iCurrentPage = -1;
		private string passwordHash = "";
		private FormTool m_CurrentTool = FormTool.ftSelect;
		private SelectionMode m_selectMode = SelectionMode.NetSelection;
		private Color documentCurrentFontColor = Color.Black;
		/// <summary>
		/// Assigned to every TextTool added through AddObjectToCurrentPage.
		/// </summary>
		public Font DocumentCurrentFont = new Font( new FontFamily( "Arial" ), 12f );

		public FormTool CurrentTool {
			get {
				return m_CurrentTool;
			}
			set {
				m_CurrentTool = value;
			}
		}

		public SelectionMode selectMode {
			get {
				return m_selectMode;
			}
			set {
				m_selectMode = value;
			}
		}

		public Color DocumentCurrentFontColor {
			get {
				return documentCurrentFontColor;
			}
			set {
				documentCurrentFontColor = value;
			}
		}

		public FormDocument() {
			listPages = new List<Page>();
		}

		/// <summary>
		/// Reads the pages stored under the keys "Page_0", "Page_1" and so on, up to "Page count",
		/// then makes the first page current.
		/// </summary>
		public FormDocument( SerializationInfo info, StreamingContext context ) {
			int pageCount = info.GetInt32( "Page count" );
			listPages = new List<Page>();
			for ( int i = 0; i < pageCount; i++ ) {
				listPages.Add( (Page)info.GetValue( string.Format( CultureInfo.InvariantCulture, "{0}{1}", "Page_", i ), typeof( Page ) ) );
			}
			iCurrentPage = 0;
		}

		public void AddPage( Bitmap image, DrawArea drawArea ) {
			Page page = new Page( image );
			listPages.Add( page );
			// The new page is the last in the list, so IndexOf returns Count - 1. The draw area is
			// then resized to that page's bitmap and shown.
			iCurrentPage = listPages.IndexOf( page );
			if ( iCurrentPage > -1 ) {
				drawArea.Size = new Size( listPages[ iCurrentPage ].bmpImage.Width, listPages[ iCurrentPage ].bmpImage.Height );
				drawArea.Invalidate();
				drawArea.Visible = true;
			}
		}

		public void NewProject( Bitmap image, DrawArea drawArea ) {
			listPages.Clear();
			AddPage( image, drawArea );
		}

		/// <summary>
		/// Leaves no object selected or in edit mode on any page.
		/// </summary>
		public void ReloadTextRegions() {
			foreach ( Page page in listPages ) {
				page.Objects.UnselectAll();
				page.Objects.ClearEditMode();
			}
		}

		/// <summary>
		/// Does nothing while no page is current.
		/// </summary>
		public void AddObjectToCurrentPage( FormObject formObject ) {
			if ( iCurrentPage > -1 ) {
				if ( formObject is TextTool ) {
					( formObject as TextTool ).fontCurrentFont = DocumentCurrentFont;
				}
				listPages[ iCurrentPage ].AddObject( formObject );
			}
		}

		public void DrawCurrentPage( Graphics graphics, bool printing ) {
			if ( iCurrentPage > -1 ) {
				listPages[ iCurrentPage ].DrawObjects( graphics, printing );
			}
		}

		/// <summary>
		/// Header, in this order: the "BSFF" signature, the value 1.0, false, the password hash,
		/// and a zero Int32. The serialized document follows. LoadFile reads back exactly this
		/// sequence.
		/// </summary>
		public void SaveFile( string fileName ) {
			FileStream stream = new FileStream( fileName, FileMode.Create, FileAccess.Write );
			try {
				BinaryFormatter formatter = new BinaryFormatter();
				BinaryWriter writer = new BinaryWriter( stream );
				writer.Write( "BSFF" );
				writer.Write( 1d );
				writer.Write( false );
				writer.Write( passwordHash );
				int reserved = 0;
				writer.Write( reserved );
				// The formatter and the writer share one stream, so the header bytes come before
				// the serialized graph.
				formatter.Serialize( stream, this );
				writer.Close();
			} finally {
				stream.Close();
			}
		}

		public static FormDocument LoadFile( string fileName ) {
			FileStream stream = new FileStream( fileName, FileMode.Open, FileAccess.Read );
			try {
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Binder = new ProjectBinder();
				BinaryReader reader = new BinaryReader( stream );
				string signature = reader.ReadString();
				// Files without the signature are rejected before anything is deserialized.
				if ( signature != "BSFF" ) {
					throw new Exception( "Invalid file format." );
				}
				// The remaining header values are read only to move past them.
				reader.ReadDouble();
				reader.ReadBoolean();
				reader.ReadString();
				reader.ReadInt32();
				FormDocument document = (FormDocument)formatter.Deserialize( stream );
				reader.Close();
				return document;
			} finally {
				stream.Close();
			}
		}

		/// <summary>
		/// Selects only the last object on the current page, after clearing every selection and
		/// edit mode there. Returns early when there are no pages or the page is empty.
		/// </summary>
		public void SelectLastObject() {
			if ( listPages.Count == 0 ) {
				return;
			}
			if ( listPages[ iCurrentPage ].Objects.Count == 0 ) {
				return;
			}
			listPages[ iCurrentPage ].Objects.UnselectAll();
			listPages[ iCurrentPage ].Objects.ClearEditMode();
			listPages[ iCurrentPage ].Objects[ listPages[ iCurrentPage ].Objects.Count - 1 ].Selected = true;
		}

		[SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
		public void DeserializeData( SerializationInfo info, StreamingContext context ) {
			passwordHash = info.GetString( "PasswordHash" );
			info.GetDouble( "Version" );
			int pageCount = info.GetInt32( "Page count" );
			for ( int i = 0; i < pageCount; i++ ) {
				listPages.Add( (Page)info.GetValue( string.Format( CultureInfo.InvariantCulture, "{0}{1}", "Page_", i ), typeof( Page ) ) );
			}
		}

		[SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
		public void GetObjectData( SerializationInfo info, StreamingContext context ) {
			info.AddValue( "Page count", listPages.Count );
			for ( int i = 0; i < listPages.Count; i++ ) {
				info.AddValue( string.Format( CultureInfo.InvariantCulture, "{0}{1}", "Page_", i ), listPages[ i ] );
			}
		}

		/// <summary>
		/// CreateNew throws when the file already exists. The layout is the 13-character signature,
		/// an Int32 page count, and then each page's SaveToStream output.
		/// </summary>
		public void SaveDocument( string fileName ) {
			FileStream stream = new FileStream( fileName, FileMode.CreateNew, FileAccess.Write );
			try {
				StreamWriter textWriter = new StreamWriter( stream );
				BinaryWriter writer = new BinaryWriter( stream );
				textWriter.Write( "BSFF Document" );
				// Flushes the text before the binary count is written, so the signature lands
				// first in the file.
				textWriter.Flush();
				writer.Write( listPages.Count );
				writer.Flush();
				for ( int i = 0; i < listPages.Count; i++ ) {
					listPages[ i ].SaveToStream( stream );
				}
			} finally {
				stream.Close();
			}
		}

		/// <summary>
		/// Pages are appended to any already in the list, and the last page read becomes current.
		/// </summary>
		public void LoadDocument( string fileName ) {
			FileStream stream = new FileStream( fileName, FileMode.Open, FileAccess.Read );
			try {
				StreamReader textReader = new StreamReader( stream );
				char[] signature = new char[ 13 ];
				textReader.Read( signature, 0, 13 );
				if ( string.Compare( "BSFF Document", new string( signature ) ) != 0 ) {
					throw new Exception( "Unknown signature." );
				}
				BinaryReader reader = new BinaryReader( stream );
				// The StreamReader may have buffered more than the 13 signature bytes, so the
				// position is reset to just past the signature before the binary count is read.
				stream.Position = 13L;
				int pageCount = reader.ReadInt32();
				for ( int i = 0; i < pageCount; i++ ) {
					// Each Page constructor consumes exactly one bitmap and one object list from
					// the shared stream.
					Page page = new Page( stream );
					listPages.Add( page );
					iCurrentPage = listPages.IndexOf( page );
				}
			} finally {
				stream.Close();
			}
		}
	}

	/// <summary>
	/// A project file is read back into the types that a project holds: this program's own, those
	/// of System.Drawing and the list of a page's objects. Any other type in the file stops the
	/// reading.
	/// </summary>
	sealed class ProjectBinder : SerializationBinder {
		/// <summary>
		/// Resolves the name together with its assembly. A type that cannot be resolved is rejected
		/// the same way as one from a disallowed assembly.
		/// </summary>
		public override Type BindToType( string assemblyName, string typeName ) {
			Type type = Type.GetType( typeName + ", " + assemblyName );
			if ( ( type == null ) || ( ( type.Assembly != typeof( FormDocument ).Assembly ) && ( type.Assembly != typeof( Bitmap ).Assembly ) &&
			                           ( type != typeof( List<FormObject> ) ) ) ) {
				throw new SerializationException( "Invalid file format." );
			}
			return type;
		}
	}
}

namespace Bytescout.Ocr {
	public struct FillMatrix16 {
		public bool[,] matrix;

		/// <summary>
		/// The grid is always 16 by 16, whatever the argument.
		/// </summary>
		public FillMatrix16(int a) {
			matrix = new bool[16, 16];
		}
	}
}
