/*
 * Lets the user pick a storage folder and saves it through CoreConfig.SetStorageLocation. The path
 * box is read-only, so Browse is the only way to change the folder. However the form closes, it
 * hides every open form named GrayEffectForm, the overlay shown behind dialogs.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Melvalix.Core
{
    /// <summary>
    /// Shows the storage folder and lets the user choose another one, saved with CoreConfig.SetStorageLocation.
    /// </summary>
    public class Storage : Form
    {
        private Label lblTitle;
        private TextBox txtPath;
        private Button btnBrowse;
        private Button btnSave;
        private Button btnCancel;

        public Storage()
        {
            InitializeComponent();
            txtPath.Text = CoreConfig.StorageLocation;
        }

        /// <summary>Saves the chosen folder; asks for one when none is chosen.</summary>
        private bool SaveFolder(string path)
        {
            if (path == "")
            {
                MessageBox.Show(CoreConfig.T("Please choose a folder."), CoreConfig.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            CoreConfig.SetStorageLocation(path);
            return true;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var dlg = new FolderBrowserDialog())
            {
                dlg.Description = CoreConfig.T("Choose the storage folder");
                // Starts the browser at the current folder only when that folder exists. Otherwise
                // the browser opens at its default location.
                if (Directory.Exists(txtPath.Text)) dlg.SelectedPath = txtPath.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK) txtPath.Text = dlg.SelectedPath;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only a successful save closes the form with OK. On an empty path the warning shows
            // and the dialog stays open.
            if (SaveFolder(txtPath.Text.Trim())) DialogResult = DialogResult.OK;
        }

        private void Storage_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Walks the open forms backwards by index. It hides the overlays rather than closing
            // them, so they are not disposed here.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }

        private void InitializeComponent()
        {
            lblTitle = new Label();
            txtPath = new TextBox();
            btnBrowse = new Button();
            btnSave = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lblTitle.AutoSize = true;
            lblTitle.Location = new System.Drawing.Point(12, 15);
            lblTitle.Text = CoreConfig.T("Storage Location");
            txtPath.Location = new System.Drawing.Point(12, 38);
            txtPath.ReadOnly = true;
            txtPath.Size = new System.Drawing.Size(360, 23);
            btnBrowse.Location = new System.Drawing.Point(378, 36);
            btnBrowse.Size = new System.Drawing.Size(80, 27);
            btnBrowse.Text = CoreConfig.T("Browse");
            btnBrowse.Click += btnBrowse_Click;
            btnSave.Location = new System.Drawing.Point(302, 80);
            btnSave.Size = new System.Drawing.Size(75, 28);
            btnSave.Text = CoreConfig.T("Save");
            btnSave.Click += btnSave_Click;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(383, 80);
            btnCancel.Size = new System.Drawing.Size(75, 28);
            btnCancel.Text = CoreConfig.T("Cancel");
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(472, 122);
            Controls.Add(lblTitle);
            Controls.Add(txtPath);
            Controls.Add(btnBrowse);
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Storage";
            StartPosition = FormStartPosition.CenterScreen;
            Text = CoreConfig.T("Storage");
            FormClosed += Storage_FormClosed;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
