/*
 * Base form for dialogs, which holds its presenter. On load it runs the OnInitialized hook, then
 * raises ViewLoading, which the presenter uses to start its work, and then completes the normal
 * load. Pressing F1 opens the shared help for this form.
 */
namespace EvneRix.Core
{
    using System;
    using System.Windows.Forms;
    using EvneRix.Common;

    /// <summary>
    /// Base view allowing us to store the presenter to which this view is bound to.
    /// </summary>
    /// <typeparam name="T">The presenter type.</typeparam>
    public class BaseView<T> : Form, IView<T> where T : class, IPresenter
    {
        #region Properties

        /// <summary>
        /// The presenter which controls this view.
        /// </summary>
        public T Presenter { get; set; }

        public event EventHandler ViewLoading;

        #endregion

        public BaseView() { }

        #region Overrided method

        /// <summary>
        /// Raises the ViewLoading event when the view is loaded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // OnInitialized runs before ViewLoading so the form's own controls are set up before
            // the presenter reacts to the load.
            OnInitialized();

            ViewLoading?.Invoke(this, e);

            base.OnLoad(e);
        }

        protected virtual void OnInitialized() { }

        #endregion

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            Common.HelpProvider.ShowHelp(this);
            base.OnHelpRequested(hevent);
        }

        /// <summary>
        /// F1 asks for this form's help from any control on it: under Mono a control's help request
        /// does not pass on to its form.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != Keys.F1)
                return base.ProcessCmdKey(ref msg, keyData);
            OnHelpRequested(new HelpEventArgs(MousePosition));
            return true;
        }
    }
}
