/*
 * Message box contract: info, warning and error notices with optional titles, plus AskUser, which
 * takes a QuestionType and returns a QuestionResponse.
 */
namespace EvneRix.Core
{
    enum NotificationType
    {
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// Yes comes first, so an unassigned QuestionResponse equals Yes and is never a safe default.
    /// </summary>
    public enum QuestionResponse
    {
        Yes,
        No,
        Ok,
        Cancel
    }

    public enum QuestionType
    {
        YesNo,
        OkCancel
    }

    interface INotificationService
    {
        void Info(string message, string title = null);
        void Warn(string message, string title = null);
        void Error(string message, string title = null);
        QuestionResponse AskUser(QuestionType type, string message, string title = null);
    }
}
