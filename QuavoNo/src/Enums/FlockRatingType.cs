namespace QuavoNo.Enums
{
    /// <summary>
    /// What a user rating is about; picks the rating store to read and write.
    /// </summary>
    public enum FlockRatingType
    {
        Session,
        Speaker,
        Organization
    }
}
