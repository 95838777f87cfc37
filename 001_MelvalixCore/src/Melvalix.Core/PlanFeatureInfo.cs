namespace Melvalix.Core
{
    /// <summary>One line of the host's plan catalog: a feature and the lowest tier that has it.</summary>
    public sealed class PlanFeatureInfo
    {
        public PlanFeatureInfo(string feature, string tier)
        {
            Feature = feature;
            Tier = tier;
        }

        /// <summary>Feature name as shown on the plan screen.</summary>
        public string Feature { get; }

        /// <summary>"Starter", "Standard" or "Pro".</summary>
        public string Tier { get; }
    }
}
