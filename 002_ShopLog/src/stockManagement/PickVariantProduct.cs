/*
 * A two-step product picker. Typing in the search box queries styles whose product name or style
 * code contains the text. Picking a match by double-click or Enter swaps the search controls for a
 * Size x Color grid that shows the current stock of each of that style's products. Clicking a
 * filled grid cell sends that product's id and name to the owning sale form. Change Style swaps
 * the views back. Each query opens its own connection, and any exception is shown in a message
 * box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Melvalix.Core;

namespace stockManagement
{
    public partial class PickVariantProduct : Form
    {
        /// <summary>
        /// The sale form that receives each picked product. It is held for the whole life of this
        /// picker.
        /// </summary>
        private readonly addEditSale parentSale;

        public PickVariantProduct(addEditSale parentSale)
        {
            InitializeComponent();
            this.parentSale = parentSale;
            // This must run after InitializeComponent, because it overwrites the English texts the
            // designer puts on those controls.
            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            // The designer texts are already English, so there is nothing to translate.
            if (AppLanguage.IsEnglish) return;
            header.Text = AppLanguage.T("Pick Style");
            lblSearch.Text = AppLanguage.T("Search Style / Style Code:");
            btnChangeStyle.Text = AppLanguage.T("Change Style");
            lblHint.Text = AppLanguage.T("Click a Size/Color cell to add one unit to the bill. Click again to add more.");
        }

        private void PickVariantProduct_Load(object sender, EventArgs e)
        {
            txtSearchStyle.Focus();
        }

        private void txtSearchStyle_TextChanged(object sender, EventArgs e)
        {
            string search = txtSearchStyle.Text.Trim();
            // Empty or whitespace-only text hides the match list without querying the database.
            if (search == "")
            {
                dgStyleMatches.Visible = false;
                return;
            }
            // A query runs on every text change, that is, on each keystroke.
            LoadStyleMatches(search);
        }

        private void LoadStyleMatches(string search)
        {
            try
            {
                DataTable dt = new DataTable();
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    con.Open();
                    // Returns at most 20 style codes. Each carries the alphabetically smallest
                    // product name in that style as a sample. The search text is wrapped in % on
                    // both sides, so it matches anywhere in either field.
                    string qry = @"
SELECT TOP 20
    PV.StyleCode,
    MIN(P.ProductName) AS SampleProductName
FROM ProductVariants PV
INNER JOIN Products P ON PV.ProductId = P.ProductId
WHERE P.ProductName LIKE '%' + @Search + '%'
   OR PV.StyleCode LIKE '%' + @Search + '%'
GROUP BY PV.StyleCode
ORDER BY MIN(P.ProductName)";
                    SqlDataAdapter da = new SqlDataAdapter(qry, con);
                    da.SelectCommand.Parameters.AddWithValue("@Search", search);
                    da.Fill(dt);
                }

                // StyleName = product name minus the size/color suffix
                dt.Columns.Add("StyleName", typeof(string));
                // For example, a sample name of "Basic Tee - M / Red" has " - " at index 9, giving
                // "Basic Tee". A name without " - " is kept whole.
                foreach (DataRow r in dt.Rows)
                {
                    string full = r["SampleProductName"].ToString();
                    int idx = full.IndexOf(" - ");
                    r["StyleName"] = idx >= 0 ? full.Substring(0, idx) : full;
                }

                // Only the designer's two columns are bound, through their DataPropertyName, so
                // SampleProductName stays hidden.
                dgStyleMatches.AutoGenerateColumns = false;
                dgStyleMatches.DataSource = dt;
                // With no matches the list is hidden, and both key handlers then do nothing for
                // Down and Enter.
                dgStyleMatches.Visible = dt.Rows.Count > 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void txtSearchStyle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                if (dgStyleMatches.Visible && dgStyleMatches.Rows.Count > 0)
                {
                    dgStyleMatches.Focus();
                    dgStyleMatches.CurrentCell = dgStyleMatches.Rows[0].Cells["colStyleName"];
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                if (dgStyleMatches.Visible && dgStyleMatches.Rows.Count > 0)
                {
                    // With no current row, Enter falls back to the top match.
                    if (dgStyleMatches.CurrentRow == null)
                    {
                        dgStyleMatches.CurrentCell = dgStyleMatches.Rows[0].Cells["colStyleName"];
                    }
                    OpenSelectedStyle();
                }
                // Enter is swallowed even when there are no matches, so it never reaches the text
                // box.
                e.SuppressKeyPress = true;
            }
        }

        private void dgStyleMatches_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header arrives with RowIndex -1 and is ignored.
            if (e.RowIndex < 0) return;
            OpenSelectedStyle();
        }

        private void dgStyleMatches_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OpenSelectedStyle();
                e.SuppressKeyPress = true;
            }
        }

        private void OpenSelectedStyle()
        {
            if (dgStyleMatches.CurrentRow == null) return;
            // The row's bound item is a DataRowView, because LoadStyleMatches binds a DataTable.
            DataRowView drv = (DataRowView)dgStyleMatches.CurrentRow.DataBoundItem;
            string styleCode = drv["StyleCode"].ToString();
            string styleName = drv["StyleName"].ToString();
            LoadVariantGrid(styleCode, styleName);
        }

        private void LoadVariantGrid(string styleCode, string styleName)
        {
            try
            {
                DataTable dt = new DataTable();
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    con.Open();
                    string qry = @"
SELECT
    P.ProductId,
    P.ProductName,
    P.CurrentStock,
    PV.[Size],
    PV.Color
FROM ProductVariants PV
INNER JOIN Products P ON PV.ProductId = P.ProductId
WHERE PV.StyleCode = @StyleCode
ORDER BY P.ProductId";
                    SqlDataAdapter da = new SqlDataAdapter(qry, con);
                    da.SelectCommand.Parameters.AddWithValue("@StyleCode", styleCode);
                    da.Fill(dt);
                }

                // When nothing is found, the current view stays as it was.
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show(AppLanguage.T("No variants found for this style."), AppLanguage.T("Pick Style"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Build Size x Color matrix
                List<string> sizes = new List<string>();
                List<string> colors = new List<string>();
                Dictionary<string, DataRow> cellMap = new Dictionary<string, DataRow>();

                foreach (DataRow r in dt.Rows)
                {
                    // A null Size or Color becomes "-", so a product with neither lands in a
                    // single "-" row and column.
                    string size = r["Size"] == DBNull.Value ? "-" : r["Size"].ToString();
                    string color = r["Color"] == DBNull.Value ? "-" : r["Color"].ToString();
                    // Both lists keep first-seen order, which follows the query's ProductId order.
                    if (!sizes.Contains(size)) sizes.Add(size);
                    if (!colors.Contains(color)) colors.Add(color);
                    // If two products share a size and color, the later one (higher ProductId)
                    // replaces the earlier. Example: the rows S/Red, M/Red and S/Blue give a 2x2
                    // grid whose M/Blue cell shows "-".
                    cellMap[size + "|" + color] = r;
                }

                // Rows are cleared before columns, and the grid is rebuilt from scratch for each
                // style.
                dgVariantGrid.Rows.Clear();
                dgVariantGrid.Columns.Clear();

                foreach (string color in colors)
                {
                    DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                    col.HeaderText = color;
                    col.Name = "col_" + color;
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    col.ReadOnly = true;
                    dgVariantGrid.Columns.Add(col);
                }

                foreach (string size in sizes)
                {
                    int rowIdx = dgVariantGrid.Rows.Add();
                    DataGridViewRow row = dgVariantGrid.Rows[rowIdx];
                    row.HeaderCell.Value = size;
                    for (int i = 0; i < colors.Count; i++)
                    {
                        string key = size + "|" + colors[i];
                        DataGridViewCell cell = row.Cells[i];
                        DataRow data;
                        if (cellMap.TryGetValue(key, out data))
                        {
                            int productId = Convert.ToInt32(data["ProductId"]);
                            decimal stock = Convert.ToDecimal(data["CurrentStock"]);
                            string productName = data["ProductName"].ToString();

                            // N0 shows the stock with no decimals. For example, 1200 appears as
                            // "1,200" in an English culture.
                            cell.Value = stock.ToString("N0");
                            // The Tag is what CellClick reads. Cells with no product keep a null
                            // Tag, so clicks on them are ignored.
                            cell.Tag = new Tuple<int, string>(productId, productName);

                            // Zero or negative stock is greyed out, but the cell can still be
                            // clicked.
                            if (stock <= 0)
                            {
                                cell.Style = new DataGridViewCellStyle { ForeColor = Color.Gray };
                            }
                        }
                        else
                        {
                            cell.Value = "-";
                            cell.ReadOnly = true;
                        }
                    }
                }

                // Row headers are hidden only when the one and only size is "-", meaning the style
                // has no sizes.
                dgVariantGrid.RowHeadersVisible = sizes.Count > 1 || sizes[0] != "-";

                lblSelectedStyle.Text = styleName + "  (" + styleCode + ")";
                lblSelectedStyle.Visible = true;
                btnChangeStyle.Visible = true;
                dgVariantGrid.Visible = true;
                lblSearch.Visible = false;
                txtSearchStyle.Visible = false;
                dgStyleMatches.Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void dgVariantGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on a row or column header have an index of -1.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            DataGridViewCell cell = dgVariantGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            Tuple<int, string> info = cell.Tag as Tuple<int, string>;
            if (info == null) return;

            // Each click adds one unit through the sale form. The picker stays open, so repeated
            // clicks add more.
            parentSale.AddProductByIdToGrid(info.Item1, info.Item2);
        }

        private void btnChangeStyle_Click(object sender, EventArgs e)
        {
            dgVariantGrid.Visible = false;
            lblSelectedStyle.Visible = false;
            btnChangeStyle.Visible = false;
            lblSearch.Visible = true;
            txtSearchStyle.Visible = true;
            // Clear raises TextChanged with empty text, which hides the old match list.
            txtSearchStyle.Clear();
            txtSearchStyle.Focus();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // After closing, any open form named GrayEffectForm is hidden.
            this.Close();
            // The loop runs backward over the OpenForms indexes.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }
    }
}
