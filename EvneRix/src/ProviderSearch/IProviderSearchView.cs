/*
 * Search view contract: the presenter assigns matching providers through the write-only
 * SearchResult setter.
 */
using System.Collections.Generic;
using EvneRix.Core;
using EvneRix.Models;

namespace EvneRix.ProviderSearch
{
    interface IProviderSearchView : IView
    {
        IList<Provider> SearchResult { set; }
    }
}
