/*
 * Requests a SecureIdentity, optionally limited by strings its name must contain; the list
 * defaults to null.
 */
using System.Collections.Generic;

namespace EvneRix.SecureID
{
    interface ISecureIdentityProvider
    {
        SecureIdentity RequestSecureIdentity(IEnumerable<string> nameMustContain = null);
    }
}
