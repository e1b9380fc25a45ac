// Stand-in for the PDF library (a COM library of the namespace PDFDocScout) that the program's
// PDF export uses and that cannot be had here. It holds only the members that MainForm and
// PdfSettingsForm call, written from those calls, and writes a real PDF file: one page, JPEG
// images, text in the standard fonts, AcroForm text fields and check boxes, the Info dictionary
// and RC4 encryption by the standard security handler.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace PDFDocScout
{
    public enum ImageCompressionType { ictJPEG }

    public enum FontCharset { FC_ANSI, FC_SHIFTJIS, FC_Hangul, FC_GB2312, FC_ChineseBIG5, FC_GREEK, FC_TURKISH, FC_BALTIC, FC_RUSSIAN, FC_EASTEUROPE }

    public enum PageSize { PS_Letter, PS_A4, PS_A3, PS_Legal, PS_B5, PS_C5, PS_8x11, PS_B4, PS_A5, PS_Folio, PS_Executive, PS_EnvB4, PS_EnvB5, PS_EnvC6, PS_EnvDL, PS_EnvMonarch, PS_Env9, PS_Env10, PS_Env11 }

    public enum PageOrientation { PO_Portrait, PO_Landscape }

    public enum Version { PDF_1_3, PDF_1_6 }

    public enum KeyLength { KL_40, KL_128 }

    public enum CompressionType { CT_None, CT_Flate }

    public class DocumentInfo
    {
        public string Title, Author, Subject, KeyWords, Creator, Producer;
    }

    public class EditFont
    {
        public string Name = "Helvetica";
        public int Size = 12;
        public bool IsBold, IsItalic, IsStrikeOut, IsUnderline;
    }

    public class Edit
    {
        public bool ShowBorder = true;
        public string Text = "";
        public EditFont Font = new EditFont();
        internal string Name;
        internal RectangleF Rect;
    }

    public class CheckBox
    {
        public bool Checked;
        internal string Name;
        internal RectangleF Rect;
    }

    public interface PDFDocument
    {
        void InitLibrary(string name, string key);
        int Resolution { get; set; }
        string OutputFileName { get; set; }
        Page Page { get; }
        DocumentInfo DocumentInfo { get; }
        Version Version { get; set; }
        bool ProtectionEnabled { get; set; }
        KeyLength ProtectionKeyLength { get; set; }
        string OwnerPassword { get; set; }
        string UserPassword { get; set; }
        bool ProtectionOptions_AllowAssemble { get; set; }
        bool ProtectionOptions_AllowCopy { get; set; }
        bool ProtectionOptions_AllowExtractInfo { get; set; }
        bool ProtectionOptions_AllowFillAnnotations { get; set; }
        bool ProtectionOptions_AllowModifyAnnotationsAndFields { get; set; }
        bool ProtectionOptions_AllowModifyStructure { get; set; }
        bool ProtectionOptions_AllowPrint { get; set; }
        bool ProtectionOptions_AllowPrintHiQuality { get; set; }
        void BeginDocument();
        int AddImageFromBitmapHandle(IntPtr handle, ImageCompressionType compression);
        void EndDocument();
    }

    /// <summary>
    /// The page being written; the callers' coordinates are pixels at the document's Resolution
    /// from the top left.
    /// </summary>
    public class Page
    {
        internal float Width = 612, Height = 792;
        internal bool Sized;
        internal StringBuilder Content = new StringBuilder();
        internal List<string> Fonts = new List<string>();
        internal List<Edit> Edits = new List<Edit>();
        internal List<CheckBox> CheckBoxes = new List<CheckBox>();
        private PDFDocumentClass document;
        private string baseFont = "Helvetica";
        private int fontSize = 12;
        private bool bUnderline, bStrikeOut;

        internal Page(PDFDocumentClass owner)
        {
            document = owner;
        }

        private float K
        {
            get { return 72f / document.Resolution; }
        }

        internal static string Num(double value)
        {
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }

        internal RectangleF ToPdf(int left, int top, int right, int bottom)
        {
            return RectangleF.FromLTRB(left * K, Height - bottom * K, right * K, Height - top * K);
        }

        /// <summary>
        /// The resource name of the standard font nearest a font name.
        /// </summary>
        internal string FontResource(string name, bool bold, bool italic)
        {
            return Resource(StandardFont(name, bold, italic));
        }

        /// <summary>
        /// The page's resource name of a standard font, added to its fonts the first time.
        /// </summary>
        private string Resource(string baseFont)
        {
            if (!Fonts.Contains(baseFont))
                Fonts.Add(baseFont);
            return "F" + Fonts.IndexOf(baseFont);
        }

        /// <summary>
        /// The standard font nearest a font name: sans, serif or fixed, bold and italic.
        /// </summary>
        private static string StandardFont(string name, bool bold, bool italic)
        {
            string lower = (name ?? "").ToLowerInvariant();
            string family = lower.Contains("courier") || lower.Contains("mono") ? "Courier"
                : (lower.Contains("times") || lower.Contains("serif")) && !lower.Contains("sans") ? "Times" : "Helvetica";
            string style = bold && italic ? "BoldItalic" : bold ? "Bold" : italic ? "Italic" : "";
            if (family != "Times" && style != "")
                style = style.Replace("Italic", "Oblique");
            return family + (style != "" ? "-" + style : family == "Times" ? "-Roman" : "");
        }

        /// <summary>
        /// The width of a text in a standard font, measured with the metric-compatible font of
        /// the system.
        /// </summary>
        internal static float TextWidth(string baseFont, string text, float size)
        {
            string family = baseFont.StartsWith("Courier") ? "Courier New" : baseFont.StartsWith("Times") ? "Times New Roman" : "Arial";
            FontStyle style = (baseFont.Contains("Bold") ? FontStyle.Bold : 0) | (baseFont.Contains("Italic") || baseFont.Contains("Oblique") ? FontStyle.Italic : 0);
            using (Font font = new Font(family, size, style, GraphicsUnit.Pixel))
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                StringFormat format = new StringFormat(StringFormat.GenericTypographic);
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                return text == "" ? 0 : g.MeasureString(text, font, PointF.Empty, format).Width;
            }
        }

        internal static string Hex(byte[] data)
        {
            return "<" + BitConverter.ToString(data).Replace("-", "") + ">";
        }

        public void PlaceImage(int image, int x, int y)
        {
            PlaceImageEx(image, x, y, 1d, 1d, 0);
        }

        /// <summary>
        /// Draws an image at x, y, stretched by the two scale factors.
        /// </summary>
        public void PlaceImageEx(int image, int x, int y, double scaleX, double scaleY, int angle)
        {
            Size size = document.ImageSizes[image];
            if (!Sized)
            {
                Width = size.Width * K;
                Height = size.Height * K;
                Sized = true;
            }
            double w = size.Width * scaleX * K, h = size.Height * scaleY * K;
            Content.AppendFormat("q {0} 0 0 {1} {2} {3} cm /Im{4} Do Q\n", Num(w), Num(h), Num(x * K), Num(Height - y * K - h), image);
        }

        /// <summary>
        /// The charset argument is ignored here: the name only picks Helvetica, Times or Courier,
        /// and AddText encodes the text as Latin-1. Characters outside Latin-1 therefore cannot
        /// appear, although the library selects the charset given for Asian, Cyrillic, Greek and
        /// other scripts.
        /// </summary>
        public void SetFont(string name, int size, bool bold, bool italic, bool underline, bool strikeout, FontCharset charset)
        {
            baseFont = StandardFont(name, bold, italic);
            fontSize = size;
            bUnderline = underline;
            bStrikeOut = strikeout;
        }

        /// <summary>
        /// Writes the text in the current font with its top left at x, y; lines split by '\r'.
        /// </summary>
        public void AddText(string text, int x, int y, int angle)
        {
            string fontName = Resource(baseFont);
            string[] lines = text.Split('\r');
            for (int i = 0; i < lines.Length; i++)
            {
                double left = x * K;
                double baseline = Height - y * K - fontSize * (0.905 + 1.15 * i);
                Content.AppendFormat("BT /{0} {1} Tf 0 g {2} {3} Td {4} Tj ET\n", fontName, fontSize, Num(left), Num(baseline), Hex(PDFDocumentClass.Latin1.GetBytes(lines[i])));
                double width = TextWidth(baseFont, lines[i], fontSize);
                if (bUnderline)
                    Content.AppendFormat("{0} w 0 G {1} {2} m {3} {2} l S\n", Num(fontSize * 0.05), Num(left), Num(baseline - fontSize * 0.1), Num(left + width));
                if (bStrikeOut)
                    Content.AppendFormat("{0} w 0 G {1} {2} m {3} {2} l S\n", Num(fontSize * 0.05), Num(left), Num(baseline + fontSize * 0.3), Num(left + width));
            }
        }

        /// <summary>
        /// A fillable text field with this name and rectangle.
        /// </summary>
        public Edit AddEdit(string name, int left, int top, int right, int bottom)
        {
            Edit edit = new Edit();
            edit.Name = name;
            edit.Rect = ToPdf(left, top, right, bottom);
            Edits.Add(edit);
            return edit;
        }

        /// <summary>
        /// A check box field with this name and rectangle.
        /// </summary>
        public CheckBox AddCheckbox(string name, int left, int top, int right, int bottom)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.Name = name;
            checkBox.Rect = ToPdf(left, top, right, bottom);
            CheckBoxes.Add(checkBox);
            return checkBox;
        }
    }

    public class PDFDocumentClass : PDFDocument
    {
        internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        private static readonly byte[] Padding = {
            0x28, 0xBF, 0x4E, 0x5E, 0x4E, 0x75, 0x8A, 0x41, 0x64, 0x00, 0x4E, 0x56, 0xFF, 0xFA, 0x01, 0x08,
            0x2E, 0x2E, 0x00, 0xB6, 0xD0, 0x68, 0x3E, 0x80, 0x2F, 0x0C, 0xA9, 0xFE, 0x64, 0x53, 0x69, 0x7A };

        internal List<Size> ImageSizes = new List<Size>();
        private List<byte[]> jpegs = new List<byte[]>();
        private Page page;
        private DocumentInfo info = new DocumentInfo();
        private List<byte[]> objects = new List<byte[]>();
        private byte[] key;
        private string registrationName, registrationKey;

        public int Resolution { get; set; } = 72;
        public string OutputFileName { get; set; }
        public Version Version { get; set; }
        public bool ProtectionEnabled { get; set; }
        public KeyLength ProtectionKeyLength { get; set; }
        public string OwnerPassword { get; set; }
        public string UserPassword { get; set; }
        public bool ProtectionOptions_AllowAssemble { get; set; }
        public bool ProtectionOptions_AllowCopy { get; set; }
        public bool ProtectionOptions_AllowExtractInfo { get; set; }
        public bool ProtectionOptions_AllowFillAnnotations { get; set; }
        public bool ProtectionOptions_AllowModifyAnnotationsAndFields { get; set; }
        public bool ProtectionOptions_AllowModifyStructure { get; set; }
        public bool ProtectionOptions_AllowPrint { get; set; }
        public bool ProtectionOptions_AllowPrintHiQuality { get; set; }

        public Page Page
        {
            get { return page; }
        }

        public DocumentInfo DocumentInfo
        {
            get { return info; }
        }

        /// <summary>
        /// Keeps the name and key and registers nothing: the stand-in has no registered mode.
        /// </summary>
        public void InitLibrary(string name, string key)
        {
            registrationName = name;
            registrationKey = key;
        }

        public void BeginDocument()
        {
            page = new Page(this);
            ImageSizes.Clear();
            jpegs.Clear();
        }

        /// <summary>
        /// Stores the bitmap behind a GDI handle as a JPEG image; returns its number.
        /// </summary>
        public int AddImageFromBitmapHandle(IntPtr handle, ImageCompressionType compression)
        {
            using (Bitmap bmp = Image.FromHbitmap(handle))
            using (MemoryStream stream = new MemoryStream())
            {
                bmp.Save(stream, ImageFormat.Jpeg);
                jpegs.Add(stream.ToArray());
                ImageSizes.Add(bmp.Size);
            }
            return ImageSizes.Count - 1;
        }

        private static byte[] Md5(params byte[][] parts)
        {
            using (MD5 md5 = MD5.Create())
            {
                MemoryStream all = new MemoryStream();
                foreach (byte[] part in parts)
                    all.Write(part, 0, part.Length);
                return md5.ComputeHash(all.ToArray());
            }
        }

        private static byte[] Rc4(byte[] key, byte[] data)
        {
            byte[] s = new byte[256];
            for (int i = 0; i < 256; i++)
                s[i] = (byte)i;
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + s[i] + key[i % key.Length]) & 255;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
            }
            byte[] result = new byte[data.Length];
            for (int n = 0, i = 0, j = 0; n < data.Length; n++)
            {
                i = (i + 1) & 255;
                j = (j + s[i]) & 255;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
                result[n] = (byte)(data[n] ^ s[(s[i] + s[j]) & 255]);
            }
            return result;
        }

        private static byte[] Pad(string password)
        {
            byte[] bytes = Latin1.GetBytes(password ?? "");
            byte[] padded = new byte[32];
            int n = Math.Min(32, bytes.Length);
            Array.Copy(bytes, padded, n);
            Array.Copy(Padding, 0, padded, n, 32 - n);
            return padded;
        }

        private static byte[] First(byte[] data, int n)
        {
            byte[] result = new byte[n];
            Array.Copy(data, result, n);
            return result;
        }

        /// <summary>
        /// RC4 of data, then for revision 3 nineteen more times with the key XORed with 1 to 19.
        /// </summary>
        private static byte[] Rc4Rounds(byte[] key, byte[] data, int revision)
        {
            data = Rc4(key, data);
            for (int i = 1; revision == 3 && i <= 19; i++)
            {
                byte[] k = new byte[key.Length];
                for (int j = 0; j < key.Length; j++)
                    k[j] = (byte)(key[j] ^ i);
                data = Rc4(k, data);
            }
            return data;
        }

        /// <summary>
        /// The MD5 of the parts, and for revision 3 fifty more times of its first n bytes.
        /// </summary>
        private static byte[] HashRounds(int n, int revision, params byte[][] parts)
        {
            byte[] hash = Md5(parts);
            for (int i = 0; revision == 3 && i < 50; i++)
                hash = Md5(First(hash, n));
            return First(hash, n);
        }

        /// <summary>
        /// The standard security handler: the O and U entries, the permissions and the file key.
        /// </summary>
        private string SetUpEncryption(byte[] id)
        {
            int revision = ProtectionKeyLength == KeyLength.KL_128 ? 3 : 2;
            int n = revision == 3 ? 16 : 5;
            string owner = string.IsNullOrEmpty(OwnerPassword) ? UserPassword : OwnerPassword;
            byte[] o = Rc4Rounds(HashRounds(n, revision, Pad(owner)), Pad(UserPassword), revision);
            int p = unchecked((int)0xFFFFF0C0)
                | (ProtectionOptions_AllowPrint ? 1 << 2 : 0)
                | (ProtectionOptions_AllowModifyStructure ? 1 << 3 : 0)
                | (ProtectionOptions_AllowCopy ? 1 << 4 : 0)
                | (ProtectionOptions_AllowModifyAnnotationsAndFields ? 1 << 5 : 0)
                | (ProtectionOptions_AllowFillAnnotations ? 1 << 8 : 0)
                | (ProtectionOptions_AllowExtractInfo ? 1 << 9 : 0)
                | (ProtectionOptions_AllowAssemble ? 1 << 10 : 0)
                | (ProtectionOptions_AllowPrintHiQuality ? 1 << 11 : 0);
            key = HashRounds(n, revision, Pad(UserPassword), o, BitConverter.GetBytes(p), id);
            byte[] u = revision == 3 ? new byte[32] : Rc4(key, Padding);
            if (revision == 3)
                Array.Copy(Rc4Rounds(key, Md5(Padding, id), 3), u, 16);
            return string.Format("/Filter /Standard /V {0} /R {1} /Length {2} /O {3} /U {4} /P {5}",
                revision == 3 ? 2 : 1, revision, n * 8, Page.Hex(o), Page.Hex(u), p);
        }

        /// <summary>
        /// Encrypts a string or stream of object num with that object's key, when protected.
        /// </summary>
        private byte[] Crypt(int num, byte[] data)
        {
            if (key == null)
                return data;
            byte[] objectKey = Md5(key, new byte[] { (byte)num, (byte)(num >> 8), (byte)(num >> 16), 0, 0 });
            return Rc4(First(objectKey, Math.Min(key.Length + 5, 16)), data);
        }

        private string Str(int num, string text)
        {
            return Page.Hex(Crypt(num, Latin1.GetBytes(text ?? "")));
        }

        private int Reserve()
        {
            objects.Add(null);
            return objects.Count;
        }

        private void Put(int num, string dict, byte[] stream)
        {
            string head = num + " 0 obj\n<< " + dict;
            if (stream == null)
            {
                objects[num - 1] = Latin1.GetBytes(head + " >>\nendobj\n");
                return;
            }
            byte[] data = Crypt(num, stream);
            MemoryStream body = new MemoryStream();
            byte[] start = Latin1.GetBytes(head + " /Length " + data.Length + " >>\nstream\n");
            body.Write(start, 0, start.Length);
            body.Write(data, 0, data.Length);
            byte[] end = Latin1.GetBytes("\nendstream\nendobj\n");
            body.Write(end, 0, end.Length);
            objects[num - 1] = body.ToArray();
        }

        private string FontDictionary(int[] fontObjects)
        {
            StringBuilder fonts = new StringBuilder("/Font << ");
            for (int i = 0; i < fontObjects.Length; i++)
                fonts.AppendFormat("/F{0} {1} 0 R ", i, fontObjects[i]);
            return fonts.Append(">>").ToString();
        }

        /// <summary>
        /// Writes the document to OutputFileName.
        /// </summary>
        public void EndDocument()
        {
            objects.Clear();
            key = null;
            byte[] id = Md5(Latin1.GetBytes(OutputFileName + DateTime.Now.Ticks));
            int catalog = Reserve(), pages = Reserve(), pageObject = Reserve(), contents = Reserve(), infoObject = Reserve();
            int encrypt = 0;
            if (ProtectionEnabled)
            {
                encrypt = Reserve();
                Put(encrypt, SetUpEncryption(id), null);
            }

            // Field fonts and ZapfDingbats for the check marks join the page's fonts first.
            List<string> fieldFonts = new List<string>();
            foreach (Edit edit in page.Edits)
                fieldFonts.Add(page.FontResource(edit.Font.Name, edit.Font.IsBold, edit.Font.IsItalic));
            int zapf = Reserve();
            Put(zapf, "/Type /Font /Subtype /Type1 /BaseFont /ZapfDingbats", null);
            int[] fontObjects = new int[page.Fonts.Count];
            for (int i = 0; i < fontObjects.Length; i++)
            {
                fontObjects[i] = Reserve();
                Put(fontObjects[i], "/Type /Font /Subtype /Type1 /BaseFont /" + page.Fonts[i] + " /Encoding /WinAnsiEncoding", null);
            }
            string fontResources = FontDictionary(fontObjects);

            StringBuilder xobjects = new StringBuilder("/XObject << ");
            for (int i = 0; i < jpegs.Count; i++)
            {
                int image = Reserve();
                Put(image, string.Format("/Type /XObject /Subtype /Image /Width {0} /Height {1} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode",
                    ImageSizes[i].Width, ImageSizes[i].Height), jpegs[i]);
                xobjects.AppendFormat("/Im{0} {1} 0 R ", i, image);
            }
            xobjects.Append(">>");

            List<int> fields = new List<int>();
            for (int i = 0; i < page.Edits.Count; i++)
            {
                Edit edit = page.Edits[i];
                RectangleF r = edit.Rect;
                // The size is in points at 96 dpi over the page's pixels, as the field's rectangle.
                double size = edit.Font.Size * 96.0 / Resolution;
                StringBuilder look = new StringBuilder("/Tx BMC q BT ");
                look.AppendFormat("/{0} {1} Tf 0 g", fieldFonts[i], Page.Num(size));
                string[] lines = edit.Text.Split('\r');
                for (int l = 0; l < lines.Length; l++)
                    look.AppendFormat(" {0} {1} Td {2} Tj", l == 0 ? 2 : 0, Page.Num(l == 0 ? r.Height - size * 0.905 - 1 : -size * 1.15),
                        Page.Hex(Latin1.GetBytes(lines[l])));
                look.Append(" ET Q EMC");
                if (edit.ShowBorder)
                    look.AppendFormat(" 0 G 1 w 0.5 0.5 {0} {1} re S", Page.Num(r.Width - 1), Page.Num(r.Height - 1));
                int appearance = Reserve();
                Put(appearance, string.Format("/Type /XObject /Subtype /Form /BBox [0 0 {0} {1}] /Resources << {2} >>",
                    Page.Num(r.Width), Page.Num(r.Height), fontResources), Latin1.GetBytes(look.ToString()));
                int field = Reserve();
                Put(field, string.Format("/Type /Annot /Subtype /Widget /FT /Tx /F 4 /P {0} 0 R /T {1} /V {2} /Rect [{3} {4} {5} {6}] /DA {7} {8} /AP << /N {9} 0 R >>{10}",
                    pageObject, Str(field, edit.Name), Str(field, edit.Text), Page.Num(r.Left), Page.Num(r.Top), Page.Num(r.Right), Page.Num(r.Bottom),
                    Str(field, "/" + fieldFonts[i] + " " + Page.Num(size) + " Tf 0 g"), lines.Length > 1 ? "/Ff 4096" : "", appearance,
                    edit.ShowBorder ? " /MK << /BC [0 0 0] >> /BS << /W 1 >>" : ""), null);
                fields.Add(field);
            }
            foreach (CheckBox checkBox in page.CheckBoxes)
            {
                RectangleF r = checkBox.Rect;
                string frame = string.Format("0 G 1 w 0.5 0.5 {0} {1} re S", Page.Num(r.Width - 1), Page.Num(r.Height - 1));
                string look = string.Format("/Type /XObject /Subtype /Form /BBox [0 0 {0} {1}] /Resources << /Font << /ZaDb {2} 0 R >> >>",
                    Page.Num(r.Width), Page.Num(r.Height), zapf);
                int on = Reserve(), off = Reserve();
                Put(on, look, Latin1.GetBytes(string.Format("q 0 g BT /ZaDb {0} Tf {1} {1} Td (4) Tj ET Q {2}",
                    Page.Num(r.Height * 0.8), Page.Num(r.Height * 0.15), frame)));
                Put(off, look, Latin1.GetBytes(frame));
                int field = Reserve();
                string state = checkBox.Checked ? "/Yes" : "/Off";
                Put(field, string.Format("/Type /Annot /Subtype /Widget /FT /Btn /F 4 /P {0} 0 R /T {1} /V {2} /AS {2} /Rect [{3} {4} {5} {6}] /DA {7} /MK << /CA {8} >> /AP << /N << /Yes {9} 0 R /Off {10} 0 R >> >>",
                    pageObject, Str(field, checkBox.Name), state, Page.Num(r.Left), Page.Num(r.Top), Page.Num(r.Right), Page.Num(r.Bottom),
                    Str(field, "/ZaDb 0 Tf 0 g"), Str(field, "4"), on, off), null);
                fields.Add(field);
            }

            string annots = string.Join(" ", fields.ConvertAll(delegate(int f) { return f + " 0 R"; }).ToArray());
            string acroForm = "";
            if (fields.Count > 0)
            {
                int form = Reserve();
                Put(form, string.Format("/Fields [{0}] /DR << {1} >> /DA {2}", annots, fontResources.Replace(">>", "/ZaDb " + zapf + " 0 R >>"), Str(form, "/F0 12 Tf 0 g")), null);
                acroForm = " /AcroForm " + form + " 0 R";
            }
            Put(catalog, "/Type /Catalog /Pages " + pages + " 0 R" + acroForm, null);
            // This writes exactly one page (Count 1, a single Kids entry), holding everything
            // placed since BeginDocument. The library's documents can hold more than one page.
            Put(pages, "/Type /Pages /Kids [" + pageObject + " 0 R] /Count 1", null);
            Put(pageObject, string.Format("/Type /Page /Parent {0} 0 R /MediaBox [0 0 {1} {2}] /Resources << {3} {4} >> /Contents {5} 0 R{6}",
                pages, Page.Num(page.Width), Page.Num(page.Height), fontResources, xobjects, contents, fields.Count > 0 ? " /Annots [" + annots + "]" : ""), null);
            Put(contents, "", Latin1.GetBytes(page.Content.ToString()));
            StringBuilder infoDictionary = new StringBuilder();
            string[] names = { "Title", "Author", "Subject", "Keywords", "Creator", "Producer" };
            string[] values = { info.Title, info.Author, info.Subject, info.KeyWords, info.Creator, info.Producer };
            for (int i = 0; i < names.Length; i++)
            {
                if (!string.IsNullOrEmpty(values[i]))
                    infoDictionary.AppendFormat("/{0} {1} ", names[i], Str(infoObject, values[i]));
            }
            Put(infoObject, infoDictionary.ToString(), null);

            using (FileStream file = new FileStream(OutputFileName, FileMode.Create, FileAccess.Write))
            {
                byte[] header = Latin1.GetBytes((Version == Version.PDF_1_6 ? "%PDF-1.6" : "%PDF-1.3") + "\n%\xE2\xE3\xCF\xD3\n");
                file.Write(header, 0, header.Length);
                long[] offsets = new long[objects.Count];
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets[i] = file.Position;
                    file.Write(objects[i], 0, objects[i].Length);
                }
                long xref = file.Position;
                StringBuilder tail = new StringBuilder("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long offset in offsets)
                    tail.Append(offset.ToString("0000000000") + " 00000 n \n");
                tail.AppendFormat("trailer\n<< /Size {0} /Root {1} 0 R /Info {2} 0 R /ID [{3} {3}]{4} >>\nstartxref\n{5}\n%%EOF\n",
                    objects.Count + 1, catalog, infoObject, Page.Hex(id), encrypt > 0 ? " /Encrypt " + encrypt + " 0 R" : "", xref);
                byte[] trailer = Latin1.GetBytes(tail.ToString());
                file.Write(trailer, 0, trailer.Length);
            }
        }
    }
}
