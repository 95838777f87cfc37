/*
 * Builds a borderless settings page whose row of tile buttons and master-data tiles each open a
 * modal dialog, alongside a language picker and a card showing the licence tier. The constructor
 * lays out the controls, translates captions when the language is not English, and hooks a custom
 * painter onto every button. The Load handler then enables or disables tiles by user and plan,
 * fills the language list and sets the plan card. Disabled buttons are redrawn with a muted fill,
 * a half-transparent image and struck-through text. Backup and restore choose a server, client or
 * standalone path from the saved PCType setting, and the chosen language is saved to application
 * settings for the next start.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using stockManagement.Properties;

namespace stockManagement
{
    public class Settings : Form
    {
        public Settings()
        {
            InitializeComponent();
            // ApplyLanguage must follow InitializeComponent because it writes to controls that
            // only exist once that method has created them.
            ApplyLanguage();
            // Any disabled button is drawn muted with struck-through text so
            // enabled / disabled is obvious.
            HookDisabledButtons(this);
        }

        /// <summary>
        /// Walks the control tree depth first, so buttons nested inside panels and the tab table
        /// get the handler too, not only direct children of the form. Removing the handler before
        /// adding it keeps a single subscription per button if this runs again over the same tree.
        /// </summary>
        private static void HookDisabledButtons(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                var b = c as Button;
                if (b != null)
                {
                    b.Paint -= DisabledButton_Paint;
                    b.Paint += DisabledButton_Paint;
                }
                if (c.HasChildren) HookDisabledButtons(c);
            }
        }

        /// <summary>
        /// Returns at once for enabled buttons, leaving their normal look. For a disabled button it
        /// fills the whole client area itself, so the button's usual face is covered by this
        /// drawing.
        /// </summary>
        private static void DisabledButton_Paint(object sender, PaintEventArgs e)
        {
            var btn = (Button)sender;
            if (btn.Enabled) return;
            Graphics g = e.Graphics;
            Rectangle bounds = btn.ClientRectangle;
            // Draw the fill and border ourselves, then a half-transparent image
            // and struck-through text on top.
            Color fill = btn.BackColor;
            using (var bg = new SolidBrush(fill))
                g.FillRectangle(bg, bounds);
            // Only flat buttons with a non-zero border get an outline; subtracting one from width
            // and height keeps the pen's right and bottom edges inside the client area.
            if (btn.FlatStyle == FlatStyle.Flat && btn.FlatAppearance.BorderSize > 0)
            {
                using (var pen = new Pen(btn.FlatAppearance.BorderColor, btn.FlatAppearance.BorderSize))
                    g.DrawRectangle(pen, 0, 0, bounds.Width - 1, bounds.Height - 1);
            }
            // Text colour depends on whether the fill is dark or light.
            Color textColor = fill.GetBrightness() < 0.5f
                ? Color.FromArgb(150, 148, 142)
                : Color.FromArgb(140, 130, 110);

            // The content area is the client rectangle shrunk by the button's Padding plus two
            // pixels on each side. For a 92 by 94 button with no padding this is the box from
            // (2,2) to (90,92), 88 by 90.
            Rectangle content = Rectangle.FromLTRB(
                bounds.Left + btn.Padding.Left + 2, bounds.Top + btn.Padding.Top + 2,
                bounds.Right - btn.Padding.Right - 2, bounds.Bottom - btn.Padding.Bottom - 2);

            if (btn.Image != null)
            {
                // The image starts centred and the two switches below move it to an edge; Center
                // and Middle alignments match no case and keep the centred value. For example, a
                // 32-pixel-wide image in an 88-wide content area starting at 2 gets x = 2 + (88 -
                // 32) / 2 = 30.
                int x = content.Left + (content.Width - btn.Image.Width) / 2;
                int y = content.Top + (content.Height - btn.Image.Height) / 2;
                switch (btn.ImageAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.BottomLeft:
                        x = content.Left;
                        break;
                    case ContentAlignment.TopRight:
                    case ContentAlignment.MiddleRight:
                    case ContentAlignment.BottomRight:
                        x = content.Right - btn.Image.Width;
                        break;
                }
                // TopCenter, the setting on the tab buttons, pins the image to content.Top while
                // keeping the centred x.
                switch (btn.ImageAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.TopRight:
                        y = content.Top;
                        break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomCenter:
                    case ContentAlignment.BottomRight:
                        y = content.Bottom - btn.Image.Height;
                        break;
                }
                // An identity matrix except the alpha row, which scales each pixel's alpha by 0.5,
                // so the image is drawn at half its opacity with its colours unchanged.
                var matrix = new System.Drawing.Imaging.ColorMatrix(new float[][]
                {
                    new float[]{1,0,0,0,0},
                    new float[]{0,1,0,0,0},
                    new float[]{0,0,1,0,0},
                    new float[]{0,0,0,0.5f,0},
                    new float[]{0,0,0,0,1}
                });
                using (var ia = new System.Drawing.Imaging.ImageAttributes())
                {
                    ia.SetColorMatrix(matrix);
                    // Source and destination rectangles are both the image's own size, so it is
                    // drawn unscaled at the computed position.
                    g.DrawImage(btn.Image,
                        new Rectangle(x, y, btn.Image.Width, btn.Image.Height),
                        0, 0, btn.Image.Width, btn.Image.Height,
                        GraphicsUnit.Pixel, ia);
                }
            }

            // A null or empty Text skips this block, so icon-only buttons get just the faded
            // image.
            if (!string.IsNullOrEmpty(btn.Text))
            {
                // Alignment is mapped to TextFormatFlags by starting from full centring and
                // clearing one axis at a time. TopRight first becomes Right plus VerticalCenter,
                // then loses VerticalCenter; since Top is the zero flag it ends top-right.
                // BottomCenter, the tab buttons' setting, ends as HorizontalCenter plus Bottom.
                TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                switch (btn.TextAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.BottomLeft:
                        flags &= ~TextFormatFlags.HorizontalCenter;
                        break;
                    case ContentAlignment.TopRight:
                    case ContentAlignment.MiddleRight:
                    case ContentAlignment.BottomRight:
                        flags = (flags & ~TextFormatFlags.HorizontalCenter) | TextFormatFlags.Right;
                        break;
                }
                switch (btn.TextAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.TopRight:
                        flags &= ~TextFormatFlags.VerticalCenter;
                        break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomCenter:
                    case ContentAlignment.BottomRight:
                        flags = (flags & ~TextFormatFlags.VerticalCenter) | TextFormatFlags.Bottom;
                        break;
                }
                // WordBreak lets long captions wrap inside the content area, and NoPrefix stops an
                // ampersand from being read as a mnemonic underline. The strikeout font is a new
                // Font built from the button's own, so this using block disposes only that copy.
                using (var strike = new Font(btn.Font, btn.Font.Style | FontStyle.Strikeout))
                    TextRenderer.DrawText(g, btn.Text, strike, content, textColor,
                        flags | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
            }
        }

        /// <summary>
        /// Used by the Help tile, and repeated in the error message when it cannot be opened.
        /// </summary>
        public const string UserManualUrl = "https://docs.example/products/shoplog/ShopLog_User_Manual.pdf";

        /// <summary>
        /// Opens the ShopLog User Manual PDF in the user's default browser.
        /// </summary>
        public static void OpenUserManual()
        {
            try
            {
                // A URL string passed to Process.Start is handed to the shell, which opens it with
                // the system's default handler; any failure, such as having no handler, lands in
                // the catch below.
                Process.Start(UserManualUrl);
            }
            catch (Exception ex)
            {
                // The translated template receives the link through {0}, and the exception text is
                // appended untranslated after a blank line.
                MessageBox.Show(string.Format(AppLanguage.T("Could not open the User Manual.\n\nPlease check your internet connection, or open this link in your browser:\n{0}"), UserManualUrl) +
                                "\n\n" + ex.Message,
                    AppLanguage.T("Help"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Translates this form's own labels / buttons. Called once at the end of
        /// the constructor (after InitializeComponent) - skipped entirely in
        /// English.
        /// </summary>
        private void ApplyLanguage()
        {
            // English needs no work because the designer already set English captions; for any
            // other language each caption listed here is replaced with its translation.
            if (AppLanguage.IsEnglish) return;

            header.Text = AppLanguage.T("Settings");
            btnAboutUs.Text = AppLanguage.T("ABOUT US");
            btnShopDetails.Text = AppLanguage.T("SHOP DETAILS");
            btnPrintSettings.Text = AppLanguage.T("PRINT SETTINGS");
            btnDBsettings.Text = AppLanguage.T("DB SETTINGS");
            btnUsers.Text = AppLanguage.T("USERS");
            btnHelp.Text = AppLanguage.T("HELP");
            btnFormat.Text = AppLanguage.T("FORMAT");
            btnImportExport.Text = AppLanguage.T("IMPORT DATA");
            btnBackup.Text = AppLanguage.T("BACKUP");
            btnRestore.Text = AppLanguage.T("RESTORE");
            btnStorage.Text = AppLanguage.T("STORAGE");
            btnActivateLicense.Text = AppLanguage.T("ACTIVATE");
            label2.Text = AppLanguage.T("Master Data:");
            btnUnits.Text = AppLanguage.T("UNITS");
            btnCategories.Text = AppLanguage.T("CATEGORIES");
            btnBrand.Text = AppLanguage.T("BRANDS");
            lblPlanCardCaption.Text = AppLanguage.T("YOUR PLAN");
            btnViewPlans.Text = AppLanguage.T("VIEW PLAN FEATURES");
        }

        private void Settings_Load(object sender, EventArgs e)
        {
            // Runs on each Load, after the constructor has translated captions, so tile states and
            // plan texts reflect the licence and user at the moment the form loads.
            ApplySettingsAccess();
            PopulateLanguageDropdown();
            ShowCurrentPlanCard();
        }

        /// <summary>Updates the YOUR PLAN card on the Settings page to reflect
        /// the user's current license tier.</summary>
        private void ShowCurrentPlanCard()
        {
            // Pro is tested before Standard, so a licence that passes both checks shows Pro; only
            // one that passes neither shows Starter.
            bool isPro      = Melvalix.Core.LicenseTier.IsAtLeast("Pro");
            bool isStandard = Melvalix.Core.LicenseTier.IsAtLeast("Standard");
            if (isPro)
            {
                lblPlanCardValue.Text      = "Pro";
                lblPlanCardValue.ForeColor = Color.FromArgb(30, 144, 255);
            }
            else if (isStandard)
            {
                lblPlanCardValue.Text      = "Standard";
                lblPlanCardValue.ForeColor = Color.FromArgb(180, 83, 9);
            }
            else
            {
                lblPlanCardValue.Text      = "Starter";
                lblPlanCardValue.ForeColor = Color.FromArgb(90, 98, 108);
            }
            // The subtitle uses the same three-way choice in the same order, so the value and the
            // subtitle always describe the same tier.
            if (isPro)
                lblPlanCardSub.Text = AppLanguage.T("Full access to every feature.");
            else if (isStandard)
                lblPlanCardSub.Text = AppLanguage.T("Multi-PC needs an upgrade to Pro.");
            else
                lblPlanCardSub.Text = AppLanguage.T("Customers, Suppliers, Users, Quotation, Expense and Staff Salary need an upgrade.");
        }

        private void btnViewPlans_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the plan window closes, and the using block then disposes
            // it; the other tile handlers follow the same pattern.
            using (var f = new Melvalix.Core.PlanFeatures())
                f.ShowDialog();
        }

        /// <summary>Populates the language dropdown with each supported
        /// language's native name and selects the current one.</summary>
        private void PopulateLanguageDropdown()
        {
            lblLanguage.Text = AppLanguage.T("Choose your language");
            // Clearing first keeps repeated calls from appending duplicates. Items are added in
            // SupportedLanguages order, which the change handler relies on to map a list index
            // back to a language code.
            cmbLanguage.Items.Clear();
            foreach (var lang in AppLanguage.SupportedLanguages)
                cmbLanguage.Items.Add(AppLanguage.NativeName(lang));
            // With a DropDownList, setting Text selects the item with that text, which raises
            // SelectedIndexChanged; that handler returns early when the language equals the saved
            // setting.
            cmbLanguage.Text = AppLanguage.NativeName(AppLanguage.CurrentLanguage);
        }

        /// <summary>Saves the chosen language and prompts the user to restart
        /// the software to see the change.</summary>
        private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means nothing is selected, as happens right after Items.Clear.
            if (cmbLanguage.SelectedIndex < 0) return;
            string chosen = AppLanguage.SupportedLanguages[cmbLanguage.SelectedIndex];
            // Comparing with the saved setting means re-picking the saved language neither writes
            // the settings nor shows the restart message.
            if (chosen == Properties.Settings.Default.Language) return;
            Properties.Settings.Default.Language = chosen;
            // Save persists the setting so the new language is read at the next start; this form
            // does not re-translate its captions now.
            Properties.Settings.Default.Save();
            MessageBox.Show(AppLanguage.T("Language changed. Please restart the software to see the change."),
                AppLanguage.T("Language"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // Backs up the database into the Storage Location; a client computer is
        // told to take the backup on the Main Computer instead.
        private void btnBackup_Click(object sender, EventArgs e)
        {
            // PCType decides the path. Server backs up the server database, Client only shows a
            // message, and any other value, including an empty one, is handled as Standalone.
            string pcType = Properties.Settings.Default.PCType;
            if (pcType == "Server")
            {
                try
                {
                    string backupDir = Properties.Settings.Default.StorageLocation;
                    // An empty Storage Location stops here with a warning; the return inside the
                    // try leaves the handler before any folder is created.
                    if (string.IsNullOrEmpty(backupDir))
                    {
                        MessageBox.Show(AppLanguage.T("Please set a Storage Location first (Settings > Storage), then try backup again."),
                            AppLanguage.T("Backup"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Backups go into a fixed sub-folder of the Storage Location, created if
                    // missing. The restore dialog opens in the same sub-folder.
                    backupDir = System.IO.Path.Combine(backupDir, "ShopLog-Backups");
                    if (!System.IO.Directory.Exists(backupDir))
                        System.IO.Directory.CreateDirectory(backupDir);
                    // The backup call returns the path it wrote, which is shown to the user. Any
                    // exception from folder creation or the backup itself is caught below and
                    // shown with its message.
                    string savedTo = Melvalix.Core.DatabaseBackup.BackupServerDatabase(backupDir);
                    MessageBox.Show(string.Format(AppLanguage.T("Backup completed successfully.\n\nSaved as:\n{0}"), savedTo),
                        AppLanguage.T("Backup"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(AppLanguage.T("Backup failed:") + " " + ex.Message,
                        AppLanguage.T("Backup Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (pcType == "Client")
            {
                MessageBox.Show(AppLanguage.T("This computer connects to the Main Computer for its data.\nPlease take a backup from the Main Computer instead."),
                    AppLanguage.T("Backup"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Standalone
                try
                {
                    // These are the same steps as the Server branch; only the backup call differs.
                    string backupDir = Properties.Settings.Default.StorageLocation;
                    if (string.IsNullOrEmpty(backupDir))
                    {
                        MessageBox.Show(AppLanguage.T("Please set a Storage Location first (Settings > Storage), then try backup again."),
                            AppLanguage.T("Backup"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    backupDir = System.IO.Path.Combine(backupDir, "ShopLog-Backups");
                    if (!System.IO.Directory.Exists(backupDir))
                        System.IO.Directory.CreateDirectory(backupDir);
                    string savedTo = Melvalix.Core.DatabaseBackup.BackupStandaloneDatabase(backupDir);
                    MessageBox.Show(string.Format(AppLanguage.T("Backup completed successfully.\n\nSaved as:\n{0}"), savedTo),
                        AppLanguage.T("Backup"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(AppLanguage.T("Backup failed:") + " " + ex.Message,
                        AppLanguage.T("Backup Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        // Restores a backup file - this replaces ALL current data, so it asks for
        // confirmation first. On a Main Computer it restores the server database,
        // on a Standalone computer the local database, then asks the user to restart.
        private void btnRestore_Click(object sender, EventArgs e)
        {
            string pcType = Properties.Settings.Default.PCType;
            // A client is stopped before the file dialog opens, so only Server and Standalone
            // computers get to pick a file.
            if (pcType == "Client")
            {
                MessageBox.Show(AppLanguage.T("This computer connects to the Main Computer for its data.\nPlease restore on the Main Computer instead."),
                    AppLanguage.T("Restore"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (var dlg = new OpenFileDialog())
            {
                // Listing .bak first makes it the default filter, with All Files as a fallback for
                // differently named backups.
                dlg.Filter = AppLanguage.T("Backup Files") + " (*.bak)|*.bak|" + AppLanguage.T("All Files") + " (*.*)|*.*";
                string startDir = Properties.Settings.Default.StorageLocation;
                // The dialog starts in the backup sub-folder only when a Storage Location is set
                // and that folder exists; otherwise InitialDirectory keeps the dialog's default.
                if (!string.IsNullOrEmpty(startDir))
                {
                    string backupDir = System.IO.Path.Combine(startDir, "ShopLog-Backups");
                    if (System.IO.Directory.Exists(backupDir)) dlg.InitialDirectory = backupDir;
                }
                // Cancelling the file dialog, or answering anything but Yes to the warning below,
                // returns with nothing changed.
                if (dlg.ShowDialog() != DialogResult.OK) return;

                if (MessageBox.Show(AppLanguage.T("This will replace all current data on this computer with the data in the selected backup file. This cannot be undone. Continue?"),
                    AppLanguage.T("Restore"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    return;

                try
                {
                    // Every type except Server reaches the else branch here, so an empty or
                    // unknown PCType restores the standalone database.
                    if (pcType == "Server")
                    {
                        Melvalix.Core.DatabaseRestore.RestoreServerDatabase(dlg.FileName);
                    }
                    else
                    {
                        Melvalix.Core.DatabaseRestore.RestoreStandaloneDatabase(dlg.FileName);
                    }
                    MessageBox.Show(AppLanguage.T("Restore completed successfully. Please restart the application."),
                        AppLanguage.T("Restore"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(AppLanguage.T("Restore failed:") + " " + ex.Message,
                        AppLanguage.T("Restore Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnAboutUs_Click(object sender, EventArgs e)
        {
            Melvalix.Core.AboutUs aboutUs = new Melvalix.Core.AboutUs();
            using (aboutUs)
                aboutUs.ShowDialog();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            OpenUserManual();
        }

        private void btnStorage_Click(object sender, EventArgs e)
        {
            Melvalix.Core.Storage storage = new Melvalix.Core.Storage();
            using (storage)
                storage.ShowDialog();
        }

        private void btnActivateLicense_Click(object sender, EventArgs e)
        {
            // A Prerequisites instance is created only to run its manual activation, then disposed
            // when the call returns.
            using (var p = new Prerequisites())
            {
                p.ActivateLicenseManually();
            }
        }

        private void pictureBoxCancel_Click(object sender, EventArgs e)
        {
            // Both the X label and the triangle picture are wired to this handler in
            // InitializeComponent, so either one closes the form.
            Close();
        }

        private void btnShopDetails_Click(object sender, EventArgs e)
        {
            // A gray overlay form is shown at opacity 0 and stepped up before the dialog opens
            // over it.
            Melvalix.Core.GrayEffectForm grayForm = new Melvalix.Core.GrayEffectForm();
            grayForm.Opacity = 0;
            grayForm.Show();

            // Each pass parses the text "0." plus i with the invariant culture, so opacity climbs
            // 0.0, 0.1 up to 0.9. Invariant parsing keeps the dot as the decimal separator on
            // machines whose culture uses a comma. There is no delay between steps.
            for (int i = 0; i < 10; i++)
            {
                grayForm.Opacity = Convert.ToDouble("0." + i, CultureInfo.InvariantCulture);
            }
            addEditShopDetails shopDetails = new addEditShopDetails();
            using (shopDetails)
                shopDetails.ShowDialog();
        }

        private void btnPrintSettings_Click(object sender, EventArgs e)
        {
            // This is the same overlay fade as Shop Details, here before the print settings
            // dialog.
            Melvalix.Core.GrayEffectForm grayForm = new Melvalix.Core.GrayEffectForm();
            grayForm.Opacity = 0;
            grayForm.Show();

            for (int i = 0; i < 10; i++)
            {
                grayForm.Opacity = Convert.ToDouble("0." + i, CultureInfo.InvariantCulture);
            }
            PrintSettings printSettings = new PrintSettings();
            using (printSettings)
                printSettings.ShowDialog();
        }

        private void btnUsers_Click(object sender, EventArgs e)
        {
            // This is the same overlay fade again, before the user list dialog.
            Melvalix.Core.GrayEffectForm grayForm = new Melvalix.Core.GrayEffectForm();
            grayForm.Opacity = 0;
            grayForm.Show();

            for (int i = 0; i < 10; i++)
            {
                grayForm.Opacity = Convert.ToDouble("0." + i, CultureInfo.InvariantCulture);
            }
            addEditUsers users = new addEditUsers();
            using (users)
                users.ShowDialog();
        }

        private void btnDBsettings_Click(object sender, EventArgs e)
        {
            // Unlike most tiles, DB Settings opens its dialog without the gray overlay.
            DbSettings dbForm = new DbSettings();
            using (dbForm)
                dbForm.ShowDialog();
        }

        private void btnFormat_Click(object sender, EventArgs e)
        {
            Melvalix.Core.GrayEffectForm grayForm = new Melvalix.Core.GrayEffectForm();
            grayForm.Opacity = 0;
            grayForm.Show();

            for (int i = 0; i < 10; i++)
            {
                grayForm.Opacity = Convert.ToDouble("0." + i, CultureInfo.InvariantCulture);
            }
            FormatData formatData = new FormatData();
            using (formatData)
                formatData.ShowDialog();
        }

        private void btnCategories_Click(object sender, EventArgs e)
        {
            Melvalix.Core.GrayEffectForm grayForm = new Melvalix.Core.GrayEffectForm();
            grayForm.Opacity = 0;
            grayForm.Show();

            for (int i = 0; i < 10; i++)
            {
                grayForm.Opacity = Convert.ToDouble("0." + i, CultureInfo.InvariantCulture);
            }
            // One list form serves categories, brands and units; the table, key column, name
            // column and captions set here decide which table it works on and how it labels
            // itself.
            var t = new Settings_Products { TableName = "Categories", IdColumn = "CategoryId", NameColumn = "CategoryName",
                HeaderText = "Categories", SingularName = "Category" };
            using (t)
                t.ShowDialog();
        }

        private void btnBrand_Click(object sender, EventArgs e)
        {
            Melvalix.Core.GrayEffectForm grayForm = new Melvalix.Core.GrayEffectForm();
            grayForm.Opacity = 0;
            grayForm.Show();

            for (int i = 0; i < 10; i++)
            {
                grayForm.Opacity = Convert.ToDouble("0." + i, CultureInfo.InvariantCulture);
            }
            // This uses the same shared list form, pointed at the Brands table and its columns.
            var t = new Settings_Products { TableName = "Brands", IdColumn = "BrandId", NameColumn = "BrandName",
                HeaderText = "Brands", SingularName = "Brand" };
            using (t)
                t.ShowDialog();
        }

        private void btnUnits_Click(object sender, EventArgs e)
        {
            Melvalix.Core.GrayEffectForm grayForm = new Melvalix.Core.GrayEffectForm();
            grayForm.Opacity = 0;
            grayForm.Show();

            for (int i = 0; i < 10; i++)
            {
                grayForm.Opacity = Convert.ToDouble("0." + i, CultureInfo.InvariantCulture);
            }
            // This uses the same shared list form, pointed at the Units table and its columns.
            var t = new Settings_Products { TableName = "Units", IdColumn = "UnitId", NameColumn = "UnitName",
                HeaderText = "Units", SingularName = "Unit" };
            using (t)
                t.ShowDialog();
        }

        private void btnImportExport_Click(object sender, EventArgs e)
        {
            Melvalix.Core.GrayEffectForm grayForm = new Melvalix.Core.GrayEffectForm();
            grayForm.Opacity = 0;
            grayForm.Show();

            for (int i = 0; i < 10; i++)
            {
                grayForm.Opacity = Convert.ToDouble("0." + i, CultureInfo.InvariantCulture);
            }
            using (var ie = new DataImportExport())
            {
                ie.ShowDialog();
            }
        }

        // Role-based access on the Settings page:
        //   admin user (username "admin" or "melvalix_admin", case-insensitive) - full access.
        //   staff - Shop Details, Print Settings, Import Data and Backup stay open;
        //     Users, DB Settings, Format, Activate and Restore are disabled.
        private void ApplySettingsAccess()
        {
            // Admin status comes only from the username, compared without regard to case, so
            // "ADMIN" also matches; no other role data is read here.
            bool isAdmin = UserAccess.Username.Equals("admin", StringComparison.OrdinalIgnoreCase)
                        || UserAccess.Username.Equals("melvalix_admin", StringComparison.OrdinalIgnoreCase);

            // Everyone (admin and staff) can open these.
            btnShopDetails.Enabled = true;
            btnPrintSettings.Enabled = true;
            btnImportExport.Enabled = true;

            // Users: admin only, and only on the Standard plan or higher.
            btnUsers.Enabled = isAdmin && Melvalix.Core.LicenseTier.IsAtLeast("Standard");

            // Database / format / activation / restore: admin-only. Backup: allowed
            // for all users, unlike restoring data (which REPLACES everything).
            btnDBsettings.Enabled = isAdmin;
            // Tiles disabled here are drawn by the custom paint handler as muted and struck
            // through, and clicking them raises no Click event.
            btnFormat.Enabled = isAdmin;
            btnActivateLicense.Enabled = isAdmin;
            // Storage, Help, About Us and the master-data tiles are not touched here and keep
            // their default enabled state.
            btnBackup.Enabled = true;
            btnRestore.Enabled = isAdmin;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components such as the tooltip; disposing it
            // releases them together with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. panelReports fills the form and holds panel3, which docks
        /// panel1, carrying the title and the twelve-column tab table, to the top; below it sit the
        /// master-data panel and the plan card side by side. Layout is suspended while controls are
        /// added and resumed at the end, so positions are computed once. Load is wired to
        /// Settings_Load here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tlpTabs = new System.Windows.Forms.TableLayoutPanel();
            this.header = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelReports = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.pnlPlanCard = new System.Windows.Forms.Panel();
            this.lblPlanCardCaption = new System.Windows.Forms.Label();
            this.lblPlanCardValue = new System.Windows.Forms.Label();
            this.lblPlanCardSub = new System.Windows.Forms.Label();
            this.btnViewPlans = new System.Windows.Forms.Button();
            this.btnAboutUs = new System.Windows.Forms.Button();
            this.btnShopDetails = new System.Windows.Forms.Button();
            this.btnDBsettings = new System.Windows.Forms.Button();
            this.btnUsers = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnFormat = new System.Windows.Forms.Button();
            this.btnImportExport = new System.Windows.Forms.Button();
            this.btnBackup = new System.Windows.Forms.Button();
            this.btnStorage = new System.Windows.Forms.Button();
            this.btnActivateLicense = new System.Windows.Forms.Button();
            this.btnPrintSettings = new System.Windows.Forms.Button();
            this.btnRestore = new System.Windows.Forms.Button();
            this.pictureBoxCancel = new System.Windows.Forms.PictureBox();
            this.btnUnits = new System.Windows.Forms.Button();
            this.btnCategories = new System.Windows.Forms.Button();
            this.btnBrand = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.tlpTabs.SuspendLayout();
            this.panelReports.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlPlanCard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpTabs
            // 
            this.tlpTabs.Controls.Add(this.btnShopDetails, 0, 0);
            this.tlpTabs.Controls.Add(this.btnUsers, 1, 0);
            this.tlpTabs.Controls.Add(this.btnImportExport, 2, 0);
            this.tlpTabs.Controls.Add(this.btnDBsettings, 3, 0);
            this.tlpTabs.Controls.Add(this.btnStorage, 4, 0);
            this.tlpTabs.Controls.Add(this.btnBackup, 5, 0);
            this.tlpTabs.Controls.Add(this.btnRestore, 6, 0);
            this.tlpTabs.Controls.Add(this.btnPrintSettings, 7, 0);
            this.tlpTabs.Controls.Add(this.btnFormat, 8, 0);
            this.tlpTabs.Controls.Add(this.btnActivateLicense, 9, 0);
            this.tlpTabs.Controls.Add(this.btnHelp, 10, 0);
            this.tlpTabs.Controls.Add(this.btnAboutUs, 11, 0);
            this.tlpTabs.BackColor = System.Drawing.Color.Transparent;
            this.tlpTabs.ColumnCount = 12;
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.26F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.26F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.26F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.04F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.21F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.26F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.78F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.04F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.26F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.61F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.06F));
            this.tlpTabs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.97F));
            this.tlpTabs.Location = new System.Drawing.Point(6, 37);
            this.tlpTabs.Margin = new System.Windows.Forms.Padding(0);
            // Capped so ultra-wide screens don't stretch the button row out.
            this.tlpTabs.MaximumSize = new System.Drawing.Size(1156, 94);
            this.tlpTabs.Name = "tlpTabs";
            this.tlpTabs.RowCount = 1;
            this.tlpTabs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTabs.Size = new System.Drawing.Size(1106, 94);
            this.tlpTabs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tlpTabs.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.header);
            this.panel1.Controls.Add(this.tlpTabs);
            this.panel1.Controls.Add(this.lblClose);
            this.panel1.Controls.Add(this.pictureBoxCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1238, 138);
            this.panel1.TabIndex = 3;
            // 
            // header
            // 
            this.header.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.header.AutoSize = true;
            this.header.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.header.ForeColor = System.Drawing.Color.White;
            this.header.Location = new System.Drawing.Point(488, -3);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(96, 34);
            this.header.TabIndex = 92;
            this.header.Text = "Settings";
            // 
            // lblClose
            // 
            this.lblClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblClose.AutoSize = true;
            this.lblClose.BackColor = System.Drawing.Color.FromArgb(204, 0, 1);
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClose.ForeColor = System.Drawing.Color.White;
            this.lblClose.Location = new System.Drawing.Point(1189, 21);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(33, 31);
            this.lblClose.TabIndex = 19;
            this.lblClose.Text = "X";
            this.lblClose.Click += new System.EventHandler(this.pictureBoxCancel_Click);
            // 
            // panelReports
            // 
            this.panelReports.BackColor = System.Drawing.Color.FromArgb(245, 246, 248);
            this.panelReports.Controls.Add(this.panel3);
            this.panelReports.Controls.Add(this.panel2);
            this.panelReports.Controls.Add(this.pnlPlanCard);
            this.panelReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelReports.Location = new System.Drawing.Point(0, 0);
            this.panelReports.Name = "panelReports";
            this.panelReports.Size = new System.Drawing.Size(1238, 498);
            this.panelReports.TabIndex = 7;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1238, 138);
            this.panel3.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.btnUnits);
            this.panel2.Controls.Add(this.btnCategories);
            this.panel2.Controls.Add(this.btnBrand);
            this.panel2.Controls.Add(this.lblLanguage);
            this.panel2.Controls.Add(this.cmbLanguage);
            this.panel2.Location = new System.Drawing.Point(32, 178);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(560, 280);
            this.panel2.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(73, 80, 87);
            this.label2.Location = new System.Drawing.Point(24, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 19);
            this.label2.TabIndex = 26;
            this.label2.Text = "MASTER DATA";
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblLanguage.ForeColor = System.Drawing.Color.FromArgb(115, 122, 131);
            this.lblLanguage.Location = new System.Drawing.Point(54, 200);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(68, 17);
            this.lblLanguage.TabIndex = 28;
            this.lblLanguage.Text = "Choose your language";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.Font = new System.Drawing.Font("Calibri Light", 12F);
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Location = new System.Drawing.Point(54, 224);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(220, 27);
            this.cmbLanguage.TabIndex = 29;
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
            // 
            // pnlPlanCard
            // 
            this.pnlPlanCard.BackColor = System.Drawing.Color.White;
            this.pnlPlanCard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPlanCard.Controls.Add(this.lblPlanCardCaption);
            this.pnlPlanCard.Controls.Add(this.lblPlanCardValue);
            this.pnlPlanCard.Controls.Add(this.lblPlanCardSub);
            this.pnlPlanCard.Controls.Add(this.btnViewPlans);
            this.pnlPlanCard.Location = new System.Drawing.Point(624, 178);
            this.pnlPlanCard.Name = "pnlPlanCard";
            this.pnlPlanCard.Size = new System.Drawing.Size(484, 280);
            this.pnlPlanCard.TabIndex = 2;
            // 
            // lblPlanCardCaption
            // 
            this.lblPlanCardCaption.AutoSize = true;
            this.lblPlanCardCaption.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblPlanCardCaption.ForeColor = System.Drawing.Color.FromArgb(73, 80, 87);
            this.lblPlanCardCaption.Location = new System.Drawing.Point(24, 69);
            this.lblPlanCardCaption.Name = "lblPlanCardCaption";
            this.lblPlanCardCaption.Size = new System.Drawing.Size(89, 19);
            this.lblPlanCardCaption.TabIndex = 0;
            this.lblPlanCardCaption.Text = "YOUR PLAN";
            // 
            // lblPlanCardValue
            // 
            this.lblPlanCardValue.AutoSize = true;
            this.lblPlanCardValue.Font = new System.Drawing.Font("Segoe UI", 22F, System.Drawing.FontStyle.Bold);
            this.lblPlanCardValue.ForeColor = System.Drawing.Color.FromArgb(30, 144, 255);
            this.lblPlanCardValue.Location = new System.Drawing.Point(22, 89);
            this.lblPlanCardValue.Name = "lblPlanCardValue";
            this.lblPlanCardValue.Size = new System.Drawing.Size(30, 41);
            this.lblPlanCardValue.TabIndex = 1;
            this.lblPlanCardValue.Text = "-";
            // 
            // lblPlanCardSub
            // 
            this.lblPlanCardSub.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblPlanCardSub.ForeColor = System.Drawing.Color.FromArgb(115, 122, 131);
            this.lblPlanCardSub.Location = new System.Drawing.Point(24, 135);
            this.lblPlanCardSub.Name = "lblPlanCardSub";
            this.lblPlanCardSub.Size = new System.Drawing.Size(436, 38);
            this.lblPlanCardSub.TabIndex = 2;
            // 
            // btnViewPlans
            // 
            this.btnViewPlans.BackColor = System.Drawing.Color.FromArgb(90, 98, 108);
            this.btnViewPlans.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnViewPlans.FlatAppearance.BorderSize = 0;
            this.btnViewPlans.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(70, 77, 86);
            this.btnViewPlans.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(80, 87, 96);
            this.btnViewPlans.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnViewPlans.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnViewPlans.ForeColor = System.Drawing.Color.White;
            this.btnViewPlans.Location = new System.Drawing.Point(24, 179);
            this.btnViewPlans.Name = "btnViewPlans";
            this.btnViewPlans.Size = new System.Drawing.Size(436, 32);
            this.btnViewPlans.TabIndex = 3;
            this.btnViewPlans.Text = "VIEW PLAN FEATURES";
            this.btnViewPlans.UseVisualStyleBackColor = false;
            this.btnViewPlans.Click += new System.EventHandler(this.btnViewPlans_Click);
            // 
            // btnAboutUs
            // 
            this.btnAboutUs.BackColor = System.Drawing.Color.White;
            this.btnAboutUs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAboutUs.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(227, 230, 234);
            this.btnAboutUs.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 241, 226);
            this.btnAboutUs.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 246, 235);
            this.btnAboutUs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAboutUs.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnAboutUs.ForeColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.btnAboutUs.Image = global::stockManagement.Properties.Resources.melvalix_bw;
            this.btnAboutUs.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAboutUs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAboutUs.Margin = new System.Windows.Forms.Padding(0);
            this.btnAboutUs.Name = "btnAboutUs";
            this.btnAboutUs.Size = new System.Drawing.Size(81, 94);
            this.btnAboutUs.TabIndex = 8;
            this.btnAboutUs.Text = "ABOUT US";
            this.btnAboutUs.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAboutUs.UseVisualStyleBackColor = false;
            this.btnAboutUs.Click += new System.EventHandler(this.btnAboutUs_Click);
            // 
            // btnShopDetails
            // 
            this.btnShopDetails.BackColor = System.Drawing.Color.White;
            this.btnShopDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnShopDetails.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(227, 230, 234);
            this.btnShopDetails.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 241, 226);
            this.btnShopDetails.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 246, 235);
            this.btnShopDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShopDetails.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnShopDetails.ForeColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.btnShopDetails.Image = global::stockManagement.Properties.Resources.shop_icon;
            this.btnShopDetails.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnShopDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnShopDetails.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.btnShopDetails.Name = "btnShopDetails";
            this.btnShopDetails.Size = new System.Drawing.Size(92, 94);
            this.btnShopDetails.TabIndex = 0;
            this.btnShopDetails.Text = "SHOP DETAILS";
            this.btnShopDetails.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnShopDetails.UseVisualStyleBackColor = false;
            this.btnShopDetails.Click += new System.EventHandler(this.btnShopDetails_Click);
            // 
            // btnDBsettings
            // 
            this.btnDBsettings.BackColor = System.Drawing.Color.White;
            this.btnDBsettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDBsettings.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(227, 230, 234);
            this.btnDBsettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 241, 226);
            this.btnDBsettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 246, 235);
            this.btnDBsettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDBsettings.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnDBsettings.ForeColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.btnDBsettings.Image = global::stockManagement.Properties.Resources.database;
            this.btnDBsettings.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDBsettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDBsettings.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.btnDBsettings.Name = "btnDBsettings";
            this.btnDBsettings.Size = new System.Drawing.Size(101, 94);
            this.btnDBsettings.TabIndex = 3;
            this.btnDBsettings.Text = "DB SETTINGS";
            this.btnDBsettings.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDBsettings.UseVisualStyleBackColor = false;
            this.btnDBsettings.Click += new System.EventHandler(this.btnDBsettings_Click);
            // 
            // btnUsers
            // 
            this.btnUsers.BackColor = System.Drawing.Color.White;
            this.btnUsers.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUsers.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(227, 230, 234);
            this.btnUsers.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 241, 226);
            this.btnUsers.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 246, 235);
            this.btnUsers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUsers.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnUsers.ForeColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.btnUsers.Image = global::stockManagement.Properties.Resources.users;
            this.btnUsers.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnUsers.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.btnUsers.Name = "btnUsers";
            this.btnUsers.Size = new System.Drawing.Size(92, 94);
            this.btnUsers.TabIndex = 1;
            this.btnUsers.Text = "USERS";
            this.btnUsers.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnUsers.UseVisualStyleBackColor = false;
            this.btnUsers.Click += new System.EventHandler(this.btnUsers_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.White;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(227, 230, 234);
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 241, 226);
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 246, 235);
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnHelp.ForeColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.btnHelp.Image = global::stockManagement.Properties.Resources.info;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnHelp.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(78, 94);
            this.btnHelp.TabIndex = 7;
            this.btnHelp.Text = "HELP";
            this.btnHelp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnFormat
            // 
            this.btnFormat.BackColor = System.Drawing.Color.White;
            this.btnFormat.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFormat.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(227, 230, 234);
            this.btnFormat.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 241, 226);
            this.btnFormat.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 246, 235);
            this.btnFormat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFormat.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnFormat.ForeColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.btnFormat.Image = global::stockManagement.Properties.Resources.recycle_bin;
            this.btnFormat.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFormat.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.btnFormat.Name = "btnFormat";
            this.btnFormat.Size = new System.Drawing.Size(92, 94);
            this.btnFormat.TabIndex = 6;
            this.btnFormat.Text = "FORMAT";
            this.btnFormat.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnFormat.UseVisualStyleBackColor = false;
            this.btnFormat.Click += new System.EventHandler(this.btnFormat_Click);
            // 
            // btnImportExport
            // 
            this.btnImportExport.BackColor = System.Drawing.Color.White;
            this.btnImportExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImportExport.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(227, 230, 234);
            this.btnImportExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 241, 226);
            this.btnImportExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 246, 235);
            this.btnImportExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImportExport.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnImportExport.ForeColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.btnImportExport.Image = global::stockManagement.Properties.Resources.add_items;
            this.btnImportExport.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnImportExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnImportExport.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.btnImportExport.Name = "btnImportExport";
            this.btnImportExport.Size = new System.Drawing.Size(92, 94);
            this.btnImportExport.TabIndex = 2;
            this.btnImportExport.Text = "IMPORT DATA";
            this.btnImportExport.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnImportExport.UseVisualStyleBackColor = false;
            this.btnImportExport.Click += new System.EventHandler(this.btnImportExport_Click);
            // 
            // btnBackup
            // 
            this.btnBackup.BackColor = System.Drawing.Color.White;
            this.btnBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBackup.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(227, 230, 234);
            this.btnBackup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 241, 226);
            this.btnBackup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 246, 235);
            this.btnBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBackup.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnBackup.ForeColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.btnBackup.Image = global::stockManagement.Properties.Resources.download;
            this.btnBackup.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBackup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnBackup.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(92, 94);
            this.btnBackup.TabIndex = 5;
            this.btnBackup.Text = "BACKUP";
            this.btnBackup.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnBackup.UseVisualStyleBackColor = false;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // btnStorage
            // 
            this.btnStorage.BackColor = System.Drawing.Color.White;
            this.btnStorage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStorage.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(227, 230, 234);
            this.btnStorage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 241, 226);
            this.btnStorage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 246, 235);
            this.btnStorage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStorage.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnStorage.ForeColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.btnStorage.Image = global::stockManagement.Properties.Resources.save;
            this.btnStorage.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnStorage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStorage.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.btnStorage.Name = "btnStorage";
            this.btnStorage.Size = new System.Drawing.Size(103, 94);
            this.btnStorage.TabIndex = 4;
            this.btnStorage.Text = "STORAGE";
            this.btnStorage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnStorage.UseVisualStyleBackColor = false;
            this.btnStorage.Click += new System.EventHandler(this.btnStorage_Click);
            // 
            // btnActivateLicense
            // 
            this.btnActivateLicense.BackColor = System.Drawing.Color.White;
            this.btnActivateLicense.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActivateLicense.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(227, 230, 234);
            this.btnActivateLicense.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 241, 226);
            this.btnActivateLicense.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 246, 235);
            this.btnActivateLicense.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnActivateLicense.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnActivateLicense.ForeColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.btnActivateLicense.Image = global::stockManagement.Properties.Resources.activate_software_key_icon;
            this.btnActivateLicense.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnActivateLicense.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnActivateLicense.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.btnActivateLicense.Name = "btnActivateLicense";
            this.btnActivateLicense.Size = new System.Drawing.Size(96, 94);
            this.btnActivateLicense.TabIndex = 9;
            this.btnActivateLicense.Text = "ACTIVATE";
            this.btnActivateLicense.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnActivateLicense.UseVisualStyleBackColor = false;
            this.btnActivateLicense.Click += new System.EventHandler(this.btnActivateLicense_Click);
            // 
            // btnPrintSettings
            // 
            this.btnPrintSettings.BackColor = System.Drawing.Color.White;
            this.btnPrintSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrintSettings.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(227, 230, 234);
            this.btnPrintSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 241, 226);
            this.btnPrintSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 246, 235);
            this.btnPrintSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintSettings.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnPrintSettings.ForeColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.btnPrintSettings.Image = global::stockManagement.Properties.Resources.printer;
            this.btnPrintSettings.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPrintSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPrintSettings.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.btnPrintSettings.Name = "btnPrintSettings";
            this.btnPrintSettings.Size = new System.Drawing.Size(101, 94);
            this.btnPrintSettings.TabIndex = 10;
            this.btnPrintSettings.Text = "PRINT SETTINGS";
            this.btnPrintSettings.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPrintSettings.UseVisualStyleBackColor = false;
            this.btnPrintSettings.Click += new System.EventHandler(this.btnPrintSettings_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.BackColor = System.Drawing.Color.White;
            this.btnRestore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRestore.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(227, 230, 234);
            this.btnRestore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 241, 226);
            this.btnRestore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 246, 235);
            this.btnRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRestore.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnRestore.ForeColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.btnRestore.Image = global::stockManagement.Properties.Resources.restore;
            this.btnRestore.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRestore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRestore.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(98, 94);
            this.btnRestore.TabIndex = 11;
            this.btnRestore.Text = "RESTORE";
            this.btnRestore.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRestore.UseVisualStyleBackColor = false;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // pictureBoxCancel
            // 
            this.pictureBoxCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pictureBoxCancel.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxCancel.Image = global::stockManagement.Properties.Resources.redTriangle_red;
            this.pictureBoxCancel.Location = new System.Drawing.Point(1120, -1);
            this.pictureBoxCancel.Name = "pictureBoxCancel";
            this.pictureBoxCancel.Size = new System.Drawing.Size(117, 140);
            this.pictureBoxCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCancel.TabIndex = 18;
            this.pictureBoxCancel.TabStop = false;
            this.pictureBoxCancel.Click += new System.EventHandler(this.pictureBoxCancel_Click);
            // 
            // btnUnits
            // 
            this.btnUnits.BackColor = System.Drawing.Color.White;
            this.btnUnits.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUnits.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(227, 230, 234);
            this.btnUnits.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 241, 226);
            this.btnUnits.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 246, 235);
            this.btnUnits.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUnits.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnUnits.ForeColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.btnUnits.Image = ((System.Drawing.Image)(resources.GetObject("btnUnits.Image")));
            this.btnUnits.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnUnits.Location = new System.Drawing.Point(366, 64);
            this.btnUnits.Name = "btnUnits";
            this.btnUnits.Size = new System.Drawing.Size(140, 110);
            this.btnUnits.TabIndex = 25;
            this.btnUnits.Text = "UNITS";
            this.btnUnits.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnUnits.UseVisualStyleBackColor = false;
            this.btnUnits.Click += new System.EventHandler(this.btnUnits_Click);
            // 
            // btnCategories
            // 
            this.btnCategories.BackColor = System.Drawing.Color.White;
            this.btnCategories.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCategories.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(227, 230, 234);
            this.btnCategories.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 241, 226);
            this.btnCategories.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 246, 235);
            this.btnCategories.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCategories.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnCategories.ForeColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.btnCategories.Image = ((System.Drawing.Image)(resources.GetObject("btnCategories.Image")));
            this.btnCategories.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCategories.Location = new System.Drawing.Point(54, 64);
            this.btnCategories.Name = "btnCategories";
            this.btnCategories.Size = new System.Drawing.Size(140, 110);
            this.btnCategories.TabIndex = 23;
            this.btnCategories.Text = "CATEGORIES";
            this.btnCategories.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCategories.UseVisualStyleBackColor = false;
            this.btnCategories.Click += new System.EventHandler(this.btnCategories_Click);
            // 
            // btnBrand
            // 
            this.btnBrand.BackColor = System.Drawing.Color.White;
            this.btnBrand.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrand.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(227, 230, 234);
            this.btnBrand.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 241, 226);
            this.btnBrand.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 246, 235);
            this.btnBrand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrand.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnBrand.ForeColor = System.Drawing.Color.FromArgb(52, 58, 64);
            this.btnBrand.Image = ((System.Drawing.Image)(resources.GetObject("btnBrand.Image")));
            this.btnBrand.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBrand.Location = new System.Drawing.Point(210, 64);
            this.btnBrand.Name = "btnBrand";
            this.btnBrand.Size = new System.Drawing.Size(140, 110);
            this.btnBrand.TabIndex = 24;
            this.btnBrand.Text = "BRANDS";
            this.btnBrand.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnBrand.UseVisualStyleBackColor = false;
            this.btnBrand.Click += new System.EventHandler(this.btnBrand_Click);
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1238, 498);
            this.Controls.Add(this.panelReports);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Settings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.Settings_Load);
            this.tlpTabs.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelReports.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlPlanCard.ResumeLayout(false);
            this.pnlPlanCard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCancel)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// This is a single row of twelve percentage-width columns with one tile per column,
        /// limited in width by MaximumSize.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpTabs;
        private System.Windows.Forms.Button btnBackup;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnAboutUs;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panelReports;
        private System.Windows.Forms.Button btnStorage;
        private System.Windows.Forms.Button btnActivateLicense;
        private System.Windows.Forms.Button btnPrintSettings;
        private System.Windows.Forms.Button btnRestore;
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.PictureBox pictureBoxCancel;
        private System.Windows.Forms.Button btnShopDetails;
        private System.Windows.Forms.Button btnUsers;
        private System.Windows.Forms.Button btnDBsettings;
        private System.Windows.Forms.Button btnFormat;
        private System.Windows.Forms.Button btnUnits;
        private System.Windows.Forms.Button btnBrand;
        private System.Windows.Forms.Button btnCategories;
        private System.Windows.Forms.Button btnImportExport;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label header;
        private System.Windows.Forms.Label lblLanguage;
        /// <summary>
        /// The item order matches AppLanguage.SupportedLanguages, as filled by
        /// PopulateLanguageDropdown.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbLanguage;
        private System.Windows.Forms.Panel pnlPlanCard;
        private System.Windows.Forms.Label lblPlanCardCaption;
        /// <summary>
        /// Text and colour are set by ShowCurrentPlanCard; the designer's placeholder dash shows
        /// only until Load.
        /// </summary>
        private System.Windows.Forms.Label lblPlanCardValue;
        private System.Windows.Forms.Label lblPlanCardSub;
        private System.Windows.Forms.Button btnViewPlans;
        private System.ComponentModel.IContainer components = null;
    }
}
