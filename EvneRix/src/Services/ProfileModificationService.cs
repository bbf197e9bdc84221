/*
 * Collects one profile's changes for a verifier to confirm: one DataEntry per Fileman field
 * number, so a later change of a field replaces the earlier one, and at most one certificate.
 * UpdateProfile sends the field changes as "provider^changedBy^field^old^new" lines to BEHOEP1
 * ENTRYEP and the certificate to BEHOEP7 SETCERT as the pending record; nothing is sent for an
 * empty part. Each reply is "1" or "0^message"; a refusal or a failed call is reported through the
 * notification service and makes UpdateProfile return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvneRix.Common;
using EvneRix.Core;
using EvneRix.Models;
using Medsphere.FMDateTime.VC;

namespace EvneRix.Services
{
    internal class ProfileModificationService : IProfileModificationService
    {
        private readonly CIA_CSS.ICSS_Session session;
        private readonly INotificationService notificationService;
        private readonly Dictionary<string, DataEntry> modifications = new Dictionary<string, DataEntry>();
        private CertInfo certificate;

        public ProfileModificationService(CIA_CSS.ICSS_Session session, INotificationService notificationService)
        {
            this.session = session;
            this.notificationService = notificationService;
        }

        public void AddModification(DataEntry entry)
        {
            modifications[entry.Field] = entry;
        }

        public void RemoveModification(string field)
        {
            modifications.Remove(field);
        }

        public void ClearCertificateModifications()
        {
            certificate = null;
        }

        public void SetCertificate(CertInfo cert)
        {
            certificate = cert;
        }

        public bool UpdateProfile(string providerIEN)
        {
            string rpc = Constants.EditProviderProfile;
            try
            {
                // One list parameter holding a line per changed field.
                if (modifications.Count > 0)
                    Send(rpc, new object[] { modifications.Values.Select(m => m.ToRPCString()).ToArray() });

                if (certificate != null)
                {
                    rpc = Constants.EditCertInfo;
                    // The expiration goes as a FileMan date, as GETCERT returns it, and the public
                    // key (a PEM text) as a list of its lines.
                    string expiration = certificate.Expiration.HasValue ? new FMDateTimeFormatter().Format(certificate.Expiration.Value) : "";
                    Send(rpc, new object[] { providerIEN, certificate.Serial, certificate.Thumbprint, expiration, certificate.CRL,
                        RPCHelper.ParseArray(certificate.PublicKey ?? "", "\r\n"), 1 /*Pending*/ });
                }
                return true;
            }
            catch (Exception ex)
            {
                notificationService.RpcError(ex, rpc, "Error Saving Profile Changes");
                return false;
            }
        }

        private void Send(string rpc, object[] parms)
        {
            string result = session.CallRPCStr(rpc, parms) ?? "";
            if (!RPCHelper.ParseSuccess(result, out _))
                throw new RpcResultException(result);
        }
    }
}
