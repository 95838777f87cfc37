/*
 * Holds the state of one sale bill in progress, with the constructor giving every property a
 * starting value so no string or table property begins null.
 */
using System;
using System.Data;

namespace stockManagement
{
    public class SaleDraft
    {
        public string DraftName { get; set; }
        public string InvoiceNo { get; set; }
        /// <summary>
        /// Starts as an empty DataTable with no columns, so code that fills it must define the
        /// columns before adding rows.
        /// </summary>
        public DataTable SaleDetails { get; set; }
        public int CustomerId { get; set; }
        public string CustomerName { get; set; }
        public decimal Discount { get; set; }
        public decimal ExtraCharges { get; set; }
        public decimal PaidAmount { get; set; }
        public string PaymentMode { get; set; }
        public DateTime SaleDate { get; set; }
        public string PriceType { get; set; }
        public decimal CustomerGives { get; set; }
        public decimal NetAmount { get; set; }
        public decimal PayableAmount { get; set; }
        public decimal BalanceAmount { get; set; }

        public SaleDraft()
        {
            DraftName = "New Bill";
            InvoiceNo = "";
            CustomerId = 0;
            CustomerName = "";
            Discount = 0;
            ExtraCharges = 0;
            PaidAmount = 0;
            PaymentMode = "Cash";
            // DateTime.Today gives the current local date with the time set to midnight, so the
            // draft carries no time of day.
            SaleDate = DateTime.Today;
            PriceType = "Retail";
            CustomerGives = 0;
            NetAmount = 0;
            PayableAmount = 0;
            BalanceAmount = 0;
            SaleDetails = new DataTable();
        }
    }
}
