/*
 * Runs a modal dialog for the settings used to write a PDF: document metadata, compression and
 * version, encryption with passwords and permissions, page size, orientation and margins, font
 * charset, and two output options. The public properties turn control states into the PDF
 * library's enum values by combo-box index, so the item order built in InitializeComponent must
 * match their switch tables. The Load handler fills the controls from a subkey under
 * HKEY_CURRENT_USER, and FormClosed writes them back only when Continue has set DialogResult to
 * OK. Stored passwords are encrypted and Base64-encoded by the static helpers at the end.
 * ApplyToDocument then copies the chosen values onto a PDFDocument.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using PDFDocScout;
using CheckBox = System.Windows.Forms.CheckBox;


namespace FormDrawing
{
  public class PdfSettingsForm : Form
  {
    /// <summary>
    /// Passed as the password to EncryptPassword and DecryptPassword for both stored passwords, so
    /// saving and loading must use this same value or stored passwords will not decrypt.
    /// </summary>
    private const string PasswordKey = "asds";
    /// <summary>
    /// Stays null because InitializeComponent adds no components, so Dispose only ends up calling
    /// the base class.
    /// </summary>
    private IContainer components = null;
    private TabControl tabSettings;
    private TabPage tabGeneral;
    private Label lblCompability;
    private Label lblCompression;
    private Label lblKeywords;
    private Label lblSubject;
    private Label lblAuthor;
    private Label lblTitle;
    private TabPage tabSecurity;
    private Button btnCancel;
    private Button btnContinue;
    private ComboBox comboCompability;
    private ComboBox comboCompression;
    private TextBox tbTitle;
    private TextBox tbKeywords;
    private TextBox tbSubject;
    private TextBox tbAuthor;
    private TabPage tabPage;
    private CheckBox cbAllowHiPrint;
    private CheckBox cbAllowPrint;
    private CheckBox cbUserPassword;
    private CheckBox cbMasterPassword;
    private CheckBox cbProtect;
    private TabPage tabMisc;
    private Label lblKeyLength;
    private ComboBox comboKeyLength;
    private TextBox tbUserPassword;
    private TextBox tbMasterPassword;
    private CheckBox cbAllowFillAnn;
    private CheckBox cbAllowModify;
    private CheckBox cbAllowCopy;
    private CheckBox cbAllowModifyAnn;
    private CheckBox cbAllowAssemble;
    private CheckBox cbAllowExtract;
    private Label lblBottomMargin;
    private Label lblTopMargin;
    private Label lblRightMargin;
    private Label lblLeftMargin;
    private Label lblOrientation;
    private Label lblPageSize;
    private NumericUpDown udLeft;
    private NumericUpDown udRight;
    private NumericUpDown udBottom;
    private NumericUpDown udTop;
    private ComboBox comboPageSize;
    private ComboBox comboOrientation;
    private CheckBox cbAutoOpen;
    private CheckBox cbAutoDownload;
    private ComboBox comboFontCharset;
    private Label lblFontCharset;

    /// <summary>
    /// Backing field with no control behind it: set by the caller or by LoadSettings, saved by
    /// SaveSettings, and copied into the document's Creator.
    /// </summary>
    private string creator;
    /// <summary>
    /// Backing field with no control behind it; nothing in this class saves or loads it, and
    /// ApplyToDocument copies it into the document's Producer.
    /// </summary>
    private string producer;
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Builds the four tabs and the two buttons. Every security control except cbProtect starts
    /// disabled until cbProtect_CheckedChanged turns it on. Continue has no DialogResult, so its
    /// click handler decides whether the dialog closes. Cancel closes with DialogResult.Cancel,
    /// which FormClosed treats as "do not save". The combo items are added in the index order that
    /// the properties decode.
    /// </summary>
    private void InitializeComponent()
    {
      tabSettings = new TabControl();
      tabGeneral = new TabPage();
      comboCompability = new ComboBox();
      comboCompression = new ComboBox();
      tbTitle = new TextBox();
      tbKeywords = new TextBox();
      tbSubject = new TextBox();
      tbAuthor = new TextBox();
      lblCompability = new Label();
      lblCompression = new Label();
      lblKeywords = new Label();
      lblSubject = new Label();
      lblAuthor = new Label();
      lblTitle = new Label();
      tabSecurity = new TabPage();
      cbAllowFillAnn = new CheckBox();
      cbAllowModify = new CheckBox();
      cbAllowCopy = new CheckBox();
      cbAllowModifyAnn = new CheckBox();
      cbAllowAssemble = new CheckBox();
      cbAllowExtract = new CheckBox();
      tbUserPassword = new TextBox();
      tbMasterPassword = new TextBox();
      lblKeyLength = new Label();
      comboKeyLength = new ComboBox();
      cbAllowHiPrint = new CheckBox();
      cbAllowPrint = new CheckBox();
      cbUserPassword = new CheckBox();
      cbMasterPassword = new CheckBox();
      cbProtect = new CheckBox();
      tabPage = new TabPage();
      udLeft = new NumericUpDown();
      udRight = new NumericUpDown();
      udBottom = new NumericUpDown();
      udTop = new NumericUpDown();
      comboPageSize = new ComboBox();
      comboOrientation = new ComboBox();
      lblBottomMargin = new Label();
      lblTopMargin = new Label();
      lblRightMargin = new Label();
      lblLeftMargin = new Label();
      lblOrientation = new Label();
      lblPageSize = new Label();
      tabMisc = new TabPage();
      cbAutoOpen = new CheckBox();
      cbAutoDownload = new CheckBox();
      comboFontCharset = new ComboBox();
      lblFontCharset = new Label();
      btnCancel = new Button();
      btnContinue = new Button();
      tabSettings.SuspendLayout();
      tabGeneral.SuspendLayout();
      tabSecurity.SuspendLayout();
      tabPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)udLeft).BeginInit();
      ((System.ComponentModel.ISupportInitialize)udRight).BeginInit();
      ((System.ComponentModel.ISupportInitialize)udBottom).BeginInit();
      ((System.ComponentModel.ISupportInitialize)udTop).BeginInit();
      tabMisc.SuspendLayout();
      SuspendLayout();
      tabSettings.Controls.Add(tabGeneral);
      tabSettings.Controls.Add(tabSecurity);
      tabSettings.Controls.Add(tabPage);
      tabSettings.Controls.Add(tabMisc);
      tabSettings.Location = new Point(12, 12);
      tabSettings.Name = "tabSettings";
      tabSettings.SelectedIndex = 0;
      tabSettings.Size = new Size(333, 270);
      tabSettings.TabIndex = 0;
      tabGeneral.Controls.Add(comboCompability);
      tabGeneral.Controls.Add(comboCompression);
      tabGeneral.Controls.Add(tbTitle);
      tabGeneral.Controls.Add(tbKeywords);
      tabGeneral.Controls.Add(tbSubject);
      tabGeneral.Controls.Add(tbAuthor);
      tabGeneral.Controls.Add(lblCompability);
      tabGeneral.Controls.Add(lblCompression);
      tabGeneral.Controls.Add(lblKeywords);
      tabGeneral.Controls.Add(lblSubject);
      tabGeneral.Controls.Add(lblAuthor);
      tabGeneral.Controls.Add(lblTitle);
      tabGeneral.Location = new Point(4, 22);
      tabGeneral.Name = "tabGeneral";
      tabGeneral.Padding = new Padding(3);
      tabGeneral.Size = new Size(325, 244);
      tabGeneral.TabIndex = 0;
      tabGeneral.Text = "General";
      tabGeneral.UseVisualStyleBackColor = true;
      comboCompability.DropDownStyle = ComboBoxStyle.DropDownList;
      comboCompability.FormattingEnabled = true;
      comboCompability.Location = new Point(153, 202);
      comboCompability.Name = "comboCompability";
      comboCompability.Size = new Size(155, 21);
      comboCompability.TabIndex = 5;
      comboCompression.DropDownStyle = ComboBoxStyle.DropDownList;
      comboCompression.FormattingEnabled = true;
      comboCompression.Items.AddRange(new object[] {
            "None",
            "Flate"});
      comboCompression.Location = new Point(9, 202);
      comboCompression.Name = "comboCompression";
      comboCompression.Size = new Size(138, 21);
      comboCompression.TabIndex = 4;
      tbTitle.Location = new Point(9, 33);
      tbTitle.Name = "tbTitle";
      tbTitle.Size = new Size(299, 20);
      tbTitle.TabIndex = 0;
      tbKeywords.Location = new Point(9, 149);
      tbKeywords.Name = "tbKeywords";
      tbKeywords.Size = new Size(299, 20);
      tbKeywords.TabIndex = 3;
      tbSubject.Location = new Point(9, 109);
      tbSubject.Name = "tbSubject";
      tbSubject.Size = new Size(299, 20);
      tbSubject.TabIndex = 2;
      tbAuthor.Location = new Point(9, 73);
      tbAuthor.Name = "tbAuthor";
      tbAuthor.Size = new Size(299, 20);
      tbAuthor.TabIndex = 1;
      lblCompability.AutoSize = true;
      lblCompability.Location = new Point(150, 186);
      lblCompability.Name = "lblCompability";
      lblCompability.Size = new Size(63, 13);
      lblCompability.TabIndex = 5;
      lblCompability.Text = "Compability:";
      lblCompression.AutoSize = true;
      lblCompression.Location = new Point(6, 186);
      lblCompression.Name = "lblCompression";
      lblCompression.Size = new Size(70, 13);
      lblCompression.TabIndex = 4;
      lblCompression.Text = "Compression:";
      lblKeywords.AutoSize = true;
      lblKeywords.Location = new Point(6, 132);
      lblKeywords.Name = "lblKeywords";
      lblKeywords.Size = new Size(56, 13);
      lblKeywords.TabIndex = 3;
      lblKeywords.Text = "Keywords:";
      lblSubject.AutoSize = true;
      lblSubject.Location = new Point(6, 94);
      lblSubject.Name = "lblSubject";
      lblSubject.Size = new Size(46, 13);
      lblSubject.TabIndex = 2;
      lblSubject.Text = "Subject:";
      lblAuthor.AutoSize = true;
      lblAuthor.Location = new Point(6, 57);
      lblAuthor.Name = "lblAuthor";
      lblAuthor.Size = new Size(41, 13);
      lblAuthor.TabIndex = 1;
      lblAuthor.Text = "Author:";
      lblTitle.AutoSize = true;
      lblTitle.Location = new Point(6, 17);
      lblTitle.Name = "lblTitle";
      lblTitle.Size = new Size(30, 13);
      lblTitle.TabIndex = 0;
      lblTitle.Text = "Title:";
      tabSecurity.Controls.Add(cbAllowFillAnn);
      tabSecurity.Controls.Add(cbAllowModify);
      tabSecurity.Controls.Add(cbAllowCopy);
      tabSecurity.Controls.Add(cbAllowModifyAnn);
      tabSecurity.Controls.Add(cbAllowAssemble);
      tabSecurity.Controls.Add(cbAllowExtract);
      tabSecurity.Controls.Add(tbUserPassword);
      tabSecurity.Controls.Add(tbMasterPassword);
      tabSecurity.Controls.Add(lblKeyLength);
      tabSecurity.Controls.Add(comboKeyLength);
      tabSecurity.Controls.Add(cbAllowHiPrint);
      tabSecurity.Controls.Add(cbAllowPrint);
      tabSecurity.Controls.Add(cbUserPassword);
      tabSecurity.Controls.Add(cbMasterPassword);
      tabSecurity.Controls.Add(cbProtect);
      tabSecurity.Location = new Point(4, 22);
      tabSecurity.Name = "tabSecurity";
      tabSecurity.Padding = new Padding(3);
      tabSecurity.Size = new Size(325, 244);
      tabSecurity.TabIndex = 1;
      tabSecurity.Text = "Security";
      tabSecurity.UseVisualStyleBackColor = true;
      cbAllowFillAnn.AutoSize = true;
      cbAllowFillAnn.Enabled = false;
      cbAllowFillAnn.Location = new Point(158, 160);
      cbAllowFillAnn.Name = "cbAllowFillAnn";
      cbAllowFillAnn.Size = new Size(121, 17);
      cbAllowFillAnn.TabIndex = 9;
      cbAllowFillAnn.Text = "Allow fill annotations";
      cbAllowFillAnn.UseVisualStyleBackColor = true;
      cbAllowModify.AutoSize = true;
      cbAllowModify.Enabled = false;
      cbAllowModify.Location = new Point(20, 206);
      cbAllowModify.Name = "cbAllowModify";
      cbAllowModify.Size = new Size(128, 17);
      cbAllowModify.TabIndex = 12;
      cbAllowModify.Text = "Allow modify structure";
      cbAllowModify.UseVisualStyleBackColor = true;
      cbAllowCopy.AutoSize = true;
      cbAllowCopy.Enabled = false;
      cbAllowCopy.Location = new Point(20, 183);
      cbAllowCopy.Name = "cbAllowCopy";
      cbAllowCopy.Size = new Size(131, 17);
      cbAllowCopy.TabIndex = 10;
      cbAllowCopy.Text = "Allow copy information";
      cbAllowCopy.UseVisualStyleBackColor = true;
      cbAllowModifyAnn.AutoSize = true;
      cbAllowModifyAnn.Enabled = false;
      cbAllowModifyAnn.Location = new Point(158, 137);
      cbAllowModifyAnn.Name = "cbAllowModifyAnn";
      cbAllowModifyAnn.Size = new Size(142, 17);
      cbAllowModifyAnn.TabIndex = 7;
      cbAllowModifyAnn.Text = "Allow modify annotations";
      cbAllowModifyAnn.UseVisualStyleBackColor = true;
      cbAllowAssemble.AutoSize = true;
      cbAllowAssemble.Enabled = false;
      cbAllowAssemble.Location = new Point(158, 183);
      cbAllowAssemble.Name = "cbAllowAssemble";
      cbAllowAssemble.Size = new Size(98, 17);
      cbAllowAssemble.TabIndex = 11;
      cbAllowAssemble.Text = "Allow assemble";
      cbAllowAssemble.UseVisualStyleBackColor = true;
      cbAllowExtract.AutoSize = true;
      cbAllowExtract.Enabled = false;
      cbAllowExtract.Location = new Point(158, 206);
      cbAllowExtract.Name = "cbAllowExtract";
      cbAllowExtract.Size = new Size(106, 17);
      cbAllowExtract.TabIndex = 13;
      cbAllowExtract.Text = "Allow extract info";
      cbAllowExtract.UseVisualStyleBackColor = true;
      tbUserPassword.Enabled = false;
      tbUserPassword.Location = new Point(157, 102);
      tbUserPassword.Name = "tbUserPassword";
      tbUserPassword.PasswordChar = '*';
      tbUserPassword.Size = new Size(154, 20);
      tbUserPassword.TabIndex = 5;
      tbMasterPassword.Enabled = false;
      tbMasterPassword.Location = new Point(157, 76);
      tbMasterPassword.Name = "tbMasterPassword";
      tbMasterPassword.PasswordChar = '*';
      tbMasterPassword.Size = new Size(154, 20);
      tbMasterPassword.TabIndex = 3;
      lblKeyLength.AutoSize = true;
      lblKeyLength.Enabled = false;
      lblKeyLength.Location = new Point(17, 52);
      lblKeyLength.Name = "lblKeyLength";
      lblKeyLength.Size = new Size(107, 13);
      lblKeyLength.TabIndex = 6;
      lblKeyLength.Text = "Protection key length";
      comboKeyLength.DropDownStyle = ComboBoxStyle.DropDownList;
      comboKeyLength.Enabled = false;
      comboKeyLength.FormattingEnabled = true;
      comboKeyLength.Items.AddRange(new object[] {
            "40-bit",
            "128-bit"});
      comboKeyLength.Location = new Point(157, 49);
      comboKeyLength.Name = "comboKeyLength";
      comboKeyLength.Size = new Size(154, 21);
      comboKeyLength.TabIndex = 1;
      cbAllowHiPrint.AutoSize = true;
      cbAllowHiPrint.Enabled = false;
      cbAllowHiPrint.Location = new Point(20, 160);
      cbAllowHiPrint.Name = "cbAllowHiPrint";
      cbAllowHiPrint.Size = new Size(132, 17);
      cbAllowHiPrint.TabIndex = 8;
      cbAllowHiPrint.Text = "Allow hi-quality printing";
      cbAllowHiPrint.UseVisualStyleBackColor = true;
      cbAllowPrint.AutoSize = true;
      cbAllowPrint.Enabled = false;
      cbAllowPrint.Location = new Point(20, 137);
      cbAllowPrint.Name = "cbAllowPrint";
      cbAllowPrint.Size = new Size(88, 17);
      cbAllowPrint.TabIndex = 6;
      cbAllowPrint.Text = "Allow printing";
      cbAllowPrint.UseVisualStyleBackColor = true;
      cbUserPassword.AutoSize = true;
      cbUserPassword.Enabled = false;
      cbUserPassword.Location = new Point(17, 102);
      cbUserPassword.Name = "cbUserPassword";
      cbUserPassword.Size = new Size(96, 17);
      cbUserPassword.TabIndex = 4;
      cbUserPassword.Text = "User password";
      cbUserPassword.UseVisualStyleBackColor = true;
      cbMasterPassword.AutoSize = true;
      cbMasterPassword.Enabled = false;
      cbMasterPassword.Location = new Point(17, 78);
      cbMasterPassword.Name = "cbMasterPassword";
      cbMasterPassword.Size = new Size(106, 17);
      cbMasterPassword.TabIndex = 2;
      cbMasterPassword.Text = "Master password";
      cbMasterPassword.UseVisualStyleBackColor = true;
      cbProtect.AutoSize = true;
      cbProtect.Location = new Point(6, 17);
      cbProtect.Name = "cbProtect";
      cbProtect.Size = new Size(115, 17);
      cbProtect.TabIndex = 0;
      cbProtect.Text = "Protection enabled";
      cbProtect.UseVisualStyleBackColor = true;
      cbProtect.CheckedChanged += cbProtect_CheckedChanged;
      tabPage.Controls.Add(udLeft);
      tabPage.Controls.Add(udRight);
      tabPage.Controls.Add(udBottom);
      tabPage.Controls.Add(udTop);
      tabPage.Controls.Add(comboPageSize);
      tabPage.Controls.Add(comboOrientation);
      tabPage.Controls.Add(lblBottomMargin);
      tabPage.Controls.Add(lblTopMargin);
      tabPage.Controls.Add(lblRightMargin);
      tabPage.Controls.Add(lblLeftMargin);
      tabPage.Controls.Add(lblOrientation);
      tabPage.Controls.Add(lblPageSize);
      tabPage.Location = new Point(4, 22);
      tabPage.Name = "tabPage";
      tabPage.Padding = new Padding(3);
      tabPage.Size = new Size(325, 244);
      tabPage.TabIndex = 2;
      tabPage.Text = "Page setup";
      tabPage.UseVisualStyleBackColor = true;
      udLeft.Location = new Point(9, 94);
      udLeft.Name = "udLeft";
      udLeft.Size = new Size(154, 20);
      udLeft.TabIndex = 2;
      udRight.Location = new Point(9, 155);
      udRight.Name = "udRight";
      udRight.Size = new Size(154, 20);
      udRight.TabIndex = 4;
      udBottom.Location = new Point(169, 155);
      udBottom.Name = "udBottom";
      udBottom.Size = new Size(142, 20);
      udBottom.TabIndex = 5;
      udTop.Location = new Point(169, 94);
      udTop.Name = "udTop";
      udTop.Size = new Size(142, 20);
      udTop.TabIndex = 3;
      comboPageSize.DropDownStyle = ComboBoxStyle.DropDownList;
      comboPageSize.FormattingEnabled = true;
      comboPageSize.Items.AddRange(new object[] {
            "Letter",
            "A4",
            "A3",
            "Legal",
            "B5",
            "C5",
            "8x11",
            "B4",
            "A5",
            "Folio",
            "Executive",
            "EnvB4",
            "EnvB5",
            "EnvC6",
            "EnvDL",
            "EnvMonarch",
            "Env9",
            "Env10",
            "Env11"});
      comboPageSize.Location = new Point(77, 11);
      comboPageSize.Name = "comboPageSize";
      comboPageSize.Size = new Size(234, 21);
      comboPageSize.TabIndex = 0;
      comboOrientation.DropDownStyle = ComboBoxStyle.DropDownList;
      comboOrientation.FormattingEnabled = true;
      comboOrientation.Items.AddRange(new object[] {
            "Portrait",
            "Landscape"});
      comboOrientation.Location = new Point(77, 38);
      comboOrientation.Name = "comboOrientation";
      comboOrientation.Size = new Size(234, 21);
      comboOrientation.TabIndex = 1;
      lblBottomMargin.AutoSize = true;
      lblBottomMargin.Location = new Point(166, 139);
      lblBottomMargin.Name = "lblBottomMargin";
      lblBottomMargin.Size = new Size(114, 13);
      lblBottomMargin.TabIndex = 5;
      lblBottomMargin.Text = "Bottom Margin (in mm):";
      lblTopMargin.AutoSize = true;
      lblTopMargin.Location = new Point(167, 78);
      lblTopMargin.Name = "lblTopMargin";
      lblTopMargin.Size = new Size(100, 13);
      lblTopMargin.TabIndex = 4;
      lblTopMargin.Text = "Top Margin (in mm):";
      lblRightMargin.AutoSize = true;
      lblRightMargin.Location = new Point(6, 139);
      lblRightMargin.Name = "lblRightMargin";
      lblRightMargin.Size = new Size(106, 13);
      lblRightMargin.TabIndex = 3;
      lblRightMargin.Text = "Right Margin (in mm):";
      lblLeftMargin.AutoSize = true;
      lblLeftMargin.Location = new Point(6, 78);
      lblLeftMargin.Name = "lblLeftMargin";
      lblLeftMargin.Size = new Size(99, 13);
      lblLeftMargin.TabIndex = 2;
      lblLeftMargin.Text = "Left Margin (in mm):";
      lblOrientation.AutoSize = true;
      lblOrientation.Location = new Point(6, 41);
      lblOrientation.Name = "lblOrientation";
      lblOrientation.Size = new Size(58, 13);
      lblOrientation.TabIndex = 1;
      lblOrientation.Text = "Orientation";
      lblPageSize.AutoSize = true;
      lblPageSize.Location = new Point(6, 14);
      lblPageSize.Name = "lblPageSize";
      lblPageSize.Size = new Size(53, 13);
      lblPageSize.TabIndex = 0;
      lblPageSize.Text = "Page size";
      tabMisc.Controls.Add(cbAutoOpen);
      tabMisc.Controls.Add(cbAutoDownload);
      tabMisc.Controls.Add(comboFontCharset);
      tabMisc.Controls.Add(lblFontCharset);
      tabMisc.Location = new Point(4, 22);
      tabMisc.Name = "tabMisc";
      tabMisc.Padding = new Padding(3);
      tabMisc.Size = new Size(325, 244);
      tabMisc.TabIndex = 3;
      tabMisc.Text = "Misc";
      tabMisc.UseVisualStyleBackColor = true;
      cbAutoOpen.AutoSize = true;
      cbAutoOpen.Location = new Point(6, 88);
      cbAutoOpen.Name = "cbAutoOpen";
      cbAutoOpen.Size = new Size(240, 17);
      cbAutoOpen.TabIndex = 2;
      cbAutoOpen.Text = "Automatically open generated PDF document";
      cbAutoOpen.UseVisualStyleBackColor = true;
      cbAutoDownload.AutoSize = true;
      cbAutoDownload.Location = new Point(6, 64);
      cbAutoDownload.Name = "cbAutoDownload";
      cbAutoDownload.Size = new Size(203, 17);
      cbAutoDownload.TabIndex = 1;
      cbAutoDownload.Text = "Download images from web if needed";
      cbAutoDownload.UseVisualStyleBackColor = true;
      comboFontCharset.DropDownStyle = ComboBoxStyle.DropDownList;
      comboFontCharset.FormattingEnabled = true;
      comboFontCharset.Items.AddRange(new object[] {
            "ANSI characters set",
            "Default charset",
            "Standard symbol set",
            "Macintosh characters",
            "Japanese shift-JIS characters",
            "Korean characters (Wansung)",
            "Korean characters (Johab)",
            "Simplified Chinese characters (mainland china)",
            "Traditional Chinese characters (Taiwanese)",
            "Greek characters",
            "Turkish characters",
            "Vietnamese characters",
            "Hebrew characters",
            "Arabic characters",
            "Baltic characters",
            "Cyrillic characters",
            "Thai characters",
            "East Europe charset. Includes diacritical marks for eastern european countries.",
            "OEM Charset. Depends on the codepage of the operating system."});
      comboFontCharset.Location = new Point(89, 15);
      comboFontCharset.Name = "comboFontCharset";
      comboFontCharset.Size = new Size(222, 21);
      comboFontCharset.TabIndex = 0;
      lblFontCharset.AutoSize = true;
      lblFontCharset.Location = new Point(3, 18);
      lblFontCharset.Name = "lblFontCharset";
      lblFontCharset.Size = new Size(69, 13);
      lblFontCharset.TabIndex = 0;
      lblFontCharset.Text = "Font charset:";
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Location = new Point(266, 288);
      btnCancel.Name = "btnCancel";
      btnCancel.Size = new Size(75, 23);
      btnCancel.TabIndex = 1;
      btnCancel.Text = "Cancel";
      btnCancel.UseVisualStyleBackColor = true;
      btnContinue.Location = new Point(185, 288);
      btnContinue.Name = "btnContinue";
      btnContinue.Size = new Size(75, 23);
      btnContinue.TabIndex = 2;
      btnContinue.Text = "Continue";
      btnContinue.UseVisualStyleBackColor = true;
      btnContinue.Click += btnContinue_Click;
      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(356, 319);
      Controls.Add(btnContinue);
      Controls.Add(btnCancel);
      Controls.Add(tabSettings);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "frmPDFSettings";
      StartPosition = FormStartPosition.CenterScreen;
      Text = "PDF Settings";
      FormClosed += PdfSettingsForm_FormClosed;
      Load += PdfSettingsForm_Load;
      tabSettings.ResumeLayout(false);
      tabGeneral.ResumeLayout(false);
      tabGeneral.PerformLayout();
      tabSecurity.ResumeLayout(false);
      tabSecurity.PerformLayout();
      tabPage.ResumeLayout(false);
      tabPage.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)udLeft).EndInit();
      ((System.ComponentModel.ISupportInitialize)udRight).EndInit();
      ((System.ComponentModel.ISupportInitialize)udBottom).EndInit();
      ((System.ComponentModel.ISupportInitialize)udTop).EndInit();
      tabMisc.ResumeLayout(false);
      tabMisc.PerformLayout();
      ResumeLayout(false);
    }
    /// <summary>
    /// Only builds the controls. The Load event then calls LoadSettings, which overwrites every
    /// edited property, so values set between construction and showing, such as through
    /// LoadFromDocumentInfo, are replaced by the stored ones.
    /// </summary>
    public PdfSettingsForm()
    {
      InitializeComponent();
    }
    public string Creator
    {
      get
      {
        return creator;
      }
      set
      {
        creator = value;
      }
    }
    public string Keywords
    {
      get
      {
        return tbKeywords.Text;
      }
      set
      {
        tbKeywords.Text = value;
      }
    }
    /// <summary>
    /// Unlike Creator, this value is never written to or read from the registry, so the caller must
    /// set it each time before ApplyToDocument.
    /// </summary>
    public string Producer
    {
      get
      {
        return producer;
      }
      set
      {
        producer = value;
      }
    }

    /// <summary>
    /// Each Allow* property reads and writes its checkbox directly. A value set while protection is
    /// off is kept even though the box is disabled, and it is still saved and applied.
    /// </summary>
    public bool AllowAssemble
    {
      get
      {
        return cbAllowAssemble.Checked;
      }
      set
      {
        cbAllowAssemble.Checked = value;
      }
    }
    public bool AllowCopy
    {
      get
      {
        return cbAllowCopy.Checked;
      }
      set
      {
        cbAllowCopy.Checked = value;
      }
    }
    public bool AllowExtract
    {
      get
      {
        return cbAllowExtract.Checked;
      }
      set
      {
        cbAllowExtract.Checked = value;
      }
    }
    public bool AllowFillAnn
    {
      get
      {
        return cbAllowFillAnn.Checked;
      }
      set
      {
        cbAllowFillAnn.Checked = value;
      }
    }
    public bool AllowModifyAnn
    {
      get
      {
        return cbAllowModifyAnn.Checked;
      }
      set
      {
        cbAllowModifyAnn.Checked = value;
      }
    }
    public bool AllowModify
    {
      get
      {
        return cbAllowModify.Checked;
      }
      set
      {
        cbAllowModify.Checked = value;
      }
    }
    public bool AllowHiPrint
    {
      get
      {
        return cbAllowHiPrint.Checked;
      }
      set
      {
        cbAllowHiPrint.Checked = value;
      }
    }
    public bool AllowPrint
    {
      get
      {
        return cbAllowPrint.Checked;
      }
      set
      {
        cbAllowPrint.Checked = value;
      }
    }
    /// <summary>
    /// Decodes the page-size combo by position. Index 6, the "8x11" item, gives PS_8x11.
    /// </summary>
    public PDFDocScout.PageSize PageSize
    {
      get
      {
        // Index -1, when nothing is selected, or any index past the 19 items, falls to the default
        // and gives PS_A4.
        switch (comboPageSize.SelectedIndex)
        {
          case 0:
            return PageSize.PS_Letter;
          case 1:
            return PageSize.PS_A4;
          case 2:
            return PageSize.PS_A3;
          case 3:
            return PageSize.PS_Legal;
          case 4:
            return PageSize.PS_B5;
          case 5:
            return PageSize.PS_C5;
          case 6:
            return PageSize.PS_8x11;
          case 7:
            return PageSize.PS_B4;
          case 8:
            return PageSize.PS_A5;
          case 9:
            return PageSize.PS_Folio;
          case 10:
            return PageSize.PS_Executive;
          case 11:
            return PageSize.PS_EnvB4;
          case 12:
            return PageSize.PS_EnvB5;
          case 13:
            return PageSize.PS_EnvC6;
          case 14:
            return PageSize.PS_EnvDL;
          case 15:
            return PageSize.PS_EnvMonarch;
          case 16:
            return PageSize.PS_Env9;
          case 17:
            return PageSize.PS_Env10;
          case 18:
            return PageSize.PS_Env11;
          default:
            return PageSize.PS_A4;
        }
      }
      // A value with no case here leaves the current selection unchanged, unlike the
      // ProtectionKeyLength setter, which resets to the first item.
      set
      {
        switch (value)
        {
          case PageSize.PS_Letter:
            comboPageSize.SelectedIndex = 0;
            return;
          case PageSize.PS_A4:
            comboPageSize.SelectedIndex = 1;
            return;
          case PageSize.PS_A3:
            comboPageSize.SelectedIndex = 2;
            return;
          case PageSize.PS_Legal:
            comboPageSize.SelectedIndex = 3;
            return;
          case PageSize.PS_B5:
            comboPageSize.SelectedIndex = 4;
            return;
          case PageSize.PS_C5:
            comboPageSize.SelectedIndex = 5;
            return;
          case PageSize.PS_8x11:
            comboPageSize.SelectedIndex = 6;
            return;
          case PageSize.PS_B4:
            comboPageSize.SelectedIndex = 7;
            return;
          case PageSize.PS_A5:
            comboPageSize.SelectedIndex = 8;
            return;
          case PageSize.PS_Folio:
            comboPageSize.SelectedIndex = 9;
            return;
          case PageSize.PS_Executive:
            comboPageSize.SelectedIndex = 10;
            return;
          case PageSize.PS_EnvB4:
            comboPageSize.SelectedIndex = 11;
            return;
          case PageSize.PS_EnvB5:
            comboPageSize.SelectedIndex = 12;
            return;
          case PageSize.PS_EnvC6:
            comboPageSize.SelectedIndex = 13;
            return;
          case PageSize.PS_EnvDL:
            comboPageSize.SelectedIndex = 14;
            return;
          case PageSize.PS_EnvMonarch:
            comboPageSize.SelectedIndex = 15;
            return;
          case PageSize.PS_Env9:
            comboPageSize.SelectedIndex = 16;
            return;
          case PageSize.PS_Env10:
            comboPageSize.SelectedIndex = 17;
            return;
          case PageSize.PS_Env11:
            comboPageSize.SelectedIndex = 18;
            return;
          default:
            return;
        }
      }
    }
    /// <summary>
    /// Index 0 is Portrait and 1 is Landscape. No selection reads as Portrait, and an unknown value
    /// in the setter leaves the selection as it is.
    /// </summary>
    public PDFDocScout.PageOrientation PageOrientation
    {
      get
      {
        switch (comboOrientation.SelectedIndex)
        {
          case 0:
            return PageOrientation.PO_Portrait;
          case 1:
            return PageOrientation.PO_Landscape;
          default:
            return PageOrientation.PO_Portrait;
        }
      }
      set
      {
        switch (value)
        {
          case PageOrientation.PO_Portrait:
            comboOrientation.SelectedIndex = 0;
            return;
          case PageOrientation.PO_Landscape:
            comboOrientation.SelectedIndex = 1;
            return;
          default:
            return;
        }
      }
    }
    /// <summary>
    /// Read-only, and not saved or loaded. InitializeComponent gives comboCompability no items, so
    /// unless items are added elsewhere its SelectedIndex is -1 and this returns PDF_1_3 through
    /// the default case.
    /// </summary>
    public PDFDocScout.Version PDFVersion
    {
      get
      {
        switch (comboCompability.SelectedIndex)
        {
          case 0:
            return PDFDocScout.Version.PDF_1_3;
          case 1:
            return PDFDocScout.Version.PDF_1_6;
          default:
            return PDFDocScout.Version.PDF_1_3;
        }
      }
    }
    /// <summary>
    /// Maps "40-bit" at index 0 and "128-bit" at index 1 to KL_40 and KL_128.
    /// </summary>
    public PDFDocScout.KeyLength ProtectionKeyLength
    {
      get
      {
        switch (comboKeyLength.SelectedIndex)
        {
          case 0:
            return PDFDocScout.KeyLength.KL_40;
          case 1:
            return PDFDocScout.KeyLength.KL_128;
          default:
            return KeyLength.KL_40;
        }
      }
      set
      {
        switch (value)
        {
          case PDFDocScout.KeyLength.KL_40:
            comboKeyLength.SelectedIndex = 0;
            return;
          case PDFDocScout.KeyLength.KL_128:
            comboKeyLength.SelectedIndex = 1;
            return;
          // An unrecognised key length, for example one read from a hand-edited registry value,
          // selects 40-bit.
          default:
            comboKeyLength.SelectedIndex = 0;
            return;
        }
      }
    }
    /// <summary>
    /// Index 0 "None" gives CT_None and index 1 "Flate" gives CT_Flate. An unknown value in the
    /// setter keeps the current selection.
    /// </summary>
    public PDFDocScout.CompressionType CompressionType
    {
      get
      {
        switch (comboCompression.SelectedIndex)
        {
          case 0:
            return PDFDocScout.CompressionType.CT_None;
          case 1:
            return PDFDocScout.CompressionType.CT_Flate;
          default:
            return PDFDocScout.CompressionType.CT_None;
        }
      }
      set
      {
        switch (value)
        {
          case PDFDocScout.CompressionType.CT_None:
            comboCompression.SelectedIndex = 0;
            return;
          case PDFDocScout.CompressionType.CT_Flate:
            comboCompression.SelectedIndex = 1;
            return;
          default:
            return;
        }
      }
    }

    /// <summary>
    /// These read and write the NumericUpDown values. Their range is not changed in
    /// InitializeComponent, so it stays at the control's defaults. Assigning a value outside
    /// Minimum..Maximum throws ArgumentOutOfRangeException, which during LoadSettings would abort
    /// the rest of the load.
    /// </summary>
    public int TopMargin
    {
      get
      {
        // Value is a decimal; the cast truncates toward zero, though with no decimal places set
        // the control holds whole numbers.
        return (int)udTop.Value;
      }
      set
      {
        udTop.Value = value;
      }
    }
    public int LeftMargin
    {
      get
      {
        return (int)udLeft.Value;
      }
      set
      {
        udLeft.Value = value;
      }
    }
    public int BottomMargin
    {
      get
      {
        return (int)udBottom.Value;
      }
      set
      {
        udBottom.Value = value;
      }
    }
    public int RightMargin
    {
      get
      {
        return (int)udRight.Value;
      }
      set
      {
        udRight.Value = value;
      }
    }

    public string Subject
    {
      get
      {
        return tbSubject.Text;
      }
      set
      {
        tbSubject.Text = value;
      }
    }
    public string Title
    {
      get
      {
        return tbTitle.Text;
      }
      set
      {
        tbTitle.Text = value;
      }
    }
    public string Author
    {
      get
      {
        return tbAuthor.Text;
      }
      set
      {
        tbAuthor.Text = value;
      }
    }
    /// <summary>
    /// Setting this raises CheckedChanged only when the value actually changes, which is how
    /// LoadSettings enables the security controls when it restores true.
    /// </summary>
    public bool ProtectionEnabled
    {
      get
      {
        return cbProtect.Checked;
      }
      set
      {
        cbProtect.Checked = value;
      }
    }
    /// <summary>
    /// Returns the text as typed, even when cbUserPassword is unticked.
    /// </summary>
    public string UserPassword
    {
      get
      {
        return tbUserPassword.Text;
      }
      set
      {
        tbUserPassword.Text = value;
      }
    }
    public string MasterPassword
    {
      get
      {
        return tbMasterPassword.Text;
      }
      set
      {
        tbMasterPassword.Text = value;
      }
    }
    public bool MasterPasswordEnabled
    {
      get
      {
        return cbMasterPassword.Checked;
      }
      set
      {
        cbMasterPassword.Checked = value;
      }
    }
    public bool UserPasswordEnabled
    {
      get
      {
        return cbUserPassword.Checked;
      }
      set
      {
        cbUserPassword.Checked = value;
      }
    }
    /// <summary>
    /// The combo has 19 items, but only 10 indices have a case. Any other index, such as 1 "Default
    /// charset" or 16 "Thai characters", reads back as FC_ANSI. So choosing Thai, saving and
    /// reloading shows ANSI.
    /// </summary>
    public PDFDocScout.FontCharset FontCharset
    {
      get
      {
        // Indices 0, 4, 5, 7, 8, 9, 10, 14, 15 and 17 are the ones this getter decodes; the setter
        // below selects the same indices.
        switch (comboFontCharset.SelectedIndex)
        {
          case 0:
            return PDFDocScout.FontCharset.FC_ANSI;
          case 4:
            return PDFDocScout.FontCharset.FC_SHIFTJIS;
          case 5:
            return PDFDocScout.FontCharset.FC_Hangul;
          case 7:
            return PDFDocScout.FontCharset.FC_GB2312;
          case 8:
            return PDFDocScout.FontCharset.FC_ChineseBIG5;
          case 9:
            return PDFDocScout.FontCharset.FC_GREEK;
          case 10:
            return PDFDocScout.FontCharset.FC_TURKISH;
          case 14:
            return PDFDocScout.FontCharset.FC_BALTIC;
          case 15:
            return PDFDocScout.FontCharset.FC_RUSSIAN;
          case 17:
            return PDFDocScout.FontCharset.FC_EASTEUROPE;
          default:
            return PDFDocScout.FontCharset.FC_ANSI;
        }
      }
      set
      {
        switch (value)
        {
          case PDFDocScout.FontCharset.FC_ANSI:
            comboFontCharset.SelectedIndex = 0;
            return;
          case PDFDocScout.FontCharset.FC_SHIFTJIS:
            comboFontCharset.SelectedIndex = 4;
            return;
          case PDFDocScout.FontCharset.FC_Hangul:
            comboFontCharset.SelectedIndex = 5;
            return;
          case PDFDocScout.FontCharset.FC_GB2312:
            comboFontCharset.SelectedIndex = 7;
            return;
          case PDFDocScout.FontCharset.FC_ChineseBIG5:
            comboFontCharset.SelectedIndex = 8;
            return;
          case PDFDocScout.FontCharset.FC_GREEK:
            comboFontCharset.SelectedIndex = 9;
            return;
          case PDFDocScout.FontCharset.FC_TURKISH:
            comboFontCharset.SelectedIndex = 10;
            return;
          case PDFDocScout.FontCharset.FC_BALTIC:
            comboFontCharset.SelectedIndex = 14;
            return;
          case PDFDocScout.FontCharset.FC_RUSSIAN:
            comboFontCharset.SelectedIndex = 15;
            return;
          case PDFDocScout.FontCharset.FC_EASTEUROPE:
            comboFontCharset.SelectedIndex = 17;
            return;
          default:
            comboFontCharset.SelectedIndex = 0;
            return;
        }
      }
    }
    public bool AutoOpenPDF
    {
      get
      {
        return cbAutoOpen.Checked;
      }
      set
      {
        cbAutoOpen.Checked = value;
      }
    }
    public bool DownloadImages
    {
      get
      {
        return cbAutoDownload.Checked;
      }
      set
      {
        cbAutoDownload.Checked = value;
      }
    }

    /// <summary>
    /// Copies only the four text-box fields. Title, Author, Subject and KeyWords move in both
    /// directions, and the other fields of info are not touched.
    /// </summary>
    public void LoadFromDocumentInfo(DocumentInfo info)
    {
      tbTitle.Text = info.Title;
      tbAuthor.Text = info.Author;
      tbSubject.Text = info.Subject;
      tbKeywords.Text = info.KeyWords;
    }
    public void SaveToDocumentInfo(DocumentInfo info)
    {
      info.Title = tbTitle.Text;
      info.Author = tbAuthor.Text;
      info.Subject = tbSubject.Text;
      info.KeyWords = tbKeywords.Text;
    }

    /// <summary>
    /// Called from the Load handler. Numeric and enum values are stored as DWORDs and unboxed with
    /// int casts. Booleans are stored by SetValue as their text "True"/"False", which
    /// Convert.ToBoolean parses. There is no catch here, so a value of the wrong kind makes an
    /// exception propagate out of Load.
    /// </summary>
    public void LoadSettings(string subkey)
    {
      // CreateSubKey opens the key or creates it, so on first run every value falls back to its
      // default. The key is closed however the method ends.
      using Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(subkey);
      LeftMargin = (int)registryKey.GetValue("LeftMargin", 5);
      TopMargin = (int)registryKey.GetValue("TopMargin", 5);
      RightMargin = (int)registryKey.GetValue("RightMargin", 5);
      BottomMargin = (int)registryKey.GetValue("BottomMargin", 5);
      ProtectionKeyLength = (PDFDocScout.KeyLength)registryKey.GetValue("ProtectionKeyLength", 0);
      CompressionType = (PDFDocScout.CompressionType)registryKey.GetValue("CompressionType", 0);
      PageOrientation = (PDFDocScout.PageOrientation)registryKey.GetValue("PageOrientation", 0);
      PageSize = (PDFDocScout.PageSize)registryKey.GetValue("PageSize", 0);
      ProtectionEnabled = Convert.ToBoolean(registryKey.GetValue("ProtectionEnabled", false));
      UserPasswordEnabled = Convert.ToBoolean(registryKey.GetValue("UserPasswordEnabled", false));
      MasterPasswordEnabled = Convert.ToBoolean(registryKey.GetValue("MasterPasswordEnabled", false));
      // The Enabled flags are restored first so that each password is decrypted only when its
      // option was on when saved. This matches SaveSettings, which writes a password only in that
      // case.
      if (UserPasswordEnabled)
      {
        UserPassword = DecryptPassword((string)registryKey.GetValue("UserPassword", ""), PasswordKey);
      }
      if (MasterPasswordEnabled)
      {
        MasterPassword = DecryptPassword((string)registryKey.GetValue("MasterPassword", ""), PasswordKey);
      }
      DownloadImages = Convert.ToBoolean(registryKey.GetValue("DownloadImages", false));
      AutoOpenPDF = Convert.ToBoolean(registryKey.GetValue("AutoOpenPDF", false));
      // SetValue stores the charset by its name, such as "FC_RUSSIAN".
      FontCharset = (PDFDocScout.FontCharset)Enum.Parse(typeof(PDFDocScout.FontCharset), (string)registryKey.GetValue("FontCharset", "FC_ANSI"));
      // These string defaults keep Creator non-null after a load, so SaveSettings can write it.
      Creator = (string)registryKey.GetValue("Creator", "");
      Title = (string)registryKey.GetValue("Title", "");
      Keywords = (string)registryKey.GetValue("Keywords", "");
      Author = (string)registryKey.GetValue("Author", "");
      Subject = (string)registryKey.GetValue("Subject", "");
      AllowPrint = Convert.ToBoolean(registryKey.GetValue("AllowPrinting", false));
      AllowModify = Convert.ToBoolean(registryKey.GetValue("AllowModifyStructure", false));
      AllowCopy = Convert.ToBoolean(registryKey.GetValue("AllowCopyInformation", false));
      AllowModifyAnn = Convert.ToBoolean(registryKey.GetValue("ModifyAnnotation", false));
      AllowHiPrint = Convert.ToBoolean(registryKey.GetValue("AllowHiQualityPrinting", false));
      AllowFillAnn = Convert.ToBoolean(registryKey.GetValue("AllowFillAnnotation", false));
      AllowExtract = Convert.ToBoolean(registryKey.GetValue("AllowExtractInfo", false));
      AllowAssemble = Convert.ToBoolean(registryKey.GetValue("AllowAssemble", false));
    }
    /// <summary>
    /// Called from FormClosed after an OK close. Writes the current control states under the given
    /// subkey. Any failure, such as a denied registry write, is reported in a message box rather
    /// than thrown, and values written before the failure remain.
    /// </summary>
    public void SaveSettings(string subkey)
    {
      try
      {
        // The key is closed however the block ends.
        using Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(subkey);
        registryKey.SetValue("LeftMargin", LeftMargin);
        registryKey.SetValue("TopMargin", TopMargin);
        registryKey.SetValue("RightMargin", RightMargin);
        registryKey.SetValue("BottomMargin", BottomMargin);
        registryKey.SetValue("ProtectionKeyLength", (int)ProtectionKeyLength);
        registryKey.SetValue("CompressionType", (int)CompressionType);
        registryKey.SetValue("PageOrientation", (int)PageOrientation);
        registryKey.SetValue("PageSize", (int)PageSize);
        registryKey.SetValue("ProtectionEnabled", ProtectionEnabled);
        registryKey.SetValue("UserPasswordEnabled", UserPasswordEnabled);
        registryKey.SetValue("MasterPasswordEnabled", MasterPasswordEnabled);
        // When a password option is off, nothing is written for it, so an older encrypted value
        // under that name stays in the key. LoadSettings ignores it because the Enabled flag it
        // reads is false.
        if (UserPasswordEnabled)
        {
          registryKey.SetValue("UserPassword", EncryptPassword(UserPassword, PasswordKey));
        }
        if (MasterPasswordEnabled)
        {
          registryKey.SetValue("MasterPassword", EncryptPassword(MasterPassword, PasswordKey));
        }
        registryKey.SetValue("DownloadImages", DownloadImages);
        registryKey.SetValue("AutoOpenPDF", AutoOpenPDF);
        // The enum is passed as an object that is not an Int32, so SetValue stores its name as a
        // string.
        registryKey.SetValue("FontCharset", FontCharset);
        registryKey.SetValue("Creator", Creator);
        registryKey.SetValue("Title", Title);
        registryKey.SetValue("Keywords", Keywords);
        registryKey.SetValue("Author", Author);
        registryKey.SetValue("Subject", Subject);
        registryKey.SetValue("AllowAssemble", AllowAssemble);
        registryKey.SetValue("AllowCopyInformation", AllowCopy);
        registryKey.SetValue("AllowExtractInfo", AllowExtract);
        registryKey.SetValue("AllowFillAnnotation", AllowFillAnn);
        registryKey.SetValue("ModifyAnnotation", AllowModifyAnn);
        registryKey.SetValue("AllowModifyStructure", AllowModify);
        registryKey.SetValue("AllowPrinting", AllowPrint);
        registryKey.SetValue("AllowHiQualityPrinting", AllowHiPrint);
      }
      catch (Exception e)
      {
        // The form is already closing, so the message is the only sign that the settings were not
        // kept.
        MessageBox.Show("Failed to save to registry: " + e.Message);
      }
    }

    /// <summary>
    /// Sets Enabled on the security controls from cbProtect, like cbProtect_CheckedChanged, but it
    /// does not touch lblKeyLength.
    /// </summary>
    public void UpdateControlStates()
    {
      bool isProtect = cbProtect.Checked;
      comboKeyLength.Enabled = isProtect;
      cbMasterPassword.Enabled = isProtect;
      cbUserPassword.Enabled = isProtect;
      tbMasterPassword.Enabled = isProtect;
      tbUserPassword.Enabled = isProtect;
      cbAllowPrint.Enabled = isProtect;
      cbAllowHiPrint.Enabled = isProtect;
      cbAllowCopy.Enabled = isProtect;
      cbAllowModify.Enabled = isProtect;
      cbAllowModifyAnn.Enabled = isProtect;
      cbAllowFillAnn.Enabled = isProtect;
      cbAllowAssemble.Enabled = isProtect;
      cbAllowExtract.Enabled = isProtect;
      // These override the two earlier lines for the text boxes. With protection on but "Master
      // password" unticked, tbMasterPassword ends up disabled.
      tbMasterPassword.Enabled = isProtect && cbMasterPassword.Checked;
      tbUserPassword.Enabled = isProtect && cbUserPassword.Checked;
    }
    /// <summary>
    /// XORs each character of data with the key character at i modulo the key length, repeating the
    /// key. With key "ab" and data "xyz", the third character uses 'a' again. Applying it twice
    /// with the same key returns the original text. An empty key makes the modulo divide by zero as
    /// soon as data is non-empty.
    /// </summary>
    public string XorString(string key, string data)
    {
      char[] dataChars = data.ToCharArray();
      char[] keyChars = key.ToCharArray();
      char[] resultChars = new char[data.Length];
      for (int i = 0; i < dataChars.Length; i++)
        resultChars[i] = Convert.ToChar(dataChars[i] ^ keyChars[i % key.Length]);
      return new string(resultChars);
    }
    /// <summary>
    /// Computes the same result as XorString, character for character.
    /// </summary>
    public string XorStringCopy(string key, string data)
    {
      char[] dataChars = data.ToCharArray();
      char[] keyChars = key.ToCharArray();
      char[] resultChars = new char[data.Length];
      for (int i = 0; i < dataChars.Length; i++)
        resultChars[i] = Convert.ToChar(dataChars[i] ^ keyChars[i % key.Length]);
      return new string(resultChars);
    }

    /// <summary>
    /// Writes the protection flag, key length, both passwords, version, the six metadata fields and
    /// the eight permission flags onto the document.
    /// </summary>
    public void ApplyToDocument(ref PDFDocument pdfDocument)
    {
      pdfDocument.ProtectionEnabled = ProtectionEnabled;
      pdfDocument.ProtectionKeyLength = ProtectionKeyLength;
      // Both passwords are copied as typed, whether or not their checkboxes are ticked.
      pdfDocument.OwnerPassword = MasterPassword;
      pdfDocument.UserPassword = UserPassword;
      pdfDocument.Version = PDFVersion;

      pdfDocument.DocumentInfo.Author = Author;
      pdfDocument.DocumentInfo.Creator = Creator;
      pdfDocument.DocumentInfo.KeyWords = Keywords;
      pdfDocument.DocumentInfo.Producer = Producer;
      pdfDocument.DocumentInfo.Subject = Subject;
      pdfDocument.DocumentInfo.Title = Title;

      pdfDocument.ProtectionOptions_AllowAssemble = AllowAssemble;
      pdfDocument.ProtectionOptions_AllowCopy = AllowCopy;
      pdfDocument.ProtectionOptions_AllowExtractInfo = AllowExtract;
      pdfDocument.ProtectionOptions_AllowFillAnnotations = AllowFillAnn;
      pdfDocument.ProtectionOptions_AllowModifyAnnotationsAndFields = AllowModifyAnn;
      pdfDocument.ProtectionOptions_AllowModifyStructure = AllowModify;
      pdfDocument.ProtectionOptions_AllowPrint = AllowPrint;
      pdfDocument.ProtectionOptions_AllowPrintHiQuality = AllowHiPrint;
    }
    /// <summary>
    /// Blocks closing while protection is on and a ticked password option has empty text. With
    /// protection on, the user password ticked and filled, and the master password ticked but
    /// empty, the first check sets false and the second turns it true.
    /// </summary>
    private void btnContinue_Click(object sender, EventArgs e)
    {
      bool passwordMissing = false;
      if (cbProtect.Checked && cbUserPassword.Checked)
      {
        passwordMissing = tbUserPassword.Text == "";
      }
      // The OR keeps a missing user password from being cleared when the master password is
      // present.
      if (cbProtect.Checked && cbMasterPassword.Checked)
      {
        passwordMissing = (passwordMissing || tbMasterPassword.Text == "");
      }
      if (passwordMissing)
      {
        MessageBox.Show("Please enter password or uncheck User or Master passwords options to continue!", "Enter Password");
        // DialogResult stays None, so the dialog stays open: Continue has no DialogResult of its
        // own, and only the line below closes the dialog with OK.
        DialogResult = DialogResult.None;
        return;
      }
      DialogResult = DialogResult.OK;
    }
    /// <summary>
    /// Uses the same subkey as FormClosed, so what an OK close saves is what the next Load shows.
    /// </summary>
    private void PdfSettingsForm_Load(object sender, EventArgs e)
    {
      LoadSettings(@"Software\Bytescout\Form Filler\PDF");
    }
    /// <summary>
    /// Runs for every close, including Cancel and the title-bar close button; only an OK result
    /// saves.
    /// </summary>
    private void PdfSettingsForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      if (DialogResult == DialogResult.OK)
        SaveSettings(@"Software\Bytescout\Form Filler\PDF");
    }
    /// <summary>
    /// Mirrors cbProtect onto the key-length, password and permission controls. Unlike
    /// UpdateControlStates, it enables both password text boxes whenever protection is on, whatever
    /// their own checkboxes say.
    /// </summary>
    private void cbProtect_CheckedChanged(object sender, EventArgs e)
    {
      lblKeyLength.Enabled = cbProtect.Checked;
      comboKeyLength.Enabled = cbProtect.Checked;
      cbMasterPassword.Enabled = cbProtect.Checked;
      tbMasterPassword.Enabled = cbProtect.Checked;
      cbUserPassword.Enabled = cbProtect.Checked;
      tbUserPassword.Enabled = cbProtect.Checked;
      cbAllowAssemble.Enabled = cbProtect.Checked;
      cbAllowCopy.Enabled = cbProtect.Checked;
      cbAllowExtract.Enabled = cbProtect.Checked;
      cbAllowFillAnn.Enabled = cbProtect.Checked;
      cbAllowHiPrint.Enabled = cbProtect.Checked;
      cbAllowModify.Enabled = cbProtect.Checked;
      cbAllowModifyAnn.Enabled = cbProtect.Checked;
      cbAllowPrint.Enabled = cbProtect.Checked;
    }

    /// <summary>
    /// UTF-8 encodes the text, encrypts it with a key derived from password, and Base64-encodes the
    /// ciphertext for storage as a registry string. A 5-character ASCII password becomes 5 bytes,
    /// is padded to one 16-byte block, and becomes a 24-character Base64 string.
    /// </summary>
    public static string EncryptPassword(string data, string password)
    {
      if (data == null)
      {
        throw new ArgumentNullException("data");
      }
      if (password == null)
      {
        throw new ArgumentNullException("password");
      }
      // Empty text encodes to zero bytes, which EncryptBytes rejects with ArgumentNullException,
      // so an empty password is stored as empty text.
      if (data == "")
        return "";
      // ISO10126 padding fills with random bytes before the length byte, so saving the same
      // password twice usually gives different stored text, and both decrypt to the same value.
      return Convert.ToBase64String(EncryptBytes(Encoding.UTF8.GetBytes(data), password, PaddingMode.ISO10126));
    }
    /// <summary>
    /// Reverses EncryptPassword: Base64 to bytes, decrypt with the same password and padding mode,
    /// then UTF-8 decode.
    /// </summary>
    public static string DecryptPassword(string data, string password)
    {
      if (data == null)
      {
        throw new ArgumentNullException("data");
      }
      if (password == null)
      {
        throw new ArgumentNullException("password");
      }
      // Throws FormatException if the stored value is not valid Base64. An empty stored value is
      // an empty password, as EncryptPassword stores it.
      if (data == "")
        return "";
      return Encoding.UTF8.GetString(DecryptBytes(Convert.FromBase64String(data), password, PaddingMode.ISO10126));
    }
    /// <summary>
    /// Rijndael here uses its default 128-bit block. The input always gets at least one byte of
    /// padding, so 5 bytes encrypt to 16 and 16 bytes encrypt to 32.
    /// </summary>
    public static byte[] EncryptBytes(byte[] data, string password, PaddingMode paddingMode)
    {
      if (data == null || data.Length == 0)
      {
        throw new ArgumentNullException("data");
      }
      if (password == null)
      {
        throw new ArgumentNullException("password");
      }
      // Key and IV are derived from password and a fixed salt. The same password therefore gives
      // the same key and IV in DecryptBytes, as long as both call GetBytes in the same order.
      PasswordDeriveBytes passwordDeriveBytes = new PasswordDeriveBytes(password, Encoding.UTF8.GetBytes("Salt"));
      RijndaelManaged rijndaelManaged = new RijndaelManaged();
      rijndaelManaged.Padding = paddingMode;
      // The first 16 derived bytes become the key and the next 16 become the IV. Swapping these
      // calls here but not in DecryptBytes would give data that cannot be decrypted.
      ICryptoTransform transform = rijndaelManaged.CreateEncryptor(passwordDeriveBytes.GetBytes(16), passwordDeriveBytes.GetBytes(16));
      byte[] result;
      using (MemoryStream memoryStream = new MemoryStream())
      {
        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write))
        {
          cryptoStream.Write(data, 0, data.Length);
          // Writes the final padded block to the memory stream, so the array read next holds the
          // whole ciphertext.
          cryptoStream.FlushFinalBlock();
          result = memoryStream.ToArray();
        }
      }
      return result;
    }
    /// <summary>
    /// Derives the key and IV exactly as EncryptBytes does, then reads the plaintext back through a
    /// CryptoStream over the ciphertext.
    /// </summary>
    public static byte[] DecryptBytes(byte[] data, string password, PaddingMode paddingMode)
    {
      if (data == null || data.Length == 0)
      {
        throw new ArgumentNullException("data");
      }
      if (password == null)
      {
        throw new ArgumentNullException("password");
      }
      PasswordDeriveBytes passwordDeriveBytes = new PasswordDeriveBytes(password, Encoding.UTF8.GetBytes("Salt"));
      RijndaelManaged rijndaelManaged = new RijndaelManaged();
      rijndaelManaged.Padding = paddingMode;
      ICryptoTransform transform = rijndaelManaged.CreateDecryptor(passwordDeriveBytes.GetBytes(16), passwordDeriveBytes.GetBytes(16));
      byte[] result;
      using (MemoryStream memoryStream = new MemoryStream(data))
      {
        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Read))
        {
          // The plaintext is shorter than the ciphertext because padding is removed, so a buffer
          // the size of data is large enough.
          byte[] buffer = new byte[data.Length];
          int count = cryptoStream.Read(buffer, 0, buffer.Length);
          // Trims the buffer to the byte count returned by the single Read. For 16 bytes of
          // ciphertext holding a 5-byte password, count is 5 and a 5-byte array is returned.
          if (count < buffer.Length)
          {
            byte[] trimmed = new byte[count];
            Buffer.BlockCopy(buffer, 0, trimmed, 0, count);
            return trimmed;
          }
          result = buffer;
        }
      }
      return result;
    }
  }
}
