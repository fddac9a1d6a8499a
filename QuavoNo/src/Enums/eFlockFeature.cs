namespace QuavoNo.Enums
{
    /// <summary>
    /// Switchable app features, checked through FlockFeature.FeatureEnabled.
    /// </summary>
    public enum eFlockFeature
    {
        LoginEnabled,
        CustomItemLogin,
        LeadGenerator,
        RandomStoreReview,
        SocialFeedWarning,
        DeleteAccount,
        WhiteLabel
    }
}
