/*
 * Shows a print preview of a DataGridView. It prints the visible columns in display order and all
 * rows except the new-row placeholder, as equal-width text columns under a translated title. The
 * PrintPage handler draws as many rows as fit on each page, keeps its place in the captured
 * counter next, and requests another page while rows remain. BeginPrint resets next so each
 * rendering, including printing from the preview, starts at the first row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace stockManagement
{
    /// <summary>Print preview of a grid's visible columns and rows under a title (every list and report screen).</summary>
    public static class GridPrint
    {
        public static void Show(string title, DataGridView grid)
        {
            List<DataGridViewColumn> columns = grid.Columns.Cast<DataGridViewColumn>()
                .Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            List<DataGridViewRow> rows = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList();
            int next = 0;

            using (PrintDocument doc = new PrintDocument())
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                doc.DocumentName = AppLanguage.T(title);
                // More than six visible columns switch the page to landscape.
                doc.DefaultPageSettings.Landscape = columns.Count > 6;
                doc.BeginPrint += (s, e) => next = 0;
                doc.PrintPage += (s, e) =>
                {
                    Rectangle area = e.MarginBounds;
                    float y = area.Top;
                    // Columns share the margin width equally: for example, 8 columns on a
                    // 1000-unit area get 125 each. With no visible columns the full width is used,
                    // which avoids dividing by zero.
                    float colWidth = columns.Count == 0 ? area.Width : (float)area.Width / columns.Count;
                    using (Font titleFont = new Font("Arial", 14, FontStyle.Bold))
                    using (Font headFont = new Font("Arial", 8, FontStyle.Bold))
                    using (Font font = new Font("Arial", 8))
                    {
                        // The title and column headings are repeated at the top of every page.
                        e.Graphics.DrawString(AppLanguage.T(title), titleFont, Brushes.Black, area.Left, y);
                        y += titleFont.GetHeight(e.Graphics) + 10;
                        for (int c = 0; c < columns.Count; c++)
                            e.Graphics.DrawString(columns[c].HeaderText, headFont, Brushes.Black,
                                new RectangleF(area.Left + c * colWidth, y, colWidth, headFont.GetHeight(e.Graphics)));
                        y += headFont.GetHeight(e.Graphics) + 4;
                        e.Graphics.DrawLine(Pens.Black, area.Left, y - 2, area.Right, y - 2);
                        float lineHeight = font.GetHeight(e.Graphics) + 2;
                        // A row is drawn only if its whole line height fits above the bottom
                        // margin; otherwise it moves to the next page.
                        while (next < rows.Count && y + lineHeight <= area.Bottom)
                        {
                            for (int c = 0; c < columns.Count; c++)
                                e.Graphics.DrawString(Convert.ToString(rows[next].Cells[columns[c].Index].FormattedValue), font,
                                    Brushes.Black, new RectangleF(area.Left + c * colWidth, y, colWidth, lineHeight));
                            y += lineHeight;
                            next++;
                        }
                    }
                    // Ends the document once every row has been drawn; with no rows, a single page
                    // holding only the title and headings is printed.
                    e.HasMorePages = next < rows.Count;
                };
                preview.Document = doc;
                preview.Text = AppLanguage.T(title);
                preview.ShowDialog();
            }
        }
    }
}
