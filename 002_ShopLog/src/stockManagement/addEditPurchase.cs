using System;
using System.Windows.Forms;

namespace stockManagement
{
    public partial class addEditPurchase : Form
    {
        public bool IsEdit { get; set; }
        public int PurchaseId { get; set; }
        public PurchaseEditAction RequestedAction { get; private set; } = PurchaseEditAction.None;

        public addEditPurchase()
        {
            InitializeComponent();
        }
    }
}
