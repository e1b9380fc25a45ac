/*
 * A modal prompt used only through ShowPromptWindow, which fills the box from value and writes
 * back on OK. OK checks the text first in number mode.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace FormDrawing
{
  /// <summary>
  /// A prompt with one text box.
  /// </summary>
  public class InputBox : Form
  {
    private Label lblPrompt;
    private TextBox tbValue;
    private Button btnOK;
    private Button btnCancel;
    private bool bNumbersOnly;

    /// <summary>
    /// Puts the typed text into value on OK and leaves value as it was on Cancel. With
    /// bNumbersOnly the box accepts only a number (or nothing).
    /// </summary>
    public static void ShowPromptWindow(string prompt, string title, bool bNumbersOnly, ref string value)
    {
      using (InputBox box = new InputBox())
      {
        box.lblPrompt.Text = prompt;
        box.Text = title;
        box.tbValue.Text = value;
        box.bNumbersOnly = bNumbersOnly;
        if (box.ShowDialog() == DialogResult.OK)
          value = box.tbValue.Text;
      }
    }
    private InputBox()
    {
      InitializeComponent();
    }
    private void InitializeComponent()
    {
      lblPrompt = new Label();
      tbValue = new TextBox();
      btnOK = new Button();
      btnCancel = new Button();
      SuspendLayout();
      lblPrompt.Location = new Point(12, 12);
      lblPrompt.Name = "lblPrompt";
      lblPrompt.Size = new Size(300, 20);
      tbValue.Location = new Point(12, 36);
      tbValue.Name = "tbValue";
      tbValue.Size = new Size(300, 20);
      btnOK.Location = new Point(156, 68);
      btnOK.Name = "btnOK";
      btnOK.Size = new Size(75, 23);
      btnOK.Text = "OK";
      btnOK.Click += btnOK_Click;
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Location = new Point(237, 68);
      btnCancel.Name = "btnCancel";
      btnCancel.Size = new Size(75, 23);
      btnCancel.Text = "Cancel";
      AcceptButton = btnOK;
      CancelButton = btnCancel;
      ClientSize = new Size(324, 103);
      Controls.Add(lblPrompt);
      Controls.Add(tbValue);
      Controls.Add(btnOK);
      Controls.Add(btnCancel);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "InputBox";
      StartPosition = FormStartPosition.CenterParent;
      ResumeLayout(false);
      PerformLayout();
    }
    private void btnOK_Click(object sender, EventArgs e)
    {
      double number;
      // Empty text passes. Other text must parse as a number in the current culture, so "1,5"
      // passes where the comma is the decimal separator.
      if (bNumbersOnly && tbValue.Text != "" && !double.TryParse(tbValue.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
      {
        MessageBox.Show("Please enter a number.", Text);
        return;
      }
      // btnOK has no DialogResult of its own, so only this line closes the dialog with OK, and a
      // failed check leaves it open.
      DialogResult = DialogResult.OK;
    }
  }
}
