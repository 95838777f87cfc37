/*
 * Checks that the first row of an import sheet carries every column name expected for the chosen
 * import kind (products, customers or suppliers) before any rows are read. GetTemplateHeaders
 * supplies the expected names for each kind, and ValidateExcelHeaders compares them, ignoring
 * case, with the trimmed header cells. If any expected name is absent, the missing names are
 * listed in an error dialog and the check returns false. Extra columns in the sheet are tolerated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melvalix.Core;

namespace stockManagement
{
    public static class ExcelHeaderValidator
    {
        /// <summary>
        /// Returns a new array of expected header names for the given kind. The match on importType
        /// is exact and case-sensitive, so "products" gets the empty array.
        /// </summary>
        public static string[] GetTemplateHeaders(string importType)
        {
            switch (importType)
            {
                case "Products":
                    return new[]
                    {
                        "ProductName", "ProductCode", "Category", "Brand",
                        "Unit", "HSNCode", "GSTPercentage", "PurchasePrice",
                        "RetailPrice", "WholesalePrice", "MRP",
                        "PriceIncludesGST", "CurrentStock", "MinimumStock",
                        "Barcode", "Description", "IsActive"
                    };

                case "Customers":
                    return new[]
                    {
                        "CustomerName", "ContactPerson", "Mobile1", "Mobile2",
                        "Email", "CustomerType", "GSTIN", "PAN",
                        "Address", "City", "State", "Pincode",
                        "CreditDays", "CreditLimit", "Notes", "IsActive"
                    };

                case "Suppliers":
                    return new[]
                    {
                        "SupplierName", "ContactPerson", "Mobile1", "Mobile2",
                        "Email", "GSTIN", "PAN", "Address",
                        "City", "State", "Pincode", "CreditDays",
                        "CreditLimit", "Notes", "IsActive"
                    };
            }

            // ValidateExcelHeaders treats this empty array as the signal to skip checking.
            return new string[] { };
        }

        public static bool ValidateExcelHeaders(
            XlsxReader worksheet, int columnCount, string importType)
        {
            // Maps each expected name to whether it was found; the case-insensitive comparer lets
            // a cell reading "productname" satisfy "ProductName".
            Dictionary<string, bool> requiredHeaders =
                new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

            string[] templateHeaders = GetTemplateHeaders(importType);

            if (templateHeaders.Length == 0)
            {
                return true; // Unknown template type — skip validation
            }

            for (int i = 0; i < templateHeaders.Length; i++)
            {
                requiredHeaders[templateHeaders[i]] = false;
            }

            HashSet<string> actualHeaders =
                new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Only row 1 is scanned, from column 1 through columnCount. Null cells and cells that
            // trim to nothing are skipped, and repeated names collapse into one entry in the set.
            for (int column = 1; column <= columnCount; column++)
            {
                object value = worksheet.Value(1, column);

                if (value == null) continue;

                string header = value.ToString().Trim();

                if (header != "")
                    actualHeaders.Add(header);
            }

            // Marks each expected name that appears in the sheet; for example, a header cell "
            // Brand " is trimmed to "Brand" and marks Brand as present.
            var keys = new List<string>(requiredHeaders.Keys);

            for (int i = 0; i < keys.Count; i++)
            {
                string key = keys[i];

                if (actualHeaders.Contains(key))
                {
                    requiredHeaders[key] = true;
                }
            }

            // Any name still marked false is missing. For a products sheet that lacks only MRP and
            // Barcode, this list ends up holding those two names.
            List<string> missingHeaders = new List<string>();

            var requiredKeys = new List<string>(requiredHeaders.Keys);

            for (int i = 0; i < requiredKeys.Count; i++)
            {
                string key = requiredKeys[i];

                if (!requiredHeaders[key])
                {
                    missingHeaders.Add(key);
                }
            }

            if (missingHeaders.Count > 0)
            {
                // The message pieces and the title go through AppLanguage.T, while the missing
                // names are joined one per line without change.
                MessageBox.Show(
                    AppLanguage.T("This Excel file does not match the selected") + " " +
                    AppLanguage.T(importType) + " " +
                    AppLanguage.T("import format.") + "\n\n" +
                    AppLanguage.T("Missing columns:") + "\n\n" +
                    string.Join("\n", missingHeaders.ToArray()) + "\n\n" +
                    AppLanguage.T("Please select the correct Excel file."),
                    AppLanguage.T("Invalid Excel File"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                // False means at least one expected column is absent from row 1.
                return false;
            }

            return true;
        }
    }
}
