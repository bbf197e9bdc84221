/*
 * Holds a provider's entry number and name, parsed from the first two '^'-separated pieces of a
 * line; extra pieces are ignored and fewer than two throw.
 */
namespace EvneRix.Models
{
    /// <summary>
    /// Represents all the useful information about a provider.
    /// </summary>
    internal class Provider
    {
        /// <summary>
        /// Internal Entry Number (IEN)
        /// </summary>
        public string IEN { get; set; }
        public string Name { get; set; }

        public static Provider Parse(string data)
        {
            const char delimiter = '^';
            var fields = data.Split(delimiter);

            return new Provider
            {
                IEN = fields[0],
                Name = fields[1]
            };
        }
    }
}
