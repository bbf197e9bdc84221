/*
 * Looks up providers by sending an upper-cased search term to the host and parsing each
 * CRLF-separated reply line into a Provider. GetAllProviders is the same call with an empty term.
 */
using System;
using System.Collections.Generic;
using EvneRix.Models;
using EvneRix.Common;
using EvneRix.Core;

namespace EvneRix.Services
{
    /// <summary>
    /// Service for searching for providers
    /// </summary>
    internal class ProviderSearchService : IProviderSearchService
    {
        private CIA_CSS.ICSS_Session session;
        private EvneRix.Core.INotificationService notificationService;

        public ProviderSearchService(CIA_CSS.ICSS_Session session, INotificationService notificationService)
        {
            this.session = session;
            this.notificationService = notificationService;
        }

        public IList<Provider> SearchProviders(string search)
        {
            var providers = new List<Provider>();
            string result = null;
            try
            {
                // The term is always sent upper-cased, so "smith" goes out as "SMITH".
                result = session.CallRPCText(Constants.SearchProviders, search.ToUpperInvariant());
            }
            catch (Exception ex)
            {
                notificationService.RpcError(ex, Constants.SearchProviders, "Error Searching Providers");
                return new List<Provider>();
            }
            // A failed call is reported, and both it and a null reply return an empty list, so
            // callers never get null.
            if (result == null) return providers;
            string[] split = RPCHelper.ParseArray(result, "\r\n");
            foreach (string s in split)
            {
                providers.Add(Provider.Parse(s));
            }

            return providers;
        }

        public IList<Provider> GetAllProviders()
        {
            return SearchProviders("");
        }
    }
}
