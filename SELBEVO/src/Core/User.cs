/*
 * Wraps a CSS_User.ICSS_User as IUser, forwarding its handle, name and key checks.
 */
using SELBEVO.Common;

namespace SELBEVO.Core
{
    class User : IUser
    {
        private readonly CSS_User.ICSS_User user;

        /// <summary>
        /// The IEN is the wrapped user's Handle as text.
        /// </summary>
        public string IEN => user.Handle.ToString();
        public string UserName => user.Name;

        public User(CSS_User.ICSS_User user)
        {
            this.user = user;
        }

        public bool HasKey(string key)
        {
            return user.HasKey(key);
        }
    }
}
