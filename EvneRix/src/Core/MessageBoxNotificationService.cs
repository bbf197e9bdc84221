/*
 * Shows notifications and yes/no or OK/cancel questions to the user as standard modal message
 * boxes. Each method blocks until the user closes the box, and a null title is replaced by a
 * default title for that kind of message.
 */
namespace EvneRix.Core
{
    using System;
    using System.Windows.Forms;
    using WinForms = System.Windows.Forms;

    /// <summary>
    /// Implements an INotificationService using the .NET MessageBox api.
    /// </summary>
    internal class MessageBoxNotificationService : INotificationService
    {
        #region INotificationService members

        /// <summary>
        /// Displays an informational message to the user.
        /// </summary>
        /// <param name="message">The message to display.</param>
        /// <param name="title"></param>
        public void Info(string message, string title = null)
        {
            title = title ?? "Info";
            // MessageBoxIcon.None shows no icon, which sets plain information apart from warnings
            // and errors.
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// Displays a warning message to the user.
        /// </summary>
        /// <param name="message">The message to display.</param>
        /// <param name="title"></param>
        public void Warn(string message, string title = null)
        {
            title = title ?? "Warning";
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Displays an error message to the user.
        /// </summary>
        /// <param name="message">The message to display.</param>
        /// <param name="title"></param>
        public void Error(string message, string title = null)
        {
            title = title ?? "Error";
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Displays a message to the user that requires a response.
        /// </summary>
        /// <remarks>
        /// <para>Currently only requests an Ok or a Yes/No response.</para>
        /// </remarks>
        /// <param name="type">Specifies whether to use an Ok response or Yes/No</param>
        /// <param name="message">The message to display.</param>
        /// <param name="title"></param>
        public QuestionResponse AskUser(QuestionType type, string message, string title = null)
        {
            // Implemented as returning title -> blank if null
            title = title ?? "";

            // Any question type other than YesNo is shown with OK and Cancel buttons, so the reply
            // can only be one of the four results mapped below.
            var buttons = type == QuestionType.YesNo ? MessageBoxButtons.YesNo : MessageBoxButtons.OKCancel;
            var response = MessageBox.Show(message, title, buttons);
            
            // Each dialog result maps to the QuestionResponse of the same name.
            switch (response)
            {
                case WinForms.DialogResult.Yes: return QuestionResponse.Yes;
                case WinForms.DialogResult.No: return QuestionResponse.No;
                case WinForms.DialogResult.OK: return QuestionResponse.Ok;
                case WinForms.DialogResult.Cancel: return QuestionResponse.Cancel;
                // Any other result throws NotImplementedException with the result in its message;
                // the two button sets used above offer no other result.
                default: throw new NotImplementedException($"Unrecognized messagebox response: {response}");

            }
        }

        #endregion
    }
}
