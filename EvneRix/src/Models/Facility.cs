/*
 * Describes a facility by entry number, name and DEA number. Parse needs at least three
 * '^'-separated pieces. ToString returns only the name, which is what list controls display.
 */
namespace EvneRix.Models
{
    /// <summary>
    /// Represents all the useful information about a facility
    /// </summary>
    internal class Facility
    {
        /// <summary>
        /// Internal entry number
        /// </summary>
        public string IEN { get; set; }
        public string Name { get; set; }
        public string DEANumber { get; set; }

        public override string ToString()
        {
            return Name;
        }

        public static Facility Parse(string data)
        {
            const char delimiter = '^';
            var fields = data.Split(delimiter);

            return new Facility
            {
                IEN = fields[0],
                Name = fields[1],
                DEANumber = fields[2]
            };
        }

        protected bool Equals(Facility other)
        {
            // Identity rests on IEN alone, so two records with the same IEN but different names
            // compare equal; GetHashCode also hashes only IEN, so it agrees with this comparison.
            return string.Equals(this.IEN, other.IEN);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((Facility) obj);
        }

        public override int GetHashCode()
        {
            return this.IEN != null ? this.IEN.GetHashCode() : 0;
        }
    }
}
