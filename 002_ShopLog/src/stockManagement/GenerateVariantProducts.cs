/*
 * Creates one stock product per size/color combination under a shared style code, writing a
 * Products row and a ProductVariants link row for each inside one SQL transaction. On load the
 * form fills the category, brand and unit lists, then prefills its fields either from an existing
 * product (attach mode, when only ExistingProductId is set) or from the products already linked to
 * InitialStyleCode; leaving the style-code box repeats that style lookup. Generating validates the
 * form, parses the comma lists, builds the size-by-color cross product, gives its first
 * combination to the existing product in attach mode, drops combinations the style already has and
 * stops if any resulting product name is taken. After a Yes confirmation CreateVariantProducts
 * inserts everything and the form closes. The lookup lists must be bound before any prefill,
 * because prefill selects combo entries by value.
 */
using Melvalix.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace stockManagement
{
    /// <summary>
    /// Callers set InitialStyleCode and/or ExistingProductId before the form is shown, because the
    /// Load handler reads them once to decide between attach mode, a style-code prefill or a blank
    /// form.
    /// </summary>
    public class GenerateVariantProducts : Form
    {
        // When set, the style-code box is prefilled and that style is looked up -
        // used when adding a new size/color to a style that already exists.
        public string InitialStyleCode { get; set; }

        // Attach mode: link an existing product to a style code by supplying its
        // Size/Color as the FIRST combo, then generate any remaining combos as
        // brand-new products alongside it.
        public int ExistingProductId { get; set; }

        /// <summary>
        /// Hint text as it stood at load time, already translated, so a cleared or unknown style
        /// code can put the default hint back in the current language.
        /// </summary>
        private string originalHintText;
        /// <summary>
        /// Result of the last style-code lookup, or null; it is read only inside
        /// ApplyStyleCodeLookup, while btnGenerate_Click runs its own fresh lookup, so this field
        /// drives only the prefill and the hint.
        /// </summary>
        private ExistingStyleInfo currentExistingStyle;
        /// <summary>
        /// Fixed once in the Load handler: true only when ExistingProductId is positive and
        /// InitialStyleCode is blank.
        /// </summary>
        private bool isAttachMode;

        public GenerateVariantProducts()
        {
            // Controls exist only after InitializeComponent, so the translated captions can be
            // applied only after it.
            InitializeComponent();
            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            // The designer captions are already the English texts, so nothing needs replacing in
            // English.
            if (AppLanguage.IsEnglish) return;

            header.Text = AppLanguage.T("Generate Variant Products");
            lblStyleName.Text = AppLanguage.T("Style Name:");
            lblStyleCode.Text = AppLanguage.T("Style Code:");
            lblCategory.Text = AppLanguage.T("Category:");
            lblBrand.Text = AppLanguage.T("Brand:");
            lblUnit.Text = AppLanguage.T("Unit:");
            lblHSN.Text = AppLanguage.T("HSN:");
            lblGST.Text = AppLanguage.T("GST:");
            lblPurchasePrice.Text = AppLanguage.T("Purchase Price:");
            lblRetailPrice.Text = AppLanguage.T("Retail Price:");
            lblWholesalePrice.Text = AppLanguage.T("Wholesale Price:");
            lblMRP.Text = AppLanguage.T("MRP (Optional):");
            lblPriceIncludesGST.Text = AppLanguage.T("Price Includes GST?");
            lblSizes.Text = AppLanguage.T("Sizes (comma-separated):");
            lblColors.Text = AppLanguage.T("Colors (comma-separated):");
            // This translated hint is what originalHintText captures in the Load handler.
            lblHint.Text = AppLanguage.T("Leave Sizes or Colors blank to generate by only the other. One product is created per Size/Color combination, each with its own barcode and stock.");
            btnGenerate.Text = AppLanguage.T("Generate");
        }

        /// <summary>
        /// Runs after the constructor, so the properties set by the caller are visible here.
        /// </summary>
        private void GenerateVariantProducts_Load(object sender, EventArgs e)
        {
            // The three lists are bound first; the prefill steps below assign SelectedValue and
            // need the bound rows to match against.
            LoadCategories();
            LoadBrands();
            LoadUnits();

            // Defaults for a blank form; any prefill below overwrites them.
            txtPurchasePrice.Text = "0";
            txtRetailPrice.Text = "0";
            txtWholesalePrice.Text = "0";
            txtMRP.Text = "0";
            // Index 0 of the GST list is the "0" rate, so a selection always exists before any
            // prefill.
            cmbGST.SelectedIndex = 0;
            chkPriceIncludesGST.Checked = true;

            // Captured after ApplyLanguage and before any lookup can replace the hint text.
            originalHintText = lblHint.Text;

            // "Add size & color" flow: just the existing product id is supplied - its
            // details prefill the form and the style code is entered by the user.
            isAttachMode = ExistingProductId > 0 && string.IsNullOrWhiteSpace(InitialStyleCode);
            // Only the product id is known here; the user types the style code afterwards, and
            // leaving that box triggers the style lookup.
            if (isAttachMode)
            {
                PrefillFromExistingProduct(ExistingProductId);
            }

            // When both properties are set, isAttachMode is false, so only this style lookup
            // prefills the form and the product id plays no further part.
            if (!string.IsNullOrWhiteSpace(InitialStyleCode))
            {
                txtStyleCode.Text = InitialStyleCode.Trim();
                ApplyStyleCodeLookup();
            }
        }

        /// <summary>
        /// Copies one product's base details into the form; if no row matches the id, the fields
        /// keep their defaults and nothing is shown.
        /// </summary>
        private void PrefillFromExistingProduct(int productId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(
                    ConnectionHelper.GetConnectionString()))
                {
                    string q = @"SELECT ProductName, CategoryId, BrandId, UnitId, HSNCode,
                             GSTPercentage, PurchasePrice, RetailPrice, WholesalePrice, MRP, PriceIncludesGST
                      FROM Products WHERE ProductId = @ProductId";
                    SqlCommand cmd = new SqlCommand(q, con);
                    cmd.Parameters.AddWithValue("@ProductId", productId);
                    con.Open();
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            txtStyleName.Text = dr["ProductName"].ToString();
                            cmbCategory.SelectedValue = dr["CategoryId"];
                            cmbBrand.SelectedValue = dr["BrandId"];
                            cmbUnit.SelectedValue = dr["UnitId"];
                            // A NULL HSN code becomes an empty box rather than the text of DBNull.
                            txtHSNCode.Text = dr["HSNCode"] == DBNull.Value ? "" : dr["HSNCode"].ToString();
                            // "0.##" drops trailing zeros so a stored 18.00 becomes "18" and
                            // matches the combo item text; a rate not in the list leaves the GST
                            // selection unchanged.
                            SelectComboTextIfPresent(cmbGST, Convert.ToDecimal(dr["GSTPercentage"]).ToString("0.##"));
                            // FormatAmount shows whole amounts without decimals, e.g. 250.00
                            // becomes "250".
                            txtPurchasePrice.Text = FormatAmount(Convert.ToDecimal(dr["PurchasePrice"]));
                            txtRetailPrice.Text = FormatAmount(Convert.ToDecimal(dr["RetailPrice"]));
                            txtWholesalePrice.Text = FormatAmount(Convert.ToDecimal(dr["WholesalePrice"]));
                            txtMRP.Text = FormatAmount(Convert.ToDecimal(dr["MRP"]));
                            chkPriceIncludesGST.Checked = Convert.ToBoolean(dr["PriceIncludesGST"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On a database error the message is shown and the form stays open with whatever
                // was filled so far.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Each time focus leaves the style-code box the database is queried again, so edits to the
        /// code re-prefill the form.
        /// </summary>
        private void txtStyleCode_Leave(object sender, EventArgs e)
        {
            ApplyStyleCodeLookup();
        }

        /// <summary>
        /// Looks up the trimmed style code, stores the result in currentExistingStyle, and either
        /// resets the hint or prefills every base field and lists the combinations the style
        /// already has.
        /// </summary>
        private void ApplyStyleCodeLookup()
        {
            string styleCode = txtStyleCode.Text.Trim();

            // A blank code means no style is selected; fields the user typed are left as they are
            // and only the hint is reset.
            if (styleCode == "")
            {
                currentExistingStyle = null;
                lblHint.Text = originalHintText;
                return;
            }

            currentExistingStyle = LookupExistingStyle(styleCode);

            // No rows under this code means a new style: the hint is restored and the typed fields
            // are kept.
            if (currentExistingStyle == null)
            {
                lblHint.Text = originalHintText;
                return;
            }

            // Prefill from the existing product(s) in this style code.
            txtStyleName.Text = currentExistingStyle.BaseName;
            // These assignments replace anything the user already typed, so an existing style's
            // details win over manual input.
            cmbCategory.SelectedValue = currentExistingStyle.CategoryId;
            cmbBrand.SelectedValue = currentExistingStyle.BrandId;
            cmbUnit.SelectedValue = currentExistingStyle.UnitId;
            txtHSNCode.Text = currentExistingStyle.HSNCode;
            SelectComboTextIfPresent(cmbGST, currentExistingStyle.GSTPercentage.ToString("0.##"));
            txtPurchasePrice.Text = FormatAmount(currentExistingStyle.PurchasePrice);
            txtRetailPrice.Text = FormatAmount(currentExistingStyle.RetailPrice);
            txtWholesalePrice.Text = FormatAmount(currentExistingStyle.WholesalePrice);
            txtMRP.Text = FormatAmount(currentExistingStyle.MRP);
            chkPriceIncludesGST.Checked = currentExistingStyle.PriceIncludesGST;

            // Example: a style with rows M/Red and L/Red shows "already has: M/Red, L/Red".
            lblHint.Text = string.Format(AppLanguage.T("Existing style - already has: {0}. " +
                "Base details pre-filled below; only the NEW sizes/colors you enter here will be added to it."),
                string.Join(", ", currentExistingStyle.ExistingComboDisplay));
        }

        /// <summary>
        /// Selects the first item whose text matches exactly and case-sensitively; with no match
        /// the current selection is left untouched rather than cleared.
        /// </summary>
        private void SelectComboTextIfPresent(ComboBox combo, string text)
        {
            for (int i = 0; i < combo.Items.Count; i++)
            {
                if (combo.Items[i].ToString() == text)
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }
        }

        // =========================
        // LOAD CATEGORIES
        // =========================

        private void LoadCategories()
        {
            // Binds active categories sorted by name, behind a placeholder row at index 0.
            try
            {
                using (SqlConnection con =
                    new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string query =
                    @"SELECT CategoryId, CategoryName
                             FROM Categories
                             WHERE IsActive = 1
                             ORDER BY CategoryName";

                    SqlDataAdapter da =
                        new SqlDataAdapter(query, con);

                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    // The placeholder row carries a DBNull id; ValidateForm rejects index 0, so a
                    // category must be picked from the real rows.
                    DataRow dr = dt.NewRow();
                    dr["CategoryId"] = DBNull.Value;
                    dr["CategoryName"] = AppLanguage.T("Select Category");

                    // Inserted at position 0 after Fill so it sits above the alphabetical list.
                    dt.Rows.InsertAt(dr, 0);

                    cmbCategory.DataSource = dt;
                    cmbCategory.DisplayMember = "CategoryName";
                    cmbCategory.ValueMember = "CategoryId";
                    // Starts on the placeholder so no category is preselected unless a prefill
                    // sets one.
                    cmbCategory.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // On failure the combo stays unbound and the error text is shown; ValidateForm
                // will then block generation because no index above 0 exists.
                MessageBox.Show(ex.Message);
            }
        }

        // =========================
        // LOAD BRANDS
        // =========================

        private void LoadBrands()
        {
            // Same pattern as LoadCategories for active brands; here the placeholder is allowed,
            // and CreateVariantProducts stores a NULL brand when index 0 is selected.
            try
            {
                using (SqlConnection con =
                    new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string query =
                    @"SELECT BrandId, BrandName
                             FROM Brands
                             WHERE IsActive = 1
                             ORDER BY BrandName";

                    SqlDataAdapter da =
                        new SqlDataAdapter(query, con);

                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    // Placeholder at index 0 with a DBNull id, matching the index-0 check used
                    // when saving.
                    DataRow dr = dt.NewRow();
                    dr["BrandId"] = DBNull.Value;
                    dr["BrandName"] = AppLanguage.T("Select Brand");

                    dt.Rows.InsertAt(dr, 0);

                    cmbBrand.DataSource = dt;
                    cmbBrand.DisplayMember = "BrandName";
                    cmbBrand.ValueMember = "BrandId";
                    cmbBrand.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // =========================
        // LOAD UNITS
        // =========================

        private void LoadUnits()
        {
            // Same pattern as LoadCategories for active units; ValidateForm requires a real unit,
            // so the placeholder cannot be saved.
            try
            {
                using (SqlConnection con =
                    new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string query =
                    @"SELECT UnitId, UnitName
                             FROM Units
                             WHERE IsActive = 1
                             ORDER BY UnitName";

                    SqlDataAdapter da =
                        new SqlDataAdapter(query, con);

                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    // Placeholder at index 0 with a DBNull id.
                    DataRow dr = dt.NewRow();
                    dr["UnitId"] = DBNull.Value;
                    dr["UnitName"] = AppLanguage.T("Select Unit");

                    dt.Rows.InsertAt(dr, 0);

                    cmbUnit.DataSource = dt;
                    cmbUnit.DisplayMember = "UnitName";
                    cmbUnit.ValueMember = "UnitId";
                    cmbUnit.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // =========================
        // HELPERS
        // =========================

        private static string FormatAmount(decimal value)
        {
            // Whole values lose their decimals, others get exactly two: 250.00 gives "250", 249.5
            // gives "249.50", and 0 gives "0".
            return value == Math.Truncate(value) ? value.ToString("0") : value.ToString("0.00");
        }

        /// <summary>
        /// Shared KeyPress filter for the four price boxes, wired in InitializeComponent.
        /// </summary>
        private void NumericOnly_KeyPress(
            object sender,
            KeyPressEventArgs e)
        {
            // Control characters such as Backspace, digits and '.' get through; any other key is
            // swallowed by setting Handled.
            if (!char.IsControl(e.KeyChar) &&
                !char.IsDigit(e.KeyChar) &&
                e.KeyChar != '.')
            {
                e.Handled = true;
            }

            TextBox txt = (TextBox)sender;

            // A second '.' is refused when the box text already holds one, so at most one decimal
            // point can be typed.
            if (e.KeyChar == '.' && txt.Text.Contains("."))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// KeyPress filter for the size and color boxes, so lists like "S,M,L" are typed without a
        /// space after each comma.
        /// </summary>
        private void NoSpaceAfterComma_KeyPress(
            object sender,
            KeyPressEventArgs e)
        {
            // A space typed directly after a comma (",") is blocked; other spaces pass.
            if (e.KeyChar != ' ')
                return;

            TextBox txt = (TextBox)sender;
            // SelectionStart is the caret position, so the character just before it decides
            // whether the space is blocked.
            int caret = txt.SelectionStart;
            if (caret > 0 && txt.Text[caret - 1] == ',')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Splits on commas, trims each entry, drops empty entries and case-insensitive duplicates,
        /// keeping the first spelling; e.g. "S, m ,M,,L" gives S, m, L.
        /// </summary>
        private List<string> ParseCommaList(string text)
        {
            List<string> result = new List<string>();

            // Null, empty or whitespace-only text yields an empty list, which btnGenerate_Click
            // treats as that dimension being left out.
            if (string.IsNullOrWhiteSpace(text))
                return result;

            foreach (string part in text.Split(','))
            {
                string value = part.Trim();

                if (value == "")
                    continue;

                bool alreadyExists =
                    result.Any(existing => string.Equals(existing, value,
                        StringComparison.OrdinalIgnoreCase));

                if (!alreadyExists)
                    result.Add(value);
            }

            return result;
        }

        /// <summary>
        /// Checks the fields in screen order, shows the first problem, focuses its control and
        /// returns false; brand, HSN, wholesale price and MRP are optional.
        /// </summary>
        private bool ValidateForm()
        {
            if (string.IsNullOrWhiteSpace(txtStyleName.Text))
            {
                MessageBox.Show(AppLanguage.T("Enter Style Name."));
                txtStyleName.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtStyleCode.Text))
            {
                MessageBox.Show(AppLanguage.T("Enter Style Code."));
                txtStyleCode.Focus();
                return false;
            }

            // SelectedIndex 0 is the placeholder row and -1 is no selection, so <= 0 rejects both.
            if (cmbCategory.SelectedIndex <= 0)
            {
                MessageBox.Show(AppLanguage.T("Select Category."));
                cmbCategory.Focus();
                return false;
            }

            if (cmbUnit.SelectedIndex <= 0)
            {
                MessageBox.Show(AppLanguage.T("Select Unit."));
                cmbUnit.Focus();
                return false;
            }

            // Only presence is checked here; price text that does not parse as a decimal raises an
            // exception inside CreateVariantProducts, whose catch rolls back and shows the
            // message.
            if (string.IsNullOrWhiteSpace(txtPurchasePrice.Text))
            {
                MessageBox.Show(AppLanguage.T("Enter Purchase Price."));
                txtPurchasePrice.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtRetailPrice.Text))
            {
                MessageBox.Show(AppLanguage.T("Enter Retail Price."));
                txtRetailPrice.Focus();
                return false;
            }

            if (cmbGST.SelectedIndex == -1)
            {
                MessageBox.Show(AppLanguage.T("Select GST Rate."));
                cmbGST.Focus();
                return false;
            }

            return true;
        }

        // =========================
        // GENERATE
        // =========================

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Nothing is read from the size and color boxes until the base fields pass.
            if (!ValidateForm())
                return;

            List<string> sizes = ParseCommaList(txtSizes.Text);
            List<string> colors = ParseCommaList(txtColors.Text);

            // At least one list must have an entry, otherwise the cross product would only be a
            // single null/null pair.
            if (sizes.Count == 0 && colors.Count == 0)
            {
                MessageBox.Show(AppLanguage.T("Enter at least one Size or Color."));
                txtSizes.Focus();
                return;
            }

            // One combination per size/color pair. If a list is blank, it still yields
            // exactly one placeholder (null) so it can't collapse the cross-product.
            List<Tuple<string, string>> combos = new List<Tuple<string, string>>();

            // Example: sizes S,M with blank colors gives colorList [null] and combos
            // (S,null),(M,null); sizes S,M with colors Red,Blue gives four combos, size-major:
            // S/Red, S/Blue, M/Red, M/Blue.
            List<string> sizeList = sizes.Count > 0 ? sizes : new List<string> { null };
            List<string> colorList = colors.Count > 0 ? colors : new List<string> { null };

            foreach (string size in sizeList)
            {
                foreach (string color in colorList)
                {
                    combos.Add(new Tuple<string, string>(size, color));
                }
            }

            // Attach mode: the first combo belongs to the existing product - it becomes
            // a ProductVariants link instead of a brand-new product.
            string existingSize = null;
            string existingColor = null;

            if (isAttachMode)
            {
                // Example: sizes "M,L" and colors "Red" make the existing product M/Red and leave
                // only L/Red to create; with a single combination the list is left empty.
                existingSize = combos[0].Item1;
                existingColor = combos[0].Item2;
                combos.RemoveAt(0);
            }

            // A fresh lookup on the current box text, so a style code typed without leaving the
            // box is still honoured.
            ExistingStyleInfo existing = LookupExistingStyle(txtStyleCode.Text.Trim());

            // In attach mode the existing product's Size/Color must not already be in
            // this style - stop here before asking for confirmation.
            if (isAttachMode && existing != null &&
                existing.ExistingComboKeys.Contains(ComboKey(existingSize, existingColor)))
            {
                // Stops before any confirmation or write, so nothing is partly saved.
                MessageBox.Show(AppLanguage.T("The first Size/Color in the list already exists for this style. Reorder the list, or use a different Style Code, then try again."));
                return;
            }

            // Split into genuinely new combos vs ones that already exist in this style code.
            List<Tuple<string, string>> combosToCreate = new List<Tuple<string, string>>();
            List<string> skippedExisting = new List<string>();

            foreach (Tuple<string, string> combo in combos)
            {
                // ComboKey normalises case and surrounding spaces, so "m" entered here matches a
                // stored "M".
                string key = ComboKey(combo.Item1, combo.Item2);

                if (existing != null && existing.ExistingComboKeys.Contains(key))
                {
                    // Skipped combinations are only listed in the confirmation text; they never
                    // reach the insert.
                    skippedExisting.Add(DescribeCombo(combo.Item1, combo.Item2));
                    continue;
                }

                combosToCreate.Add(combo);
            }

            // In attach mode the link alone is still saved even with no new combos.
            if (combosToCreate.Count == 0 && !isAttachMode)
            {
                MessageBox.Show(AppLanguage.T("All entered Size/Color combinations already exist for this style - nothing new to add."),
                    AppLanguage.T("Generate Variant Products"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The trimmed style name becomes the base of every generated product name.
            string baseName = txtStyleName.Text.Trim();

            List<string> newProductNames = new List<string>();

            // newProductNames is built in the same order as combosToCreate; CreateVariantProducts
            // pairs them by index, so the two lists must stay aligned.
            foreach (Tuple<string, string> combo in combosToCreate)
            {
                newProductNames.Add(
                    BuildProductName(baseName, combo.Item1, combo.Item2));
            }

            // Checks the names against every product, not just this style, so a name taken by any
            // product aborts the whole batch.
            List<string> existingProductNames = FindExistingProductNames(newProductNames);

            if (existingProductNames.Count > 0)
            {
                MessageBox.Show(string.Format(AppLanguage.T("These products already exist - nothing was created:\n\n{0}\n\n" +
                    "Rename the Style Name/Style Code or adjust Sizes/Colors, then try again."),
                    string.Join("\n", existingProductNames)),
                    AppLanguage.T("Generate Variant Products"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Three wordings: attach mode, adding to an existing style (listing any skipped
            // combos), or a brand-new style.
            string confirmMessage;
            if (isAttachMode)
            {
                confirmMessage = combosToCreate.Count > 0
                    ? string.Format(AppLanguage.T("This product will be added to the style '{0}' as {1}, plus {2} new product(s) will be created. Continue?"),
                        baseName, DescribeCombo(existingSize, existingColor), combosToCreate.Count)
                    : string.Format(AppLanguage.T("This product will be added to the style '{0}' as {1}. Continue?"),
                        baseName, DescribeCombo(existingSize, existingColor));
            }
            else if (existing != null)
            {
                confirmMessage = skippedExisting.Count > 0
                    ? string.Format(AppLanguage.T("This will add {0} new product(s) to the existing style '{1}'.\n\n" +
                        "Already in this style (skipped): {2}\n\nContinue?"),
                        combosToCreate.Count, baseName, string.Join(", ", skippedExisting))
                    : string.Format(AppLanguage.T("This will add {0} new product(s) to the existing style '{1}'. Continue?"),
                        combosToCreate.Count, baseName);
            }
            else
            {
                confirmMessage = string.Format(AppLanguage.T("This will create {0} products, one per Size/Color combination. Continue?"),
                    combosToCreate.Count);
            }

            // Only an explicit Yes continues; No or closing the box returns with nothing written.
            DialogResult dr = MessageBox.Show(confirmMessage,
                AppLanguage.T("Generate Variant Products"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dr != DialogResult.Yes)
                return;

            // Passing 0 as the product id tells CreateVariantProducts to skip linking an existing
            // product.
            bool status = CreateVariantProducts(combosToCreate, newProductNames,
                isAttachMode ? ExistingProductId : 0, existingSize, existingColor);

            // On false the error was already shown inside CreateVariantProducts and the form stays
            // open with its inputs for another attempt.
            if (status == true)
            {
                string successMessage;
                if (isAttachMode)
                {
                    successMessage = combosToCreate.Count > 0
                        ? string.Format(AppLanguage.T("Product attached to the style, plus {0} new product(s) created successfully."), combosToCreate.Count)
                        : AppLanguage.T("Product attached to the style successfully.");
                }
                else
                {
                    successMessage = string.Format(AppLanguage.T("{0} product(s) created successfully."), combosToCreate.Count);
                }

                MessageBox.Show(successMessage, AppLanguage.T("Generate Variant Products"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                // The setting is written before the form closes, so it is already 1 once this form
                // is gone.
                Properties.Settings.Default.datagridreadytorefresh = 1;
                this.Close();

                // Walks OpenForms from the end and hides each form whose Name is "GrayEffectForm",
                // the same step btnClose_Click performs.
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    if (Application.OpenForms[i].Name ==
                        "GrayEffectForm")
                    {
                        Application.OpenForms[i].Hide();
                    }
                }
            }
        }

        // =========================
        // BUILD PRODUCT NAME
        // =========================

        private string BuildProductName(string baseName, string size, string color)
        {
            // Joins the style name with whichever of size and color is present: ("Tee","M","Red")
            // gives "Tee - M / Red" and ("Tee",null,"Red") gives "Tee - Red"; with an empty base
            // it returns just the suffix that LookupExistingStyle strips off.
            List<string> parts = new List<string>();

            if (!string.IsNullOrEmpty(size))
                parts.Add(size);

            if (!string.IsNullOrEmpty(color))
                parts.Add(color);

            // Style Name as typed, then just the Size and/or Color of this combo.
            return baseName + " - " + string.Join(" / ", parts);
        }

        // =========================
        // CHECK FOR EXISTING PRODUCT NAMES
        // =========================

        // Returns the subset of productNames that already exist in dbo.Products.
        // Uses parameters + IN (...) so names containing quotes/apostrophes can't
        // break the query the way inline string concatenation would.
        private List<string> FindExistingProductNames(List<string> productNames)
        {
            // Holds names exactly as the database returns them, which is what the warning message
            // lists.
            List<string> existing = new List<string>();

            // An empty list returns at once without opening a connection, which also avoids
            // building an empty IN ().
            if (productNames.Count == 0)
                return existing;

            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    List<string> paramNames = new List<string>();
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = con;

                    // One numbered parameter per name; three names give "IN
                    // (@Name0,@Name1,@Name2)".
                    for (int i = 0; i < productNames.Count; i++)
                    {
                        string paramName = "@Name" + i;
                        paramNames.Add(paramName);
                        cmd.Parameters.AddWithValue(paramName, productNames[i]);
                    }

                    cmd.CommandText =
                        "SELECT ProductName FROM Products WHERE ProductName IN (" +
                        string.Join(",", paramNames) + ")";

                    con.Open();

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            existing.Add(dr["ProductName"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On a database error the message is shown and whatever was read so far, usually
                // nothing, is returned, so the caller continues as if no names clash.
                MessageBox.Show(ex.Message);
            }

            return existing;
        }

        // Normalized, whitespace/case-insensitive key for a Size/Color combination -
        // used to match against the style's existing variants.
        private static string ComboKey(string size, string color)
        {
            // Null counts as empty and both halves are trimmed and upper-cased: ("m ", null) gives
            // "M|" and (null, "Red") gives "|RED"; the pipe keeps a size-only "Red" ("RED|") apart
            // from a color-only "Red" ("|RED").
            return (size ?? "").Trim().ToUpperInvariant() + "|" + (color ?? "").Trim().ToUpperInvariant();
        }

        // Human-readable form of a combo, e.g. "M/Red", "M", or "Red".
        private static string DescribeCombo(string size, string color)
        {
            // Unlike BuildProductName this uses a bare "/" and no base name; it is used only for
            // messages and the hint.
            List<string> parts = new List<string>();
            if (!string.IsNullOrEmpty(size)) parts.Add(size);
            if (!string.IsNullOrEmpty(color)) parts.Add(color);
            return string.Join("/", parts);
        }

        // =========================
        // LOOK UP EXISTING STYLE
        // =========================

        // Returns everything already stored under this Style Code (shared base details
        // plus every Size/Color combination that already exists), or null if nothing
        // with this Style Code exists yet.
        private ExistingStyleInfo LookupExistingStyle(string styleCode)
        {
            // Joins ProductVariants to Products for the code and walks every row: the first row
            // supplies the base details, every row adds its size/color combination.
            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    string query = @"
SELECT
    P.ProductName,
    P.CategoryId,
    P.BrandId,
    P.UnitId,
    P.HSNCode,
    P.GSTPercentage,
    P.PurchasePrice,
    P.RetailPrice,
    P.WholesalePrice,
    P.MRP,
    P.PriceIncludesGST,
    PV.[Size],
    PV.Color
FROM ProductVariants PV
INNER JOIN Products P ON PV.ProductId = P.ProductId
WHERE PV.StyleCode = @StyleCode";

                    SqlCommand cmd = new SqlCommand(query, con);
                    // The code is matched as given; callers pass it already trimmed.
                    cmd.Parameters.AddWithValue("@StyleCode", styleCode);

                    con.Open();

                    // Stays null when the query returns no rows, which callers read as a new
                    // style.
                    ExistingStyleInfo info = null;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // DBNull becomes null so ComboKey, DescribeCombo and BuildProductName
                            // treat a missing size or color as absent rather than as text.
                            string size = dr["Size"] == DBNull.Value ? null : dr["Size"].ToString();
                            string color = dr["Color"] == DBNull.Value ? null : dr["Color"].ToString();

                            // Without an ORDER BY, whichever row the database returns first
                            // supplies the base details and prices.
                            if (info == null)
                            {
                                info = new ExistingStyleInfo();

                                info.CategoryId = dr["CategoryId"];
                                info.BrandId = dr["BrandId"];
                                info.UnitId = dr["UnitId"];
                                info.HSNCode = dr["HSNCode"] == DBNull.Value ? "" : dr["HSNCode"].ToString();
                                info.GSTPercentage = Convert.ToDecimal(dr["GSTPercentage"]);
                                info.PurchasePrice = Convert.ToDecimal(dr["PurchasePrice"]);
                                info.RetailPrice = Convert.ToDecimal(dr["RetailPrice"]);
                                info.WholesalePrice = Convert.ToDecimal(dr["WholesalePrice"]);
                                info.MRP = Convert.ToDecimal(dr["MRP"]);
                                info.PriceIncludesGST = Convert.ToBoolean(dr["PriceIncludesGST"]);

                                // Strip this row's own " - <size> / <color>" suffix to
                                // recover the style's base name.
                                string productName = dr["ProductName"].ToString();
                                // Example: a row named "Tee - M / Red" with size M and color Red
                                // gives suffix " - M / Red" and base name "Tee"; a name without
                                // that suffix is used whole.
                                string suffix = BuildProductName("", size, color);
                                info.BaseName = productName.EndsWith(suffix)
                                    ? productName.Substring(0, productName.Length - suffix.Length)
                                    : productName;
                            }

                            // Every row adds its key; repeated keys collapse in the set, while the
                            // display list keeps one entry per row.
                            info.ExistingComboKeys.Add(ComboKey(size, color));
                            info.ExistingComboDisplay.Add(DescribeCombo(size, color));
                        }
                    }

                    return info;
                }
            }
            catch (Exception ex)
            {
                // On a database error the message is shown and null is returned, so callers
                // proceed as though the style were new.
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        // =========================
        // CREATE PRODUCTS
        // =========================

        // Inserts one dbo.Products row per combo (the shared base fields are duplicated on
        // each row so every sub-product stands alone), then links it on
        // dbo.ProductVariants via a single shared StyleCode. If existingProductId > 0, that
        // already-existing product is linked to the style first with its own
        // existingSize/existingColor.
        private bool CreateVariantProducts(
            List<Tuple<string, string>> combos,
            List<string> productNames,
            int existingProductId,
            string existingSize,
            string existingColor)
        {
            // One connection and one transaction carry every insert, so the link rows and new
            // products are saved together or not at all.
            using (SqlConnection con =
                new SqlConnection(ConnectionHelper.GetConnectionString()))
            {
                con.Open();

                // Each command below is created with this transaction; a command on the same
                // connection without it would be rejected while the transaction is open.
                SqlTransaction tran = con.BeginTransaction();

                try
                {
                    string styleCode = txtStyleCode.Text.Trim();

                    // The existing product is linked first with the combination btnGenerate_Click
                    // took from the head of the list.
                    if (existingProductId > 0)
                    {
                        string linkQuery = @"
INSERT INTO ProductVariants
(
    ProductId,
    StyleCode,
    [Size],
    Color
)
VALUES
(
    @ProductId,
    @StyleCode,
    @Size,
    @Color
)";

                        using (SqlCommand linkCmd = new SqlCommand(linkQuery, con, tran))
                        {
                            linkCmd.Parameters.AddWithValue("@ProductId", existingProductId);
                            linkCmd.Parameters.AddWithValue("@StyleCode", styleCode);
                            // Empty or null size and color are stored as NULL, which
                            // LookupExistingStyle reads back as null.
                            linkCmd.Parameters.AddWithValue("@Size",
                                string.IsNullOrEmpty(existingSize) ? (object)DBNull.Value : existingSize);
                            linkCmd.Parameters.AddWithValue("@Color",
                                string.IsNullOrEmpty(existingColor) ? (object)DBNull.Value : existingColor);
                            linkCmd.ExecuteNonQuery();
                        }
                    }

                    // The ProductCode number of each new product continues from the
                    // highest ProductId.
                    int nextId;

                    // Reads the highest ProductId inside the transaction and adds one; with an
                    // empty table ISNULL gives 0 and nextId starts at 1.
                    using (SqlCommand maxCmd = new SqlCommand(
                        "SELECT ISNULL(MAX(ProductId),0) + 1 FROM Products", con, tran))
                    {
                        nextId = Convert.ToInt32(maxCmd.ExecuteScalar());
                    }

                    // Base fields identical for every generated product.
                    object categoryId = cmbCategory.SelectedValue;
                    // The brand placeholder at index 0 is saved as NULL; category and unit need no
                    // such mapping because ValidateForm already rejected their placeholders.
                    object brandId = cmbBrand.SelectedIndex == 0 ? DBNull.Value : cmbBrand.SelectedValue;
                    object unitId = cmbUnit.SelectedValue;
                    string hsnCode = txtHSNCode.Text.Trim();
                    // The GST item text, such as "18", is parsed as the stored percentage,
                    // following the current culture's number format like the price conversions
                    // below.
                    decimal gstPercentage = Convert.ToDecimal(cmbGST.Text);
                    decimal purchasePrice = Convert.ToDecimal(txtPurchasePrice.Text);
                    decimal retailPrice = Convert.ToDecimal(txtRetailPrice.Text);
                    // A blank wholesale price or MRP is stored as 0 instead of failing the
                    // conversion.
                    decimal wholesalePrice = string.IsNullOrWhiteSpace(txtWholesalePrice.Text)
                        ? 0 : Convert.ToDecimal(txtWholesalePrice.Text);
                    decimal mrp = string.IsNullOrWhiteSpace(txtMRP.Text)
                        ? 0 : Convert.ToDecimal(txtMRP.Text);
                    bool priceIncludesGst = chkPriceIncludesGST.Checked;

                    // Index i pairs each combination with its name in productNames.
                    for (int i = 0; i < combos.Count; i++)
                    {
                        // D6 pads to six digits: nextId 42 gives "PRD000042"; nextId then advances
                        // so each product in the batch gets the next number.
                        string productCode = "PRD" + nextId.ToString("D6");
                        nextId++;

                        // New products start with an empty barcode and description, zero current
                        // and minimum stock, active, and the server's current date.
                        string productQuery = @"
INSERT INTO Products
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
    CreatedDate
)
OUTPUT INSERTED.ProductId
VALUES
(
    @ProductCode,
    @ProductName,
    @CategoryId,
    @BrandId,
    @UnitId,
    '',
    @HSNCode,
    @GSTPercentage,
    @PurchasePrice,
    @RetailPrice,
    @WholesalePrice,
    @MRP,
    0,
    0,
    '',
    @PriceIncludesGST,
    1,
    GETDATE()
)";

                        int productId;

                        using (SqlCommand productCmd =
                            new SqlCommand(productQuery, con, tran))
                        {
                            productCmd.Parameters.AddWithValue("@ProductCode", productCode);
                            productCmd.Parameters.AddWithValue("@ProductName", productNames[i]);
                            productCmd.Parameters.AddWithValue("@CategoryId", categoryId);
                            productCmd.Parameters.AddWithValue("@BrandId", brandId);
                            productCmd.Parameters.AddWithValue("@UnitId", unitId);
                            // An empty HSN box is saved as NULL rather than an empty string.
                            productCmd.Parameters.AddWithValue("@HSNCode", hsnCode == "" ? (object)DBNull.Value : hsnCode);
                            productCmd.Parameters.AddWithValue("@GSTPercentage", gstPercentage);
                            productCmd.Parameters.AddWithValue("@PurchasePrice", purchasePrice);
                            productCmd.Parameters.AddWithValue("@RetailPrice", retailPrice);
                            productCmd.Parameters.AddWithValue("@WholesalePrice", wholesalePrice);
                            productCmd.Parameters.AddWithValue("@MRP", mrp);
                            productCmd.Parameters.AddWithValue("@PriceIncludesGST", priceIncludesGst);

                            // OUTPUT INSERTED.ProductId returns the new row's id through
                            // ExecuteScalar; that id is what the link row below stores.
                            productId = (int)productCmd.ExecuteScalar();
                        }

                        // Each new product is linked to the same style code with its own size and
                        // color.
                        string linkQuery = @"
INSERT INTO ProductVariants
(
    ProductId,
    StyleCode,
    [Size],
    Color
)
VALUES
(
    @ProductId,
    @StyleCode,
    @Size,
    @Color
)";

                        using (SqlCommand linkCmd = new SqlCommand(linkQuery, con, tran))
                        {
                            linkCmd.Parameters.AddWithValue("@ProductId", productId);
                            linkCmd.Parameters.AddWithValue("@StyleCode", styleCode);
                            // Null or empty parts of the combination are written as NULL, matching
                            // how the attach link above stores them.
                            linkCmd.Parameters.AddWithValue("@Size",
                                string.IsNullOrEmpty(combos[i].Item1) ? (object)DBNull.Value : combos[i].Item1);
                            linkCmd.Parameters.AddWithValue("@Color",
                                string.IsNullOrEmpty(combos[i].Item2) ? (object)DBNull.Value : combos[i].Item2);

                            linkCmd.ExecuteNonQuery();
                        }
                    }

                    // Commit happens only after every product and link insert has succeeded.
                    tran.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // Any failure, including a price that does not convert, undoes every insert
                    // made in this call and reports false to the caller.
                    tran.Rollback();
                    MessageBox.Show(ex.Message,
                        AppLanguage.T("Generate Variant Products"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
        }

        // =========================
        // CLOSE
        // =========================

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes without writing anything, then hides each open form named "GrayEffectForm"
            // exactly as a successful generate does.
            this.Close();

            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name ==
                    "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }

        // Everything already stored for an existing Style Code - used to prefill the
        // form, and so only the NEW Size/Color combinations are inserted rather than
        // duplicating ones already there.
        private class ExistingStyleInfo
        {
            /// <summary>
            /// Base name with the size/color suffix of the first row removed.
            /// </summary>
            public string BaseName;
            /// <summary>
            /// Category, brand and unit ids keep the raw database value, DBNull included, so they
            /// can be assigned straight to SelectedValue.
            /// </summary>
            public object CategoryId;
            public object BrandId;
            public object UnitId;
            public string HSNCode;
            public decimal GSTPercentage;
            public decimal PurchasePrice;
            public decimal RetailPrice;
            public decimal WholesalePrice;
            public decimal MRP;
            public bool PriceIncludesGST;
            /// <summary>
            /// Keys come from ComboKey and are already upper-cased; the case-insensitive comparer
            /// matches them the same way regardless.
            /// </summary>
            public HashSet<string> ExistingComboKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            /// <summary>
            /// One "size/color" label per ProductVariants row, in reader order, joined into the
            /// hint text.
            /// </summary>
            public List<string> ExistingComboDisplay = new List<string>();
        }

        // =========================
        // DESIGNER
        // =========================

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Label header;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblStyleName;
        public System.Windows.Forms.TextBox txtStyleName;
        private System.Windows.Forms.Label lblStyleCode;
        public System.Windows.Forms.TextBox txtStyleCode;
        private System.Windows.Forms.Label lblCategory;
        public System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.Label lblBrand;
        public System.Windows.Forms.ComboBox cmbBrand;
        private System.Windows.Forms.Label lblUnit;
        public System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label lblHSN;
        public System.Windows.Forms.TextBox txtHSNCode;
        private System.Windows.Forms.Label lblGST;
        public System.Windows.Forms.ComboBox cmbGST;
        private System.Windows.Forms.Label lblPurchasePrice;
        public System.Windows.Forms.TextBox txtPurchasePrice;
        private System.Windows.Forms.Label lblRetailPrice;
        public System.Windows.Forms.TextBox txtRetailPrice;
        private System.Windows.Forms.Label lblWholesalePrice;
        public System.Windows.Forms.TextBox txtWholesalePrice;
        private System.Windows.Forms.Label lblMRP;
        public System.Windows.Forms.TextBox txtMRP;
        private System.Windows.Forms.Label lblPriceIncludesGST;
        public System.Windows.Forms.CheckBox chkPriceIncludesGST;
        private System.Windows.Forms.Label lblSizes;
        public System.Windows.Forms.TextBox txtSizes;
        private System.Windows.Forms.Label lblColors;
        public System.Windows.Forms.TextBox txtColors;
        /// <summary>
        /// Its text is switched at run time between the default hint and the existing-style
        /// summary.
        /// </summary>
        private System.Windows.Forms.Label lblHint;
        public System.Windows.Forms.Button btnGenerate;
        /// <summary>
        /// label15 and label1 to label9 are red "*" labels that InitializeComponent positions
        /// beside inputs.
        /// </summary>
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;

        /// <summary>
        /// Disposes the designer's component container when present, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions every control and wires the event handlers: Load, the style-code
        /// Leave lookup, the numeric KeyPress filter on the four price boxes, the comma-space
        /// filter on the size and color boxes, and the Generate and Close buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.header = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblStyleName = new System.Windows.Forms.Label();
            this.txtStyleName = new System.Windows.Forms.TextBox();
            this.lblStyleCode = new System.Windows.Forms.Label();
            this.txtStyleCode = new System.Windows.Forms.TextBox();
            this.lblCategory = new System.Windows.Forms.Label();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.lblBrand = new System.Windows.Forms.Label();
            this.cmbBrand = new System.Windows.Forms.ComboBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.lblHSN = new System.Windows.Forms.Label();
            this.txtHSNCode = new System.Windows.Forms.TextBox();
            this.lblGST = new System.Windows.Forms.Label();
            this.cmbGST = new System.Windows.Forms.ComboBox();
            this.lblPurchasePrice = new System.Windows.Forms.Label();
            this.txtPurchasePrice = new System.Windows.Forms.TextBox();
            this.lblRetailPrice = new System.Windows.Forms.Label();
            this.txtRetailPrice = new System.Windows.Forms.TextBox();
            this.lblWholesalePrice = new System.Windows.Forms.Label();
            this.txtWholesalePrice = new System.Windows.Forms.TextBox();
            this.lblMRP = new System.Windows.Forms.Label();
            this.txtMRP = new System.Windows.Forms.TextBox();
            this.lblPriceIncludesGST = new System.Windows.Forms.Label();
            this.chkPriceIncludesGST = new System.Windows.Forms.CheckBox();
            this.lblSizes = new System.Windows.Forms.Label();
            this.txtSizes = new System.Windows.Forms.TextBox();
            this.lblColors = new System.Windows.Forms.Label();
            this.txtColors = new System.Windows.Forms.TextBox();
            this.lblHint = new System.Windows.Forms.Label();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.BackColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(812, 49);
            this.panel1.TabIndex = 0;
            //
            // header
            //
            this.header.AutoSize = true;
            this.header.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 20F);
            this.header.ForeColor = System.Drawing.Color.White;
            this.header.Location = new System.Drawing.Point(15, 6);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(268, 34);
            this.header.TabIndex = 0;
            this.header.Text = "Generate Variant Products";
            //
            // btnClose
            //
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(192, 57, 43);
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(154, 46, 34);
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(173, 51, 39);
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(759, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(40, 35);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "✕";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // lblStyleName
            //
            this.lblStyleName.AutoSize = true;
            this.lblStyleName.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.lblStyleName.Location = new System.Drawing.Point(16, 70);
            this.lblStyleName.Name = "lblStyleName";
            this.lblStyleName.Size = new System.Drawing.Size(107, 24);
            this.lblStyleName.TabIndex = 60;
            this.lblStyleName.Text = "Style Name:";
            //
            // txtStyleName
            //
            this.txtStyleName.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.txtStyleName.Location = new System.Drawing.Point(129, 70);
            this.txtStyleName.Name = "txtStyleName";
            this.txtStyleName.Size = new System.Drawing.Size(232, 32);
            this.txtStyleName.TabIndex = 1;
            //
            // lblStyleCode
            //
            this.lblStyleCode.AutoSize = true;
            this.lblStyleCode.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.lblStyleCode.Location = new System.Drawing.Point(16, 126);
            this.lblStyleCode.Name = "lblStyleCode";
            this.lblStyleCode.Size = new System.Drawing.Size(100, 24);
            this.lblStyleCode.TabIndex = 61;
            this.lblStyleCode.Text = "Style Code:";
            //
            // txtStyleCode
            //
            this.txtStyleCode.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.txtStyleCode.Location = new System.Drawing.Point(129, 126);
            this.txtStyleCode.Name = "txtStyleCode";
            this.txtStyleCode.Size = new System.Drawing.Size(232, 32);
            this.txtStyleCode.TabIndex = 2;
            this.txtStyleCode.Leave += new System.EventHandler(this.txtStyleCode_Leave);
            //
            // lblCategory
            //
            this.lblCategory.AutoSize = true;
            this.lblCategory.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.lblCategory.Location = new System.Drawing.Point(16, 182);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(87, 24);
            this.lblCategory.TabIndex = 62;
            this.lblCategory.Text = "Category:";
            //
            // cmbCategory
            //
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(129, 182);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(232, 32);
            this.cmbCategory.TabIndex = 3;
            //
            // lblBrand
            //
            this.lblBrand.AutoSize = true;
            this.lblBrand.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.lblBrand.Location = new System.Drawing.Point(16, 238);
            this.lblBrand.Name = "lblBrand";
            this.lblBrand.Size = new System.Drawing.Size(62, 24);
            this.lblBrand.TabIndex = 63;
            this.lblBrand.Text = "Brand:";
            //
            // cmbBrand
            //
            this.cmbBrand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBrand.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.cmbBrand.FormattingEnabled = true;
            this.cmbBrand.Location = new System.Drawing.Point(129, 238);
            this.cmbBrand.Name = "cmbBrand";
            this.cmbBrand.Size = new System.Drawing.Size(232, 32);
            this.cmbBrand.TabIndex = 4;
            //
            // lblUnit
            //
            this.lblUnit.AutoSize = true;
            this.lblUnit.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.lblUnit.Location = new System.Drawing.Point(16, 294);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(49, 24);
            this.lblUnit.TabIndex = 64;
            this.lblUnit.Text = "Unit:";
            //
            // cmbUnit
            //
            this.cmbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnit.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.cmbUnit.FormattingEnabled = true;
            this.cmbUnit.Location = new System.Drawing.Point(129, 294);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new System.Drawing.Size(232, 32);
            this.cmbUnit.TabIndex = 5;
            //
            // lblHSN
            //
            this.lblHSN.AutoSize = true;
            this.lblHSN.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.lblHSN.Location = new System.Drawing.Point(16, 350);
            this.lblHSN.Name = "lblHSN";
            this.lblHSN.Size = new System.Drawing.Size(49, 24);
            this.lblHSN.TabIndex = 65;
            this.lblHSN.Text = "HSN:";
            //
            // txtHSNCode
            //
            this.txtHSNCode.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.txtHSNCode.Location = new System.Drawing.Point(129, 350);
            this.txtHSNCode.Name = "txtHSNCode";
            this.txtHSNCode.Size = new System.Drawing.Size(232, 32);
            this.txtHSNCode.TabIndex = 6;
            //
            // lblGST
            //
            this.lblGST.AutoSize = true;
            this.lblGST.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.lblGST.Location = new System.Drawing.Point(404, 70);
            this.lblGST.Name = "lblGST";
            this.lblGST.Size = new System.Drawing.Size(45, 24);
            this.lblGST.TabIndex = 66;
            this.lblGST.Text = "GST:";
            //
            // cmbGST
            //
            this.cmbGST.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGST.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.cmbGST.FormattingEnabled = true;
            this.cmbGST.Items.AddRange(new object[] {
            "0",
            "3",
            "5",
            "12",
            "18",
            "28"});
            this.cmbGST.Location = new System.Drawing.Point(558, 70);
            this.cmbGST.Name = "cmbGST";
            this.cmbGST.Size = new System.Drawing.Size(104, 32);
            this.cmbGST.TabIndex = 7;
            //
            // lblPurchasePrice
            //
            this.lblPurchasePrice.AutoSize = true;
            this.lblPurchasePrice.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.lblPurchasePrice.Location = new System.Drawing.Point(404, 126);
            this.lblPurchasePrice.Name = "lblPurchasePrice";
            this.lblPurchasePrice.Size = new System.Drawing.Size(133, 24);
            this.lblPurchasePrice.TabIndex = 67;
            this.lblPurchasePrice.Text = "Purchase Price:";
            //
            // txtPurchasePrice
            //
            this.txtPurchasePrice.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.txtPurchasePrice.Location = new System.Drawing.Point(558, 126);
            this.txtPurchasePrice.Name = "txtPurchasePrice";
            this.txtPurchasePrice.Size = new System.Drawing.Size(232, 32);
            this.txtPurchasePrice.TabIndex = 8;
            this.txtPurchasePrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericOnly_KeyPress);
            //
            // lblRetailPrice
            //
            this.lblRetailPrice.AutoSize = true;
            this.lblRetailPrice.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.lblRetailPrice.Location = new System.Drawing.Point(404, 182);
            this.lblRetailPrice.Name = "lblRetailPrice";
            this.lblRetailPrice.Size = new System.Drawing.Size(105, 24);
            this.lblRetailPrice.TabIndex = 68;
            this.lblRetailPrice.Text = "Retail Price:";
            //
            // txtRetailPrice
            //
            this.txtRetailPrice.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.txtRetailPrice.Location = new System.Drawing.Point(558, 182);
            this.txtRetailPrice.Name = "txtRetailPrice";
            this.txtRetailPrice.Size = new System.Drawing.Size(232, 32);
            this.txtRetailPrice.TabIndex = 9;
            this.txtRetailPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericOnly_KeyPress);
            //
            // lblWholesalePrice
            //
            this.lblWholesalePrice.AutoSize = true;
            this.lblWholesalePrice.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.lblWholesalePrice.Location = new System.Drawing.Point(404, 238);
            this.lblWholesalePrice.Name = "lblWholesalePrice";
            this.lblWholesalePrice.Size = new System.Drawing.Size(143, 24);
            this.lblWholesalePrice.TabIndex = 69;
            this.lblWholesalePrice.Text = "Wholesale Price:";
            //
            // txtWholesalePrice
            //
            this.txtWholesalePrice.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.txtWholesalePrice.Location = new System.Drawing.Point(558, 238);
            this.txtWholesalePrice.Name = "txtWholesalePrice";
            this.txtWholesalePrice.Size = new System.Drawing.Size(232, 32);
            this.txtWholesalePrice.TabIndex = 10;
            this.txtWholesalePrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericOnly_KeyPress);
            //
            // lblMRP
            //
            this.lblMRP.AutoSize = true;
            this.lblMRP.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.lblMRP.Location = new System.Drawing.Point(404, 294);
            this.lblMRP.Name = "lblMRP";
            this.lblMRP.Size = new System.Drawing.Size(137, 24);
            this.lblMRP.TabIndex = 70;
            this.lblMRP.Text = "MRP (Optional):";
            //
            // txtMRP
            //
            this.txtMRP.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.txtMRP.Location = new System.Drawing.Point(558, 294);
            this.txtMRP.Name = "txtMRP";
            this.txtMRP.Size = new System.Drawing.Size(232, 32);
            this.txtMRP.TabIndex = 11;
            this.txtMRP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericOnly_KeyPress);
            //
            // lblPriceIncludesGST
            //
            this.lblPriceIncludesGST.AutoSize = true;
            this.lblPriceIncludesGST.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.lblPriceIncludesGST.Location = new System.Drawing.Point(404, 350);
            this.lblPriceIncludesGST.Name = "lblPriceIncludesGST";
            this.lblPriceIncludesGST.Size = new System.Drawing.Size(167, 24);
            this.lblPriceIncludesGST.TabIndex = 71;
            this.lblPriceIncludesGST.Text = "Price Includes GST?";
            //
            // chkPriceIncludesGST
            //
            this.chkPriceIncludesGST.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.chkPriceIncludesGST.Location = new System.Drawing.Point(612, 351);
            this.chkPriceIncludesGST.Name = "chkPriceIncludesGST";
            this.chkPriceIncludesGST.Size = new System.Drawing.Size(24, 24);
            this.chkPriceIncludesGST.TabIndex = 12;
            this.chkPriceIncludesGST.UseVisualStyleBackColor = true;
            //
            // lblSizes
            //
            this.lblSizes.AutoSize = true;
            this.lblSizes.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.lblSizes.Location = new System.Drawing.Point(16, 400);
            this.lblSizes.Name = "lblSizes";
            this.lblSizes.Size = new System.Drawing.Size(217, 24);
            this.lblSizes.TabIndex = 72;
            this.lblSizes.Text = "Sizes (comma-separated):";
            //
            // txtSizes
            //
            this.txtSizes.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.txtSizes.Location = new System.Drawing.Point(16, 426);
            this.txtSizes.Name = "txtSizes";
            this.txtSizes.Size = new System.Drawing.Size(774, 32);
            this.txtSizes.TabIndex = 13;
            this.txtSizes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NoSpaceAfterComma_KeyPress);
            //
            // lblColors
            //
            this.lblColors.AutoSize = true;
            this.lblColors.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.lblColors.Location = new System.Drawing.Point(16, 470);
            this.lblColors.Name = "lblColors";
            this.lblColors.Size = new System.Drawing.Size(228, 24);
            this.lblColors.TabIndex = 73;
            this.lblColors.Text = "Colors (comma-separated):";
            //
            // txtColors
            //
            this.txtColors.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.txtColors.Location = new System.Drawing.Point(16, 496);
            this.txtColors.Name = "txtColors";
            this.txtColors.Size = new System.Drawing.Size(774, 32);
            this.txtColors.TabIndex = 14;
            this.txtColors.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NoSpaceAfterComma_KeyPress);
            //
            // lblHint
            //
            this.lblHint.Font = new System.Drawing.Font("Calibri Light", 10F);
            this.lblHint.ForeColor = System.Drawing.Color.FromArgb(108, 117, 125);
            this.lblHint.Location = new System.Drawing.Point(16, 540);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(774, 40);
            this.lblHint.TabIndex = 74;
            this.lblHint.Text = "Leave Sizes or Colors blank to generate by only the other. One product is created per Size/Color combination, each with its own barcode and stock.";
            //
            // btnGenerate
            //
            this.btnGenerate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnGenerate.BackColor = System.Drawing.Color.FromArgb(30, 144, 255);
            this.btnGenerate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGenerate.FlatAppearance.BorderSize = 0;
            this.btnGenerate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(24, 115, 204);
            this.btnGenerate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(27, 130, 230);
            this.btnGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGenerate.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnGenerate.ForeColor = System.Drawing.Color.White;
            this.btnGenerate.Location = new System.Drawing.Point(316, 600);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(180, 44);
            this.btnGenerate.TabIndex = 15;
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.UseVisualStyleBackColor = false;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            //
            // label15
            //
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.label15.ForeColor = System.Drawing.Color.Red;
            this.label15.Location = new System.Drawing.Point(108, 53);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(20, 24);
            this.label15.TabIndex = 101;
            this.label15.Text = "*";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(239, 400);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 24);
            this.label1.TabIndex = 102;
            this.label1.Text = "*";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(243, 470);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 24);
            this.label2.TabIndex = 103;
            this.label2.Text = "*";
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(109, 126);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 24);
            this.label3.TabIndex = 104;
            this.label3.Text = "*";
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(109, 185);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 24);
            this.label4.TabIndex = 105;
            this.label4.Text = "*";
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(108, 246);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 24);
            this.label5.TabIndex = 106;
            this.label5.Text = "*";
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(109, 297);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(20, 24);
            this.label6.TabIndex = 107;
            this.label6.Text = "*";
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(532, 129);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(20, 24);
            this.label7.TabIndex = 108;
            this.label7.Text = "*";
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(532, 190);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(20, 24);
            this.label8.TabIndex = 109;
            this.label8.Text = "*";
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(532, 70);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(20, 24);
            this.label9.TabIndex = 110;
            this.label9.Text = "*";
            //
            // GenerateVariantProducts
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(245, 246, 248);
            this.ClientSize = new System.Drawing.Size(812, 670);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.txtColors);
            this.Controls.Add(this.lblColors);
            this.Controls.Add(this.txtSizes);
            this.Controls.Add(this.lblSizes);
            this.Controls.Add(this.chkPriceIncludesGST);
            this.Controls.Add(this.lblPriceIncludesGST);
            this.Controls.Add(this.txtMRP);
            this.Controls.Add(this.lblMRP);
            this.Controls.Add(this.txtWholesalePrice);
            this.Controls.Add(this.lblWholesalePrice);
            this.Controls.Add(this.txtRetailPrice);
            this.Controls.Add(this.lblRetailPrice);
            this.Controls.Add(this.txtPurchasePrice);
            this.Controls.Add(this.lblPurchasePrice);
            this.Controls.Add(this.cmbGST);
            this.Controls.Add(this.lblGST);
            this.Controls.Add(this.txtHSNCode);
            this.Controls.Add(this.lblHSN);
            this.Controls.Add(this.cmbUnit);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.cmbBrand);
            this.Controls.Add(this.lblBrand);
            this.Controls.Add(this.cmbCategory);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.txtStyleCode);
            this.Controls.Add(this.lblStyleCode);
            this.Controls.Add(this.txtStyleName);
            this.Controls.Add(this.lblStyleName);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GenerateVariantProducts";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GenerateVariantProducts";
            this.Load += new System.EventHandler(this.GenerateVariantProducts_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
