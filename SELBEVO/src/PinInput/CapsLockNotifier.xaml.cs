/*
 * Shows a popup warning below a target control while Caps Lock is on, by watching that control's
 * focus and key-up events and its window's load and move events. The Caps Lock state is read from
 * the Win32 key state. Opening the popup starts a timer that closes it after ten seconds; losing
 * focus, clicking the popup or turning Caps Lock off closes it sooner. Moving the window closes
 * the popup and checks again, so the popup follows the target.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;
using Timer = System.Timers.Timer;
using UserControl = System.Windows.Controls.UserControl;

namespace SELBEVO.PinInput
{
    /// <summary>
    /// Interaction logic for CapsLockNotifier.xaml
    /// </summary>
    public partial class CapsLockNotifier : UserControl
    {
        /// <summary>
        /// Ten seconds in milliseconds; the popup's Opened handler starts the timer, and its
        /// Elapsed handler closes the popup.
        /// </summary>
        private const double BalloonTimeoutMs = 10000;

        // Used to prevent people from getting bombarded with balloons during unlock schenanigans
        private Timer BalloonTimeoutTimer;

        private const int CAPSLOCK_KEY = 0x14;

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern short GetKeyState(int keyCode);

        public CapsLockNotifier()
        {
            InitializeComponent();
            // A System.Timers.Timer fires on a thread-pool thread, so Elapsed must go through the
            // dispatcher before it touches the popup.
            BalloonTimeoutTimer = new Timer(BalloonTimeoutMs);
            BalloonTimeoutTimer.Elapsed += BalloonTimeoutTimer_Elapsed;
        }

        ~CapsLockNotifier()
        {
            try { BalloonTimeoutTimer.Stop(); }
            catch { }
        }

        /// <summary>
        /// Closing the popup before checking again makes a popup that is still needed reopen, so it
        /// is placed again against the target and Opened restarts the timeout.
        /// </summary>
        public void ResetPosition()
        {
            BalloonTimeoutTimer.Stop();
            popCapsLockNotifier.IsOpen = false;
            PerformCapslockWarning();
        }

        #region Dependency properties

        public UIElement TargetControl
        {
            get { return (UIElement)GetValue(TargetControlProperty); }
            set { SetValue(TargetControlProperty, value); }
        }

        public static readonly DependencyProperty TargetControlProperty =
            DependencyProperty.Register("TargetControl", typeof(UIElement), typeof(CapsLockNotifier),
            new PropertyMetadata(null, TargetChanged));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(CapsLockNotifier),
            new PropertyMetadata("Caps Lock is On"));

        public string MessageText
        {
            get { return (string)GetValue(MessageTextProperty); }
            set { SetValue(MessageTextProperty, value); }
        }

        public static readonly DependencyProperty MessageTextProperty =
            DependencyProperty.Register("MessageText", typeof(string), typeof(CapsLockNotifier),
            new PropertyMetadata(
                "Having Caps Lock on may cause you to enter your PIN incorrectly.\n\nYou should press Caps Lock to turn it off before entering your PIN."));

        #endregion

        #region Private

        /// <summary>
        /// When TargetControl changes, the focus and key handlers move from the old element to the
        /// new one, and the popup is anchored to the new element.
        /// </summary>
        private static void TargetChanged(DependencyObject s, DependencyPropertyChangedEventArgs e)
        {
            var notifier = s as CapsLockNotifier;
            var element = e.NewValue as UIElement;
            var oldElement = e.OldValue as UIElement;

            notifier.UnregisterHandlers(oldElement);
            notifier.RegisterHandlers(element);

            if (element != null)
            {
                notifier.popCapsLockNotifier.PlacementTarget = element;

                // detecting when the window is moved
                var window = Window.GetWindow(element);
                if (window != null)
                {
                    // After the window loads, a pool thread waits 50 ms and then runs
                    // ResetPosition on the UI thread, so the first check happens after Loaded
                    // rather than during it.
                    window.Loaded += (x, args) => ThreadPool.QueueUserWorkItem(state =>
                    {
                        Thread.Sleep(50);
                        notifier.Dispatcher.Invoke(new Action(() =>
                        {
                            notifier.ResetPosition();

                        }), new object[] { });
                    });
                    window.LocationChanged += notifier.Parent_LocationChanged;
                }
            }

            if (oldElement != null)
            {
                // remove the event handler to avoid memory leaks
                var oldWindow = Window.GetWindow(oldElement);
                if (oldWindow != null)
                    oldWindow.LocationChanged -= notifier.Parent_LocationChanged;
            }
        }

        private static void Parent_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Both methods ignore null, so TargetChanged can pass the old or new value without
        /// checking it first.
        /// </summary>
        public void UnregisterHandlers(UIElement target)
        {
            if (target == null)
                return;
            target.GotFocus -= Target_GotFocus;
            target.LostFocus -= Target_LostFocus;
            target.KeyUp -= Target_KeyUp;
        }

        public void RegisterHandlers(UIElement target)
        {
            if (target == null)
                return;
            target.GotFocus += Target_GotFocus;
            target.LostFocus += Target_LostFocus;
            target.KeyUp += Target_KeyUp;
        }

        private void Parent_LocationChanged(object sender, EventArgs e)
        {
            ResetPosition();
        }

        /// <summary>
        /// The popup's open state follows the current Caps Lock state; opening raises Opened, which
        /// starts the timeout, and a closed popup stops the timer.
        /// </summary>
        private void PerformCapslockWarning()
        {
            popCapsLockNotifier.IsOpen = IsCapsLockOn();
            // Prevent a hidden lock-icon
            if (!popCapsLockNotifier.IsOpen)
                BalloonTimeoutTimer.Stop();
        }

        #endregion

        #region Control Events

        private void Target_GotFocus(object sender, RoutedEventArgs e)
        {
            PerformCapslockWarning();
        }

        private void Target_LostFocus(object sender, RoutedEventArgs e)
        {
            BalloonTimeoutTimer.Stop();
            popCapsLockNotifier.IsOpen = false;
        }

        /// <summary>
        /// Only the Caps Lock key triggers a check, and only on release, when the toggle state
        /// already reflects the press.
        /// </summary>
        private void Target_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Capital)
            {
                PerformCapslockWarning();
            }
        }

        #endregion

        private void PopCapslockWarning_Opened(object sender, EventArgs e)
        {
            BalloonTimeoutTimer.Start();
        }

        private void GrdZSeparator_MouseDown(object sender, MouseButtonEventArgs e)
        {
            BalloonTimeoutTimer.Stop();
            popCapsLockNotifier.IsOpen = false;
        }

        /// <summary>
        /// Runs on a timer thread, so the popup is closed through Dispatcher.Invoke.
        /// </summary>
        private void BalloonTimeoutTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                // Close the balloon once the timeout has passed
                popCapsLockNotifier.IsOpen = false;
            }), new object[0]);
        }

        /// <summary>
        /// GetKeyState reports the toggle state in its low-order bit and the pressed state in its
        /// high-order bit. Masking with 0xf keeps only the low bits, so a nonzero result means
        /// toggled on, not merely held down.
        /// </summary>
        public static bool IsCapsLockOn()
        {
            var keyState = GetKeyState(CAPSLOCK_KEY) & 0xf;
            return keyState != 0;
        }
    }
}
