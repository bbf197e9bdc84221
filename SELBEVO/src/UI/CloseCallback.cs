/*
 * Wraps a single Action<T> so that a dialog button can report a result of type T; Execute passes
 * the value straight to that action, which must not be null.
 */
using System;

namespace SELBEVO.UI
{
    /// <summary>
    /// Represents the user clicking one of the buttons on a DialogWindow
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class CloseCallback<T>
    {
        private readonly Action<T> Callback;

        public CloseCallback(Action<T> callback)
        {
            Callback = callback;
        }

        /// <summary>
        /// Execute the callback for the closeCommand, with a value of type T
        /// </summary>
        /// <param name="result"></param>
        public void Execute(T result)
        {
            Callback(result);
        }
    }
}
