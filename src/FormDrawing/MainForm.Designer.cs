namespace FormDrawing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Windows.Forms;

    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblFilled = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblModified = new System.Windows.Forms.ToolStripStatusLabel();
            this.scrollablePanel1 = new System.Windows.Forms.Panel();
            this.contextMenuItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.changeFontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeFontColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showFrameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblNoProjectOpen = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.openProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.saveAsPDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsPDFFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsPictureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.scanImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.acquireToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectSourceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printWithoutBackgroundFormToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.formatToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.setFontMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fitToWidthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fitToHeightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fitPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fitToPageWhilePrintingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printWithoutBackgroundFormToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autocreateTextFieldsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.autorotateToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateClockwizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateCounterClockwizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enterDegreesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.clearPictureNoiseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.newBlackwhiteAlgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.pDFSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolVisitWebSite = new System.Windows.Forms.ToolStripMenuItem();
            this.purchaseNowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolbtnOpen = new System.Windows.Forms.ToolStripButton();
            this.toolbtnSave = new System.Windows.Forms.ToolStripButton();
            this.toolbtnInsertImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbtnPrintPreview = new System.Windows.Forms.ToolStripButton();
            this.toolbtnPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbtnCut = new System.Windows.Forms.ToolStripButton();
            this.toolbtnCopy = new System.Windows.Forms.ToolStripButton();
            this.toolbtnPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbtnAutofill = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolTopHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripFillTool = new System.Windows.Forms.ToolStrip();
            this.toolbtnSelect = new System.Windows.Forms.ToolStripButton();
            this.toolbtnInsertText = new System.Windows.Forms.ToolStripButton();
            this.checkboxTool = new System.Windows.Forms.ToolStripButton();
            this.btnInsertPicture = new System.Windows.Forms.ToolStripButton();
            this.toolbtnRemove = new System.Windows.Forms.ToolStripButton();
            this.toolbtnFontSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.comboFonts = new System.Windows.Forms.ToolStripComboBox();
            this.comboFontSize = new System.Windows.Forms.ToolStripComboBox();
            this.toolbtnBold = new System.Windows.Forms.ToolStripButton();
            this.toolbtnItalic = new System.Windows.Forms.ToolStripButton();
            this.toolbtnUnderline = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolbtnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolbtnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toollabelZoom = new System.Windows.Forms.ToolStripLabel();
            this.comboZoom = new System.Windows.Forms.ToolStripComboBox();
            this.toolbtnPan = new System.Windows.Forms.ToolStripButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openProjectDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
            this.backgroundWorker4 = new System.ComponentModel.BackgroundWorker();
            this.saveFileDialog3 = new System.Windows.Forms.SaveFileDialog();
            this.drawArea1 = new FormDrawing.DrawArea();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.scrollablePanel1.SuspendLayout();
            this.contextMenuItems.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStripFillTool.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Projects And Images|*.bff;*.png;*.bmp;*.jpg;*.tif;*.tiff;*.gif|All files (*.*)|*.*" +
                "";
            this.openFileDialog1.FilterIndex = 3;
            this.openFileDialog1.Title = "Please, select image file ...";
            // 
            // printDocument1
            // 
            this.printDocument1.OriginAtMargins = true;
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.Document = this.printDocument1;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.UseAntiAlias = true;
            this.printPreviewDialog1.Visible = false;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // backgroundWorker3
            // 
            this.backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker3_DoWork);
            this.backgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker3_RunWorkerCompleted);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.scrollablePanel1);
            this.toolStripContainer1.ContentPanel.Padding = new System.Windows.Forms.Padding(10);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(872, 359);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(872, 480);
            this.toolStripContainer1.TabIndex = 2;
            this.toolStripContainer1.TabStop = false;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripFillTool);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip2);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblFilled,
            this.toolStripProgressBar1,
            this.toolStripStatusLabel2,
            this.lblModified});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(872, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblFilled
            // 
            this.lblFilled.ImageTransparentColor = System.Drawing.Color.White;
            this.lblFilled.Name = "toolStripStatusLabel1";
            this.lblFilled.Size = new System.Drawing.Size(92, 17);
            this.lblFilled.Text = "Program is ready.";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar1.Visible = false;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.AutoSize = false;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(686, 17);
            this.toolStripStatusLabel2.Spring = true;
            // 
            // lblModified
            // 
            this.lblModified.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
            this.lblModified.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.lblModified.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblModified.Name = "lblModified";
            this.lblModified.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.lblModified.Size = new System.Drawing.Size(79, 17);
            this.lblModified.Text = "Modified";
            // 
            // scrollablePanel1
            // 
            this.scrollablePanel1.AutoScroll = true;
            this.scrollablePanel1.AutoScrollMargin = new System.Drawing.Size(20, 20);
            this.scrollablePanel1.AutoSize = true;
            this.scrollablePanel1.BackColor = System.Drawing.Color.Silver;
            this.scrollablePanel1.Controls.Add(this.drawArea1);
            this.scrollablePanel1.Controls.Add(this.lblNoProjectOpen);
            this.scrollablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollablePanel1.Location = new System.Drawing.Point(10, 10);
            this.scrollablePanel1.Name = "panel1";
            this.scrollablePanel1.Size = new System.Drawing.Size(852, 339);
            this.scrollablePanel1.TabIndex = 1;
            // 
            // contextMenuItems
            // 
            this.contextMenuItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeFontToolStripMenuItem,
            this.changeFontColorToolStripMenuItem,
            this.showFrameToolStripMenuItem,
            this.toolStripMenuItem5,
            this.removeToolStripMenuItem});
            this.contextMenuItems.Name = "contextMenuItems";
            this.contextMenuItems.Size = new System.Drawing.Size(177, 98);
            this.contextMenuItems.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuItems_Opening);
            // 
            // changeFontToolStripMenuItem
            // 
            this.changeFontToolStripMenuItem.Name = "changeFontToolStripMenuItem";
            this.changeFontToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.changeFontToolStripMenuItem.Text = "Change Font...";
            this.changeFontToolStripMenuItem.Click += new System.EventHandler(this.changeFontToolStripMenuItem_Click);
            // 
            // changeFontColorToolStripMenuItem
            // 
            this.changeFontColorToolStripMenuItem.Name = "changeFontColorToolStripMenuItem";
            this.changeFontColorToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.changeFontColorToolStripMenuItem.Text = "Change Font Color...";
            this.changeFontColorToolStripMenuItem.Click += new System.EventHandler(this.changeFontColorToolStripMenuItem_Click);
            // 
            // showFrameToolStripMenuItem
            // 
            this.showFrameToolStripMenuItem.CheckOnClick = true;
            this.showFrameToolStripMenuItem.Name = "showFrameToolStripMenuItem";
            this.showFrameToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.showFrameToolStripMenuItem.Text = "Show Frame";
            this.showFrameToolStripMenuItem.Click += new System.EventHandler(this.showFrameToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(173, 6);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // lblNoProjectOpen
            // 
            this.lblNoProjectOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNoProjectOpen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNoProjectOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNoProjectOpen.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblNoProjectOpen.Location = new System.Drawing.Point(0, 0);
            this.lblNoProjectOpen.Name = "lblNoProjectOpen";
            this.lblNoProjectOpen.Size = new System.Drawing.Size(852, 339);
            this.lblNoProjectOpen.TabIndex = 1;
            this.lblNoProjectOpen.Text = "click here to open image or document to fill";
            this.lblNoProjectOpen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNoProjectOpen.Click += new System.EventHandler(this.lblNoProjectOpen_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.insertToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(872, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripMenuItem7,
            this.openProjectToolStripMenuItem,
            this.saveProjectToolStripMenuItem,
            this.toolStripMenuItem8,
            this.saveAsPDFToolStripMenuItem,
            this.saveAsPDFFileToolStripMenuItem,
            this.saveAsPictureToolStripMenuItem,
            this.toolStripMenuItem3,
            this.scanImageToolStripMenuItem,
            this.toolStripMenuItem2,
            this.printToolStripMenuItem,
            this.printSetupToolStripMenuItem,
            this.printWithoutBackgroundFormToolStripMenuItem,
            this.printToolStripMenuItem1,
            this.printPreviewToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.openToolStripMenuItem.Text = "Open ...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(220, 6);
            // 
            // openProjectToolStripMenuItem
            // 
            this.openProjectToolStripMenuItem.Name = "openProjectToolStripMenuItem";
            this.openProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openProjectToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.openProjectToolStripMenuItem.Text = "Open Project";
            this.openProjectToolStripMenuItem.Click += new System.EventHandler(this.openProjectToolStripMenuItem_Click);
            // 
            // saveProjectToolStripMenuItem
            // 
            this.saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
            this.saveProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveProjectToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.saveProjectToolStripMenuItem.Text = "Save Project";
            this.saveProjectToolStripMenuItem.Click += new System.EventHandler(this.saveProjectToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(220, 6);
            // 
            // saveAsPDFToolStripMenuItem
            // 
            this.saveAsPDFToolStripMenuItem.Enabled = false;
            this.saveAsPDFToolStripMenuItem.Name = "saveAsPDFToolStripMenuItem";
            this.saveAsPDFToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.saveAsPDFToolStripMenuItem.Text = "Save As PDF...";
            this.saveAsPDFToolStripMenuItem.Click += new System.EventHandler(this.saveAsPDFToolStripMenuItem_Click);
            // 
            // saveAsPDFFileToolStripMenuItem
            // 
            this.saveAsPDFFileToolStripMenuItem.Enabled = false;
            this.saveAsPDFFileToolStripMenuItem.Name = "saveAsPDFFileToolStripMenuItem";
            this.saveAsPDFFileToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.saveAsPDFFileToolStripMenuItem.Text = "Save As PDF Form...";
            this.saveAsPDFFileToolStripMenuItem.Click += new System.EventHandler(this.saveAsPDFFileToolStripMenuItem_Click);
            // 
            // saveAsPictureToolStripMenuItem
            // 
            this.saveAsPictureToolStripMenuItem.Name = "saveAsPictureToolStripMenuItem";
            this.saveAsPictureToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.saveAsPictureToolStripMenuItem.Text = "Save as Picture";
            this.saveAsPictureToolStripMenuItem.Click += new System.EventHandler(this.saveAsPictureToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(220, 6);
            // 
            // scanImageToolStripMenuItem
            // 
            this.scanImageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.acquireToolStripMenuItem,
            this.selectSourceToolStripMenuItem});
            this.scanImageToolStripMenuItem.Name = "scanImageToolStripMenuItem";
            this.scanImageToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.scanImageToolStripMenuItem.Text = "Scan Image ...";
            // 
            // acquireToolStripMenuItem
            // 
            this.acquireToolStripMenuItem.Name = "acquireToolStripMenuItem";
            this.acquireToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.acquireToolStripMenuItem.Text = "Acquire ...";
            this.acquireToolStripMenuItem.Click += new System.EventHandler(this.acquireToolStripMenuItem_Click);
            // 
            // selectSourceToolStripMenuItem
            // 
            this.selectSourceToolStripMenuItem.Name = "selectSourceToolStripMenuItem";
            this.selectSourceToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.selectSourceToolStripMenuItem.Text = "Select source ...";
            this.selectSourceToolStripMenuItem.Click += new System.EventHandler(this.selectSourceToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(220, 6);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Enabled = false;
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.printToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.printToolStripMenuItem.Text = "Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // printSetupToolStripMenuItem
            // 
            this.printSetupToolStripMenuItem.Name = "printSetupToolStripMenuItem";
            this.printSetupToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.printSetupToolStripMenuItem.Text = "Print Setup ...";
            this.printSetupToolStripMenuItem.Click += new System.EventHandler(this.printSetupToolStripMenuItem_Click);
            // 
            // printWithoutBackgroundFormToolStripMenuItem
            // 
            this.printWithoutBackgroundFormToolStripMenuItem.Name = "printWithoutBackgroundToolStripMenuItem";
            this.printWithoutBackgroundFormToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.printWithoutBackgroundFormToolStripMenuItem.Text = "Print Without Background Form";
            this.printWithoutBackgroundFormToolStripMenuItem.Click += new System.EventHandler(this.printWithoutBackgroundFormToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem1
            // 
            this.printToolStripMenuItem1.Name = "printToolStripMenuItem1";
            this.printToolStripMenuItem1.Size = new System.Drawing.Size(223, 22);
            this.printToolStripMenuItem1.Text = "Print (Fit to Page)";
            this.printToolStripMenuItem1.Click += new System.EventHandler(this.printToolStripMenuItem1_Click);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Enabled = false;
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.printPreviewToolStripMenuItem.Text = "Print Preview";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(220, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripMenuItem9,
            this.formatToolStripMenuItem1,
            this.toolStripMenuItem4,
            this.deleteToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Enabled = false;
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Enabled = false;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Enabled = false;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(149, 6);
            // 
            // formatToolStripMenuItem1
            // 
            this.formatToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setFontMenuItem});
            this.formatToolStripMenuItem1.Enabled = false;
            this.formatToolStripMenuItem1.Name = "formatToolStripMenuItem1";
            this.formatToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.formatToolStripMenuItem1.Text = "Format";
            // 
            // setFontMenuItem
            // 
            this.setFontMenuItem.Name = "setFontMenuItem";
            this.setFontMenuItem.Size = new System.Drawing.Size(113, 22);
            this.setFontMenuItem.Text = "Set font";
            this.setFontMenuItem.Click += new System.EventHandler(this.setFontMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(149, 6);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Enabled = false;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete)));
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pictureFromFileToolStripMenuItem});
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.insertToolStripMenuItem.Text = "Insert";
            // 
            // pictureFromFileToolStripMenuItem
            // 
            this.pictureFromFileToolStripMenuItem.Name = "pictureFromFileToolStripMenuItem";
            this.pictureFromFileToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.pictureFromFileToolStripMenuItem.Text = "Picture From File...";
            this.pictureFromFileToolStripMenuItem.Click += new System.EventHandler(this.pictureFromFileToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fitToWidthToolStripMenuItem,
            this.fitToHeightToolStripMenuItem,
            this.fitPageToolStripMenuItem,
            this.toolStripMenuItem6,
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // fitToWidthToolStripMenuItem
            // 
            this.fitToWidthToolStripMenuItem.Enabled = false;
            this.fitToWidthToolStripMenuItem.Name = "fitToWidthToolStripMenuItem";
            this.fitToWidthToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.fitToWidthToolStripMenuItem.Text = "Fit To Width";
            this.fitToWidthToolStripMenuItem.Click += new System.EventHandler(this.fitToWidthToolStripMenuItem_Click);
            // 
            // fitToHeightToolStripMenuItem
            // 
            this.fitToHeightToolStripMenuItem.Enabled = false;
            this.fitToHeightToolStripMenuItem.Name = "fitToHeightToolStripMenuItem";
            this.fitToHeightToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.fitToHeightToolStripMenuItem.Text = "Fit To Height";
            this.fitToHeightToolStripMenuItem.Click += new System.EventHandler(this.fitToHeightToolStripMenuItem_Click);
            // 
            // fitPageToolStripMenuItem
            // 
            this.fitPageToolStripMenuItem.Enabled = false;
            this.fitPageToolStripMenuItem.Name = "fitPageToolStripMenuItem";
            this.fitPageToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.fitPageToolStripMenuItem.Text = "Fit Page";
            this.fitPageToolStripMenuItem.Click += new System.EventHandler(this.fitPageToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(132, 6);
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.Enabled = false;
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.zoomInToolStripMenuItem.Text = "Zoom In";
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.Enabled = false;
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.zoomOutToolStripMenuItem.Text = "Zoom Out";
            this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fitToPageWhilePrintingToolStripMenuItem,
            this.printWithoutBackgroundFormToolStripMenuItem1});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.Visible = false;
            // 
            // fitToPageWhilePrintingToolStripMenuItem
            // 
            this.fitToPageWhilePrintingToolStripMenuItem.Name = "fitToPageWhilePrintingToolStripMenuItem";
            this.fitToPageWhilePrintingToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.fitToPageWhilePrintingToolStripMenuItem.Text = "Fit To Page While Printing";
            this.fitToPageWhilePrintingToolStripMenuItem.Click += new System.EventHandler(this.fitToPageWhilePrintingToolStripMenuItem_Click);
            // 
            // printWithoutBackgroundFormToolStripMenuItem1
            // 
            this.printWithoutBackgroundFormToolStripMenuItem1.Name = "printWithoutBackgroundFormToolStripMenuItem";
            this.printWithoutBackgroundFormToolStripMenuItem1.Size = new System.Drawing.Size(219, 22);
            this.printWithoutBackgroundFormToolStripMenuItem1.Text = "Print without background form";
            this.printWithoutBackgroundFormToolStripMenuItem1.Visible = false;
            this.printWithoutBackgroundFormToolStripMenuItem1.Click += new System.EventHandler(this.printWithoutBackgroundFormToolStripMenuItem1_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autocreateTextFieldsToolStripMenuItem,
            this.toolStripSeparator6,
            this.autorotateToolStripMenuItem1,
            this.rotateToolStripMenuItem,
            this.toolStripSeparator8,
            this.clearPictureNoiseToolStripMenuItem,
            this.toolStripSeparator7,
            this.newBlackwhiteAlgToolStripMenuItem,
            this.toolStripMenuItem11,
            this.pDFSToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // autocreateTextFieldsToolStripMenuItem
            // 
            this.autocreateTextFieldsToolStripMenuItem.Enabled = false;
            this.autocreateTextFieldsToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.autocreateTextFieldsToolStripMenuItem.Name = "autocreateTextFieldsToolStripMenuItem";
            this.autocreateTextFieldsToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.autocreateTextFieldsToolStripMenuItem.Text = "Auto-Detect Fields To Fill";
            this.autocreateTextFieldsToolStripMenuItem.Click += new System.EventHandler(this.autocreateTextFieldsToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(234, 6);
            // 
            // autorotateToolStripMenuItem1
            // 
            this.autorotateToolStripMenuItem1.Enabled = false;
            this.autorotateToolStripMenuItem1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.autorotateToolStripMenuItem1.Name = "autorotateToolStripMenuItem1";
            this.autorotateToolStripMenuItem1.Size = new System.Drawing.Size(237, 22);
            this.autorotateToolStripMenuItem1.Text = "Auto-Rotate";
            this.autorotateToolStripMenuItem1.Click += new System.EventHandler(this.autorotateToolStripMenuItem1_Click);
            // 
            // rotateToolStripMenuItem
            // 
            this.rotateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rotateClockwizeToolStripMenuItem,
            this.rotateCounterClockwizeToolStripMenuItem,
            this.enterDegreesToolStripMenuItem});
            this.rotateToolStripMenuItem.Enabled = false;
            this.rotateToolStripMenuItem.Name = "rotateToolStripMenuItem";
            this.rotateToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.rotateToolStripMenuItem.Text = "Rotate";
            // 
            // rotateClockwizeToolStripMenuItem
            // 
            this.rotateClockwizeToolStripMenuItem.Name = "rotateClockwizeToolStripMenuItem";
            this.rotateClockwizeToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.rotateClockwizeToolStripMenuItem.Text = "Rotate Clockwise";
            this.rotateClockwizeToolStripMenuItem.Click += new System.EventHandler(this.rotateClockwizeToolStripMenuItem_Click);
            // 
            // rotateCounterClockwizeToolStripMenuItem
            // 
            this.rotateCounterClockwizeToolStripMenuItem.Name = "rotateCounterClockwizeToolStripMenuItem";
            this.rotateCounterClockwizeToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.rotateCounterClockwizeToolStripMenuItem.Text = "Rotate Counter Clockwize";
            this.rotateCounterClockwizeToolStripMenuItem.Click += new System.EventHandler(this.rotateCounterClockwizeToolStripMenuItem_Click);
            // 
            // enterDegreesToolStripMenuItem
            // 
            this.enterDegreesToolStripMenuItem.Name = "enterDegreesToolStripMenuItem";
            this.enterDegreesToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.enterDegreesToolStripMenuItem.Text = "Custom Rotation....";
            this.enterDegreesToolStripMenuItem.Click += new System.EventHandler(this.enterDegreesToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(234, 6);
            // 
            // clearPictureNoiseToolStripMenuItem
            // 
            this.clearPictureNoiseToolStripMenuItem.Enabled = false;
            this.clearPictureNoiseToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.clearPictureNoiseToolStripMenuItem.Name = "clearPictureNoiseToolStripMenuItem";
            this.clearPictureNoiseToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.clearPictureNoiseToolStripMenuItem.Text = "Auto-Remove Noise";
            this.clearPictureNoiseToolStripMenuItem.Click += new System.EventHandler(this.clearPictureNoiseToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(234, 6);
            // 
            // newBlackwhiteAlgToolStripMenuItem
            // 
            this.newBlackwhiteAlgToolStripMenuItem.Enabled = false;
            this.newBlackwhiteAlgToolStripMenuItem.Name = "newBlackwhiteAlgToolStripMenuItem";
            this.newBlackwhiteAlgToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.newBlackwhiteAlgToolStripMenuItem.Text = "Convert to Black And White colors";
            this.newBlackwhiteAlgToolStripMenuItem.Click += new System.EventHandler(this.newBlackwhiteAlgToolStripMenuItem_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(234, 6);
            // 
            // pDFSToolStripMenuItem
            // 
            this.pDFSToolStripMenuItem.Name = "pDFSToolStripMenuItem";
            this.pDFSToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.pDFSToolStripMenuItem.Text = "PDF Settings ...";
            this.pDFSToolStripMenuItem.Click += new System.EventHandler(this.pDFSToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolVisitWebSite,
            this.purchaseNowToolStripMenuItem,
            this.toolStripSeparator9,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // helpToolVisitWebSite
            // 
            this.helpToolVisitWebSite.Name = "toolStripMenuItem10";
            this.helpToolVisitWebSite.Size = new System.Drawing.Size(154, 22);
            this.helpToolVisitWebSite.Text = "Visit Web-Page..";
            this.helpToolVisitWebSite.Click += new System.EventHandler(this.helpToolVisitWebSite_Click);
            // 
            // purchaseNowToolStripMenuItem
            // 
            this.purchaseNowToolStripMenuItem.Name = "purchaseNowToolStripMenuItem";
            this.purchaseNowToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.purchaseNowToolStripMenuItem.Text = "Purchase Now";
            this.purchaseNowToolStripMenuItem.Visible = false;
            this.purchaseNowToolStripMenuItem.Click += new System.EventHandler(this.purchaseNowToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(151, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbtnOpen,
            this.toolbtnSave,
            this.toolbtnInsertImage,
            this.toolStripSeparator3,
            this.toolbtnPrintPreview,
            this.toolbtnPrint,
            this.toolStripSeparator2,
            this.toolbtnCut,
            this.toolbtnCopy,
            this.toolbtnPaste,
            this.toolStripSeparator1,
            this.toolbtnAutofill,
            this.toolStripSeparator10,
            this.helpToolTopHelp});
            this.toolStrip1.Location = new System.Drawing.Point(3, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(567, 25);
            this.toolStrip1.TabIndex = 2;
            // 
            // toolbtnOpen
            // 
            this.toolbtnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnOpen.Image")));
            this.toolbtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnOpen.Name = "toolbtnOpen";
            this.toolbtnOpen.Size = new System.Drawing.Size(23, 22);
            this.toolbtnOpen.Text = "&Open";
            this.toolbtnOpen.ToolTipText = "Open project";
            this.toolbtnOpen.Click += new System.EventHandler(this.toolbtnOpen_Click);
            // 
            // toolbtnSave
            // 
            this.toolbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnSave.Enabled = false;
            this.toolbtnSave.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnSave.Image")));
            this.toolbtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnSave.Name = "toolbtnSave";
            this.toolbtnSave.Size = new System.Drawing.Size(23, 22);
            this.toolbtnSave.Text = "&Save";
            this.toolbtnSave.ToolTipText = "Save project";
            this.toolbtnSave.Click += new System.EventHandler(this.toolbtnSave_Click);
            // 
            // toolbtnInsertImage
            // 
            this.toolbtnInsertImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnInsertImage.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnInsertImage.Image")));
            this.toolbtnInsertImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnInsertImage.Name = "toolbtnInsertImage";
            this.toolbtnInsertImage.Size = new System.Drawing.Size(23, 22);
            this.toolbtnInsertImage.Text = "toolbtnInsertImage";
            this.toolbtnInsertImage.ToolTipText = "Insert image";
            this.toolbtnInsertImage.Visible = false;
            this.toolbtnInsertImage.Click += new System.EventHandler(this.toolbtnInsertImage_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolbtnPrintPreview
            // 
            this.toolbtnPrintPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnPrintPreview.Enabled = false;
            this.toolbtnPrintPreview.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnPrintPreview.Image")));
            this.toolbtnPrintPreview.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolbtnPrintPreview.Name = "toolbtnPrintPreview";
            this.toolbtnPrintPreview.Size = new System.Drawing.Size(23, 22);
            this.toolbtnPrintPreview.Text = "Print preview";
            this.toolbtnPrintPreview.Click += new System.EventHandler(this.toolbtnPrintPreview_Click);
            // 
            // toolbtnPrint
            // 
            this.toolbtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnPrint.Enabled = false;
            this.toolbtnPrint.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnPrint.Image")));
            this.toolbtnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnPrint.Name = "toolbtnPrint";
            this.toolbtnPrint.Size = new System.Drawing.Size(23, 22);
            this.toolbtnPrint.Text = "&Print";
            this.toolbtnPrint.Click += new System.EventHandler(this.toolbtnPrint_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolbtnCut
            // 
            this.toolbtnCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnCut.Enabled = false;
            this.toolbtnCut.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnCut.Image")));
            this.toolbtnCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnCut.Name = "toolbtnCut";
            this.toolbtnCut.Size = new System.Drawing.Size(23, 22);
            this.toolbtnCut.Text = "C&ut";
            this.toolbtnCut.Click += new System.EventHandler(this.toolbtnCut_Click);
            // 
            // toolbtnCopy
            // 
            this.toolbtnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnCopy.Enabled = false;
            this.toolbtnCopy.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnCopy.Image")));
            this.toolbtnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnCopy.Name = "toolbtnCopy";
            this.toolbtnCopy.Size = new System.Drawing.Size(23, 22);
            this.toolbtnCopy.Text = "&Copy";
            this.toolbtnCopy.Click += new System.EventHandler(this.toolbtnCopy_Click);
            // 
            // toolbtnPaste
            // 
            this.toolbtnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnPaste.Enabled = false;
            this.toolbtnPaste.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnPaste.Image")));
            this.toolbtnPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnPaste.Name = "toolbtnPaste";
            this.toolbtnPaste.Size = new System.Drawing.Size(23, 22);
            this.toolbtnPaste.Text = "&Paste";
            this.toolbtnPaste.Click += new System.EventHandler(this.toolbtnPaste_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolbtnAutofill
            // 
            this.toolbtnAutofill.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbtnAutofill.Enabled = false;
            this.toolbtnAutofill.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolbtnAutofill.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnAutofill.Image")));
            this.toolbtnAutofill.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnAutofill.Name = "toolbtnAutofill";
            this.toolbtnAutofill.Size = new System.Drawing.Size(114, 22);
            this.toolbtnAutofill.Text = "AutoFind Fields To Fill";
            this.toolbtnAutofill.Click += new System.EventHandler(this.toolbtnAutofill_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // helpToolTopHelp
            // 
            this.helpToolTopHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.helpToolTopHelp.Image = ((System.Drawing.Image)(resources.GetObject("helpToolVisitWebSite.Image")));
            this.helpToolTopHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolTopHelp.Name = "helpToolVisitWebSite";
            this.helpToolTopHelp.Size = new System.Drawing.Size(202, 22);
            this.helpToolTopHelp.Text = "VISIT OUR WEB-SITE FOR MORE";
            this.helpToolTopHelp.Click += new System.EventHandler(this.helpToolVisitWebSite_Click);
            // 
            // toolStripFillTool
            // 
            this.toolStripFillTool.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripFillTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbtnSelect,
            this.toolbtnInsertText,
            this.checkboxTool,
            this.btnInsertPicture,
            this.toolbtnRemove,
            this.toolbtnFontSelect,
            this.toolStripSeparator4,
            this.comboFonts,
            this.comboFontSize,
            this.toolbtnBold,
            this.toolbtnItalic,
            this.toolbtnUnderline});
            this.toolStripFillTool.Location = new System.Drawing.Point(3, 49);
            this.toolStripFillTool.Name = "toolStripFillTool";
            this.toolStripFillTool.Size = new System.Drawing.Size(565, 25);
            this.toolStripFillTool.TabIndex = 3;
            // 
            // toolbtnSelect
            // 
            this.toolbtnSelect.CheckOnClick = true;
            this.toolbtnSelect.Enabled = false;
            this.toolbtnSelect.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnSelect.Image")));
            this.toolbtnSelect.ImageTransparentColor = System.Drawing.Color.White;
            this.toolbtnSelect.Name = "toolbtnSelect";
            this.toolbtnSelect.Size = new System.Drawing.Size(56, 22);
            this.toolbtnSelect.Text = "Select";
            this.toolbtnSelect.Visible = false;
            this.toolbtnSelect.Click += new System.EventHandler(this.toolbtnSelect_Click);
            // 
            // toolbtnInsertText
            // 
            this.toolbtnInsertText.CheckOnClick = true;
            this.toolbtnInsertText.Enabled = false;
            this.toolbtnInsertText.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnInsertText.Image")));
            this.toolbtnInsertText.ImageTransparentColor = System.Drawing.Color.White;
            this.toolbtnInsertText.Name = "toolbtnInsertText";
            this.toolbtnInsertText.Size = new System.Drawing.Size(71, 22);
            this.toolbtnInsertText.Text = "Add Field";
            this.toolbtnInsertText.ToolTipText = "Insert text";
            this.toolbtnInsertText.Visible = false;
            this.toolbtnInsertText.CheckedChanged += new System.EventHandler(this.toolbtnInsertText_CheckedChanged);
            this.toolbtnInsertText.Click += new System.EventHandler(this.toolbtnInsertText_Click);
            // 
            // checkboxTool
            // 
            this.checkboxTool.CheckOnClick = true;
            this.checkboxTool.Enabled = false;
            this.checkboxTool.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnAddCheckmark.Image")));
            this.checkboxTool.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.checkboxTool.Name = "toolbtnAddCheckmark";
            this.checkboxTool.Size = new System.Drawing.Size(101, 22);
            this.checkboxTool.Text = "Add Checkmark";
            this.checkboxTool.CheckedChanged += new System.EventHandler(this.checkboxTool_CheckedChanged);
            this.checkboxTool.Click += new System.EventHandler(this.checkboxTool_Click);
            // 
            // btnInsertPicture
            // 
            this.btnInsertPicture.Enabled = false;
            this.btnInsertPicture.Image = ((System.Drawing.Image)(resources.GetObject("btnInsertPicture.Image")));
            this.btnInsertPicture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInsertPicture.Name = "btnInsertPicture";
            this.btnInsertPicture.Size = new System.Drawing.Size(92, 22);
            this.btnInsertPicture.Text = "Insert Picture";
            this.btnInsertPicture.ToolTipText = "Insert Picture from file ...";
            this.btnInsertPicture.Click += new System.EventHandler(this.pictureFromFileToolStripMenuItem_Click);
            // 
            // toolbtnRemove
            // 
            this.toolbtnRemove.Enabled = false;
            this.toolbtnRemove.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnRemove.Image")));
            this.toolbtnRemove.ImageTransparentColor = System.Drawing.Color.Black;
            this.toolbtnRemove.Name = "toolbtnRemove";
            this.toolbtnRemove.Size = new System.Drawing.Size(66, 22);
            this.toolbtnRemove.Text = "Remove";
            this.toolbtnRemove.Click += new System.EventHandler(this.toolbtnRemove_Click);
            // 
            // toolbtnFontSelect
            // 
            this.toolbtnFontSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbtnFontSelect.Enabled = false;
            this.toolbtnFontSelect.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnFontSelect.Image")));
            this.toolbtnFontSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnFontSelect.Name = "toolbtnFontSelect";
            this.toolbtnFontSelect.Size = new System.Drawing.Size(33, 22);
            this.toolbtnFontSelect.Text = "Font";
            this.toolbtnFontSelect.Visible = false;
            this.toolbtnFontSelect.Click += new System.EventHandler(this.toolbtnFontSelect_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // comboFonts
            // 
            this.comboFonts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFonts.Enabled = false;
            this.comboFonts.Name = "comboFonts";
            this.comboFonts.Size = new System.Drawing.Size(140, 25);
            this.comboFonts.SelectedIndexChanged += new System.EventHandler(this.comboFonts_SelectedIndexChanged);
            this.comboFonts.TextChanged += new System.EventHandler(this.comboFonts_TextChanged);
            // 
            // comboFontSize
            // 
            this.comboFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFontSize.Enabled = false;
            this.comboFontSize.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "32",
            "36",
            "48",
            "56",
            "64",
            "72"});
            this.comboFontSize.Name = "comboFontSize";
            this.comboFontSize.Size = new System.Drawing.Size(75, 25);
            this.comboFontSize.SelectedIndexChanged += new System.EventHandler(this.comboFontSize_SelectedIndexChanged);
            this.comboFontSize.TextChanged += new System.EventHandler(this.comboFontSize_TextChanged);
            // 
            // toolbtnBold
            // 
            this.toolbtnBold.CheckOnClick = true;
            this.toolbtnBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnBold.Enabled = false;
            this.toolbtnBold.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnBold.Image")));
            this.toolbtnBold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnBold.Name = "toolbtnBold";
            this.toolbtnBold.Size = new System.Drawing.Size(23, 22);
            this.toolbtnBold.Text = "toolStripButton1";
            this.toolbtnBold.Click += new System.EventHandler(this.toolbtnBold_Click);
            // 
            // toolbtnItalic
            // 
            this.toolbtnItalic.CheckOnClick = true;
            this.toolbtnItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnItalic.Enabled = false;
            this.toolbtnItalic.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnItalic.Image")));
            this.toolbtnItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnItalic.Name = "toolbtnItalic";
            this.toolbtnItalic.Size = new System.Drawing.Size(23, 22);
            this.toolbtnItalic.Text = "toolStripButton2";
            this.toolbtnItalic.Click += new System.EventHandler(this.toolbtnItalic_Click);
            // 
            // toolbtnUnderline
            // 
            this.toolbtnUnderline.CheckOnClick = true;
            this.toolbtnUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnUnderline.Enabled = false;
            this.toolbtnUnderline.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnUnderline.Image")));
            this.toolbtnUnderline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnUnderline.Name = "toolbtnUnderline";
            this.toolbtnUnderline.Size = new System.Drawing.Size(23, 22);
            this.toolbtnUnderline.Text = "toolStripButton3";
            this.toolbtnUnderline.Click += new System.EventHandler(this.toolbtnUnderline_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbtnZoomIn,
            this.toolbtnZoomOut,
            this.toollabelZoom,
            this.comboZoom,
            this.toolbtnPan});
            this.toolStrip2.Location = new System.Drawing.Point(3, 74);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(314, 25);
            this.toolStrip2.TabIndex = 4;
            // 
            // toolbtnZoomIn
            // 
            this.toolbtnZoomIn.Enabled = false;
            this.toolbtnZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnZoomIn.Image")));
            this.toolbtnZoomIn.ImageTransparentColor = System.Drawing.Color.White;
            this.toolbtnZoomIn.Name = "toolbtnZoomIn";
            this.toolbtnZoomIn.Size = new System.Drawing.Size(66, 22);
            this.toolbtnZoomIn.Text = "Zoom In";
            this.toolbtnZoomIn.Click += new System.EventHandler(this.toolbtnZoomIn_Click);
            // 
            // toolbtnZoomOut
            // 
            this.toolbtnZoomOut.Enabled = false;
            this.toolbtnZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnZoomOut.Image")));
            this.toolbtnZoomOut.ImageTransparentColor = System.Drawing.Color.White;
            this.toolbtnZoomOut.Name = "toolbtnZoomOut";
            this.toolbtnZoomOut.Size = new System.Drawing.Size(74, 22);
            this.toolbtnZoomOut.Text = "Zoom Out";
            this.toolbtnZoomOut.Click += new System.EventHandler(this.toolbtnZoomOut_Click);
            // 
            // toollabelZoom
            // 
            this.toollabelZoom.Enabled = false;
            this.toollabelZoom.Name = "toollabelZoom";
            this.toollabelZoom.Size = new System.Drawing.Size(37, 22);
            this.toollabelZoom.Text = "Zoom:";
            // 
            // comboZoom
            // 
            this.comboZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboZoom.Enabled = false;
            this.comboZoom.Items.AddRange(new object[] {
            "Fit To Width",
            "Fit To Height",
            "Fit To Page",
            "400%",
            "200%",
            "150%",
            "100%",
            "75%",
            "50%",
            "25%",
            "10%"});
            this.comboZoom.Name = "comboZoom";
            this.comboZoom.Size = new System.Drawing.Size(100, 25);
            this.comboZoom.SelectedIndexChanged += new System.EventHandler(this.comboZoom_SelectedIndexChanged);
            // 
            // toolbtnPan
            // 
            this.toolbtnPan.CheckOnClick = true;
            this.toolbtnPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtnPan.Enabled = false;
            this.toolbtnPan.Image = ((System.Drawing.Image)(resources.GetObject("toolbtnPan.Image")));
            this.toolbtnPan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtnPan.Name = "toolbtnPan";
            this.toolbtnPan.Size = new System.Drawing.Size(23, 22);
            this.toolbtnPan.Text = "Pan";
            this.toolbtnPan.Click += new System.EventHandler(this.toolbtnPan_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "bff";
            this.saveFileDialog1.Filter = "Bytescout FormFiller files (*.bff)|*.bff|All files (*.*)|*.*";
            this.saveFileDialog1.Title = "Please, select project name ...";
            // 
            // openProjectDialog
            // 
            this.openProjectDialog.DefaultExt = "bff";
            this.openProjectDialog.Filter = "Bytescout FormFiller files (*.bff)|*.bff|All files (*.*)|*.*";
            this.openProjectDialog.Title = "Please, select project file ...";
            // 
            // saveFileDialog2
            // 
            this.saveFileDialog2.DefaultExt = "pdf";
            this.saveFileDialog2.Title = "Please, select filename";
            // 
            // backgroundWorker4
            // 
            this.backgroundWorker4.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker4_DoWork);
            this.backgroundWorker4.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker4_RunWorkerCompleted);
            // 
            // saveFileDialog3
            // 
            this.saveFileDialog3.Filter = "Bitmap files (*.bmp)|*.bmp|PNG files (*.png)|*.png|JPEG files (*.jpg)|*.jpg";
            // 
            // drawArea1
            // 
            this.drawArea1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.drawArea1.BackColor = System.Drawing.Color.White;
            this.drawArea1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drawArea1.ContextMenuStrip = this.contextMenuItems;
            this.drawArea1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.drawArea1.Document = null;
            this.drawArea1.Location = new System.Drawing.Point(20, 20);
            this.drawArea1.Name = "drawArea1";
            this.drawArea1.Size = new System.Drawing.Size(52, 28);
            this.drawArea1.TabIndex = 0;
            this.drawArea1.Visible = false;
            // 
            // frmMainEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(872, 480);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMainEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bytescout Form Filler";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.scrollablePanel1.ResumeLayout(false);
            this.contextMenuItems.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStripFillTool.ResumeLayout(false);
            this.toolStripFillTool.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);

        }

        private ToolStripContainer toolStripContainer1;
        private Panel scrollablePanel1;
        
        private DrawArea drawArea1;
        private MenuStrip menuStrip1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolbtnOpen;
        private ToolStripButton toolbtnSave;
        private ToolStrip toolStripFillTool;
        private ToolStripComboBox comboZoom;
        private ToolStripButton toolbtnPaste;
        private ToolStripButton toolbtnCopy;
        private ToolStripButton toolbtnCut;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolbtnAutofill;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem fitToHeightToolStripMenuItem;
        private ToolStripMenuItem fitToWidthToolStripMenuItem;
        private ToolStripMenuItem zoomInToolStripMenuItem;
        private ToolStripMenuItem zoomOutToolStripMenuItem;
        private FontDialog fontDialog1;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem fileToolStripMenuItem;
	    private ToolStripButton toolbtnSelect;
		private ToolStripButton toolbtnInsertText;
		private ToolStripButton checkboxTool;
        private ToolStripButton toolbtnBold;
		private ToolStripButton toolbtnItalic;
		private ToolStripButton toolbtnUnderline;
		private ToolStripButton toolbtnFontSelect;
        private ToolStripButton toolbtnRemove;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton toolbtnInsertImage;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton toolbtnPrint;
        private Label lblNoProjectOpen;
        private ToolStripButton toolbtnPrintPreview;
        private PrintDialog printDialog1;
        private PageSetupDialog pageSetupDialog1;
		private PrintDocument printDocument1;
		private PrintPreviewDialog printPreviewDialog1;
		private ToolStripMenuItem printSetupToolStripMenuItem;
		private ToolStripMenuItem printToolStripMenuItem;
		private ToolStripMenuItem printPreviewToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripComboBox comboFonts;
		private ToolStripComboBox comboFontSize;
        private ToolStripButton helpToolTopHelp;
        private ToolStripMenuItem helpToolVisitWebSite;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripMenuItem autocreateTextFieldsToolStripMenuItem;
        private BackgroundWorker backgroundWorker1;
		private ToolStripMenuItem rotateToolStripMenuItem;
		private ToolStripMenuItem rotateClockwizeToolStripMenuItem;
		private ToolStripMenuItem rotateCounterClockwizeToolStripMenuItem;
		private BackgroundWorker backgroundWorker2;
		private ToolStripMenuItem autorotateToolStripMenuItem1;
		private ToolStripMenuItem newBlackwhiteAlgToolStripMenuItem;
        private ToolStripMenuItem clearPictureNoiseToolStripMenuItem;
        private BackgroundWorker backgroundWorker3;
		private ToolStrip toolStrip2;
		private ToolStripButton toolbtnZoomIn;
		private ToolStripButton toolbtnZoomOut;
		private ToolStripLabel toollabelZoom;
		private ToolStripButton toolbtnPan;
        private OpenFileDialog openFileDialog1;
		private ToolStripMenuItem saveProjectToolStripMenuItem;
		private ToolStripMenuItem openProjectToolStripMenuItem;
		private SaveFileDialog saveFileDialog1;
		private OpenFileDialog openProjectDialog;
        private SaveFileDialog saveFileDialog2;
        private ToolStripMenuItem openToolStripMenuItem;
		private ToolStripMenuItem saveAsPDFFileToolStripMenuItem;
		private ContextMenuStrip contextMenuItems;
		private ToolStripMenuItem changeFontToolStripMenuItem;
		private ToolStripMenuItem removeToolStripMenuItem;
		private ToolStripMenuItem changeFontColorToolStripMenuItem;
		private ToolStripMenuItem showFrameToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem5;
		private ToolStripMenuItem insertToolStripMenuItem;
		private ToolStripMenuItem pictureFromFileToolStripMenuItem;
		private ToolStripStatusLabel lblFilled;
		private ToolStripStatusLabel toolStripStatusLabel2;
		private ToolStripStatusLabel lblModified;
		private ToolStripButton btnInsertPicture;
		private ToolStripSeparator toolStripMenuItem7;
		private ToolStripSeparator toolStripMenuItem6;
		private ToolStripMenuItem fitPageToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem8;
		private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem saveAsPDFToolStripMenuItem;
        private BackgroundWorker backgroundWorker4;
        private StatusStrip statusStrip1;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem fitToPageWhilePrintingToolStripMenuItem;
        private ToolStripMenuItem printWithoutBackgroundFormToolStripMenuItem;
        private ToolStripMenuItem printToolStripMenuItem1;
        private ToolStripMenuItem printWithoutBackgroundFormToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripMenuItem purchaseNowToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem pDFSToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem scanImageToolStripMenuItem;
        private ToolStripMenuItem acquireToolStripMenuItem;
        private ToolStripMenuItem selectSourceToolStripMenuItem;
        private ToolStripMenuItem saveAsPictureToolStripMenuItem;
        private ToolStripMenuItem formatToolStripMenuItem1;
        private ToolStripMenuItem setFontMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private SaveFileDialog saveFileDialog3;
        private ToolStripMenuItem enterDegreesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripSeparator toolStripMenuItem9;
    }
}
