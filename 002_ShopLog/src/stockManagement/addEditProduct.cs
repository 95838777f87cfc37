/*
 * Runs a borderless WinForms dialog that adds a new row to Products or edits an existing one,
 * covering lookups, pricing, stock and barcode fields. ProductId sets the mode. At Load the
 * category, brand and unit combos are filled from their tables. SetMode then fills defaults for 0,
 * and a positive id loads that product and its first ProductVariants row. A typed lookup name that
 * matches no row can be inserted into Categories, Brands or Units on the spot. Saving resolves the
 * lookups, validates, inserts or updates, raises the datagridreadytorefresh setting and resets the
 * form to add mode.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Melvalix.Core;
using stockManagement.Properties;

namespace stockManagement
{
    public class addEditProduct : Form
    {
        /// <summary>
        /// Holds the StyleCode of this product's first ProductVariants row, or null when it has
        /// none. LoadVariantInfo sets it. The two variant buttons read it to decide whether to open
        /// the generator for a fresh product or for an existing style.
        /// </summary>
        private string currentStyleCode;
        private Label label2;
        private Label label3;
        private TextBox txtProductName;
        private TextBox txtCurrentStock;
        private Button btnClose;
        private ToolTip toolTip1;
        private ComboBox cmbUnit;
        private TextBox txtRetailPrice;
        private Label label4;
        private Panel panel1;
        private Label header;
        /// <summary>
        /// Backing value for ProductId. It is 0 while adding; any positive value is the Products
        /// key being edited.
        /// </summary>
        private int productId;
        private Label label1;
        private ComboBox cmbGST;
        private Label label6;
        private TextBox txtBarcode;
        private Label label9;
        private ToolTip toolTip2;
        private TextBox txtWholesalePrice;
        private TabControl tabControlBarcode;
        private TabPage tabPage1;
        private Label label7;
        private TabPage tabPage2;
        private PictureBox pictureBarcode;
        private Label label8;
        private TextBox txtBarcodeValue;
        private Label label14;
        private TextBox txtPurchasePrice;
        private Label label16;
        private TabControl tabControl1;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private Button btnSave;
        private Label label10;
        private Label label15;
        private Label label13;
        private Label label28;
        private Label label33;
        private Label label5;
        private Label label34;
        private ComboBox cmbCategory;
        private Label label35;
        private ComboBox cmbBrand;
        private Label label36;
        public TextBox txtDescription;
        private Label label37;
        private Label label11;
        private TextBox txtMRP;
        private Label lblModifiedDate;
        private Label lblCreatedDate;
        private Label label17;
        private Label label18;
        private Label label30;
        private TextBox txtMinimumStock;
        private Label label26;
        private Label lblTrackSerial;
        private CheckBox chkTrackSerial;
        private CheckBox chkIsActive;
        private Label label20;
        private Label label19;
        private Label label12;
        private Label label21;
        private CheckBox chkPriceIncludesGST;
        private TextBox txtHSNCode;
        private Label label22;
        private Label label23;
        private TextBox txtProductCode;
        private Label lblStyleInfo;
        private Button btnAddVariant;
        private Button btnViewVariants;
        /// <summary>
        /// Must be set before the form loads, because addEditProduct_Load reads it once to pick add
        /// or edit mode. btnSave_Click sets it back to 0 after a successful save, so the next save
        /// inserts.
        /// </summary>
        public int ProductId
        {
            get { return productId; }
            set { productId = value; }
        }
        private System.ComponentModel.IContainer components=null;
        /// <summary>
        /// InitializeComponent must run first, because ApplyLanguage writes to the controls it
        /// creates.
        /// </summary>
        public addEditProduct()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        /// <summary>
        /// Replaces the designer's English captions with the results of AppLanguage.T when
        /// AppLanguage.IsEnglish is false. In English mode the designer texts stay as they are. The
        /// header and save button captions are not set here, because SetMode assigns them at load.
        /// </summary>
        private void ApplyLanguage()
        {
            if (AppLanguage.IsEnglish) return;

            label2.Text = AppLanguage.T("Product Name:");
            label3.Text = AppLanguage.T("Current Stock:");
            label4.Text = AppLanguage.T("Purchase Price:");
            label1.Text = AppLanguage.T("GST:");
            label9.Text = AppLanguage.T("Barcode:");
            tabPage1.Text = AppLanguage.T("Barcode");
            tabPage2.Text = AppLanguage.T("Create New Barcode");
            label7.Text = AppLanguage.T("Scan Barcode on Item using barcode scanner");
            label8.Text = AppLanguage.T("Enter Barcode Value");
            label14.Text = AppLanguage.T("Retail Price:");
            label16.Text = AppLanguage.T("Wholesale Price:");
            tabPage3.Text = AppLanguage.T("Basic Information");
            label23.Text = AppLanguage.T("Product Code:");
            label37.Text = AppLanguage.T("Description:");
            label35.Text = AppLanguage.T("Brand:");
            label34.Text = AppLanguage.T("Category:");
            label10.Text = AppLanguage.T("Unit:");
            tabPage4.Text = AppLanguage.T("Pricing");
            label21.Text = AppLanguage.T("Price Includes GST?");
            label11.Text = AppLanguage.T("MRP (Optional):");
            label5.Text = AppLanguage.T("HSN:");
            tabPage5.Text = AppLanguage.T("Inventory");
            label30.Text = AppLanguage.T("Minimum Stock:");
            label26.Text = AppLanguage.T("Is Active");
            label17.Text = AppLanguage.T("Modified On:");
            label18.Text = AppLanguage.T("Created On:");
            toolTip1.SetToolTip(btnClose, AppLanguage.T("Close"));
            btnAddVariant.Text = "+ " + AppLanguage.T("ADD SIZE / COLOR");
            btnViewVariants.Text = AppLanguage.T("VIEW ALL VARIANTS");
        }

        /// <summary>
        /// The order matters. The three combos must be bound before LoadProduct assigns
        /// SelectedValue, or the stored ids would have no rows to select. SetMode runs before
        /// LoadVariantInfo, so in edit mode the variant button visibility comes from
        /// LoadVariantInfo.
        /// </summary>
        private void addEditProduct_Load(object sender, EventArgs e)
        {
            LoadCategories();
            LoadBrands();
            LoadUnits();

            SetMode();

            lblTrackSerial.Text = AppLanguage.T("Track IMEI / Serial No.");
            // The serial-tracking label and checkbox start hidden in the designer. They are shown
            // only when ShopVertical.Current is exactly "Electronics".
            lblTrackSerial.Visible = chkTrackSerial.Visible = ShopVertical.Current == "Electronics";

            // A ProductId of 0 or less skips loading, leaving the defaults SetMode applied for a
            // new product.
            if (ProductId > 0)
            {
                LoadProduct();
                LoadVariantInfo();
            }
        }

        /// <summary>
        /// Reads the variant row for this product and shows a summary line plus a view button.
        /// Everything is hidden and currentStyleCode is cleared first, so calling this again after
        /// the variant dialog closes reflects the current state. If the product has no variant row,
        /// only the add button may remain visible.
        /// </summary>
        private void LoadVariantInfo()
        {
            lblStyleInfo.Visible = false;
            btnViewVariants.Visible = false;
            currentStyleCode = null;

            // The add-variant button is offered only in the "Apparel" vertical, whether or not a
            // variant row exists.
            btnAddVariant.Visible = ShopVertical.Current == "Apparel";

            try
            {
                using (SqlConnection conn =
                    new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string query =
                    @"SELECT StyleCode, [Size], Color
                             FROM ProductVariants
                             WHERE ProductId = @ProductId";

                    SqlCommand cmd =
                        new SqlCommand(query, conn);

                    cmd.Parameters.AddWithValue(
                        "@ProductId",
                        ProductId);

                    conn.Open();

                    using (SqlDataReader dr =
                        cmd.ExecuteReader())
                    {
                        // Only the first returned row is used; any further rows for the same
                        // ProductId are ignored.
                        if (dr.Read())
                        {
                            currentStyleCode =
                                dr["StyleCode"].ToString();

                            // A NULL Size or Color becomes an empty string, and the segments after
                            // this skip empty values. For example, a row with style ST01, size M
                            // and no color yields the Style caption, ": ST01", then "   |   " with
                            // the Size caption and ": M", and no color part.
                            string sizeVal =
                                dr["Size"] == DBNull.Value
                                ? ""
                                : dr["Size"].ToString();

                            string colorVal =
                                dr["Color"] == DBNull.Value
                                ? ""
                                : dr["Color"].ToString();

                            string info =
                                AppLanguage.T("Style") + ": " + currentStyleCode;

                            if (sizeVal != "")
                                info +=
                                    "   |   " +
                                    AppLanguage.T("Size") +
                                    ": " +
                                    sizeVal;

                            if (colorVal != "")
                                info +=
                                    "   |   " +
                                    AppLanguage.T("Color") +
                                    ": " +
                                    colorVal;

                            lblStyleInfo.Text = info;

                            lblStyleInfo.Visible = true;

                            btnViewVariants.Visible = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any database error is shown as a message, leaving the variant label and view
                // button hidden.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Opens the variant generator as a modal dialog over a GrayEffectForm backdrop. Afterwards
        /// it reloads the variant info so a newly created style shows up at once.
        /// </summary>
        private void btnAddVariant_Click(object sender, EventArgs e)
        {
            GrayEffectForm gr = new GrayEffectForm();
            gr.Opacity = 0;
            gr.Show();

            // Steps the backdrop opacity through the strings "0.0" to "0.9". Parsing with
            // InvariantCulture keeps "." as the decimal point in cultures that use a comma, so the
            // last value is 0.9.
            for (int i = 0; i < 10; i++)
            {
                gr.Opacity = Convert.ToDouble("0." + i.ToString(), CultureInfo.InvariantCulture);
            }

            GenerateVariantProducts gv =
                new GenerateVariantProducts();

            // Without a style code the generator receives this product's id. Otherwise it receives
            // the existing style code, so new sizes or colors join that style.
            if (string.IsNullOrEmpty(currentStyleCode))
            {
                gv.ExistingProductId = ProductId;
            }
            else
            {
                gv.InitialStyleCode = currentStyleCode;
            }

            using (gv)
                gv.ShowDialog();

            LoadVariantInfo();
        }
        /// <summary>
        /// Returns at once when no style code was loaded. Otherwise it shows the same backdrop and
        /// opens ViewStyleVariants for currentStyleCode.
        /// </summary>
        private void btnViewVariants_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(currentStyleCode))
                return;

            GrayEffectForm gr = new GrayEffectForm();
            gr.Opacity = 0;
            gr.Show();

            for (int i = 0; i < 10; i++)
            {
                gr.Opacity = Convert.ToDouble("0." + i.ToString(), CultureInfo.InvariantCulture);
            }

            ViewStyleVariants vv =
                new ViewStyleVariants();

            vv.StyleCode = currentStyleCode;

            using (vv)
                vv.ShowDialog();
        }
        /// <summary>
        /// Closes this form, then hides every open form named "GrayEffectForm". The loop walks
        /// Application.OpenForms from the end toward index 0.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }
        /// <summary>
        /// Clearing AcceptButton means pressing Enter while a barcode box has focus does not click
        /// btnSave. The designer wires this handler and the Leave handler to both txtBarcode and
        /// txtBarcodeValue.
        /// </summary>
        private void txtBarcode_Enter(object sender, EventArgs e)
        {
            AcceptButton = null;
        }
        /// <summary>
        /// Restores btnSave as the Enter-key button once focus leaves a barcode box.
        /// </summary>
        private void txtBarcode_Leave(object sender, EventArgs e)
        {
            AcceptButton = btnSave;
        }
        /// <summary>
        /// Renders the typed value as a CODE_128 image with ZXing and copies it into txtBarcode,
        /// which is the box that gets saved. When the box is emptied, neither the previous image
        /// nor txtBarcode is changed. The designer limits this box to 15 characters.
        /// </summary>
        private void txtBarcodeValue_TextChanged(object sender, EventArgs e)
        {
            if (txtBarcodeValue.Text != "")
            {
                ZXing.BarcodeWriter barcode = new ZXing.BarcodeWriter
                {
                    Format = ZXing.BarcodeFormat.CODE_128,
                };
                pictureBarcode.Image = barcode.Write(txtBarcodeValue.Text);
                txtBarcode.Text = txtBarcodeValue.Text;
            }
        }
        /// <summary>
        /// Puts the caret in the value box whenever the "Create New Barcode" tab is entered.
        /// </summary>
        private void tabPage2_Enter(object sender, EventArgs e)
        {
            this.txtBarcodeValue.Select();
        }
        /// <summary>
        /// For ProductId 0, it generates a fresh product code and fills the add-mode defaults.
        /// Those defaults are: active, price includes GST, serial tracking checked, all numbers
        /// "0", the first GST rate, dashes for the dates, and the variant controls hidden. For any
        /// other id it only sets the edit captions, leaving the fields to LoadProduct.
        /// </summary>
        private void SetMode()
        {
            if (ProductId == 0)
            {
                txtProductCode.Text = GenerateProductCode();
                header.Text = AppLanguage.T("Add New Product");
                btnSave.Text = AppLanguage.T("Save");
                chkIsActive.Checked = true;
                chkPriceIncludesGST.Checked = true;
                chkTrackSerial.Checked = true;
                txtCurrentStock.Text = "0";
                txtMinimumStock.Text = "0";
                txtPurchasePrice.Text = "0";
                txtRetailPrice.Text = "0";
                txtWholesalePrice.Text = "0";
                txtMRP.Text = "0";
                // Index 0 of cmbGST is the "0" rate from the designer's item list of 0, 3, 5, 12,
                // 18 and 28.
                cmbGST.SelectedIndex = 0;
                lblCreatedDate.Text = "-";
                lblModifiedDate.Text = "-";
                lblStyleInfo.Visible = false;
                btnAddVariant.Visible = false;
                btnViewVariants.Visible = false;
            }
            else
            {
                header.Text = AppLanguage.T("Edit Product");
                btnSave.Text = AppLanguage.T("Update");
            }
        }
        /// <summary>
        /// Binds cmbCategory to active categories sorted by name. A placeholder row whose id is
        /// DBNull is placed at index 0. ValidateForm relies on that position: index 0 always means
        /// "nothing chosen". LoadBrands and LoadUnits follow the same pattern for their tables.
        /// </summary>
        private void LoadCategories()
        {
            try
            {
                using (SqlConnection conn =
                    new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string query =
                    @"SELECT CategoryId, CategoryName
                             FROM Categories
                             WHERE IsActive = 1
                             ORDER BY CategoryName";

                    SqlDataAdapter da =
                        new SqlDataAdapter(query, conn);

                    DataTable dt =
                        new DataTable();

                    da.Fill(dt);

                    DataRow row =
                        dt.NewRow();

                    row["CategoryId"] =
                        DBNull.Value;

                    row["CategoryName"] =
                        AppLanguage.T("Select Category");

                    // Inserting the placeholder after Fill puts it at index 0 instead of among the
                    // name-sorted rows.
                    dt.Rows.InsertAt(
                        row,
                        0);

                    cmbCategory.DataSource = dt;
                    cmbCategory.DisplayMember = "CategoryName";
                    cmbCategory.ValueMember = "CategoryId";

                    // Selecting index 0 starts the combo on the placeholder. LoadProduct may then
                    // replace it with the stored id.
                    cmbCategory.SelectedIndex = 0;

                    // Suggest-append autocomplete over the list items lets the user type a name.
                    // The Leave handler then resolves the typed name to a row.
                    cmbCategory.AutoCompleteMode =
                        AutoCompleteMode.SuggestAppend;

                    cmbCategory.AutoCompleteSource =
                        AutoCompleteSource.ListItems;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Same shape as LoadCategories for active rows in Brands. Brand is optional, so the
        /// placeholder at index 0 is later saved as NULL.
        /// </summary>
        private void LoadBrands()
        {
            try
            {
                using (SqlConnection conn =
                    new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string query =
                    @"SELECT BrandId, BrandName
                             FROM Brands
                             WHERE IsActive = 1
                             ORDER BY BrandName";

                    SqlDataAdapter da =
                        new SqlDataAdapter(query, conn);

                    DataTable dt =
                        new DataTable();

                    da.Fill(dt);

                    DataRow row =
                        dt.NewRow();

                    row["BrandId"] =
                        DBNull.Value;

                    row["BrandName"] =
                        AppLanguage.T("Select Brand");

                    dt.Rows.InsertAt(
                        row,
                        0);

                    cmbBrand.DataSource = dt;
                    cmbBrand.DisplayMember = "BrandName";
                    cmbBrand.ValueMember = "BrandId";

                    cmbBrand.SelectedIndex = 0;

                    cmbBrand.AutoCompleteMode =
                        AutoCompleteMode.SuggestAppend;

                    cmbBrand.AutoCompleteSource =
                        AutoCompleteSource.ListItems;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Same shape as LoadCategories for active rows in Units. Unit is required by ValidateForm.
        /// </summary>
        private void LoadUnits()
        {
            try
            {
                using (SqlConnection conn =
                    new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string query =
                    @"SELECT UnitId, UnitName
                             FROM Units
                             WHERE IsActive = 1
                             ORDER BY UnitName";

                    SqlDataAdapter da =
                        new SqlDataAdapter(query, conn);

                    DataTable dt =
                        new DataTable();

                    da.Fill(dt);

                    DataRow row =
                        dt.NewRow();

                    row["UnitId"] =
                        DBNull.Value;

                    row["UnitName"] =
                        AppLanguage.T("Select Unit");

                    dt.Rows.InsertAt(
                        row,
                        0);

                    cmbUnit.DataSource = dt;
                    cmbUnit.DisplayMember = "UnitName";
                    cmbUnit.ValueMember = "UnitId";

                    cmbUnit.SelectedIndex = 0;

                    cmbUnit.AutoCompleteMode =
                        AutoCompleteMode.SuggestAppend;

                    cmbUnit.AutoCompleteSource =
                        AutoCompleteSource.ListItems;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Shared by the three lookup combos. Clearing AcceptButton lets Enter confirm an
        /// autocomplete choice without clicking btnSave; each combo's Leave handler restores it.
        /// </summary>
        private void cmbLookup_Enter(object sender, EventArgs e)
        {
            AcceptButton = null;
        }
        /// <summary>
        /// Matches or offers to add the typed category, then makes btnSave the Enter-key button
        /// again.
        /// </summary>
        private void cmbCategory_Leave(object sender, EventArgs e)
        {
            ResolveOrOfferNewLookupValue(
                cmbCategory,
                "Categories",
                "CategoryId",
                "CategoryName",
                "Category",
                LoadCategories);

            AcceptButton = btnSave;
        }
        /// <summary>
        /// Matches or offers to add the typed brand, then restores btnSave as the Enter-key button.
        /// </summary>
        private void cmbBrand_Leave(object sender, EventArgs e)
        {
            ResolveOrOfferNewLookupValue(
                cmbBrand,
                "Brands",
                "BrandId",
                "BrandName",
                "Brand",
                LoadBrands);

            AcceptButton = btnSave;
        }
        /// <summary>
        /// Matches or offers to add the typed unit, then restores btnSave as the Enter-key button.
        /// </summary>
        private void cmbUnit_Leave(object sender, EventArgs e)
        {
            ResolveOrOfferNewLookupValue(
                cmbUnit,
                "Units",
                "UnitId",
                "UnitName",
                "Unit",
                LoadUnits);

            AcceptButton = btnSave;
        }
        /// <summary>
        /// When the user types a value that doesn't match any existing row in a lookup ComboBox
        /// (Category/Brand/Unit), instead of silently dropping it, offer to add it to that lookup
        /// table right away. Clicking Yes inserts a new row and selects it; Clicking No reverts
        /// the ComboBox back to the blank "Select X" entry.
        /// </summary>
        /// <param name="combo">The ComboBox that was just edited.</param>
        /// <param name="tableName">The master table to insert into, e.g. Categories/Brands/Units.</param>
        /// <param name="idColumn">Primary key column name, e.g. CategoryId.</param>
        /// <param name="nameColumn">Display/name column name, e.g. CategoryName.</param>
        /// <param name="singularName">Human-readable singular noun for prompts, e.g. "Category".</param>
        /// <param name="reload">Callback that re-populates the combo's data source after insert.</param>
        private void ResolveOrOfferNewLookupValue(
            ComboBox combo,
            string tableName,
            string idColumn,
            string nameColumn,
            string singularName,
            Action reload)
        {
            // Trimmed text is used for every comparison and for any insert. Blank or
            // whitespace-only text leaves the combo as it is.
            string typedText = combo.Text.Trim();

            if (typedText == "")
                return;

            // A null DataSource happens when the combo's load method failed before binding. There
            // is then no list to match against, so nothing is done.
            DataTable dt = combo.DataSource as DataTable;

            if (dt == null)
                return;

            // If the text matches the blank "Select X" row or an existing row, just select that row.
            if (dt.Rows.Count > 0
                && dt.Rows[0][idColumn] == DBNull.Value
                && string.Equals(
                    dt.Rows[0][nameColumn].ToString(),
                    typedText,
                    StringComparison.OrdinalIgnoreCase))
            {
                combo.SelectedIndex = 0;
                return;
            }

            // Real rows are compared ignoring case, so typing "snacks" selects an existing
            // "Snacks" row by its id. The placeholder row is skipped here because its id is
            // DBNull.
            foreach (DataRow row in dt.Rows)
            {
                if (row[idColumn] == DBNull.Value)
                    continue;

                if (string.Equals(
                    row[nameColumn].ToString(),
                    typedText,
                    StringComparison.OrdinalIgnoreCase))
                {
                    combo.SelectedValue = row[idColumn];
                    return;
                }
            }

            // Reached only when no row matched. Yes inserts the typed name; No puts the combo back
            // on the placeholder, so validation will ask for a choice again.
            DialogResult result =
                MessageBox.Show(
                    string.Format(
                        AppLanguage.T("'{0}' is not in your {1} list.\n\nAdd it as a new {1}?"),
                        typedText,
                        AppLanguage.T(singularName)),
                    AppLanguage.T("New " + singularName),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                InsertNewLookupValue(
                    combo,
                    tableName,
                    idColumn,
                    nameColumn,
                    typedText,
                    reload);
            }
            else
            {
                combo.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Inserts a new active row with CreatedDate set by the server. OUTPUT INSERTED returns the
        /// new key, which ExecuteScalar reads. The reload callback rebinds the combo before that
        /// key is selected, so the new row is in the list when SelectedValue is set.
        /// </summary>
        private void InsertNewLookupValue(
            ComboBox combo,
            string tableName,
            string idColumn,
            string nameColumn,
            string name,
            Action reload)
        {
            try
            {
                using (SqlConnection conn =
                    new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string query;
                    SqlCommand cmd;

                    // Units also get a ShortName: the typed name, cut to 10 characters.
                    if (tableName == "Units")
                    {
                        string shortName = name;
                        if (shortName.Length > 10)
                            shortName = shortName.Substring(0, 10);

                        query =
                            "INSERT INTO " + tableName +
                            " (" + nameColumn + ", ShortName, IsActive, CreatedDate) " +
                            "OUTPUT INSERTED." + idColumn +
                            " VALUES (@Name, @ShortName, 1, GETDATE())";

                        cmd = new SqlCommand(query, conn);
                        cmd.Parameters.AddWithValue("@Name", name);
                        cmd.Parameters.AddWithValue("@ShortName", shortName);
                    }
                    else
                    {
                        query =
                            "INSERT INTO " + tableName +
                            " (" + nameColumn + ", IsActive, CreatedDate) " +
                            "OUTPUT INSERTED." + idColumn +
                            " VALUES (@Name, 1, GETDATE())";

                        cmd = new SqlCommand(query, conn);
                        cmd.Parameters.AddWithValue("@Name", name);
                    }

                    conn.Open();

                    object newId = cmd.ExecuteScalar();

                    // The list must be rebuilt first; setting SelectedValue to an id that is not
                    // yet in the bound table would not select the new row.
                    reload();

                    combo.SelectedValue = newId;
                }
            }
            catch (Exception ex)
            {
                // On any error the message is shown and the combo falls back to the placeholder,
                // so the failed name is not left looking selected.
                MessageBox.Show(ex.Message);
                combo.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Copies one Products row into the controls. NULL Category, Brand or Unit ids leave their
        /// combos on the placeholder. A NULL ModifiedDate shows "-".
        /// </summary>
        private void LoadProduct()
        {
            try
            {
                using (SqlConnection conn =
                    new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string query =
                    @"SELECT *
                             FROM Products
                             WHERE ProductId = @ProductId";

                    SqlCommand cmd =
                        new SqlCommand(query, conn);

                    cmd.Parameters.AddWithValue(
                        "@ProductId",
                        ProductId);

                    conn.Open();

                    SqlDataReader dr =
                        cmd.ExecuteReader();

                    if (dr.Read())
                    {
                        txtProductCode.Text =
                            dr["ProductCode"].ToString();

                        txtProductName.Text =
                            dr["ProductName"].ToString();

                        txtBarcode.Text =
                            dr["Barcode"].ToString();

                        txtDescription.Text =
                            dr["Description"].ToString();

                        if (dr["CategoryId"] != DBNull.Value)
                            cmbCategory.SelectedValue =
                                dr["CategoryId"];

                        if (dr["BrandId"] != DBNull.Value)
                            cmbBrand.SelectedValue =
                                dr["BrandId"];

                        if (dr["UnitId"] != DBNull.Value)
                            cmbUnit.SelectedValue =
                                dr["UnitId"];

                        // FormatAmount removes a zero fraction, so a stored 120.00 shows as "120"
                        // and 99.5 shows as "99.50".
                        txtPurchasePrice.Text =
                            FormatAmount(
                                Convert.ToDecimal(
                                    dr["PurchasePrice"]));

                        txtRetailPrice.Text =
                            FormatAmount(
                                Convert.ToDecimal(
                                    dr["RetailPrice"]));

                        txtWholesalePrice.Text =
                            FormatAmount(
                                Convert.ToDecimal(
                                    dr["WholesalePrice"]));

                        txtMRP.Text =
                            FormatAmount(
                                Convert.ToDecimal(
                                    dr["MRP"]));

                        // The "0.##" format turns a stored 18.00 into "18", so the text matches
                        // one of cmbGST's items; 12.5 would become "12.5".
                        cmbGST.Text =
                            Convert.ToDecimal(dr["GSTPercentage"]).ToString("0.##");

                        txtHSNCode.Text =
                            dr["HSNCode"].ToString();

                        chkPriceIncludesGST.Checked =
                            Convert.ToBoolean(
                                dr["PriceIncludesGST"]);

                        txtCurrentStock.Text =
                            dr["CurrentStock"].ToString();

                        txtMinimumStock.Text =
                            dr["MinimumStock"].ToString();

                        chkIsActive.Checked =
                            Convert.ToBoolean(
                                dr["IsActive"]);

                        // A NULL TrackSerial counts as checked, the same default SetMode gives new
                        // products.
                        chkTrackSerial.Checked =
                            dr["TrackSerial"] == DBNull.Value ||
                            Convert.ToBoolean(dr["TrackSerial"]);

                        // Dates are shown as day/month/year with a 12-hour clock, e.g. "05/03/2024
                        // 02:30 PM".
                        lblCreatedDate.Text =
                            Convert.ToDateTime(
                                dr["CreatedDate"])
                                .ToString("dd/MM/yyyy hh:mm tt");

                        if (dr["ModifiedDate"] != DBNull.Value)
                        {
                            lblModifiedDate.Text =
                                Convert.ToDateTime(
                                    dr["ModifiedDate"])
                                    .ToString("dd/MM/yyyy hh:mm tt");
                        }
                        else
                        {
                            lblModifiedDate.Text = "-";
                        }
                    }

                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Checks fields in tab order and stops at the first failure. It shows a message, focuses
        /// the offending control and returns false. The checks are: a non-blank name, real category
        /// and unit rows, non-blank purchase and retail prices, a chosen GST rate, and no other
        /// product already using the name. Numeric parsing is not checked here; InsertProduct and
        /// UpdateProduct catch conversion errors.
        /// </summary>
        private bool ValidateForm()
        {
            if (string.IsNullOrWhiteSpace(txtProductName.Text))
            {
                MessageBox.Show(
                    AppLanguage.T("Enter Product Name."));

                txtProductName.Focus();

                return false;
            }

            // SelectedIndex 0 is the placeholder row and -1 is no selection, so both are rejected.
            if (cmbCategory.SelectedIndex <= 0)
            {
                MessageBox.Show(
                    AppLanguage.T("Select Category."));

                cmbCategory.Focus();

                return false;
            }

            if (cmbUnit.SelectedIndex <= 0)
            {
                MessageBox.Show(
                    AppLanguage.T("Select Unit."));

                cmbUnit.Focus();

                return false;
            }

            if (string.IsNullOrWhiteSpace(txtPurchasePrice.Text))
            {
                MessageBox.Show(
                    AppLanguage.T("Enter Purchase Price."));

                txtPurchasePrice.Focus();

                return false;
            }

            if (string.IsNullOrWhiteSpace(txtRetailPrice.Text))
            {
                MessageBox.Show(
                    AppLanguage.T("Enter Retail Price."));

                txtRetailPrice.Focus();

                return false;
            }

            if (cmbGST.SelectedIndex == -1)
            {
                MessageBox.Show(
                    AppLanguage.T("Select GST Rate."));

                cmbGST.Focus();

                return false;
            }

            // New products must not share a name with any row. Edited products must not share one
            // with any other row, so an unchanged name still passes.
            if (ProductId == 0)
            {
                if (IsProductExists())
                {
                    MessageBox.Show(
                        AppLanguage.T("Product with this name already exists."),
                        AppLanguage.T("Warning"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    txtProductName.Focus();

                    return false;
                }
            }
            else
            {
                if (IsProductExistsForUpdate())
                {
                    MessageBox.Show(
                        AppLanguage.T("Product with this name already exists."),
                        AppLanguage.T("Warning"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    txtProductName.Focus();

                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Counts Products rows whose name equals the trimmed name box. Whether the comparison
        /// ignores case depends on the database collation. On a database error the message is shown
        /// and false is returned, so the save continues.
        /// </summary>
        private bool IsProductExists()
        {
            try
            {
                using (SqlConnection conn =
                    new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string query =
                    @"SELECT COUNT(*)
                             FROM Products
                             WHERE ProductName = @ProductName";

                    SqlCommand cmd =
                        new SqlCommand(query, conn);

                    cmd.Parameters.AddWithValue(
                        "@ProductName",
                        txtProductName.Text.Trim());

                    conn.Open();

                    int exists =
                        Convert.ToInt32(
                            cmd.ExecuteScalar());

                    return exists > 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        private bool IsProductExistsForUpdate()
        {
            try
            {
                using (SqlConnection conn =
                    new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string query =
                    @"SELECT COUNT(*)
                             FROM Products
                             WHERE ProductName = @ProductName
                             AND ProductId <> @ProductId";

                    SqlCommand cmd =
                        new SqlCommand(query, conn);

                    cmd.Parameters.AddWithValue(
                        "@ProductName",
                        txtProductName.Text.Trim());

                    cmd.Parameters.AddWithValue(
                        "@ProductId",
                        ProductId);

                    conn.Open();

                    int exists =
                        Convert.ToInt32(
                            cmd.ExecuteScalar());

                    return exists > 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Inserts the form as a new Products row with CreatedDate set by the server. It returns
        /// true only when no exception occurs. Text boxes are parsed with Convert.ToDecimal under
        /// the current culture; an unparsable value, including a blank stock box, raises an
        /// exception that is shown and yields false.
        /// </summary>
        private bool InsertProduct()
        {
            try
            {
                using (SqlConnection conn =
                new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string query =
                    @"INSERT INTO Products
                            (
                                ProductCode,
                                ProductName,
                                CategoryId,
                                BrandId,
                                UnitId,
                                Barcode,
                                HSNCode,
                                GSTPercentage,
                                PurchasePrice,
                                RetailPrice,
                                WholesalePrice,
                                MRP,
                                CurrentStock,
                                MinimumStock,
                                Description,
                                PriceIncludesGST,
                                IsActive,
                                TrackSerial,
                                CreatedDate
                            )
                            VALUES
                            (
                                @ProductCode,
                                @ProductName,
                                @CategoryId,
                                @BrandId,
                                @UnitId,
                                @Barcode,
                                @HSNCode,
                                @GSTPercentage,
                                @PurchasePrice,
                                @RetailPrice,
                                @WholesalePrice,
                                @MRP,
                                @CurrentStock,
                                @MinimumStock,
                                @Description,
                                @PriceIncludesGST,
                                @IsActive,
                                @TrackSerial,
                                GETDATE()
                            )";

                    SqlCommand cmd =
                        new SqlCommand(query, conn);

                    cmd.Parameters.AddWithValue(
                        "@ProductCode",
                        txtProductCode.Text.Trim());

                    cmd.Parameters.AddWithValue(
                        "@ProductName",
                        txtProductName.Text.Trim());

                    // ValidateForm has already rejected the placeholder for category and unit, so
                    // SelectedValue holds a real id here.
                    cmd.Parameters.AddWithValue(
                        "@CategoryId",
                        cmbCategory.SelectedValue);

                    // Brand is optional: the placeholder at index 0 is stored as NULL instead of
                    // its DBNull-backed SelectedValue.
                    cmd.Parameters.AddWithValue(
                        "@BrandId",
                        cmbBrand.SelectedIndex == 0 ? (object)DBNull.Value : cmbBrand.SelectedValue);

                    cmd.Parameters.AddWithValue(
                        "@UnitId",
                        cmbUnit.SelectedValue);

                    cmd.Parameters.AddWithValue(
                        "@Barcode",
                        txtBarcode.Text.Trim());

                    cmd.Parameters.AddWithValue(
                        "@HSNCode",
                        txtHSNCode.Text.Trim());

                    cmd.Parameters.AddWithValue(
                        "@GSTPercentage",
                        Convert.ToDecimal(cmbGST.Text));

                    cmd.Parameters.AddWithValue(
                        "@PurchasePrice",
                        Convert.ToDecimal(txtPurchasePrice.Text));

                    cmd.Parameters.AddWithValue(
                        "@RetailPrice",
                        Convert.ToDecimal(txtRetailPrice.Text));

                    // A blank wholesale price or MRP is stored as 0; any other text must parse as
                    // a decimal.
                    cmd.Parameters.AddWithValue(
                        "@WholesalePrice",
                        string.IsNullOrWhiteSpace(txtWholesalePrice.Text) ? 0 : Convert.ToDecimal(txtWholesalePrice.Text));

                    cmd.Parameters.AddWithValue(
                        "@MRP",
                        string.IsNullOrWhiteSpace(txtMRP.Text) ? 0 : Convert.ToDecimal(txtMRP.Text));

                    cmd.Parameters.AddWithValue(
                        "@CurrentStock",
                        Convert.ToDecimal(txtCurrentStock.Text));

                    cmd.Parameters.AddWithValue(
                        "@MinimumStock",
                        Convert.ToDecimal(txtMinimumStock.Text));

                    cmd.Parameters.AddWithValue(
                        "@Description",
                        txtDescription.Text.Trim());

                    cmd.Parameters.AddWithValue(
                        "@PriceIncludesGST",
                        chkPriceIncludesGST.Checked);

                    cmd.Parameters.AddWithValue(
                        "@IsActive",
                        chkIsActive.Checked);

                    cmd.Parameters.AddWithValue(
                        "@TrackSerial",
                        chkTrackSerial.Checked);

                    conn.Open();

                    cmd.ExecuteNonQuery();

                    MessageBox.Show(
                        AppLanguage.T("Product added successfully."));

                    // Raises the datagridreadytorefresh setting to 1 after the row is written.
                    Properties.Settings.Default.datagridreadytorefresh = 1;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Builds the next code from the highest ProductId plus one, zero-padded to six digits. For
        /// example, a highest id of 41 gives "PRD000042", and an empty table gives "PRD000001"
        /// through ISNULL. Any exception returns an empty code without a message.
        /// </summary>
        private string GenerateProductCode()
        {
            try
            {
                using (SqlConnection conn =
                    new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    conn.Open();

                    string query =
                    @"SELECT ISNULL(MAX(ProductId),0) + 1
                             FROM Products";

                    SqlCommand cmd =
                        new SqlCommand(query, conn);

                    int next =
                        Convert.ToInt32(
                            cmd.ExecuteScalar());

                    return
                        "PRD" +
                        next.ToString("D6");
                }
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Writes the form back to the row with this ProductId and stamps ModifiedDate with the
        /// server time. ProductCode and CurrentStock are not in the SET list, so changes to those
        /// two boxes are not written on update. Parsing and error handling match InsertProduct.
        /// </summary>
        private bool UpdateProduct()
        {
            try
            {
                using (SqlConnection conn =
                    new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string query =
                    @"UPDATE Products
                             SET
                                ProductName = @ProductName,
                                CategoryId = @CategoryId,
                                BrandId = @BrandId,
                                UnitId = @UnitId,
                                Barcode = @Barcode,
                                HSNCode = @HSNCode,
                                GSTPercentage = @GSTPercentage,
                                PurchasePrice = @PurchasePrice,
                                RetailPrice = @RetailPrice,
                                WholesalePrice = @WholesalePrice,
                                MRP = @MRP,
                                MinimumStock = @MinimumStock,
                                Description = @Description,
                                PriceIncludesGST = @PriceIncludesGST,
                                IsActive = @IsActive,
                                TrackSerial = @TrackSerial,
                                ModifiedDate = GETDATE()
                             WHERE ProductId = @ProductId";

                    SqlCommand cmd =
                        new SqlCommand(query, conn);

                    cmd.Parameters.AddWithValue(
                        "@ProductId",
                        ProductId);

                    cmd.Parameters.AddWithValue(
                        "@ProductName",
                        txtProductName.Text.Trim());

                    cmd.Parameters.AddWithValue(
                        "@CategoryId",
                        cmbCategory.SelectedValue);

                    cmd.Parameters.AddWithValue(
                        "@BrandId",
                        cmbBrand.SelectedIndex == 0 ? (object)DBNull.Value : cmbBrand.SelectedValue);

                    cmd.Parameters.AddWithValue(
                        "@UnitId",
                        cmbUnit.SelectedValue);

                    cmd.Parameters.AddWithValue(
                        "@Barcode",
                        txtBarcode.Text.Trim());

                    cmd.Parameters.AddWithValue(
                        "@HSNCode",
                        txtHSNCode.Text.Trim());

                    cmd.Parameters.AddWithValue(
                        "@GSTPercentage",
                        Convert.ToDecimal(cmbGST.Text));

                    cmd.Parameters.AddWithValue(
                        "@PurchasePrice",
                        Convert.ToDecimal(txtPurchasePrice.Text));

                    cmd.Parameters.AddWithValue(
                        "@RetailPrice",
                        Convert.ToDecimal(txtRetailPrice.Text));

                    cmd.Parameters.AddWithValue(
                        "@WholesalePrice",
                        string.IsNullOrWhiteSpace(txtWholesalePrice.Text) ? 0 : Convert.ToDecimal(txtWholesalePrice.Text));

                    cmd.Parameters.AddWithValue(
                        "@MRP",
                        string.IsNullOrWhiteSpace(txtMRP.Text) ? 0 : Convert.ToDecimal(txtMRP.Text));

                    cmd.Parameters.AddWithValue(
                        "@MinimumStock",
                        Convert.ToDecimal(txtMinimumStock.Text));

                    cmd.Parameters.AddWithValue(
                        "@Description",
                        txtDescription.Text.Trim());

                    cmd.Parameters.AddWithValue(
                        "@PriceIncludesGST",
                        chkPriceIncludesGST.Checked);

                    cmd.Parameters.AddWithValue(
                        "@IsActive",
                        chkIsActive.Checked);

                    cmd.Parameters.AddWithValue(
                        "@TrackSerial",
                        chkTrackSerial.Checked);

                    conn.Open();

                    cmd.ExecuteNonQuery();

                    MessageBox.Show(
                        AppLanguage.T("Product updated successfully."));

                    Properties.Settings.Default.datagridreadytorefresh = 1;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// The three lookups are resolved first, so text typed into a combo that never lost focus
        /// is matched or offered as new before validation. After a successful insert or update, the
        /// form is cleared and switched to add mode, ready for the next product.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            ResolveOrOfferNewLookupValue(cmbCategory, "Categories", "CategoryId", "CategoryName", "Category", LoadCategories);
            ResolveOrOfferNewLookupValue(cmbBrand, "Brands", "BrandId", "BrandName", "Brand", LoadBrands);
            ResolveOrOfferNewLookupValue(cmbUnit, "Units", "UnitId", "UnitName", "Unit", LoadUnits);

            if (!ValidateForm())
                return;

            // A failed save keeps what the user entered.
            if (ProductId == 0)
            {
                if (!InsertProduct()) return;
                Properties.Settings.Default.datagridreadytorefresh = 1;
            }
            else
            {
                if (!UpdateProduct()) return;
                Properties.Settings.Default.datagridreadytorefresh = 1;
            }
            // Reached only after a successful save. ClearForm resets the controls, and SetMode
            // then reapplies the add-mode defaults and captions because ProductId is now 0.
            ClearForm();

            ProductId = 0;
            SetMode();
        }
        /// <summary>
        /// Resets the input controls to the same values SetMode uses for a new product and
        /// generates a fresh product code. chkTrackSerial is not touched here; SetMode sets it when
        /// btnSave_Click calls it next.
        /// </summary>
        private void ClearForm()
        {
            txtProductCode.Text =
                GenerateProductCode();

            txtProductName.Clear();
            txtBarcode.Clear();
            txtDescription.Clear();

            cmbCategory.SelectedIndex = 0;
            cmbBrand.SelectedIndex = 0;
            cmbUnit.SelectedIndex = 0;

            txtPurchasePrice.Text = "0";
            txtRetailPrice.Text = "0";
            txtWholesalePrice.Text = "0";
            txtMRP.Text = "0";

            cmbGST.SelectedIndex = 0;
            txtHSNCode.Clear();
            chkPriceIncludesGST.Checked = true;

            txtCurrentStock.Text = "0";
            txtMinimumStock.Text = "0";

            chkIsActive.Checked = true;

            lblCreatedDate.Text = "-";
            lblModifiedDate.Text = "-";
        }
        /// <summary>
        /// Gives an early duplicate-name warning when focus leaves the name box. It then returns
        /// focus to the box. The save itself is still blocked by the same check in ValidateForm,
        /// not by this handler.
        /// </summary>
        private void txtProductName_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtProductName.Text))
                return;

            if (ProductId == 0)
            {
                if (IsProductExists())
                {
                    MessageBox.Show(
                        AppLanguage.T("Product with this name already exists."),
                        AppLanguage.T("Warning"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    txtProductName.Focus();
                }
            }
            else
            {
                if (IsProductExistsForUpdate())
                {
                    MessageBox.Show(
                        AppLanguage.T("Product with this name already exists."),
                        AppLanguage.T("Warning"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    txtProductName.Focus();
                }
            }
        }
        /// <summary>
        /// Shows whole amounts without decimals and all others with exactly two. For example, 250
        /// gives "250", and 249.5 gives "249.50".
        /// </summary>
        private static string FormatAmount(decimal value)
        {
            return value == Math.Truncate(value)
                ? value.ToString("0")
                : value.ToString("0.00");
        }
        /// <summary>
        /// Wired by the designer to the stock, minimum stock, purchase, retail, wholesale and MRP
        /// boxes. It accepts control keys, digits and a single "."; a second "." is dropped when
        /// the box already contains one, so typing "." into "12.5" has no effect. Only key presses
        /// are filtered; text set in code bypasses this.
        /// </summary>
        private void NumericOnly_KeyPress(object sender,KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) &&
                !char.IsDigit(e.KeyChar) &&
                e.KeyChar != '.')
            {
                e.Handled = true;
            }

            TextBox txt =
                (TextBox)sender;

            if (e.KeyChar == '.' &&
                txt.Text.Contains("."))
            {
                e.Handled = true;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. The layout is three tabs (basic information,
        /// pricing, inventory) under a header panel, with the variant controls and the save button
        /// below them. AcceptButton starts as btnSave. cmbGST is a drop-down list limited to the
        /// rates 0, 3, 5, 12, 18 and 28. The serial-tracking and variant controls start hidden
        /// until Load decides whether to show them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            label2 = new Label();
            label3 = new Label();
            txtProductName = new TextBox();
            txtCurrentStock = new TextBox();
            toolTip1 = new ToolTip(components);
            btnClose = new Button();
            cmbUnit = new ComboBox();
            txtRetailPrice = new TextBox();
            label4 = new Label();
            panel1 = new Panel();
            header = new Label();
            label1 = new Label();
            cmbGST = new ComboBox();
            label6 = new Label();
            txtBarcode = new TextBox();
            label9 = new Label();
            toolTip2 = new ToolTip(components);
            txtWholesalePrice = new TextBox();
            tabControlBarcode = new TabControl();
            tabPage1 = new TabPage();
            label7 = new Label();
            tabPage2 = new TabPage();
            pictureBarcode = new PictureBox();
            label8 = new Label();
            txtBarcodeValue = new TextBox();
            label14 = new Label();
            txtPurchasePrice = new TextBox();
            label16 = new Label();
            tabControl1 = new TabControl();
            tabPage3 = new TabPage();
            label22 = new Label();
            label23 = new Label();
            txtProductCode = new TextBox();
            lblStyleInfo = new Label();
            btnAddVariant = new Button();
            btnViewVariants = new Button();
            txtDescription = new TextBox();
            label37 = new Label();
            label36 = new Label();
            label35 = new Label();
            cmbBrand = new ComboBox();
            label34 = new Label();
            cmbCategory = new ComboBox();
            label15 = new Label();
            label13 = new Label();
            label10 = new Label();
            tabPage4 = new TabPage();
            txtHSNCode = new TextBox();
            label21 = new Label();
            chkPriceIncludesGST = new CheckBox();
            label20 = new Label();
            label19 = new Label();
            label12 = new Label();
            label11 = new Label();
            txtMRP = new TextBox();
            label5 = new Label();
            label33 = new Label();
            label28 = new Label();
            tabPage5 = new TabPage();
            label30 = new Label();
            txtMinimumStock = new TextBox();
            label26 = new Label();
            chkIsActive = new CheckBox();
            lblTrackSerial = new Label();
            chkTrackSerial = new CheckBox();
            lblModifiedDate = new Label();
            lblCreatedDate = new Label();
            label17 = new Label();
            label18 = new Label();
            btnSave = new Button();
            panel1.SuspendLayout();
            tabControlBarcode.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBarcode).BeginInit();
            tabControl1.SuspendLayout();
            tabPage3.SuspendLayout();
            tabPage4.SuspendLayout();
            tabPage5.SuspendLayout();
            SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Calibri Light", 15F);
            label2.Location = new System.Drawing.Point(45, 17);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(131, 24);
            label2.TabIndex = 1;
            label2.Text = "Product Name:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Calibri Light", 15F);
            label3.Location = new System.Drawing.Point(31, 35);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(126, 24);
            label3.TabIndex = 2;
            label3.Text = "Current Stock:";
            // 
            // txtProductName
            // 
            txtProductName.Font = new System.Drawing.Font("Calibri Light", 15F);
            txtProductName.Location = new System.Drawing.Point(48, 46);
            txtProductName.Name = "txtProductName";
            txtProductName.Size = new System.Drawing.Size(285, 32);
            txtProductName.TabIndex = 0;
            txtProductName.Leave += txtProductName_Leave;
            // 
            // txtCurrentStock
            // 
            txtCurrentStock.BorderStyle = BorderStyle.None;
            txtCurrentStock.Font = new System.Drawing.Font("Calibri Light", 15F);
            txtCurrentStock.Location = new System.Drawing.Point(34, 63);
            txtCurrentStock.Name = "txtCurrentStock";
            txtCurrentStock.Size = new System.Drawing.Size(213, 25);
            txtCurrentStock.TabIndex = 0;
            txtCurrentStock.KeyPress += new KeyPressEventHandler(NumericOnly_KeyPress);
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClose.BackColor = System.Drawing.Color.FromArgb(192, 57, 43);
            btnClose.BackgroundImageLayout = ImageLayout.Center;
            btnClose.Cursor = Cursors.Hand;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(154, 46, 34);
            btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(173, 51, 39);
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnClose.Image = Resources.delete1;
            btnClose.Location = new System.Drawing.Point(783, 9);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(61, 37);
            btnClose.TabIndex = 0;
            toolTip1.SetToolTip(btnClose, "Close");
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // cmbUnit
            // 
            cmbUnit.Font = new System.Drawing.Font("Calibri Light", 15F);
            cmbUnit.FormattingEnabled = true;
            cmbUnit.Location = new System.Drawing.Point(48, 363);
            cmbUnit.Name = "cmbUnit";
            cmbUnit.Size = new System.Drawing.Size(283, 32);
            cmbUnit.TabIndex = 6;
            cmbUnit.Leave += cmbUnit_Leave;
            cmbUnit.Enter += cmbLookup_Enter;
            // 
            // txtRetailPrice
            // 
            txtRetailPrice.BackColor = SystemColors.Window;
            txtRetailPrice.BorderStyle = BorderStyle.FixedSingle;
            txtRetailPrice.Font = new System.Drawing.Font("Calibri Light", 15F);
            txtRetailPrice.Location = new System.Drawing.Point(52, 148);
            txtRetailPrice.Name = "txtRetailPrice";
            txtRetailPrice.Size = new System.Drawing.Size(276, 32);
            txtRetailPrice.TabIndex = 2;
            txtRetailPrice.KeyPress += new KeyPressEventHandler(NumericOnly_KeyPress);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Calibri Light", 15F);
            label4.Location = new System.Drawing.Point(47, 34);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(133, 24);
            label4.TabIndex = 27;
            label4.Text = "Purchase Price:";
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(52, 58, 64);
            panel1.Controls.Add(header);
            panel1.Controls.Add(btnClose);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(856, 55);
            panel1.TabIndex = 0;
            // 
            // header
            // 
            header.Anchor = AnchorStyles.None;
            header.AutoSize = true;
            header.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            header.ForeColor = SystemColors.Control;
            header.Location = new System.Drawing.Point(13, 6);
            header.Name = "header";
            header.Size = new System.Drawing.Size(161, 37);
            header.TabIndex = 90;
            header.Text = "Add Product";
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Calibri Light", 15F);
            label1.Location = new System.Drawing.Point(453, 34);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(45, 24);
            label1.TabIndex = 32;
            label1.Text = "GST:";
            // 
            // cmbGST
            // 
            cmbGST.Anchor = AnchorStyles.Left;
            cmbGST.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbGST.Font = new System.Drawing.Font("Calibri Light", 15F);
            cmbGST.FormattingEnabled = true;
            cmbGST.Items.AddRange(new object[] { "0", "3", "5", "12", "18", "28" });
            cmbGST.Location = new System.Drawing.Point(457, 61);
            cmbGST.Name = "cmbGST";
            cmbGST.Size = new System.Drawing.Size(104, 32);
            cmbGST.TabIndex = 1;
            // 
            // label6
            // 
            label6.Anchor = AnchorStyles.Left;
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Calibri Light", 15F);
            label6.Location = new System.Drawing.Point(567, 64);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(24, 24);
            label6.TabIndex = 35;
            label6.Text = "%";
            // 
            // txtBarcode
            // 
            txtBarcode.Anchor = AnchorStyles.None;
            txtBarcode.Font = new System.Drawing.Font("Calibri Light", 15F);
            txtBarcode.Location = new System.Drawing.Point(15, 88);
            txtBarcode.Name = "txtBarcode";
            txtBarcode.Size = new System.Drawing.Size(256, 32);
            txtBarcode.TabIndex = 6;
            txtBarcode.Enter += txtBarcode_Enter;
            txtBarcode.Leave += txtBarcode_Leave;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Calibri Light", 15F);
            label9.ForeColor = System.Drawing.Color.Black;
            label9.Location = new System.Drawing.Point(508, 17);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(81, 24);
            label9.TabIndex = 37;
            label9.Text = "Barcode:";
            // 
            // toolTip2
            // 
            toolTip2.IsBalloon = true;
            toolTip2.ToolTipTitle = "Barcode info";
            // 
            // txtWholesalePrice
            // 
            txtWholesalePrice.BackColor = SystemColors.Window;
            txtWholesalePrice.BorderStyle = BorderStyle.FixedSingle;
            txtWholesalePrice.Font = new System.Drawing.Font("Calibri Light", 15F);
            txtWholesalePrice.Location = new System.Drawing.Point(52, 229);
            txtWholesalePrice.Name = "txtWholesalePrice";
            txtWholesalePrice.Size = new System.Drawing.Size(278, 32);
            txtWholesalePrice.TabIndex = 4;
            txtWholesalePrice.KeyPress += new KeyPressEventHandler(NumericOnly_KeyPress);
            // 
            // tabControlBarcode
            // 
            tabControlBarcode.Controls.Add(tabPage1);
            tabControlBarcode.Controls.Add(tabPage2);
            tabControlBarcode.Cursor = Cursors.Arrow;
            tabControlBarcode.Font = new System.Drawing.Font("Calibri Light", 12F);
            tabControlBarcode.Location = new System.Drawing.Point(509, 46);
            tabControlBarcode.Name = "tabControlBarcode";
            tabControlBarcode.SelectedIndex = 0;
            tabControlBarcode.Size = new System.Drawing.Size(291, 228);
            tabControlBarcode.TabIndex = 1;
            // 
            // tabPage1
            // 
            tabPage1.BackColor = System.Drawing.Color.White;
            tabPage1.Controls.Add(label7);
            tabPage1.Controls.Add(txtBarcode);
            tabPage1.Location = new System.Drawing.Point(4, 28);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new System.Drawing.Size(283, 196);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Barcode";
            // 
            // label7
            // 
            label7.Anchor = AnchorStyles.None;
            label7.AutoSize = true;
            label7.BackColor = System.Drawing.Color.Transparent;
            label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label7.ForeColor = System.Drawing.Color.Black;
            label7.Location = new System.Drawing.Point(12, 50);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(259, 17);
            label7.TabIndex = 55;
            label7.Text = "Scan Barcode on Item using barcode scanner";
            // 
            // tabPage2
            // 
            tabPage2.BackColor = System.Drawing.Color.White;
            tabPage2.Controls.Add(pictureBarcode);
            tabPage2.Controls.Add(label8);
            tabPage2.Controls.Add(txtBarcodeValue);
            tabPage2.Location = new System.Drawing.Point(4, 28);
            tabPage2.Margin = new Padding(0);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new System.Drawing.Size(283, 196);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Create New Barcode";
            tabPage2.Enter += tabPage2_Enter;
            // 
            // pictureBarcode
            // 
            pictureBarcode.Anchor = AnchorStyles.None;
            pictureBarcode.BackColor = SystemColors.ControlLight;
            pictureBarcode.Location = new System.Drawing.Point(16, 70);
            pictureBarcode.Name = "pictureBarcode";
            pictureBarcode.Size = new System.Drawing.Size(253, 112);
            pictureBarcode.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBarcode.TabIndex = 52;
            pictureBarcode.TabStop = false;
            // 
            // label8
            // 
            label8.Anchor = AnchorStyles.None;
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Calibri", 10F);
            label8.ForeColor = System.Drawing.Color.Black;
            label8.Location = new System.Drawing.Point(79, 15);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(123, 17);
            label8.TabIndex = 61;
            label8.Text = "Enter Barcode Value";
            // 
            // txtBarcodeValue
            // 
            txtBarcodeValue.Anchor = AnchorStyles.None;
            txtBarcodeValue.Font = new System.Drawing.Font("Calibri Light", 15F);
            txtBarcodeValue.Location = new System.Drawing.Point(16, 34);
            txtBarcodeValue.MaxLength = 15;
            txtBarcodeValue.Name = "txtBarcodeValue";
            txtBarcodeValue.Size = new System.Drawing.Size(253, 32);
            txtBarcodeValue.TabIndex = 0;
            txtBarcodeValue.TextChanged += txtBarcodeValue_TextChanged;
            txtBarcodeValue.Enter += txtBarcode_Enter;
            txtBarcodeValue.Leave += txtBarcode_Leave;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new System.Drawing.Font("Calibri Light", 15F);
            label14.Location = new System.Drawing.Point(48, 121);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(105, 24);
            label14.TabIndex = 89;
            label14.Text = "Retail Price:";
            // 
            // txtPurchasePrice
            // 
            txtPurchasePrice.Font = new System.Drawing.Font("Calibri Light", 15F);
            txtPurchasePrice.Location = new System.Drawing.Point(52, 62);
            txtPurchasePrice.Name = "txtPurchasePrice";
            txtPurchasePrice.Size = new System.Drawing.Size(276, 32);
            txtPurchasePrice.TabIndex = 0;
            txtPurchasePrice.KeyPress += new KeyPressEventHandler(NumericOnly_KeyPress);
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new System.Drawing.Font("Calibri Light", 15F);
            label16.Location = new System.Drawing.Point(48, 202);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(143, 24);
            label16.TabIndex = 92;
            label16.Text = "Wholesale Price:";
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Controls.Add(tabPage4);
            tabControl1.Controls.Add(tabPage5);
            tabControl1.Font = new System.Drawing.Font("Calibri Light", 15F);
            tabControl1.ItemSize = new System.Drawing.Size(88, 44);
            tabControl1.Location = new System.Drawing.Point(0, 61);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(856, 547);
            tabControl1.TabIndex = 1;
            // 
            // tabPage3
            // 
            tabPage3.BackColor = System.Drawing.Color.White;
            tabPage3.Controls.Add(label22);
            tabPage3.Controls.Add(label23);
            tabPage3.Controls.Add(txtProductCode);
            tabPage3.Controls.Add(txtDescription);
            tabPage3.Controls.Add(label37);
            tabPage3.Controls.Add(label36);
            tabPage3.Controls.Add(label35);
            tabPage3.Controls.Add(cmbBrand);
            tabPage3.Controls.Add(label34);
            tabPage3.Controls.Add(cmbCategory);
            tabPage3.Controls.Add(label15);
            tabPage3.Controls.Add(label13);
            tabPage3.Controls.Add(label10);
            tabPage3.Controls.Add(label2);
            tabPage3.Controls.Add(label9);
            tabPage3.Controls.Add(cmbUnit);
            tabPage3.Controls.Add(tabControlBarcode);
            tabPage3.Controls.Add(txtProductName);
            tabPage3.Location = new System.Drawing.Point(4, 48);
            tabPage3.Name = "tabPage3";
            tabPage3.Padding = new Padding(3);
            tabPage3.Size = new System.Drawing.Size(848, 495);
            tabPage3.TabIndex = 0;
            tabPage3.Text = "Basic Information";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Font = new System.Drawing.Font("Calibri Light", 15F);
            label22.ForeColor = System.Drawing.Color.Red;
            label22.Location = new System.Drawing.Point(25, 129);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(20, 24);
            label22.TabIndex = 119;
            label22.Text = "*";
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Font = new System.Drawing.Font("Calibri Light", 15F);
            label23.Location = new System.Drawing.Point(43, 97);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(124, 24);
            label23.TabIndex = 118;
            label23.Text = "Product Code:";
            // 
            // txtProductCode
            // 
            txtProductCode.BorderStyle = BorderStyle.None;
            txtProductCode.Font = new System.Drawing.Font("Calibri Light", 15F);
            txtProductCode.Location = new System.Drawing.Point(46, 126);
            txtProductCode.Name = "txtProductCode";
            txtProductCode.Size = new System.Drawing.Size(285, 25);
            txtProductCode.TabIndex = 2;
            // 
            // txtDescription
            // 
            txtDescription.Font = new System.Drawing.Font("Calibri Light", 15F);
            txtDescription.Location = new System.Drawing.Point(509, 323);
            txtDescription.Multiline = true;
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new System.Drawing.Size(286, 114);
            txtDescription.TabIndex = 5;
            // 
            // label37
            // 
            label37.AutoSize = true;
            label37.Font = new System.Drawing.Font("Calibri Light", 15F);
            label37.Location = new System.Drawing.Point(509, 294);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(106, 24);
            label37.TabIndex = 116;
            label37.Text = "Description:";
            // 
            // label36
            // 
            label36.AutoSize = true;
            label36.Font = new System.Drawing.Font("Calibri Light", 15F);
            label36.ForeColor = System.Drawing.Color.Red;
            label36.Location = new System.Drawing.Point(26, 208);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(20, 24);
            label36.TabIndex = 114;
            label36.Text = "*";
            // 
            // label35
            // 
            label35.AutoSize = true;
            label35.Font = new System.Drawing.Font("Calibri Light", 15F);
            label35.Location = new System.Drawing.Point(44, 257);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(62, 24);
            label35.TabIndex = 113;
            label35.Text = "Brand:";
            // 
            // cmbBrand
            // 
            cmbBrand.Font = new System.Drawing.Font("Calibri Light", 15F);
            cmbBrand.FormattingEnabled = true;
            cmbBrand.Location = new System.Drawing.Point(48, 284);
            cmbBrand.Name = "cmbBrand";
            cmbBrand.Size = new System.Drawing.Size(284, 32);
            cmbBrand.TabIndex = 4;
            cmbBrand.Leave += cmbBrand_Leave;
            cmbBrand.Enter += cmbLookup_Enter;
            // 
            // label34
            // 
            label34.AutoSize = true;
            label34.Font = new System.Drawing.Font("Calibri Light", 15F);
            label34.Location = new System.Drawing.Point(44, 178);
            label34.Name = "label34";
            label34.Size = new System.Drawing.Size(87, 24);
            label34.TabIndex = 111;
            label34.Text = "Category:";
            // 
            // cmbCategory
            // 
            cmbCategory.Font = new System.Drawing.Font("Calibri Light", 15F);
            cmbCategory.FormattingEnabled = true;
            cmbCategory.Location = new System.Drawing.Point(48, 205);
            cmbCategory.Name = "cmbCategory";
            cmbCategory.Size = new System.Drawing.Size(284, 32);
            cmbCategory.TabIndex = 3;
            cmbCategory.Leave += cmbCategory_Leave;
            cmbCategory.Enter += cmbLookup_Enter;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Font = new System.Drawing.Font("Calibri Light", 15F);
            label15.ForeColor = System.Drawing.Color.Red;
            label15.Location = new System.Drawing.Point(26, 366);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(20, 24);
            label15.TabIndex = 58;
            label15.Text = "*";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new System.Drawing.Font("Calibri Light", 15F);
            label13.ForeColor = System.Drawing.Color.Red;
            label13.Location = new System.Drawing.Point(27, 49);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(20, 24);
            label13.TabIndex = 57;
            label13.Text = "*";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Calibri Light", 15F);
            label10.Location = new System.Drawing.Point(49, 336);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(49, 24);
            label10.TabIndex = 56;
            label10.Text = "Unit:";
            // 
            // tabPage4
            // 
            tabPage4.BackColor = System.Drawing.Color.White;
            tabPage4.Controls.Add(txtHSNCode);
            tabPage4.Controls.Add(label21);
            tabPage4.Controls.Add(chkPriceIncludesGST);
            tabPage4.Controls.Add(label20);
            tabPage4.Controls.Add(label19);
            tabPage4.Controls.Add(label12);
            tabPage4.Controls.Add(label11);
            tabPage4.Controls.Add(txtMRP);
            tabPage4.Controls.Add(label5);
            tabPage4.Controls.Add(label14);
            tabPage4.Controls.Add(label16);
            tabPage4.Controls.Add(txtRetailPrice);
            tabPage4.Controls.Add(txtWholesalePrice);
            tabPage4.Controls.Add(label33);
            tabPage4.Controls.Add(txtPurchasePrice);
            tabPage4.Controls.Add(label4);
            tabPage4.Controls.Add(cmbGST);
            tabPage4.Controls.Add(label1);
            tabPage4.Controls.Add(label28);
            tabPage4.Controls.Add(label6);
            tabPage4.Location = new System.Drawing.Point(4, 48);
            tabPage4.Name = "tabPage4";
            tabPage4.Padding = new Padding(3);
            tabPage4.Size = new System.Drawing.Size(848, 495);
            tabPage4.TabIndex = 1;
            tabPage4.Text = "Pricing";
            // 
            // txtHSNCode
            // 
            txtHSNCode.BackColor = SystemColors.Window;
            txtHSNCode.BorderStyle = BorderStyle.FixedSingle;
            txtHSNCode.Font = new System.Drawing.Font("Calibri Light", 15F);
            txtHSNCode.Location = new System.Drawing.Point(457, 148);
            txtHSNCode.Name = "txtHSNCode";
            txtHSNCode.Size = new System.Drawing.Size(276, 32);
            txtHSNCode.TabIndex = 3;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Font = new System.Drawing.Font("Calibri Light", 15F);
            label21.Location = new System.Drawing.Point(459, 229);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(167, 24);
            label21.TabIndex = 116;
            label21.Text = "Price Includes GST?";
            // 
            // chkPriceIncludesGST
            // 
            chkPriceIncludesGST.AutoSize = true;
            chkPriceIncludesGST.Location = new System.Drawing.Point(656, 235);
            chkPriceIncludesGST.Name = "chkPriceIncludesGST";
            chkPriceIncludesGST.Size = new System.Drawing.Size(15, 14);
            chkPriceIncludesGST.TabIndex = 5;
            chkPriceIncludesGST.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Font = new System.Drawing.Font("Calibri Light", 15F);
            label20.ForeColor = System.Drawing.Color.Red;
            label20.Location = new System.Drawing.Point(25, 202);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(20, 24);
            label20.TabIndex = 114;
            label20.Text = "*";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Font = new System.Drawing.Font("Calibri Light", 15F);
            label19.ForeColor = System.Drawing.Color.Red;
            label19.Location = new System.Drawing.Point(25, 121);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(20, 24);
            label19.TabIndex = 113;
            label19.Text = "*";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Calibri Light", 15F);
            label12.ForeColor = System.Drawing.Color.Red;
            label12.Location = new System.Drawing.Point(25, 36);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(20, 24);
            label12.TabIndex = 112;
            label12.Text = "*";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Calibri Light", 15F);
            label11.Location = new System.Drawing.Point(48, 285);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(137, 24);
            label11.TabIndex = 111;
            label11.Text = "MRP (Optional):";
            // 
            // txtMRP
            // 
            txtMRP.BackColor = SystemColors.Window;
            txtMRP.BorderStyle = BorderStyle.FixedSingle;
            txtMRP.Font = new System.Drawing.Font("Calibri Light", 15F);
            txtMRP.Location = new System.Drawing.Point(52, 312);
            txtMRP.Name = "txtMRP";
            txtMRP.Size = new System.Drawing.Size(278, 32);
            txtMRP.TabIndex = 6;
            txtMRP.KeyPress += NumericOnly_KeyPress;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Calibri Light", 15F);
            label5.Location = new System.Drawing.Point(453, 119);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(49, 24);
            label5.TabIndex = 109;
            label5.Text = "HSN:";
            // 
            // label33
            // 
            label33.Anchor = AnchorStyles.Left;
            label33.AutoSize = true;
            label33.Font = new System.Drawing.Font("Calibri Light", 15F);
            label33.ForeColor = System.Drawing.Color.Red;
            label33.Location = new System.Drawing.Point(432, 34);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(20, 24);
            label33.TabIndex = 107;
            label33.Text = "*";
            // 
            // label28
            // 
            label28.Anchor = AnchorStyles.Left;
            label28.AutoSize = true;
            label28.Font = new System.Drawing.Font("Calibri Light", 15F);
            label28.ForeColor = System.Drawing.Color.Red;
            label28.Location = new System.Drawing.Point(433, 230);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(20, 24);
            label28.TabIndex = 99;
            label28.Text = "*";
            // 
            // tabPage5
            // 
            tabPage5.Controls.Add(label30);
            tabPage5.Controls.Add(txtMinimumStock);
            tabPage5.Controls.Add(label26);
            tabPage5.Controls.Add(chkIsActive);
            tabPage5.Controls.Add(lblTrackSerial);
            tabPage5.Controls.Add(chkTrackSerial);
            tabPage5.Controls.Add(lblModifiedDate);
            tabPage5.Controls.Add(lblCreatedDate);
            tabPage5.Controls.Add(label17);
            tabPage5.Controls.Add(label18);
            tabPage5.Controls.Add(label3);
            tabPage5.Controls.Add(txtCurrentStock);
            tabPage5.Location = new System.Drawing.Point(4, 48);
            tabPage5.Name = "tabPage5";
            tabPage5.Size = new System.Drawing.Size(848, 495);
            tabPage5.TabIndex = 2;
            tabPage5.Text = "Inventory";
            tabPage5.UseVisualStyleBackColor = true;
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.Font = new System.Drawing.Font("Calibri Light", 15F);
            label30.Location = new System.Drawing.Point(31, 116);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(141, 24);
            label30.TabIndex = 98;
            label30.Text = "Minimum Stock:";
            // 
            // txtMinimumStock
            // 
            txtMinimumStock.Font = new System.Drawing.Font("Calibri Light", 15F);
            txtMinimumStock.Location = new System.Drawing.Point(34, 144);
            txtMinimumStock.Name = "txtMinimumStock";
            txtMinimumStock.Size = new System.Drawing.Size(213, 32);
            txtMinimumStock.TabIndex = 1;
            txtMinimumStock.KeyPress += new KeyPressEventHandler(NumericOnly_KeyPress);
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Font = new System.Drawing.Font("Calibri Light", 15F);
            label26.Location = new System.Drawing.Point(31, 218);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(78, 24);
            label26.TabIndex = 97;
            label26.Text = "Is Active";
            // 
            // chkIsActive
            // 
            chkIsActive.AutoSize = true;
            chkIsActive.Location = new System.Drawing.Point(142, 224);
            chkIsActive.Name = "chkIsActive";
            chkIsActive.Size = new System.Drawing.Size(15, 14);
            chkIsActive.TabIndex = 2;
            chkIsActive.UseVisualStyleBackColor = true;
            // 
            // lblTrackSerial
            // 
            lblTrackSerial.AutoSize = true;
            lblTrackSerial.Font = new System.Drawing.Font("Calibri Light", 15F);
            lblTrackSerial.Location = new System.Drawing.Point(31, 268);
            lblTrackSerial.Name = "lblTrackSerial";
            lblTrackSerial.Size = new System.Drawing.Size(200, 24);
            lblTrackSerial.TabIndex = 100;
            lblTrackSerial.Text = "Track IMEI / Serial No.";
            lblTrackSerial.Visible = false;
            // 
            // chkTrackSerial
            // 
            chkTrackSerial.AutoSize = true;
            chkTrackSerial.Location = new System.Drawing.Point(240, 274);
            chkTrackSerial.Name = "chkTrackSerial";
            chkTrackSerial.Size = new System.Drawing.Size(15, 14);
            chkTrackSerial.TabIndex = 3;
            chkTrackSerial.UseVisualStyleBackColor = true;
            chkTrackSerial.Visible = false;
            // 
            // lblModifiedDate
            // 
            lblModifiedDate.AutoSize = true;
            lblModifiedDate.Font = new System.Drawing.Font("Calibri Light", 12F);
            lblModifiedDate.Location = new System.Drawing.Point(201, 456);
            lblModifiedDate.Name = "lblModifiedDate";
            lblModifiedDate.Size = new System.Drawing.Size(14, 19);
            lblModifiedDate.TabIndex = 95;
            lblModifiedDate.Text = "-";
            // 
            // lblCreatedDate
            // 
            lblCreatedDate.AutoSize = true;
            lblCreatedDate.Font = new System.Drawing.Font("Calibri Light", 12F);
            lblCreatedDate.Location = new System.Drawing.Point(201, 432);
            lblCreatedDate.Name = "lblCreatedDate";
            lblCreatedDate.Size = new System.Drawing.Size(14, 19);
            lblCreatedDate.TabIndex = 94;
            lblCreatedDate.Text = "-";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new System.Drawing.Font("Calibri Light", 12F);
            label17.Location = new System.Drawing.Point(30, 456);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(93, 19);
            label17.TabIndex = 93;
            label17.Text = "Modified On:";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Font = new System.Drawing.Font("Calibri Light", 12F);
            label18.Location = new System.Drawing.Point(30, 432);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(87, 19);
            label18.TabIndex = 92;
            label18.Text = "Created On:";
            // 
            // lblStyleInfo
            // 
            lblStyleInfo.AutoSize = true;
            lblStyleInfo.Font = new System.Drawing.Font("Calibri Light", 11F);
            lblStyleInfo.ForeColor = System.Drawing.Color.FromArgb(73, 80, 87);
            lblStyleInfo.Location = new System.Drawing.Point(16, 610);
            lblStyleInfo.Name = "lblStyleInfo";
            lblStyleInfo.Size = new System.Drawing.Size(41, 21);
            lblStyleInfo.TabIndex = 93;
            lblStyleInfo.Text = "Style:";
            lblStyleInfo.Visible = false;
            // 
            // btnAddVariant
            // 
            btnAddVariant.BackColor = System.Drawing.Color.White;
            btnAddVariant.Cursor = Cursors.Hand;
            btnAddVariant.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(30, 144, 255);
            btnAddVariant.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(221, 235, 255);
            btnAddVariant.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(235, 245, 255);
            btnAddVariant.FlatStyle = FlatStyle.Flat;
            btnAddVariant.Font = new System.Drawing.Font("Calibri Light", 11F);
            btnAddVariant.ForeColor = System.Drawing.Color.FromArgb(30, 144, 255);
            btnAddVariant.Location = new System.Drawing.Point(16, 636);
            btnAddVariant.Name = "btnAddVariant";
            btnAddVariant.Size = new System.Drawing.Size(150, 30);
            btnAddVariant.TabIndex = 94;
            btnAddVariant.Text = "+ ADD SIZE / COLOR";
            btnAddVariant.UseVisualStyleBackColor = false;
            btnAddVariant.Visible = false;
            btnAddVariant.Click += btnAddVariant_Click;
            // 
            // btnViewVariants
            // 
            btnViewVariants.BackColor = System.Drawing.Color.White;
            btnViewVariants.Cursor = Cursors.Hand;
            btnViewVariants.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(108, 117, 125);
            btnViewVariants.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(222, 224, 227);
            btnViewVariants.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(240, 241, 242);
            btnViewVariants.FlatStyle = FlatStyle.Flat;
            btnViewVariants.Font = new System.Drawing.Font("Calibri Light", 11F);
            btnViewVariants.ForeColor = System.Drawing.Color.FromArgb(108, 117, 125);
            btnViewVariants.Location = new System.Drawing.Point(176, 636);
            btnViewVariants.Name = "btnViewVariants";
            btnViewVariants.Size = new System.Drawing.Size(150, 30);
            btnViewVariants.TabIndex = 95;
            btnViewVariants.Text = "VIEW ALL VARIANTS";
            btnViewVariants.UseVisualStyleBackColor = false;
            btnViewVariants.Visible = false;
            btnViewVariants.Click += btnViewVariants_Click;
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Left;
            btnSave.BackColor = System.Drawing.Color.FromArgb(30, 144, 255);
            btnSave.Cursor = Cursors.Hand;
            btnSave.FlatAppearance.BorderSize = 0;
            btnSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(24, 115, 204);
            btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(27, 130, 230);
            btnSave.FlatStyle = FlatStyle.Flat;
            btnSave.Font = new System.Drawing.Font("Calibri Light", 15F);
            btnSave.ForeColor = System.Drawing.Color.White;
            btnSave.Image = Resources.save_white;
            btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSave.Location = new System.Drawing.Point(730, 616);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(108, 51);
            btnSave.TabIndex = 2;
            btnSave.Text = "SAVE ";
            btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // addEditProduct
            // 
            AcceptButton = btnSave;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(245, 246, 248);
            ClientSize = new System.Drawing.Size(856, 679);
            Controls.Add(btnViewVariants);
            Controls.Add(btnAddVariant);
            Controls.Add(lblStyleInfo);
            Controls.Add(btnSave);
            Controls.Add(tabControl1);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "addEditProduct";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "addProduct";
            Load += addEditProduct_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            tabControlBarcode.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBarcode).EndInit();
            tabControl1.ResumeLayout(false);
            tabPage3.ResumeLayout(false);
            tabPage3.PerformLayout();
            tabPage4.ResumeLayout(false);
            tabPage4.PerformLayout();
            tabPage5.ResumeLayout(false);
            tabPage5.PerformLayout();
            ResumeLayout(false);
        }
    }
}
