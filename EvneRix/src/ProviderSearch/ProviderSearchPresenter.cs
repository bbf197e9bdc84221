/*
 * Fills the provider search dialog with results from the search service, leaves the signed-in user
 * out of every list, and records the chosen provider for the picker to read.
 */
using System.Linq;
using EvneRix.Models;
using EvneRix.Core;
using EvneRix.Services;

namespace EvneRix.ProviderSearch
{
    class ProviderSearchPresenter : Presenter<IProviderSearchView>
    {
        readonly IProviderSearchService providerSearchService;
        private readonly IUser user;

        public ProviderSearchPresenter(IProviderSearchService providerSearchService, IUser user)
        {
            this.providerSearchService = providerSearchService;
            this.user = user;
        }

        public Provider SelectedProvider { get; private set; }
       
        public void Search(string searchText)
        {
            // Fewer than three characters, including null or empty, lists every provider instead
            // of searching; 'ab' shows all providers, while 'abc' calls SearchProviders.
            if (string.IsNullOrEmpty(searchText) || searchText.Length < 3)
            {
                FillAllProviders();
            }
            else
            {
                ExecuteSearch(searchText);
            }
        }

        public void SelectProvider(Provider provider)
        {
            this.SelectedProvider = provider;
        }
             
        void ExecuteSearch(string searchText)
        {
            var result = providerSearchService.SearchProviders(searchText);                       
            PopulateResults(result);
        }

        public void FillAllProviders() =>
            PopulateResults(providerSearchService.GetAllProviders());

        void PopulateResults(System.Collections.Generic.IList<Provider> result)
        {
            // The list returned by the service is changed in place before the view receives it.
            RemoveCurrentUser(result);
            this.View.SearchResult = result;
        }

        /// <summary>
        /// Removes the current user from the list of users returned as a result.  
        /// Users cannot add themselves as verifiers.
        /// </summary>
        /// <param name="result"></param>
        void RemoveCurrentUser(System.Collections.Generic.IList<Provider> result)
        {
            // Users are matched on IEN, and only the first match is removed.
            var curUser = result.FirstOrDefault(x => x.IEN == this.user.IEN);
            result.Remove(curUser);
        }
    }
}
