/*
 * Opens a presenter's view as a modal dialog. The presenter comes from the container, and its view
 * type is found by naming convention. The two are then linked both ways, the parameter is handed
 * to the presenter, and the form is shown over the parent.
 */
namespace EvneRix.Core
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Implement a way to display a modal dialog.
    /// </summary>
    class DialogService : IDialogService
    {
        private readonly IContainer container;

        public DialogService(IContainer container)
        {
            this.container = container;
        }

        /// <summary>
        /// Display a modal dialog based on the Presenter and View convention.
        /// </summary>
        /// <remarks> Convention is &lt;Module&gt;Presenter and &lt;Module&gt;View.</remarks>
        /// <typeparam name="T">Type of presenter.</typeparam>
        /// <returns>Result of the dialog, usually OK or Cancel</returns>
        public DialogResult DisplayDialog<T>(Form parent, object parameter = null) where T : class, IPresenter
        {
            Type typePresenter = typeof(T);
            T presenter = container.Resolve<T>();

            // Every "Presenter" in the full name becomes "View", the namespace included, so
            // EvneRix.Edit.EditPresenter gives EvneRix.Edit.EditView. Type.GetType with no
            // assembly name looks only in the calling assembly and mscorlib.
            string viewName = typePresenter.FullName.Replace("Presenter", "View");
            Type typeView = Type.GetType(viewName);

            // Create a View and link the View and the Presenter together
            IView<T> view = container.Resolve(typeView) as IView<T>;
            view.Presenter = presenter;

            // AttachView subscribes to the view's ViewLoading event, so it must run before
            // ShowDialog loads the form.
            presenter.AttachView(view);

            // Pass the parameters to the dialog.
            presenter.Parameter = parameter;

            // Display the actual Dialog View
            Form theView = view as Form;
            theView.TopMost = false;
            if (theView != null)
            {
                return theView.ShowDialog(parent);
            }

            return System.Windows.Forms.DialogResult.Ignore; // Defaults to this if error
        }
    }
}
