namespace stockManagement.Properties
{
    /// <summary>The images of Resources.resx (blank placeholders where the art is missing).</summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("stockManagement.Properties.Resources", typeof(Resources).Assembly));

        internal static global::System.Drawing.Bitmap activate_software_key_icon => (global::System.Drawing.Bitmap)ResourceManager.GetObject("activate_software_key_icon");
        internal static global::System.Drawing.Bitmap add_bill_white_24 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("add_bill_white_24");
        internal static global::System.Drawing.Bitmap add_items => (global::System.Drawing.Bitmap)ResourceManager.GetObject("add_items");
        internal static global::System.Drawing.Bitmap add_person_white_24 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("add_person_white_24");
        internal static global::System.Drawing.Bitmap arrow_right_white_24 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("arrow_right_white_24");
        internal static global::System.Drawing.Bitmap balance_sheet => (global::System.Drawing.Bitmap)ResourceManager.GetObject("balance_sheet");
        internal static global::System.Drawing.Bitmap bar_chart => (global::System.Drawing.Bitmap)ResourceManager.GetObject("bar_chart");
        internal static global::System.Drawing.Bitmap database => (global::System.Drawing.Bitmap)ResourceManager.GetObject("database");
        internal static global::System.Drawing.Bitmap delete1 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("delete1");
        internal static global::System.Drawing.Bitmap download => (global::System.Drawing.Bitmap)ResourceManager.GetObject("download");
        internal static global::System.Drawing.Bitmap download_white => (global::System.Drawing.Bitmap)ResourceManager.GetObject("download_white");
        internal static global::System.Drawing.Bitmap excel => (global::System.Drawing.Bitmap)ResourceManager.GetObject("excel");
        internal static global::System.Drawing.Bitmap excel_white => (global::System.Drawing.Bitmap)ResourceManager.GetObject("excel_white");
        internal static global::System.Drawing.Bitmap expense => (global::System.Drawing.Bitmap)ResourceManager.GetObject("expense");
        internal static global::System.Drawing.Bitmap import => (global::System.Drawing.Bitmap)ResourceManager.GetObject("import");
        internal static global::System.Drawing.Bitmap info => (global::System.Drawing.Bitmap)ResourceManager.GetObject("info");
        internal static global::System.Drawing.Bitmap logged_user_white_24 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("logged_user_white_24");
        internal static global::System.Drawing.Bitmap melvalix_bw => (global::System.Drawing.Bitmap)ResourceManager.GetObject("melvalix_bw");
        internal static global::System.Drawing.Bitmap melvalix_logo_transparent => (global::System.Drawing.Bitmap)ResourceManager.GetObject("melvalix_logo_transparent");
        internal static global::System.Drawing.Bitmap menu_customers => (global::System.Drawing.Bitmap)ResourceManager.GetObject("menu_customers");
        internal static global::System.Drawing.Bitmap menu_dashboard => (global::System.Drawing.Bitmap)ResourceManager.GetObject("menu_dashboard");
        internal static global::System.Drawing.Bitmap menu_expense => (global::System.Drawing.Bitmap)ResourceManager.GetObject("menu_expense");
        internal static global::System.Drawing.Bitmap menu_products => (global::System.Drawing.Bitmap)ResourceManager.GetObject("menu_products");
        internal static global::System.Drawing.Bitmap menu_purchase => (global::System.Drawing.Bitmap)ResourceManager.GetObject("menu_purchase");
        internal static global::System.Drawing.Bitmap menu_quotation => (global::System.Drawing.Bitmap)ResourceManager.GetObject("menu_quotation");
        internal static global::System.Drawing.Bitmap menu_reports => (global::System.Drawing.Bitmap)ResourceManager.GetObject("menu_reports");
        internal static global::System.Drawing.Bitmap menu_sale => (global::System.Drawing.Bitmap)ResourceManager.GetObject("menu_sale");
        internal static global::System.Drawing.Bitmap menu_settings => (global::System.Drawing.Bitmap)ResourceManager.GetObject("menu_settings");
        internal static global::System.Drawing.Bitmap menu_supplier => (global::System.Drawing.Bitmap)ResourceManager.GetObject("menu_supplier");
        internal static global::System.Drawing.Bitmap print_preview_white_24 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("print_preview_white_24");
        internal static global::System.Drawing.Bitmap print_white_24 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("print_white_24");
        internal static global::System.Drawing.Bitmap printer => (global::System.Drawing.Bitmap)ResourceManager.GetObject("printer");
        internal static global::System.Drawing.Bitmap product_sale => (global::System.Drawing.Bitmap)ResourceManager.GetObject("product_sale");
        internal static global::System.Drawing.Bitmap purchase => (global::System.Drawing.Bitmap)ResourceManager.GetObject("purchase");
        internal static global::System.Drawing.Bitmap purchase_products => (global::System.Drawing.Bitmap)ResourceManager.GetObject("purchase_products");
        internal static global::System.Drawing.Bitmap receive_money => (global::System.Drawing.Bitmap)ResourceManager.GetObject("receive_money");
        internal static global::System.Drawing.Bitmap recycle_bin => (global::System.Drawing.Bitmap)ResourceManager.GetObject("recycle_bin");
        internal static global::System.Drawing.Bitmap redTriangle_red => (global::System.Drawing.Bitmap)ResourceManager.GetObject("redTriangle_red");
        internal static global::System.Drawing.Bitmap restore => (global::System.Drawing.Bitmap)ResourceManager.GetObject("restore");
        internal static global::System.Drawing.Bitmap sale => (global::System.Drawing.Bitmap)ResourceManager.GetObject("sale");
        internal static global::System.Drawing.Bitmap save => (global::System.Drawing.Bitmap)ResourceManager.GetObject("save");
        internal static global::System.Drawing.Bitmap save_arrow_v1 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("save_arrow_v1");
        internal static global::System.Drawing.Bitmap save_white => (global::System.Drawing.Bitmap)ResourceManager.GetObject("save_white");
        internal static global::System.Drawing.Bitmap search => (global::System.Drawing.Bitmap)ResourceManager.GetObject("search");
        internal static global::System.Drawing.Bitmap shop_icon => (global::System.Drawing.Bitmap)ResourceManager.GetObject("shop_icon");
        internal static global::System.Drawing.Bitmap shoplogo => (global::System.Drawing.Bitmap)ResourceManager.GetObject("shoplogo");
        internal static global::System.Drawing.Bitmap shoppingbag => (global::System.Drawing.Bitmap)ResourceManager.GetObject("shoppingbag");
        internal static global::System.Drawing.Bitmap users => (global::System.Drawing.Bitmap)ResourceManager.GetObject("users");
        internal static global::System.Drawing.Bitmap warranty_card => (global::System.Drawing.Bitmap)ResourceManager.GetObject("warranty_card");
    }
}
