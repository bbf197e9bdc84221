/*
 * Server operations on profiles awaiting verification: list them, load one with its unverified
 * changes, verify it, update logical access, discard pending changes and check whether a
 * certificate can be assigned. Outcomes come back as bools, and VerifyProfile and CanAssignCert
 * also return a message through out parameters.
 */
using EvneRix.Common;
using EvneRix.Models;
using System.Collections.Generic;

namespace EvneRix.Services
{
    interface IProviderProfileService
    {
        List<PendingVerifications> GetPendingVerifications();
        ProviderProfileWithPendingChanges GetUnverifiedProfile(string ien);
        bool VerifyProfile(string ien, string personName, string certName, ProfileType profileType, out string errorMessage);
        void UpdateLogicalAccessControl(string providerIEN, LogicalAccess access);
        bool DeletePendingChanges(string providerIEN);
        bool HasPendingVerifications(string ien);
        bool CanAssignCert(string certSerial, string userIen, out string error);
    }
}
