/*
 * Presenter contract that holds an untyped Parameter and attaches to a view through AttachView.
 */
namespace EvneRix.Core
{
    public interface IPresenter
    {
        object Parameter { get; set; }
        void AttachView(IView view);
    }
}
