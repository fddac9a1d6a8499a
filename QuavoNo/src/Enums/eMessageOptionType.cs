namespace QuavoNo.Enums
{
    /// <summary>
    /// Actions offered in a chat's options menu.
    /// </summary>
    public enum eMessageOptionType
    {
        ClearHistory,
        MuteNotification,
        DeleteChat,
        Block
    }
}
