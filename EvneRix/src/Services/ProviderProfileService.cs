/*
 * Reads and writes credentialing data for one provider through named host RPCs on the shared
 * session, and turns the caret- and line-delimited replies into model objects.
 * GetUnverifiedProfile combines the other reads: it loads the stored profile and certificate
 * details, writes pending field changes onto the profile through a reflection map, and pairs
 * pending with current logical access. Most methods report a failed call through the notification
 * service and then return null, an empty value or false, so callers must handle those results.
 * GetProfile alone rethrows after reporting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvneRix.Models;
using EvneRix.Common;
using MSC.VC.Common;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;
using System.ComponentModel;
using EvneRix.Core;

namespace EvneRix.Services
{
    internal class ProviderProfileService : IProviderProfileService
    {
        private readonly CIA_CSS.ICSS_Session session;
        /// <summary>
        /// Current user, whose IEN is sent as the person making a logical access change.
        /// </summary>
        private readonly EvneRix.Core.IUser user;
        private readonly IAuditLog auditLog;
        private INotificationService notificationService;

        public ProviderProfileService(CIA_CSS.ICSS_Session session, EvneRix.Core.IUser user, IAuditLog auditLog, INotificationService notificationService)
        {
            this.session = session;
            this.user = user;
            this.auditLog = auditLog;
            this.notificationService = notificationService;
        }

        /// <summary>
        /// Returns null both when the call fails (after reporting it) and when the host returns
        /// nothing, so null means no logical access data could be had.
        /// </summary>
        public LogicalAccess GetLogicalAccess(string providerIEN)
        {
            string result = null;

            try
            {
                result = session.CallRPCStr(Constants.LoadLogicalAccess, providerIEN);
            }
            catch (Exception ex)
            {
                notificationService.RpcError(ex, Constants.LoadLogicalAccess, "Error Retrieving Logical Access");
                return null;
            }

            if (result == null) return null;            

            return LogicalAccess.Parse(result);
        }

        public ProviderProfile GetProfile(string ien)
        {
            try
            {
                string result = session.CallRPCStr(Constants.LoadProviderProfile, ien);
                CertInfo certInfo = GetCertInfo(ien);

                return ProviderProfile.Parse(ien, result, certInfo);
            }
            catch (Exception ex)
            {
                notificationService.RpcError(ex, Constants.LoadProviderProfile, "Error Getting Provider Profile");
                // Rethrown after reporting, so unlike the other reads a caller of GetProfile,
                // including GetUnverifiedProfile, sees the failure.
                throw;
            }
        }

        /// <summary>
        /// Reads both the active and the pending certificate records and merges their caret-split
        /// fields with Util.CoalesceArrays. Both fetches give an empty string rather than null, so
        /// Split always has a string to work on. When both are empty, a blank CertInfo comes back
        /// without asking the host for the saved certificate.
        /// </summary>
        public CertInfo GetCertInfo(string providerIen)
        {
            CertInfo certInfo = new CertInfo();

            string certParameters = GetCertificateData(providerIen);
            string pendingParameters = GetPendingCertData(providerIen);

            if (string.IsNullOrEmpty(certParameters) && string.IsNullOrEmpty(pendingParameters)) return certInfo;
            
            string[] split = Util.CoalesceArrays(
                    certParameters.Split('^'),
                    pendingParameters.Split('^')
                );

            // Fields 0 to 2 are serial, thumbprint and expiration, and the expiration is converted
            // from the host date string by DateFunctions.FMDateStrToDate.
            certInfo.Serial = split[0];
            certInfo.Thumbprint = split[1];
            certInfo.Expiration = DateFunctions.FMDateStrToDate(split[2]);

            try
            {
                var downloadedCert = GetSavedCert(certInfo.Serial);
                if(downloadedCert != null)
                {
                    certInfo.Issuer = Util.GetCertIdentifier_Issuer(downloadedCert.Issuer);
                    certInfo.IssuedTo = Util.GetCertIdentifier_CN(downloadedCert.Subject);
                }
            }
            catch (KeyNotFoundException kex)
            {
                // When the host refuses the lookup, its message fills both name fields so the user
                // sees why no names appear; other exceptions are not caught here.
                certInfo.IssuedTo = certInfo.Issuer = kex.Message;
            }

            return certInfo;
        }

        /// <summary>
        /// Returns null when the trimmed reply is exactly "1^" and throws KeyNotFoundException for
        /// any reply not starting with "1^". A null reply becomes "No data available". The message
        /// is the text after the first caret, or the whole reply when it has no caret, since
        /// IndexOf gives -1 and -1 + 1 is 0.
        /// </summary>
        private X509Certificate2 GetSavedCert(string serialNumber)
        {
            string result = session.CallRPCText("BEHOEP1 GETPUBKY", serialNumber)?.Trim() ?? "No data available";

            if(!result.StartsWith("1^"))
                throw new KeyNotFoundException(result.Substring(result.IndexOf('^') + 1));

            if (result == "1^")
                return null;

            // Drops the first line, which carries the status, and also the last line. The
            // remaining lines are joined into one base64 string and decoded into the raw
            // certificate bytes that X509Certificate2 reads.
            List<string> split = result.Split(new[] { '\n' }).ToList();
            split.RemoveAt(0);
            split.RemoveAt(split.Count - 1);
            result = string.Join("", split.ToArray());
            byte[] rawData = Convert.FromBase64String(result);

            return new X509Certificate2(rawData);
        }

        private string GetPendingCertData(string ien)
        {
            try
            {
                // The extra argument 1 asks for the pending certificate instead of the active one
                // read by GetCertificateData.
                string result = session.CallRPCStr(
                    Constants.LoadCertInfo, new object[] { ien, 1 /*Pending*/ });

                // Null and failure both become an empty string, so GetCertInfo can split the
                // result without a null check.
                return result ?? "";                
            }
            catch (Exception ex)
            {
                notificationService.RpcError(ex, Constants.LoadCertInfo, "Error Getting Provider Certificate");
                return "";
            }
        }

        private string GetCertificateData(string ien)
        {   
            try
            {
                string result = session.CallRPCStr(
                    Constants.LoadCertInfo, ien); /*Active*/
                return result ?? "";
            }
            catch (Exception ex)
            {
                notificationService.RpcError(ex, Constants.LoadCertInfo, "Error Getting Provider Certificate");
                return "";
            }
        }

        public List<PendingVerifications> GetPendingVerifications()
        {
                var pendingVerifications = new List<PendingVerifications>();

            try
            {
                string result = session.CallRPCText(Constants.LoadPendingVerification, null);

                if (string.IsNullOrEmpty(result))
                    return pendingVerifications;

                // Each CRLF-separated line is one pending entry for PendingVerifications.Parse. An
                // exception from any line is caught below and yields an empty list.
                string[] split = RPCHelper.ParseArray(result, "\r\n");

                foreach(string s in split)
                {
                    pendingVerifications.Add(PendingVerifications.Parse(s));
                }


                return pendingVerifications;
            }
            catch (Exception ex)
            {
                notificationService.RpcError(ex, Constants.LoadPendingVerification, "Error Loading Pending Verifications");
                return new List<PendingVerifications>();
            }        
        }

        /// <summary>
        /// Builds what is shown for verification: the stored profile with every pending field value
        /// written onto it, the list of modifications, and pending and current logical access. When
        /// no logical access change is pending, LogicalAccess falls back to the current settings
        /// and then matches PreviousLogicalAccess.
        /// </summary>
        public ProviderProfileWithPendingChanges GetUnverifiedProfile(string ien)
        {
            ProviderProfileWithPendingChanges result = new ProviderProfileWithPendingChanges();
            
            ProviderProfile profile = GetProfile(ien);
            //load pending modifications and make updates to profile
            List<DataEntry> modifications = GetProfileModifications(ien);
            LogicalAccess pendingLogicalAccess = GetPendingLogicalAccess(ien); //pending modifications
            if (pendingLogicalAccess == null) pendingLogicalAccess = GetLogicalAccess(ien); //if no modifications, show current la
            LogicalAccess currentLogicalAccess = GetLogicalAccess(ien); //get current

            //create map of filman fields in PendingChanges to properties in profile library
            Dictionary<string, PropertyInfo> map = new Dictionary<string, PropertyInfo>();
            // Keys each Fileman attribute Number to its ProviderProfile property. Dictionary.Add
            // throws on a repeated Number, so numbers must be unique across the class.
            foreach (var prop in typeof(ProviderProfile).GetProperties())
            {
                FilemanAttribute fileAtt = prop.GetPropertyAttribute<FilemanAttribute>();
                if (fileAtt != null)
                {
                    map.Add(fileAtt.Number, prop);
                }
            }

            //update profile with unverified modifications
            foreach (DataEntry dataEntry in modifications)
            {
                // Entries whose field has no mapped property stay in Modifications but leave the
                // profile unchanged.
                if (map.ContainsKey(dataEntry.Field))
                {
                    //set value
                    PropertyInfo prop = map[dataEntry.Field];
                    FilemanAttribute att = prop.GetPropertyAttribute<FilemanAttribute>();
                    dataEntry.FieldName = att.Name;
                    // NewData is a string, so the property type's TypeConverter turns it into that
                    // type; for a bool property, "True" becomes true. A value the converter cannot
                    // read throws out of this method.
                    TypeConverter converter = TypeDescriptor.GetConverter(prop.PropertyType);
                    object val = converter.ConvertFromString(dataEntry.NewData);
                    prop.SetValue(profile, val, null);
                }
            }

            result.Profile = profile;
            result.Modifications = modifications;

            result.LogicalAccess = pendingLogicalAccess;
            result.PreviousLogicalAccess = currentLogicalAccess;

            return result;
        }

        /// <summary>
        /// A failed lookup yields an empty list, so a failure reads as no pending changes.
        /// </summary>
        public bool HasPendingVerifications(string ien)
        {
            var modifications = GetProfileModifications(ien);
            return modifications.Count != 0;
        }

        /// <summary>
        /// Succeeds only when the trimmed reply is exactly "1". Any other reply is wrapped in
        /// RpcResultException and, like any failed call, returns false with the exception's message
        /// in error.
        /// </summary>
        public bool CanAssignCert(string certSerial, string userIen, out string error)
        {
            try
            {
                var result = session.CallRPCStr(Constants.CanAssignCertToUser, new[] { certSerial, userIen });
                if (result.Trim() != "1")
                    throw new RpcResultException(result);

                error = null;
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
            
        }

        /// <summary>
        /// Returns null when the host sends nothing, which GetUnverifiedProfile takes to mean no
        /// pending logical access. A reply starting with "0^" is reported as an error.
        /// </summary>
        private LogicalAccess GetPendingLogicalAccess(string ien)
        {
            string result = null;

            try
            {
                result = session.CallRPCText(Constants.LoadPendingLogicalAccess, ien);
                if (result != null && result.StartsWith("0^"))
                    throw new RpcResultException(result);
            }
            catch (Exception ex)
            {
                notificationService.RpcError( ex, Constants.LoadPendingLogicalAccess, "Error Loading Pending Logical Access");                
                return null;
            }            

            if(!string.IsNullOrEmpty(result))
            {
                return LogicalAccess.Parse(result);
            }

            return null;
        }

        /// <summary>
        /// Reads one pending change per CRLF-separated line, each parsed by DataEntry.Parse. An
        /// empty reply or a failed call gives an empty list, never null.
        /// </summary>
        private List<DataEntry> GetProfileModifications(string ien)
        {   
            var changes = new List<DataEntry>();
            string result = null;
            try
            {
                result = session.CallRPCText(Constants.LoadPendingProfileModifications, ien);
                if (string.IsNullOrEmpty(result))
                return changes;
            }
            catch (Exception ex)
            {
                notificationService.RpcError(ex, Constants.LoadPendingProfileModifications, "Error Loading Pending Modifications");
                return new List<DataEntry>();                
            }            

            string[] split = RPCHelper.ParseArray(result, "\r\n");
            foreach (string s in split)
            {
                changes.Add(DataEntry.Parse(s));
            }

            return changes;
        }

        public void UpdateLogicalAccessControl(string providerIEN, LogicalAccess access)
        {
            try
            {
                int enabled = access.Enabled.Value.Value ? 1 : 0;
                // Sends provider, acting user, facility and enabled flag as one caret-joined
                // string, such as "123^45^6^1" to enable. Enabled must hold a value, because a
                // null one throws inside the try and is reported like a failed call.
                string parms = string.Format("{0}^{1}^{2}^{3}", providerIEN, user.IEN, access.Facility.IEN, enabled);

                string result = session.CallRPCStr(Constants.EditLogicalAccess, parms);

                if (result != null && result.StartsWith("0^"))
                    throw new RpcResultException(result);
            }
            catch (Exception ex)
            {
                notificationService.RpcError(ex, Constants.EditLogicalAccess, "Error Updating Logical Access");
            }

        }

        public bool VerifyProfile(string ien, string personName, string certName, ProfileType profileType, out string errorMessage)
        {
            errorMessage = string.Empty;            

                string type = profileType == ProfileType.Provider ? "P" : "V";

                // Stays 0 when there is no certificate name. Otherwise it measures how far the
                // person's name is from the certificate name, ignoring middle names, and the host
                // receives it along with the id and the "P" or "V" type.
                int nameDistance = 0;
                if (!string.IsNullOrEmpty(certName))
                {
                    RpmsName providerName = new RpmsName(personName);
                    nameDistance = providerName.DistanceFrom(certName, MiddleNameOption.Ignore);
                }

                object[] parms = new object[] {ien, type, nameDistance};

                try
                {
                    string result = session.CallRPCStr(Constants.VerifyProfile, parms);
                    if (result != null && result.StartsWith("0^"))
                        throw new RpcResultException(result);

                    // Replies not starting with "0^" are judged by RPCHelper.ParseSuccess, which
                    // also sets errorMessage. On an exception errorMessage stays empty and the
                    // failure goes to the notification service.
                    return RPCHelper.ParseSuccess(result, out errorMessage);
                }
                catch (Exception ex)
                {
                    notificationService.RpcError(ex, Constants.VerifyProfile, "Error Verifying Profile");                    
                    return false;
                }
            }

        public bool DeletePendingChanges(string providerIEN)
        {
            try
            {
                string result = session.CallRPCText(Constants.DeletePendingChanges, providerIEN);
                // Line breaks are removed before comparing, so only a reply of "1" counts as
                // deleted; anything else becomes an exception and returns false.
                bool deleted = result.Replace("\r\n", "") == "1";

                if (!deleted)
                    throw new RpcResultException(result);

                return true;
            }
            catch (Exception ex)
            {
                notificationService.RpcError(ex, Constants.DeletePendingChanges, "Error Deleting Pending Changes");
                return false;
            }
        }
    }
}
