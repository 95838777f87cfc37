using System;

namespace Melvalix.Core
{
    /// <summary>What the licence opens. Tiers run Starter &lt; Standard &lt; Pro.</summary>
    public static class LicenseTier
    {
        internal static readonly string[] Order = { "Starter", "Standard", "Pro" };

        /// <summary>
        /// True when the licence opens this tier: every tier while the trial runs, up to its Tier for a paid
        /// licence, none once the trial is over and nothing is paid.
        /// </summary>
        public static bool IsAtLeast(string tier)
        {
            int wanted = Rank(tier);
            return wanted >= 0 && Rank(LicenseManager.OpenTier()) >= wanted;
        }

        /// <summary>Position of the tier in Order, -1 when it is not a tier.</summary>
        internal static int Rank(string tier) =>
            Array.FindIndex(Order, t => string.Equals(t, tier, StringComparison.OrdinalIgnoreCase));
    }
}
