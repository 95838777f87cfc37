/*
 * Shows a picker of active products with a tick box and a copy count per row, then turns the
 * ticked rows into barcode stickers through a local report in the embedded viewer. The product
 * list loads into dgProducts on start and reloads on every search keystroke or price type change;
 * each reload clears all ticks and sets every copy count back to 1. Preview builds one table row
 * per sticker copy, with a CODE_128 PNG per row, and binds it to the chosen sticker template.
 * Print only works once a preview has bound data, and a sticker size change clears it again.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZXing;
using ZXing.Common;

namespace stockManagement
{
    public partial class PrintBarcode : Form
    {
        /// <summary>
        /// Current product rows bound to the grid; FillGrid and SearchProducts each replace it with
        /// a new table rather than refilling this one.
        /// </summary>
        DataTable dtProducts = new DataTable();

        /// <summary>
        /// Stays false until Load has finished, so the SelectedIndex assignments and grid setup in
        /// Load do not run the change handlers early.
        /// </summary>
        bool isFormLoaded = false;

        public PrintBarcode()
        {
            InitializeComponent();

            // Apply language
            ApplyLanguage();
        }

        // Apply language to labels and placeholders
        void ApplyLanguage()
        {
            // English keeps the Designer texts, which are also the keys passed to AppLanguage.T.
            if (AppLanguage.IsEnglish)
                return;

            header.Text = AppLanguage.T("Print Barcode Stickers");

            label1.Text = AppLanguage.T("Search Product");

            chkShowShopName.Text = AppLanguage.T("Shop Name");
            chkShowProductName.Text = AppLanguage.T("Product Name");
            chkShowBarcode.Text = AppLanguage.T("Barcode");
            chkSelectAll.Text = AppLanguage.T("Select All Products");
            chkShowPrice.Text = AppLanguage.T("Price");
            chkShowBarcodeNumber.Text = AppLanguage.T("Barcode Number");

            label2.Text = AppLanguage.T("Sticker Size");
            label3.Text = AppLanguage.T("Price Type");

            label4.Text = AppLanguage.T("Total Stickers:");
            label5.Text = AppLanguage.T("Selected :");

            btnPrint.Text = AppLanguage.T("Print");
            btnPreview.Text = AppLanguage.T("Preview");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            // Walks from the last index down to 0, so each index still points into the collection
            // even if it shrinks during the loop.
            for (int index = Application.OpenForms.Count - 1; index >= 0; index--)
            {
                // Forms are matched by their Name property, so each open form with that name is
                // hidden, not closed.
                if (Application.OpenForms[index].Name == "GrayEffectForm")
                {
                    Application.OpenForms[index].Hide();
                }
            }
        }

        private void PrintBarcode_Load(object sender, EventArgs e)
        {

            // Both combos start at their first item; their handlers return early here because
            // isFormLoaded is still false.
            cmbPriceType.SelectedIndex = 0;

            cmbStickerSize.SelectedIndex = 0;

            // The order matters: SetGrid looks up colSelect and colCopies by name, so
            // AddExtraColumns must run before it.
            FillGrid();

            AddExtraColumns();

            SetGrid();

            isFormLoaded = true;
        }

        void FillGrid()
        {
            try
            {
                // DETERMINE PRICE COLUMN BASED ON TYPE

                string priceColumn = "RetailPrice";

                // Maps the combo text to the column read from Products; any text not listed,
                // including "Retail Price", keeps RetailPrice.
                switch (cmbPriceType.Text)
                {
                    case "Wholesale Price":
                        priceColumn = "WholesalePrice";
                        break;

                    case "MRP":
                        priceColumn = "MRP";
                        break;

                    case "No Price":
                        // For "No Price" the query selects the literal 0 AS Price, so the grid
                        // shows 0 and stickers get "0" as their price text.
                        priceColumn = "0";
                        break;
                }


                using (SqlConnection conn = new SqlConnection(Melvalix.Core.ConnectionHelper.GetConnectionString()))
                {
                    string query = @"SELECT
                                ProductId,
                                ProductCode,
                                ProductName,
                                Barcode,
                                " + priceColumn + @" AS Price
                             FROM Products
                             WHERE IsActive = 1
                             ORDER BY ProductName";

                    SqlDataAdapter da = new SqlDataAdapter(query, conn);

                    dtProducts = new DataTable();

                    da.Fill(dtProducts);

                    dgProducts.DataSource = dtProducts;

                    // On the first load colSelect does not exist yet, so this call returns at its
                    // guard without changing the labels.
                    UpdateSelectionSummary();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        // ADD CHECKBOX + COPIES COLUMNS

        void AddExtraColumns()
        {
            // CHECKBOX COLUMN

            if (!dgProducts.Columns.Contains("colSelect"))
            {
                // Unbound tick column at index 0, kept across rebinds because the grid does not
                // generate it from the table.
                DataGridViewCheckBoxColumn chk =
                    new DataGridViewCheckBoxColumn();

                chk.Name = "colSelect";
                chk.HeaderText = "";
                chk.Width = 40;
                chk.TrueValue = true;
                chk.FalseValue = false;
                // An indeterminate cell reads as false, so a row only counts as selected when it
                // is ticked.
                chk.IndeterminateValue = false;

                dgProducts.Columns.Insert(0, chk);
            }

            // COPIES COLUMN

            if (!dgProducts.Columns.Contains("colCopies"))
            {
                DataGridViewTextBoxColumn txt =
                    new DataGridViewTextBoxColumn();

                txt.Name = "colCopies";
                txt.HeaderText = AppLanguage.T("Copies");
                txt.Width = 60;

                dgProducts.Columns.Add(txt);
            }

            // DEFAULT VALUES

            foreach (DataGridViewRow row in dgProducts.Rows)
            {
                // Only empty cells get defaults, so running this again keeps any ticks and copy
                // counts already set.
                if (row.Cells["colSelect"].Value == null)
                    row.Cells["colSelect"].Value = false;

                if (row.Cells["colCopies"].Value == null)
                    row.Cells["colCopies"].Value = 1;
            }
        }

        void SetGrid()
        {
            dgProducts.AllowUserToAddRows = false;

            dgProducts.AllowUserToDeleteRows = false;

            dgProducts.AllowUserToResizeRows = false;

            dgProducts.AllowUserToResizeColumns = false;

            // Replaces the Designer's CellSelect with whole-row selection of a single row.
            dgProducts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            dgProducts.MultiSelect = false;

            dgProducts.RowHeadersVisible = false;

            dgProducts.AutoSizeColumnsMode =
                DataGridViewAutoSizeColumnsMode.None;

            // HIDE EXTRA COLUMNS

            dgProducts.Columns["ProductId"].Visible = false; dgProducts.Columns["Barcode"].Visible = false;

            // HEADER RENAME

            dgProducts.Columns["ProductCode"].HeaderText = AppLanguage.T("Code");
            dgProducts.Columns["ProductName"].HeaderText = AppLanguage.T("Product");
            dgProducts.Columns["Price"].HeaderText = AppLanguage.T("Price");

            // CHECKBOX

            dgProducts.Columns["colSelect"].Width = 40;

            // Draws an empty tick cell as unchecked rather than blank.
            dgProducts.Columns["colSelect"].DefaultCellStyle.NullValue = false;

            // CODE

            dgProducts.Columns["ProductCode"].AutoSizeMode =
                DataGridViewAutoSizeColumnMode.AllCells;

            // PRODUCT

            dgProducts.Columns["ProductName"].AutoSizeMode =
                DataGridViewAutoSizeColumnMode.Fill;

            // PRICE

            dgProducts.Columns["Price"].AutoSizeMode =
                DataGridViewAutoSizeColumnMode.AllCells;

            // N2 only changes how Price is shown here; stickers get the raw value through ToString
            // in GenerateBarcodeTable.
            dgProducts.Columns["Price"].DefaultCellStyle.Format = "N2";

            dgProducts.Columns["Price"].DefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleRight;

            // COPIES

            dgProducts.Columns["colCopies"].AutoSizeMode =
                DataGridViewAutoSizeColumnMode.AllCells;

            dgProducts.Columns["colCopies"]
                .DefaultCellStyle.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
        }


        /// <summary>
        /// Runs the same SELECT as FillGrid, filtered on name, code or barcode, and is what reloads
        /// the grid after startup.
        /// </summary>
        void SearchProducts()
        {
            try
            {
                // PRICE
                string priceColumn = "RetailPrice";

                switch (cmbPriceType.Text)
                {
                    case "Wholesale Price":
                        priceColumn = "WholesalePrice";
                        break;

                    case "MRP":
                        priceColumn = "MRP";
                        break;

                    case "No Price":
                        priceColumn = "0";
                        break;
                }

                using (SqlConnection conn = new SqlConnection(Melvalix.Core.ConnectionHelper.GetConnectionString()))
                {
                    string query = @"SELECT
                                ProductId,
                                ProductCode,
                                ProductName,
                                Barcode,
                                " + priceColumn + @" AS Price
                             FROM Products
                             WHERE
                             (
                                ProductName LIKE @Search
                                OR ProductCode LIKE @Search
                                OR Barcode LIKE @Search
                             )
                             AND IsActive = 1
                             ORDER BY ProductName";

                    SqlCommand cmd = new SqlCommand(query, conn);

                    // The text is trimmed and wrapped in %, so "abc" matches any value containing
                    // abc; an empty box gives "%%", which matches any non-null value.
                    cmd.Parameters.AddWithValue("@Search",
                        "%" + txtSearch.Text.Trim() + "%");

                    SqlDataAdapter da =
                        new SqlDataAdapter(cmd);

                    dtProducts = new DataTable();

                    da.Fill(dtProducts);

                    dgProducts.DataSource = dtProducts;

                    // Every reload clears all ticks and sets each copy count back to 1, so a new
                    // search drops the earlier selection.
                    foreach (DataGridViewRow row in dgProducts.Rows)
                    {
                        row.Cells["colSelect"].Value = false;

                        row.Cells["colCopies"].Value = 1;
                    }

                    // SetGrid runs again so the column headers, widths and formats apply to the
                    // newly bound columns.
                    SetGrid();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            SearchProducts();
        }

        private void cmbPriceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isFormLoaded)
                return;

            // With "No Price" the Price box is disabled and unticked; choosing another type
            // enables it again but leaves it unticked.
            chkShowPrice.Enabled = cmbPriceType.Text != "No Price";

            if (cmbPriceType.Text == "No Price")
                chkShowPrice.Checked = false;

            SearchProducts();
        }
        

        /// <summary>
        /// Builds an empty table whose five columns are the fields the sticker report reads from
        /// DataSet1; BarcodeImage holds the PNG bytes.
        /// </summary>
        DataTable GetBarcodeData()
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("ShopName", typeof(string));
            dt.Columns.Add("ProductName", typeof(string));
            dt.Columns.Add("Barcode", typeof(string));
            dt.Columns.Add("BarcodeImage", typeof(byte[]));
            dt.Columns.Add("Price", typeof(string));

            return dt;
        }

        string GetShopName()
        {
            try
            {
                using (SqlConnection conn =
                    new SqlConnection(Melvalix.Core.ConnectionHelper.GetConnectionString()))
                {
                    SqlCommand cmd =
                        new SqlCommand(
                            "SELECT ShopName FROM ShopDetails",
                            conn);

                    conn.Open();

                    // ExecuteScalar reads the first column of the first row, or null when
                    // ShopDetails has no rows.
                    object val = cmd.ExecuteScalar();

                    // A NULL ShopName comes back as DBNull, whose ToString gives "" as well.
                    return val != null
                        ? val.ToString()
                        : "";
                }
            }
            catch
            {
                // Any failure to reach the database leaves the shop name blank instead of stopping
                // the preview.
                return "";
            }
        }
        
        DataTable GenerateBarcodeTable()
        {
            DataTable dt = GetBarcodeData();

            // Read once per table, then written into every sticker row.
            string shopName = GetShopName();

            int assignedCount = 0; // products whose barcode was empty and got the code assigned

            foreach (DataGridViewRow row in dgProducts.Rows)
            {
                bool selected = false;

                if (row.Cells["colSelect"].Value != null)
                    selected = Convert.ToBoolean(
                        row.Cells["colSelect"].Value);

                if (!selected)
                    continue;

                int copies = 1;

                // A value that does not parse makes TryParse set copies to 0, which the next check
                // raises to 1: "3" gives 3, while "abc" or "-2" each give 1.
                if (row.Cells["colCopies"].Value != null)
                    int.TryParse(
                        row.Cells["colCopies"].Value.ToString(),
                        out copies);

                if (copies <= 0)
                    copies = 1;

                // BARCODE FALLBACK: a product with no barcode still gets a sticker

                string barcode = row.Cells["Barcode"].Value == null
                    ? ""
                    : row.Cells["Barcode"].Value.ToString().Trim();

                // A missing or blank barcode falls back to the product code, whether or not the
                // save below succeeds.
                if (barcode == "")
                {
                    barcode = row.Cells["ProductCode"].Value.ToString().Trim();

                    // The same code must scan in Sale/Purchase too, otherwise
                    // these stickers would do nothing anywhere in the app.

                    if (AssignBarcodeFromCode(
                        Convert.ToInt32(row.Cells["ProductId"].Value),
                        barcode))
                    {
                        // Writing the saved code into the grid cell means a later preview finds a
                        // barcode here and does not count this product again.
                        row.Cells["Barcode"].Value = barcode;
                        assignedCount++;
                    }
                }

                // One table row per copy, so a row with 3 copies adds 3 identical stickers, each
                // with its own encoded image.
                for (int i = 0; i < copies; i++)
                {
                    dt.Rows.Add(
                        shopName,
                        row.Cells["ProductName"].Value.ToString(),
                        barcode,
                        GenerateBarcodeImage(barcode),
                        row.Cells["Price"].Value.ToString());
                }
            }

            // The notice appears only when at least one code was saved to the database, with the
            // number of products in {0}.
            if (assignedCount > 0)
            {
                MessageBox.Show(
                    string.Format(AppLanguage.T("{0} product(s) had no barcode.\n\nTheir Product Code is now saved as the barcode, so these stickers also scan in Sale and Purchase."), assignedCount),
                    AppLanguage.T("Print Barcode Stickers"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }

            return dt;
        }

        // Write the product code back as its barcode, but only when the code
        // isn't already someone else's barcode. True when it was saved.

        bool AssignBarcodeFromCode(int productId, string code)
        {
            try
            {
                using (SqlConnection conn =
                    new SqlConnection(Melvalix.Core.ConnectionHelper.GetConnectionString()))
                {
                    conn.Open();

                    // The update only fills an empty or NULL barcode and only when no product
                    // already has this code as its barcode.
                    using (SqlCommand cmd = new SqlCommand(@"
UPDATE Products
SET Barcode = @Code
WHERE ProductId = @ProductId
  AND (Barcode IS NULL OR Barcode = '')
  AND NOT EXISTS (SELECT 1 FROM Products WHERE Barcode = @Code)", conn))
                    {
                        cmd.Parameters.AddWithValue("@Code", code);
                        cmd.Parameters.AddWithValue("@ProductId", productId);
                        // Exactly one changed row means the save happened; 0 rows, such as a code
                        // already used elsewhere, returns false.
                        return cmd.ExecuteNonQuery() == 1;
                    }
                }
            }
            catch (Exception)
            {
                // Best effort - the sticker still prints with the code.
                return false;
            }
        }

        private void cmbStickerSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isFormLoaded)
                return;

            // Reset clears the bound data sources too, so after a size change Print asks for a new
            // preview and RefreshPreview does nothing.
            reportViewerBarcode.Reset();

            reportViewerBarcode.ProcessingMode =
                ProcessingMode.Local;

            // Indexes follow the Designer's item order: 0 is 38 x 25 mm, 1 is 50 x 25 mm, 2 is 100
            // x 50 mm.
            switch (cmbStickerSize.SelectedIndex)
            {
                case 0:
                    reportViewerBarcode.LocalReport.ReportEmbeddedResource =
                        "stockManagement.PrintTemplates.Barcode38x25.rdlc";
                    break;

                case 1:
                    reportViewerBarcode.LocalReport.ReportEmbeddedResource =
                        "stockManagement.PrintTemplates.Barcode50x25.rdlc";
                    break;

                case 2:
                    reportViewerBarcode.LocalReport.ReportEmbeddedResource =
                        "stockManagement.PrintTemplates.Barcode100x50.rdlc";
                    break;
            }
        }
        

        byte[] GenerateBarcodeImage(string barcode)
        {
            BarcodeWriter writer = new BarcodeWriter();

            writer.Format = ZXing.BarcodeFormat.CODE_128;

            // PureBarcode draws the bars only, with no text under them; the 250 by 70 size sets
            // the pixel size of the image the report shows.
            writer.Options = new EncodingOptions
            {
                Width = 250,
                Height = 70,
                Margin = 2,
                PureBarcode = true
            };

            using (Bitmap bitmap = writer.Write(barcode))
            using (MemoryStream ms = new MemoryStream())
            {
                bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

                // Returns the encoded PNG bytes for the BarcodeImage column.
                return ms.ToArray();
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            string reportPath = "";

            // Uses the same index-to-template mapping as cmbStickerSize_SelectedIndexChanged.
            switch (cmbStickerSize.SelectedIndex)
            {
                case 0:
                    reportPath = "stockManagement.PrintTemplates.Barcode38x25.rdlc";
                    break;

                case 1:
                    reportPath = "stockManagement.PrintTemplates.Barcode50x25.rdlc";
                    break;

                case 2:
                    reportPath = "stockManagement.PrintTemplates.Barcode100x50.rdlc";
                    break;
            }

            // Reset runs before the table is built, so the early return on an empty table leaves
            // the viewer with no data sources and blocks Print.
            reportViewerBarcode.Reset();

            reportViewerBarcode.ProcessingMode =
                ProcessingMode.Local;

            reportViewerBarcode.LocalReport.ReportEmbeddedResource =
                reportPath;

            try
            {
                DataTable dt =
                    GenerateBarcodeTable();

                // Zero rows means nothing was ticked; ticked rows always add at least one sticker
                // each.
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show(
                        AppLanguage.T("Please select at least one product."),
                        AppLanguage.T("Information"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return;
                }

                reportViewerBarcode.LocalReport.DataSources.Clear();

                // DataSet1 must match the dataset name in each sticker template.
                ReportDataSource rds =
                    new ReportDataSource(
                        "DataSet1",
                        dt);

                reportViewerBarcode.LocalReport.DataSources.Add(rds);

                // Each flag is sent as "True" or "False" from bool.ToString, read from the five
                // display tick boxes.
                reportViewerBarcode.LocalReport.SetParameters(
                    new ReportParameter[]
                    {
                        new ReportParameter(
                            "ShowShopName",
                            chkShowShopName.Checked.ToString()),

                        new ReportParameter(
                            "ShowProductName",
                            chkShowProductName.Checked.ToString()),

                        new ReportParameter(
                            "ShowBarcode",
                            chkShowBarcode.Checked.ToString()),

                        new ReportParameter(
                            "ShowBarcodeNumber",
                            chkShowBarcodeNumber.Checked.ToString()),

                        new ReportParameter(
                            "ShowPrice",
                            chkShowPrice.Checked.ToString())
                    });

                reportViewerBarcode.SetDisplayMode(DisplayMode.PrintLayout);


                reportViewerBarcode.ZoomMode = ZoomMode.PageWidth;

                reportViewerBarcode.RefreshReport();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // A bound data source is the proof that a preview ran since the last reset.
                if (reportViewerBarcode.LocalReport.DataSources.Count == 0)
                {
                    MessageBox.Show(
                        AppLanguage.T("Please generate barcode preview first."),
                        AppLanguage.T("Information"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return;
                }

                // Prints the report as last previewed; grid changes after that are not included
                // until the preview is rebuilt.
                reportViewerBarcode.PrintDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void dgProducts_DataError(object sender,
            DataGridViewDataErrorEventArgs e)
        {
            // Shows the full exception text; ThrowException false stops the grid from raising the
            // error itself.
            MessageBox.Show(e.Exception.ToString());

            e.ThrowException = false;
        }

        void UpdateSelectionSummary()
        {
            // FillGrid calls this before the extra columns exist, so the summary waits until they
            // are added.
            if (!dgProducts.Columns.Contains("colSelect"))
                return;

            if (!dgProducts.Columns.Contains("colCopies"))
                return;

            int selectedProducts = 0;
            int totalStickers = 0;

            foreach (DataGridViewRow row in dgProducts.Rows)
            {
                bool selected = false;

                if (row.Cells["colSelect"].Value != null)
                {
                    // A ticked cell holds true, whose "True" text parses; any text that does not
                    // parse counts as not selected.
                    bool.TryParse(
                        row.Cells["colSelect"].Value.ToString(),
                        out selected);
                }

                if (selected)
                {
                    selectedProducts++;

                    int copies = 1;

                    if (row.Cells["colCopies"].Value != null)
                    {
                        int.TryParse(
                            row.Cells["colCopies"].Value.ToString(),
                            out copies);
                    }

                    // Uses the same floor of 1 as GenerateBarcodeTable: copies 2, "x" and 0 on
                    // three ticked rows give 3 products and 4 stickers.
                    if (copies < 1)
                        copies = 1;

                    totalStickers += copies;
                }
            }

            lblSelectedProducts.Text =
                selectedProducts.ToString() + " "+ AppLanguage.T("Products");

            lblTotalStickers.Text =
                totalStickers.ToString();
        }

        private void dgProducts_CellValueChanged(object sender,
            DataGridViewCellEventArgs e)
        {
            if (!isFormLoaded)
                return;


            // Header cells report a row index of -1 and are ignored.
            if (e.RowIndex < 0)
                return;

            if (dgProducts.Columns[e.ColumnIndex].Name == "colSelect" ||
                dgProducts.Columns[e.ColumnIndex].Name == "colCopies")
            {
                UpdateSelectionSummary();
            }
        }

        private void dgProducts_CurrentCellDirtyStateChanged(
            object sender,
            EventArgs e)
        {
            // Commits the edit at once so a tick click raises CellValueChanged and updates the
            // summary straight away, rather than only when the user leaves the cell.
            if (dgProducts.IsCurrentCellDirty)
            {
                dgProducts.CommitEdit(
                    DataGridViewDataErrorContexts.Commit);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgProducts.Rows)
            {
                // Unticking the box clears every row's tick as well, and it covers only the rows
                // currently in the grid.
                row.Cells["colSelect"].Value = chkSelectAll.Checked;
            }

            UpdateSelectionSummary();
        }


        /// <summary>
        /// Rebuilds the preview only when one is already shown, by running the full Preview click
        /// again with the current ticks and options.
        /// </summary>
        void RefreshPreview()
        {
            if (reportViewerBarcode.LocalReport.DataSources.Count > 0)
            {
                btnPreview.PerformClick();
            }
        }

        /// <summary>
        /// Each display option handler just rebuilds an existing preview so the new report
        /// parameters take effect.
        /// </summary>
        private void chkShowShopName_CheckedChanged(object sender, EventArgs e)
        {
            RefreshPreview();
        }

        private void chkShowProductName_CheckedChanged(object sender, EventArgs e)
        {
            RefreshPreview();
        }

        private void chkShowBarcode_CheckedChanged(object sender, EventArgs e)
        {
            RefreshPreview();
        }

        private void chkShowBarcodeNumber_CheckedChanged(object sender, EventArgs e)
        {
            RefreshPreview();
        }

        private void chkShowPrice_CheckedChanged(object sender, EventArgs e)
        {
            RefreshPreview();
        }
    }
}
