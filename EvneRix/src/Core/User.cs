/*
 * Wraps the session user, passing security key checks straight through and exposing the user's
 * handle as text through IEN.
 */
namespace EvneRix.Core
{
    using CSS_User;

    class User : IUser
    {
        private readonly ICSS_User user;

        public User(ICSS_User user)
        {
            this.user = user;
        }

        public bool HasKey(string key)
        {
            return user.HasKey(key);
        }

        public string IEN => user.Handle.ToString();

        public string Name => user.Name;
    }
}
