/*
 * Single-method contract through which callers get back one chosen Verifier.
 */
using EvneRix.Models;

namespace EvneRix.VerifierSearch
{
    interface IVerifierPicker
    {
        Verifier PickVerifier();
    }
}
