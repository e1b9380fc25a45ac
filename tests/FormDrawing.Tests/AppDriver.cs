using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Bytescout.FormFillerScout.Document;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FormDrawing.Tests
{
    /// <summary>
    /// The main window as the program starts it; its private members are reached by name, the
    /// way its menus and the draw area's events reach them.
    /// </summary>
    sealed class AppDriver : IDisposable
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        public readonly MainForm Form = new MainForm();

        static AppDriver()
        {
            // An exception in an event handler fails the test after the click, instead of closing
            // the window, which would ask to save with nobody to answer.
            Application.ThreadException += (sender, e) => inspectFailure = e.Exception;
        }

        public AppDriver()
        {
            answers.Clear();
            Form.Show();
            Application.DoEvents();
        }

        public T Field<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, Private).GetValue(Form);
        }

        public object Call(string name, params object[] args)
        {
            return typeof(MainForm).GetMethod(name, Private | BindingFlags.Public).Invoke(Form, args);
        }

        public DrawArea Area
        {
            get { return Field<DrawArea>("drawArea1"); }
        }

        public Page Page
        {
            get { return Area.Document.listPages[Area.Document.iCurrentPage]; }
        }

        public void Click(string item)
        {
            Field<ToolStripItem>(item).PerformClick();
            Application.DoEvents();
            Exception failure = inspectFailure;
            inspectFailure = null;
            if (failure != null)
                throw failure;
        }

        /// <summary>
        /// Raises one of the draw area's own event handlers.
        /// </summary>
        public void AreaEvent(string handler, EventArgs args)
        {
            typeof(DrawArea).GetMethod(handler, Private).Invoke(Area, new object[] { Area, args });
        }

        /// <summary>
        /// A left click at a point of the draw area, as a press and a release.
        /// </summary>
        public void ClickAt(int x, int y, MouseButtons button = MouseButtons.Left)
        {
            AreaEvent("DrawArea_MouseDown", new MouseEventArgs(button, 1, x, y, 0));
            AreaEvent("DrawArea_MouseUp", new MouseEventArgs(button, 1, x, y, 0));
        }

        public void Type(string text)
        {
            foreach (char c in text)
                AreaEvent("DrawArea_KeyPress", new KeyPressEventArgs(c));
        }

        public void Key(Keys key)
        {
            AreaEvent("DrawArea_PreviewKeyDown", new PreviewKeyDownEventArgs(key));
            AreaEvent("DrawArea_KeyDown", new KeyEventArgs(key));
        }

        static readonly Queue<KeyValuePair<DialogResult, Action<Form>>> answers = new Queue<KeyValuePair<DialogResult, Action<Form>>>();
        static Timer answerTimer;
        static readonly List<Form> answered = new List<Form>();
        static System.Threading.Thread timerThread;
        static Exception inspectFailure;

        /// <summary>
        /// Answers the next modal window (a dialog or a message box) that opens with a result, after
        /// handing it to inspect; calls queue up, one window each.
        /// </summary>
        public static void Answer(DialogResult result, Action<Form> inspect = null)
        {
            answers.Enqueue(new KeyValuePair<DialogResult, Action<Form>>(result, inspect));
            // A timer ticks on the thread that made it, and tests may run on another.
            if (answerTimer != null && timerThread == System.Threading.Thread.CurrentThread)
                return;
            if (answerTimer != null)
                answerTimer.Dispose();
            timerThread = System.Threading.Thread.CurrentThread;
            answerTimer = new Timer();
            answerTimer.Interval = 300;
            answerTimer.Tick += delegate
            {
                answered.RemoveAll(form => !form.Visible || form.IsDisposed);
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal && form.Visible && !answered.Contains(form) && answers.Count > 0)
                    {
                        KeyValuePair<DialogResult, Action<Form>> answer = answers.Dequeue();
                        answered.Add(form);
                        try
                        {
                            if (answer.Value != null)
                                answer.Value(form);
                        }
                        catch (Exception e)
                        {
                            // The window is answered all the same; the test fails after the click.
                            inspectFailure = e;
                        }
                        // OK goes through the window's own button, as a user's click does; after
                        // this tick, so that a message box that it opens is answered too.
                        form.BeginInvoke((MethodInvoker)delegate
                        {
                            if (answer.Key == DialogResult.OK && form.AcceptButton != null)
                                form.AcceptButton.PerformClick();
                            else
                                form.DialogResult = answer.Key;
                            // A window that stays (it refused the answer) may take the next one.
                            answered.Remove(form);
                        });
                        return;
                    }
                }
            };
            answerTimer.Start();
        }

        /// <summary>
        /// Answers a file dialog of the main window with a file name.
        /// </summary>
        public void AnswerFile(string dialog, string fileName)
        {
            FileDialog fileDialog = Field<FileDialog>(dialog);
            fileDialog.FileName = fileName;
            // It opens in the file's own small folder, also on a machine where no dialog has
            // remembered a folder yet.
            fileDialog.InitialDirectory = Path.GetDirectoryName(fileName);
            // The name is typed into the dialog's box, over the one that the program put there.
            Answer(DialogResult.OK, form => TypeFileName(form, Path.GetFileName(fileDialog.FileName), fileName));
        }

        static void TypeFileName(Control parent, string shown, string fileName)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is ComboBox && control.Text == shown)
                    control.Text = fileName;
                TypeFileName(control, shown, fileName);
            }
        }

        /// <summary>
        /// Lets the window run until the condition holds (work on background threads).
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// A new file name in a folder of its own: Mono's file dialogs hang on OK in a large one.
        /// </summary>
        public static string TempFile(string extension)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, "file" + extension);
        }

        /// <summary>
        /// A scanned form: labels, and a blank line to write on beside each, at 96 dpi.
        /// </summary>
        public static string MakeScan(double degrees = 0)
        {
            string path = TempFile(".png");
            using (Bitmap bmp = new Bitmap(800, 600))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font("Arial", 14))
            {
                g.Clear(Color.White);
                g.TranslateTransform(400, 300);
                g.RotateTransform((float)degrees);
                g.TranslateTransform(-400, -300);
                string[] labels = { "Name:", "Address:", "City:" };
                for (int i = 0; i < labels.Length; i++)
                {
                    g.DrawString(labels[i], font, Brushes.Black, 60, 100 + i * 120);
                    g.FillRectangle(Brushes.Black, 200, 120 + i * 120, 480, 2);
                }
                bmp.Save(path);
            }
            return path;
        }

        /// <summary>
        /// Opens an image as the program does once its file is chosen.
        /// </summary>
        public void OpenImage(string path)
        {
            Call("LoadImageFile", path);
            Call("SetControlsEnabled", true, false);
            Call("FitToWidth");
        }

        public void Dispose()
        {
            typeof(MainForm).GetField("m_bModified", Private).SetValue(Form, false);
            Form.Close();
            Form.Dispose();
        }
    }
}
