/*
 * Takes a status text to publish; the session-backed StatusService fires it as a local event.
 */
namespace EvneZo
{
	internal interface IStatusService
	{
		void SetStatus(string status);
	}
}
