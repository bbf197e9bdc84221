/*
 * Records whether a provider has access at one facility, parsed from a '^'-separated line. The
 * first three pieces build the Facility and the fourth is the enabled flag. Status turns the flag
 * into "ACTIVE" or "INACTIVE", and equality looks only at the facility and the flag, so a
 * different editor or edit time does not make two entries differ.
 */
namespace EvneRix.Models
{
    using System;
    using EvneRix.Common;

    internal class LogicalAccess
    {
        public Facility Facility { get; set; }
        public string ModifiedBy { get; set; }
        public FilemanBoolean Enabled { get; set; }
        public string Status => Enabled ? "ACTIVE" : "INACTIVE";
        public FilemanDateTime ModifiedOn { get; set; }

        public static LogicalAccess Parse(string data)
        {
            const char delimiter = '^';
            var fields = data.Split(delimiter);

            Facility facility = new Facility()
            {
                IEN = fields[0],
                Name = fields[1],
                DEANumber = fields[2]
            };
            // The editor and edit time are read only when the line has exactly six pieces; a
            // four-piece line such as "12^Main^AB1^1" leaves ModifiedBy empty and ModifiedOn
            // without a value.
            string modifiedBy = fields.Length == 6 ? fields[4] : string.Empty;
            string modifiedOn = fields.Length == 6 ? fields[5] : string.Empty;

            return new LogicalAccess
            {
                Facility = facility,
                Enabled = FilemanBoolean.Parse(fields[3]),
                ModifiedBy = modifiedBy,
                ModifiedOn = FilemanDateTime.Parse(modifiedOn)
            };
        }

        protected bool Equals(LogicalAccess other)
        {
            return Equals(this.Facility, other.Facility) && Equals(this.Enabled, other.Enabled);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((LogicalAccess)obj);
        }

        public override int GetHashCode()
        {
            return (this.Facility != null ? this.Facility.GetHashCode() : 0) * 397 ^ (Enabled != null ? Enabled.GetHashCode() : 0);
        }
    }
}
