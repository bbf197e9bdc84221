/*
 * Base user control whose load runs the OnInitialized hook first, then raises ViewLoading so that
 * an attached presenter can react, and then lets the base load finish.
 */
namespace EvneRix.Core
{
    using System;
    using System.Windows.Forms;

    public class RootView : UserControl, IView
    {
        public event EventHandler ViewLoading;

        public RootView() { }

        #region Overrided method

        /// <summary>
        /// Raises the ViewLoading event when the view is loaded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            OnInitialized();
            ViewLoading?.Invoke(this, e);

            base.OnLoad(e);
        }

        protected virtual void OnInitialized() { }

        protected virtual void OnClose() { }

        #endregion

        protected override void Dispose(bool dispose)
        {
            // Disposing with true runs the OnClose hook, which gives derived views a place to
            // release their own state.
            if (dispose) OnClose();
            base.Dispose(dispose);
        }
    }
}
