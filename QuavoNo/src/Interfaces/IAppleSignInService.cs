namespace QuavoNo.Interfaces
{
    /// <summary>
    /// Platform service telling whether native Apple sign-in is available on this device.
    /// </summary>
    public interface IAppleSignInService
    {
        bool IsAvailable { get; }
    }
}
