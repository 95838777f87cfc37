/*
 * Reads and writes sales for a stock system on SQL Server: product and serial lookups, saving a
 * new sale, and editing a saved one. SaveSale and UpdateSale each open one connection and one
 * transaction. All their steps run on that transaction, so any failure rolls back the sale header,
 * the invoice number, the line rows, the stock changes, the serial status changes and the payment
 * rows together. SaveSaleTimePayment and UpdateExistingSaleDetails do not open a connection of
 * their own. They run on the caller's connection and transaction and rely on the caller to commit
 * or roll back. The lookup methods each open a short-lived connection of their own.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Melvalix.Core;

namespace stockManagement
{
    /// <summary>
    /// Holds no fields, so each method gets its connection string from ConnectionHelper on every
    /// call and shares no state with the other calls.
    /// </summary>
    public static class SaleRepository
    {
        /// <summary>
        /// Searches products by name or barcode and returns the matches with unit name, stock,
        /// prices and GST settings. On any error it shows the message in a message box and returns
        /// the table as it stands, usually empty, instead of throwing.
        /// </summary>
        public static DataTable SearchProduct(string searchText)
        {
            using var con = new SqlConnection(ConnectionHelper.GetConnectionString());

            DataTable dt = new DataTable();

            try
            {
                con.Open();

                // The left join keeps products that have no unit, and ISNULL turns their unit name
                // into an empty string. The search is a substring match on either column, so an
                // empty search text gives LIKE '%%' and matches every row whose name or barcode is
                // not null.
                string query = @"
SELECT
    P.ProductId,
    P.Barcode,
    P.ProductName,
    ISNULL(U.UnitName,'') AS UnitName,
    P.CurrentStock,
    P.RetailPrice,
    P.WholesalePrice,
    P.MRP,
    P.GSTPercentage,
P.PriceIncludesGST
FROM Products P
LEFT JOIN Units U
ON P.UnitId = U.UnitId
WHERE
      P.ProductName LIKE '%' + @Search + '%'
   OR P.Barcode LIKE '%' + @Search + '%'";

                using SqlCommand cmd =
                    new SqlCommand(query, con);

                // Trimming happens inside the try, so a null searchText throws here, is caught
                // below and ends as a message box and an empty table. Any % or _ the user types
                // still works as a LIKE wildcard, because the parameter only keeps the text out of
                // the SQL itself.
                cmd.Parameters.AddWithValue(
                    "@Search",
                    searchText.Trim());

                using SqlDataAdapter da =
                    new SqlDataAdapter(cmd);

                // Fill opens nothing new here because con is already open, and it builds the
                // table's columns from the result set.
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // The caller gets a DataTable whether or not the query ran, so an empty result does
            // not tell the caller whether no product matched or the query failed.
            return dt;
        }
        /// <summary>
        /// Reads one product's current stock on a fresh connection. It has no try block, so
        /// connection or SQL errors reach the caller.
        /// </summary>
        public static decimal GetCurrentStock(int productId)
        {
            using (SqlConnection con =
                new SqlConnection(ConnectionHelper.GetConnectionString()))
            {
                con.Open();

                SqlCommand cmd = new SqlCommand(

                    "SELECT CurrentStock FROM Products WHERE ProductId = @ProductId",

                    con);

                cmd.Parameters.AddWithValue(
                    "@ProductId",
                    productId);

                object result =
                    cmd.ExecuteScalar();

                // ExecuteScalar gives null when no product has this id and DBNull when the column
                // is NULL. Both map to 0, so an unknown product looks the same as one with zero
                // stock.
                return result == null ||
                       result == DBNull.Value
                       ? 0
                       : Convert.ToDecimal(result);
            }
        }

        // ===============================================
        // SERIAL / IMEI HANDLING (Electronics only)
        // ===============================================

        /// <summary>
        /// Returns TRUE if this product tracks serial/IMEI numbers.
        /// Defaults to true when the value is not set or cannot be read.
        /// </summary>
        public static bool IsSerialTracked(int productId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    con.Open();
                    using (SqlCommand cmd = new SqlCommand("SELECT TrackSerial FROM Products WHERE ProductId = @ProductId", con))
                    {
                        cmd.Parameters.AddWithValue("@ProductId", productId);
                        object result = cmd.ExecuteScalar();
                        // A missing product and a NULL TrackSerial both count as tracked.
                        // Otherwise the column value is converted to bool.
                        return result == null || result == DBNull.Value ? true : Convert.ToBoolean(result);
                    }
                }
            }
            catch (Exception)
            {
                return true; // safer default
            }
        }

        /// <summary>
        /// Returns all Available serials for a product.
        /// </summary>
        public static DataTable GetAvailableSerials(int productId)
        {
            using SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());
            // Works like SearchProduct: errors are shown in a message box, and the table is
            // returned even when the query failed.
            DataTable dt = new DataTable();
            try
            {
                con.Open();
                // Only serials whose Status is the literal 'Available' are returned, oldest
                // CreatedDate first. SaveSale and UpdateSale flip that status to 'Sold', and
                // UpdateSale flips it back, so the same string must stay in step across these
                // queries.
                string query = @"
SELECT SerialId, IMEI, WarrantyMonths
FROM ProductSerials
WHERE ProductId = @ProductId AND Status = 'Available'
ORDER BY CreatedDate";

                using SqlCommand cmd = new SqlCommand(query, con);
                cmd.Parameters.AddWithValue("@ProductId", productId);

                using SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return dt;
        }

        /// <summary>
        /// Saves a new sale in one transaction, in this order: header row, invoice number, line
        /// rows with stock reduction and serial marking, then the counter payment. It returns the
        /// new SaleId and InvoiceNo. Any exception rolls back everything and is rethrown to the
        /// caller.
        /// </summary>
        public static SaleSaveResult SaveSale(SaleData data)
        {
            using SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());

            // Opened before BeginTransaction, because a transaction can only start on an open
            // connection.
            con.Open();

            using SqlTransaction tran =
                con.BeginTransaction();

            // Every command below passes tran. A command on this connection without it would be
            // rejected while the transaction is open.
            try
            {
                // ==============================
                // SALE MASTER
                // ==============================

                string saleMasterQuery = @"
INSERT INTO SaleMaster
(
    CustomerId,
    SaleDate,
    BasicAmount,
    GSTAmount,
    TotalAmount,
    ExtraCharges,
    Discount,
    NetAmount,
    PaymentMode,
    PaidAmount,
    BalanceAmount,
    Remark
)
VALUES
(
    @CustomerId,
    @SaleDate,
    @BasicAmount,
    @GSTAmount,
    @TotalAmount,
    @ExtraCharges,
    @Discount,
    @NetAmount,
    @PaymentMode,
    @PaidAmount,
    @BalanceAmount,
    @Remark
);

SELECT CAST(SCOPE_IDENTITY() AS INT);
";

                using SqlCommand saleCmd =
                    new SqlCommand(
                        saleMasterQuery,
                        con,
                        tran);

                // AddWithValue infers each SQL type from the .NET value, so the SaleData property
                // types decide the column types sent.
                saleCmd.Parameters.AddWithValue("@CustomerId", data.CustomerId);
                saleCmd.Parameters.AddWithValue("@SaleDate", data.SaleDate);
                saleCmd.Parameters.AddWithValue("@BasicAmount", data.BasicAmount);
                saleCmd.Parameters.AddWithValue("@GSTAmount", data.GstAmount);
                saleCmd.Parameters.AddWithValue("@TotalAmount", data.TotalAmount);
                saleCmd.Parameters.AddWithValue("@NetAmount", data.NetAmount);
                saleCmd.Parameters.AddWithValue("@Discount", data.Discount);
                saleCmd.Parameters.AddWithValue("@ExtraCharges", data.ExtraCharges);
                saleCmd.Parameters.AddWithValue("@PaymentMode", data.PaymentMode);
                saleCmd.Parameters.AddWithValue("@PaidAmount", data.PaidAmount);
                saleCmd.Parameters.AddWithValue("@BalanceAmount", data.BalanceAmount);
                // A null Remark is stored as an empty string rather than NULL.
                saleCmd.Parameters.AddWithValue(
                    "@Remark",
                    data.Remark ?? "");
                // The batch ends with SELECT CAST(SCOPE_IDENTITY() AS INT), so ExecuteScalar
                // returns the new SaleId from this insert alone. The later steps key on this
                // SaleId, so the header must be inserted first.
                int saleId =
                    Convert.ToInt32(
                        saleCmd.ExecuteScalar());
                // ==============================
                // CUSTOMER INVOICE NUMBER
                // ==============================

                DateTime saleDate = data.SaleDate;

                // Financial years run from month 4 to month 3 of the next year, labelled with
                // two-digit years.
                string financialYear;

                // A sale in month 5 of a year whose short form is 24 gives "24-25". A sale in
                // month 2 of a year whose short form is 25 falls in the else branch and also gives
                // "24-25".
                if (saleDate.Month >= 4)
                {
                    financialYear =
                        saleDate.ToString("yy")
                        + "-"
                        + saleDate.AddYears(1).ToString("yy");
                }
                else
                {
                    financialYear =
                        saleDate.AddYears(-1).ToString("yy")
                        + "-"
                        + saleDate.ToString("yy");
                }

                // nextNumber is overwritten by the sequence query below, so this 0 is never used
                // in an invoice number.
                int nextNumber = 0;

                // ==============================
                // GET / CREATE SEQUENCE
                // ==============================

                SqlCommand seqCmd =

                    new SqlCommand(

@"
IF EXISTS
(
    SELECT 1
    FROM CustomerInvoiceSequences
    WHERE FinancialYear = @FinancialYear
)
BEGIN
    UPDATE CustomerInvoiceSequences
    SET LastNumber = LastNumber + 1
    WHERE FinancialYear = @FinancialYear;

    SELECT LastNumber
    FROM CustomerInvoiceSequences
    WHERE FinancialYear = @FinancialYear;
END
ELSE
BEGIN
    INSERT INTO CustomerInvoiceSequences
    (
        FinancialYear,
        LastNumber
    )
    VALUES
    (
        @FinancialYear,
        1
    );

    SELECT 1;
END
",

                    con,
                    tran);

                // The batch increments the financial year's LastNumber and returns it, or creates
                // the row with 1 for the first sale of that year. It runs inside tran, so a later
                // failure rolls the increment back and the number is not used up.
                seqCmd.Parameters.AddWithValue(
                    "@FinancialYear",
                    financialYear);

                // The invoice number takes the form "INV" plus the financial year plus "-" plus
                // the number padded to six digits. The 7th sale of "24-25" gets INV24-25-000007,
                // and numbering restarts at 000001 each financial year.
                nextNumber =
                    Convert.ToInt32(
                        seqCmd.ExecuteScalar());

                // ==============================
                // FINAL INVOICE NUMBER
                // ==============================

                string invoiceNo =
                    "INV"
                    + financialYear
                    + "-"
                    + nextNumber.ToString("D6");

                // ==============================
                // UPDATE SALE MASTER
                // ==============================

                SqlCommand updateSaleCmd =

                    new SqlCommand(

@"
UPDATE SaleMaster
SET InvoiceNo = @InvoiceNo
WHERE SaleId = @SaleId
",

                    con,
                    tran);

                // The invoice number depends on the SaleId-independent sequence but is written
                // back by SaleId, so it is set with an update after the header insert rather than
                // in the insert itself.
                updateSaleCmd.Parameters.AddWithValue(
                    "@InvoiceNo",
                    invoiceNo);

                updateSaleCmd.Parameters.AddWithValue(
                    "@SaleId",
                    saleId);

                // The row count is not checked. The header row was inserted moments earlier in the
                // same transaction.
                updateSaleCmd.ExecuteNonQuery();

                // ==============================
                // SALE DETAILS
                // ==============================

                foreach (SaleLineItem item in data.LineItems)
                {
                    // Each line's amounts are worked out here from quantity, price and GST
                    // percent. The totals in the header come from SaleData as given and are not
                    // summed from these lines.
                    decimal qty = item.Quantity;
                    decimal price = item.SalePrice;
                    decimal gstPercent = item.GstPercent;

                    bool priceIncludesGst =
                        item.PriceIncludesGST;

                    decimal basicAmount;
                    decimal gstAmount;
                    decimal totalAmount;

                    // When the price includes GST, qty 2 at 118 with 18% gives total 236, basic
                    // 236 / 1.18 = 200 and GST 36. None of these values is rounded before storing.
                    if (priceIncludesGst)
                    {
                        totalAmount =
                            qty * price;

                        basicAmount =

                            totalAmount /
                            (1 +
                             (gstPercent / 100));

                        gstAmount =
                            totalAmount -
                            basicAmount;
                    }
                    else
                    {
                        // When the price excludes GST, qty 2 at 100 with 18% gives basic 200, GST
                        // 200 * 18 / 100 = 36 and total 236.
                        basicAmount =
                            qty * price;

                        gstAmount =

                            (
                                basicAmount *
                                gstPercent
                            ) / 100;

                        totalAmount =
                            basicAmount +
                            gstAmount;
                    }

                    SqlCommand detailCmd =
                        new SqlCommand(
@"
INSERT INTO SaleDetails
(
    SaleId,
    ProductId,
    Quantity,
    SalePrice,
    BasicAmount,
    GSTPercent,
    GSTAmount,
    TotalAmount
)
VALUES
(
    @SaleId,
    @ProductId,
    @Quantity,
    @SalePrice,
    @BasicAmount,
    @GSTPercent,
    @GSTAmount,
    @TotalAmount
);

SELECT CAST(SCOPE_IDENTITY() AS INT);
",
                            con,
                            tran);

                    detailCmd.Parameters.AddWithValue("@SaleId", saleId);

                    detailCmd.Parameters.AddWithValue(
                        "@ProductId",
                        item.ProductId);

                    detailCmd.Parameters.AddWithValue(
                        "@Quantity",
                        qty);

                    detailCmd.Parameters.AddWithValue(
                        "@SalePrice",
                        price);

                    detailCmd.Parameters.AddWithValue(
                        "@BasicAmount",
                        basicAmount);

                    detailCmd.Parameters.AddWithValue(
                        "@GSTPercent",
                        gstPercent);

                    detailCmd.Parameters.AddWithValue(
                        "@GSTAmount",
                        gstAmount);

                    detailCmd.Parameters.AddWithValue(
                        "@TotalAmount",
                        totalAmount);

                    // The new SaleDetailId is kept so the serials sold on this line can be linked
                    // to it below.
                    int saleDetailId =
                        Convert.ToInt32(
                            detailCmd.ExecuteScalar());
                    // ==========================================
                    // STOCK REDUCTION
                    // ==========================================

                    SqlCommand stockCmd =
                        new SqlCommand(
                        @"
UPDATE Products
SET CurrentStock = CurrentStock - @Qty
WHERE ProductId = @ProductId
  AND CurrentStock >= @Qty",
                            con,
                            tran);

                    // The WHERE clause checks and deducts in one statement. Stock cannot go below
                    // zero through this path, and no separate read is needed.
                    stockCmd.Parameters.AddWithValue(
                        "@Qty",
                        qty);

                    stockCmd.Parameters.AddWithValue(
                        "@ProductId",
                        item.ProductId);

                    int rowsAffected =
                        stockCmd.ExecuteNonQuery();

                    // Zero rows means either too little stock or no product with this id. Both
                    // cases get the same message, and the throw lands in the catch, which rolls
                    // back the whole sale.
                    if (rowsAffected == 0)
                    {
                        throw new Exception(
                            $"Insufficient stock for Product Id {item.ProductId}.\n\nQuantity required: {qty:0.##}");
                    }


                    // ==========================================
                    // ELECTRONICS — SERIAL MARK AS SOLD
                    // Only when serials were selected for the line.
                    // ==========================================
                    if (ShopVertical.Current == "Electronics" && item.SerialIds != null && item.SerialIds.Count > 0)
                    {
                        // Only runs when ShopVertical.Current equals "Electronics" exactly and the
                        // line carries at least one serial id. The number of serials is not
                        // compared with the quantity here.
                        foreach (int serialId in item.SerialIds)
                        {
                            // The Status = 'Available' condition makes each serial sellable only
                            // once. A serial that is already sold, or an unknown id, updates no
                            // row.
                            SqlCommand serialCmd = new SqlCommand(
                                @"
UPDATE ProductSerials
SET Status = 'Sold',
    SaleDetailId = @SaleDetailId
WHERE SerialId = @SerialId
  AND Status = 'Available'",
                                con,
                                tran);

                            // Linking the serial to the SaleDetailId lets UpdateSale find and free
                            // it when this line is removed.
                            serialCmd.Parameters.AddWithValue("@SaleDetailId", saleDetailId);
                            serialCmd.Parameters.AddWithValue("@SerialId", serialId);
                            // Throwing here aborts the whole sale, including the stock already
                            // deducted for earlier lines.
                            if (serialCmd.ExecuteNonQuery() == 0)
                                throw new Exception($"Serial Id {serialId} is no longer available: it has been sold.");
                        }
                    }
                }

                // ==========================================
                // SALE-TIME PAYMENT
                // Posts the amount paid at the counter as a settlement
                // (CustomerPayments + CustomerPaymentAllocations).
                // Walking customers get no settlement row.
                // ==========================================

                SaveSaleTimePayment(
                    con,
                    tran,
                    data.CustomerId,
                    data.PaidAmount,
                    saleId,
                    data.PaymentMode,
                    data.SaleDate,
                    "Sale-time payment");

                // Committing after the payment step means the payment rows and the sale succeed or
                // fail together.
                tran.Commit();

                return new SaleSaveResult
                {
                    SaleId = saleId,
                    InvoiceNo = invoiceNo
                };
            }
            catch
            {
                // The catch has no exception variable and rethrows with throw, so the caller sees
                // the original exception and stack trace after the rollback.
                tran.Rollback();

                throw;
            }
        }

        /// <summary>
        /// Records a counter payment against one sale as a CustomerPayments row plus one
        /// CustomerPaymentAllocations row for the full amount. It writes nothing for Walking
        /// customers or for amounts of zero or less. UpdateSale's later-settlement check tells
        /// these rows apart by the notes text, so the notes strings passed in must match the ones
        /// that check excludes.
        /// </summary>
        public static void SaveSaleTimePayment(
            SqlConnection con,
            SqlTransaction tran,
            int customerId,
            decimal paidAmount,
            int saleId,
            string paymentMode,
            DateTime paymentDate,
            string notes)
        {
            // Stays empty when the customer id is unknown or CustomerType is NULL, and then the
            // payment is still recorded.
            string customerType = "";

            string customerQuery = @"
SELECT CustomerType
FROM Customers
WHERE CustomerId = @CustomerId";

            using (
                SqlCommand customerCmd =
                    new SqlCommand(
                        customerQuery,
                        con,
                        tran))
            {
                customerCmd.Parameters.AddWithValue(
                    "@CustomerId",
                    customerId);

                object customerResult =
                    customerCmd.ExecuteScalar();

                if (
                    customerResult != null &&
                    customerResult != DBNull.Value)
                {
                    customerType =
                        customerResult.ToString();
                }
            }

            // The comparison is exact and case-sensitive on "Walking". Any other type, including
            // empty, goes on to the amount check.
            if (customerType == "Walking")
                return;
                // A zero or negative amount returns before any row is written, so SaveSale with
                // nothing paid creates no payment rows.
                if (paidAmount <= 0)
        return;

            // CustomerPayments.PaymentId is INT; SCOPE_IDENTITY() is decimal.
            // Cast to int in SQL and read via Convert.ToInt32.
            string paymentQuery = @"
INSERT INTO CustomerPayments
(
    CustomerId,
    PaymentDate,
    Amount,
    PaymentMode,
    ReferenceNo,
    Notes
)
VALUES
(
    @CustomerId,
    @PaymentDate,
    @Amount,
    @PaymentMode,
    @ReferenceNo,
    @Notes
);

SELECT CAST(SCOPE_IDENTITY() AS INT);";

            // Set from the new CustomerPayments identity and used as the allocation's foreign key,
            // so the payment insert must run before the allocation insert.
            int paymentId;

            using (SqlCommand paymentCmd =
                new SqlCommand(
                    paymentQuery,
                    con,
                    tran))
            {
                paymentCmd.Parameters.AddWithValue(
                    "@CustomerId",
                    customerId);

                paymentCmd.Parameters.AddWithValue(
                    "@PaymentDate",
                    paymentDate);

                paymentCmd.Parameters.AddWithValue(
                    "@Amount",
                    paidAmount);

                paymentCmd.Parameters.AddWithValue(
                    "@PaymentMode",
                    paymentMode);

                // ReferenceNo is always stored as NULL from this path.
                paymentCmd.Parameters.AddWithValue(
                    "@ReferenceNo",
                    DBNull.Value);

                paymentCmd.Parameters.AddWithValue(
                    "@Notes",
                    notes);

                paymentId =
                    Convert.ToInt32(
                        paymentCmd.ExecuteScalar());
            }

            // A single allocation ties the whole paidAmount to this one sale. No amount is split
            // across other sales here.
            string allocationQuery = @"
INSERT INTO CustomerPaymentAllocations
(
    PaymentId,
    SaleId,
    Amount
)
VALUES
(
    @PaymentId,
    @SaleId,
    @Amount
);";

            using (SqlCommand allocationCmd =
                new SqlCommand(
                    allocationQuery,
                    con,
                    tran))
            {
                allocationCmd.Parameters.AddWithValue(
                    "@PaymentId",
                    paymentId);

                allocationCmd.Parameters.AddWithValue(
                    "@SaleId",
                    saleId);

                allocationCmd.Parameters.AddWithValue(
                    "@Amount",
                    paidAmount);

                // Neither insert's row count is checked. A failure surfaces as an exception, and
                // the caller's transaction handles it.
                allocationCmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Reads a saved line's quantity on a fresh connection and outside any transaction. It
        /// returns 0 when the line is not found, the column is NULL, or an error occurs, and errors
        /// are also shown in a message box.
        /// </summary>
        public static decimal GetOldSaleQuantity(
            int saleDetailId)
        {
            decimal oldQty = 0;

            using (SqlConnection con =
                new SqlConnection(
                    ConnectionHelper.GetConnectionString()))
            {
                try
                {
                    con.Open();

                    string query = @"
                SELECT Quantity
                FROM SaleDetails
                WHERE SaleDetailId = @SaleDetailId";

                    using (
                        SqlCommand cmd =
                            new SqlCommand(
                                query,
                                con))
                    {
                        cmd.Parameters.AddWithValue(
                            "@SaleDetailId",
                            saleDetailId);

                        object result =
                            cmd.ExecuteScalar();

                        if (
                            result != null &&
                            result != DBNull.Value)
                        {
                            oldQty =
                                Convert.ToDecimal(
                                    result);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            return oldQty;
        }
        /// <summary>
        /// Applies an edited quantity and price to an existing sale line inside the caller's
        /// transaction. It adjusts stock by the difference between the new and stored quantity,
        /// then recomputes and rewrites the line's amounts.
        /// </summary>
        public static void UpdateExistingSaleDetails(SqlConnection con, SqlTransaction tran, SaleLineItem item, int saleId)
        {
            int saleDetailId = item.SaleDetailId;
            int productId = item.ProductId;
            decimal newQty = item.Quantity;

            decimal salePrice = item.SalePrice;
            decimal gstPercent = item.GstPercent;
            bool priceIncludesGst = item.PriceIncludesGST;

            // ===============================================

            // 1) GET OLD QTY

            // ===============================================

            decimal oldQty = 0;

            // Matching on SaleId as well as SaleDetailId stops a line id from another sale from
            // being read.
            using (SqlCommand qtyCmd = new SqlCommand(@"
SELECT Quantity
FROM SaleDetails
WHERE SaleDetailId = @SaleDetailId
  AND SaleId = @SaleId", con, tran))
            {
                qtyCmd.Parameters.AddWithValue("@SaleDetailId", saleDetailId);
                qtyCmd.Parameters.AddWithValue("@SaleId", saleId);

                object result = qtyCmd.ExecuteScalar();

                // If no row matches, oldQty stays 0. The whole new quantity is then treated as
                // extra stock to deduct, and the final update below changes no row.
                if (result != null && result != DBNull.Value)
                {
                    oldQty = Convert.ToDecimal(result);
                }
            }

            // With an old quantity of 5 and a new one of 8 the difference is 3, which is deducted
            // from stock. With 5 and 2 it is -3, and 3 is put back. Equal quantities leave stock
            // alone.
            decimal qtyDifference = newQty - oldQty;

            // ===============================================

            // 2) STOCK ADJUSTMENT

            // ===============================================

            if (qtyDifference > 0)
            {
                using SqlCommand increaseCmd = new SqlCommand(@"
UPDATE Products
SET CurrentStock = CurrentStock - @Quantity
WHERE ProductId = @ProductId
  AND CurrentStock >= @Quantity", con, tran);

                increaseCmd.Parameters.AddWithValue("@Quantity", qtyDifference);
                increaseCmd.Parameters.AddWithValue("@ProductId", productId);

                // Same guarded deduction as SaveSale: a short stock or an unknown product updates
                // no row.
                int rows = increaseCmd.ExecuteNonQuery();

                if (rows == 0)
                {
                    // The caller, UpdateSale, catches this, rolls back and rethrows, so every
                    // earlier change in the edit is undone.
                    throw new Exception(
                        $"Insufficient stock for Product: {productId}\n\nAdditional Quantity Required: {qtyDifference:0.##}");
                }
            }

            else if (qtyDifference < 0)
            {
                // Putting stock back has no guard and no row-count check, so an unknown product id
                // changes nothing without an error.
                decimal restoreQty = Math.Abs(qtyDifference);

                using SqlCommand restoreCmd = new SqlCommand(@"
UPDATE Products
SET CurrentStock = CurrentStock + @Quantity
WHERE ProductId = @ProductId", con, tran);

                restoreCmd.Parameters.AddWithValue("@Quantity", restoreQty);
                restoreCmd.Parameters.AddWithValue("@ProductId", productId);

                restoreCmd.ExecuteNonQuery();
            }

            // ===============================================

            // 3) RECALCULATE VALUES

            // ===============================================

            decimal basicAmount;
            decimal gstAmount;
            decimal totalAmount;

            // The same GST split as SaveSale, applied to the new quantity. With price included, 3
            // at 59 with 18% gives total 177, basic 150 and GST 27.
            if (priceIncludesGst)
            {
                totalAmount = newQty * salePrice;

                basicAmount =
                    totalAmount /
                    (1 + (gstPercent / 100));

                gstAmount =
                    totalAmount - basicAmount;
            }
            else
            {
                basicAmount =
                    newQty * salePrice;

                gstAmount =
                    (basicAmount *
                     gstPercent) / 100;

                totalAmount =
                    basicAmount +
                    gstAmount;
            }

            // ===============================================

            // 4) UPDATE USING ID ONLY

            // ===============================================

            using SqlCommand detailCmd = new SqlCommand(@"
UPDATE SaleDetails
SET
    Quantity = @Quantity,
    SalePrice = @SalePrice,
    BasicAmount = @BasicAmount,
    GSTPercent = @GSTPercent,
    GSTAmount = @GSTAmount,
    TotalAmount = @TotalAmount
WHERE SaleDetailId = @SaleDetailId
  AND SaleId = @SaleId", con, tran);

            detailCmd.Parameters.AddWithValue("@SaleDetailId", saleDetailId);
            detailCmd.Parameters.AddWithValue("@SaleId", saleId);
            detailCmd.Parameters.AddWithValue("@Quantity", newQty);
            detailCmd.Parameters.AddWithValue("@SalePrice", salePrice);
            detailCmd.Parameters.AddWithValue("@BasicAmount", basicAmount);
            detailCmd.Parameters.AddWithValue("@GSTPercent", gstPercent);
            detailCmd.Parameters.AddWithValue("@GSTAmount", gstAmount);
            detailCmd.Parameters.AddWithValue("@TotalAmount", totalAmount);

            // Serials linked to this line are not touched here, whatever the change in quantity.
            detailCmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Edits a saved sale in one transaction. Blocking checks that need no change run first,
        /// then line removals, updates and inserts, then checks that depend on the new totals, then
        /// the extra payment and the header update. A blocked edit rolls back, returns with Outcome
        /// set to the reason and does not throw. Errors roll back and are rethrown.
        /// </summary>
        public static UpdateSaleResult UpdateSale(UpdateSaleData data)
        {
            // OldPaidAmount is filled in before any check, so the caller can read it on every
            // outcome, including blocked ones.
            UpdateSaleResult result = new UpdateSaleResult();

            using SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString());
            con.Open();

            using SqlTransaction tran = con.BeginTransaction();

            try
            {
                // ===============================================
                // GET OLD PAID AMOUNT
                // ===============================================

                decimal oldPaidAmount = 0;

                // Read with the paid amount but not used in the checks below.
                decimal oldBalanceAmount = 0;

                bool laterPaymentExists = false;

                string oldPaymentQuery = @"
SELECT
    ISNULL(PaidAmount, 0),
    ISNULL(BalanceAmount, 0)
FROM SaleMaster
WHERE SaleId = @SaleId";

                // The reader is scoped to this using block, so it is closed before the next
                // command runs. On one connection, another command cannot run while a reader is
                // open unless multiple active result sets are enabled.
                using (SqlCommand cmd = new SqlCommand(oldPaymentQuery, con, tran))
                {
                    cmd.Parameters.AddWithValue("@SaleId", data.SaleId);

                    using SqlDataReader rdr = cmd.ExecuteReader();

                    // An unknown SaleId leaves both old amounts at 0.
                    if (rdr.Read())
                    {
                        oldPaidAmount = Convert.ToDecimal(rdr.GetValue(0));
                        oldBalanceAmount = Convert.ToDecimal(rdr.GetValue(1));
                    }
                }

                result.OldPaidAmount = oldPaidAmount;

                // ===============================================
                // BLOCK EDIT WHEN LATER SETTLEMENT EXISTS
                // ===============================================

                string allocationCheckQuery = @"
SELECT COUNT(*)
FROM CustomerPaymentAllocations cpa
INNER JOIN CustomerPayments cp
    ON cp.PaymentId = cpa.PaymentId
WHERE cpa.SaleId = @SaleId
AND ISNULL(cp.Notes, '') NOT IN ('Sale-time payment', 'Additional payment during sale edit')";

                // Counts allocations for this sale whose payment notes are not one of the two
                // strings that SaveSale and UpdateSale pass to SaveSaleTimePayment. Any such
                // payment counts as a later settlement, and NULL notes also count because ISNULL
                // maps them to an empty string.
                using (SqlCommand cmd = new SqlCommand(allocationCheckQuery, con, tran))
                {
                    cmd.Parameters.AddWithValue("@SaleId", data.SaleId);

                    int allocationCount =
                        Convert.ToInt32(cmd.ExecuteScalar());

                    laterPaymentExists =
                        allocationCount > 0;
                }

                // This check runs before any write, so the rollback here discards nothing but the
                // open transaction.
                if (laterPaymentExists)
                {
                    tran.Rollback();

                    result.Outcome =
                        UpdateSaleOutcome.LaterPaymentExists;

                    return result;
                }

                // ===============================================
                // REMOVE OLD SALE ITEMS
                // ===============================================

                foreach (int oldDetailId in data.OriginalSaleDetailIds)
                {
                    // A stored line that no longer appears among data.LineItems, matched by
                    // SaleDetailId, is treated as removed by the user.
                    bool stillExists = false;

                    foreach (SaleLineItem item in data.LineItems)
                    {
                        if (item.SaleDetailId == oldDetailId)
                        {
                            stillExists = true;
                            break;
                        }
                    }

                    // A removed line gives back its full stored quantity to stock, frees its
                    // serials, and is deleted.
                    if (!stillExists)
                    {
                        int productId = 0;

                        decimal qty = 0;

                        string getQuery = @"
SELECT ProductId, Quantity
FROM SaleDetails
WHERE SaleDetailId = @SaleDetailId
  AND SaleId = @SaleId";

                        using (SqlCommand getCmd = new SqlCommand(getQuery, con, tran))
                        {
                            getCmd.Parameters.AddWithValue("@SaleDetailId", oldDetailId);
                            getCmd.Parameters.AddWithValue("@SaleId", data.SaleId);

                            using SqlDataReader rdr = getCmd.ExecuteReader();

                            // A line id not found under this SaleId is skipped. continue leaves
                            // the using block, so the reader is disposed before the next
                            // iteration.
                            if (!rdr.Read())
                            {
                                continue;
                            }

                            productId =
                                Convert.ToInt32(rdr["ProductId"]);

                            qty =
                                Convert.ToDecimal(rdr["Quantity"]);
                        }

                        // Runs after the reader's block has closed, which the single connection
                        // needs. The stock is restored with no guard and no row-count check.
                        string stockQuery = @"
UPDATE Products
SET CurrentStock = CurrentStock + @Quantity
WHERE ProductId = @ProductId";

                        using (SqlCommand restoreCmd = new SqlCommand(stockQuery, con, tran))
                        {
                            restoreCmd.Parameters.AddWithValue("@Quantity", qty);
                            restoreCmd.Parameters.AddWithValue("@ProductId", productId);

                            restoreCmd.ExecuteNonQuery();
                        }

                        // Its serials are back in stock too.
                        string deleteQuery = @"
UPDATE ProductSerials
SET Status = 'Available',
    SaleDetailId = NULL
WHERE SaleDetailId = @SaleDetailId;

DELETE FROM SaleDetails
WHERE SaleDetailId = @SaleDetailId
  AND SaleId = @SaleId";

                        // The batch frees the serials before deleting the line they point to.
                        // Serials are matched by SaleDetailId alone.
                        using (SqlCommand deleteCmd = new SqlCommand(deleteQuery, con, tran))
                        {
                            deleteCmd.Parameters.AddWithValue("@SaleDetailId", oldDetailId);
                            deleteCmd.Parameters.AddWithValue("@SaleId", data.SaleId);

                            deleteCmd.ExecuteNonQuery();
                        }
                    }
                }

                // ===============================================
                // UPDATE EXISTING SALE ITEMS FIRST
                // ===============================================

                foreach (SaleLineItem item in data.LineItems)
                {
                    // Existing lines are updated before new ones are inserted. Stock freed by
                    // removed or reduced lines is then available to the new lines' stock checks.
                    if (item.SaleDetailId > 0)
                    {
                        UpdateExistingSaleDetails(
                            con,
                            tran,
                            item,
                            data.SaleId);
                    }
                }


                // ===============================================
                // INSERT NEW SALE ITEMS
                // ===============================================

                foreach (SaleLineItem item in data.LineItems)
                {
                    // Lines without a positive SaleDetailId are new. The ones skipped here were
                    // handled by the loop above.
                    if (item.SaleDetailId > 0)
                    {
                        continue;
                    }

                    // The same amount calculation as SaveSale. With price excluded, 4 at 50 with
                    // 5% gives basic 200, GST 10 and total 210.
                    decimal qty = item.Quantity;
                    decimal price = item.SalePrice;
                    decimal gstPercent = item.GstPercent;
                    bool priceIncludesGst = item.PriceIncludesGST;

                    decimal basicAmount;
                    decimal gstAmount;
                    decimal totalAmount;

                    if (priceIncludesGst)
                    {
                        totalAmount = qty * price;

                        basicAmount =
                            totalAmount /
                            (1 + (gstPercent / 100));

                        gstAmount =
                            totalAmount - basicAmount;
                    }
                    else
                    {
                        basicAmount = qty * price;

                        gstAmount =
                            (basicAmount * gstPercent) / 100;

                        totalAmount =
                            basicAmount + gstAmount;
                    }

                    // ==========================================

                    // STOCK REDUCTION

                    // ==========================================

                    string stockSql = @"
UPDATE Products
SET CurrentStock = CurrentStock - @Quantity
WHERE ProductId = @ProductId
  AND CurrentStock >= @Quantity";

                    // Unlike SaveSale, stock is deducted before the line is inserted. The failure
                    // message here also leaves out the quantity.
                    using (SqlCommand stockCmd = new SqlCommand(stockSql, con, tran))
                    {
                        stockCmd.Parameters.AddWithValue("@ProductId", item.ProductId);
                        stockCmd.Parameters.AddWithValue("@Quantity", qty);

                        int rowsAffected = stockCmd.ExecuteNonQuery();

                        if (rowsAffected == 0)
                        {
                            throw new Exception("Insufficient stock for Product: " + item.ProductId);
                        }
                    }

                    // ==========================================

                    // INSERT DETAIL

                    // ==========================================

                    string detailSql = @"
INSERT INTO SaleDetails
(
    SaleId,
    ProductId,
    Quantity,
    SalePrice,
    BasicAmount,
    GSTPercent,
    GSTAmount,
    TotalAmount
)
VALUES
(
    @SaleId,
    @ProductId,
    @Quantity,
    @SalePrice,
    @BasicAmount,
    @GSTPercent,
    @GSTAmount,
    @TotalAmount
);

SELECT CAST(SCOPE_IDENTITY() AS INT);";

                    // Taken from SCOPE_IDENTITY of the insert so the new line's serials can be
                    // linked to it.
                    int saleDetailId;

                    using (SqlCommand detailCmd = new SqlCommand(detailSql, con, tran))
                    {
                        detailCmd.Parameters.AddWithValue("@SaleId", data.SaleId);
                        detailCmd.Parameters.AddWithValue("@ProductId", item.ProductId);
                        detailCmd.Parameters.AddWithValue("@Quantity", qty);
                        detailCmd.Parameters.AddWithValue("@SalePrice", price);
                        detailCmd.Parameters.AddWithValue("@BasicAmount", basicAmount);
                        detailCmd.Parameters.AddWithValue("@GSTPercent", gstPercent);
                        detailCmd.Parameters.AddWithValue("@GSTAmount", gstAmount);
                        detailCmd.Parameters.AddWithValue("@TotalAmount", totalAmount);
                        saleDetailId = Convert.ToInt32(detailCmd.ExecuteScalar());
                    }

                    // Electronics: the serials picked for the new line are sold, as in SaveSale.
                    if (ShopVertical.Current == "Electronics" && item.SerialIds != null && item.SerialIds.Count > 0)
                    {
                        // Marks serials as sold with the same Available guard as SaveSale. A
                        // serial that is already sold throws, and the whole edit is rolled back.
                        foreach (int serialId in item.SerialIds)
                        {
                            using (SqlCommand serialCmd = new SqlCommand(@"
UPDATE ProductSerials
SET Status = 'Sold',
    SaleDetailId = @SaleDetailId
WHERE SerialId = @SerialId
  AND Status = 'Available'", con, tran))
                            {
                                serialCmd.Parameters.AddWithValue("@SaleDetailId", saleDetailId);
                                serialCmd.Parameters.AddWithValue("@SerialId", serialId);
                                if (serialCmd.ExecuteNonQuery() == 0)
                                    throw new Exception($"Serial Id {serialId} is no longer available: it has been sold.");
                            }
                        }
                    }
                }

                // ===============================================
                // CALCULATE NEW BALANCE
                // ===============================================

                decimal newNetAmount =
                    Math.Round(
                        data.NetAmount,
                        0,
                        MidpointRounding.AwayFromZero);

                // The balance uses the net amount rounded to a whole number, with halves rounded
                // up: a net of 1234.5 with 1000 paid gives 1235 - 1000 = 235. The header update
                // below still stores data.NetAmount unrounded.
                decimal newBalanceAmount =
                    newNetAmount - data.PaidAmount;

                // Overpayment is not carried as a negative balance. Paying 1300 against 1235
                // stores a balance of 0.
                if (newBalanceAmount < 0)
                    newBalanceAmount = 0;

                // ===============================================
                // WALKING CUSTOMER CHECK
                // ===============================================

                string customerType = "";

                string customerTypeQuery = @"
SELECT CustomerType
FROM Customers
WHERE CustomerId = @CustomerId";

                using (SqlCommand customerCmd =
                    new SqlCommand(customerTypeQuery, con, tran))
                {
                    customerCmd.Parameters.AddWithValue(
                        "@CustomerId",
                        data.CustomerId);

                    object customerTypeResult =
                        customerCmd.ExecuteScalar();

                    if (
                        customerTypeResult != null &&
                        customerTypeResult != DBNull.Value)
                    {
                        customerType =
                            customerTypeResult.ToString();
                    }
                }

                // A Walking customer may not be left owing money. This check runs after the line
                // changes, so the rollback also undoes those stock and serial changes.
                if (
                    customerType == "Walking" &&
                    newBalanceAmount > 0)
                {
                    tran.Rollback();

                    result.Outcome =
                        UpdateSaleOutcome.WalkingCustomerBalance;

                    return result;
                }

                // ===============================================
                // BLOCK POST-SETTLEMENT REDUCTION
                // ===============================================

                if (data.PaidAmount < oldPaidAmount)
                {
                    // A lower paid amount than before is refused rather than reversing any payment
                    // rows. An equal amount passes and records no new payment.
                    tran.Rollback();

                    result.Outcome =
                        UpdateSaleOutcome.PaidAmountReduced;

                    return result;
                }

                // Only the increase is posted as a new payment. With 500 paid before and 800 now,
                // one payment of 300 is recorded.
                decimal additionalPaidAmount =
                    data.PaidAmount - oldPaidAmount;

                // ===============================================
                // CREDIT LIMIT VALIDATION
                // Check if the customer has exceeded their credit limit
                // ===============================================

                decimal existingOutstanding = 0;

                // Sums the positive balances of the customer's other sales. This sale is left out
                // so its old balance is not counted next to newBalanceAmount.
                string outstandingQuery = @"
SELECT ISNULL(SUM(BalanceAmount), 0)
FROM SaleMaster
WHERE CustomerId = @CustomerId
AND SaleId <> @SaleId
AND BalanceAmount > 0";

                using (SqlCommand osCmd = new SqlCommand(outstandingQuery, con, tran))
                {
                    osCmd.Parameters.AddWithValue("@CustomerId", data.CustomerId);
                    osCmd.Parameters.AddWithValue("@SaleId", data.SaleId);

                    existingOutstanding =
                        Convert.ToDecimal(osCmd.ExecuteScalar());
                }

                // A NULL or unknown limit stays 0, and 0 turns the credit check off.
                decimal creditLimit = 0;

                string creditLimitQuery = @"
SELECT ISNULL(CreditLimit, 0)
FROM Customers
WHERE CustomerId = @CustomerId";

                using (SqlCommand cmd = new SqlCommand(creditLimitQuery, con, tran))
                {
                    cmd.Parameters.AddWithValue("@CustomerId", data.CustomerId);

                    object creditResult = cmd.ExecuteScalar();

                    if (creditResult != null && creditResult != DBNull.Value)
                    {
                        creditLimit = Convert.ToDecimal(creditResult);
                    }
                }

                // Only validate if customer has a credit limit set and there's new debt being created
                if (creditLimit > 0 && newBalanceAmount > 0)
                {
                    // The check is skipped when the sale is fully paid, so an edit that leaves no
                    // balance is never blocked by the limit.
                    decimal projectedOutstanding = existingOutstanding + newBalanceAmount;
                    // With a limit of 10000, 9000 already owed and a new balance of 1500, the
                    // projected total is 10500, which is over the limit. The available credit
                    // reported is 1000.
                    if (projectedOutstanding > creditLimit)
                    {
                        // If existing debt already exceeds the limit, the difference would be
                        // negative, and the clamp reports 0 instead.
                        decimal availableCredit = creditLimit - existingOutstanding;
                        // Clamp to non-negative
                        if (availableCredit < 0)
                            availableCredit = 0;

                        // Like the other blocked outcomes, this returns the figures in result and
                        // discards every change made so far in the edit.
                        tran.Rollback();

                        result.Outcome = UpdateSaleOutcome.CreditLimitExceeded;
                        result.CreditLimit = creditLimit;
                        result.CurrentOutstanding = existingOutstanding;
                        result.AvailableCredit = availableCredit;
                        result.NewCredit = newBalanceAmount;
                        result.NewOutstanding = projectedOutstanding;

                        return result;
                    }
                }

                // ===============================================
                // RECORD ADDITIONAL SALE-TIME PAYMENT
                // ===============================================

                if (additionalPaidAmount > 0)
                {
                    // The note text is one of the two that the later-settlement check excludes.
                    // With it, a payment added during an edit does not block the next edit of this
                    // sale.
                    SaveSaleTimePayment(
                        con,
                        tran,
                        data.CustomerId,
                        additionalPaidAmount,
                        data.SaleId,
                        data.PaymentMode,
                        data.SaleDate,
                        "Additional payment during sale edit");
                }
                // ===============================================
                // UPDATE MASTER
                // ===============================================

                string updateMasterSql = @"
UPDATE SaleMaster
SET
    CustomerId = @CustomerId,
    SaleDate = @SaleDate,
    BasicAmount = @BasicAmount,
    GSTAmount = @GSTAmount,
    TotalAmount = @TotalAmount,
    ExtraCharges = @ExtraCharges,
    Discount = @Discount,
    NetAmount = @NetAmount,
    PaymentMode = @PaymentMode,
    PaidAmount = @PaidAmount,
    BalanceAmount = @BalanceAmount
WHERE SaleId = @SaleId";

                // InvoiceNo and Remark are not in the SET list, so an edit keeps the invoice
                // number from SaveSale and the saved remark. BalanceAmount is the value computed
                // here, not one supplied by the caller.
                using (SqlCommand cmd = new SqlCommand(updateMasterSql, con, tran))
                {
                    cmd.Parameters.AddWithValue("@SaleId", data.SaleId);
                    cmd.Parameters.AddWithValue("@CustomerId", data.CustomerId);
                    cmd.Parameters.AddWithValue("@SaleDate", data.SaleDate);
                    cmd.Parameters.AddWithValue("@BasicAmount", data.BasicAmount);
                    cmd.Parameters.AddWithValue("@GSTAmount", data.GstAmount);
                    cmd.Parameters.AddWithValue("@TotalAmount", data.TotalAmount);
                    cmd.Parameters.AddWithValue("@NetAmount", data.NetAmount);
                    cmd.Parameters.AddWithValue("@ExtraCharges", data.ExtraCharges);
                    cmd.Parameters.AddWithValue("@Discount", data.Discount);
                    cmd.Parameters.AddWithValue("@PaymentMode", data.PaymentMode);
                    cmd.Parameters.AddWithValue("@PaidAmount", data.PaidAmount);
                    cmd.Parameters.AddWithValue("@BalanceAmount", newBalanceAmount);
                    cmd.ExecuteNonQuery();
                }

                // Outcome is set to Success only after the commit succeeds. If the commit throws,
                // the catch below runs instead.
                tran.Commit();
                result.Outcome = UpdateSaleOutcome.Success;
                return result;
            }
            catch
            {
                try
                {
                    // Rollback is inside its own try so that an error from it cannot hide the
                    // original exception, which is rethrown next.
                    tran.Rollback();
                }
                catch
                {
                    // Transaction may already be rolled back if connection failure
                }
                throw;
            }
        }
    }
}
