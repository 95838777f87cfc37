using System.Collections.Generic;
using System.Data.SqlClient;

namespace stockManagement
{
    /// <summary>
    /// A serial/IMEI selected by the operator during sale entry.
    /// </summary>
    public class SaleSerialSelection
    {
        public List<int> SerialIds;
        public List<string> Imeis;
        /// <summary>
        /// Stores the caller's lists as given, uncopied and unchecked, so later changes to them
        /// show here.
        /// </summary>
        public SaleSerialSelection(List<int> serialIds, List<string> imeis)
        {
            SerialIds = serialIds;
            Imeis = imeis;
        }
    }
}
