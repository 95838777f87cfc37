using System;
using System.Windows.Forms;

namespace stockManagement
{
    public class SupplierPayment : Form
    {
        public int PreselectedSupplierId { get; set; }

        public SupplierPayment()
        {
            Name = "SupplierPayment";
            Text = "Supplier Payment";
        }
    }
}
