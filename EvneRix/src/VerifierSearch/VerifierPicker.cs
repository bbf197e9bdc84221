/*
 * Opens the verifier list dialog and returns the verifier chosen in it. Each call resolves a new
 * view and presenter, links them both ways and shows the view modally. Only an OK result returns
 * the presenter's SelectedVerifier; any other result returns null.
 */
using EvneRix.Core;
using EvneRix.Models;
using System.Windows.Forms;

namespace EvneRix.VerifierSearch
{
    /// <summary>
    /// Used to select a verifier for editing.
    /// </summary>
    class VerifierPicker : IVerifierPicker
    {
        readonly IContainer container;

        public VerifierPicker(IContainer container)
        {
            this.container = container;
        }

        public Verifier PickVerifier()
        {
            using (var view = container.Resolve<IVerifierSearchView>() as VerifierSearchView)
            {
                var presenter = container.Resolve<VerifierSearchPresenter>();

                view.Presenter = presenter;
                view.StartPosition = FormStartPosition.CenterParent;
                presenter.AttachView(view);

                return view.ShowDialog() == DialogResult.OK ? presenter.SelectedVerifier : null;
            }
        }
    }
}
