/*
 * Current-user contract: a record id, a display name and a security key check through HasKey.
 */
namespace EvneRix.Core
{
    interface IUser
    {
        string IEN { get; }
        bool HasKey(string key);
        string Name { get; }
    }
}
