/*
 * Builds its text from LicenseInfo. The one OK button is both the accept and the cancel button, so
 * Enter and Esc each close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FormDrawing
{
  /// <summary>
  /// Help > About: the product's name, version, web site and support address.
  /// </summary>
  public class AboutDialog : Form
  {
    private Label lblAbout;
    private Button btnOK;

    public AboutDialog()
    {
      InitializeComponent();
    }
    private void InitializeComponent()
    {
      lblAbout = new Label();
      btnOK = new Button();
      SuspendLayout();
      lblAbout.Location = new Point(12, 12);
      lblAbout.Name = "lblAbout";
      lblAbout.Size = new Size(360, 80);
      lblAbout.Text = LicenseInfo.ProductName + " " + LicenseInfo.ProductVersion + "\r\n\r\n"
        + LicenseInfo.WebsiteUrl + "\r\n" + LicenseInfo.SupportEmail;
      btnOK.DialogResult = DialogResult.OK;
      btnOK.Location = new Point(297, 100);
      btnOK.Name = "btnOK";
      btnOK.Size = new Size(75, 23);
      btnOK.Text = "OK";
      AcceptButton = btnOK;
      CancelButton = btnOK;
      ClientSize = new Size(384, 135);
      Controls.Add(lblAbout);
      Controls.Add(btnOK);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "AboutDialog";
      StartPosition = FormStartPosition.CenterParent;
      Text = "About";
      ResumeLayout(false);
    }
  }
}
