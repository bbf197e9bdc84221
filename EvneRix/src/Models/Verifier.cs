/*
 * Holds a verifier's entry number and name, taken from the first two '^'-separated pieces; a line
 * with fewer than two pieces throws.
 */
namespace EvneRix.Models
{
    internal class Verifier
    {
        public string IEN { get; set; }
        public string Name { get; set; }

        public static Verifier Parse(string data)
        {
            const char delimiter = '^';
            var fields = data.Split(delimiter);
            return new Verifier
            {
                IEN = fields[0],
                Name = fields[1]
            };
        }
    }
}
