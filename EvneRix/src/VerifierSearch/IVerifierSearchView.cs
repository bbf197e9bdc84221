/*
 * Verifier search view contract: the presenter assigns results through the write-only SearchResult
 * setter.
 */
using System.Collections.Generic;
using EvneRix.Core;
using EvneRix.Models;

namespace EvneRix.VerifierSearch
{
    interface IVerifierSearchView : IView
    {
        IList<Verifier> SearchResult { set; }
    }
}
