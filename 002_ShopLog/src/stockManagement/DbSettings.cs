/*
 * Lets the user choose this PC's database role and stores it in the application settings. On load,
 * the saved role, server name and stored sa password fill the controls. On save, the radio choice
 * becomes a role string. Switching into Server first runs SetupServer, which sends each step
 * through RunStep into the log box. Client saves the server name and password before the role
 * itself is written. Closing the form also hides any open form named GrayEffectForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Melvalix.Core;
using stockManagement.Properties;

namespace stockManagement
{
    /// <summary>
    /// This PC's role (Properties.Settings PCType): StandAlone, Server (the main computer holding the database) or
    /// Client (works on the server PC's database with its sa password). Server and Client need the Pro plan.
    /// Becoming the Server runs the SQL Server setup and carries this PC's data over, step by step, and shows the
    /// sa password the Client PCs must enter. The new role is used after a restart (the connection string is cached).
    /// </summary>
    public class DbSettings : Form
    {
        private Panel panel1;
        private Label header;
        private Button btnClose;
        private RadioButton rbStandAlone;
        private RadioButton rbServer;
        private RadioButton rbClient;
        private Label lblPro;
        private Label lblServerName;
        private TextBox txtServerPCName;
        private Label lblSaPassword;
        private TextBox txtSaPassword;
        private TextBox txtLog;
        private Button btnSave;

        public DbSettings()
        {
            InitializeComponent();
        }

        private void DbSettings_Load(object sender, EventArgs e)
        {
            // Any PCType other than "Server" or "Client", an empty one included, falls back to
            // StandAlone.
            string pcType = Properties.Settings.Default.PCType;
            rbServer.Checked = pcType == "Server";
            rbClient.Checked = pcType == "Client";
            rbStandAlone.Checked = !rbServer.Checked && !rbClient.Checked;
            txtServerPCName.Text = Properties.Settings.Default.serverPCname;
            // Checked is set before Enabled, so a saved Server or Client role still shows as
            // checked on a non-Pro licence; it just can't be picked again.
            bool pro = LicenseTier.IsAtLeast("Pro");
            rbServer.Enabled = pro;
            rbClient.Enabled = pro;
            lblPro.Visible = !pro;
            // Called directly so the Client-only field states are right even when the assignments
            // above raised no CheckedChanged; the handler ignores its arguments.
            rbRole_CheckedChanged(null, null);
            try
            {
                // The password is read only for Server or Client, and a null from the store shows
                // as an empty box; a load error is shown, but the form still opens.
                if (!rbStandAlone.Checked) txtSaPassword.Text = SqlCredentialStore.Load() ?? "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void rbRole_CheckedChanged(object sender, EventArgs e)
        {
            // Only Client types the name and password; for Server the password box just displays
            // the value that setup produced.
            txtServerPCName.Enabled = rbClient.Checked;
            txtSaPassword.ReadOnly = !rbClient.Checked;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Produces the same three strings that DbSettings_Load compares against.
            string pcType = rbServer.Checked ? "Server" : rbClient.Checked ? "Client" : "StandAlone";
            // The name is trimmed before this check but the password is not, so a password of
            // spaces passes.
            if (pcType == "Client" && (txtServerPCName.Text.Trim() == "" || txtSaPassword.Text == ""))
            {
                MessageBox.Show(AppLanguage.T("Please enter the server PC name and its sa password."), AppLanguage.T("Database Settings"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                // Setup runs only when switching into Server; saving an existing Server again
                // skips it. RunStep catches step failures, so the role is still saved after failed
                // steps.
                if (pcType == "Server" && Properties.Settings.Default.PCType != "Server")
                    SetupServer();
                if (pcType == "Client")
                {
                    Properties.Settings.Default.serverPCname = txtServerPCName.Text.Trim();
                    SqlCredentialStore.Save(txtSaPassword.Text);
                }
                // The role is written after setup and the credential save, so an exception in
                // those leaves the stored PCType unchanged.
                Properties.Settings.Default.PCType = pcType;
                Properties.Settings.Default.Save();
                Cursor = Cursors.Default;
                MessageBox.Show(AppLanguage.T("Database settings saved. Please restart the application."), AppLanguage.T("Database Settings"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }

        // Each step reports its result and the next one runs anyway (the firewall rule is Windows-only, for one).
        private void SetupServer()
        {
            txtLog.Clear();
            txtSaPassword.Clear(); // only a password this setup sets is announced
            RunStep("Enable SQL Server logins (mixed mode)", SqlServerSetup.EnableMixedMode);
            RunStep("Set a new sa password", () => txtSaPassword.Text = SqlServerSetup.ResetSaPassword());
            // The argument is "64bit" or "32bit", chosen by the operating system's bitness.
            RunStep("Enable TCP/IP on port 1433", () => SqlServerSetup.EnableTcpIp(Environment.Is64BitOperatingSystem ? "64bit" : "32bit"));
            RunStep("Open port 1433 in the firewall", SqlServerSetup.AddFirewallRule);
            RunStep("Create the database", () => DatabaseRestore.EnsureServerDatabaseExists());
            RunStep("Carry this PC's data over", () => DatabaseRestore.ImportStandaloneDataToServer(null));
            if (txtSaPassword.Text != "")
                txtLog.AppendText(string.Format(AppLanguage.T("Client PCs enter this sa password: {0}"), txtSaPassword.Text) + Environment.NewLine);
        }

        /// <summary>
        /// Runs one action, turning any exception into "FAILED - message" instead of "OK", and
        /// appends "step: result" to the log. Refresh repaints the log right away, because the UI
        /// thread moves straight on to the next step.
        /// </summary>
        private void RunStep(string step, Action action)
        {
            string result;
            try
            {
                action();
                result = AppLanguage.T("OK");
            }
            catch (Exception ex)
            {
                result = AppLanguage.T("FAILED") + " - " + ex.Message;
            }
            txtLog.AppendText(AppLanguage.T(step) + ": " + result + Environment.NewLine);
            txtLog.Refresh();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            // Walks backward by index through the open forms, hiding each one named
            // GrayEffectForm.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }

        private RadioButton NewRadio(string name, string text, int y)
        {
            // All three radios share rbRole_CheckedChanged and sit at x 30; y sets each one's row.
            RadioButton rb = new RadioButton();
            rb.AutoSize = true;
            rb.Font = new Font("Calibri Light", 14.25F);
            rb.Location = new Point(30, y);
            rb.Name = name;
            rb.Text = AppLanguage.T(text);
            rb.CheckedChanged += new EventHandler(this.rbRole_CheckedChanged);
            return rb;
        }

        private Label NewLabel(string name, string text, int x, int y)
        {
            // Text passes through AppLanguage.T, so callers give the untranslated text.
            Label label = new Label();
            label.AutoSize = true;
            label.Font = new Font("Calibri Light", 14.25F);
            label.ForeColor = Color.FromArgb(64, 64, 64);
            label.Location = new Point(x, y);
            label.Name = name;
            label.Text = AppLanguage.T(text);
            return label;
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.header = new Label();
            this.btnClose = new Button();
            this.txtServerPCName = new TextBox();
            this.txtSaPassword = new TextBox();
            this.txtLog = new TextBox();
            this.btnSave = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.panel1.BackColor = Color.FromArgb(52, 58, 64);
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(640, 49);

            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 24F);
            this.header.ForeColor = SystemColors.Control;
            this.header.Location = new Point(4, 5);
            this.header.Name = "header";
            this.header.Text = AppLanguage.T("Database Settings");

            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.BackColor = Color.FromArgb(192, 57, 43);
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Image = Resources.delete1;
            this.btnClose.Location = new Point(570, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(61, 37);
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            this.rbStandAlone = NewRadio("rbStandAlone", "Only this PC (StandAlone)", 65);
            this.rbServer = NewRadio("rbServer", "Main computer holding the data (Server)", 100);
            this.rbClient = NewRadio("rbClient", "Other computer using the main computer's data (Client)", 135);
            this.lblPro = NewLabel("lblPro", "Server and Client (multi-PC) need the Pro plan.", 30, 170);
            this.lblPro.ForeColor = Color.FromArgb(192, 57, 43);

            this.lblServerName = NewLabel("lblServerName", "Server PC Name", 30, 205);
            this.txtServerPCName.Font = new Font("Calibri Light", 14.25F);
            this.txtServerPCName.Location = new Point(30, 231);
            this.txtServerPCName.Name = "txtServerPCName";
            this.txtServerPCName.Size = new Size(280, 32);

            this.lblSaPassword = NewLabel("lblSaPassword", "sa Password", 330, 205);
            this.txtSaPassword.Font = new Font("Calibri Light", 14.25F);
            this.txtSaPassword.Location = new Point(330, 231);
            this.txtSaPassword.Name = "txtSaPassword";
            this.txtSaPassword.Size = new Size(280, 32);

            this.txtLog.BackColor = Color.White;
            this.txtLog.Font = new Font("Segoe UI", 10F);
            this.txtLog.Location = new Point(30, 280);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = ScrollBars.Vertical;
            this.txtLog.Size = new Size(580, 170);

            this.btnSave.BackColor = Color.FromArgb(30, 144, 255);
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("Calibri Light", 15F);
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Image = Resources.save_white;
            this.btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSave.Location = new Point(490, 465);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(120, 45);
            this.btnSave.Text = AppLanguage.T("SAVE");
            this.btnSave.TextAlign = ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);

            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(640, 530);
            this.Controls.Add(this.rbStandAlone);
            this.Controls.Add(this.rbServer);
            this.Controls.Add(this.rbClient);
            this.Controls.Add(this.lblPro);
            this.Controls.Add(this.lblServerName);
            this.Controls.Add(this.txtServerPCName);
            this.Controls.Add(this.lblSaPassword);
            this.Controls.Add(this.txtSaPassword);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "DbSettings";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DbSettings";
            this.Load += new EventHandler(this.DbSettings_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
