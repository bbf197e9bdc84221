/*
 * Base view contract that raises ViewLoading, with a generic variant that carries its typed
 * presenter.
 */
using System;

namespace EvneRix.Core
{
    public interface IView<T> : IView
    {
        T Presenter { get; set; }
    }

    public interface IView
    {
        event EventHandler ViewLoading;
    }
}
