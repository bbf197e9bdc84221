/*
 * Shows a message with a title to the user.
 */
namespace EvneZo.Messages
{
	public interface IMessageService
	{
		void ShowMessage(string title, string message);
	}
}
