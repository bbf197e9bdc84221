/*
 * Tells whether the current user is an administrator.
 */
namespace EvneZo.Authorization
{
	public interface IAuthorizationService
	{
		bool IsAdministrator();
	}
}
