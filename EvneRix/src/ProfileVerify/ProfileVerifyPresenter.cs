/*
 * Drives the verify screen. When the view attaches, it loads the provider's profile with the
 * pending changes written onto it and pushes it to the view, with the pending change rows, the
 * current and previous logical access and the certificate expiry as text, then locks the view's
 * controls. Submit lets the verifier confirm the changes only after the second factor succeeds,
 * and audits the outcome.
 */
using EvneRix.Common;
using EvneRix.Core;
using EvneRix.Models;
using EvneRix.Services;

namespace EvneRix.ProfileVerify
{
    internal class ProfileVerifyPresenter : Presenter<IProfileVerifyView>
    {
        private readonly IProviderProfileService providerProfileService;
        private readonly ISecondFactorAuthService secondFactorAuthService;
        private readonly IAuditLog auditLog;

        public Provider Provider
        {
            get { return Parameter as Provider; }
        }

        /// <summary>
        /// Logical access with the pending change applied; the view reads it back for the status row.
        /// </summary>
        public LogicalAccess LogicalAccess { get; private set; }

        /// <summary>
        /// Logical access as it stands before verification.
        /// </summary>
        public LogicalAccess PreviousLogicalAccess { get; private set; }

        public ProfileVerifyPresenter(IProviderProfileService providerProfileService, ISecondFactorAuthService secondFactorAuthService, IAuditLog auditLog)
        {
            this.providerProfileService = providerProfileService;
            this.secondFactorAuthService = secondFactorAuthService;
            this.auditLog = auditLog;
        }

        protected override void OnViewAttached()
        {
            LoadProviderProfile();
            base.OnViewAttached();
        }

        /// <summary>
        /// Anything but a successful second factor verifies nothing and hands back
        /// AuthenticationTimeoutMessage. Both outcomes are audited, EPCS40 or EPCS41.
        /// </summary>
        public bool Submit(out string msg)
        {
            bool verified = false;
            if (secondFactorAuthService.Authorize() != AuthenticationStatus.Success)
                msg = Constants.Messages.AuthenticationTimeoutMessage;
            else
                verified = providerProfileService.VerifyProfile(Provider.IEN, Provider.Name, View.CertIssuedTo, ProfileType.Provider, out msg);

            auditLog.Audit(verified ? Constants.AuditEvents.Provider.VerifySuccess : Constants.AuditEvents.Provider.VerifyFailure,
                Provider.IEN, Provider.Name);
            return verified;
        }

        private void LoadProviderProfile()
        {
            ProviderProfileWithPendingChanges result = providerProfileService.GetUnverifiedProfile(Provider.IEN);
            ProviderProfile profile = result.Profile;

            // Set before the view's setters run, since they read both back for the status row.
            LogicalAccess = result.LogicalAccess;
            PreviousLogicalAccess = result.PreviousLogicalAccess;

            View.ProviderName = Provider.Name;
            View.AuthorizedToWriteMedOrders = profile.AuthorizedToWriteMedOrders;
            View.DEANumber = profile.DeaNumber;
            View.VANumber = profile.VANumber;
            View.DEAExpirationDate = profile.DeaExpirationDate.Value;
            View.DeaXNumber = profile.DeaXNumber;
            View.ScheduleIINarcotic = profile.ScheduleIINarcotic;
            View.ScheduleIINonNarcotic = profile.ScheduleIINonNarcotic;
            View.ScheduleIIINarcotic = profile.ScheduleIIINarcotic;
            View.ScheduleIIINonNarcotic = profile.ScheduleIIINonNarcotic;
            View.ScheduleIV = profile.ScheduleIV;
            View.ScheduleV = profile.ScheduleV;
            View.CertSerial = profile.CertSerial;
            View.CertThumbprint = profile.CertThumbprint;
            View.CertExpiration = profile.CertExpiration?.ToShortDateString();
            View.CertIssuedTo = profile.CertIssuedTo;
            View.CertIssuer = profile.CertIssuer;
            View.LogicalAccess = LogicalAccess;
            View.PreviousLogicalAccess = PreviousLogicalAccess;
            View.Audit = result.Modifications;
            // Last, so that the setters above could still set the check boxes and radios.
            View.LockEditControls();
        }
    }
}
