/*
 * Gives a user's IEN and name and checks which keys the user holds.
 */
namespace SELBEVO.Core
{
    public interface IUser
    {
        string IEN { get; }

        bool HasKey(string key);

        string UserName { get; }
    }
}
