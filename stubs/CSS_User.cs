/*
 * Stand-in for the host's COM library CSS_User: the signed-in user of the session, read from the
 * records stand-in's data file (IEN, name "LAST,FIRST MIDDLE", security keys).
 */
using CIA_CSS.Records;

namespace CSS_User
{
    public interface ICSS_User
    {
        string Handle { get; }

        string Name { get; }

        bool HasKey(string key);
    }

    internal class User : ICSS_User
    {
        private readonly RecordsServer server;

        public User(RecordsServer server)
        {
            this.server = server;
        }

        public string Handle => server.UserIen;

        public string Name => server.Read(r => (string)r.User(server.UserIen)?.Attribute("name"));

        public bool HasKey(string key) => server.Read(r => r.HasKey(server.UserIen, key));
    }
}
