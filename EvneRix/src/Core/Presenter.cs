/*
 * Keeps the view that a presenter was attached to, and runs OnViewAttached when that view loads
 * rather than when AttachView is called.
 */
namespace EvneRix.Core
{
    using System;

    /// <summary>
    /// Store an IView. 
    /// </summary>
    /// <typeparam name="T">Type of view.</typeparam>
    public abstract class Presenter<T> : IPresenter where T : class, IView
    {
        /// <summary>
        /// Store the IView reference.
        /// </summary>
        IView view;

        public void AttachView(IView view)
        {
            this.view = view;
            // Each AttachView call adds another handler, so attaching the same view twice runs
            // OnViewAttached twice when it loads.
            view.ViewLoading += (s, e) =>
            {
                OnViewAttached();
            };
        }

        /// <summary>
        /// Store the the parameter passed to this presenter.
        /// </summary>
        public object Parameter { get; set; }

        /// <summary>
        /// Retrieve the view or null if not of T type.
        /// </summary>
        public T View { get { return view as T; } }

        protected virtual void OnViewAttached() { }
    }
}
