/*
 * Main editor window: it loads a scanned image or a saved project into a draw area, lets the user
 * place text fields, checkmarks and pictures over the page, and then saves, prints or exports the
 * result. Menu and toolbar handlers call private helpers that read and change the current page
 * through drawArea1.Document.listPages[iCurrentPage], so most helpers need a loaded document with
 * a current page. Long image jobs run on four BackgroundWorkers whose DoWork handlers reach the UI
 * through SetControlsEnabled and the progress methods, which marshal with Invoke, and their
 * Completed handlers turn the controls back on. Shared state is the modified flag and its status
 * label, the project path that drives the window title, the source resolution used for printing
 * and PDF text, and the two print flags read by the PrintPage handler. Zoom lives in the page's
 * ScaleFactor, and the draw area is resized in proportion whenever that factor changes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using Bytescout.FormTools;
using Bytescout.FormFillerScout.Document;
using Bytescout.FormFillerScout;
using ImageProcessing;
using ProgressCallbacks;

namespace FormDrawing
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Form width at the last Resize. It stays zero until the first Resize, and while it is
        /// zero MainForm_Resize skips the refit of the fit-zoom modes.
        /// </summary>
        private int m_oldWidth;
        /// <summary>
        /// Unsaved-changes flag. Change it only through SetModified so the status label stays in
        /// step; AskToSave and PromptToSave read it to decide whether to ask.
        /// </summary>
        private bool m_bModified;
        /// <summary>
        /// When true, PrintPage stretches the page over the printer's paper size instead of
        /// printing it at its scanned size. The Options item toggles it, and the fit-to-page print
        /// item sets it for one job only.
        /// </summary>
        private bool m_bScaleToFit;
        /// <summary>
        /// When true, PrintPage skips the page image and prints only the placed objects, for
        /// example onto pre-printed paper forms.
        /// </summary>
        private bool m_bWithoutForm;
        /// <summary>
        /// Set in Load and read by BuildWindowTitle, which then appends a suffix to the caption.
        /// </summary>
        private bool m_bFreeware;

        /// <summary>
        /// Builds the window from the designer code, then sizes the top tool panel so that it holds
        /// all toolbar rows.
        /// </summary>
        public MainForm()
        {
            // Creates every control and attaches every handler. The two lines below read
            // toolStrip2's position, which exists only after this call.
            InitializeComponent();
            // The zoom toolbar keeps the last row of its own, and the top tool panel the height of
            // all the rows, so no toolbar lies under the page area.
            toolStrip2.Stretch = true;
            toolStripContainer1.TopToolStripPanel.MinimumSize = new Size(0, toolStrip2.Bottom);
        }

        #region Class Methods
        /// <summary>
        /// Builds the caption from the project path: the bracketed path followed by the product
        /// name when a project file is known, otherwise the product name alone, plus the freeware
        /// suffix when that flag is set. The ProjectFileName setter and Load both call it, so the
        /// title follows every change of path.
        /// </summary>
        public string BuildWindowTitle()
        {
             string sTitle = "";
             // An empty path means the document has no project file yet. OpenDocument resets the
             // path to empty after opening a plain image, so the image is never saved over an
             // earlier project.
             if (ProjectFileName != "")
                 sTitle = "[" + ProjectFileName + "] - Bytescout Form Filler 1.30";
             else
                 sTitle = "Bytescout Form Filler 1.30";

            if (m_bFreeware)
                sTitle += " FREEWARE";
            return sTitle;
        }

        /// <summary>
        /// Backing field for ProjectFileName. Empty means "not yet saved as a project", and
        /// SaveProject then asks for a file name.
        /// </summary>
        private string FormFile = "";
        /// <summary>
        /// Path of the project file that Save writes to. Assign it through this property rather
        /// than FormFile, so the window title is rebuilt.
        /// </summary>
        public String ProjectFileName
        {
            get
            {
                return FormFile;
            }
            set
            {
                FormFile = value;
                
                //set status line with project name
                Text = this.BuildWindowTitle();                
            }
        }      
        
        
        /// <summary>
        /// Two-button save prompt. It asks only when the document is modified, saves on Yes, and
        /// gives the caller no way to cancel. AskToSave is the three-button variant with Cancel.
        /// </summary>
        private void PromptToSave()
        {
            if (m_bModified)
            {
                DialogResult dlgAnswer = MessageBox.Show("Would you like to save document?", 
                    "", 
                    MessageBoxButtons.YesNo);
                switch (dlgAnswer)
                {
                    case DialogResult.Yes:
                        // SaveProject can still write nothing, for example when the document has
                        // no pages or the user cancels its file dialog, and the modified flag then
                        // stays set.
                        SaveProject();
                        break;
                    case DialogResult.No:
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The only place that keeps m_bModified and the "Modified" status label in step. An empty
        /// label means the document matches its file.
        /// </summary>
        private void SetModified(bool bModified)
        {
            m_bModified = bModified;

            if (m_bModified) 
            {
                lblModified.Text = "Modified";
            }
            else
            {
                lblModified.Text = "";
            }
        }

        /// <summary>
        /// Horizontal dpi of the source image, read before the bitmap is reset to 96 dpi. Printing
        /// and flat PDF text scale by 96 divided by this value, and the PDF resolution is set from
        /// it. The 150 is used until an image or scan supplies its own value; for a 300 dpi scan
        /// the print scale becomes 96/300 = 0.32.
        /// </summary>
        float dDocumentResolution = 150.0f;

        /// <summary>
        /// Thread-aware entry point to EnableControls. Worker DoWork handlers call it, so off the
        /// UI thread it runs EnableControls on the UI thread through Invoke, which blocks the
        /// worker until the controls are updated, and then returns.
        /// </summary>
        public void SetControlsEnabled(bool bEnable, bool bFull) 
        {
            // Any control created on the UI thread would give the same answer here; toolStrip1 is
            // simply the one asked.
            if (toolStrip1.InvokeRequired)
            {
                // The delegate targets EnableControls directly, so the invoked call does not pass
                // through this check a second time.
                EnableControlsDelegate d = new EnableControlsDelegate(EnableControls);
                this.Invoke(d, bEnable, bFull );
                return;
            }

            EnableControls(bEnable, bFull);
        }

        /// <summary>
        /// Turns all page-editing commands on or off together. bFull also covers the Open button,
        /// so a running job can keep the user from loading another file, while bFull = false leaves
        /// Open as it is. The help button is re-enabled on every call.
        /// </summary>
        private void EnableControls(bool bEnable, bool bFull)
        {
            if (bFull)
            {
                toolbtnOpen.Enabled = bEnable;
            }
            // The label fills the panel and opens a document when clicked, so it is the
            // empty-state prompt. It is shown exactly when editing is turned off.
            lblNoProjectOpen.Visible = !bEnable;
            checkboxTool.Enabled = bEnable;
            toolbtnInsertText.Enabled = bEnable;
            btnInsertPicture.Enabled = bEnable;
            toolbtnRemove.Enabled = bEnable;
            toolbtnCopy.Enabled = bEnable;
            toolbtnCut.Enabled = bEnable;
            toolbtnPaste.Enabled = bEnable;
            toolbtnPrint.Enabled = bEnable;
            comboFonts.Enabled = bEnable;
            comboFontSize.Enabled = bEnable;
            toolbtnPan.Enabled = bEnable;
            printPreviewToolStripMenuItem.Enabled = bEnable;
            printToolStripMenuItem.Enabled = bEnable;
            toolbtnPrintPreview.Enabled = bEnable;
            toolbtnSave.Enabled = bEnable;
            saveAsPDFToolStripMenuItem.Enabled = bEnable;
            saveAsPDFFileToolStripMenuItem.Enabled = bEnable;
            cutToolStripMenuItem.Enabled = bEnable;
            copyToolStripMenuItem.Enabled = bEnable;
            pasteToolStripMenuItem.Enabled = bEnable;
            fitToWidthToolStripMenuItem.Enabled = bEnable;
            fitToHeightToolStripMenuItem.Enabled = bEnable;
            fitPageToolStripMenuItem.Enabled = bEnable;
            zoomInToolStripMenuItem.Enabled = bEnable;
            zoomOutToolStripMenuItem.Enabled = bEnable;
            autorotateToolStripMenuItem1.Enabled = bEnable;
            rotateToolStripMenuItem.Enabled = bEnable;
            clearPictureNoiseToolStripMenuItem.Enabled = bEnable;
            autocreateTextFieldsToolStripMenuItem.Enabled = bEnable;
            newBlackwhiteAlgToolStripMenuItem.Enabled = bEnable;
            formatToolStripMenuItem1.Enabled = bEnable;
            deleteToolStripMenuItem.Enabled = bEnable;
            toolbtnFontSelect.Enabled = bEnable;
            toolbtnInsertText.Enabled = bEnable;
            toolbtnSelect.Enabled = bEnable;
            toolbtnZoomIn.Enabled = bEnable;
            toolbtnZoomOut.Enabled = bEnable;
            toollabelZoom.Enabled = bEnable;
            comboZoom.Enabled = bEnable;
            toolbtnAutofill.Enabled = bEnable;
            toolbtnBold.Enabled = bEnable;
            toolbtnItalic.Enabled = bEnable;
            toolbtnUnderline.Enabled = bEnable;
            helpToolTopHelp.Enabled = true;
        }
        
        /// <summary>
        /// Does nothing when the document has no pages. With a known project path it overwrites
        /// that file. Otherwise it asks for a name, saves, and takes the chosen path as the project
        /// path. The modified flag is cleared only after a write, and cancelling the dialog leaves
        /// everything unchanged.
        /// </summary>
        private void SaveProject()
        {
            if (drawArea1.Document.listPages.Count > 0)
            {
                if (ProjectFileName != "")
                {
                    // save project
                    drawArea1.Document.SaveFile(ProjectFileName);

                    //save modified flag
                    SetModified(false);

                    return;
                }
                else
                {//show dialog for selecting project name
                    // Proposes "Untitled"; the dialog's DefaultExt makes this "Untitled.bff"
                    // unless the user types an extension.
                    saveFileDialog1.FileName = "Untitled";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        drawArea1.Document.SaveFile(saveFileDialog1.FileName);
                        // Assigning the property rather than the field also puts the new path into
                        // the window title.
                        ProjectFileName = saveFileDialog1.FileName;
                        SetModified(false);
                    }
                }
            }
        }

        /// <summary>
        /// Reads an image file into a new single-page project. The source dpi is remembered, then
        /// the bitmap is set to 96 dpi and its pixels are copied into a fresh 32bpp ARGB bitmap
        /// that becomes the page. The source bitmap is disposed at the end, which also releases the
        /// file it was read from.
        /// </summary>
        private void LoadImageFile(string strFilename)
        {
            Bitmap bmpFile1 = new Bitmap(strFilename,false);
            // This must be read before SetResolution overwrites it on the next line.
            dDocumentResolution = bmpFile1.HorizontalResolution;
            bmpFile1.SetResolution(96.0f, 96.0f);

            // Graphics.FromImage throws for indexed pixel formats, so copying into a 32bpp ARGB
            // bitmap lets later code draw on pages from any source format.
            Bitmap bmpFile = new Bitmap( bmpFile1.Width, bmpFile1.Height,PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(bmpFile);
            // Copies the whole source rectangle, measured in pixels, to the origin of the new
            // bitmap.
            g.DrawImage(bmpFile1, 0, 0, 
                new Rectangle(0, 0, bmpFile1.Width, bmpFile1.Height), 
                GraphicsUnit.Pixel);
            g.Dispose();
            bmpFile1.Dispose();

            // NewProject receives the converted bitmap and the draw area; from here on the page
            // list holds this image as its page.
            this.drawArea1.Document.NewProject(bmpFile, this.drawArea1);
			
			// The designer keeps the draw area hidden until there is an image to show.
			drawArea1.Visible = true;
        }

        /// <summary>
        /// Loads the image picked in the open dialog and then, synchronously and in this order,
        /// applies each option that is checked on an OpenOptionsDialog: black-and-white conversion
        /// with noise removal, automatic field creation, and deskew. Finally it repaints and
        /// enables the editing controls.
        /// </summary>
        private void OpenImage()
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                OpenOptionsDialog formOptions = new OpenOptionsDialog();
                formOptions.Text = "When file is opened <" + Path.GetFileName(openFileDialog1.FileName) + "> do ...";
                comboZoom.Enabled = true;

                LoadImageFile(openFileDialog1.FileName);
                this.drawArea1.Document.CurrentTool = FormTool.ftSelect;

                if (formOptions.checkRemoveNoise.Checked)
                {
                    // res starts as a copy so that it has the page's size; ConvertToBlackAndWhite
                    // then writes the converted pixels into it.
                    Bitmap res = new Bitmap(drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage);
                    ImageProcessor.ConvertToBlackAndWhite(drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage, res);

                    // RemoveNoise reads from res and writes into result, so its source and target
                    // are separate bitmaps of the same size.
                    Bitmap result = new Bitmap(res);
                    ImageProcessor.RemoveNoise(res, result, new ImageProcessor.ProgressCallback(ReportProgress));
                    this.drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage = result;
                }

                if (formOptions.checkAutoFill.Checked)
                {
                    // A null progress handler means no progress is reported for this run.
                    drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].AutoCreateFields(drawArea1.CreateGraphics(), null);
                }

                if (formOptions.checkAutoRotate.Checked)
                {
                    drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].AutoDeskewImage();
                }

                drawArea1.Refresh();
                // bFull is false, so the Open button is left as it is.
                SetControlsEnabled(true, false);
            }  
        }

        /// <summary>
        /// Replaces the document with one read from a project file, sizes the draw area to the
        /// current page's image at 100 %, and then fits the page to the width. The order matters:
        /// UpdateViewSize rescales the current draw-area size by new factor over old factor, so the
        /// size and the factor of 1.0 must agree before FitToWidth runs. For example, a 1700 px
        /// wide page in a 906 px panel gets (906 - 56) / 1700 = 0.5, and the draw area becomes 850
        /// px wide.
        /// </summary>
        private void LoadProject(string strFilename)
        {
            try
            {
                this.drawArea1.Document = FormDocument.LoadFile(strFilename);
				
                // The size equals the image's pixel size, which matches the factor of 1.0 set on
                // the next line.
                drawArea1.Size = new Size(this.drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage.Width,
                this.drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage.Height);

                this.drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor = 1.0f;

                FitToWidth();
				
                drawArea1.Visible = true;
                
                drawArea1.Invalidate();
                
                // bFull is false, so the Open button keeps its state.
                this.SetControlsEnabled(true, false);

                this.drawArea1.Document.ReloadTextRegions();

                this.SetModified(false);
                // This is set last, so the title shows the new path only after every step above
                // has succeeded. If LoadFile itself succeeded, the new document stays in place
                // even when a later step throws.
                this.ProjectFileName = strFilename;
            }
            catch (Exception ex)
            {
                // Any exception is shown as a message box, and the previous project path and
                // modified state are kept.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Lets the user pick a project file and loads it only when its extension is exactly
        /// ".bff". The string comparison is case-sensitive, so a file ending in ".BFF" gets the
        /// error message.
        /// </summary>
        private void OpenProject()
        {
            if (this.openProjectDialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo fItem = new FileInfo(this.openProjectDialog.FileName); 
                if (fItem.Extension == ".bff")
                    LoadProject(this.openProjectDialog.FileName);
                else
                {
                    MessageBox.Show("File is not a project format file", "Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
                    return;
                }
            } 
        }

        /// <summary>
        /// RemoveSelected receives a caption and a confirmation question. Afterwards the document
        /// is marked modified and repainted even if the user declined or nothing was selected.
        /// </summary>
        private void RemoveSelectedObjects()
        {
            drawArea1.Document.listPages[drawArea1.Document.iCurrentPage].Objects.RemoveSelected(true, "Remove", "Are you really want to remove items(s)?");
            SetModified(true);
            drawArea1.Refresh();
        }

        /// <summary>
        /// Runs from backgroundWorker3 and backgroundWorker4, so its progress goes through
        /// ReportProgressValue, which marshals to the UI thread.
        /// </summary>
        private void RemoveNoiseFromPage()
        {
            // The page is converted on a copy, and the page keeps its old image until the cleaned
            // result is assigned. The copy is taken while the draw area is not painting the page.
            Bitmap bmpImage;
            lock (drawArea1.Document.listPages[drawArea1.Document.iCurrentPage].bmpImage)
                bmpImage = new Bitmap(drawArea1.Document.listPages[drawArea1.Document.iCurrentPage].bmpImage);
            // ConvertTo1Bpp takes the bitmap by ref, so bmpImage can refer to a different bitmap
            // after the call; the later lines use whatever it refers to.
            ImageProcessor.ConvertTo1Bpp(ref bmpImage, 0);

            // This copy is the target for RemoveNoise, which reads bmpImage and writes into res.
            Bitmap res = new Bitmap(bmpImage);
            ImageProcessor.RemoveNoise(bmpImage, res, new ImageProcessor.ProgressCallback(ReportProgressValue));
            drawArea1.Document.listPages[drawArea1.Document.iCurrentPage].bmpImage = res;

        }

        /// <summary>
        /// Makes the next click on the page create a text field.
        /// </summary>
        private void SelectTextTool()
        {
            drawArea1.Document.CurrentTool = FormTool.ftTextTool;
        }





        /// <summary>
        /// CheckOnClick has already flipped checkboxTool by the time Click fires, so Checked holds
        /// the new state: on selects the checkmark tool, off falls back to the text tool.
        /// </summary>
        private void UpdateInsertTool()
        {
            if (checkboxTool.Checked)
            {
                drawArea1.Document.CurrentTool = FormTool.ftCheckTool;
            }
            else
            {
                drawArea1.Document.CurrentTool = FormTool.ftTextTool;
            }
        }






        /// <summary>
        /// Unchecking checkboxTool raises its CheckedChanged, which checks the text button, so both
        /// buttons end up showing the text tool.
        /// </summary>
        private void ResetToTextTool()
        {
            drawArea1.Document.CurrentTool = FormTool.ftTextTool;
            checkboxTool.Checked = false;
        }






        /// <summary>
        /// Deskews the current page synchronously on the calling thread; the page changes its own
        /// image.
        /// </summary>
        private void AutoRotatePage()
        {
            drawArea1.Document.listPages[drawArea1.Document.iCurrentPage].AutoDeskewImage();
        }






        private void RotateByEnteredAngle()
        {
            string sAngle = "";
            
            InputBox.ShowPromptWindow("Please enter angle to rotate:", "Type angle value (degress)", true, ref sAngle);
            if (sAngle != "")
            {
                AutoRotate(Convert.ToDouble(sAngle));
            }
            
        }


        /// <summary>
        /// Converts degrees to radians (30 degrees gives π/180 × 30 ≈ 0.5236) and lets RotateBitmap
        /// fill result, which is passed by ref and starts as null. The rotated bitmap replaces the
        /// page image.
        /// </summary>
        private void AutoRotate(double dAngle)
        {
            Bitmap result = null;


            ImageProcessor.RotateBitmap(drawArea1.Document.listPages[drawArea1.Document.iCurrentPage].bmpImage, ref result, Math.PI / 180.0 * dAngle);
            drawArea1.Document.listPages[drawArea1.Document.iCurrentPage].bmpImage = result;
            
            // Rotation by an arbitrary angle changes the bitmap bounds, so the draw area is
            // resized to the new image at the page's zoom.
            float fScale = drawArea1.Document.listPages[drawArea1.Document.iCurrentPage].ScaleFactor;
            drawArea1.Size = new Size((int)(result.Width * fScale), (int)(result.Height * fScale));
            drawArea1.Refresh();
            
            SetModified(true);

        }


        /// <summary>
        /// Sets the status-bar progress value. Off the UI thread it calls itself again on the UI
        /// thread through Invoke and returns. The value must lie inside the bar's range, 0 to 100
        /// by default, or the setter throws ArgumentOutOfRangeException.
        /// </summary>
        public void ReportProgress(int iPercent)
        {
            if (statusStrip1.InvokeRequired)
            {
                ProgressReportDelegate d = new ProgressReportDelegate(ReportProgress);
                this.Invoke(d, iPercent);
                return;
            }
            
            toolStripProgressBar1.Value = iPercent;
        
        }

        /// <summary>
        /// Same marshalling and range as ReportProgress; RemoveNoiseFromPage uses it as the
        /// image-processing progress callback.
        /// </summary>
        public void ReportProgressValue(int iPercent)
        {
            if (statusStrip1.InvokeRequired)
            {
                ProgressReportDelegate d = new ProgressReportDelegate(ReportProgressValue);
                this.Invoke(d, iPercent);
                return;
            }

            toolStripProgressBar1.Value = iPercent;

        }

        /// <summary>
        /// Runs automatic field creation on the current page, passing it a Graphics created from
        /// the draw area and ReportProgress as the progress handler. It is called from worker
        /// threads (backgroundWorker1 and backgroundWorker4) and from OpenImageAfterScan.
        /// </summary>
        private void DetectTextFields(bool bScan, bool bReinit)
        {
            drawArea1.Document.listPages[drawArea1.Document.iCurrentPage].AutoCreateFields(drawArea1.CreateGraphics(), new ProgressHandler(ReportProgress));
        }

        /// <summary>
        /// Close raises FormClosing, where AskToSave can still cancel the close.
        /// </summary>
        private void CloseEditor()
        {
            Close();
        }

        /// <summary>
        /// Shows the about box modally and returns when the user closes it.
        /// </summary>
        private void ShowAbout()
        {
            AboutDialog aboutForm = new AboutDialog();
            aboutForm.ShowDialog(); 
            return;
        }

        /// <summary>
        /// Follows the same sequence as OpenImage: load the picked image into a new project, apply
        /// the checked options in the same order, then repaint and enable the editing controls.
        /// </summary>
        private void ImportImage()
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                OpenOptionsDialog formOptions = new OpenOptionsDialog();
                formOptions.Text = "When file is opened <" + Path.GetFileName(openFileDialog1.FileName) + "> do ...";
                comboZoom.Enabled = true;

                LoadImageFile(openFileDialog1.FileName);
                this.drawArea1.Document.CurrentTool = FormTool.ftSelect;

                if (formOptions.checkRemoveNoise.Checked)
                {
                    Bitmap res = new Bitmap(drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage);
                    ImageProcessor.ConvertToBlackAndWhite(drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage, res);

                    Bitmap result = new Bitmap(res);
                    ImageProcessor.RemoveNoise(res, result, new ImageProcessor.ProgressCallback(ReportProgress));
                    this.drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage = result;
                }

                if (formOptions.checkAutoFill.Checked)
                {
                    drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].AutoCreateFields(drawArea1.CreateGraphics(), null);
                }

                if (formOptions.checkAutoRotate.Checked)
                {
                    drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].AutoDeskewImage();
                }

                drawArea1.Refresh();
                SetControlsEnabled(true, false);
            }
        }

        /// <summary>
        /// Unlike OpenImage, this shows the options dialog and goes on only on OK. The bitmap is
        /// converted to 32bpp without being reset to 96 dpi, and dDocumentResolution is not
        /// updated. Field detection runs in both branches. Auto-rotate works on a 1-bit copy and
        /// rotates it by the page's AutoAngle before the result replaces the page image.
        /// </summary>
        private void OpenImageAfterScan()
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                OpenOptionsDialog formProcessImage = new OpenOptionsDialog();
                formProcessImage.Text = "After openning file <" + Path.GetFileName(openFileDialog1.FileName) + "> do ...";
                if (DialogResult.OK == formProcessImage.ShowDialog())
                {
                    //First, load page
                    Bitmap bmpFile1 = new Bitmap(openFileDialog1.FileName, false);
					
					// As in LoadImageFile, a 32bpp ARGB copy gives a page bitmap that
					// Graphics.FromImage accepts.
					Bitmap bmpFile = new Bitmap( bmpFile1.Width, bmpFile1.Height, PixelFormat.Format32bppArgb);
					Graphics g = Graphics.FromImage(bmpFile);
					g.DrawImage(bmpFile1, new Point(0,0));
					g.Dispose();


                    this.drawArea1.Document.NewProject(bmpFile, this.drawArea1);

                    this.drawArea1.Document.CurrentTool = FormTool.ftSelect;
                    
                    //Now, image to black and white                
                    if (formProcessImage.checkRemoveNoise.Checked)
                    {
                        Bitmap res = new Bitmap(drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage);
                        ImageProcessor.ConvertToBlackAndWhite(drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage, res);

                        Bitmap result = new Bitmap(res);
                        ImageProcessor.RemoveNoise(res, result, new ImageProcessor.ProgressCallback(ReportProgress));
                        this.drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage = result;
                    }

                    //Now, if needed - identify text regions
                    if (formProcessImage.checkAutoFill.Checked)
                    {
                        this.DetectTextFields(false, true);
                    }
                    else
                    {
                        this.DetectTextFields(false, false);
                    }


                    //Finally, start auto-rotate
                    if (formProcessImage.checkAutoRotate.Checked)
                    {
                        // ConvertTo1Bpp may replace res through its ref parameter; the rotation
                        // below reads whatever res then refers to.
                        Bitmap res = new Bitmap(drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage);
                        ImageProcessor.ConvertTo1Bpp(ref res, 0);

                        Bitmap result = new Bitmap(drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage);
                        // result starts as a copy of the current page and is passed by ref, so
                        // RotateBitmap can fill or replace it. The angle comes from the page's
                        // AutoAngle.
                        ImageProcessor.RotateBitmap(res, ref result, drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].AutoAngle);
                        this.drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage = result;
                    }

                    this.SetControlsEnabled(true, false);
                }
            }        
        }


        #region DrawArea event handlers

        /// <summary>
        /// Handler for the draw area's CheckToolAdded event: after each checkmark is placed, the
        /// tool falls back to text fields and the document is marked modified.
        /// </summary>
        public void ResetCheckmarkTool()
        {
            // switch tool to text inserter tool
            checkboxTool.Checked = false;
            drawArea1.Document.CurrentTool = FormTool.ftTextTool;

            SetModified(true);
        }
        /// <summary>
        /// Handler for the draw area's ViewRefreshed event, so every refresh the draw area reports
        /// marks the document modified.
        /// </summary>
        public void MarkModified()
        {
            SetModified(true);
        }

        /// <summary>
        /// Handler for the draw area's ResizeEnded event.
        /// </summary>
        public void MarkModifiedAfterMove()
        {
            SetModified(true);
        }

        /// <summary>
        /// Handler for the draw area's ObjectsNormalized event.
        /// </summary>
        public void MarkModifiedAfterResize()
        {
            SetModified(true);
        }

        /// <summary>
        /// Handler for the draw area's TextChanged event, so each field edit marks the document
        /// modified.
        /// </summary>
        public void MarkModifiedAfterEdit()
        {
            SetModified(true);
        }

        #endregion
        #endregion

        /// <summary>
        /// Shows a wait message and the progress bar, then starts backgroundWorker1. RunWorkerAsync
        /// throws InvalidOperationException if that worker is still busy. The controls are turned
        /// off from inside DoWork and turned back on in RunWorkerCompleted.
        /// </summary>
        private void StartFieldDetection()
        {
             // set status
            lblFilled.Text = "Please wait while program detects text fields to fill...";
            
            toolStripProgressBar1.Visible = true;
            
            // start field detection in background thread
            this.backgroundWorker1.RunWorkerAsync();

            return;
        }

        /// <summary>
        /// Asks to save first and stops if the user chose Cancel. A ".bff" file goes to
        /// LoadProject. Any other file is loaded as an image: tools are enabled, the page is fitted
        /// to the width, the modified flag is cleared and the page is repainted, all before the
        /// options dialog appears. On OK the chosen processing runs on backgroundWorker4, whose
        /// completion marks the document modified. The project path is cleared, so a later save
        /// asks for a new name.
        /// </summary>
        private void OpenDocument()
        {
            //save data
            if (AskToSave())
                return;

            
            
            //open document to fill
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The extension comparison is exact and case-sensitive, so a project file ending
                // in ".BFF" is opened as an image.
                FileInfo fItem = new FileInfo(openFileDialog1.FileName); 
                if (fItem.Extension == ".bff")
                {
                        LoadProject(openFileDialog1.FileName);
                        return;
                }

                LoadImageFile(openFileDialog1.FileName);

                this.drawArea1.Document.CurrentTool = FormTool.ftSelect;

                SetControlsEnabled(true, false);

                FitToWidth();

                SetModified(false);

                drawArea1.Refresh();

                // The options dialog appears only after the unprocessed image is already on
                // screen.
                OpenOptionsDialog formOptions = new OpenOptionsDialog();
                if (formOptions.ShowDialog() == DialogResult.OK)
                {
                    ProcessOpenedImage(formOptions.checkAutoFill.Checked,
                                       formOptions.checkAutoRotate.Checked,
                                       formOptions.checkRemoveNoise.Checked);
                }

                //update document info
                ProjectFileName = "";
            }
        }



        /// <summary>
        /// The three processing choices from the options dialog, boxed into RunWorkerAsync's
        /// argument. Because this is a struct, the worker unboxes its own copy.
        /// </summary>
        private struct OpenFileDlgParams
        {
            public bool bAutoFill;
            public bool bAutoRotate;
            public bool bAutoRemoveNoise;
        }

        /// <summary>
        /// Matches EnableControls so that SetControlsEnabled can pass it to Invoke.
        /// </summary>
        private delegate void EnableControlsDelegate(bool bEnable, bool bFull);

        /// <summary>
        /// Matches the progress methods so that they can re-invoke themselves on the UI thread.
        /// </summary>
        private delegate void ProgressReportDelegate(int iPercent);

        /// <summary>
        /// Exports the current page only. bPdfType true makes a fillable form whose text fields
        /// become editable PDF fields; false draws the text as flat page text. The user picks a
        /// file and then page settings, and cancelling either dialog writes nothing. The page image
        /// is placed at the origin, then the objects are written from the last index to the first
        /// after Sort. Checkmarks always become PDF checkboxes and pictures become placed images in
        /// both modes.
        /// </summary>
        private void SaveAsPdf(bool bPdfType)
        {
            if (bPdfType)
                saveFileDialog2.Filter = "PDF Forms (*.pdf)|*.pdf";
            else
                saveFileDialog2.Filter = "PDF Documents (*.pdf)|*.pdf";

            //showing dialog for specifying output name
            if (saveFileDialog2.ShowDialog() == DialogResult.OK)
            {
                //showing dialog for choice page size
                PdfSettingsForm formDialog = new PdfSettingsForm();

                if(formDialog.ShowDialog() != DialogResult.OK)
                    return;

                
                PDFDocScout.PDFDocument pdf = new PDFDocScout.PDFDocumentClass();
                // The library must be initialised before any other call on the document.
                pdf.InitLibrary("YOUR_REGISTRATION_NAME", "YOUR_REGISTRATION_KEY");
                // The cast truncates the source dpi, so 150.0 becomes 150 and 199.9 becomes 199.
                pdf.Resolution = (int)dDocumentResolution;

                // Lets the settings form write its page options into the document before
                // BeginDocument starts the output.
                formDialog.ApplyToDocument(ref pdf);

                pdf.OutputFileName = saveFileDialog2.FileName;
                // Everything up to EndDocument writes into the file named on the line above.
                pdf.BeginDocument();

                // GetHbitmap creates a new GDI bitmap handle each call. The handle is passed whole:
                // it may be a pointer that an int cannot hold.
                int iImage = pdf.AddImageFromBitmapHandle(
                    this.drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage.GetHbitmap(),
                    PDFDocScout.ImageCompressionType.ictJPEG);

                pdf.Page.PlaceImage(iImage, 0, 0); 

                
                // The loop below walks the sorted list from the end, so objects are written in the
                // reverse of Sort's order.
                drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].Objects.Sort();
                for (int i = drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].Objects.Count - 1; i >= 0; i--)
                {
                    FormObject data = drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].Objects[i];
                    if (data is TextTool)
                    {
                        if (bPdfType)
                        {    
                            // The field name comes from the loop index, so the names are unique
                            // within one export: "TextField0", "TextField1", and so on.
                            PDFDocScout.Edit myEdit = pdf.Page.AddEdit("TextField" + i, data.Rectangle.Left, data.Rectangle.Top, data.Rectangle.Right, data.Rectangle.Bottom);
                            myEdit.ShowBorder = false;
                            myEdit.Text = (data as TextTool).strText;
                            myEdit.Font.Name = (data as TextTool).fontCurrentFont.Name;
                            // The int cast truncates fractional sizes, so a 10.5 pt font becomes
                            // 10.
                            myEdit.Font.Size = (int)(data as TextTool).fontCurrentFont.Size;

                            myEdit.Font.Size = (int)(data as TextTool).fontCurrentFont.Size;
                            myEdit.Font.IsBold = (data as TextTool).fontCurrentFont.Bold;
                            myEdit.Font.IsItalic = (data as TextTool).fontCurrentFont.Italic;
                            myEdit.Font.IsStrikeOut = (data as TextTool).fontCurrentFont.Strikeout;
                            myEdit.Font.IsUnderline = (data as TextTool).fontCurrentFont.Underline;
                        }
                        else
                        {
                            // The font size is scaled by 96 over the source dpi. At 150 dpi a 12
                            // pt field gives 12 × 96 / 150 = 7.68, which the cast truncates to 7.
                            pdf.Page.SetFont((data as TextTool).fontCurrentFont.Name,
                                (int)(((data as TextTool).fontCurrentFont.Size * 96.0f/dDocumentResolution)),
                                (data as TextTool).fontCurrentFont.Bold,
                                (data as TextTool).fontCurrentFont.Italic,
                                (data as TextTool).fontCurrentFont.Underline,
                                (data as TextTool).fontCurrentFont.Strikeout,
                                default(PDFDocScout.FontCharset));
                            // The text is anchored at the field rectangle's top-left corner.
                            pdf.Page.AddText((data as TextTool).strText, data.Rectangle.X, data.Rectangle.Y, 0);
                        }
                    }
                    else
                        if (data is CheckTool)
                        {
                            // Checkboxes are named from the object's ID rather than the loop
                            // index.
                            PDFDocScout.CheckBox myChb = pdf.Page.AddCheckbox("checkbox" + (data as CheckTool).ID.ToString(), data.Rectangle.Left, data.Rectangle.Top,
                                data.Rectangle.Right, data.Rectangle.Bottom);
                            myChb.Checked = (data as CheckTool).Checked;
                        }
                        else
                        {
                            if (data is PictureTool)
                            {
                                int iPictureImage = pdf.AddImageFromBitmapHandle(
                                            (data as PictureTool).Picture.GetHbitmap(),
                                            PDFDocScout.ImageCompressionType.ictJPEG);

                                // The scale factors map the picture's pixel size onto its
                                // rectangle; for example, a 400 × 200 picture in a 200 × 100
                                // rectangle gets 0.5 on both axes.
                                pdf.Page.PlaceImageEx(iPictureImage, data.Rectangle.X, data.Rectangle.Y,
                                    (double)data.Rectangle.Width / (data as PictureTool).Picture.Width,
                                    (double)data.Rectangle.Height / (data as PictureTool).Picture.Height, 0);
                            }
                        }
                }
                
                // Finishes the document and writes it to OutputFileName.
                pdf.EndDocument();
                        
            }
        }

        /// <summary>
        /// Shows the PDF settings dialog modally on its own. SaveAsPdf creates and shows a separate
        /// instance each time it runs.
        /// </summary>
        private void ShowPdfSettings()
        {
       //showing dialog for choice specify settings            
            PdfSettingsForm formDialog = new PdfSettingsForm();
            formDialog.ShowDialog();
        }
        

        /// <summary>
        /// Turns off every control, Open included, switches the bar to marquee style, and hands the
        /// three choices to backgroundWorker4. Its completion handler restores the bar style and
        /// the controls.
        /// </summary>
        private void ProcessOpenedImage(bool bAutoFill, bool bAutoRotate, bool bAutoRemoveNoise)
        {
            SetControlsEnabled(false, true);

            toolStripProgressBar1.Style = ProgressBarStyle.Marquee;
            toolStripProgressBar1.Visible = true;

            OpenFileDlgParams pars = new OpenFileDlgParams();

            pars.bAutoFill = bAutoFill;
            pars.bAutoRotate = bAutoRotate;
            pars.bAutoRemoveNoise = bAutoRemoveNoise;

            //begin processing in different thread
            backgroundWorker4.RunWorkerAsync(pars);
        }

        /// <summary>
        /// Flattens the page for export. The objects are drawn onto a copy of the page image, so
        /// the page itself stays unchanged. new Bitmap(Image) always yields a 32bpp ARGB bitmap, so
        /// Graphics.FromImage works even when the page is 1-bit. The file type comes from the
        /// 1-based FilterIndex: 1 is BMP, 2 is PNG, 3 is JPEG.
        /// </summary>
        private void SaveAsPicture()
        {
            if (saveFileDialog3.ShowDialog() == DialogResult.OK)
            {
                //save file by saveFileDialog3.FileName
                Bitmap bmpSource = new Bitmap(drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage);
                Graphics g = Graphics.FromImage(bmpSource);
                drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].DrawObjects(g, true);
                g.Dispose();

                switch (saveFileDialog3.FilterIndex)
                {
                    case 1:
                        bmpSource.Save(saveFileDialog3.FileName, ImageFormat.Bmp);
                        break;
                    case 2:
                        bmpSource.Save(saveFileDialog3.FileName, ImageFormat.Png);
                        break;
                    case 3:
                        bmpSource.Save(saveFileDialog3.FileName, ImageFormat.Jpeg);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Handler for the draw area's SelectionChanged event. For a text field it copies the font
        /// name, the point size and the bold, italic and underline states into the toolbar, and
        /// other objects leave the toolbar unchanged. Setting the combo texts can raise their
        /// change handlers, which apply the font back to the selected fields.
        /// </summary>
        private void ShowObjectFont(FormObject frmObject)
        {
            if (frmObject == null) return;
            
            if (frmObject is TextTool)
            {
				comboFonts.Text = (frmObject as TextTool).fontCurrentFont.Name;
				// SizeInPoints is formatted with the current culture; a whole size such as 12
				// gives "12", which is one of the list items.
				comboFontSize.Text = (frmObject as TextTool).fontCurrentFont.SizeInPoints.ToString();

                    if ((frmObject as TextTool).fontCurrentFont.Bold)
                    {
                        toolbtnBold.Checked = true;
                    }
                    else
                    {
                        toolbtnBold.Checked = false;
                    }

                    if ((frmObject as TextTool).fontCurrentFont.Italic)
                    {
                        toolbtnItalic.Checked = true;
                    }
                    else
                    {
                        toolbtnItalic.Checked = false;
                    }

                    if ((frmObject as TextTool).fontCurrentFont.Underline)
                    {
                        toolbtnUnderline.Checked = true;
                    }
                    else
                    {
                        toolbtnUnderline.Checked = false;
                    }
            }
        }

        /// <summary>
        /// Fills the font combo with the installed family names and then selects Arial and the
        /// fourth size, "12". IndexOf returns -1 when Arial is missing, which leaves no font
        /// selected. Load calls this before it assigns a document, so the change handlers raised
        /// here stop at their null-document check.
        /// </summary>
        private void LoadFonts()
        {
            //retrieve available fonts
            System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection();
            for (int i = 0; i < fonts.Families.Length; i++)
            {
                comboFonts.Items.Add(fonts.Families[i].Name);
            }
            comboFonts.SelectedIndex = comboFonts.Items.IndexOf("Arial");
            comboFontSize.SelectedIndex = 3;
        }

        /// <summary>
        /// Adds or clears the Bold bit on each selected text field by building a new Font from the
        /// old one with the changed style. For example, Italic becomes Bold | Italic. The draw area
        /// is repainted only if at least one text field changed.
        /// </summary>
        private void SetBold(bool bBold)
        {
            bool bRedrawYet = false;
            foreach (FormObject obj in drawArea1.Document.listPages[drawArea1.Document.iCurrentPage].Objects.Selection)
            {
                if (obj is TextTool)
                {
                    if (bBold == true)
                        (obj as TextTool).fontCurrentFont = new Font((obj as TextTool).fontCurrentFont, (obj as TextTool).fontCurrentFont.Style | FontStyle.Bold);
                    else
                        (obj as TextTool).fontCurrentFont = new Font((obj as TextTool).fontCurrentFont, (obj as TextTool).fontCurrentFont.Style & ~FontStyle.Bold);

                    bRedrawYet = true;
                }
            }
            
            if (bRedrawYet)
                drawArea1.Refresh();
        }

        /// <summary>
        /// Same pattern as SetBold, using the Italic bit.
        /// </summary>
        private void SetItalic(bool bItalic)
        {
            bool bRedrawYet = false;
            foreach (FormObject obj in drawArea1.Document.listPages[drawArea1.Document.iCurrentPage].Objects.Selection)
            {
                if (obj is TextTool)
                {
                    if (bItalic == true)
                        (obj as TextTool).fontCurrentFont = new Font((obj as TextTool).fontCurrentFont, (obj as TextTool).fontCurrentFont.Style | FontStyle.Italic);
                    else
                        (obj as TextTool).fontCurrentFont = new Font((obj as TextTool).fontCurrentFont, (obj as TextTool).fontCurrentFont.Style & ~FontStyle.Italic);

                    bRedrawYet = true;
                }
            }
            if (bRedrawYet)
                drawArea1.Refresh();
        }

        /// <summary>
        /// Same pattern as SetBold, using the Underline bit.
        /// </summary>
        private void SetUnderline(bool bUnderline)
        {
            bool bRedrawYet = false;
            foreach (FormObject obj in drawArea1.Document.listPages[drawArea1.Document.iCurrentPage].Objects.Selection)
            {
                if (obj is TextTool)
                {
                    if (bUnderline == true)
                        (obj as TextTool).fontCurrentFont = new Font((obj as TextTool).fontCurrentFont, (obj as TextTool).fontCurrentFont.Style | FontStyle.Underline);
                    else
                        (obj as TextTool).fontCurrentFont = new Font((obj as TextTool).fontCurrentFont, (obj as TextTool).fontCurrentFont.Style & ~FontStyle.Underline);

                    bRedrawYet = true;
                }
            }
            if (bRedrawYet)
                drawArea1.Refresh();
        }

        /// <summary>
        /// Opens the font dialog. On OK each selected text field gets its own clone of the chosen
        /// font and re-measures itself with a draw-area Graphics. When no text field is selected,
        /// the font becomes the document default for new fields instead. Cancel changes nothing.
        /// </summary>
        private void ChangeFont()
        {
            bool bRedrawYet = false;
            if (fontDialog1.ShowDialog() == DialogResult.OK)
            {
                foreach (FormObject data in drawArea1.Document.listPages[drawArea1.Document.iCurrentPage].Objects.Selection)
                {
                    if (data is TextTool)
                    {
                        (data as TextTool).fontCurrentFont = (Font)fontDialog1.Font.Clone();
                        using (Graphics g = drawArea1.CreateGraphics())
                            (data as TextTool).UpdateFontData(g);
                        bRedrawYet = true;
                    }
                }
            }
            else
                return;

            if (bRedrawYet)
            {
                drawArea1.Refresh();
            }
            else
            {
                drawArea1.Document.DocumentCurrentFont = (Font)fontDialog1.Font.Clone();
            }
        }


        /// <summary>
        /// Applies the chosen color to the selected text fields and, unlike ChangeFont, also stores
        /// it as the document default in every case. Cancel changes nothing, and the using block
        /// disposes the dialog.
        /// </summary>
        private void ChangeFontColor()
        {
            bool bRedrawYet = false;
            using (ColorDialog colorDialog1 = new ColorDialog())
            {
                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    foreach (FormObject data in drawArea1.Document.listPages[drawArea1.Document.iCurrentPage].Objects.Selection)
                    {
                        if (data is TextTool)
                        {
                            (data as TextTool).TextColor = colorDialog1.Color;
                            bRedrawYet = true;
                        }
                    }
                }
                else
                    return;

                if (bRedrawYet)
                    drawArea1.Refresh();

                drawArea1.Document.DocumentCurrentFontColor = colorDialog1.Color;
            }
        }


        /// <summary>
        /// Returns true only when the user picks Cancel, and callers then stop: OpenDocument and
        /// AcquireScan return, and FormClosing cancels the close. Yes saves and returns false even
        /// when the save dialog was cancelled. An unmodified document is never asked about.
        /// </summary>
        private bool AskToSave()
        {
            bool bCancel = false;

            if (m_bModified)
            {
                DialogResult dlgAnswer = MessageBox.Show("Would you like to save document?", 
                    BuildWindowTitle(),
                    MessageBoxButtons.YesNoCancel);
                switch (dlgAnswer)
                {
                    case DialogResult.Yes:
                        SaveProject();
                        return bCancel;
                    case DialogResult.No:
                        break;
                    case DialogResult.Cancel:
                        bCancel = true;
                        return bCancel;
                    default:
                        break;
                }
            }
            return bCancel;
        }

		/// <summary>
		/// Keeps only the digit characters: "150%" gives "150", "12.5%" gives "125", and "Fit To
		/// Page" gives "".
		/// </summary>
		private string ExtractDigits(string strValue)
		{
			string res = "";
			for (int i = 0; i < strValue.Length; i ++)
			{
				if (char.IsDigit(strValue[i]))
					res += strValue[i];
			}
			return res;
		}

        /// <summary>
        /// Accepts only strings made entirely of number characters, so "-5" and "10.5" are
        /// rejected. An empty string returns true, which is why ApplySelectedFontSize tests for
        /// empty text first.
        /// </summary>
        public bool IsNumeric(string str)
        {
			for (int i = 0; i < str.Length; i ++)
			{
				if (!char.IsNumber(str, i))
				{
					return false;
				}
			}
			return true;
		}
		
        /// <summary>
        /// Opens the preview only when at least one printer is installed; otherwise it shows an
        /// error message.
        /// </summary>
        private void ShowPrintPreview()
        {
            if (PrinterSettings.InstalledPrinters.Count > 0)
            {
                // The document's own print controller is put back after the preview, which may
                // leave its preview controller in place.
                PrintController controller = printDocument1.PrintController;
                printPreviewDialog1.ShowDialog(this);
                printDocument1.PrintController = controller;
            }
            else
            {
                MessageBox.Show("No printers are installed!"
                    ,"Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Edits the page settings of printDocument1, which PrintForm and the preview then use.
        /// </summary>
        private void ShowPageSetup()
        {
            pageSetupDialog1.ShowDialog();
        }

        /// <summary>
        /// Prints straight to the printer set in printDocument1 without showing a print dialog;
        /// PrintPage draws the current page.
        /// </summary>
        private void PrintForm()
        {
            printDocument1.Print(); 
        }


        /// <summary>
        /// A zero delta means the default step of 0.1. The old factor is kept so that
        /// UpdateViewSize can scale the draw area by new over old; going from 1.0 to 1.1 turns 850
        /// px into 935 px. The combo then shows the factor as a percentage.
        /// </summary>
        private void ZoomIn(float fDelta)
        {
            float oFactor = drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor;
            if (fDelta == 0)
            {
                drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor += 0.1f;
            }
            else
            {
                drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor += fDelta;
            }
            UpdateViewSize(oFactor);
			
			comboZoom.Text = string.Format("{0,0}%", drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor * 100);

            drawArea1.Refresh();
            
        }

        /// <summary>
        /// Mirrors ZoomIn, subtracting the delta or 0.1.
        /// </summary>
        private void ZoomOut(float fDelta)
        {
            float oFactor = drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor;
            if (fDelta == 0)
            {
                drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor -= 0.1f;
            }
            else
            {
                drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor -= fDelta;
            }
            // The factor stops at 10%, the smallest in the zoom list, so it never reaches zero.
            if (drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor < 0.1f)
                drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor = 0.1f;
            UpdateViewSize(oFactor);
			
			comboZoom.Text = string.Format("{0,0}%", drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor * 100);

            drawArea1.Refresh();
        }

        /// <summary>
        /// Reads the old factor before writing the new one, since UpdateViewSize needs both, then
        /// repaints and writes the percentage into the zoom combo. For example, 0.5 is shown as
        /// "50%".
        /// </summary>
        private void SetZoom(float fNewFactor)
        {
            float oFactor = drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor;
            drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor = fNewFactor;
            UpdateViewSize(oFactor);
            drawArea1.Refresh();
            
			fNewFactor *= 100.0f;
			comboZoom.Text = string.Format("{0,0}%", fNewFactor);
		}

        /// <summary>
        /// Rescales the current draw-area size by new factor over old factor instead of recomputing
        /// it from the image. Each step truncates to whole pixels, so 851 px at 1.0 becomes 425 px
        /// at 0.5 and then 850 px when returning to 1.0.
        /// </summary>
        private void UpdateViewSize(float oFactor)
        {
            Size newSize = new Size(drawArea1.Size.Width, drawArea1.Size.Height);

            newSize.Height = (int)((newSize.Height * drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor) / oFactor);
            newSize.Width = (int)((newSize.Width * drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor) / oFactor);
                        
            drawArea1.Size = newSize;
        }

        /// <summary>
        /// Subtracts 56 px from the panel width and divides by the image's pixel width: a 906 px
        /// panel and a 1700 px image give 850 / 1700 = 0.5.
        /// </summary>
        private float GetFitWidthZoom()
        {
            Bitmap bmp = drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage;
            float fZoomX = (float)(scrollablePanel1.Width - 56) / bmp.Width;
            return fZoomX;
        }

        /// <summary>
        /// The same calculation on the panel height and the image height.
        /// </summary>
        private float GetFitHeightZoom()
        {
            Bitmap bmp = drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage;
            float fZoomY = (float)(scrollablePanel1.Height - 56) / bmp.Height;
            return fZoomY;
        }


        /// <summary>
        /// Takes the smaller of the two fit factors, so that the whole page fits in both
        /// directions.
        /// </summary>
        private float GetFitPageZoom()
        {
            float fZoomX = GetFitWidthZoom();
            float fZoomY = GetFitHeightZoom();
            if (fZoomX < fZoomY)
                return fZoomX;
            return fZoomY;
        }

        /// <summary>
        /// The combo text is set after SetZoom, replacing the percentage that SetZoom wrote with
        /// the mode name.
        /// </summary>
        private void FitToWidth()
        {
            SetZoom(GetFitWidthZoom());
            comboZoom.Text = "Fit To Width";
        }

        private void FitToHeight()
        {
            SetZoom(GetFitHeightZoom());
            comboZoom.Text = "Fit To Height";
        }

        private void FitToPage()
        {
            SetZoom(GetFitPageZoom());
            comboZoom.Text = "Fit To Page";
        }

        /// <summary>
        /// Puts a GraphicsList of the current page's selected objects on the clipboard under the
        /// "BSFF Format" name, which PasteFromClipboard reads back.
        /// </summary>
        private void CopySelection()
        {
            GraphicsList clipList = new GraphicsList();
            foreach (FormObject data in drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].Objects.Selection)
            {
                clipList.Add(data);
            }
            Clipboard.SetData("BSFF Format", clipList);
        }

        /// <summary>
        /// Does nothing when the clipboard holds no "BSFF Format" data. Otherwise it adds each
        /// stored object to the current page as it is, then repaints.
        /// </summary>
        private void PasteFromClipboard()
        {      
            if (!Clipboard.ContainsData("BSFF Format"))
                return;
            GraphicsList pastedList =
                 (GraphicsList)Clipboard.GetData("BSFF Format");
            for (int i = 0; i < pastedList.Count; i++)
            {
                drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].Objects.Add(pastedList[i]);
            }
            drawArea1.Refresh();
        }

        /// <summary>
        /// Copies before removing. RemoveSelected asks for confirmation, so if the user declines,
        /// the clipboard still holds the copy and the objects stay on the page.
        /// </summary>
        private void CutSelection()
        {
            CopySelection();
            drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].Objects.RemoveSelected(true, "Remove", "Are you really want to remove items(s)?");
            drawArea1.Refresh();
        }

        /// <summary>
        /// The window handle is passed so that the scanner can use this form as its owner.
        /// </summary>
        private void SelectScanSource()
        {
            ImageScanner scan = new ImageScanner(this.Handle);
            scan.SelectSource();
        }

        /// <summary>
        /// Callback for each scanned bitmap. With no pages it starts a new project; otherwise it
        /// replaces the current page image. The bitmap's own dpi is recorded without resetting it
        /// to 96, unlike LoadImageFile.
        /// </summary>
        public void SetPageImage(Bitmap img)
        {
            if (drawArea1.Document.listPages.Count == 0)
                drawArea1.Document.NewProject(img, drawArea1);
            else
                drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage = img;

            dDocumentResolution = img.HorizontalResolution;
			
			drawArea1.Refresh();
        }

        /// <summary>
        /// Asks to save and stops on Cancel. The OnScannImage handler is attached before ScanImage,
        /// so every scanned bitmap reaches SetPageImage. EnableControls is then called directly on
        /// the UI thread with bFull set.
        /// </summary>
        private void AcquireScan()
        {
            if (AskToSave())
                return;

            ImageScanner scan = new ImageScanner(this.Handle);
            scan.OnScannImage += new BitmapCallback(SetPageImage);
            scan.ScanImage();

            EnableControls(true, true);
        }

        /// <summary>
        /// Sets fixed English texts on the menus, toolbars and tooltips, overriding the designer
        /// texts. Only the first three zoom entries are replaced, in place, so indices 0 to 2 stay
        /// the fit modes that comboZoom_SelectedIndexChanged and MainForm_Resize switch on.
        /// </summary>
        private void ApplyLocalization()
        {
            //set localization strings
            fileToolStripMenuItem.Text = "File";
            editToolStripMenuItem.Text = "Edit";
            viewToolStripMenuItem.Text = "View";
            toolsToolStripMenuItem.Text = "Tools";
            helpToolStripMenuItem.Text = "Help";
            editToolStripMenuItem.Text = "Edit";

            openProjectToolStripMenuItem.Text = "Open Project ...";
            saveProjectToolStripMenuItem.Text = "Save Project ...";
            openToolStripMenuItem.Text = "Open ...";
            printSetupToolStripMenuItem.Text = "Print Setup";
            printToolStripMenuItem.Text = "Print ...";
            printPreviewToolStripMenuItem.Text = "Print Preview ...";
            exitToolStripMenuItem.Text = "Exit";

            saveAsPDFFileToolStripMenuItem.Text = "Save as PDF Form ...";
            saveAsPDFToolStripMenuItem.Text = "Save as PDF ...";

            scanImageToolStripMenuItem.Text = "Scan Image ...";
            selectSourceToolStripMenuItem.Text = "Select Source ...";
            acquireToolStripMenuItem.Text = "Acquire ...";

            cutToolStripMenuItem.Text = "Cut";
            copyToolStripMenuItem.Text = "Copy";
            pasteToolStripMenuItem.Text = "Paste";
            deleteToolStripMenuItem.Text = "Remove";

            formatToolStripMenuItem1.Text = "Format";
            setFontMenuItem.Text = "Font ...";

            fitToHeightToolStripMenuItem.Text = "Fit To Height";
            fitToWidthToolStripMenuItem.Text = "Fit To Width";
            fitPageToolStripMenuItem.Text = "Fit To Page";
            zoomInToolStripMenuItem.Text = "Zoom In";
            zoomOutToolStripMenuItem.Text = "Zoom Out";

            rotateToolStripMenuItem.Text = "Rotate";
            rotateClockwizeToolStripMenuItem.Text = "Rotate Picture clockwize";
            rotateCounterClockwizeToolStripMenuItem.Text = "Rotate Picture counter-clockwize";
            enterDegreesToolStripMenuItem.Text = "Enter Degrees ...";

            autorotateToolStripMenuItem1.Text = "Auto-Rotation";
            clearPictureNoiseToolStripMenuItem.Text = "Remove Picture Noise";

            autocreateTextFieldsToolStripMenuItem.Text = "AutoFind Fields to Fill";

            newBlackwhiteAlgToolStripMenuItem.Text = "Convert To Black and White";

            aboutToolStripMenuItem.Text = "About ...";


			toolbtnOpen.ToolTipText = "Open Project...";
			toolbtnSave.ToolTipText = "Save Project...";
            toolbtnPrint.ToolTipText = "Print Document";
            toolbtnInsertImage.ToolTipText = "Insert Image";
            toolbtnPrintPreview.ToolTipText = "Print Preview ...";
			
			toollabelZoom.Text = "Zoom:";

			toolbtnCut.ToolTipText = "Cut to Clipboard";
			toolbtnCopy.ToolTipText = "Copy to Clipboard";
			toolbtnPaste.ToolTipText = "Paste from Clipboard";

			toolbtnAutofill.Text = "AutoFind Fields to Fill";
			toolbtnBold.ToolTipText = "Bold";
			toolbtnItalic.ToolTipText = "Italic";
			toolbtnUnderline.ToolTipText = "Underline";

			// tools
			toolbtnSelect.Text = "Select";
			toolbtnSelect.ToolTipText = "Select";

			toolbtnInsertText.Text = "Add Field";
			toolbtnInsertText.ToolTipText = "Add Field";

			toolbtnRemove.Text = "Remove";
			toolbtnRemove.ToolTipText = "Remove";

			checkboxTool.Text = "Add Checkmark";
			checkboxTool.ToolTipText = "Add Checkmark";

			toolbtnFontSelect.Text = "Select Font";
			toolbtnFontSelect.ToolTipText = "Select Font";

			toolbtnZoomIn.Text = "Zoom In";
			toolbtnZoomIn.ToolTipText = "Zoom In";
			
			toolbtnZoomOut.Text = "Zoom Out";
			toolbtnZoomOut.ToolTipText = "Zoom Out";

			comboZoom.Items[0] = "Fit To Width";
			comboZoom.Items[1] = "Fit To Height";
			comboZoom.Items[2] = "Fit To Page";
        }

        /// <summary>
        /// Closing goes through FormClosing, where AskToSave can still cancel it.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseEditor();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowAbout();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //open
            OpenDocument();
        }

        /// <summary>
        /// The toolbar Open button and the File &gt; Open item share the same path through
        /// OpenDocument.
        /// </summary>
        private void toolbtnOpen_Click(object sender, EventArgs e)
        {
            //open
            OpenDocument();
        }
        
        /// <summary>
        /// Compares the current time with a fixed deadline parsed with en-US rules; once the
        /// deadline has passed, it shows a notice and closes the window.
        /// </summary>
        private void CheckEvaluationPeriod()
        {
           //show upgrade information
           System.IFormatProvider culture = new CultureInfo("en-US", true);
            
           DateTime oNow = DateTime.Now;
           DateTime oDeadline = DateTime.Parse("11/1/2007 00:00:00", culture, System.Globalization.DateTimeStyles.NoCurrentDateDefault);

           if( oNow >= oDeadline)
           { 
              MessageBox.Show("New Version Is Available\r\nPlease visit www.vendor.example to download new version", "Evaluate period finished.");                
              Close();
           }
           
        }
        #region Form Handlers
        /// <summary>
        /// The order matters here. LoadFonts runs while the document is still null, so the font
        /// change handlers it raises return early. The draw-area events are attached once a
        /// document exists. Setting the zoom combo's index raises its handler, which returns early
        /// when the document has no current page (-1). A ".bff" path given on the command line is
        /// then opened, and finally the top and left print margins are set to zero.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            m_bFreeware = true;
            SetModified(false);
            Text = this.BuildWindowTitle();

            LoadFonts();
            drawArea1.Document = new FormDocument();

            drawArea1.CheckToolAdded += new SimpleHandler(ResetCheckmarkTool);
            drawArea1.SelectionChanged += new FormObjectHandler(ShowObjectFont);
            drawArea1.ViewRefreshed += new TaskStep(MarkModified);
            drawArea1.ResizeEnded += new NotifyHandler(MarkModifiedAfterMove);
            drawArea1.ObjectsNormalized += new TaskDone(MarkModifiedAfterResize);
            drawArea1.TextChanged += new NotifyCallback(MarkModifiedAfterEdit);


            ApplyLocalization();

            comboZoom.SelectedIndex = 0;

            // Element 0 is the program path, so element 1 is the first real argument; a file other
            // than ".bff" there is ignored.
            string[] arArgs = Environment.GetCommandLineArgs();
            //if a parameter was passed..
            if (arArgs.Length > 1)
            {
                FileInfo fProject = new FileInfo(arArgs[1]); 
                if (fProject.Extension == ".bff")
                    LoadProject(arArgs[1]);
            }


            // printDocument1 has OriginAtMargins set, so zero top and left margins move the
            // drawing origin to the paper's top-left corner.
            printDocument1.DefaultPageSettings.Margins.Top = 0;
            printDocument1.DefaultPageSettings.Margins.Left = 0;
        }

        private void clearPictureNoiseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //remove picture noise
            lblFilled.Text = "Please wait while program is removing picture noise ...";
            
            toolStripProgressBar1.Visible = true;

            // The page's tools stay off until the worker is done, so that nothing starts it twice
            // or paints the page while it is copied.
            SetControlsEnabled(false, true);

            // start remove noise in background thread
            this.backgroundWorker3.RunWorkerAsync();

        }

        /// <summary>
        /// CheckOnClick has already flipped the button. When it is checked, the select tool is
        /// chosen and the text button is unchecked; that raises the text button's CheckedChanged,
        /// which checks the checkmark button, while CurrentTool stays on select because only Click
        /// handlers change it. Unchecking the button leaves no tool active.
        /// </summary>
        private void toolbtnSelect_Click(object sender, EventArgs e)
        {
            //Enable Select Tool
            if (toolbtnSelect.Checked)
            {
                drawArea1.Document.CurrentTool = FormTool.ftSelect;
                toolbtnInsertText.Checked = false;
            }
            else
                drawArea1.Document.CurrentTool = FormTool.ftNone;
        }

        /// <summary>
        /// Chooses the text tool; the CheckedChanged handlers keep the checkmark button opposite to
        /// this one.
        /// </summary>
        private void toolbtnInsertText_Click(object sender, EventArgs e)
        {
            //Enable Insert Text
            SelectTextTool();
        }

        /// <summary>
        /// Applies a font chosen in the dialog to the selected text fields. Unlike ChangeFont, it
        /// does not call UpdateFontData and does not change the document default when nothing is
        /// selected.
        /// </summary>
        private void toolbtnFontSelect_Click(object sender, EventArgs e)
        {
            bool bRedrawYet = false;
            //set the fonr for selected text elements
            if (fontDialog1.ShowDialog() == DialogResult.OK)
            {
				foreach (FormObject data in drawArea1.Document.listPages[drawArea1.Document.iCurrentPage].Objects.Selection)
                {
                    if (data is TextTool)
                    {
						(data as TextTool).fontCurrentFont = (Font)fontDialog1.Font.Clone();
						bRedrawYet = true;
                    }
                }
            }
            //redraw selected objects
            if (bRedrawYet)
            {
                drawArea1.Refresh();
            }

        }

        /// <summary>
        /// Draws the current page once per print job; HasMorePages is never set, so each job is a
        /// single page.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (m_bScaleToFit)
            {
                RectangleF rcSource = new Rectangle(0, 0,
                    drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage.Width,
                    drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage.Height);

                // The paper size is in hundredths of an inch, the Graphics unit during printing,
                // so the page is stretched over the whole sheet without keeping its aspect ratio.
                int iPrintWidth = printDocument1.PrinterSettings.DefaultPageSettings.PaperSize.Width;
                int iPrintHeight = printDocument1.PrinterSettings.DefaultPageSettings.PaperSize.Height;

                RectangleF rcDest = new Rectangle(0, 0,
                    iPrintWidth,
                    iPrintHeight);

                if (!m_bWithoutForm)
                {
                    // rcSource is the whole image, so the image alone is stretched over rcDest.
                    e.Graphics.DrawImage(drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage,
                        rcDest);
                }

                // With an 850 × 1100 sheet and a 1700 × 2200 image both factors are 0.5, so
                // objects given in image pixels land where the stretched image shows them.
                float fScaleX = rcDest.Width / rcSource.Width;
                float fScaleY = rcDest.Height / rcSource.Height;
                e.Graphics.ScaleTransform(fScaleX, fScaleY);
            }
            else
            {
                // The bitmap was set to 96 dpi on load, so it is laid out at 100/96 hundredths of
                // an inch per pixel. Scaling by 96/dpi restores the scanned physical size. For
                // example, a 1275 px wide page at 150 dpi draws 8.5 inches wide instead of about
                // 13.3.
                e.Graphics.ScaleTransform(96.0f/dDocumentResolution, 96.0f/dDocumentResolution);
                
                if (!m_bWithoutForm)
                {
                    e.Graphics.DrawImage(
                        drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage,
                        new RectangleF(drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ViewBackDeltaX*100/96, drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ViewBackDeltaY*100/96,
                            drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage.Width*100f/96, drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage.Height*100f/96));
                }

                // 1.0416666 is 100/96 to seven places, the same factor the image rectangle above
                // uses, so objects given in image pixels line up with the image.
                e.Graphics.ScaleTransform(1.0416666f, 1.0416666f);
            }


            // The objects are drawn after the transforms, so in both modes they share the image's
            // coordinate mapping; with m_bWithoutForm only this line draws anything.
            drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].DrawObjects(e.Graphics, true);   
        
        }

        private void autorotateToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // auto-rotate current page
            lblFilled.Text = "Please wait while program auto-rotating page ...";
            
            toolStripProgressBar1.Visible = true;

            // The page's tools stay off until the worker is done, so that nothing starts it twice.
            SetControlsEnabled(false, true);

            // start autorotation in different thread
            this.backgroundWorker2.RunWorkerAsync();
        }

        /// <summary>
        /// Turns the page 90 degrees clockwise.
        /// </summary>
        private void rotateClockwizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // RotateFlip works in place and swaps width and height for a 90 degree turn, hence the
            // resize at the page's zoom.
            drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
            drawArea1.Size = new Size((int)(drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage.Width * drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor),
                (int)(drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage.Height * drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor));

            drawArea1.Refresh();

            SetModified(true);
        }

        /// <summary>
        /// Same as the clockwise case, using a 270 degree turn, which is 90 degrees
        /// counter-clockwise.
        /// </summary>
        private void rotateCounterClockwizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
            drawArea1.Size = new Size((int)(drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage.Width * drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor),
                (int)(drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].bmpImage.Height * drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor));

            drawArea1.Refresh();

            SetModified(true);
        }

        /// <summary>
        /// Rotates the page by a fixed 30 degrees.
        /// </summary>
        private void rotate30_Click(object sender, EventArgs e)
        {
            AutoRotate(30);
        }

        private void enterDegreesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.RotateByEnteredAngle();
        }

        private void autocreateTextFieldsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartFieldDetection();
        }

        /// <summary>
        /// The page's bitmap field is passed by ref so that ConvertTo1Bpp can replace it with the
        /// 1-bit result. This runs synchronously on the UI thread.
        /// </summary>
        private void newBlackwhiteAlgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImageProcessor.ConvertTo1Bpp(ref this.drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].m_bmpImage, 0);
            this.drawArea1.Refresh();
        }

        private void zoomIn_Click(object sender, EventArgs e)
        {
            ZoomIn(0);
        }

        private void zoomOut_Click(object sender, EventArgs e)
        {
            ZoomOut(0);
        }

        /// <summary>
        /// Returns when there is no current page. Indices 0 to 2 are the fit modes; any other entry
        /// is a percentage read from its digits, so "75%" gives 75 / 100 = 0.75. Focus goes back to
        /// the draw area so that keys reach the page again.
        /// </summary>
        private void comboZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (drawArea1.Document.iCurrentPage == -1) return;
            switch (comboZoom.SelectedIndex)
            {
                case 0:
                    {
                        SetZoom(GetFitWidthZoom());
                    }
                    break;
                case 1:
                    {
                        SetZoom(GetFitHeightZoom());
                    }
                    break;
                case 2:
                    {
                        SetZoom(GetFitPageZoom());
                    }
                    break;
                default:
                    {
						string sSelectedFactor = ExtractDigits(comboZoom.Text);
						double newFactor = Convert.ToDouble(sSelectedFactor);
						newFactor /= 100;
                        SetZoom((float)newFactor);
                    }
                    break;
            }
            drawArea1.Focus();

        }

        /// <summary>
        /// Applies the typed zoom on Return when a page is open; "250%" gives 2.5.
        /// </summary>
        private void comboZoom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if((e.KeyCode == Keys.Return) && (this.drawArea1.Document.iCurrentPage != -1))
            {
				string sSelectedFactor = ExtractDigits(comboZoom.Text);
				// Text without a percentage above zero, such as "Fit To Page", leaves the zoom as
				// it is.
				if (sSelectedFactor.Trim('0') == "")
					return;
				double newFactor = Convert.ToDouble(sSelectedFactor);
				newFactor /= 100;
				SetZoom((float)newFactor);
			}
		}
        
        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowPrintPreview();
        }

        private void printSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowPageSetup();
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintForm();
        }

        /// <summary>
        /// Runs on the UI thread after field detection finishes. It hides the bar, turns all
        /// controls back on, and marks the document modified because fields were added.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lblFilled.Text = "Fields detection completed";
            toolStripProgressBar1.Visible = false;

            drawArea1.Focus();
            drawArea1.Refresh();
            SetControlsEnabled(true, true);
            SetModified(true);
        }

        /// <summary>
        /// Runs on the worker thread. ReportProgress and SetControlsEnabled reach the UI through
        /// Invoke, so the controls are turned off here, before detection starts.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            ReportProgress(0);

            SetControlsEnabled(false, true);

            DetectTextFields(true, true);
        }

        /// <summary>
        /// Runs on the worker thread and deskews the current page's image in place.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            ReportProgress(0);

            // The handler is attached before AutoDeskewImage so its progress reaches the status bar.
            drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].OnRotateProgress = new ProgressHandler(ReportProgress);
            drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].AutoDeskewImage();

        }

        /// <summary>
        /// Runs on the UI thread: hides the bar, repaints the straightened page and turns all
        /// controls back on.
        /// </summary>
        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lblFilled.Text = "Auto-rotation completed";

            toolStripProgressBar1.Visible = false;
            drawArea1.Refresh();
            SetControlsEnabled(true, true);
        }

        /// <summary>
        /// Runs on the worker thread; RemoveNoiseFromPage replaces the page image when it finishes.
        /// </summary>
        private void backgroundWorker3_DoWork(object sender, DoWorkEventArgs e)
        {
            ReportProgress(0);
            RemoveNoiseFromPage();
        }

        /// <summary>
        /// Runs on the UI thread: hides the bar, repaints the cleaned page and turns all controls
        /// back on.
        /// </summary>
        private void backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lblFilled.Text = "Noise removal completed";

            toolStripProgressBar1.Visible = false;
            drawArea1.Refresh();
            SetControlsEnabled(true, true);
        }

        private void toolbtnSave_Click(object sender, EventArgs e)
        {
            SaveProject();
        }

        private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenProject();
        }

        private void saveProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveProject();
        }

        /// <summary>
        /// Changes the family of each selected text field while keeping its size and style, then
        /// re-measures the field. With no selected text field, the document default becomes the
        /// chosen family at the size combo's value, converted to a whole number. Empty text and a
        /// null document return early; the null check covers the calls raised during LoadFonts.
        /// </summary>
        private void ApplySelectedFont()
        {
			bool bRedrawYet = false;

			if (comboFonts.Text == "") return;

            if (this.drawArea1.Document == null) return;

            for (int i = 0; i < drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].Objects.Count; i++)
            {
                FormObject formData = drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].Objects[i];
                if (!formData.Selected) continue;

                if (formData is TextTool)
                {
                    (formData as TextTool).fontCurrentFont = new Font(comboFonts.Text, (formData as TextTool).fontCurrentFont.Size, (formData as TextTool).fontCurrentFont.Style);
                    using (Graphics g = drawArea1.CreateGraphics())
                        (formData as TextTool).UpdateFontData(g);
                    bRedrawYet = true;
                }

            }

            if (!bRedrawYet)
            {
                drawArea1.Document.DocumentCurrentFont = new Font(comboFonts.Text, Convert.ToInt32(comboFontSize.Text));
            }

            drawArea1.Focus();
            drawArea1.Refresh();
        }

        private void comboFonts_TextChanged(object sender, EventArgs e)
        {
            ApplySelectedFont();
        }

        /// <summary>
        /// Accepts only whole sizes from 7 to 100 inclusive, so the list's 8 to 72 always pass,
        /// while "6" or "12pt" shows an error and changes nothing. Valid sizes go to each selected
        /// text field, keeping its family and style; with none selected, the document default is
        /// rebuilt from both combos.
        /// </summary>
        private void ApplySelectedFontSize()
        {
			bool bRedrawYet = false;

			if (comboFontSize.Text == "") return;

            if (this.drawArea1.Document == null) return;
			
			bool bInvalidNumber = false;
			if (IsNumeric(comboFontSize.Text))
			{
				// IsNumeric has already ruled out signs and decimal points, so this parses a plain
				// string of digits.
				int iSize = int.Parse(comboFontSize.Text);
				if (iSize >= 7 && iSize <= 100)
					bInvalidNumber = false;
				else
					bInvalidNumber = true;
			}
			else
			{
				bInvalidNumber = true;
			}

			if (bInvalidNumber)
			{
				MessageBox.Show("Invalid data entered");
				return;
			}

			// set new font size
			for (int i = 0; i < drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].Objects.Count; i++)
            {
                FormObject formData = drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].Objects[i];
                if (!formData.Selected) continue;

                if (formData is TextTool)
                {
                    (formData as TextTool).fontCurrentFont = new Font((formData as TextTool).fontCurrentFont.Name, (float)Convert.ToDouble(comboFontSize.Text), (formData as TextTool).fontCurrentFont.Style);
                    using (Graphics g = drawArea1.CreateGraphics())
                        (formData as TextTool).UpdateFontData(g);

                    bRedrawYet = true;
                }
            }

            if (!bRedrawYet)
            {
                drawArea1.Document.DocumentCurrentFont = new Font(comboFonts.Text, Convert.ToInt32(comboFontSize.Text));
            }

            drawArea1.Focus();
            drawArea1.Refresh();
        }

        private void comboFontSize_TextChanged(object sender, EventArgs e)
        {
            ApplySelectedFontSize();
        }

        private void checkboxTool_Click(object sender, EventArgs e)
        {
            UpdateInsertTool();
        }
        
        private void toolbtnRemove_Click(object sender, EventArgs e)
        {
            RemoveSelectedObjects();
        }

        private void selectFont_Click(object sender, EventArgs e)
        {
            ChangeFont();
        }
        private void toolbtnCopy_Click(object sender, EventArgs e)
        {
            CopySelection();
        }

        private void toolbtnInsertImage_Click(object sender, EventArgs e)
        {
        }

        private void toolbtnPrint_Click(object sender, EventArgs e)
        {
            PrintForm();
        }

        private void selectSourceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectScanSource();
        }

        private void acquireToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AcquireScan();
        }

        /// <summary>
        /// Together with checkboxTool_CheckedChanged this makes the two tool buttons act as a pair
        /// that always shows opposite states. The chain stops after one round trip, because
        /// CheckedChanged fires only when the value actually changes.
        /// </summary>
        private void toolbtnInsertText_CheckedChanged(object sender, EventArgs e)
        {
            checkboxTool.Checked = (!toolbtnInsertText.Checked);
        }

        /// <summary>
        /// The other half of the pair handled in toolbtnInsertText_CheckedChanged.
        /// </summary>
        private void checkboxTool_CheckedChanged(object sender, EventArgs e)
        {
            toolbtnInsertText.Checked = (!checkboxTool.Checked);
        }

        private void toolbtnPaste_Click(object sender, EventArgs e)
        {
            PasteFromClipboard();
        }

        private void toolbtnCut_Click(object sender, EventArgs e)
        {
            CutSelection();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteFromClipboard();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopySelection();
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CutSelection();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveSelectedObjects();
        }

        private void toolbtnZoomIn_Click(object sender, EventArgs e)
        {
            ZoomIn(0);
        }

        private void toolbtnZoomOut_Click(object sender, EventArgs e)
        {
            ZoomOut(0);
        }

        /// <summary>
        /// Cancels the menu when nothing lies under the pointer. A text field shows the font and
        /// color items; a checkmark shows Show Frame, checked from the object's current setting; a
        /// picture shows neither. Remove is always visible. Any other object type keeps whatever
        /// visibility the last opening set.
        /// </summary>
        private void contextMenuItems_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FormObject curObj = drawArea1.HoveredObject;

            if (curObj == null)
            { 
                e.Cancel = true;
                return;
            }

            if (curObj is TextTool)
            {
                changeFontToolStripMenuItem.Visible = true;
                changeFontColorToolStripMenuItem.Visible = true;
                showFrameToolStripMenuItem.Visible = false;
                return;
            }
            
            if (curObj is CheckTool)
            {
                changeFontToolStripMenuItem.Visible = false;
                changeFontColorToolStripMenuItem.Visible = false;
                showFrameToolStripMenuItem.Checked = (curObj as CheckTool).ShowFrame;
                showFrameToolStripMenuItem.Visible = true;
                
                return;
            }
        
            if (curObj is PictureTool)
            {
                changeFontToolStripMenuItem.Visible = false;
                changeFontColorToolStripMenuItem.Visible = false;
                showFrameToolStripMenuItem.Visible = false;
                
                return;
            }
        }

        private void changeFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeFont();
        }
        
        private void changeFontColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeFontColor();
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveSelectedObjects();
        }

        /// <summary>
        /// CheckOnClick has already flipped the item, so its new Checked value is written to the
        /// hovered checkmark.
        /// </summary>
        private void showFrameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormObject curObj = drawArea1.HoveredObject;
            if (curObj is CheckTool)
            {
                (curObj as CheckTool).ShowFrame = showFrameToolStripMenuItem.Checked;
                drawArea1.Refresh();
            }
        }

        /// <summary>
        /// The button has already toggled through CheckOnClick, so Checked is the state to apply.
        /// </summary>
        private void toolbtnBold_Click(object sender, EventArgs e)
        {
            SetBold(toolbtnBold.Checked);
        }

        private void toolbtnItalic_Click(object sender, EventArgs e)
        {
            SetItalic(toolbtnItalic.Checked);
        }

        private void toolbtnUnderline_Click(object sender, EventArgs e)
        {
            SetUnderline(toolbtnUnderline.Checked);
        }

        private void toolbtnPrintPreview_Click(object sender, EventArgs e)
        {
            ShowPrintPreview();
        }

        private void toolbtnAutofill_Click(object sender, EventArgs e)
        {
            StartFieldDetection();
        }

        /// <summary>
        /// Unlike FitToPage, this leaves the percentage in the combo instead of writing the mode
        /// name.
        /// </summary>
        private void fitPage_Click(object sender, EventArgs e)
        {
            SetZoom(GetFitPageZoom());
        }

        private void scrollablePanel1_Click(object sender, EventArgs e)
        {
            drawArea1.NudgeScroll(scrollablePanel1);
        }

        private void fitToWidthToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FitToWidth();
        }

        private void fitToHeightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FitToHeight();
        }

        private void fitPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FitToPage();
        }

        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZoomIn(0);
        }


        private void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZoomOut(0);
        }

        /// <summary>
        /// Same steps as the Tools menu auto-rotate item: wait message, bar, controls off, then
        /// backgroundWorker2.
        /// </summary>
        private void autoRotate_Click(object sender, EventArgs e)
        {
            lblFilled.Text = "Please wait while program auto-rotating page ...";
            toolStripProgressBar1.Visible = true;

            // The page's tools stay off until the worker is done, so that nothing starts it twice.
            SetControlsEnabled(false, true);

            // start autorotation in different thread
            this.backgroundWorker2.RunWorkerAsync();
        }

        private void saveAsPDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveAsPdf(false);
        }

        private void saveAsPDFFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveAsPdf(true);
        }

        private void setFontMenuItem_Click(object sender, EventArgs e)
        {
            ChangeFont();
        }


        /// <summary>
        /// While the button is checked, the hand tool is active with a four-way arrow cursor.
        /// Unchecking always returns to the select tool, whatever tool was active before.
        /// </summary>
        private void toolbtnPan_Click(object sender, EventArgs e)
        {
            //Enable Pan Tool
            if (toolbtnPan.Checked)
            {
                drawArea1.Document.CurrentTool = FormTool.ftHand;
                drawArea1.Cursor = System.Windows.Forms.Cursors.SizeAll;
            }
            else
            {
                drawArea1.Document.CurrentTool = FormTool.ftSelect;
                drawArea1.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Process.Start with a web address opens it in the default browser through the shell.
        /// </summary>
        private void helpToolVisitWebSite_Click(object sender, EventArgs e)
        {//help->visit our website
            string strURL = "http://www.vendor.example/formfiller.html";
            System.Diagnostics.Process.Start(strURL);
        }

        /// <summary>
        /// The empty-state label starts the same open path as File &gt; Open.
        /// </summary>
        private void lblNoProjectOpen_Click(object sender, EventArgs e)
        {
            //lblNoProjectOpen click handler
            OpenDocument();
        }

        private void comboFonts_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplySelectedFont();
        }

        private void comboFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplySelectedFontSize();
        }


        /// <summary>
        /// The document is null until Load assigns one, and with no current page there is nothing
        /// to fit. From the second Resize on, only the three fit modes are recomputed for the new
        /// panel size, and a percentage zoom is left as it is. Setting the same SelectedIndex again
        /// does not raise SelectedIndexChanged.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            //only scaleto fit
            if (drawArea1.Document == null) return;
            if (drawArea1.Document.iCurrentPage == -1) return;

            if (m_oldWidth != 0)
            {
                switch (comboZoom.SelectedIndex)
                {
                    case 0:
                    {
                        SetZoom(GetFitWidthZoom());
                        comboZoom.SelectedIndex = 0;
                    }
                    break;
                    case 1:
                    {
                        SetZoom(GetFitHeightZoom());
                        comboZoom.SelectedIndex = 1;
                    }
                    break;
                    case 2:
                    {
                        SetZoom(GetFitPageZoom());
                        comboZoom.SelectedIndex = 2;
                    }
                    break;
                }
            }

            m_oldWidth = Width;
            
        }


        /// <summary>
        /// Cancels closing when the user picks Cancel in the save prompt.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = AskToSave();
        }

        /// <summary>
        /// Adds the chosen picture at its own pixel size, 20 px from the left, at the page row that
        /// is currently scrolled to the top. The scroll offset is divided by the zoom, so a scroll
        /// of 500 at factor 0.5 places the picture at y = 1000 in page pixels.
        /// </summary>
        private void pictureFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //insert picture from file
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                PictureTool data = new PictureTool();

                data.Picture = new Bitmap(openFileDialog1.FileName);
                data.Rectangle = new Rectangle(20, 
                                               (int)(scrollablePanel1.VerticalScroll.Value / drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].ScaleFactor),
                                               data.Picture.Width,
                                               data.Picture.Height);
				drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].AddObject(data);
                drawArea1.Refresh();
            }
        }

        private void pDFSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowPdfSettings();
        }

        /// <summary>
        /// Runs on the worker thread. Each step is optional and they run in this order, so noise
        /// removal works on the straightened image and field detection on the cleaned one.
        /// </summary>
        private void backgroundWorker4_DoWork(object sender, DoWorkEventArgs e)
        {
            // scanned and loaded successfully
            OpenFileDlgParams pars = (OpenFileDlgParams)e.Argument;


            if (pars.bAutoRotate)
                drawArea1.Document.listPages[this.drawArea1.Document.iCurrentPage].AutoDeskewImage();

            if (pars.bAutoRemoveNoise)
                RemoveNoiseFromPage();

            if (pars.bAutoFill)
                DetectTextFields(true, true);
        }

        /// <summary>
        /// Runs on the UI thread. It restores the Blocks style that ProcessOpenedImage replaced
        /// with Marquee, turns all controls back on, and marks the document modified.
        /// </summary>
        private void backgroundWorker4_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {      
            toolStripProgressBar1.Style = ProgressBarStyle.Blocks;

            toolStripProgressBar1.Visible = false;
            drawArea1.Focus();
            drawArea1.Refresh();
            SetControlsEnabled(true, true);
            SetModified(true);
        }

        /// <summary>
        /// Opens the purchase page in the default browser through the shell.
        /// </summary>
        private void purchaseNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strURL = "http://www.vendor.example/buy/formfiller.html";
            System.Diagnostics.Process.Start(strURL);
        }

        /// <summary>
        /// Toggles fit-to-page printing for all later print jobs and keeps the menu check mark in
        /// step.
        /// </summary>
        private void fitToPageWhilePrintingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_bScaleToFit = !m_bScaleToFit;
            fitToPageWhilePrintingToolStripMenuItem.Checked = m_bScaleToFit;
        }

        /// <summary>
        /// Toggles printing without the page image for all later jobs and keeps the check mark in
        /// step.
        /// </summary>
        private void printWithoutBackgroundFormToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            m_bWithoutForm = !m_bWithoutForm;
            printWithoutBackgroundFormToolStripMenuItem1.Checked = m_bWithoutForm;
        }

        /// <summary>
        /// PrintDocument.Print raises PrintPage before it returns, so the flag applies to exactly
        /// this one job and is then turned off again.
        /// </summary>
        private void printWithoutBackgroundFormToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_bWithoutForm = true;
            PrintForm();
            m_bWithoutForm = false;
        }

        private void saveAsPictureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveAsPicture();
        }

        /// <summary>
        /// Same single-job pattern, using the fit-to-page flag.
        /// </summary>
        private void printToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            m_bScaleToFit = true;
            PrintForm();
            m_bScaleToFit = false;
        }
        #endregion
    }
}
