/*
 * Tells profile calls such as VerifyProfile whether a provider or a verifier is meant.
 */
namespace EvneRix.Common
{
    public enum ProfileType
    {
        Provider,
        Verifier
    }
}
