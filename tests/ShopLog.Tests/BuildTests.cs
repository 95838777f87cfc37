/*
 * Tests build an ESC/POS receipt from three in-memory tables (shop, invoice master, sale details),
 * check its bytes and text, and check that CoreConfig.Initialize names every missing mandatory
 * setting in one message.
 */
using System;
using System.Data;
using System.Text;
using Melvalix.Core;
using stockManagement;
using Xunit;

namespace ShopLog.Tests
{
    public class BuildTests
    {
        [Fact]
        public void EscPosReceiptHoldsTheBillAndRoundsThePayableAmount()
        {
            var shop = new DataTable();
            foreach (var c in new[] { "ShopName", "ShopAddress", "InvoiceHeader", "InvoiceFooter", "PaymentDetails", "GSTIN", "Mobile1", "Mobile2" })
                shop.Columns.Add(c);
            shop.Rows.Add("My Shop", "1 Main Road", "", "Thank you", "", "", "", "");
            var master = new DataTable();
            master.Columns.Add("InvoiceNo"); master.Columns.Add("SaleDate", typeof(DateTime)); master.Columns.Add("CustomerName");
            master.Columns.Add("PaymentMode");
            foreach (var c in new[] { "BasicAmount", "GSTAmount", "ExtraCharges", "Discount", "NetAmount", "PaidAmount", "BalanceAmount" })
                master.Columns.Add(c, typeof(decimal));
            // NetAmount 118.50 is to be paid as 119.00, so the receipt should show a round off of
            // 0.50.
            master.Rows.Add("INV26-27-000001", new DateTime(2026, 12, 10), "Walking Customer", "Cash", 100m, 18m, 0m, 0m, 118.50m, 119m, 0m);
            var details = new DataTable();
            details.Columns.Add("ProductName");
            foreach (var c in new[] { "Quantity", "MRP", "SalePrice", "TotalAmount" }) details.Columns.Add(c, typeof(decimal));
            details.Rows.Add("Soap", 2m, 60m, 50m, 100m);
            details.Rows.Add("Phone", 1m, 12345.50m, 12000.75m, 12000.75m);

            byte[] bytes = new SaleEscPosPrint(shop, master, details).BuildReceiptBytes();
            string text = Encoding.ASCII.GetString(bytes);

            // ESC @ (27, 64) is the ESC/POS printer-initialize command, expected before any text.
            Assert.Equal(new byte[] { 27, 64 }, new[] { bytes[0], bytes[1] });
            Assert.Contains("Invoice No: INV26-27-000001", text);
            // Both item rows come to 48 characters: 22 + 26 here and 18 + 30 for Phone. The name
            // column gives up width as the prices grow, and trailing zeros are dropped (12345.50
            // prints as 12345.5).
            Assert.Contains("Soap" + new string(' ', 18) + "   2     60     50     100", text);
            Assert.Contains("Phone" + new string(' ', 13) + "   1 12345.5 12000.75 12000.75", text); // wide prices keep every digit
            // The label (10 characters) and amount (7 characters) are pushed apart to fill the
            // 48-column line, leaving 31 spaces.
            Assert.Contains("Round Off:" + new string(' ', 48 - 10 - 7) + "Rs.0.50", text);
            Assert.Contains("Payable Amt:", text);
            Assert.Contains("Rs.119.00", text);
            // Clone copies only the columns, so the master table has no invoice row. Assert.Throws
            // requires exactly Exception, not a subtype.
            Assert.Throws<Exception>(() => new SaleEscPosPrint(shop, master.Clone(), details).BuildReceiptBytes());
        }

        [Fact]
        public void InitializeNamesEveryMissingMandatorySetting()
        {
            // Only DatabaseName is set, so all six other mandatory settings are expected in the
            // message.
            var ex = Assert.Throws<InvalidOperationException>(() => CoreConfig.Initialize(new CoreSettings { DatabaseName = "ShoplogDB" }));
            Assert.Equal("CoreConfig.Initialize: missing StandaloneConnectionName, MultiPcConnectionName, CredentialFileName, "
                + "PcType, ServerPcName, StorageLocation.", ex.Message);
        }
    }
}
