/*
 * Serves as the base for view models: NotifyPropertyChanged raises PropertyChanged with the given
 * name so that bindings refresh, and does nothing when no one has subscribed.
 */
using System.ComponentModel;


namespace SELBEVO.UI
{
    /// <summary>
    /// This class acts as a base class for all ViewModels.
    /// It implements INotifyPropertyChanged, which allows the view to register for change notifications.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// This method allows inheriting classes to raise a change notification on any property.
        /// </summary>
        /// <param name="propertyName"></param>
        public void NotifyPropertyChanged(string propertyName)
        {
            // Pop the event to the next level
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// GenericCommand watch lists compare against the names raised here, so the names must
        /// match exactly.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
