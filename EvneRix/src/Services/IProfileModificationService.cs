/*
 * Collects field changes as DataEntry name and value pairs, then applies them for one provider
 * with UpdateProfile, which reports success as a bool. Changes must be added before UpdateProfile
 * is called. Certificate changes are staged through SetCertificate and can be dropped with
 * ClearCertificateModifications before that call.
 */
using EvneRix.Models;

namespace EvneRix.Services
{
    interface IProfileModificationService
    {
        /// <summary>
        /// Adds a field to the modifications
        /// </summary>
        /// <param name="entry">Field to be added. The method will use the values for both Name and Value in order to
        /// assemble the information to be sent to the PKI team  (i.e. "SIGSTAT^1")</param>
        void AddModification(DataEntry entry);

        /// <summary>
        /// Removes a field from the modifications list if present
        /// </summary>
        /// <param name="field">Name of the field to be removed</param>
        void RemoveModification(string field);

        bool UpdateProfile(string providerIEN);

        void ClearCertificateModifications();

        void SetCertificate(CertInfo cert);
    }
}
