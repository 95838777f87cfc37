/*
 * Declares three tables with fixed names, columns and types. ShopDetailsData is all strings except
 * an int ShopId. SaleMasterData has decimal amounts, with invoice number, date, customer and
 * payment mode moved to the front. SaleDetailsData has decimal line values with ProductName first.
 * AddTable creates a table whose named columns all share one type, and the constructor then
 * retypes or inserts the exceptions.
 */
using System;
using System.Data;

namespace stockManagement
{
    /// <summary>
    /// Design-time schema of the A4 invoice report (PrintTemplates/SaleInvoiceA4.rdlc): the tables
    /// SalePreviewForm binds by name. At run time the preview binds plain DataTables with the same columns.
    /// </summary>
    public class SaleInvoiceDataSet : DataSet
    {
        public SaleInvoiceDataSet()
        {
            DataSetName = "SaleInvoiceDataSet";
            // Every column starts as a string; ShopId is then retyped to int while the table is
            // still empty.
            AddTable("ShopDetailsData", typeof(string), "ShopId", "ShopName", "ShopAddress", "Mobile1", "Mobile2", "Email", "GSTIN",
                "InvoiceHeader", "InvoiceFooter", "PaymentDetails", "BillPrinterName", "BillPrintFormat").Columns["ShopId"].DataType = typeof(int);
            DataTable master = AddTable("SaleMasterData", typeof(decimal), "BasicAmount", "GSTAmount", "TotalAmount", "NetAmount",
                "ExtraCharges", "Discount", "PaidAmount", "BalanceAmount");
            // SetOrdinal moves each added column to the given position. The final order is
            // InvoiceNo, SaleDate, CustomerName and PaymentMode, followed by the eight decimal
            // amounts.
            master.Columns.Add("InvoiceNo", typeof(string)).SetOrdinal(0);
            master.Columns.Add("SaleDate", typeof(DateTime)).SetOrdinal(1);
            master.Columns.Add("CustomerName", typeof(string)).SetOrdinal(2);
            master.Columns.Add("PaymentMode", typeof(string)).SetOrdinal(3);
            AddTable("SaleDetailsData", typeof(decimal), "Quantity", "MRP", "SalePrice", "BasicAmount", "GSTPercent", "GSTAmount", "TotalAmount")
                .Columns.Add("ProductName", typeof(string)).SetOrdinal(0);
        }

        /// <summary>
        /// Adds the table to this DataSet and returns it, so callers can add or adjust columns
        /// afterwards.
        /// </summary>
        private DataTable AddTable(string name, Type type, params string[] columns)
        {
            DataTable table = Tables.Add(name);
            foreach (string column in columns)
                table.Columns.Add(column, type);
            return table;
        }
    }
}
