/*
 * Asks for a product key in a small modal dialog. Only btnOk sets DialogResult.OK, and only after
 * checking that the trimmed key is not empty, so a caller that reads ProductKey after OK gets
 * text.
 */
using System;
using System.Windows.Forms;

namespace Melvalix.Core
{
    /// <summary>Core's own plain product-key prompt, used when the host supplies no ActivationPrompt.</summary>
    public class ActivationForm : Form
    {
        private Label lblKey;
        private TextBox txtProductKey;
        private Button btnOk;
        private Button btnCancel;

        public ActivationForm()
        {
            InitializeComponent();
        }

        /// <summary>The key the user entered; read after ShowDialog() == DialogResult.OK.</summary>
        public string ProductKey => txtProductKey.Text.Trim();

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Input that is only whitespace counts as empty because ProductKey trims it. The
            // warning shows and the dialog stays open.
            if (ProductKey == "")
            {
                MessageBox.Show(CoreConfig.T("Please enter the product key."), CoreConfig.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// btnOk has no DialogResult of its own, so Enter goes through the click handler's check,
        /// while Cancel and Esc close at once.
        /// </summary>
        private void InitializeComponent()
        {
            lblKey = new Label();
            txtProductKey = new TextBox();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lblKey.AutoSize = true;
            lblKey.Location = new System.Drawing.Point(12, 15);
            lblKey.Text = CoreConfig.T("Product Key");
            txtProductKey.Location = new System.Drawing.Point(12, 38);
            txtProductKey.Size = new System.Drawing.Size(360, 23);
            btnOk.Location = new System.Drawing.Point(216, 75);
            btnOk.Size = new System.Drawing.Size(75, 28);
            btnOk.Text = CoreConfig.T("OK");
            btnOk.Click += btnOk_Click;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(297, 75);
            btnCancel.Size = new System.Drawing.Size(75, 28);
            btnCancel.Text = CoreConfig.T("Cancel");
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(386, 115);
            Controls.Add(lblKey);
            Controls.Add(txtProductKey);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ActivationForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = CoreConfig.T("Activate") + " " + CoreConfig.ProductName;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
