using System.Collections.Generic;
using QuavoNo.Enums;

namespace QuavoNo.Helpers
{
    /// <summary>
    /// The feature switches of this build of the app; a feature is on when it is in Enabled.
    /// </summary>
    public static class FlockFeature
    {
        public static HashSet<eFlockFeature> Enabled { get; } = new HashSet<eFlockFeature>
        {
            eFlockFeature.LoginEnabled,
            eFlockFeature.LeadGenerator,
            eFlockFeature.RandomStoreReview,
            eFlockFeature.SocialFeedWarning,
            eFlockFeature.DeleteAccount
        };

        public static bool FeatureEnabled(eFlockFeature feature) => Enabled.Contains(feature);
    }
}
