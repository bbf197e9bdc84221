/*
 * Dialog for choosing a provider: it lists all providers when it loads, searches as the user types
 * (the presenter lists all again below three characters), and on OK hands the selected provider
 * to the presenter. OK is enabled only while a row is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvneRix.Core;
using EvneRix.Models;

namespace EvneRix.ProviderSearch
{
    internal partial class ProviderSearchView : BaseView<ProviderSearchPresenter>, IProviderSearchView
    {
        public ProviderSearchView()
        {
            InitializeComponent();
        }

        public IList<Provider> SearchResult
        {
            set
            {
                listViewResults.Items.Clear();
                foreach (var provider in value)
                    listViewResults.Items.Add(new ListViewItem { Tag = provider, Text = provider.Name });
                buttonOK.Enabled = false;
            }
        }

        private void ProviderSearchView_Load(object sender, EventArgs e)
        {
            Presenter.FillAllProviders();
        }

        private void textBoxSearch_TextChanged(object sender, EventArgs e)
        {
            Presenter.Search(textBoxSearch.Text);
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
            Presenter.SelectProvider(listViewResults.SelectedItems[0].Tag as Provider);
        }
    }
}
