/*
 * Lists the verifiers: the holders of the verify key, one "IEN^Name" line each in the server's
 * CRLF-separated reply, parsed into Verifier objects.
 */
using System;
using System.Collections.Generic;
using EvneRix.Models;
using EvneRix.Common;
using EvneRix.Core;

namespace EvneRix.Services
{
    /// <summary>
    /// Service for listing verifiers
    /// </summary>
    internal class VerifierSearchService : IVerifierSearchService
    {
        private CIA_CSS.ICSS_Session session;
        private EvneRix.Core.INotificationService notificationService;

        public VerifierSearchService(CIA_CSS.ICSS_Session session, INotificationService notificationService)
        {
            this.session = session;
            this.notificationService = notificationService;
        }

        public IList<Verifier> GetVerifiers()
        {
            var verifiers = new List<Verifier>();
            string result = null;
            try
            {
                result = session.CallRPCText(Constants.GetKeyHolders, Constants.EPCS_VERIFY_KEY);
            }
            catch (Exception ex)
            {
                notificationService.RpcError(ex, Constants.GetKeyHolders, "Error Loading Verifiers");
                return verifiers;
            }
            if (result == null) return verifiers;
            foreach (string s in RPCHelper.ParseArray(result, "\r\n"))
            {
                verifiers.Add(Verifier.Parse(s));
            }

            return verifiers;
        }
    }
}
