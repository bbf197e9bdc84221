/*
 * Test helpers for the credentialing program: the program's own Container on the stand-in
 * session, with a notification service that records what it would show instead of opening
 * message boxes (they block under Mono), a main view that keeps what its presenter pushes, a
 * second factor that answers as set (the real one needs a smart card) and modal dialogs opened as
 * the dialog service opens them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using EvneRix;
using EvneRix.Core;
using EvneRix.Main;
using EvneRix.Models;
using EvneRix.Services;

namespace Tests.EvneRix
{
    internal class RecordedNotifications : INotificationService
    {
        public List<string> Shown { get; } = new List<string>();

        /// <summary>
        /// What every question is answered.
        /// </summary>
        public QuestionResponse Answer { get; set; } = QuestionResponse.No;

        public void Info(string message, string title = null) => Shown.Add(message);

        public void Warn(string message, string title = null) => Shown.Add(message);

        public void Error(string message, string title = null) => Shown.Add(message);

        public QuestionResponse AskUser(QuestionType type, string message, string title = null)
        {
            Shown.Add(message);
            return Answer;
        }
    }

    internal class RecordingMainView : IMainView
    {
        public event EventHandler ViewLoading;

        public List<PendingVerifications> Rows { get; private set; }

        public bool? IsActive { get; private set; }

        public List<PendingVerifications> PendingVerifications { set { Rows = value; } }

        public bool Active { set { IsActive = value; } }

        public void Load() => ViewLoading?.Invoke(this, EventArgs.Empty);
    }

    internal class AnsweringSecondFactor : ISecondFactorAuthService
    {
        public AuthenticationStatus Answer { get; set; } = AuthenticationStatus.Success;

        public AuthenticationStatus Authorize() => Answer;
    }

    internal static class Dialogs
    {
        public static T Find<T>(Form view, string name) where T : Control => (T)view.Controls.Find(name, true).Single();

        /// <summary>
        /// Opens the presenter's dialog modally with the parameter, as the dialog service does, runs
        /// the steps once it shows and then closes it.
        /// </summary>
        public static void Open<TPresenter, TView>(Container container, object parameter, Action<TView> steps)
            where TPresenter : class, IPresenter where TView : BaseView<TPresenter>
        {
            var presenter = container.Resolve<TPresenter>();
            using (var view = container.Resolve<TView>())
            {
                view.Presenter = presenter;
                presenter.AttachView(view);
                presenter.Parameter = parameter;
                // A failure is carried out of the dialog's message loop, which would swallow it.
                Exception failure = null;
                view.Shown += (s, e) =>
                {
                    try { steps(view); } catch (Exception ex) { failure = ex; }
                    view.Close();
                };
                view.ShowDialog();
                if (failure != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        /// <summary>
        /// Presses OK and tells whether the dialog began to close.
        /// </summary>
        public static bool PressOKCloses(Form view)
        {
            bool closing = false;
            FormClosingEventHandler note = (s, e) => closing = true;
            view.FormClosing += note;
            Find<Button>(view, "buttonOK").PerformClick();
            view.FormClosing -= note;
            return closing;
        }
    }

    internal static class TestSession
    {
        /// <summary>
        /// The container as Program builds it, for the user the RecordsFile signed in.
        /// </summary>
        public static Container Start(RecordedNotifications notifications, IMainView view = null)
        {
            var container = new Container();
            container.Register();
            container.RegisterInstance<INotificationService>(notifications);
            container.RegisterInstance(view ?? new RecordingMainView());
            return container;
        }

        public static XElement User(RecordsFile records, string ien) =>
            records.Root.Element("users").Elements("user").Single(u => (string)u.Attribute("ien") == ien);

        public static string Attributes(XElement element, params string[] names) =>
            string.Join(" ", names.Select(n => (string)element.Attribute(n)));

        public static string[] Audits(RecordsFile records) =>
            records.Root.Element("audits")?.Elements("audit").Select(a => (string)a.Attribute("event")).ToArray() ?? new string[0];
    }
}
