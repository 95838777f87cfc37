/*
 * The first window of the program. On Load, a non-client PC first ensures the server database
 * exists. Every PC then test-opens a connection; on failure it shows the error and closes. The
 * licence check follows, and it also closes the form when it fails. Login looks the user up with a
 * parameterized query, then compares the password again here with exact case. On a match it opens
 * Form1 showing the stored user name and hides itself until Form1 closes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Melvalix.Core;

namespace stockManagement
{
    /// <summary>
    /// The start: checks that the database server answers, creates ShoplogDB when it is missing, runs the
    /// licence check, then asks for the user name and password and opens the main window.
    /// </summary>
    public class Prerequisites : Form
    {
        private Label lblTitle;
        private Label lblUsername;
        private Label lblPassword;
        private TextBox txtUsername;
        private TextBox txtPassword;
        private Button btnLogin;
        private Button btnExit;

        public Prerequisites()
        {
            InitializeComponent();
        }

        private void Prerequisites_Load(object sender, EventArgs e)
        {
            try
            {
                // Only a PC whose PCType is not "Client" may create the database; a client only
                // tests the connection below.
                if (Properties.Settings.Default.PCType != "Client")
                    DatabaseRestore.EnsureServerDatabaseExists();
                // Opening and disposing is just a reachability test.
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                    con.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show(AppLanguage.T("The database server is not answering. Please check that SQL Server is running.")
                    + "\n\n" + ex.Message, AppLanguage.T("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returns so the licence check never runs without a working database.
                Close();
                return;
            }

            // A failed licence check closes the login form before anyone can sign in.
            if (!LicenseManager.CheckAtStartup())
                Close();
        }

        /// <summary>Asks for a product key and sends it to the licence server.</summary>
        public void ActivateLicenseManually()
        {
            LicenseManager.ActivateManually();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            DataTable user = new DataTable();
            // Parameters keep the typed name and password out of the SQL text. The user name is
            // trimmed but the password is not.
            using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
            using (SqlDataAdapter sda = new SqlDataAdapter("SELECT Username, Password FROM Users WHERE Username=@Username AND Password=@Password", con))
            {
                sda.SelectCommand.Parameters.AddWithValue("@Username", txtUsername.Text.Trim());
                sda.SelectCommand.Parameters.AddWithValue("@Password", txtPassword.Text);
                sda.Fill(user);
            }

            // The server compares without case: the password must match exactly.
            if (user.Rows.Count == 0 || (string)user.Rows[0]["Password"] != txtPassword.Text)
            {
                MessageBox.Show(AppLanguage.T("Wrong user name or password."), AppLanguage.T("Login"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPassword.Clear();
                txtPassword.Focus();
                return;
            }

            // The label gets the user name as the database stores it, not as typed.
            Form1 main = new Form1();
            main.lblUser.Text = user.Rows[0]["Username"].ToString();
            // Closing the main window also closes this hidden login form.
            main.FormClosed += (s, args) => Close();
            main.Show();
            // Hidden, not closed, so the form stays alive until the main window's FormClosed
            // closes it.
            Hide();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            lblTitle = new Label();
            lblUsername = new Label();
            lblPassword = new Label();
            txtUsername = new TextBox();
            txtPassword = new TextBox();
            btnLogin = new Button();
            btnExit = new Button();
            SuspendLayout();
            lblTitle.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
            lblTitle.Location = new Point(20, 15);
            lblTitle.Size = new Size(300, 35);
            lblTitle.Text = "ShopLog";
            lblUsername.AutoSize = true;
            lblUsername.Location = new Point(20, 65);
            lblUsername.Text = AppLanguage.T("User Name");
            txtUsername.Location = new Point(20, 85);
            txtUsername.Name = "txtUsername";
            txtUsername.Size = new Size(300, 25);
            lblPassword.AutoSize = true;
            lblPassword.Location = new Point(20, 120);
            lblPassword.Text = AppLanguage.T("Password");
            txtPassword.Location = new Point(20, 140);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new Size(300, 25);
            txtPassword.UseSystemPasswordChar = true;
            btnLogin.Location = new Point(140, 185);
            btnLogin.Name = "btnLogin";
            btnLogin.Size = new Size(85, 30);
            btnLogin.Text = AppLanguage.T("Login");
            btnLogin.Click += btnLogin_Click;
            btnExit.Location = new Point(235, 185);
            btnExit.Name = "btnExit";
            btnExit.Size = new Size(85, 30);
            btnExit.Text = AppLanguage.T("Exit");
            btnExit.Click += btnExit_Click;
            AcceptButton = btnLogin;
            CancelButton = btnExit;
            ClientSize = new Size(340, 235);
            Controls.Add(lblTitle);
            Controls.Add(lblUsername);
            Controls.Add(txtUsername);
            Controls.Add(lblPassword);
            Controls.Add(txtPassword);
            Controls.Add(btnLogin);
            Controls.Add(btnExit);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "Prerequisites";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ShopLog - " + AppLanguage.T("Login");
            Load += Prerequisites_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
