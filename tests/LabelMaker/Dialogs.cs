using System;
using System.Linq;
using System.Windows.Forms;

namespace Enterprise.Tests.LabelMaker
{
    /// <summary>
    /// Answers the next modal window the code opens (it runs inside the modal loop on a WinForms timer).
    /// </summary>
    internal static class Dialogs
    {
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            var timer = new Timer() { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
                if (dialog == null)
                    return;
                timer.Stop();
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        /// <summary>
        /// Types the file name into the next Save / Open file dialog and presses its button.
        /// </summary>
        public static void AnswerFileDialog(string fileName)
        {
            Answer<Form>(dialog =>
            {
                if (dialog.GetType().Name != "DialogForm")
                    throw new InvalidOperationException("expected a file dialog, got " + dialog.GetType().Name);
                ComboBox name = dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).Last();
                name.Text = fileName;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
        }

        /// <summary>
        /// Presses the button of a MessageBox that gives the wanted result.
        /// </summary>
        public static void AnswerMessageBox(DialogResult result)
        {
            Answer<Form>(dialog =>
            {
                Button button = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == result);
                if (button != null)
                    button.PerformClick();
                else
                    dialog.DialogResult = result;
            });
        }
    }
}
