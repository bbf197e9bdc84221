/*
 * Holds the code-behind for the PIN window. It follows whichever PinInputViewModel is set as
 * DataContext, maps Return and Escape in the PIN box to the view model's verify and cancel
 * commands, and refocuses the box when a wrong PIN is reported. A ten-minute timer, started when
 * the window loads, closes the window if it is still open and marks it as timed out.
 */
using SELBEVO.Common;
using SELBEVO.Crypto;
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows;

namespace SELBEVO.PinInput
{
    /// <summary>
    /// Interaction logic for PinInputView.xaml
    /// </summary>
    public partial class PinInputView : Window
    {
        private PinInputViewModel viewModel;

        private System.Timers.Timer TimeoutTimer;
        private const double TimeoutMs = 600000;

        /// <summary>
        /// Set when the timer closed the window; the caller of ShowDialog reads it afterwards.
        /// </summary>
        public bool TimedOut { get; private set; }

        public PinInputView()
        {
            InitializeComponent();

            DataContextChanged += PinInputView_DataContextChanged;
            Loaded += (x, e) => pboxPIN.Focus();
        }

        #region View Events
        /// <summary>
        /// Unhooks the previous view model before hooking the new one, so only the current one's
        /// IncorrectPinEntered reaches this window; a DataContext of any other type leaves
        /// viewModel null.
        /// </summary>
        private void PinInputView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UnhookEvents(viewModel);
            var newViewModel = e.NewValue as PinInputViewModel;
            viewModel = newViewModel;
            HookEvents(newViewModel);
        }
        private void UnhookEvents(PinInputViewModel vm)
        {
            if (vm == null)
                return;
            vm.IncorrectPinEntered -= Vm_IncorrectPinEntered;
        }
        private void HookEvents(PinInputViewModel vm)
        {
            if (vm == null)
                return;
            vm.IncorrectPinEntered += Vm_IncorrectPinEntered;
        }

        private void Vm_IncorrectPinEntered(object sender, EventArgs e)
        {
            // Put focus back on the pin box and select current text
            pboxPIN.Focus();
            pboxPIN.SelectAll();
        }
        #endregion

        /// <summary>
        /// PreviewKeyDown fires before the key changes the box, so PinInputHasData reflects the
        /// length before this key, and Return submits only when the box already holds at least one
        /// character.
        /// </summary>
        private void pboxPIN_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (viewModel == null) return;
            viewModel.PinInputHasData = pboxPIN.SecurePassword.Length > 0;

            if (e.Key == System.Windows.Input.Key.Return && pboxPIN.SecurePassword.Length > 0)
            {
                viewModel.VerifyCanSignCommand.Execute(pboxPIN);
            }
            else if (e.Key == System.Windows.Input.Key.Escape)
                viewModel.CancelCommand.Execute(null);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            TimeoutTimer = new System.Timers.Timer(TimeoutMs);
            TimeoutTimer.Elapsed += TimeoutTimer_Elapsed;
            TimeoutTimer.Start();
        }

        private void TimeoutTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                TimedOut = true;
                if (IsLoaded)
                    Close();
            }), new object[0]);
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // TimeoutTimer is created in Window_Loaded, so this handler relies on the window
            // having loaded; stopping it keeps Elapsed from firing after the window closes.
            TimeoutTimer.Stop();
        }
    }
}
