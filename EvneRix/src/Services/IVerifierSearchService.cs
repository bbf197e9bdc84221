/*
 * Returns the full verifier list; there is no search text to filter by.
 */
using System.Collections.Generic;
using EvneRix.Models;

namespace EvneRix.Services
{
    interface IVerifierSearchService
    {
        IList<Verifier> GetVerifiers();
    }
}
