/*
 * Test helpers for the credentialing program: the program's own Container on the stand-in
 * session, with a notification service that records what it would show instead of opening
 * message boxes (they block under Mono), and a main view that keeps what its presenter pushes.
 */
using System;
using System.Collections.Generic;
using EvneRix;
using EvneRix.Core;
using EvneRix.Main;
using EvneRix.Models;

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
    }
}
