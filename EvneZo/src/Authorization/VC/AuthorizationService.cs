/*
 * Answers whether the wrapped user may print as an administrator: IsAdministrator is true only
 * when that user holds the print key.
 */
namespace EvneZo.Authorization.VC
{
    public class AuthorizationService : IAuthorizationService
    {
        private const string ADMIN_KEY_NAME = "BEHORX PRINT";

        private readonly CSS_User.ICSS_User _user;

        public bool IsAdministrator()
        {
            return _user.HasKey(ADMIN_KEY_NAME);
        }

        public AuthorizationService(CSS_User.ICSS_User user)
        {
            _user = user;
        }
    }
}
