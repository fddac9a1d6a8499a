namespace QuavoNo.Enums
{
    /// <summary>
    /// Look of the generic popup: an error or a success message.
    /// </summary>
    public enum ModalType
    {
        Error,
        Success
    }
}
