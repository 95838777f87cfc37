/*
 * Defines plain data carriers for recording and updating sales, with no logic beyond list setup. A
 * sale header holds customer, date, amount, payment and remark fields plus a list of line items.
 * Each line item names a product, quantity, price, GST settings and chosen serial ids. The update
 * variant adds the sale id and a list of original detail ids to most of the same header fields.
 * Two result types return either the new sale's id and invoice number, or an update outcome with
 * related amounts.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace stockManagement
{
    public class SaleData
    {
        public int CustomerId { get; set; }
        public DateTime SaleDate { get; set; }
        public decimal BasicAmount { get; set; }
        public decimal GstAmount { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal ExtraCharges { get; set; }
        public decimal Discount { get; set; }
        public decimal NetAmount { get; set; }
        public string PaymentMode { get; set; }
        public decimal PaidAmount { get; set; }
        public decimal BalanceAmount { get; set; }
        public string Remark { get; set; }
        public List<SaleLineItem> LineItems { get; set; }

        /// <summary>
        /// LineItems starts as an empty list so callers can add items without a null check, though
        /// the public setter can still replace it.
        /// </summary>
        public SaleData()
        {
            LineItems = new List<SaleLineItem>();
        }
    }

    public class SaleLineItem
    {
        public int SaleDetailId { get; set; }
        public int ProductId { get; set; }
        public decimal Quantity { get; set; }
        public decimal SalePrice { get; set; }
        public decimal GstPercent { get; set; }
        public bool PriceIncludesGST { get; set; }
        /// <summary>
        /// No constructor sets this list, so it stays null until a caller assigns one.
        /// </summary>
        public List<int> SerialIds { get; set; }
    }

    public class SaleSaveResult
    {
        public int SaleId { get; set; }
        public string InvoiceNo { get; set; }
    }

    public class UpdateSaleData
    {
        public int SaleId { get; set; }
        public int CustomerId { get; set; }
        public DateTime SaleDate { get; set; }
        public decimal BasicAmount { get; set; }
        public decimal GstAmount { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal ExtraCharges { get; set; }
        public decimal Discount { get; set; }
        public decimal NetAmount { get; set; }
        public string PaymentMode { get; set; }
        public decimal PaidAmount { get; set; }
        public List<SaleLineItem> LineItems { get; set; }
        public List<int> OriginalSaleDetailIds { get; set; }

        /// <summary>
        /// Both lists start empty for the same reason as in SaleData.
        /// </summary>
        public UpdateSaleData()
        {
            LineItems = new List<SaleLineItem>();
            OriginalSaleDetailIds = new List<int>();
        }
    }

    /// <summary>
    /// All six decimal figures default to zero unless the code filling this result sets them.
    /// </summary>
    public class UpdateSaleResult
    {
        public UpdateSaleOutcome Outcome { get; set; }
        public decimal OldPaidAmount { get; set; }
        public decimal CreditLimit { get; set; }
        public decimal CurrentOutstanding { get; set; }
        public decimal AvailableCredit { get; set; }
        public decimal NewCredit { get; set; }
        public decimal NewOutstanding { get; set; }
    }
}
