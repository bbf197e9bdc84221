/*
 * Shows a standard modal Windows Forms message box with the title as its caption and the message
 * as its text.
 */
namespace EvneZo.Messages.Swf
{
    #region Using Directives

    using System.Windows.Forms;

    #endregion

    public class MessageService : IMessageService
    {
        #region IMessageService Members

        public void ShowMessage(string title, string message)
        {
            MessageBox.Show(message, title);
        }

        #endregion
    }
}
