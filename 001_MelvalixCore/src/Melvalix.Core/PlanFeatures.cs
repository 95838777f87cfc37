/*
 * Builds a read-only comparison grid. It has one column per tier, with Pro dropped when CoreConfig
 * hides it, and one row per catalog feature. A cell gets a tick when the feature's tier ranks at
 * or below the column's tier. The column of the highest tier the licence opens gets a label and a
 * tint, and the window title names that tier.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Melvalix.Core
{
    /// <summary>The host's plan catalog: each feature against the tiers, the tier now open marked.</summary>
    public class PlanFeatures : Form
    {
        private DataGridView dgPlans;
        private Button btnClose;

        public PlanFeatures()
        {
            InitializeComponent();
            LoadPlans();
        }

        private void LoadPlans()
        {
            var tiers = new List<string>(LicenseTier.Order);
            if (CoreConfig.HidePlanProTier) tiers.Remove("Pro");

            // The current plan: the highest shown tier the licence opens.
            string current = null;
            // Tiers are in ascending order, so the last tier that passes wins. For example, a paid
            // Standard licence passes Starter and Standard, which gives Standard. The value stays
            // null when no shown tier is open.
            foreach (string tier in tiers)
                if (LicenseTier.IsAtLeast(tier)) current = tier;

            dgPlans.Columns.Add("Feature", CoreConfig.T("Feature"));
            foreach (string tier in tiers)
            {
                string header = CoreConfig.T(tier) + (tier == current ? " (" + CoreConfig.T("your plan") + ")" : "");
                var column = dgPlans.Columns[dgPlans.Columns.Add(tier, header)];
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                if (tier == current) column.DefaultCellStyle.BackColor = Color.FromArgb(225, 240, 255);
            }
            foreach (PlanFeatureInfo feature in CoreConfig.PlanFeatureList)
            {
                var cells = new List<object> { CoreConfig.T(feature.Feature) };
                // A feature whose tier is not in Order ranks -1, so it is ticked in every column.
                foreach (string tier in tiers)
                    cells.Add(LicenseTier.Rank(feature.Tier) <= LicenseTier.Rank(tier) ? "✓" : "");
                dgPlans.Rows.Add(cells.ToArray());
            }
            Text = CoreConfig.T("Plans") + (current != null ? " - " + CoreConfig.T("your plan") + ": " + CoreConfig.T(current) : "");
        }

        private void InitializeComponent()
        {
            dgPlans = new DataGridView();
            btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)dgPlans).BeginInit();
            SuspendLayout();
            dgPlans.AllowUserToAddRows = false;
            dgPlans.AllowUserToDeleteRows = false;
            dgPlans.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgPlans.BackgroundColor = Color.White;
            dgPlans.Location = new Point(12, 12);
            dgPlans.ReadOnly = true;
            dgPlans.RowHeadersVisible = false;
            dgPlans.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgPlans.Size = new Size(560, 380);
            btnClose.DialogResult = DialogResult.OK;
            btnClose.Location = new Point(497, 404);
            btnClose.Size = new Size(75, 28);
            btnClose.Text = CoreConfig.T("Close");
            AcceptButton = btnClose;
            CancelButton = btnClose;
            ClientSize = new Size(584, 444);
            Controls.Add(dgPlans);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PlanFeatures";
            StartPosition = FormStartPosition.CenterScreen;
            Text = CoreConfig.T("Plans");
            ((System.ComponentModel.ISupportInitialize)dgPlans).EndInit();
            ResumeLayout(false);
        }
    }
}
