/*
 * Reads and writes the catalog, customer and supplier tables during an import. The GetOrCreate
 * methods turn a category, brand or unit name into an ID, inserting a new active row when none
 * matches. The AlreadyExists methods count matching rows so a caller can skip duplicates. The
 * Insert methods write one import row each. Every method takes the caller's open connection and
 * transaction and attaches both to each command, so commit or rollback stays with the caller. IDs
 * from the GetOrCreate methods fit the object-typed CategoryId, BrandId and UnitId of
 * ProductImportRow, which InsertProduct later writes.
 */
using System;
using System.Data.SqlClient;

namespace stockManagement
{
    /// <summary>
    /// Static and without fields, so no state is shared between calls; all state lives in the
    /// database and in the caller's transaction.
    /// </summary>
    public static class CatalogImportRepository
    {
        /// <summary>
        /// Returns the CategoryId of the first row whose name equals categoryName, or inserts a new
        /// active category and returns its new ID. A null, empty or whitespace-only name returns
        /// DBNull.Value without touching the database, and that value later writes NULL into the
        /// product's CategoryId.
        /// </summary>
        public static object GetOrCreateCategory(
            SqlConnection con,
            SqlTransaction tran,
            string categoryName)
        {
            if (string.IsNullOrWhiteSpace(categoryName))
                return DBNull.Value;

            string q = @"
SELECT TOP 1 CategoryId
FROM Categories
WHERE CategoryName = @CategoryName";

            // The transaction must be passed: a SqlCommand on a connection with a pending local
            // transaction throws unless its Transaction is set. It also lets this lookup see
            // categories inserted earlier in the same uncommitted import, so a name repeated
            // across rows is created only once.
            using (SqlCommand cmd = new SqlCommand(q, con, tran))
            {
                cmd.Parameters.AddWithValue("@CategoryName", categoryName);

                object result = cmd.ExecuteScalar();

                // ExecuteScalar gives null when no row matches and DBNull.Value when the matched
                // CategoryId is NULL; both cases fall through to the insert.
                if (result != null && result != DBNull.Value)
                {
                    return result;
                }
            }

            // SCOPE_IDENTITY returns the identity produced by this INSERT in the same batch, and
            // the CAST makes ExecuteScalar yield an int. The lookup path returns the column's own
            // type instead, so callers receive an object either way.
            string insertQ = @"
INSERT INTO Categories
(
    CategoryName,
    IsActive,
    CreatedDate
)
VALUES
(
    @CategoryName,
    1,
    GETDATE()
);

SELECT CAST(SCOPE_IDENTITY() AS INT);";

            using (SqlCommand cmd = new SqlCommand(insertQ, con, tran))
            {
                cmd.Parameters.AddWithValue("@CategoryName", categoryName);

                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Works like GetOrCreateCategory against Brands. A blank name gives DBNull.Value, a match
        /// returns the first BrandId, and otherwise the ID of a newly inserted active brand is
        /// returned.
        /// </summary>
        public static object GetOrCreateBrand(
            SqlConnection con,
            SqlTransaction tran,
            string brandName)
        {
            if (string.IsNullOrWhiteSpace(brandName))
                return DBNull.Value;

            string q = @"
SELECT TOP 1 BrandId
FROM Brands
WHERE BrandName = @BrandName";

            using (SqlCommand cmd = new SqlCommand(q, con, tran))
            {
                cmd.Parameters.AddWithValue("@BrandName", brandName);

                object result = cmd.ExecuteScalar();

                if (result != null && result != DBNull.Value)
                {
                    return result;
                }
            }

            string insertQ = @"
INSERT INTO Brands
(
    BrandName,
    IsActive,
    CreatedDate
)
VALUES
(
    @BrandName,
    1,
    GETDATE()
);

SELECT CAST(SCOPE_IDENTITY() AS INT);";

            using (SqlCommand cmd = new SqlCommand(insertQ, con, tran))
            {
                cmd.Parameters.AddWithValue("@BrandName", brandName);

                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Works like the category and brand versions, but it matches on two columns and also fills
        /// ShortName when it inserts.
        /// </summary>
        public static object GetOrCreateUnit(
            SqlConnection con,
            SqlTransaction tran,
            string unitName)
        {
            if (string.IsNullOrWhiteSpace(unitName))
                return DBNull.Value;

            // ShortName keeps at most the first 10 characters. For example, "Millilitres" (11
            // characters) becomes "Millilitre", and "Kg" stays "Kg".
            string shortName = unitName;

            if (shortName.Length > 10)
                shortName = shortName.Substring(0, 10);

            // The full input is compared with both UnitName and ShortName, so an input of "Kg"
            // finds a unit whose ShortName is "Kg". The truncated value is used only for the
            // insert.
            string q = @"
SELECT TOP 1 UnitId
FROM Units
WHERE
    UnitName = @UnitName
    OR ShortName = @UnitName";

            using (SqlCommand cmd = new SqlCommand(q, con, tran))
            {
                cmd.Parameters.AddWithValue("@UnitName", unitName);

                object result = cmd.ExecuteScalar();

                if (result != null && result != DBNull.Value)
                {
                    return result;
                }
            }

            string insertQ = @"
INSERT INTO Units
(
    UnitName,
    ShortName,
    IsActive,
    CreatedDate
)
VALUES
(
    @UnitName,
    @ShortName,
    1,
    GETDATE()
);

SELECT CAST(SCOPE_IDENTITY() AS INT);";

            using (SqlCommand cmd = new SqlCommand(insertQ, con, tran))
            {
                cmd.Parameters.AddWithValue("@UnitName", unitName);
                cmd.Parameters.AddWithValue("@ShortName", shortName);

                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Checks for a duplicate by exact ProductName only; ProductCode and Barcode are not
        /// compared. COUNT(*) without GROUP BY always returns one row, so the conversion always
        /// receives a number.
        /// </summary>
        public static bool ProductAlreadyExists(
            SqlConnection con,
            SqlTransaction tran,
            string productName)
        {
            string q = @"
SELECT COUNT(*)
FROM Products
WHERE ProductName = @ProductName";

            using (SqlCommand cmd =
                new SqlCommand(q, con, tran))
            {
                cmd.Parameters.AddWithValue(
                    "@ProductName",
                    productName
                );

                int count =
                    Convert.ToInt32(cmd.ExecuteScalar());

                return count > 0;
            }
        }

        /// <summary>
        /// Inserts one product from the row and reads nothing back; the new product's ID is not
        /// returned. CreatedDate comes from the server's GETDATE(), not the client clock.
        /// </summary>
        public static void InsertProduct(
            SqlConnection con,
            SqlTransaction tran,
            ProductImportRow row)
        {
            string q = @"
INSERT INTO Products
(
    ProductCode,
    ProductName,
    CategoryId,
    BrandId,
    UnitId,
    HSNCode,
    GSTPercentage,
    PurchasePrice,
    RetailPrice,
    WholesalePrice,
    MRP,
    PriceIncludesGST,
    CurrentStock,
    MinimumStock,
    Barcode,
    Description,
    IsActive,
    CreatedDate
)
VALUES
(
    @ProductCode,
    @ProductName,
    @CategoryId,
    @BrandId,
    @UnitId,
    @HSNCode,
    @GSTPercentage,
    @PurchasePrice,
    @RetailPrice,
    @WholesalePrice,
    @MRP,
    @PriceIncludesGST,
    @CurrentStock,
    @MinimumStock,
    @Barcode,
    @Description,
    @IsActive,
    GETDATE()
)";

            using (SqlCommand cmd =
                new SqlCommand(q, con, tran))
            {
                // Optional text and numeric fields pass through ExcelHelper.DbNullIfEmpty. The
                // rest are bound as they stand.
                cmd.Parameters.AddWithValue(
                    "@ProductCode",
                    ExcelHelper.DbNullIfEmpty(row.ProductCode)
                );

                // ProductName is bound directly, so callers must fill it. A null value leaves the
                // parameter without a value, and the command then fails.
                cmd.Parameters.AddWithValue(
                    "@ProductName",
                    row.ProductName
                );

                // CategoryId, BrandId and UnitId are typed as object so they can carry either an
                // ID or the DBNull.Value returned by the GetOrCreate methods. Binding DBNull.Value
                // writes NULL.
                cmd.Parameters.AddWithValue(
                    "@CategoryId",
                    row.CategoryId
                );

                cmd.Parameters.AddWithValue(
                    "@BrandId",
                    row.BrandId
                );

                cmd.Parameters.AddWithValue(
                    "@UnitId",
                    row.UnitId
                );

                cmd.Parameters.AddWithValue(
                    "@HSNCode",
                    ExcelHelper.DbNullIfEmpty(row.HsnCode)
                );

                cmd.Parameters.AddWithValue(
                    "@GSTPercentage",
                    ExcelHelper.DbNullIfEmpty(row.Gst)
                );

                cmd.Parameters.AddWithValue(
                    "@PurchasePrice",
                    ExcelHelper.DbNullIfEmpty(row.PurchasePrice)
                );

                // RetailPrice, Mrp, the stock figures and the flags are value types, so an unset
                // amount is written as 0 or false, never as NULL.
                cmd.Parameters.AddWithValue(
                    "@RetailPrice",
                    row.RetailPrice
                );

                cmd.Parameters.AddWithValue(
                    "@WholesalePrice",
                    ExcelHelper.DbNullIfEmpty(row.WholesalePrice)
                );

                cmd.Parameters.AddWithValue(
                    "@MRP",
                    row.Mrp
                );

                cmd.Parameters.AddWithValue(
                    "@PriceIncludesGST",
                    row.PriceIncludesGST
                );

                cmd.Parameters.AddWithValue(
                    "@CurrentStock",
                    row.CurrentStock
                );

                cmd.Parameters.AddWithValue(
                    "@MinimumStock",
                    row.MinimumStock
                );

                cmd.Parameters.AddWithValue(
                    "@Barcode",
                    ExcelHelper.DbNullIfEmpty(row.Barcode)
                );

                cmd.Parameters.AddWithValue(
                    "@Description",
                    ExcelHelper.DbNullIfEmpty(row.Description)
                );

                cmd.Parameters.AddWithValue(
                    "@IsActive",
                    row.IsActive
                );

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A customer counts as existing when the name matches and Mobile1 matches. When no mobile
        /// is given, any same-name customer whose Mobile1 is NULL or '' matches, which covers both
        /// ways a blank mobile can be stored.
        /// </summary>
        public static bool CustomerAlreadyExists(
            SqlConnection con,
            SqlTransaction tran,
            string customerName,
            string mobile1)
        {
            string q;

            // Only the exact empty string takes this branch. A whitespace-only mobile such as " "
            // goes to the equality branch and is compared literally.
            if (mobile1 == "")
            {
                q = @"
SELECT COUNT(*)
FROM Customers
WHERE CustomerName = @CustomerName
AND (Mobile1 IS NULL OR Mobile1 = '')";
            }
            else
            {
                q = @"
SELECT COUNT(*)
FROM Customers
WHERE CustomerName = @CustomerName
AND Mobile1 = @Mobile1";
            }

            using (SqlCommand cmd =
                new SqlCommand(q, con, tran))
            {
                cmd.Parameters.AddWithValue(
                    "@CustomerName",
                    customerName
                );

                // @Mobile1 is added in both branches; the blank-mobile query simply does not refer
                // to it.
                cmd.Parameters.AddWithValue(
                    "@Mobile1",
                    mobile1
                );

                int count =
                    Convert.ToInt32(cmd.ExecuteScalar());

                return count > 0;
            }
        }

        /// <summary>
        /// Inserts one customer. CustomerName, CustomerType, CreditDays, CreditLimit and IsActive
        /// are bound as they stand, while the contact and address strings pass through
        /// ExcelHelper.DbNullIfEmpty.
        /// </summary>
        public static void InsertCustomer(
            SqlConnection con,
            SqlTransaction tran,
            CustomerImportRow row)
        {
            string q = @"
INSERT INTO Customers
(
    CustomerName,
    ContactPerson,
    Mobile1,
    Mobile2,
    Email,
    CustomerType,
    GSTIN,
    PAN,
    Address,
    City,
    State,
    Pincode,
    CreditDays,
    CreditLimit,
    Notes,
    IsActive,
    CreatedDate
)
VALUES
(
    @CustomerName,
    @ContactPerson,
    @Mobile1,
    @Mobile2,
    @Email,
    @CustomerType,
    @GSTIN,
    @PAN,
    @Address,
    @City,
    @State,
    @Pincode,
    @CreditDays,
    @CreditLimit,
    @Notes,
    @IsActive,
    GETDATE()
)";

            using (SqlCommand cmd =
                new SqlCommand(q, con, tran))
            {
                cmd.Parameters.AddWithValue(
                    "@CustomerName",
                    row.CustomerName
                );

                cmd.Parameters.AddWithValue(
                    "@ContactPerson",
                    ExcelHelper.DbNullIfEmpty(row.ContactPerson)
                );

                // CustomerAlreadyExists compares against this column. Because both run on the same
                // transaction, a later row in the same import with the same name and mobile is
                // seen as existing.
                cmd.Parameters.AddWithValue(
                    "@Mobile1",
                    ExcelHelper.DbNullIfEmpty(row.Mobile1)
                );

                cmd.Parameters.AddWithValue(
                    "@Mobile2",
                    ExcelHelper.DbNullIfEmpty(row.Mobile2)
                );

                cmd.Parameters.AddWithValue(
                    "@Email",
                    ExcelHelper.DbNullIfEmpty(row.Email)
                );

                cmd.Parameters.AddWithValue(
                    "@CustomerType",
                    row.CustomerType
                );

                cmd.Parameters.AddWithValue(
                    "@GSTIN",
                    ExcelHelper.DbNullIfEmpty(row.Gstin)
                );

                cmd.Parameters.AddWithValue(
                    "@PAN",
                    ExcelHelper.DbNullIfEmpty(row.Pan)
                );

                cmd.Parameters.AddWithValue(
                    "@Address",
                    ExcelHelper.DbNullIfEmpty(row.Address)
                );

                cmd.Parameters.AddWithValue(
                    "@City",
                    ExcelHelper.DbNullIfEmpty(row.City)
                );

                cmd.Parameters.AddWithValue(
                    "@State",
                    ExcelHelper.DbNullIfEmpty(row.State)
                );

                cmd.Parameters.AddWithValue(
                    "@Pincode",
                    ExcelHelper.DbNullIfEmpty(row.Pincode)
                );

                cmd.Parameters.AddWithValue(
                    "@CreditDays",
                    row.CreditDays
                );

                cmd.Parameters.AddWithValue(
                    "@CreditLimit",
                    row.CreditLimit
                );

                cmd.Parameters.AddWithValue(
                    "@Notes",
                    ExcelHelper.DbNullIfEmpty(row.Notes)
                );

                cmd.Parameters.AddWithValue(
                    "@IsActive",
                    row.IsActive
                );

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Applies the same rule as CustomerAlreadyExists to Suppliers, matching on SupplierName
        /// with either an equal Mobile1 or a blank one.
        /// </summary>
        public static bool SupplierAlreadyExists(
            SqlConnection con,
            SqlTransaction tran,
            string supplierName,
            string mobile1)
        {
            string q;

            if (mobile1 == "")
            {
                q = @"
SELECT COUNT(*)
FROM Suppliers
WHERE SupplierName = @SupplierName
AND (Mobile1 IS NULL OR Mobile1 = '')";
            }
            else
            {
                q = @"
SELECT COUNT(*)
FROM Suppliers
WHERE SupplierName = @SupplierName
AND Mobile1 = @Mobile1";
            }

            using (SqlCommand cmd =
                new SqlCommand(q, con, tran))
            {
                cmd.Parameters.AddWithValue(
                    "@SupplierName",
                    supplierName
                );

                cmd.Parameters.AddWithValue(
                    "@Mobile1",
                    mobile1
                );

                int count =
                    Convert.ToInt32(cmd.ExecuteScalar());

                return count > 0;
            }
        }

        /// <summary>
        /// Has the same shape as InsertCustomer but without a CustomerType column. Its Mobile1
        /// value is what SupplierAlreadyExists later compares.
        /// </summary>
        public static void InsertSupplier(
            SqlConnection con,
            SqlTransaction tran,
            SupplierImportRow row)
        {
            string q = @"
INSERT INTO Suppliers
(
    SupplierName,
    ContactPerson,
    Mobile1,
    Mobile2,
    Email,
    GSTIN,
    PAN,
    Address,
    City,
    State,
    Pincode,
    CreditDays,
    CreditLimit,
    Notes,
    IsActive,
    CreatedDate
)
VALUES
(
    @SupplierName,
    @ContactPerson,
    @Mobile1,
    @Mobile2,
    @Email,
    @GSTIN,
    @PAN,
    @Address,
    @City,
    @State,
    @Pincode,
    @CreditDays,
    @CreditLimit,
    @Notes,
    @IsActive,
    GETDATE()
)";

            using (SqlCommand cmd =
                new SqlCommand(q, con, tran))
            {
                cmd.Parameters.AddWithValue(
                    "@SupplierName",
                    row.SupplierName
                );

                cmd.Parameters.AddWithValue(
                    "@ContactPerson",
                    ExcelHelper.DbNullIfEmpty(
                        row.ContactPerson)
                );

                cmd.Parameters.AddWithValue(
                    "@Mobile1",
                    ExcelHelper.DbNullIfEmpty(
                        row.Mobile1)
                );

                cmd.Parameters.AddWithValue(
                    "@Mobile2",
                    ExcelHelper.DbNullIfEmpty(
                        row.Mobile2)
                );

                cmd.Parameters.AddWithValue(
                    "@Email",
                    ExcelHelper.DbNullIfEmpty(
                        row.Email)
                );

                cmd.Parameters.AddWithValue(
                    "@GSTIN",
                    ExcelHelper.DbNullIfEmpty(
                        row.Gstin)
                );

                cmd.Parameters.AddWithValue(
                    "@PAN",
                    ExcelHelper.DbNullIfEmpty(
                        row.Pan)
                );

                cmd.Parameters.AddWithValue(
                    "@Address",
                    ExcelHelper.DbNullIfEmpty(
                        row.Address)
                );

                cmd.Parameters.AddWithValue(
                    "@City",
                    ExcelHelper.DbNullIfEmpty(
                        row.City)
                );

                cmd.Parameters.AddWithValue(
                    "@State",
                    ExcelHelper.DbNullIfEmpty(
                        row.State)
                );

                cmd.Parameters.AddWithValue(
                    "@Pincode",
                    ExcelHelper.DbNullIfEmpty(
                        row.Pincode)
                );

                cmd.Parameters.AddWithValue(
                    "@CreditDays",
                    row.CreditDays
                );

                cmd.Parameters.AddWithValue(
                    "@CreditLimit",
                    row.CreditLimit
                );

                cmd.Parameters.AddWithValue(
                    "@Notes",
                    ExcelHelper.DbNullIfEmpty(
                        row.Notes)
                );

                cmd.Parameters.AddWithValue(
                    "@IsActive",
                    row.IsActive
                );

                cmd.ExecuteNonQuery();
            }
        }
    }
}
