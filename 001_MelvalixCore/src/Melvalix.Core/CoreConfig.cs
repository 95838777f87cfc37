using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Melvalix.Core
{
    /// <summary>
    /// What the hosting application tells Melvalix.Core about itself.
    /// Every delegate is how a piece of the core finds something that is the
    /// host's business: where the database lives, what a plan costs, what the
    /// logo looks like. Only the names and lookups checked by
    /// CoreConfig.Initialize are mandatory.
    /// </summary>
    public sealed class CoreSettings
    {
        // --- database -----------------------------------------------------

        /// <summary>SQL database name.</summary>
        public string DatabaseName { get; set; }

        /// <summary>Connection-string name used while running standalone.</summary>
        public string StandaloneConnectionName { get; set; }

        /// <summary>Connection-string name used by the server PC in a multi-PC setup.</summary>
        public string MultiPcConnectionName { get; set; }

        /// <summary>File name of this host's saved SQL credential.</summary>
        public string CredentialFileName { get; set; }

        /// <summary>
        /// Optional file holding the database's schema script. Leave null for a host with no such script.
        /// </summary>
        public string SchemaScriptFileName { get; set; }

        // --- host identity --------------------------------------------------

        /// <summary>One of "StandAlone", "Client", "Server".</summary>
        public Func<string> PcType { get; set; }

        /// <summary>Computer name of the server PC. Needed by the Client role.</summary>
        public Func<string> ServerPcName { get; set; }

        /// <summary>
        /// The host's storage folder.
        /// </summary>
        public Func<string> StorageLocation { get; set; }

        /// <summary>The host's translation function.</summary>
        public Func<string, string> Translate { get; set; }

        /// <summary>Product name shown on banners and About screens. Falls back to "Application".</summary>
        public string ProductName { get; set; }

        /// <summary>Product logo, or null to show text.</summary>
        public Func<Image> ProductLogo { get; set; }

        /// <summary>
        /// The host's plan/tier catalog.
        /// </summary>
        public IList<PlanFeatureInfo> PlanFeatures { get; set; }

        /// <summary>Hide the "PRO" tier on plan badges.</summary>
        public bool HidePlanProTier { get; set; }

        // --- actions the core does not own ---------------------------------

        /// <summary>Write the host's storage-folder path.</summary>
        public Action<string> StorageLocationChanged { get; set; }

        /// <summary>
        /// Show the product-key activation prompt. Return the key, or null if the
        /// user declined. Left null, the core shows its own plain prompt.
        /// </summary>
        public Func<string> ActivationPrompt { get; set; }

        /// <summary>Called with the days left of the trial.</summary>
        public Action<int> TrialDaysRemainingChanged { get; set; }

        /// <summary>File name of this product's license. Defaults to "license.dat".</summary>
        public string LicenseFileName { get; set; }

        /// <summary>
        /// Data-folder prefix. Empty string when none is set.
        /// </summary>
        public string FolderPrefix { get; set; }

        /// <summary>
        /// URL of the host's product page, or null when there is none.
        /// </summary>
        public string ProductPageUrl { get; set; }
    }

    /// <summary>
    /// Melvalix.Core's entry point. Everything here reads the settings back,
    /// falling back to a blank or "Application" name where a value is optional.
    /// </summary>
    public static class CoreConfig
    {
        /// <summary>
        /// Null until Initialize succeeds. A failed Initialize throws before the assignment, so any
        /// settings stored earlier stay in place.
        /// </summary>
        private static CoreSettings settings;

        /// <summary>
        /// Must be called once, first thing, before any other Melvalix.Core call.
        /// Checks that the mandatory settings are there, naming every missing one
        /// in the error, and stores the settings.
        /// </summary>
        public static void Initialize(CoreSettings s)
        {
            if (s == null) throw new ArgumentNullException("s");
            // Every missing name is collected before anything is thrown, so one error lists them
            // all instead of one per run.
            var missing = new List<string>();
            if (string.IsNullOrEmpty(s.DatabaseName)) missing.Add("DatabaseName");
            if (string.IsNullOrEmpty(s.StandaloneConnectionName)) missing.Add("StandaloneConnectionName");
            if (string.IsNullOrEmpty(s.MultiPcConnectionName)) missing.Add("MultiPcConnectionName");
            if (string.IsNullOrEmpty(s.CredentialFileName)) missing.Add("CredentialFileName");
            if (s.PcType == null) missing.Add("PcType");
            if (s.ServerPcName == null) missing.Add("ServerPcName");
            if (s.StorageLocation == null) missing.Add("StorageLocation");
            // Optional settings (SchemaScriptFileName, Translate, ProductName, PlanFeatures, the
            // callbacks and the rest) are not checked here. Their readers below supply fallbacks
            // or throw on use.
            if (missing.Count > 0)
                throw new InvalidOperationException(
                    "CoreConfig.Initialize: missing " + string.Join(", ", missing.ToArray()) + ".");
            // Calling Initialize again replaces the settings. ConnectionHelper keeps the
            // connection string it built on its first call, so a later Initialize does not change
            // it.
            settings = s;
        }

        /// <summary>
        /// Every reader below goes through this property, so any Melvalix.Core call made before
        /// Initialize throws here.
        /// </summary>
        internal static CoreSettings Current
        {
            get
            {
                if (settings == null)
                    throw new InvalidOperationException(
                        "Melvalix.Core is not configured. Call CoreConfig.Initialize(...) at the start of Program.Main().");
                return settings;
            }
        }

        /// <summary>
        /// No fallback is needed, because Initialize refuses an empty DatabaseName.
        /// </summary>
        internal static string DatabaseName => Current.DatabaseName;

        /// <summary>"StandAlone", "Client" or "Server".</summary>
        internal static string PcType => Current.PcType() ?? "";

        /// <summary>
        /// The host delegates are called on every read, not once. A null return reads as "", never
        /// as null.
        /// </summary>
        internal static string ServerPcName => Current.ServerPcName() ?? "";

        /// <summary>The host's storage folder; empty when not yet set.</summary>
        internal static string StorageLocation => Current.StorageLocation() ?? "";

        /// <summary>The host's product page URL, or null when there is none.</summary>
        internal static string ProductPageUrl => Current.ProductPageUrl;

        /// <summary>
        /// The data-folder name's prefix, empty when none is set.
        /// </summary>
        internal static string FolderPrefix => Current.FolderPrefix ?? "";

        /// <summary>Name of this product's license file.</summary>
        internal static string LicenseFileName =>
            string.IsNullOrEmpty(Current.LicenseFileName) ? "license.dat" : Current.LicenseFileName;

        /// <summary>True when the "PRO" tier is hidden on plan badges.</summary>
        internal static bool HidePlanProTier => Current.HidePlanProTier;

        /// <summary>
        /// A null catalog gives a fresh empty list on each read, so anything added to that list is
        /// lost.
        /// </summary>
        internal static IList<PlanFeatureInfo> PlanFeatureList =>
            Current.PlanFeatures ?? new List<PlanFeatureInfo>();

        /// <summary>
        /// The product name displayed on banners and in the About screen: the host's
        /// configured ProductName, falling back to "Application" when unset.
        /// </summary>
        internal static string ProductName =>
            string.IsNullOrEmpty(Current.ProductName) ? "Application" : Current.ProductName;

        /// <summary>The product logo from CoreSettings.ProductLogo, or null if none.</summary>
        internal static Image ProductLogo() =>
            Current.ProductLogo != null ? Current.ProductLogo() : null;

        /// <summary>
        /// Hands the storage-folder path to the host, throwing
        /// when CoreSettings.StorageLocationChanged is not set.
        /// </summary>
        internal static void SetStorageLocation(string path)
        {
            // This throws instead of dropping the path, so the Storage screen cannot appear to
            // save a folder that went nowhere.
            if (Current.StorageLocationChanged == null)
                throw new InvalidOperationException(
                    "CoreSettings.StorageLocationChanged is not set, so the Storage screen cannot save the folder.");
            Current.StorageLocationChanged(path);
        }

        /// <summary>
        /// Returns the host's own product-key activation prompt's result, or falls back
        /// to Melvalix.Core's own plain ActivationForm when the host did not supply one.
        /// </summary>
        internal static string PromptForProductKey()
        {
            // The host's result is returned as it is, including null for a declined prompt.
            if (Current.ActivationPrompt != null) return Current.ActivationPrompt();
            // Cancelling the built-in dialog also returns null, matching a declined host prompt.
            // The dialog is disposed after it closes.
            using (var dlg = new ActivationForm())
                return dlg.ShowDialog() == DialogResult.OK ? dlg.ProductKey : null;
        }

        /// <summary>Passes the current days-left value to the host, if it subscribes.</summary>
        internal static void SetTrialDaysRemaining(int days)
        {
            // When the host has not subscribed, the value is dropped.
            if (Current.TrialDaysRemainingChanged != null)
                Current.TrialDaysRemainingChanged(days);
        }

        /// <summary>Passes text through the host's translation function, or returns it unchanged.</summary>
        internal static string T(string text) =>
            Current.Translate != null ? Current.Translate(text) : text;
    }
}
