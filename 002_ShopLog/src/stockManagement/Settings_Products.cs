/*
 * A form that edits the active rows of one lookup table whose table and column names the caller
 * assigns through properties before showing it. On Load the header and labels are translated and
 * LoadItems binds the rows with IsActive = 1 to the grid, sorted by name. Clicking a row stores
 * its id in selectedId and copies its name into the text box. Add, Rename and Deactivate each
 * check their input and then hand a SQL string to Execute. Execute binds @Name, @ShortName and @Id
 * from the text box and selectedId, runs the statement and calls LoadItems again, which clears the
 * selection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Melvalix.Core;
using stockManagement.Properties;

namespace stockManagement
{
    /// <summary>
    /// Lists, adds, renames and deactivates the active rows of one product lookup (Categories, Brands or Units),
    /// named by TableName / IdColumn / NameColumn. Deactivated rows are no longer offered by addEditProduct.
    /// </summary>
    public class Settings_Products : Form
    {
        /// <summary>
        /// TableName, IdColumn and NameColumn are concatenated straight into every statement this
        /// form builds, so they have to be set before Load runs LoadItems.
        /// </summary>
        public string TableName { get; set; }
        public string IdColumn { get; set; }
        public string NameColumn { get; set; }
        /// <summary>
        /// HeaderText and SingularName go through AppLanguage.T when shown; SingularName also fills
        /// the {0} placeholders in the label and warning texts.
        /// </summary>
        public string HeaderText { get; set; }
        public string SingularName { get; set; }

        private Panel panel1;
        private Label header;
        private Button btnClose;
        private DataGridView dgItems;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colName;
        private Label lblName;
        private TextBox txtName;
        private Button btnAdd;
        private Button btnRename;
        private Button btnDeactivate;
        /// <summary>
        /// Id of the row last clicked; 0 means none, which NothingSelected checks. LoadItems resets
        /// it, so after every add, rename or deactivate a row must be clicked again.
        /// </summary>
        private int selectedId;

        public Settings_Products()
        {
            InitializeComponent();
        }

        private void Settings_Products_Load(object sender, EventArgs e)
        {
            // Texts are set here rather than in InitializeComponent because the properties can
            // only be assigned after the constructor has run.
            header.Text = AppLanguage.T(HeaderText);
            colName.HeaderText = AppLanguage.T(SingularName);
            lblName.Text = string.Format(AppLanguage.T("{0} Name"), AppLanguage.T(SingularName));
            LoadItems();
        }

        private void LoadItems()
        {
            try
            {
                DataTable dt = new DataTable();
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    // The aliases Id and Name must match the DataPropertyName of colId and
                    // colName, because AutoGenerateColumns is off and the grid shows only those
                    // two bound columns.
                    SqlDataAdapter da = new SqlDataAdapter("SELECT " + IdColumn + " AS Id, " + NameColumn + " AS Name FROM "
                        + TableName + " WHERE IsActive = 1 ORDER BY " + NameColumn, con);
                    da.Fill(dt);
                }
                dgItems.DataSource = dt;
                // Clearing the highlight, selectedId and the text box together keeps what is shown
                // in line with what the buttons will act on.
                dgItems.ClearSelection();
                selectedId = 0;
                txtName.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void dgItems_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            // Cells are looked up by the column Name ("colId"), not by DataPropertyName; the
            // hidden column still carries the id.
            selectedId = Convert.ToInt32(dgItems.Rows[e.RowIndex].Cells["colId"].Value);
            txtName.Text = dgItems.Rows[e.RowIndex].Cells["colName"].Value.ToString();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (NameMissing()) return;
            // For "Units" the statement becomes INSERT INTO Units (NameColumn, ShortName,
            // IsActive, CreatedDate) VALUES (@Name, @ShortName, 1, GETDATE()); new rows start
            // active.
            Execute("INSERT INTO " + TableName + " (" + NameColumn + (TableName == "Units" ? ", ShortName" : "")
                + ", IsActive, CreatedDate) VALUES (@Name" + (TableName == "Units" ? ", @ShortName" : "") + ", 1, GETDATE())");
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            // NothingSelected is checked first and || short-circuits, so at most one warning
            // appears.
            if (NothingSelected() || NameMissing()) return;
            Execute("UPDATE " + TableName + " SET " + NameColumn + " = @Name" + (TableName == "Units" ? ", ShortName = @ShortName" : "")
                + " WHERE " + IdColumn + " = @Id");
        }

        private void btnDeactivate_Click(object sender, EventArgs e)
        {
            if (NothingSelected()) return;
            // The row is flagged rather than deleted; the reload drops it because LoadItems keeps
            // only IsActive = 1.
            Execute("UPDATE " + TableName + " SET IsActive = 0 WHERE " + IdColumn + " = @Id");
        }

        private bool NothingSelected()
        {
            if (selectedId != 0) return false;
            MessageBox.Show(string.Format(AppLanguage.T("Please select a {0}."), AppLanguage.T(SingularName)),
                AppLanguage.T(HeaderText), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }

        private bool NameMissing()
        {
            // Whitespace-only input counts as missing.
            if (txtName.Text.Trim() != "") return false;
            MessageBox.Show(string.Format(AppLanguage.T("Please enter {0} name."), AppLanguage.T(SingularName)),
                AppLanguage.T(HeaderText), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txtName.Focus();
            return true;
        }

        // Units also get a ShortName: the name cut to 10 characters, as the product import does.
        private void Execute(string qry)
        {
            try
            {
                string name = txtName.Text.Trim();
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    SqlCommand cmd = new SqlCommand(qry, con);
                    cmd.Parameters.AddWithValue("@Name", name);
                    // Example: "Millilitres" (11 characters) becomes "Millilitre". All three
                    // parameters are bound for every statement, whether or not its text uses them.
                    cmd.Parameters.AddWithValue("@ShortName", name.Length > 10 ? name.Substring(0, 10) : name);
                    cmd.Parameters.AddWithValue("@Id", selectedId);
                    con.Open();
                    cmd.ExecuteNonQuery();
                }
                // Reached only on success; after an error the grid, selection and typed name stay
                // as they were.
                LoadItems();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            // Runs after Close and hides, without closing, each open form named GrayEffectForm,
            // walking backwards over OpenForms.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }

        /// <summary>
        /// The three action buttons share this styling at x = 330; with y values of 145, 200 and
        /// 255 and a height of 45 they leave a 10-pixel gap between them.
        /// </summary>
        private Button NewButton(string name, string text, Color back, Image image, int y, EventHandler click)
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
            btn.Location = new Point(330, y);
            btn.Name = name;
            btn.Size = new Size(180, 45);
            btn.Text = AppLanguage.T(text);
            btn.TextAlign = ContentAlignment.MiddleRight;
            btn.UseVisualStyleBackColor = false;
            btn.Click += click;
            return btn;
        }

        /// <summary>
        /// The header label gets no text here; Load fills it from HeaderText.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.header = new Label();
            this.btnClose = new Button();
            this.dgItems = new DataGridView();
            this.colId = new DataGridViewTextBoxColumn();
            this.colName = new DataGridViewTextBoxColumn();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).BeginInit();
            this.SuspendLayout();

            this.panel1.BackColor = Color.FromArgb(52, 58, 64);
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(540, 49);

            this.header.AutoSize = true;
            this.header.Font = new Font("Franklin Gothic Medium Cond", 24F);
            this.header.ForeColor = SystemColors.Control;
            this.header.Location = new Point(4, 5);
            this.header.Name = "header";

            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.BackColor = Color.FromArgb(192, 57, 43);
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Image = Resources.delete1;
            this.btnClose.Location = new Point(470, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(61, 37);
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            this.colId.DataPropertyName = "Id";
            this.colId.Name = "colId";
            this.colId.Visible = false;
            this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "Name";
            this.colName.Name = "colName";

            this.dgItems.AllowUserToAddRows = false;
            this.dgItems.AllowUserToDeleteRows = false;
            this.dgItems.AutoGenerateColumns = false;
            this.dgItems.BackgroundColor = Color.White;
            this.dgItems.Columns.AddRange(new DataGridViewColumn[] { this.colId, this.colName });
            this.dgItems.Font = new Font("Segoe UI", 11F);
            this.dgItems.Location = new Point(20, 65);
            this.dgItems.MultiSelect = false;
            this.dgItems.Name = "dgItems";
            this.dgItems.ReadOnly = true;
            this.dgItems.RowHeadersVisible = false;
            this.dgItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgItems.Size = new Size(290, 400);
            this.dgItems.CellClick += new DataGridViewCellEventHandler(this.dgItems_CellClick);

            this.lblName.AutoSize = true;
            this.lblName.Font = new Font("Calibri Light", 14.25F);
            this.lblName.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblName.Location = new Point(330, 65);
            this.lblName.Name = "lblName";

            this.txtName.Font = new Font("Calibri Light", 14.25F);
            this.txtName.Location = new Point(330, 91);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(180, 32);

            this.btnAdd = NewButton("btnAdd", "ADD", Color.FromArgb(30, 144, 255), Resources.add_items, 145, this.btnAdd_Click);
            this.btnRename = NewButton("btnRename", "RENAME", Color.FromArgb(90, 98, 108), Resources.save_white, 200, this.btnRename_Click);
            this.btnDeactivate = NewButton("btnDeactivate", "DEACTIVATE", Color.FromArgb(192, 57, 43), Resources.recycle_bin, 255, this.btnDeactivate_Click);

            this.BackColor = Color.FromArgb(245, 246, 248);
            this.ClientSize = new Size(540, 485);
            this.Controls.Add(this.dgItems);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.btnDeactivate);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Settings_Products";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Settings_Products";
            this.Load += new EventHandler(this.Settings_Products_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
