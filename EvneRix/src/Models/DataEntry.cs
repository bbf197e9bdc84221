/*
 * Describes one field change on a provider and converts it to and from '^'-separated text. The two
 * formats differ: ToRPCString writes five pieces (provider, changed by, field, old value, new
 * value), while Parse needs at least seven, adding the change time and the changer's entry number.
 */
namespace EvneRix.Models
{
    using EvneRix.Common;

    internal class DataEntry
    {
        public string ProviderIEN { get; set; }
        public string Field { get; set; }
        public string FieldName { get; set; }
        public string OldData { get; set; }
        public string NewData { get; set; }
        public FilemanDateTime ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedByIEN { get; set; }


        public string ToRPCString()
        {
            return ProviderIEN + "^" + ModifiedBy + "^" + Field + "^" + OldData + "^" + NewData;
        }

        public static DataEntry Parse(string data)
        {
            const char delimiter = '^';
            // No escaping is done, so a '^' inside any value shifts every later piece along by
            // one, and fewer than seven pieces make the indexing below throw.
            var fields = data.Split(delimiter);
            return new DataEntry
            {
                ProviderIEN = fields[0],
                ModifiedBy = fields[1],
                Field = fields[2],
                OldData = fields[3],
                NewData = fields[4],
                ModifiedOn = FilemanDateTime.Parse(fields[5]),
                ModifiedByIEN = fields[6]
            };
        }
    }
}
