namespace stockManagement
{
    partial class addEditPurchase
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Name = "addEditPurchase";
            this.Text = "Purchase";
        }
    }
}
