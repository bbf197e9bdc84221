/*
 * Base dialog contracts: run and close, OK and cancel callbacks, and a dialog that takes a typed
 * observer.
 */
namespace EvneZo.UI
{
	public interface IDialog
	{
		void Run();
		void Close();
	}

	public interface IDialogObserver
	{
		void OkActivated();
		void CancelActivated();
	}

	public interface IObservableDialog<TObserver> : IDialog
	{
		void SetObserver(TObserver observer);
	}
}
