/*
 * The main window: it lists the profile changes waiting for verification (provider, changed by,
 * changed on) and offers Edit Provider, Edit Verifier and Refresh, and for the selected row
 * Verify, Edit and Delete. Everything stays disabled until the presenter sets Active. Each row
 * keeps what the presenter allows for it (CanVerify, CanEdit, CanDelete), which enables the row
 * buttons when it is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvneRix.Common;
using EvneRix.Core;
using EvneRix.Main;
using EvneRix.Models;

namespace EvneRix.Forms
{
    internal partial class MainView : BaseView<MainPresenter>, IMainView
    {
        /// <summary>
        /// Used for the delete confirmation and the warning on verifying one's own profile.
        /// </summary>
        private readonly INotificationService notificationService;

        public MainView(INotificationService notificationService)
        {
            InitializeComponent();
            this.notificationService = notificationService;
        }

        public List<PendingVerifications> PendingVerifications
        {
            set
            {
                listViewPending.Items.Clear();
                foreach (var item in value)
                {
                    item.CanVerify = Presenter.CanVerify(item);
                    item.CanEdit = Presenter.CanEdit(item);
                    item.CanDelete = Presenter.CanDelete(item);

                    var lvi = new ListViewItem { Tag = item, Text = item.Provider.Name };
                    lvi.SubItems.Add(item.ModifiedBy);
                    lvi.SubItems.Add(item.ModifiedOn.ToString());
                    listViewPending.Items.Add(lvi);
                }
                UpdateButtons();
            }
        }

        public bool Active { set { panel1.Enabled = value; } }

        private PendingVerifications SelectedItem =>
            listViewPending.SelectedItems.Count > 0 ? listViewPending.SelectedItems[0].Tag as PendingVerifications : null;

        /// <summary>
        /// Verify stays available on one's own row so that the user learns why it cannot be done.
        /// </summary>
        private void UpdateButtons()
        {
            var item = SelectedItem;
            buttonEditProvider.Enabled = Presenter.CanEditProviders();
            buttonEditVerifier.Enabled = Presenter.CanEditVerifiers();
            buttonVerify.Enabled = item != null && (item.CanVerify || Presenter.AreForActiveUser(item));
            buttonEdit.Enabled = item != null && item.CanEdit;
            buttonDelete.Enabled = item != null && item.CanDelete;
        }

        private void listViewPending_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void buttonEditProvider_Click(object sender, EventArgs e)
        {
            Presenter.EditProvider();
        }

        private void buttonEditVerifier_Click(object sender, EventArgs e)
        {
            Presenter.EditVerifier();
        }

        private void buttonVerify_Click(object sender, EventArgs e)
        {
            if (Presenter.AreForActiveUser(SelectedItem))
                notificationService.Warn(Constants.Messages.CannotVerifyOwnProfile, "Cannot Verify");
            else
                Presenter.VerifyProvider(SelectedItem);
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            Presenter.EditProvider(SelectedItem.Provider);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (notificationService.AskUser(QuestionType.YesNo, Constants.Messages.ProfileDeleteMessage, "Delete Pending Changes") == QuestionResponse.Yes)
                Presenter.Delete(SelectedItem);
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            Presenter.Refresh();
        }
    }
}
