/*
 * Dialog for choosing a verifier: it lists the verifiers when it loads and on OK hands the selected
 * one to the presenter. OK is enabled only while a row is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvneRix.Core;
using EvneRix.Models;

namespace EvneRix.VerifierSearch
{
    internal partial class VerifierSearchView : BaseView<VerifierSearchPresenter>, IVerifierSearchView
    {
        public VerifierSearchView()
        {
            InitializeComponent();
        }

        public IList<Verifier> SearchResult
        {
            set
            {
                listViewResults.Items.Clear();
                foreach (var verifier in value)
                    listViewResults.Items.Add(new ListViewItem { Tag = verifier, Text = verifier.Name });
                buttonOK.Enabled = false;
            }
        }

        private void VerifierSearchView_Load(object sender, EventArgs e)
        {
            Presenter.FillAllVerifiers();
        }

        private void listViewResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonOK.Enabled = listViewResults.SelectedItems.Count > 0;
        }

        /// <summary>
        /// The designer gives buttonOK DialogResult.OK, so the dialog closes after this handler.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Presenter.SelectVerifier(listViewResults.SelectedItems[0].Tag as Verifier);
        }
    }
}
