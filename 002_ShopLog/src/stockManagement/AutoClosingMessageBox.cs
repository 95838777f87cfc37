/*
 * Shows a small fixed-size modal dialog with the text, a translated OK button and the caption. A
 * WinForms timer closes it after timeoutMs unless the user presses OK or Enter first.
 */
using System.Drawing;
using System.Windows.Forms;

namespace stockManagement
{
    /// <summary>A message that closes itself after a timeout.</summary>
    public static class AutoClosingMessageBox
    {
        public static void Show(string text, string caption, int timeoutMs)
        {
            // timeoutMs must be at least 1 because the WinForms timer rejects smaller intervals.
            // The form and the timer are both disposed once ShowDialog returns.
            using (Form box = new Form())
            using (Timer timer = new Timer { Interval = timeoutMs })
            {
                Button btnOk = new Button { Text = AppLanguage.T("OK"), DialogResult = DialogResult.OK, Location = new Point(255, 75), Size = new Size(75, 28) };
                box.Controls.Add(new Label { Text = text, Location = new Point(15, 15), Size = new Size(315, 55) });
                box.Controls.Add(btnOk);
                box.AcceptButton = btnOk;
                box.Text = caption;
                box.ClientSize = new Size(345, 115);
                box.FormBorderStyle = FormBorderStyle.FixedDialog;
                box.MaximizeBox = box.MinimizeBox = false;
                box.StartPosition = FormStartPosition.CenterScreen;
                // The timer must be started before ShowDialog, which blocks until the form closes.
                // Ticks arrive on the UI thread through the dialog's message loop, so Close here
                // ends ShowDialog.
                timer.Tick += (s, e) => box.Close();
                timer.Start();
                box.ShowDialog();
            }
        }
    }
}
