/*
 * Holds a provider change that awaits verification, parsed from five '^'-separated pieces: the
 * provider's entry number and name, then the changer's entry number, the changer's name and the
 * change time.
 */
namespace EvneRix.Models
{
    using EvneRix.Common;

    internal class PendingVerifications
    {
        public Provider Provider { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedByIEN { get; set; }
        public FilemanDateTime ModifiedOn { get; set; }

        public static PendingVerifications Parse(string data)
        {
            const char delimiter = '^';
            var fields = data.Split(delimiter);
            return new PendingVerifications
            {
                Provider = new Provider
                {
                    IEN = fields[0],
                    Name = fields[1]
                },
                ModifiedByIEN = fields[2],
                ModifiedBy = fields[3],
                ModifiedOn = FilemanDateTime.Parse(fields[4])
            };
        }

        /// <summary>
        /// Parse never sets CanDelete, CanVerify or CanEdit, so they stay false until they are
        /// assigned.
        /// </summary>
        public bool CanDelete { get; set; }

        public bool CanVerify { get; set; }

        public bool CanEdit { get; set; }
    }
}
