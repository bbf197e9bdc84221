/*
 * Shows the user a titled message; its severity defaults to Info when left out.
 */
namespace SELBEVO.Common
{
    public enum NotificationType
    {
        Info,
        Warning,
        Error
    }

    public interface INotificationService
    {
        void Notify(string notification, string title, NotificationType type = NotificationType.Info);
    }
}
