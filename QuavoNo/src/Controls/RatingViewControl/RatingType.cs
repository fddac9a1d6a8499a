namespace QuavoNo.Controls.RatingViewControl
{
    /// <summary>
    /// Full: whole stars only; Half: steps of a half star.
    /// </summary>
    public enum RatingType
    {
        Full,
        Half
    }
}
