/*
 * Three public check boxes, all unchecked at first, which the caller reads once ShowDialog
 * returns; OK and Cancel close it through their DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FormDrawing
{
  /// <summary>
  /// Asks what to do with an image that has just been opened.
  /// </summary>
  public class OpenOptionsDialog : Form
  {
    public CheckBox checkAutoFill;
    public CheckBox checkAutoRotate;
    public CheckBox checkRemoveNoise;
    private Button btnOK;
    private Button btnCancel;

    public OpenOptionsDialog()
    {
      InitializeComponent();
    }
    private void InitializeComponent()
    {
      checkAutoFill = new CheckBox();
      checkAutoRotate = new CheckBox();
      checkRemoveNoise = new CheckBox();
      btnOK = new Button();
      btnCancel = new Button();
      SuspendLayout();
      checkAutoFill.Location = new Point(12, 12);
      checkAutoFill.Name = "checkAutoFill";
      checkAutoFill.Size = new Size(300, 24);
      checkAutoFill.Text = "Find the fields to fill";
      checkAutoRotate.Location = new Point(12, 42);
      checkAutoRotate.Name = "checkAutoRotate";
      checkAutoRotate.Size = new Size(300, 24);
      checkAutoRotate.Text = "Straighten the page (auto-rotation)";
      checkRemoveNoise.Location = new Point(12, 72);
      checkRemoveNoise.Name = "checkRemoveNoise";
      checkRemoveNoise.Size = new Size(300, 24);
      checkRemoveNoise.Text = "Remove the picture noise";
      btnOK.DialogResult = DialogResult.OK;
      btnOK.Location = new Point(156, 108);
      btnOK.Name = "btnOK";
      btnOK.Size = new Size(75, 23);
      btnOK.Text = "OK";
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Location = new Point(237, 108);
      btnCancel.Name = "btnCancel";
      btnCancel.Size = new Size(75, 23);
      btnCancel.Text = "Cancel";
      AcceptButton = btnOK;
      CancelButton = btnCancel;
      ClientSize = new Size(324, 143);
      Controls.Add(checkAutoFill);
      Controls.Add(checkAutoRotate);
      Controls.Add(checkRemoveNoise);
      Controls.Add(btnOK);
      Controls.Add(btnCancel);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "OpenOptionsDialog";
      StartPosition = FormStartPosition.CenterParent;
      Text = "Open Options";
      ResumeLayout(false);
    }
  }
}
