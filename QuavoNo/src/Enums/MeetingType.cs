namespace QuavoNo.Enums
{
    /// <summary>
    /// Whether the meeting form creates a new meeting or edits an existing one.
    /// </summary>
    public enum MeetingType
    {
        Add,
        Edit
    }
}
