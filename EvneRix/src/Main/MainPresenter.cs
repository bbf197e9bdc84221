/*
 * Drives the main window. It decides from the current user's security keys what they may do, opens
 * edit and verify dialogs for providers and verifiers, and deletes pending changes. After each
 * action that can alter pending changes it reloads the list through the profile service, so the
 * view shows the host's current state. The view is only activated and filled when the user holds
 * the edit key or the verify key.
 */
using System.Collections.Generic;
using EvneRix.ProviderSearch;
using EvneRix.VerifierSearch;
using EvneRix.Models;
using EvneRix.Common;
using EvneRix.Core;
using EvneRix.Services;

namespace EvneRix.Main
{
    internal class MainPresenter : Presenter<IMainView>
    {
        //services
        private IProviderProfileService providerProfileService;
        private IDialogService dialogService;
        private readonly IProviderPicker providerPicker;
        private readonly IVerifierPicker verifierPicker;
        private readonly IUser user;
        private readonly INotificationService notificationService;
        private readonly IAuditLog auditLog;



        public MainPresenter(IMainView mainView,
            IProviderProfileService providerProfileService, 
            IDialogService dialogService, 
            IProviderPicker providerPicker,
            IVerifierPicker verifierPicker,
            INotificationService notificationService,
            IUser user,
            IAuditLog auditLog)
        {
            this.providerProfileService = providerProfileService;
            this.dialogService = dialogService;           
            this.providerPicker = providerPicker;
            this.verifierPicker = verifierPicker;
            this.user = user;
            this.auditLog = auditLog;
            this.notificationService = notificationService;
        }

        protected override void OnViewAttached()
        {
            // Without either key the view stays inactive and the list is never loaded, while
            // base.OnViewAttached runs in both cases.
            if (UserHasAccess())
            {
                Activate();
                LoadPendingVerifications();
            }

            base.OnViewAttached();
        }

        private void Activate()
        {
            View.Active = true;
        }

        private bool UserHasAccess()
        {
            return user.HasKey(Constants.EPCS_KEY)
                || user.HasKey(Constants.EPCS_VERIFY_KEY);
        }

        private void LoadPendingVerifications()
        {
            List<PendingVerifications> items = providerProfileService.GetPendingVerifications();   
            View.PendingVerifications = items;
        }

        public void EditProvider()
        {
            // A null pick is ignored by the overload below.
            Provider provider = providerPicker.PickProvider();
            EditProvider(provider);
        }
        
        public void EditProvider(Provider provider)
        {
            if (provider != null)
            {
                dialogService.DisplayDialog<ProfileEdit.ProfileEditPresenter>(View as System.Windows.Forms.Form, provider);
                // Reloads after the dialog returns, since the edit may have added pending changes.
                LoadPendingVerifications();
            }
        }

        public void EditVerifier()
        {
            Verifier verifier = verifierPicker.PickVerifier();

            if (verifier == null) return;

            //do not allow verifier to edit profile if they have pending modification
            if (providerProfileService.HasPendingVerifications(verifier.IEN))
            {
                notificationService.Warn("There are pending verifications for the selected user. Please verify or delete these modifications and try again.", "Cannot Edit as Verifier");
            }
            else
                EditVerifier(verifier);
        }

        public void EditVerifier(Verifier verifier)
        {
            if (verifier != null)
            {
                dialogService.DisplayDialog<VerifierEdit.VerifierEditPresenter>(View as System.Windows.Forms.Form, verifier);
            }
        }

        public void VerifyProvider(PendingVerifications item)
        {
            Provider provider = item.Provider;
            
            dialogService.DisplayDialog<ProfileVerify.ProfileVerifyPresenter>(View as System.Windows.Forms.Form, provider);
            LoadPendingVerifications();
        }


        public void Delete(PendingVerifications item)
        {
            Provider provider = item.Provider;

            // Success and failure are both audited, with EPCS32 and EPCS33 respectively, and the
            // list is reloaded either way.
            bool success = providerProfileService.DeletePendingChanges(provider.IEN);
            if (success)
                auditLog.Audit(Constants.AuditEvents.Provider.DeleteSuccess, provider.IEN, provider.Name);
            else
                auditLog.Audit(Constants.AuditEvents.Provider.DeleteFailure, provider.IEN, provider.Name);

            LoadPendingVerifications();
        }

        public bool CanEditProviders()
        {
            if (user.HasKey(Constants.EPCS_KEY))
                return true;
            else return false;
        }

        public bool CanEditVerifiers()
        {
            return user.HasKey(Constants.EPCS_VERIFY_KEY);
        }

        /// <summary>
        /// Requires someone other than the author and the subject. The user needs the verify key
        /// and must be neither the person who made the change nor the provider it concerns. For
        /// example, user 45 cannot verify an entry whose ModifiedByIEN is 45 or whose provider IEN
        /// is 45.
        /// </summary>
        public bool CanVerify(PendingVerifications item)
        {
            if (user.HasKey(Constants.EPCS_VERIFY_KEY))
            {
                if(user.IEN == item.ModifiedByIEN)
                    return false;

                if(user.IEN == item.Provider.IEN)
                    return false;

                return true;
            }
            else return false;
        }

        public bool CanEdit(PendingVerifications item)
        {
            // Only the user who made the pending change may edit it, and only while holding the
            // edit key.
            if (user.HasKey(Constants.EPCS_KEY))
            {
                if (user.IEN != item.ModifiedByIEN)
                    return false;

                return true;
            }
            else return false;
        }

        public bool CanDelete(PendingVerifications item)
        {            
            // Any holder of the edit key may delete, whoever made the change.
            if (user.HasKey(Constants.EPCS_KEY))
                return true;
            else return false;
        }

        public void Refresh()
        {
            LoadPendingVerifications();
        }

        public bool AreForActiveUser(PendingVerifications items)
        {
            // True when the pending entry concerns the signed-in user's own profile.
            return user.IEN == items.Provider.IEN;
        }
    }
}
