/*
 * The provider and verifier pickers' lists through their presenters on the stand-in session:
 * both leave the signed-in user out; the provider search filters by the start of the name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvneRix.Models;
using EvneRix.ProviderSearch;
using EvneRix.VerifierSearch;
using Xunit;

namespace Tests.EvneRix
{
    public class SearchTests
    {
        /// <summary>
        /// The view ignores handlers for ViewLoading, so the presenter is driven only by the direct
        /// calls in the tests.
        /// </summary>
        private class ProviderList : IProviderSearchView
        {
            public event EventHandler ViewLoading { add { } remove { } }

            public IEnumerable<string> Names { get; private set; }

            /// <summary>
            /// Write-only property: each result the presenter sets is kept as a list of names.
            /// </summary>
            public IList<Provider> SearchResult { set { Names = value.Select(p => p.Name).ToList(); } }
        }

        private class VerifierList : IVerifierSearchView
        {
            public event EventHandler ViewLoading { add { } remove { } }

            public IEnumerable<string> Names { get; private set; }

            public IList<Verifier> SearchResult { set { Names = value.Select(p => p.Name).ToList(); } }
        }

        [Fact]
        public void ProviderSearch_ListsAndFiltersProviders_LeavingOutTheSignedInUser()
        {
            using (new RecordsFile("101"))
            using (var container = TestSession.Start(new RecordedNotifications()))
            {
                var view = new ProviderList();
                var presenter = container.Resolve<ProviderSearchPresenter>();
                presenter.AttachView(view);

                presenter.FillAllProviders();
                // All providers except the signed-in CREDENTIAL,ANN MARIE (101), in name order.
                Assert.Equal(new[] { "CHECKER,CHRIS", "CLERK,CARL", "DOCTOR,DANA", "EDITOR,EDNA M", "PHYSICIAN,PAULA R", "PROVIDER,PAUL A", "VERIFIER,VICTOR J" }, view.Names);
                presenter.Search("doc");
                Assert.Equal(new[] { "DOCTOR,DANA" }, view.Names);
                presenter.Search("cred");
                // "cred" matches only the signed-in user, who is left out, so the list is empty.
                Assert.Empty(view.Names);
                presenter.Search("do");
                // The two-letter term "do" does not narrow the list: all seven names come back.
                Assert.Equal(7, view.Names.Count());
            }
        }

        [Fact]
        public void VerifierList_HoldsTheVerifyKeyHolders_LeavingOutTheSignedInUser()
        {
            using (new RecordsFile("102"))
            using (var container = TestSession.Start(new RecordedNotifications()))
            {
                var view = new VerifierList();
                var presenter = container.Resolve<VerifierSearchPresenter>();
                presenter.AttachView(view);

                presenter.FillAllVerifiers();
                // The signed-in 102 is left out, and the order here is not alphabetical:
                // CREDENTIAL comes before CHECKER.
                Assert.Equal(new[] { "CREDENTIAL,ANN MARIE", "CHECKER,CHRIS" }, view.Names);
            }
        }
    }
}
