namespace stockManagement
{
    /// <summary>The logged-in user and the screens the Users table lets them open (filled at login).</summary>
    public static class UserAccess
    {
        public static string Username { get; set; } = "";
        public static bool CanAccessSupplier { get; set; }
        public static bool CanAccessPurchase { get; set; }
        public static bool CanAccessProduct { get; set; }
        public static bool CanAccessCustomer { get; set; }
        public static bool CanAccessSale { get; set; }
        public static bool CanAccessReport { get; set; }
        public static bool CanAccessSettings { get; set; }
        public static bool CanAccessExpense { get; set; }
        public static bool CanAccessEmployee { get; set; }
    }
}
