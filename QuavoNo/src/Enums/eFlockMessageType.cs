namespace QuavoNo.Enums
{
    /// <summary>
    /// Kind of conversation to start: a named group or a private chat.
    /// </summary>
    public enum eFlockMessageType
    {
        Private,
        Group
    }
}
