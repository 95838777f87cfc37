/*
 * Builds a fixed-size About dialog in code from CoreConfig: the logo, the product name, a version
 * taken from the entry assembly, and a link to the product page that the shell opens.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Melvalix.Core
{
    /// <summary>About screen: the product's name, logo, version and product page.</summary>
    public class AboutUs : Form
    {
        private PictureBox picLogo;
        private Label lblProduct;
        private Label lblVersion;
        private LinkLabel lnkProductPage;
        private Button btnOk;

        public AboutUs()
        {
            InitializeComponent();
        }

        private void lnkProductPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Passes the URL to the shell, which opens it in the default handler. Any failure
                // is shown in a message box instead of being thrown.
                Process.Start(CoreConfig.ProductPageUrl);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, CoreConfig.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Hides the logo when CoreConfig gives no image and the link when no URL is set. The
        /// version uses this assembly when there is no entry assembly.
        /// </summary>
        private void InitializeComponent()
        {
            picLogo = new PictureBox();
            lblProduct = new Label();
            lblVersion = new Label();
            lnkProductPage = new LinkLabel();
            btnOk = new Button();
            SuspendLayout();
            picLogo.Image = CoreConfig.ProductLogo();
            picLogo.Location = new Point(12, 12);
            picLogo.Size = new Size(96, 96);
            picLogo.SizeMode = PictureBoxSizeMode.Zoom;
            picLogo.Visible = picLogo.Image != null;
            lblProduct.AutoSize = true;
            lblProduct.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
            lblProduct.Location = new Point(120, 18);
            lblProduct.Text = CoreConfig.ProductName;
            lblVersion.AutoSize = true;
            lblVersion.Location = new Point(122, 58);
            lblVersion.Text = CoreConfig.T("Version") + " "
                + (Assembly.GetEntryAssembly() ?? typeof(AboutUs).Assembly).GetName().Version;
            lnkProductPage.AutoSize = true;
            lnkProductPage.Location = new Point(122, 82);
            lnkProductPage.Text = CoreConfig.ProductPageUrl ?? "";
            lnkProductPage.Visible = CoreConfig.ProductPageUrl != null;
            lnkProductPage.LinkClicked += lnkProductPage_LinkClicked;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(297, 120);
            btnOk.Size = new Size(75, 28);
            btnOk.Text = CoreConfig.T("OK");
            AcceptButton = btnOk;
            CancelButton = btnOk;
            ClientSize = new Size(386, 160);
            Controls.Add(picLogo);
            Controls.Add(lblProduct);
            Controls.Add(lblVersion);
            Controls.Add(lnkProductPage);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutUs";
            StartPosition = FormStartPosition.CenterScreen;
            Text = CoreConfig.T("About") + " " + CoreConfig.ProductName;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
