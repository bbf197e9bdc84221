/*
 * Opens a provider search dialog and returns the provider chosen in it. Each call resolves a new
 * view and presenter, links them both ways and shows the view modally over its parent. Only an OK
 * result returns the presenter's SelectedProvider; any other result returns null.
 */
using EvneRix.Core;
using EvneRix.Models;
using System.Windows.Forms;

namespace EvneRix.ProviderSearch
{
    /// <summary>
    /// Used to select a provider for data entry.
    /// </summary>
    class ProviderPicker : IProviderPicker
    {
        readonly IContainer container;

        public ProviderPicker(IContainer container)
        {
            this.container = container;
        }

        public Provider PickProvider()
        {
            using (var view = container.Resolve<IProviderSearchView>() as ProviderSearchView)
            {
                var presenter = container.Resolve<ProviderSearchPresenter>();

                view.Presenter = presenter;
                view.StartPosition = FormStartPosition.CenterParent;
                presenter.AttachView(view);        

                return view.ShowDialog() == DialogResult.OK ? presenter.SelectedProvider : null;
            }
        }
    }
}
