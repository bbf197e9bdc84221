/*
 * Provider lookup contract: search by a text string, or fetch the full list of providers.
 */
using System.Collections.Generic;
using EvneRix.Models;

namespace EvneRix.Services
{
    interface IProviderSearchService
    {
        IList<Provider> SearchProviders(string search);
        IList<Provider> GetAllProviders();
    }
}
