/*
 * Implements ICommand by wrapping an action to run and a predicate that decides whether it can
 * run; the constructor overloads adapt parameterless or parameter-taking delegates into the same
 * two fields. Overloads that take an INotifyPropertyChanged source subscribe to it and raise
 * CanExecuteChanged whenever one of the named properties changes, which makes WPF query CanExecute
 * again. Without a predicate, the command can always execute.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace SELBEVO.UI
{
    public class GenericCommand : ICommand
    {
        private Action<object> _action;
        /// <summary>
        /// Set by every constructor; overloads without a predicate store one that always returns
        /// true.
        /// </summary>
        private Func<object, bool> _canExecute;

        /// <summary>
        /// Assigned only by the watching constructors, which are also the only ones that subscribe
        /// the handler below, so that handler never sees this field as null.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> _watchedProperties;

        public event EventHandler CanExecuteChanged;

        #region ICommand Members
        public bool CanExecute(object parameter)
        {
            return _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _action(parameter);
        }
        #endregion

        /// <summary>
        /// Property names are compared exactly, so a change to any property not in the watch list
        /// raises nothing.
        /// </summary>
        private void WatchForChanges_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_watchedProperties.Any(x => x == e.PropertyName))
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public GenericCommand(Action<object> action)
        {
            _action = action;
            _canExecute = x => true;
        }

        /// <summary>
        /// A parameterless action is wrapped so that the command parameter passed by WPF is
        /// discarded.
        /// </summary>
        public GenericCommand(Action action)
        {
            _action = x => action();
            _canExecute = x => true;
        }

        public GenericCommand(Action<object> action, Func<bool> canExecute)
        {
            _action = action;
            _canExecute = x => canExecute();
        }

        public GenericCommand(Action action, Func<bool> canExecute)
        {
            _action = x => action();
            _canExecute = x => canExecute();
        }

        public GenericCommand(Action<object> action, Func<object, bool> canExecute)
        {
            _action = action;
            _canExecute = canExecute;
        }

        public GenericCommand(Action action, Func<object, bool> canExecute)
        {
            _action = x => action();
            _canExecute = canExecute;
        }

        /// <summary>
        /// The subscription gives the source a reference to this command, so the command stays
        /// reachable for as long as the source does.
        /// </summary>
        public GenericCommand(Action<object> action, INotifyPropertyChanged watchForChanges, params string[] propertyNames)
        {
            _action = action;
            _canExecute = x => true;
            watchForChanges.PropertyChanged += WatchForChanges_PropertyChanged;
            _watchedProperties = propertyNames;
        }

        public GenericCommand(Action action, INotifyPropertyChanged watchForChanges, params string[] propertyNames)
        {
            _action = x => action();
            _canExecute = x => true;
            watchForChanges.PropertyChanged += WatchForChanges_PropertyChanged;
            _watchedProperties = propertyNames;
        }

        /// <summary>
        /// The predicate is evaluated only when WPF asks, and a change to a watched property is
        /// what prompts WPF to ask again.
        /// </summary>
        public GenericCommand(Action<object> action, Func<bool> canExecute, INotifyPropertyChanged watchForChanges, params string[] propertyNames)
        {
            _action = action;
            _canExecute = x => canExecute();
            watchForChanges.PropertyChanged += WatchForChanges_PropertyChanged;
            _watchedProperties = propertyNames;
        }

        public GenericCommand(Action action, Func<bool> canExecute, INotifyPropertyChanged watchForChanges, params string[] propertyNames)
        {
            _action = x => action();
            _canExecute = x => canExecute();
            watchForChanges.PropertyChanged += WatchForChanges_PropertyChanged;
            _watchedProperties = propertyNames;
        }

        public GenericCommand(Action<object> action, Func<object, bool> canExecute, INotifyPropertyChanged watchForChanges, params string[] propertyNames)
        {
            _action = action;
            _canExecute = canExecute;
            watchForChanges.PropertyChanged += WatchForChanges_PropertyChanged;
            _watchedProperties = propertyNames;
        }

        public GenericCommand(Action action, Func<object, bool> canExecute, INotifyPropertyChanged watchForChanges, params string[] propertyNames)
        {
            _action = x => action();
            _canExecute = canExecute;
            watchForChanges.PropertyChanged += WatchForChanges_PropertyChanged;
            _watchedProperties = propertyNames;
        }

    }
}
