/*
 * Stores quotations in SQL Server as a master row plus detail rows, and reads them back as
 * DataTables. SaveQuotation and UpdateQuotation run all their statements on one connection inside
 * one transaction, and roll back and rethrow on any error. As a result, a failed call leaves none
 * of its writes behind. Both methods pass each line to SaveLine, which works out the line's basic,
 * GST and total amounts. The master totals are stored exactly as the caller supplies them. A new
 * quotation takes its number from a per-financial-year counter after its row exists, and
 * MarkConverted later records the sale it became.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Melvalix.Core;

namespace stockManagement
{
    /// <summary>
    /// One quotation line as the caller passes it in. A QuotationDetailId of 0 or less marks a line
    /// that is not stored yet, which UpdateQuotation inserts instead of updating.
    /// </summary>
    public class QuotationLineItem
    {
        public int QuotationDetailId { get; set; }
        public int ProductId { get; set; }
        public decimal Quantity { get; set; }
        public decimal SalePrice { get; set; }
        public decimal GstPercent { get; set; }
        /// <summary>
        /// Decides whether SalePrice already contains GST, which changes how SaveLine splits the
        /// line amount.
        /// </summary>
        public bool PriceIncludesGST { get; set; }
    }

    /// <summary>
    /// Header values of a quotation plus its lines. The amount fields are written to
    /// QuotationMaster unchanged and are not recomputed from the lines.
    /// </summary>
    public class QuotationData
    {
        public int CustomerId { get; set; }
        public DateTime QuotationDate { get; set; }
        public DateTime ValidUntil { get; set; }
        public decimal BasicAmount { get; set; }
        public decimal GstAmount { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal Discount { get; set; }
        public decimal NetAmount { get; set; }
        public string Remark { get; set; }
        public List<QuotationLineItem> LineItems { get; set; } = new List<QuotationLineItem>();
    }

    public class UpdateQuotationData : QuotationData
    {
        public int QuotationId { get; set; }
        /// <summary>
        /// The detail ids the quotation had when it was loaded. On update, any of them that no
        /// longer appears in LineItems is deleted.
        /// </summary>
        public List<int> OriginalQuotationDetailIds { get; set; } = new List<int>();
    }

    /// <summary>
    /// Returned by SaveQuotation: the identity of the new row and the number assigned to it.
    /// </summary>
    public class QuotationSaveResult
    {
        public int QuotationId { get; set; }
        public string QuotationNo { get; set; }
    }

    public static class QuotationRepository
    {
        public static DataTable LoadQuotationMaster(int quotationId)
        {
            // Returns the one master row, or an empty table when the id does not exist.
            // SaveQuotation never sets ConvertedSaleId; only MarkConverted writes it.
            return Load(@"
SELECT QuotationId, QuotationNo, CustomerId, QuotationDate, ValidUntil, BasicAmount, GSTAmount,
       TotalAmount, Discount, NetAmount, Remark, ConvertedSaleId
FROM QuotationMaster
WHERE QuotationId = @QuotationId", quotationId);
        }

        public static DataTable LoadQuotationDetails(int quotationId)
        {
            // Lines come back in insertion order. The inner join drops any line whose product row
            // is missing, while the left join keeps products that have no unit.
            return Load(@"
SELECT QD.QuotationDetailId, QD.ProductId, P.Barcode, P.ProductName, U.UnitName, P.CurrentStock,
       QD.Quantity, QD.SalePrice, P.PriceIncludesGST, QD.GSTPercent, QD.TotalAmount
FROM QuotationDetails QD
INNER JOIN Products P ON QD.ProductId = P.ProductId
LEFT JOIN Units U ON P.UnitId = U.UnitId
WHERE QD.QuotationId = @QuotationId
ORDER BY QD.QuotationDetailId", quotationId);
        }

        private static DataTable Load(string query, int quotationId)
        {
            DataTable dt = new DataTable();
            using SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());
            using SqlDataAdapter da = new SqlDataAdapter(query, con);
            da.SelectCommand.Parameters.AddWithValue("@QuotationId", quotationId);
            // Fill opens and closes the connection itself, so no explicit Open is needed.
            da.Fill(dt);
            return dt;
        }

        public static QuotationSaveResult SaveQuotation(QuotationData data)
        {
            using SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());
            con.Open();
            using SqlTransaction tran = con.BeginTransaction();

            try
            {
                using SqlCommand masterCmd = new SqlCommand(@"
INSERT INTO QuotationMaster
(CustomerId, QuotationDate, ValidUntil, BasicAmount, GSTAmount, TotalAmount, Discount, NetAmount, Remark)
VALUES
(@CustomerId, @QuotationDate, @ValidUntil, @BasicAmount, @GSTAmount, @TotalAmount, @Discount, @NetAmount, @Remark);

SELECT CAST(SCOPE_IDENTITY() AS INT);", con, tran);
                AddMasterParameters(masterCmd, data);
                // SCOPE_IDENTITY in the same batch returns the id of this insert. QuotationNo is
                // left unset here and filled in below, inside the same transaction.
                int quotationId = Convert.ToInt32(masterCmd.ExecuteScalar());

                // Quotation number: "QT" + Indian financial year (April start) + running number of that year
                DateTime date = data.QuotationDate;
                // The financial year starts in April. Months 4 to 12 keep the date's own year,
                // while months 1 to 3 step back one year. The label is the two-digit start year, a
                // dash, then the two-digit following year.
                DateTime fyStart = date.Month >= 4 ? date : date.AddYears(-1);
                string financialYear = fyStart.ToString("yy") + "-" + fyStart.AddYears(1).ToString("yy");

                using SqlCommand seqCmd = new SqlCommand(@"
IF EXISTS (SELECT 1 FROM QuotationSequences WHERE FinancialYear = @FinancialYear)
BEGIN
    UPDATE QuotationSequences SET LastNumber = LastNumber + 1 WHERE FinancialYear = @FinancialYear;
    SELECT LastNumber FROM QuotationSequences WHERE FinancialYear = @FinancialYear;
END
ELSE
BEGIN
    INSERT INTO QuotationSequences (FinancialYear, LastNumber) VALUES (@FinancialYear, 1);
    SELECT 1;
END", con, tran);
                seqCmd.Parameters.AddWithValue("@FinancialYear", financialYear);
                // Increments and reads that year's counter, or creates it at 1 for the year's
                // first quotation. Because this runs inside the transaction, a rollback also
                // undoes the increment.
                int nextNumber = Convert.ToInt32(seqCmd.ExecuteScalar());

                // For example, counter 7 formats as "000007", giving "QT" + label + "-000007".
                // Past 999999 the number simply gets longer.
                string quotationNo = "QT" + financialYear + "-" + nextNumber.ToString("D6");

                using SqlCommand noCmd = new SqlCommand(
                    "UPDATE QuotationMaster SET QuotationNo = @QuotationNo WHERE QuotationId = @QuotationId", con, tran);
                noCmd.Parameters.AddWithValue("@QuotationNo", quotationNo);
                noCmd.Parameters.AddWithValue("@QuotationId", quotationId);
                noCmd.ExecuteNonQuery();

                // An empty LineItems list still commits a numbered master row with no lines.
                foreach (QuotationLineItem item in data.LineItems)
                {
                    SaveLine(con, tran, quotationId, item, false);
                }

                tran.Commit();

                return new QuotationSaveResult { QuotationId = quotationId, QuotationNo = quotationNo };
            }
            catch
            {
                // The rollback undoes the master row, the counter step and any lines written, then
                // the original exception is rethrown.
                tran.Rollback();
                throw;
            }
        }

        public static void UpdateQuotation(UpdateQuotationData data)
        {
            using SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());
            con.Open();
            using SqlTransaction tran = con.BeginTransaction();

            try
            {
                using SqlCommand masterCmd = new SqlCommand(@"
UPDATE QuotationMaster
SET CustomerId = @CustomerId, QuotationDate = @QuotationDate, ValidUntil = @ValidUntil,
    BasicAmount = @BasicAmount, GSTAmount = @GSTAmount, TotalAmount = @TotalAmount,
    Discount = @Discount, NetAmount = @NetAmount, Remark = @Remark
WHERE QuotationId = @QuotationId", con, tran);
                AddMasterParameters(masterCmd, data);
                masterCmd.Parameters.AddWithValue("@QuotationId", data.QuotationId);
                // Overwrites every header field, including QuotationDate. QuotationNo is left
                // alone, so a changed date keeps the old number.
                masterCmd.ExecuteNonQuery();

                // Lines removed from the grid since the quotation was loaded
                foreach (int detailId in data.OriginalQuotationDetailIds)
                {
                    // Kept lines are matched by detail id. New lines carry 0, so they never match
                    // a stored id.
                    if (data.LineItems.Exists(l => l.QuotationDetailId == detailId))
                        continue;

                    using SqlCommand deleteCmd = new SqlCommand(
                        "DELETE FROM QuotationDetails WHERE QuotationDetailId = @QuotationDetailId AND QuotationId = @QuotationId", con, tran);
                    deleteCmd.Parameters.AddWithValue("@QuotationDetailId", detailId);
                    deleteCmd.Parameters.AddWithValue("@QuotationId", data.QuotationId);
                    deleteCmd.ExecuteNonQuery();
                }

                foreach (QuotationLineItem item in data.LineItems)
                {
                    // Lines with a positive id are updated in place; all others are inserted as
                    // new rows.
                    SaveLine(con, tran, data.QuotationId, item, item.QuotationDetailId > 0);
                }

                tran.Commit();
            }
            catch
            {
                tran.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Runs outside any transaction. An unknown quotation id updates no row and raises no
        /// error.
        /// </summary>
        public static void MarkConverted(int quotationId, int saleId)
        {
            using SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());
            using SqlCommand cmd = new SqlCommand(
                "UPDATE QuotationMaster SET ConvertedSaleId = @SaleId WHERE QuotationId = @QuotationId", con);
            cmd.Parameters.AddWithValue("@SaleId", saleId);
            cmd.Parameters.AddWithValue("@QuotationId", quotationId);
            con.Open();
            cmd.ExecuteNonQuery();
        }

        private static void AddMasterParameters(SqlCommand cmd, QuotationData data)
        {
            cmd.Parameters.AddWithValue("@CustomerId", data.CustomerId);
            cmd.Parameters.AddWithValue("@QuotationDate", data.QuotationDate);
            cmd.Parameters.AddWithValue("@ValidUntil", data.ValidUntil);
            cmd.Parameters.AddWithValue("@BasicAmount", data.BasicAmount);
            cmd.Parameters.AddWithValue("@GSTAmount", data.GstAmount);
            cmd.Parameters.AddWithValue("@TotalAmount", data.TotalAmount);
            cmd.Parameters.AddWithValue("@Discount", data.Discount);
            cmd.Parameters.AddWithValue("@NetAmount", data.NetAmount);
            // A null Remark is stored as an empty string.
            cmd.Parameters.AddWithValue("@Remark", data.Remark ?? "");
        }

        // Inserts or updates one line; the amounts are worked out here as SaleRepository does for sale lines.
        private static void SaveLine(SqlConnection con, SqlTransaction tran, int quotationId, QuotationLineItem item, bool update)
        {
            decimal basicAmount, gstAmount, totalAmount;

            // Price includes GST, for example 2 × 118 at 18%: total 236, basic 236 / 1.18 = 200,
            // GST 36. Price excludes GST, for example 2 × 100 at 18%: basic 200, GST 36, total
            // 236. Decimal division keeps the fraction, and nothing is rounded here.
            if (item.PriceIncludesGST)
            {
                totalAmount = item.Quantity * item.SalePrice;
                basicAmount = totalAmount / (1 + (item.GstPercent / 100));
                gstAmount = totalAmount - basicAmount;
            }
            else
            {
                basicAmount = item.Quantity * item.SalePrice;
                gstAmount = (basicAmount * item.GstPercent) / 100;
                totalAmount = basicAmount + gstAmount;
            }

            // The update also matches on QuotationId, so a line id from another quotation changes
            // nothing.
            string query = update
                ? @"
UPDATE QuotationDetails
SET ProductId = @ProductId, Quantity = @Quantity, SalePrice = @SalePrice, BasicAmount = @BasicAmount,
    GSTPercent = @GSTPercent, GSTAmount = @GSTAmount, TotalAmount = @TotalAmount
WHERE QuotationDetailId = @QuotationDetailId AND QuotationId = @QuotationId"
                : @"
INSERT INTO QuotationDetails
(QuotationId, ProductId, Quantity, SalePrice, BasicAmount, GSTPercent, GSTAmount, TotalAmount)
VALUES
(@QuotationId, @ProductId, @Quantity, @SalePrice, @BasicAmount, @GSTPercent, @GSTAmount, @TotalAmount)";

            using SqlCommand cmd = new SqlCommand(query, con, tran);
            cmd.Parameters.AddWithValue("@QuotationId", quotationId);
            // Both statements receive every parameter; the insert just does not use
            // @QuotationDetailId.
            cmd.Parameters.AddWithValue("@QuotationDetailId", item.QuotationDetailId);
            cmd.Parameters.AddWithValue("@ProductId", item.ProductId);
            cmd.Parameters.AddWithValue("@Quantity", item.Quantity);
            cmd.Parameters.AddWithValue("@SalePrice", item.SalePrice);
            cmd.Parameters.AddWithValue("@BasicAmount", basicAmount);
            cmd.Parameters.AddWithValue("@GSTPercent", item.GstPercent);
            cmd.Parameters.AddWithValue("@GSTAmount", gstAmount);
            cmd.Parameters.AddWithValue("@TotalAmount", totalAmount);
            cmd.ExecuteNonQuery();
        }
    }
}
