/*
 * Wraps footer text that is set once at construction and is read-only afterward.
 */
namespace EvneZo
{
    public class Footer
    {
        public string Text { get; private set; }

        public Footer(string text)
        {
            Text = text;
        }

    }
}
