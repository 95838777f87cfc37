/*
 * Borderless, topmost confirmation for leaving the application. Yes subscribes ExitAfterDialog to
 * Application.Idle and closes. That handler waits until the form no longer reports Modal, then
 * unsubscribes and calls Application.Exit. No only closes. Either way, FormClosed hides any
 * GrayEffectForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace stockManagement
{
    /// <summary>Asks whether to exit ShopLog; Yes ends the application, No returns to it.</summary>
    public class ExitWarningForm : Form
    {
        private Label lblMessage;
        private Button btnYes;
        private Button btnNo;

        public ExitWarningForm()
        {
            InitializeComponent();
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            // Under Mono, Application.Exit() inside this dialog's loop ends only that loop: exit once it has ended.
            Application.Idle += ExitAfterDialog;
            Close();
        }

        private void ExitAfterDialog(object sender, EventArgs e)
        {
            // Idle can fire while the dialog's loop is still running; skipping those calls makes
            // Exit run from the outer loop.
            if (Modal) return;
            // Unsubscribed first, so Exit is called only once.
            Application.Idle -= ExitAfterDialog;
            Application.Exit();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ExitWarningForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }

        /// <summary>
        /// AcceptButton and CancelButton both point at No, so Enter and Esc both return to the
        /// application.
        /// </summary>
        private void InitializeComponent()
        {
            lblMessage = new Label();
            btnYes = new Button();
            btnNo = new Button();
            SuspendLayout();
            lblMessage.Font = new Font("Segoe UI", 11F);
            lblMessage.Location = new Point(20, 20);
            lblMessage.Size = new Size(320, 50);
            lblMessage.Text = AppLanguage.T("Do you want to exit ShopLog?");
            btnYes.Location = new Point(160, 80);
            btnYes.Name = "btnYes";
            btnYes.Size = new Size(85, 30);
            btnYes.Text = AppLanguage.T("Yes");
            btnYes.Click += btnYes_Click;
            btnNo.Location = new Point(255, 80);
            btnNo.Name = "btnNo";
            btnNo.Size = new Size(85, 30);
            btnNo.Text = AppLanguage.T("No");
            btnNo.Click += btnNo_Click;
            AcceptButton = btnNo;
            CancelButton = btnNo;
            ClientSize = new Size(360, 125);
            Controls.Add(lblMessage);
            Controls.Add(btnYes);
            Controls.Add(btnNo);
            FormBorderStyle = FormBorderStyle.None;
            Name = "ExitWarningForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = AppLanguage.T("Exit");
            TopMost = true;
            FormClosed += ExitWarningForm_FormClosed;
            ResumeLayout(false);
        }
    }
}
