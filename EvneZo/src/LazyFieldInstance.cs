/*
 * Field instance whose text comes from a supplied function on every read, so the value can differ
 * between reads. Assigning text has no effect.
 */
using System;

namespace EvneZo
{
    internal class LazyFieldInstance : IFieldInstance
    {
        private readonly Func<string> _textFunc;

        public string FieldId { get; private set; }

        public string Text
        {
            get { return _textFunc(); }
            // ReSharper disable once ValueParameterNotUsed
            set { /*noop*/}
        }

        public LazyFieldInstance(string fieldId, Func<string> textFunc)
        {
            // An empty id is also rejected, and it is reported as a null-argument error.
            if (string.IsNullOrEmpty(fieldId))
                throw new ArgumentNullException("fieldId");
            if (textFunc == null)
                throw new ArgumentNullException("textFunc");

            FieldId = fieldId;
            _textFunc = textFunc;
        }
    }
}
