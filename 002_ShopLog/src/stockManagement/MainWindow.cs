/*
 * Main window of the application: a borderless, maximized MDI container with a top title bar
 * (trial notice, date, time, battery, minimize and close) and a left sidebar whose buttons open
 * the main screens. On load it reads the signed-in user's screen permissions from the Users table
 * into UserAccess, then enables or greys sidebar buttons from those flags plus the license tier.
 * ShowScreen keeps at most one screen besides Home open in the MDI area, and MdiChildActivate
 * highlights the sidebar button that matches whichever screen is active. A timer refreshes the
 * clock and battery readout, and closing the form runs a due backup before clearing settings
 * variables.
 */
using stockManagement.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Globalization;
using Melvalix.Core;


namespace stockManagement


{
    public class Form1 : Form
    {




        /// <summary>
        /// Read once from the file version of the running assembly; InitializeDashboard shows it in
        /// the sidebar footer after the translated "Ver" prefix.
        /// </summary>
        public static string app_version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

        /// <summary>
        /// Used only to send WM_SETREDRAW to the MDI client so screen swaps in ShowScreen are not
        /// painted step by step.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);



        private const int WM_SETREDRAW = 0x000B;
        /// <summary>
        /// Matches the sidebar buttons' designer back colour, so resetting a button to it restores
        /// its idle look.
        /// </summary>
        private static readonly Color MenuBackColor = Color.FromArgb(36, 50, 64);
        /// <summary>
        /// Same colour as the buttons' MouseOverBackColor, so the active screen's button looks
        /// permanently hovered.
        /// </summary>
        private static readonly Color MenuActiveBackColor = Color.FromArgb(50, 69, 86);
        /// <summary>
        /// Stays null if SetupSidebar finds no MdiClient, which turns SetScreenAreaRedraw into a
        /// no-op.
        /// </summary>
        private MdiClient mdiClient;


        // MEMBER VARIABLES //////////////////////////////////////

        
        private static Form1 instance;
        /// <summary>
        /// Static handle to the main window, assigned only at the end of the constructor, so it is
        /// still null while InitializeComponent and ApplyLanguage run.
        /// </summary>
        public static Form1 Instance
        {
            get { return Form1.instance; }
            private set { Form1.instance = value; }
        }

        /// <summary>
        /// Owns the timer and tooltips created in InitializeComponent; Dispose releases them
        /// through this container.
        /// </summary>
        private IContainer components = null;

        public Form1()
        {
            // Must run before ApplyLanguage, which writes to controls this call creates.
            InitializeComponent();
            ApplyLanguage();


        Instance = this;
        }

        // Translate the main shell (sidebar + title bar). No-op when the language is English.
        private void ApplyLanguage()
        {
            if (AppLanguage.IsEnglish) return;
            lblMenuTitle.Text = AppLanguage.T("Menu");
            btnMenuDashboard.Text  = MenuText("Dashboard");
            btnMenuSale.Text       = MenuText("Sale");
            btnMenuPurchase.Text   = MenuText("Purchase");
            btnMenuCustomers.Text  = MenuText("Customers");
            btnMenuSupplier.Text   = MenuText("Supplier");
            btnMenuProducts.Text   = MenuText("Products");
            btnMenuQuotation.Text  = MenuText("Quotation");
            btnMenuExpense.Text    = MenuText("Expense");
            btnMenuReports.Text    = MenuText("Report");
            btnMenuSettings.Text   = MenuText("Settings");
            toolTipMenu.SetToolTip(btnMenuToggle, AppLanguage.T("Show / hide menu"));
        }

        // Keep the leading two spaces (matches the editor's left padding).
        private static string MenuText(string key)
        {
            // Example: key "Sale" gives two spaces plus its translation. The designer's '&'
            // access-key markers (as in "  &Sale") are replaced by whatever T returns.
            return "  " + AppLanguage.T(key);
        }

        // ── Application Load ──
        private void Form1_Load(object sender, EventArgs e)
        {
        

            InitializeDashboard();
            DetectDeviceType();
            CheckTrialDays();
            // Order matters here: ApplyUserPermissions fills the UserAccess flags that
            // ApplySidebarAccess reads, and SetupSidebar must find the MdiClient before
            // LoadHomeScreen so the first screen swap can suppress redraw.
            ApplyUserPermissions();
            SetupSidebar();
            ApplySidebarAccess();
         
            LoadHomeScreen();
            // Started last, after the battery label's visibility is settled by DetectDeviceType,
            // since each tick checks that visibility.
            DateTimeTimer.Start();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Take a scheduled backup on the way out if one is due.
            AutoBackupManager.RunIfDue();
            // Runs after the backup check, so the backup still sees the settings before they are
            // cleared.
            ClearAllSettingVariables.clearApplicationSettingVariables();
        }

        private void LoadHomeScreen()
        {
            ShowScreen<Home>();
        }

        /// <summary>
        /// Copies only the top-level files of Src into Dst, overwriting same-named files.
        /// Subfolders are not copied, and Dst has to exist already.
        /// </summary>
        public static void copyDirectory(string Src, string Dst)
        {
            String[] Files;

            Files = System.IO.Directory.GetFiles(Src);

            foreach (string Element in Files)
                // Files in directory
                System.IO.File.Copy(Element, Dst + "\\" + System.IO.Path.GetFileName(Element), true);


        }
        
        public void ShowGrayBackground()
        {
            // Shown at zero opacity first, then its opacity is raised in steps so it fades in over
            // the main window.
            GrayEffectForm grayForm = new GrayEffectForm();
            grayForm.Opacity = 0;   // 0% opacity
            grayForm.Show();

            //FOR FADING EFFECT
            for (int i = 0; i < 10; i++)
            {
                // Builds "0.0" to "0.9" from the loop index and parses it with the invariant
                // culture, so the dot is read as a decimal point in any locale. For example, i = 3
                // gives 0.3.
                grayForm.Opacity = Convert.ToDouble("0." + i.ToString(), CultureInfo.InvariantCulture);
            }



        }

        private void InitializeDashboard()
        {
            lblVersion.Text = AppLanguage.T("Ver") + " " + app_version;
           
        }

        private void DetectDeviceType()
        {
            // Under Mono the battery UI stays hidden, because lblBattery and pictureBox2 start
            // invisible in the designer.
            if (Type.GetType("Mono.Runtime") != null) return; // Mono has no power status: shown as a desktop PC
   if (SystemInformation.PowerStatus.BatteryChargeStatus == BatteryChargeStatus.NoSystemBattery)
            {
                return; // Desktop PC
            }

            // Only a machine with a battery reaches here; making lblBattery visible is also what
            // lets DateTimeTimer_Tick start updating it.
            lblBattery.Visible = true;
            pictureBox2.Visible = true;
        }



        public void CheckTrialDays()
        {
            // A count of zero or less hides the notice. With 12 days left, for example, the
            // translated template's {0} becomes "12".
            if (stockManagement.Properties.Settings.Default.TrialDaysRemaining > 0)
            {
                lblTrial.Text = string.Format(AppLanguage.T("Trial Version - {0} days remaining (Click to Activate)"), stockManagement.Properties.Settings.Default.TrialDaysRemaining.ToString());
                lblTrial.Visible = true;
            }
            else
            {

                lblTrial.Visible = false;
            }

            
        }

        private void lblTrial_Click(object sender, EventArgs e)
        {

            // The Prerequisites instance is disposed as soon as manual activation returns. The
            // trial notice and sidebar are then rebuilt from the possibly updated settings.
            using (Prerequisites pre = new Prerequisites())  // ← IDisposable
            {
                pre.ActivateLicenseManually();
            }


            CheckTrialDays();
            ApplySidebarAccess(); // license may have changed - re-apply menu lock
        }

        private void DateTimeTimer_Tick(object sender, EventArgs e)
        {
            // The battery readout is refreshed only when DetectDeviceType found a battery. Any
            // failure appears in a message box that closes itself after 5000 ms, and the date and
            // time below are still updated.
            if (lblBattery.Visible) try
            {
                // BatteryLifePercent is a fraction, so 0.87 becomes 87.0 and then the text "87 %".
                double batteryPercent = Convert.ToDouble(SystemInformation.PowerStatus.BatteryLifePercent) * 100;
                lblBattery.Text = Convert.ToString(Convert.ToInt32(batteryPercent)) + " %";
            }
            catch (Exception ex)
            {
               
                AutoClosingMessageBox.Show(ex.Message, AppLanguage.T("Error"), 5000);
              
            }

            // The timer's interval is not set in the designer, so it ticks at the WinForms default
            // rate and rewrites both labels on each tick.
            labelDate.Text = System.DateTime.Now.ToLongDateString();
            labelTime.Text = System.DateTime.Now.ToShortTimeString();
        }

    


      
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The grey overlay is shown before the modal exit dialog, which is disposed once
            // ShowDialog returns.
            ShowGrayBackground();
            ExitWarningForm exitmsg = new ExitWarningForm();
            using (exitmsg)
                exitmsg.ShowDialog();
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        // ── Sidebar Navigation ──────────────────────────────────────────────

        // Locate the embedded MdiClient once and keep the sidebar column above it.
        private void SetupSidebar()
        {
            // With IsMdiContainer set, WinForms adds an MdiClient to Controls. The loop keeps the
            // first one it finds.
            foreach (Control c in Controls)
            {
                if (c is MdiClient client)
                {
                    client.BringToFront();
                    mdiClient = client;
                    break;
                }
            }
        }

        // Restricted screens are greyed out instead of hidden. A screen needs the
        // user's grant and, for some modules, at least a Standard license.
        private void ApplySidebarAccess()
        {
            // Supplier, Customers, Quotation and Expense also need a Standard or higher license,
            // while Products, Purchase, Sale, Reports and Settings need only the user's grant.
            // Quotation reuses the Sale grant, and Dashboard is never disabled.
            btnMenuSupplier.Enabled  = UserAccess.CanAccessSupplier && LicenseTier.IsAtLeast("Standard");
            btnMenuProducts.Enabled  = UserAccess.CanAccessProduct;
            btnMenuCustomers.Enabled = UserAccess.CanAccessCustomer && LicenseTier.IsAtLeast("Standard");
            btnMenuPurchase.Enabled  = UserAccess.CanAccessPurchase;
            btnMenuSale.Enabled      = UserAccess.CanAccessSale;
            btnMenuReports.Enabled   = UserAccess.CanAccessReport;
            btnMenuQuotation.Enabled = UserAccess.CanAccessSale && LicenseTier.IsAtLeast("Standard");
            btnMenuSettings.Enabled  = UserAccess.CanAccessSettings;
            btnMenuExpense.Enabled   = LicenseTier.IsAtLeast("Standard") && UserAccess.CanAccessExpense;
        }

        // Show a main-area screen - loads it if it isn't open yet, otherwise brings
        // it forward - and closes any screen that is no longer the one in view
        // (Home is always kept).
        private void ShowScreen<T>() where T : Form, new()
        {
            // Painting of the MDI area is paused while screens are created and closed. The finally
            // block turns it back on even if opening a screen throws.
            SetScreenAreaRedraw(false);

            try
            {
                Form target = null;
                foreach (Form child in MdiChildren)
                {
                    // Disposed children are skipped, so a screen that closed itself is recreated
                    // rather than reused.
                    if (!child.IsDisposed && child is T)
                    {
                        target = child;
                        break;
                    }
                }

                if (target == null)
                {
                    // T needs a public parameterless constructor (the new() constraint). The
                    // screen is docked to fill the MDI area.
                    target = new T();
                    target.MdiParent = this;
                    target.Dock = DockStyle.Fill;
                    target.Show();
                }

                target.BringToFront();
                target.Activate();

                // Example: with Sale open, clicking Products creates the products screen and then
                // closes Sale, while Home stays open behind it.
                foreach (Form child in MdiChildren)
                    if (child != target && !(child is Home) && !child.IsDisposed)
                        child.Close();
            }
            finally
            {
                SetScreenAreaRedraw(true);
            }
        }

        private void SetScreenAreaRedraw(bool redraw)
        {
            // Before the handle exists there is nothing to message, so the call does nothing.
            if (mdiClient == null || !mdiClient.IsHandleCreated) return;

            // wParam 1 re-enables drawing and 0 suspends it. After drawing is re-enabled, Refresh
            // repaints whatever was skipped meanwhile.
            SendMessage(mdiClient.Handle, WM_SETREDRAW, redraw ? new IntPtr(1) : IntPtr.Zero, IntPtr.Zero);
            if (redraw) mdiClient.Refresh();
        }

        private void btnMenuDashboard_Click(object sender, EventArgs e) { ShowScreen<Home>(); }
        private void btnMenuSale_Click(object sender, EventArgs e) { ShowScreen<AlISales>(); }
        private void btnMenuPurchase_Click(object sender, EventArgs e) { ShowScreen<AllPurchase>(); }
        private void btnMenuCustomers_Click(object sender, EventArgs e) { ShowScreen<AllCustomers>(); }
        private void btnMenuSupplier_Click(object sender, EventArgs e) { ShowScreen<AllSuppliers>(); }
        private void btnMenuProducts_Click(object sender, EventArgs e) { ShowScreen<AlIProducts>(); }
        private void btnMenuQuotation_Click(object sender, EventArgs e) { ShowScreen<AllQuotations>(); }
        private void btnMenuExpense_Click(object sender, EventArgs e) { ShowScreen<AllExpenses>(); }
        private void btnMenuReports_Click(object sender, EventArgs e) { ShowScreen<Reports>(); }
        private void btnMenuSettings_Click(object sender, EventArgs e) { ShowScreen<Settings>(); }

        private void btnMenuToggle_Click(object sender, EventArgs e)
        {
            pnlSidebar.Visible = !pnlSidebar.Visible;
        }

        // A main-area screen raised itself (another screen's Back button, or the
        // screen's own embedded menu) - reflect that on the sidebar buttons.
        private void Form1_MdiChildActivate(object sender, EventArgs e)
        {
            // Any child not in the list leaves active null, so every sidebar button returns to the
            // idle colour. The employees screen highlights the Expense button.
            Form child = ActiveMdiChild;

            Button active = null;
            if (child is Home) active = btnMenuDashboard;
            else if (child is AlISales) active = btnMenuSale;
            else if (child is AllPurchase) active = btnMenuPurchase;
            else if (child is AllCustomers) active = btnMenuCustomers;
            else if (child is AllSuppliers) active = btnMenuSupplier;
            else if (child is AlIProducts) active = btnMenuProducts;
            else if (child is AllQuotations) active = btnMenuQuotation;
            else if (child is AllExpenses || child is AllEmployees) active = btnMenuExpense;
            else if (child is Reports) active = btnMenuReports;
            else if (child is Settings) active = btnMenuSettings;

            // Only Buttons are recoloured. The shortcut-letter labels are children of each button,
            // not of tlpMenu, so the loop never reaches them.
            foreach (Control c in tlpMenu.Controls)
            {
                if (c is Button b)
                    b.BackColor = (b == active) ? MenuActiveBackColor : MenuBackColor;
            }
        }

        private void ApplyUserPermissions()
        {

            using SqlConnection conn = new SqlConnection(ConnectionHelper.GetConnectionString());
            try
            {

                string query = "select * from Users where Username=@Username";
                using SqlCommand cmd = new SqlCommand(query, conn);
                // The lookup key is the text in lblUser, so that label has to hold the username
                // before Load runs. If no row matches, the UserAccess flags keep their earlier
                // values.
                cmd.Parameters.AddWithValue("@Username", lblUser.Text);
                using SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                DataTable dbdataset = new DataTable();
                sda.Fill(dbdataset);
                if (dbdataset.Rows.Count != 0)
                {
                    DataRow user = dbdataset.Rows[0];

                    UserAccess.Username = user["Username"].ToString();
                    // These columns count as granted only when they equal exactly 1. The two
                    // columns read through ReadPermission use Convert.ToBoolean, so any nonzero
                    // number counts there.
                    UserAccess.CanAccessSupplier = Convert.ToInt32(user["SuppliersScreen"]) == 1;
                    UserAccess.CanAccessPurchase = Convert.ToInt32(user["PurchaseScreen"]) == 1;
                    UserAccess.CanAccessProduct = Convert.ToInt32(user["ProductsScreen"]) == 1;
                    UserAccess.CanAccessCustomer = Convert.ToInt32(user["CustomersScreen"]) == 1;
                    UserAccess.CanAccessSale = Convert.ToInt32(user["SaleScreen"]) == 1;
                    UserAccess.CanAccessReport = Convert.ToInt32(user["ReportsScreen"]) == 1;
                    UserAccess.CanAccessSettings = Convert.ToInt32(user["SettingsScreen"]) == 1;
                    UserAccess.CanAccessExpense = ReadPermission(user, "ExpenseScreen");
                    UserAccess.CanAccessEmployee = ReadPermission(user, "EmployeeScreen");
                }



            }
            catch (Exception ex)
            {

                // Any failure (connection, query or column read) is shown as a message. Permission
                // flags assigned before the failure keep their new values, and the rest keep their
                // old ones.
                MessageBox.Show(ex.Message);
            }
        }

        // ExpenseScreen / EmployeeScreen arrived with the expense + employee modules,
        // so guard the read - an older DB without those columns defaults to "no access".
        private static bool ReadPermission(DataRow row, string column)
        {
            if (!row.Table.Columns.Contains(column)) return false;
            object value = row[column];
            // A missing column, null or DBNull gives false; otherwise the value goes through
            // Convert.ToBoolean, so 1 or true gives access.
            return value != null && value != DBNull.Value && Convert.ToBoolean(value);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components held in the container are released here, and only on an
            // explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code


        private System.Windows.Forms.Panel pnlSidebarFooter;
        private System.Windows.Forms.Panel pnlSidebarFooterLine;
        private System.Windows.Forms.Panel pnlSidebar;
        /// <summary>
        /// One-column table holding the ten menu buttons in fixed 46-pixel rows 0 to 9, followed by
        /// a percentage row that absorbs the remaining height.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpMenu;
        private System.Windows.Forms.Label lblMenuTitle;
        private System.Windows.Forms.Button btnMenuToggle;
        private System.Windows.Forms.ToolTip toolTipMenu;

        // Sidebar menu buttons
        private System.Windows.Forms.Button btnMenuDashboard;
        /// <summary>
        /// Each lblKey label sits inside its button, anchored right, and shows the same letter as
        /// that button's '&amp;' access key (for example "P&amp;urchase" shows "U").
        /// </summary>
        private System.Windows.Forms.Label lblKeyDashboard;
        private System.Windows.Forms.Button btnMenuSale;
        private System.Windows.Forms.Label lblKeySale;
        private System.Windows.Forms.Button btnMenuPurchase;
        private System.Windows.Forms.Label lblKeyPurchase;
        private System.Windows.Forms.Button btnMenuCustomers;
        private System.Windows.Forms.Label lblKeyCustomers;
        private System.Windows.Forms.Button btnMenuSupplier;
        private System.Windows.Forms.Label lblKeySupplier;
        private System.Windows.Forms.Button btnMenuProducts;
        private System.Windows.Forms.Label lblKeyProducts;
        private System.Windows.Forms.Button btnMenuQuotation;
        private System.Windows.Forms.Label lblKeyQuotation;
        private System.Windows.Forms.Button btnMenuExpense;
        private System.Windows.Forms.Label lblKeyExpense;
        private System.Windows.Forms.Button btnMenuReports;
        private System.Windows.Forms.Label lblKeyReports;
        private System.Windows.Forms.Button btnMenuSettings;
        private System.Windows.Forms.Label lblKeySettings;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Timer DateTimeTimer;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnMinimize;
        private System.Windows.Forms.ToolTip toolTip3;
        private PictureBox pictureBox3;
        private Label label6;
        private PictureBox pictureBox1;
        private Label lblVersion;
        private Label lblAppName;
        private Label lblBattery;
        private PictureBox pictureBox2;
        private Label labelDate;
        private Label label4;
        private Label labelTime;
        /// <summary>
        /// Public so code outside the form can set them. lblUser's text is the username
        /// ApplyUserPermissions looks up.
        /// </summary>
        public Label lblTrial;
        public Label lblUser;
        private PictureBox pictureBox4;

     

        /// <summary>
        /// Builds the borderless, maximized MDI container with the title bar docked at the top and
        /// the sidebar docked left, and wires Load, FormClosing and MdiChildActivate. The window
        /// has no frame, so btnMinimize and btnClose provide those actions.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            pnlSidebarFooter = new System.Windows.Forms.Panel();
            pnlSidebarFooterLine = new System.Windows.Forms.Panel();
            pictureBox4 = new System.Windows.Forms.PictureBox();
            lblUser = new System.Windows.Forms.Label();
            lblAppName = new System.Windows.Forms.Label();
            lblVersion = new System.Windows.Forms.Label();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            btnMinimize = new System.Windows.Forms.Button();
            btnClose = new System.Windows.Forms.Button();
            panel2 = new System.Windows.Forms.Panel();
            lblTrial = new System.Windows.Forms.Label();
            lblBattery = new System.Windows.Forms.Label();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            labelDate = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            labelTime = new System.Windows.Forms.Label();
            pictureBox3 = new System.Windows.Forms.PictureBox();
            label6 = new System.Windows.Forms.Label();
            btnMenuToggle = new System.Windows.Forms.Button();
            DateTimeTimer = new System.Windows.Forms.Timer(components);
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            toolTip2 = new System.Windows.Forms.ToolTip(components);
            toolTip3 = new System.Windows.Forms.ToolTip(components);
            toolTipMenu = new System.Windows.Forms.ToolTip(components);
            pnlSidebar = new System.Windows.Forms.Panel();
            tlpMenu = new System.Windows.Forms.TableLayoutPanel();
            btnMenuDashboard = new System.Windows.Forms.Button();
            lblKeyDashboard = new System.Windows.Forms.Label();
            btnMenuSale = new System.Windows.Forms.Button();
            lblKeySale = new System.Windows.Forms.Label();
            btnMenuPurchase = new System.Windows.Forms.Button();
            lblKeyPurchase = new System.Windows.Forms.Label();
            btnMenuCustomers = new System.Windows.Forms.Button();
            lblKeyCustomers = new System.Windows.Forms.Label();
            btnMenuSupplier = new System.Windows.Forms.Button();
            lblKeySupplier = new System.Windows.Forms.Label();
            btnMenuProducts = new System.Windows.Forms.Button();
            lblKeyProducts = new System.Windows.Forms.Label();
            btnMenuQuotation = new System.Windows.Forms.Button();
            lblKeyQuotation = new System.Windows.Forms.Label();
            btnMenuExpense = new System.Windows.Forms.Button();
            lblKeyExpense = new System.Windows.Forms.Label();
            btnMenuReports = new System.Windows.Forms.Button();
            lblKeyReports = new System.Windows.Forms.Label();
            btnMenuSettings = new System.Windows.Forms.Button();
            lblKeySettings = new System.Windows.Forms.Label();
            lblMenuTitle = new System.Windows.Forms.Label();
            pnlSidebarFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).BeginInit();
            pnlSidebar.SuspendLayout();
            tlpMenu.SuspendLayout();
            btnMenuDashboard.SuspendLayout();
            btnMenuSale.SuspendLayout();
            btnMenuPurchase.SuspendLayout();
            btnMenuCustomers.SuspendLayout();
            btnMenuSupplier.SuspendLayout();
            btnMenuProducts.SuspendLayout();
            btnMenuQuotation.SuspendLayout();
            btnMenuExpense.SuspendLayout();
            btnMenuReports.SuspendLayout();
            btnMenuSettings.SuspendLayout();
            SuspendLayout();
            // 
            // pnlSidebarFooter
            // 
            pnlSidebarFooter.BackColor = System.Drawing.Color.FromArgb(36, 50, 64);
            pnlSidebarFooter.Controls.Add(pnlSidebarFooterLine);
            pnlSidebarFooter.Controls.Add(pictureBox4);
            pnlSidebarFooter.Controls.Add(lblUser);
            pnlSidebarFooter.Controls.Add(lblAppName);
            pnlSidebarFooter.Controls.Add(lblVersion);
            pnlSidebarFooter.Controls.Add(pictureBox1);
            pnlSidebarFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlSidebarFooter.Location = new System.Drawing.Point(10, 609);
            pnlSidebarFooter.Name = "pnlSidebarFooter";
            pnlSidebarFooter.Size = new System.Drawing.Size(190, 104);
            pnlSidebarFooter.TabIndex = 3;
            // 
            // pnlSidebarFooterLine
            // 
            pnlSidebarFooterLine.BackColor = System.Drawing.Color.FromArgb(58, 80, 100);
            pnlSidebarFooterLine.Dock = System.Windows.Forms.DockStyle.Top;
            pnlSidebarFooterLine.Location = new System.Drawing.Point(0, 0);
            pnlSidebarFooterLine.Name = "pnlSidebarFooterLine";
            pnlSidebarFooterLine.Size = new System.Drawing.Size(190, 1);
            pnlSidebarFooterLine.TabIndex = 48;
            // 
            // pictureBox4
            // 
            pictureBox4.BackColor = System.Drawing.Color.Transparent;
            pictureBox4.Image = Resources.logged_user_white_24;
            pictureBox4.Location = new System.Drawing.Point(8, 72);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new System.Drawing.Size(24, 22);
            pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pictureBox4.TabIndex = 47;
            pictureBox4.TabStop = false;
            // 
            // lblUser
            // 
            lblUser.AutoSize = true;
            lblUser.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblUser.ForeColor = System.Drawing.Color.White;
            lblUser.Location = new System.Drawing.Point(36, 72);
            lblUser.Name = "lblUser";
            lblUser.Size = new System.Drawing.Size(52, 21);
            lblUser.TabIndex = 47;
            lblUser.Text = "lblUser";
            // 
            // lblAppName
            // 
            lblAppName.AutoSize = true;
            lblAppName.Font = new System.Drawing.Font("Century Gothic", 18F, System.Drawing.FontStyle.Bold);
            lblAppName.ForeColor = System.Drawing.Color.WhiteSmoke;
            lblAppName.Location = new System.Drawing.Point(46, 10);
            lblAppName.Name = "lblAppName";
            lblAppName.Size = new System.Drawing.Size(111, 28);
            lblAppName.TabIndex = 42;
            lblAppName.Text = "ShopLog";
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            lblVersion.ForeColor = System.Drawing.Color.FromArgb(143, 160, 176);
            lblVersion.Location = new System.Drawing.Point(50, 42);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new System.Drawing.Size(23, 13);
            lblVersion.TabIndex = 41;
            lblVersion.Text = "Ver";
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = System.Drawing.Color.Transparent;
            pictureBox1.Image = Resources.shoplogo;
            pictureBox1.Location = new System.Drawing.Point(4, 12);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(40, 34);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 40;
            pictureBox1.TabStop = false;
            // 
            // btnMinimize
            // 
            btnMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnMinimize.BackColor = System.Drawing.Color.FromArgb(35, 47, 62);
            btnMinimize.Cursor = System.Windows.Forms.Cursors.Hand;
            btnMinimize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnMinimize.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnMinimize.ForeColor = System.Drawing.Color.FromArgb(143, 160, 176);
            btnMinimize.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMinimize.Location = new System.Drawing.Point(1141, 5);
            btnMinimize.Name = "btnMinimize";
            btnMinimize.Size = new System.Drawing.Size(65, 32);
            btnMinimize.TabIndex = 0;
            btnMinimize.Text = "-";
            btnMinimize.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            toolTip3.SetToolTip(btnMinimize, "Minimize Application");
            btnMinimize.UseVisualStyleBackColor = false;
            btnMinimize.Click += btnMinimize_Click;
            // 
            // btnClose
            // 
            btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnClose.BackColor = System.Drawing.Color.FromArgb(35, 47, 62);
            btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(254, 226, 226);
            btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(254, 226, 226);
            btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnClose.ForeColor = System.Drawing.Color.FromArgb(143, 160, 176);
            btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnClose.Location = new System.Drawing.Point(1212, 5);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(65, 32);
            btnClose.TabIndex = 1;
            btnClose.Text = "X";
            toolTip3.SetToolTip(btnClose, "Exit Appplication");
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.FromArgb(35, 47, 62);
            panel2.Controls.Add(lblTrial);
            panel2.Controls.Add(lblBattery);
            panel2.Controls.Add(pictureBox2);
            panel2.Controls.Add(btnMinimize);
            panel2.Controls.Add(labelDate);
            panel2.Controls.Add(label4);
            panel2.Controls.Add(labelTime);
            panel2.Controls.Add(btnClose);
            panel2.Controls.Add(pictureBox3);
            panel2.Controls.Add(label6);
            panel2.Controls.Add(btnMenuToggle);
            panel2.Dock = System.Windows.Forms.DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(1289, 43);
            panel2.TabIndex = 0;
            // 
            // lblTrial
            // 
            lblTrial.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblTrial.AutoSize = true;
            lblTrial.BackColor = System.Drawing.Color.Transparent;
            lblTrial.Cursor = System.Windows.Forms.Cursors.Hand;
            lblTrial.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTrial.ForeColor = System.Drawing.Color.Orange;
            lblTrial.Location = new System.Drawing.Point(222, 10);
            lblTrial.Name = "lblTrial";
            lblTrial.Size = new System.Drawing.Size(378, 19);
            lblTrial.TabIndex = 46;
            lblTrial.Text = "Trial Version - days remaining (Click to Activate)";
            toolTip3.SetToolTip(lblTrial, "Click to activate your license");
            lblTrial.Visible = false;
            lblTrial.Click += lblTrial_Click;
            // 
            // lblBattery
            // 
            lblBattery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            lblBattery.AutoSize = true;
            lblBattery.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblBattery.ForeColor = System.Drawing.Color.White;
            lblBattery.Location = new System.Drawing.Point(1064, 14);
            lblBattery.Name = "lblBattery";
            lblBattery.Size = new System.Drawing.Size(23, 16);
            lblBattery.TabIndex = 44;
            lblBattery.Text = "btr";
            lblBattery.Visible = false;
            // 
            // pictureBox2
            // 
            pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            pictureBox2.Location = new System.Drawing.Point(1033, -15);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(102, 72);
            pictureBox2.TabIndex = 42;
            pictureBox2.TabStop = false;
            pictureBox2.Visible = false;
            // 
            // labelDate
            // 
            labelDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            labelDate.AutoSize = false;
            labelDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelDate.ForeColor = System.Drawing.Color.White;
            labelDate.Location = new System.Drawing.Point(771, 12);
            labelDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelDate.Name = "labelDate";
            labelDate.Size = new System.Drawing.Size(270, 18);
            labelDate.TabIndex = 40;
            labelDate.Text = "DATE";
            // 
            // label4
            // 
            label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label4.ForeColor = System.Drawing.Color.OrangeRed;
            label4.Location = new System.Drawing.Point(751, 11);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(13, 18);
            label4.TabIndex = 43;
            label4.Text = "|";
            // 
            // labelTime
            // 
            labelTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            labelTime.AutoSize = false;
            labelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelTime.ForeColor = System.Drawing.SystemColors.HighlightText;
            labelTime.Location = new System.Drawing.Point(675, 12);
            labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            labelTime.Name = "labelTime";
            labelTime.Size = new System.Drawing.Size(70, 18);
            labelTime.TabIndex = 41;
            labelTime.Text = "TIME";
            // 
            // pictureBox3
            // 
            pictureBox3.BackColor = System.Drawing.Color.Transparent;
            pictureBox3.Image = Resources.melvalix_logo_transparent;
            pictureBox3.Location = new System.Drawing.Point(142, 9);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(25, 23);
            pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pictureBox3.TabIndex = 39;
            pictureBox3.TabStop = false;
            toolTip1.SetToolTip(pictureBox3, "Software & Web Development");
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.BackColor = System.Drawing.Color.FromArgb(35, 47, 62);
            label6.Font = new System.Drawing.Font("Century Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label6.ForeColor = System.Drawing.Color.White;
            label6.Location = new System.Drawing.Point(49, 4);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(146, 32);
            label6.TabIndex = 38;
            label6.Text = "CODEWO   S";
            toolTip1.SetToolTip(label6, "Software & Web Development");
            // 
            // btnMenuToggle
            // 
            btnMenuToggle.BackColor = System.Drawing.Color.FromArgb(35, 47, 62);
            btnMenuToggle.Cursor = System.Windows.Forms.Cursors.Hand;
            btnMenuToggle.FlatAppearance.BorderSize = 0;
            btnMenuToggle.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(58, 80, 100);
            btnMenuToggle.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(50, 69, 86);
            btnMenuToggle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnMenuToggle.Font = new System.Drawing.Font("Segoe UI Symbol", 14.25F);
            btnMenuToggle.ForeColor = System.Drawing.Color.White;
            btnMenuToggle.Location = new System.Drawing.Point(0, 0);
            btnMenuToggle.Name = "btnMenuToggle";
            btnMenuToggle.Size = new System.Drawing.Size(44, 43);
            btnMenuToggle.TabIndex = 50;
            btnMenuToggle.TabStop = false;
            btnMenuToggle.Text = "☰";
            toolTipMenu.SetToolTip(btnMenuToggle, "Show / hide menu");
            btnMenuToggle.UseVisualStyleBackColor = false;
            btnMenuToggle.Click += btnMenuToggle_Click;
            // 
            // DateTimeTimer
            // 
            DateTimeTimer.Tick += DateTimeTimer_Tick;
            // 
            // toolTip1
            // 
            toolTip1.IsBalloon = true;
            toolTip1.ToolTipTitle = "Hello, I am MELVALIX";
            // 
            // toolTip3
            // 
            toolTip3.IsBalloon = true;
            toolTip3.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            toolTip3.ToolTipTitle = "Application";
            // 
            // pnlSidebar
            // 
            pnlSidebar.BackColor = System.Drawing.Color.FromArgb(36, 50, 64);
            pnlSidebar.Controls.Add(tlpMenu);
            pnlSidebar.Controls.Add(lblMenuTitle);
            pnlSidebar.Controls.Add(pnlSidebarFooter);
            pnlSidebar.Dock = System.Windows.Forms.DockStyle.Left;
            pnlSidebar.Location = new System.Drawing.Point(0, 43);
            pnlSidebar.Name = "pnlSidebar";
            pnlSidebar.Padding = new System.Windows.Forms.Padding(10, 12, 10, 12);
            pnlSidebar.Size = new System.Drawing.Size(210, 725);
            pnlSidebar.TabIndex = 2;
            // 
            // tlpMenu
            // 
            tlpMenu.ColumnCount = 1;
            tlpMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMenu.Controls.Add(btnMenuDashboard, 0, 0);
            tlpMenu.Controls.Add(btnMenuSale, 0, 1);
            tlpMenu.Controls.Add(btnMenuPurchase, 0, 2);
            tlpMenu.Controls.Add(btnMenuCustomers, 0, 3);
            tlpMenu.Controls.Add(btnMenuSupplier, 0, 4);
            tlpMenu.Controls.Add(btnMenuProducts, 0, 5);
            tlpMenu.Controls.Add(btnMenuQuotation, 0, 6);
            tlpMenu.Controls.Add(btnMenuExpense, 0, 7);
            tlpMenu.Controls.Add(btnMenuReports, 0, 8);
            tlpMenu.Controls.Add(btnMenuSettings, 0, 9);
            tlpMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpMenu.Location = new System.Drawing.Point(10, 42);
            tlpMenu.Name = "tlpMenu";
            tlpMenu.RowCount = 11;
            tlpMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            tlpMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            tlpMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            tlpMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            tlpMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            tlpMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            tlpMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            tlpMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            tlpMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            tlpMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            tlpMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpMenu.Size = new System.Drawing.Size(190, 567);
            tlpMenu.TabIndex = 1;
            // 
            // btnMenuDashboard
            // 
            btnMenuDashboard.BackColor = System.Drawing.Color.FromArgb(36, 50, 64);
            btnMenuDashboard.Controls.Add(lblKeyDashboard);
            btnMenuDashboard.Cursor = System.Windows.Forms.Cursors.Hand;
            btnMenuDashboard.Dock = System.Windows.Forms.DockStyle.Fill;
            btnMenuDashboard.FlatAppearance.BorderSize = 0;
            btnMenuDashboard.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(58, 80, 100);
            btnMenuDashboard.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(50, 69, 86);
            btnMenuDashboard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnMenuDashboard.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F);
            btnMenuDashboard.ForeColor = System.Drawing.Color.FromArgb(233, 238, 242);
            btnMenuDashboard.Image = Resources.menu_dashboard;
            btnMenuDashboard.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuDashboard.Location = new System.Drawing.Point(0, 1);
            btnMenuDashboard.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            btnMenuDashboard.Name = "btnMenuDashboard";
            btnMenuDashboard.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            btnMenuDashboard.Size = new System.Drawing.Size(190, 44);
            btnMenuDashboard.TabIndex = 0;
            btnMenuDashboard.TabStop = false;
            btnMenuDashboard.Text = "  &Dashboard";
            btnMenuDashboard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuDashboard.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnMenuDashboard.UseVisualStyleBackColor = false;
            btnMenuDashboard.Click += btnMenuDashboard_Click;
            // 
            // lblKeyDashboard
            // 
            lblKeyDashboard.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblKeyDashboard.AutoSize = true;
            lblKeyDashboard.BackColor = System.Drawing.Color.FromArgb(46, 63, 79);
            lblKeyDashboard.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            lblKeyDashboard.ForeColor = System.Drawing.Color.FromArgb(143, 160, 176);
            lblKeyDashboard.Location = new System.Drawing.Point(162, 14);
            lblKeyDashboard.Name = "lblKeyDashboard";
            lblKeyDashboard.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            lblKeyDashboard.Size = new System.Drawing.Size(21, 15);
            lblKeyDashboard.TabIndex = 0;
            lblKeyDashboard.Text = "D";
            // 
            // btnMenuSale
            // 
            btnMenuSale.BackColor = System.Drawing.Color.FromArgb(36, 50, 64);
            btnMenuSale.Controls.Add(lblKeySale);
            btnMenuSale.Cursor = System.Windows.Forms.Cursors.Hand;
            btnMenuSale.Dock = System.Windows.Forms.DockStyle.Fill;
            btnMenuSale.FlatAppearance.BorderSize = 0;
            btnMenuSale.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(58, 80, 100);
            btnMenuSale.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(50, 69, 86);
            btnMenuSale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnMenuSale.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F);
            btnMenuSale.ForeColor = System.Drawing.Color.FromArgb(233, 238, 242);
            btnMenuSale.Image = Resources.menu_sale;
            btnMenuSale.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuSale.Location = new System.Drawing.Point(0, 47);
            btnMenuSale.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            btnMenuSale.Name = "btnMenuSale";
            btnMenuSale.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            btnMenuSale.Size = new System.Drawing.Size(190, 44);
            btnMenuSale.TabIndex = 1;
            btnMenuSale.TabStop = false;
            btnMenuSale.Text = "  &Sale";
            btnMenuSale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuSale.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnMenuSale.UseVisualStyleBackColor = false;
            btnMenuSale.Click += btnMenuSale_Click;
            // 
            // lblKeySale
            // 
            lblKeySale.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblKeySale.AutoSize = true;
            lblKeySale.BackColor = System.Drawing.Color.FromArgb(46, 63, 79);
            lblKeySale.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            lblKeySale.ForeColor = System.Drawing.Color.FromArgb(143, 160, 176);
            lblKeySale.Location = new System.Drawing.Point(162, 14);
            lblKeySale.Name = "lblKeySale";
            lblKeySale.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            lblKeySale.Size = new System.Drawing.Size(19, 15);
            lblKeySale.TabIndex = 0;
            lblKeySale.Text = "S";
            // 
            // btnMenuPurchase
            // 
            btnMenuPurchase.BackColor = System.Drawing.Color.FromArgb(36, 50, 64);
            btnMenuPurchase.Controls.Add(lblKeyPurchase);
            btnMenuPurchase.Cursor = System.Windows.Forms.Cursors.Hand;
            btnMenuPurchase.Dock = System.Windows.Forms.DockStyle.Fill;
            btnMenuPurchase.FlatAppearance.BorderSize = 0;
            btnMenuPurchase.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(58, 80, 100);
            btnMenuPurchase.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(50, 69, 86);
            btnMenuPurchase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnMenuPurchase.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F);
            btnMenuPurchase.ForeColor = System.Drawing.Color.FromArgb(233, 238, 242);
            btnMenuPurchase.Image = Resources.menu_purchase;
            btnMenuPurchase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuPurchase.Location = new System.Drawing.Point(0, 93);
            btnMenuPurchase.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            btnMenuPurchase.Name = "btnMenuPurchase";
            btnMenuPurchase.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            btnMenuPurchase.Size = new System.Drawing.Size(190, 44);
            btnMenuPurchase.TabIndex = 2;
            btnMenuPurchase.TabStop = false;
            btnMenuPurchase.Text = "  P&urchase";
            btnMenuPurchase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuPurchase.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnMenuPurchase.UseVisualStyleBackColor = false;
            btnMenuPurchase.Click += btnMenuPurchase_Click;
            // 
            // lblKeyPurchase
            // 
            lblKeyPurchase.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblKeyPurchase.AutoSize = true;
            lblKeyPurchase.BackColor = System.Drawing.Color.FromArgb(46, 63, 79);
            lblKeyPurchase.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            lblKeyPurchase.ForeColor = System.Drawing.Color.FromArgb(143, 160, 176);
            lblKeyPurchase.Location = new System.Drawing.Point(162, 14);
            lblKeyPurchase.Name = "lblKeyPurchase";
            lblKeyPurchase.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            lblKeyPurchase.Size = new System.Drawing.Size(21, 15);
            lblKeyPurchase.TabIndex = 0;
            lblKeyPurchase.Text = "U";
            // 
            // btnMenuCustomers
            // 
            btnMenuCustomers.BackColor = System.Drawing.Color.FromArgb(36, 50, 64);
            btnMenuCustomers.Controls.Add(lblKeyCustomers);
            btnMenuCustomers.Cursor = System.Windows.Forms.Cursors.Hand;
            btnMenuCustomers.Dock = System.Windows.Forms.DockStyle.Fill;
            btnMenuCustomers.FlatAppearance.BorderSize = 0;
            btnMenuCustomers.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(58, 80, 100);
            btnMenuCustomers.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(50, 69, 86);
            btnMenuCustomers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnMenuCustomers.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F);
            btnMenuCustomers.ForeColor = System.Drawing.Color.FromArgb(233, 238, 242);
            btnMenuCustomers.Image = Resources.menu_customers;
            btnMenuCustomers.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuCustomers.Location = new System.Drawing.Point(0, 139);
            btnMenuCustomers.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            btnMenuCustomers.Name = "btnMenuCustomers";
            btnMenuCustomers.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            btnMenuCustomers.Size = new System.Drawing.Size(190, 44);
            btnMenuCustomers.TabIndex = 3;
            btnMenuCustomers.TabStop = false;
            btnMenuCustomers.Text = "  &Customers";
            btnMenuCustomers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuCustomers.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnMenuCustomers.UseVisualStyleBackColor = false;
            btnMenuCustomers.Click += btnMenuCustomers_Click;
            // 
            // lblKeyCustomers
            // 
            lblKeyCustomers.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblKeyCustomers.AutoSize = true;
            lblKeyCustomers.BackColor = System.Drawing.Color.FromArgb(46, 63, 79);
            lblKeyCustomers.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            lblKeyCustomers.ForeColor = System.Drawing.Color.FromArgb(143, 160, 176);
            lblKeyCustomers.Location = new System.Drawing.Point(162, 14);
            lblKeyCustomers.Name = "lblKeyCustomers";
            lblKeyCustomers.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            lblKeyCustomers.Size = new System.Drawing.Size(20, 15);
            lblKeyCustomers.TabIndex = 0;
            lblKeyCustomers.Text = "C";
            // 
            // btnMenuSupplier
            // 
            btnMenuSupplier.BackColor = System.Drawing.Color.FromArgb(36, 50, 64);
            btnMenuSupplier.Controls.Add(lblKeySupplier);
            btnMenuSupplier.Cursor = System.Windows.Forms.Cursors.Hand;
            btnMenuSupplier.Dock = System.Windows.Forms.DockStyle.Fill;
            btnMenuSupplier.FlatAppearance.BorderSize = 0;
            btnMenuSupplier.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(58, 80, 100);
            btnMenuSupplier.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(50, 69, 86);
            btnMenuSupplier.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnMenuSupplier.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F);
            btnMenuSupplier.ForeColor = System.Drawing.Color.FromArgb(233, 238, 242);
            btnMenuSupplier.Image = Resources.menu_supplier;
            btnMenuSupplier.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuSupplier.Location = new System.Drawing.Point(0, 185);
            btnMenuSupplier.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            btnMenuSupplier.Name = "btnMenuSupplier";
            btnMenuSupplier.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            btnMenuSupplier.Size = new System.Drawing.Size(190, 44);
            btnMenuSupplier.TabIndex = 4;
            btnMenuSupplier.TabStop = false;
            btnMenuSupplier.Text = "  Suppli&er";
            btnMenuSupplier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuSupplier.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnMenuSupplier.UseVisualStyleBackColor = false;
            btnMenuSupplier.Click += btnMenuSupplier_Click;
            // 
            // lblKeySupplier
            // 
            lblKeySupplier.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblKeySupplier.AutoSize = true;
            lblKeySupplier.BackColor = System.Drawing.Color.FromArgb(46, 63, 79);
            lblKeySupplier.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            lblKeySupplier.ForeColor = System.Drawing.Color.FromArgb(143, 160, 176);
            lblKeySupplier.Location = new System.Drawing.Point(162, 14);
            lblKeySupplier.Name = "lblKeySupplier";
            lblKeySupplier.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            lblKeySupplier.Size = new System.Drawing.Size(19, 15);
            lblKeySupplier.TabIndex = 0;
            lblKeySupplier.Text = "E";
            // 
            // btnMenuProducts
            // 
            btnMenuProducts.BackColor = System.Drawing.Color.FromArgb(36, 50, 64);
            btnMenuProducts.Controls.Add(lblKeyProducts);
            btnMenuProducts.Cursor = System.Windows.Forms.Cursors.Hand;
            btnMenuProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            btnMenuProducts.FlatAppearance.BorderSize = 0;
            btnMenuProducts.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(58, 80, 100);
            btnMenuProducts.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(50, 69, 86);
            btnMenuProducts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnMenuProducts.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F);
            btnMenuProducts.ForeColor = System.Drawing.Color.FromArgb(233, 238, 242);
            btnMenuProducts.Image = Resources.menu_products;
            btnMenuProducts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuProducts.Location = new System.Drawing.Point(0, 231);
            btnMenuProducts.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            btnMenuProducts.Name = "btnMenuProducts";
            btnMenuProducts.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            btnMenuProducts.Size = new System.Drawing.Size(190, 44);
            btnMenuProducts.TabIndex = 5;
            btnMenuProducts.TabStop = false;
            btnMenuProducts.Text = "  &Products";
            btnMenuProducts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuProducts.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnMenuProducts.UseVisualStyleBackColor = false;
            btnMenuProducts.Click += btnMenuProducts_Click;
            // 
            // lblKeyProducts
            // 
            lblKeyProducts.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblKeyProducts.AutoSize = true;
            lblKeyProducts.BackColor = System.Drawing.Color.FromArgb(46, 63, 79);
            lblKeyProducts.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            lblKeyProducts.ForeColor = System.Drawing.Color.FromArgb(143, 160, 176);
            lblKeyProducts.Location = new System.Drawing.Point(162, 14);
            lblKeyProducts.Name = "lblKeyProducts";
            lblKeyProducts.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            lblKeyProducts.Size = new System.Drawing.Size(20, 15);
            lblKeyProducts.TabIndex = 0;
            lblKeyProducts.Text = "P";
            // 
            // btnMenuQuotation
            // 
            btnMenuQuotation.BackColor = System.Drawing.Color.FromArgb(36, 50, 64);
            btnMenuQuotation.Controls.Add(lblKeyQuotation);
            btnMenuQuotation.Cursor = System.Windows.Forms.Cursors.Hand;
            btnMenuQuotation.Dock = System.Windows.Forms.DockStyle.Fill;
            btnMenuQuotation.FlatAppearance.BorderSize = 0;
            btnMenuQuotation.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(58, 80, 100);
            btnMenuQuotation.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(50, 69, 86);
            btnMenuQuotation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnMenuQuotation.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F);
            btnMenuQuotation.ForeColor = System.Drawing.Color.FromArgb(233, 238, 242);
            btnMenuQuotation.Image = Resources.menu_quotation;
            btnMenuQuotation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuQuotation.Location = new System.Drawing.Point(0, 277);
            btnMenuQuotation.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            btnMenuQuotation.Name = "btnMenuQuotation";
            btnMenuQuotation.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            btnMenuQuotation.Size = new System.Drawing.Size(190, 44);
            btnMenuQuotation.TabIndex = 6;
            btnMenuQuotation.TabStop = false;
            btnMenuQuotation.Text = "  &Quotation";
            btnMenuQuotation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuQuotation.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnMenuQuotation.UseVisualStyleBackColor = false;
            btnMenuQuotation.Click += btnMenuQuotation_Click;
            // 
            // lblKeyQuotation
            // 
            lblKeyQuotation.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblKeyQuotation.AutoSize = true;
            lblKeyQuotation.BackColor = System.Drawing.Color.FromArgb(46, 63, 79);
            lblKeyQuotation.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            lblKeyQuotation.ForeColor = System.Drawing.Color.FromArgb(143, 160, 176);
            lblKeyQuotation.Location = new System.Drawing.Point(162, 14);
            lblKeyQuotation.Name = "lblKeyQuotation";
            lblKeyQuotation.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            lblKeyQuotation.Size = new System.Drawing.Size(21, 15);
            lblKeyQuotation.TabIndex = 0;
            lblKeyQuotation.Text = "Q";
            // 
            // btnMenuExpense
            // 
            btnMenuExpense.BackColor = System.Drawing.Color.FromArgb(36, 50, 64);
            btnMenuExpense.Controls.Add(lblKeyExpense);
            btnMenuExpense.Cursor = System.Windows.Forms.Cursors.Hand;
            btnMenuExpense.Dock = System.Windows.Forms.DockStyle.Fill;
            btnMenuExpense.FlatAppearance.BorderSize = 0;
            btnMenuExpense.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(58, 80, 100);
            btnMenuExpense.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(50, 69, 86);
            btnMenuExpense.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnMenuExpense.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F);
            btnMenuExpense.ForeColor = System.Drawing.Color.FromArgb(233, 238, 242);
            btnMenuExpense.Image = Resources.menu_expense;
            btnMenuExpense.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuExpense.Location = new System.Drawing.Point(0, 323);
            btnMenuExpense.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            btnMenuExpense.Name = "btnMenuExpense";
            btnMenuExpense.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            btnMenuExpense.Size = new System.Drawing.Size(190, 44);
            btnMenuExpense.TabIndex = 7;
            btnMenuExpense.TabStop = false;
            btnMenuExpense.Text = "  E&xpense";
            btnMenuExpense.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuExpense.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnMenuExpense.UseVisualStyleBackColor = false;
            btnMenuExpense.Click += btnMenuExpense_Click;
            // 
            // lblKeyExpense
            // 
            lblKeyExpense.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblKeyExpense.AutoSize = true;
            lblKeyExpense.BackColor = System.Drawing.Color.FromArgb(46, 63, 79);
            lblKeyExpense.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            lblKeyExpense.ForeColor = System.Drawing.Color.FromArgb(143, 160, 176);
            lblKeyExpense.Location = new System.Drawing.Point(162, 14);
            lblKeyExpense.Name = "lblKeyExpense";
            lblKeyExpense.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            lblKeyExpense.Size = new System.Drawing.Size(20, 15);
            lblKeyExpense.TabIndex = 0;
            lblKeyExpense.Text = "X";
            // 
            // btnMenuReports
            // 
            btnMenuReports.BackColor = System.Drawing.Color.FromArgb(36, 50, 64);
            btnMenuReports.Controls.Add(lblKeyReports);
            btnMenuReports.Cursor = System.Windows.Forms.Cursors.Hand;
            btnMenuReports.Dock = System.Windows.Forms.DockStyle.Fill;
            btnMenuReports.FlatAppearance.BorderSize = 0;
            btnMenuReports.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(58, 80, 100);
            btnMenuReports.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(50, 69, 86);
            btnMenuReports.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnMenuReports.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F);
            btnMenuReports.ForeColor = System.Drawing.Color.FromArgb(233, 238, 242);
            btnMenuReports.Image = Resources.menu_reports;
            btnMenuReports.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuReports.Location = new System.Drawing.Point(0, 369);
            btnMenuReports.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            btnMenuReports.Name = "btnMenuReports";
            btnMenuReports.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            btnMenuReports.Size = new System.Drawing.Size(190, 44);
            btnMenuReports.TabIndex = 8;
            btnMenuReports.TabStop = false;
            btnMenuReports.Text = "  &Report";
            btnMenuReports.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuReports.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnMenuReports.UseVisualStyleBackColor = false;
            btnMenuReports.Click += btnMenuReports_Click;
            // 
            // lblKeyReports
            // 
            lblKeyReports.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblKeyReports.AutoSize = true;
            lblKeyReports.BackColor = System.Drawing.Color.FromArgb(46, 63, 79);
            lblKeyReports.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            lblKeyReports.ForeColor = System.Drawing.Color.FromArgb(143, 160, 176);
            lblKeyReports.Location = new System.Drawing.Point(162, 14);
            lblKeyReports.Name = "lblKeyReports";
            lblKeyReports.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            lblKeyReports.Size = new System.Drawing.Size(20, 15);
            lblKeyReports.TabIndex = 0;
            lblKeyReports.Text = "R";
            // 
            // btnMenuSettings
            // 
            btnMenuSettings.BackColor = System.Drawing.Color.FromArgb(36, 50, 64);
            btnMenuSettings.Controls.Add(lblKeySettings);
            btnMenuSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            btnMenuSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            btnMenuSettings.FlatAppearance.BorderSize = 0;
            btnMenuSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(58, 80, 100);
            btnMenuSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(50, 69, 86);
            btnMenuSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnMenuSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F);
            btnMenuSettings.ForeColor = System.Drawing.Color.FromArgb(233, 238, 242);
            btnMenuSettings.Image = Resources.menu_settings;
            btnMenuSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuSettings.Location = new System.Drawing.Point(0, 415);
            btnMenuSettings.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            btnMenuSettings.Name = "btnMenuSettings";
            btnMenuSettings.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            btnMenuSettings.Size = new System.Drawing.Size(190, 44);
            btnMenuSettings.TabIndex = 9;
            btnMenuSettings.TabStop = false;
            btnMenuSettings.Text = "  Se&ttings";
            btnMenuSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMenuSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnMenuSettings.UseVisualStyleBackColor = false;
            btnMenuSettings.Click += btnMenuSettings_Click;
            // 
            // lblKeySettings
            // 
            lblKeySettings.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblKeySettings.AutoSize = true;
            lblKeySettings.BackColor = System.Drawing.Color.FromArgb(46, 63, 79);
            lblKeySettings.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            lblKeySettings.ForeColor = System.Drawing.Color.FromArgb(143, 160, 176);
            lblKeySettings.Location = new System.Drawing.Point(162, 14);
            lblKeySettings.Name = "lblKeySettings";
            lblKeySettings.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            lblKeySettings.Size = new System.Drawing.Size(19, 15);
            lblKeySettings.TabIndex = 0;
            lblKeySettings.Text = "T";
            // 
            // lblMenuTitle
            // 
            lblMenuTitle.Dock = System.Windows.Forms.DockStyle.Top;
            lblMenuTitle.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold);
            lblMenuTitle.ForeColor = System.Drawing.Color.FromArgb(143, 160, 176);
            lblMenuTitle.Location = new System.Drawing.Point(10, 12);
            lblMenuTitle.Name = "lblMenuTitle";
            lblMenuTitle.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            lblMenuTitle.Size = new System.Drawing.Size(190, 30);
            lblMenuTitle.TabIndex = 0;
            lblMenuTitle.Text = "MENU";
            lblMenuTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Form1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(1289, 768);
            Controls.Add(pnlSidebar);
            Controls.Add(panel2);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            IsMdiContainer = true;
            Name = "Form1";
            Text = "WindowsApplicationDemo1";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            FormClosing += Form1_FormClosing;
            Load += Form1_Load;
            MdiChildActivate += Form1_MdiChildActivate;
            pnlSidebarFooter.ResumeLayout(false);
            pnlSidebarFooter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox4).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).EndInit();
            pnlSidebar.ResumeLayout(false);
            tlpMenu.ResumeLayout(false);
            btnMenuDashboard.ResumeLayout(false);
            btnMenuDashboard.PerformLayout();
            btnMenuSale.ResumeLayout(false);
            btnMenuSale.PerformLayout();
            btnMenuPurchase.ResumeLayout(false);
            btnMenuPurchase.PerformLayout();
            btnMenuCustomers.ResumeLayout(false);
            btnMenuCustomers.PerformLayout();
            btnMenuSupplier.ResumeLayout(false);
            btnMenuSupplier.PerformLayout();
            btnMenuProducts.ResumeLayout(false);
            btnMenuProducts.PerformLayout();
            btnMenuQuotation.ResumeLayout(false);
            btnMenuQuotation.PerformLayout();
            btnMenuExpense.ResumeLayout(false);
            btnMenuExpense.PerformLayout();
            btnMenuReports.ResumeLayout(false);
            btnMenuReports.PerformLayout();
            btnMenuSettings.ResumeLayout(false);
            btnMenuSettings.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
