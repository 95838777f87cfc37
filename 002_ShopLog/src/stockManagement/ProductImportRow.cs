/*
 * Holds one product record for InsertProduct. CategoryId, BrandId and UnitId are object so they
 * can hold an ID or DBNull.Value from the GetOrCreate methods. Prices, GST and stock are decimal,
 * so fractional stock quantities such as 2.5 fit.
 */
namespace stockManagement
{
    public class ProductImportRow
    {
        public string ProductCode { get; set; }

        public string ProductName { get; set; }

        public object CategoryId { get; set; }

        public object BrandId { get; set; }

        public object UnitId { get; set; }

        public string HsnCode { get; set; }

        public decimal Gst { get; set; }

        public decimal PurchasePrice { get; set; }

        public decimal RetailPrice { get; set; }

        public decimal WholesalePrice { get; set; }

        public decimal Mrp { get; set; }

        public bool PriceIncludesGST { get; set; }

        public decimal CurrentStock { get; set; }

        public decimal MinimumStock { get; set; }

        public string Barcode { get; set; }

        public string Description { get; set; }

        public bool IsActive { get; set; }
    }
}
