/*
 * Wraps header text that is set once at construction and is read-only afterward.
 */
namespace EvneZo
{
    public class Header
    {
        public string Text { get; private set; }

        public Header(string text)
        {
            Text = text;
        }
    }
}
