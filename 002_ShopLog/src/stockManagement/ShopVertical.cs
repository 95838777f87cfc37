using System;
using System.Data.SqlClient;
using Melvalix.Core;

namespace stockManagement
{
    /// <summary>
    /// The shop's business type, ShopDetails.ShopVertical: "General", "Apparel" (style variants)
    /// or "Electronics" (serial numbers and warranty).
    /// </summary>
    public static class ShopVertical
    {
        public static string Current
        {
            get
            {
                using (SqlConnection con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                using (SqlCommand cmd = new SqlCommand("SELECT TOP 1 ShopVertical FROM ShopDetails ORDER BY ShopId", con))
                {
                    con.Open();
                    object value = cmd.ExecuteScalar();
                    return value == null || value == DBNull.Value || value.ToString() == "" ? "General" : value.ToString();
                }
            }
        }
    }
}
