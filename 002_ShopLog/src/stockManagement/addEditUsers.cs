/*
 * Lists the Users table in a grid, loads a clicked user into the name and password boxes and one
 * check box per screen flag, and saves the form back as an INSERT or an UPDATE. The userId field
 * decides which one: a grid click sets it from the row, and NEW or a successful save resets it to
 * 0. The Screens array links each check box to its column and SQL parameter by index, so loading,
 * saving and the layout all follow the same order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Melvalix.Core;
using stockManagement.Properties;

namespace stockManagement
{
    /// <summary>
    /// The Users table: the user names and passwords checked at login, and the screens each user may open
    /// (the *Screen flags Form1 reads). Click a user in the list to edit it; NEW clears the form.
    /// </summary>
    public class addEditUsers : Form
    {
        /// <summary>
        /// Each name is a Users column and, with "@" in front, a parameter name. Its index picks
        /// the check box in chkScreens and the caption in ScreenCaptions, so a new screen needs an
        /// entry at the same place in both arrays and a column of that name.
        /// </summary>
        private static readonly string[] Screens =
            { "SuppliersScreen", "PurchaseScreen", "ProductsScreen", "CustomersScreen", "SaleScreen",
              "ReportsScreen", "SettingsScreen", "ExpenseScreen", "EmployeeScreen" };
        private static readonly string[] ScreenCaptions =
            { "Suppliers", "Purchase", "Products", "Customers", "Sale", "Reports", "Settings", "Expenses", "Staff" };

        private Panel panel1;
        private Label header;
        private Button btnClose;
        private DataGridView dgUsers;
        private DataGridViewTextBoxColumn colUserId;
        private DataGridViewTextBoxColumn colUsername;
        private Label lblUsername;
        private TextBox txtUsername;
        private Label lblPassword;
        private TextBox txtPassword;
        private Label lblScreens;
        private CheckBox[] chkScreens;
        private Button btnNew;
        private Button btnSave;
        /// <summary>
        /// 0 while the form holds a new user; otherwise it is the UserId that the next save
        /// updates.
        /// </summary>
        private int userId;

        public addEditUsers()
        {
            InitializeComponent();
        }

        private void addEditUsers_Load(object sender, EventArgs e)
        {
            LoadUsers();
        }

        private void LoadUsers()
        {
            try
            {
                DataTable dt = new DataTable();
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    // The list fetches only the id and name; the full row, with the password and
                    // flags, is read on each click.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT UserId, Username FROM Users ORDER BY Username", con);
                    da.Fill(dt);
                }
                dgUsers.DataSource = dt;
                dgUsers.ClearSelection();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void dgUsers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the column header gives a RowIndex of -1.
            if (e.RowIndex < 0) return;
            try
            {
                DataTable dt = new DataTable();
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM Users WHERE UserId = @UserId", con);
                    da.SelectCommand.Parameters.AddWithValue("@UserId", Convert.ToInt32(dgUsers.Rows[e.RowIndex].Cells["colUserId"].Value));
                    da.Fill(dt);
                }
                // If the user was deleted after the list loaded, the form keeps whatever it
                // already showed.
                if (dt.Rows.Count == 0) return;

                DataRow r = dt.Rows[0];
                userId = Convert.ToInt32(r["UserId"]);
                txtUsername.Text = r["Username"].ToString();
                txtPassword.Text = r["Password"].ToString();
                for (int i = 0; i < Screens.Length; i++)
                    chkScreens[i].Checked = Convert.ToBoolean(r[Screens[i]]);
                btnSave.Text = AppLanguage.T("UPDATE");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            userId = 0;
            txtUsername.Clear();
            txtPassword.Clear();
            foreach (CheckBox chk in chkScreens) chk.Checked = false;
            btnSave.Text = AppLanguage.T("SAVE");
            dgUsers.ClearSelection();
            txtUsername.Focus();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the user name is trimmed, so a password made of spaces passes this check and is
            // stored as typed.
            if (txtUsername.Text.Trim() == "" || txtPassword.Text == "")
            {
                MessageBox.Show(AppLanguage.T("Please enter user name and password."), AppLanguage.T("Users"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // For a new user this builds INSERT INTO Users (Username, Password,
                // SuppliersScreen, ..., EmployeeScreen) VALUES (@Username, @Password,
                // @SuppliersScreen, ..., @EmployeeScreen); column names come only from Screens,
                // and every value goes in as a parameter.
                string qry = userId == 0
                    ? "INSERT INTO Users (Username, Password, " + string.Join(", ", Screens) + ") VALUES (@Username, @Password, "
                        + string.Join(", ", Screens.Select(s => "@" + s)) + ")"
                    : "UPDATE Users SET Username = @Username, Password = @Password, "
                        + string.Join(", ", Screens.Select(s => s + " = @" + s)) + " WHERE UserId = @UserId";
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    SqlCommand cmd = new SqlCommand(qry, con);
                    cmd.Parameters.AddWithValue("@Username", txtUsername.Text.Trim());
                    cmd.Parameters.AddWithValue("@Password", txtPassword.Text);
                    for (int i = 0; i < Screens.Length; i++)
                        cmd.Parameters.AddWithValue("@" + Screens[i], chkScreens[i].Checked);
                    // @UserId is added in both cases, but the INSERT text does not refer to it.
                    cmd.Parameters.AddWithValue("@UserId", userId);
                    con.Open();
                    cmd.ExecuteNonQuery();
                }
                // userId must be read here, before NEW resets it to 0, to pick the "added" or
                // "updated" message.
                MessageBox.Show(AppLanguage.T(userId == 0 ? "User added successfully." : "User updated successfully."),
                    AppLanguage.T("Users"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                // NEW clears the form and sets userId to 0; the reload then shows the new or
                // renamed user in name order.
                btnNew.PerformClick();
                LoadUsers();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            // Counts down from the last open form and hides each one named GrayEffectForm, after
            // this form has been closed.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }

        /// <summary>
        /// Every button sits at y 455 and is 130 by 45 pixels, with its translated text on the
        /// right and the image on the left.
        /// </summary>
        private Button NewButton(string name, string text, Color back, Image image, int x, EventHandler click)
        {
            Button btn = new Button();
            btn.BackColor = back;
            btn.Cursor = Cursors.Hand;
            btn.FlatAppearance.BorderSize = 0;
            btn.FlatStyle = FlatStyle.Flat;
            btn.Font = new Font("Calibri Light", 15F);
            btn.ForeColor = Color.White;
            btn.Image = image;
            btn.ImageAlign = ContentAlignment.MiddleLeft;
            btn.Location = new Point(x, 455);
            btn.Name = name;
            btn.Size = new Size(130, 45);
            btn.Text = AppLanguage.T(text);
            btn.TextAlign = ContentAlignment.MiddleRight;
            btn.UseVisualStyleBackColor = false;
            btn.Click += click;
            return btn;
        }

        private Label NewLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Font = new Font("Calibri Light", 14.25F);
            label.ForeColor = Color.FromArgb(64, 64, 64);
            label.Location = new Point(x, y);
            label.Text = AppLanguage.T(text);
            return label;
        }

        /// <summary>
        /// The check boxes fall into two columns, with i % 2 picking x and i / 2 the row: index 5
        /// (Reports) lands at x 550, y 260, and the ninth (Staff) sits alone at x 310, y 340. The
        /// grid generates no columns, so the hidden colUserId and the name column bind by
        /// DataPropertyName.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.header = new Label();
            this.btnClose = new Button();
            this.dgUsers = new DataGridView();
            this.colUserId = new DataGridViewTextBoxColumn();
            this.colUsername = new DataGridViewTextBoxColumn();
            this.txtUsername = new TextBox();
            this.txtPassword = new TextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgUsers)).BeginInit();
            this.SuspendLayout();

            this.panel1.BackColor = Color.FromArgb(52, 58, 64);
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(800, 49);

            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 24F);
            this.header.ForeColor = SystemColors.Control;
            this.header.Location = new Point(4, 5);
            this.header.Name = "header";
            this.header.Text = AppLanguage.T("Users");

            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.BackColor = Color.FromArgb(192, 57, 43);
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Image = Resources.delete1;
            this.btnClose.Location = new Point(730, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(61, 37);
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            this.colUserId.DataPropertyName = "UserId";
            this.colUserId.Name = "colUserId";
            this.colUserId.Visible = false;
            this.colUsername.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colUsername.DataPropertyName = "Username";
            this.colUsername.HeaderText = AppLanguage.T("User Name");
            this.colUsername.Name = "colUsername";

            this.dgUsers.AllowUserToAddRows = false;
            this.dgUsers.AllowUserToDeleteRows = false;
            this.dgUsers.AutoGenerateColumns = false;
            this.dgUsers.BackgroundColor = Color.White;
            this.dgUsers.Columns.AddRange(new DataGridViewColumn[] { this.colUserId, this.colUsername });
            this.dgUsers.Font = new Font("Segoe UI", 11F);
            this.dgUsers.Location = new Point(20, 65);
            this.dgUsers.MultiSelect = false;
            this.dgUsers.Name = "dgUsers";
            this.dgUsers.ReadOnly = true;
            this.dgUsers.RowHeadersVisible = false;
            this.dgUsers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgUsers.Size = new Size(260, 435);
            this.dgUsers.CellClick += new DataGridViewCellEventHandler(this.dgUsers_CellClick);

            this.lblUsername = NewLabel("User Name", 310, 65);
            this.txtUsername.Font = new Font("Calibri Light", 14.25F);
            this.txtUsername.Location = new Point(310, 91);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new Size(220, 32);

            this.lblPassword = NewLabel("Password", 550, 65);
            this.txtPassword.Font = new Font("Calibri Light", 14.25F);
            this.txtPassword.Location = new Point(550, 91);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(220, 32);
            this.txtPassword.UseSystemPasswordChar = true;

            this.lblScreens = NewLabel("Screens this user can open", 310, 145);
            this.chkScreens = new CheckBox[Screens.Length];
            for (int i = 0; i < Screens.Length; i++)
            {
                this.chkScreens[i] = new CheckBox();
                this.chkScreens[i].AutoSize = true;
                this.chkScreens[i].Font = new Font("Calibri Light", 14.25F);
                this.chkScreens[i].Location = new Point(310 + (i % 2) * 240, 180 + (i / 2) * 40);
                this.chkScreens[i].Name = "chk" + Screens[i];
                this.chkScreens[i].Text = AppLanguage.T(ScreenCaptions[i]);
            }

            this.btnNew = NewButton("btnNew", "NEW", Color.FromArgb(90, 98, 108), Resources.add_person_white_24, 310, this.btnNew_Click);
            this.btnSave = NewButton("btnSave", "SAVE", Color.FromArgb(30, 144, 255), Resources.save_white, 475, this.btnSave_Click);

            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(800, 520);
            this.Controls.Add(this.dgUsers);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblScreens);
            this.Controls.AddRange(this.chkScreens);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "addEditUsers";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "addEditUsers";
            this.Load += new EventHandler(this.addEditUsers_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgUsers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
