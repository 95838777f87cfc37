/*
 * Formats report controls in one shared look and exports a report grid to a timestamped .xlsx
 * file. Each styling method sets a control's fonts, colours, anchor, fixed position and name, so
 * callers pass only the name, text and x position that differ between reports. Export runs a chain
 * of checks that each show a translated message and return on failure: a storage location is set,
 * the grid has rows, the folder exists and accepts a write, and the export subfolder exists or can
 * be made. Only then does it hand the grid to XlsxWriter and say where the file went.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Melvalix.Core;

namespace stockManagement
{
    /// <summary>
    /// What the reports added after Report_Purchase share: its look (grid, filter and total labels, buttons, date pickers)
    /// and its Excel export into &lt;StorageLocation&gt;\ShopLog-Exports with the same storage checks.
    /// </summary>
    public static class ReportParts
    {
        /// <summary>
        /// Makes the grid a read-only list with single full-row selection that grows with its
        /// parent; the header colours only show because EnableHeadersVisualStyles is turned off,
        /// since visual styles otherwise override the header back colour.
        /// </summary>
        public static void StyleGrid(DataGridView grid, string name)
        {
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.BackgroundColor = Color.White;
            grid.BorderStyle = BorderStyle.None;
            grid.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            grid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(52, 58, 64);
            grid.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            grid.ColumnHeadersDefaultCellStyle.SelectionBackColor = Color.FromArgb(52, 58, 64);
            grid.ColumnHeadersHeight = 46;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.DefaultCellStyle.BackColor = Color.White;
            grid.DefaultCellStyle.Font = new Font("Segoe UI", 11F);
            grid.DefaultCellStyle.ForeColor = Color.FromArgb(59, 63, 69);
            grid.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 243, 230);
            grid.DefaultCellStyle.SelectionForeColor = Color.FromArgb(59, 63, 69);
            grid.EnableHeadersVisualStyles = false;
            grid.GridColor = Color.FromArgb(231, 233, 236);
            grid.MultiSelect = false;
            grid.Name = name;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.RowTemplate.Height = 42;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// value picks caption or amount: captions are regular and auto-size, amounts are bold and
        /// keep the fixed 130x24 box so changing totals do not resize. Every total label sits at y
        /// = 10, so x alone places it along the row.
        /// </summary>
        public static void TotalLabel(Label label, string name, string text, int x, bool value)
        {
            label.Anchor = AnchorStyles.Bottom;
            label.AutoSize = !value;
            label.Font = new Font("Calibri Light", 15F, value ? FontStyle.Bold : FontStyle.Regular);
            label.ForeColor = Color.Black;
            label.Location = new Point(x, 10);
            label.Name = name;
            label.Size = new Size(130, 24);
            label.Text = text;
        }

        /// <summary>
        /// Filter labels sit at y = 24, just above the buttons and pickers placed at y = 45.
        /// </summary>
        public static void FilterLabel(Label label, string name, string text, int x)
        {
            label.Anchor = AnchorStyles.Top;
            label.AutoSize = true;
            label.Font = new Font("Calibri Light", 10F);
            label.ForeColor = Color.Black;
            label.Location = new Point(x, 24);
            label.Name = name;
            label.Text = text;
        }

        /// <summary>
        /// Image left and text right on a flat button at y = 45, in line with the date pickers;
        /// width comes from the caller so longer captions can widen.
        /// </summary>
        public static void ToolButton(Button button, string name, string text, Image image, int x, int width)
        {
            button.Anchor = AnchorStyles.Top;
            button.BackColor = Color.FromArgb(90, 98, 108);
            button.Cursor = Cursors.Hand;
            button.FlatAppearance.BorderSize = 0;
            button.FlatStyle = FlatStyle.Flat;
            button.Font = new Font("Calibri Light", 15F);
            button.ForeColor = Color.White;
            button.Image = image;
            button.ImageAlign = ContentAlignment.MiddleLeft;
            button.Location = new Point(x, 45);
            button.Name = name;
            button.Size = new Size(width, 31);
            button.Text = text;
            button.TextAlign = ContentAlignment.MiddleRight;
            button.UseVisualStyleBackColor = false;
        }

        public static void DatePicker(DateTimePicker picker, string name, int x)
        {
            picker.Anchor = AnchorStyles.Top;
            // The Custom format makes this pattern apply whatever the system's date format is.
            picker.CustomFormat = "dd/MM/yyyy";
            picker.Font = new Font("Calibri Light", 15F);
            picker.Format = DateTimePickerFormat.Custom;
            picker.Location = new Point(x, 45);
            picker.Name = name;
            picker.Size = new Size(132, 32);
        }

        public static void Export(DataGridView grid, string sheetName, string filePrefix, string title)
        {
            // A null setting becomes empty, so an unset or whitespace-only location stops the
            // export before the disk is touched.
            string root = (Properties.Settings.Default.StorageLocation ?? "").Trim();
            if (root == "") { MessageBox.Show(AppLanguage.T("Please Choose Storage Location From Setting")); return; }

            // Checked before any disk work, so an empty report creates neither the test file nor
            // the export folder.
            if (grid.Rows.Count == 0) { MessageBox.Show(AppLanguage.T("No records available to export.")); return; }

            // For example D:\Shop\ becomes D:\Shop, while D:\ stays as is because trimming it to
            // D: would name the drive's current directory instead of its root.
            if (Path.GetPathRoot(root) != root) root = root.TrimEnd('\\', '/'); // a drive's root keeps its separator
            try
            {
                if (!Directory.Exists(root))
                {
                    MessageBox.Show(AppLanguage.T("The selected storage folder no longer exists.\n\nPlease choose the storage location again from Settings."),
                        AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Writing and deleting a small file proves the folder is writable before any
                // export work; any exception lands in the catch below, which shows the folder and
                // the system message.
                string test = Path.Combine(root, "~shoplog_write_test.tmp");
                File.WriteAllText(test, "test");
                File.Delete(test);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(AppLanguage.T("ShopLog cannot write to the selected storage folder:\n\n{0}\n\n{1}\n\nPlease choose a different storage location from Settings, or fix the folder's permissions."), root, ex.Message),
                    AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string exportFolder = Path.Combine(root, "ShopLog-Exports");
            try
            {
                // The subfolder is made on the first export and reused afterwards.
                if (!Directory.Exists(exportFolder))
                    Directory.CreateDirectory(exportFolder);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(AppLanguage.T("ShopLog could not create the Exports folder inside the selected storage location:\n\n{0}"), ex.Message),
                    AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The timestamp uses dashes and an underscore because slashes and colons are not
            // allowed in file names, giving names like Sales_dd-MM-yyyy_HH-mm-ss.xlsx for the
            // prefix Sales.
            string file = Path.Combine(exportFolder, filePrefix + "_" + DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss") + ".xlsx");
            try
            {
                XlsxWriter.ExportGrid(grid, sheetName, file);
                // title is passed through AppLanguage.T here, so callers give the untranslated
                // text.
                MessageBox.Show(string.Format(AppLanguage.T("Done.\n\nView ExcelSheet in '{0}' Directory."), exportFolder), AppLanguage.T(title));
            }
            catch (Exception ex)
            {
                // Shows the intended file path with the exception message; the export folder made
                // above is left in place.
                MessageBox.Show(
                    string.Format(AppLanguage.T("Could not export to Excel.\n\nFile: {0}\n\n{1}"), file, ex.Message),
                    AppLanguage.T("Export Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
