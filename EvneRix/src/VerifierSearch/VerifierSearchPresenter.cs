/*
 * Fills the verifier list dialog from the verifier search service, leaves the signed-in user out
 * of the list, and records the chosen verifier for the picker to read.
 */
using System.Collections.Generic;
using System.Linq;
using EvneRix.Models;
using EvneRix.Core;
using EvneRix.Services;

namespace EvneRix.VerifierSearch
{
    class VerifierSearchPresenter : Presenter<IVerifierSearchView>
    {
        readonly IVerifierSearchService verifierSearchService;
        private readonly IUser user;

        public VerifierSearchPresenter(IVerifierSearchService verifierSearchService, IUser user)
        {
            this.verifierSearchService = verifierSearchService;
            this.user = user;
        }

        public Verifier SelectedVerifier { get; private set; }

        public void SelectVerifier(Verifier verifier)
        {
            this.SelectedVerifier = verifier;
        }

        public void FillAllVerifiers()
        {
            IList<Verifier> result = verifierSearchService.GetVerifiers();
            RemoveCurrentUser(result);
            this.View.SearchResult = result;
        }

        /// <summary>
        /// Users cannot edit their own verifier certificate; as in the provider search, the first
        /// entry with the user's IEN is removed.
        /// </summary>
        void RemoveCurrentUser(IList<Verifier> result)
        {
            var curUser = result.FirstOrDefault(x => x.IEN == this.user.IEN);
            result.Remove(curUser);
        }
    }
}
