/*
 * Plain data holder for a product's shop, name, barcode text, barcode image bytes and price.
 */
namespace stockManagement
{
    public class BarcodeItem
    {
        public string ShopName { get; set; }
        public string ProductName { get; set; }
        public string Barcode { get; set; }
        public byte[] BarcodeImage { get; set; }
        public string Price { get; set; }
    }
}
