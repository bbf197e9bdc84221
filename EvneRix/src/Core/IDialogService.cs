/*
 * Opens a modal dialog for presenter type T over a parent form, passing an optional parameter and
 * returning its DialogResult.
 */
using System.Windows.Forms;

namespace EvneRix.Core
{
    interface IDialogService
    {
        /// <summary>
        /// open a modal dialog
        /// </summary>
        DialogResult DisplayDialog<T>(Form parent, object parameter = null) where T : class, IPresenter;
    }
}
