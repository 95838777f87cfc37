/*
 * Holds one customer record in the shape InsertCustomer writes. CustomerName and Mobile1 drive
 * CustomerAlreadyExists, and CreditDays, CreditLimit and IsActive are value types, so they always
 * reach the database as values.
 */
namespace stockManagement
{
    public class CustomerImportRow
    {
        public string CustomerName { get; set; }

        public string ContactPerson { get; set; }

        public string Mobile1 { get; set; }

        public string Mobile2 { get; set; }

        public string Email { get; set; }

        public string CustomerType { get; set; }

        public string Gstin { get; set; }

        public string Pan { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Pincode { get; set; }

        public int CreditDays { get; set; }

        public decimal CreditLimit { get; set; }

        public string Notes { get; set; }

        public bool IsActive { get; set; }
    }
}
