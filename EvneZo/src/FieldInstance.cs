/*
 * Holds a field id with editable text: the id is fixed at construction, while the text can be
 * replaced later.
 */
using MSC.VC.Common;

namespace EvneZo
{
    public class FieldInstance : IFieldInstance
    {
        public string FieldId { get; private set; }

        public string Text { get; set; }

        public FieldInstance(string fieldId, string text)
        {
            FieldId = fieldId;
            Text = text;
        }

    }
}
