/*
 * Enumerates five notification kinds: confirmation, plain notification, success, error and
 * warning.
 */
namespace QuavoNo.Helpers.GrialHelpers
{
    public enum NotificationType
    {
        Confirmation,
        Notification,
        Success,
        Error,
        Warning
    }
}
