namespace QuavoNo.Enums
{
    /// <summary>
    /// Entries of the side menu that need their own handling.
    /// </summary>
    public enum MenuItemType
    {
        Help
    }
}
