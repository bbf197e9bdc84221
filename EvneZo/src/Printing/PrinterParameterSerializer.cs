/*
 * Converts printer parameters between their server form and a Printer. A reply "id^name" becomes
 * Printer(id, name). Writing sends only the printer's name, or null when there is no printer or
 * name.
 */
namespace EvneZo.Printing
{
    #region Using Directives

    using EvneZo.Serialization;

    #endregion

    internal class PrinterParameterSerializer<TParameter> : ISerializer<TParameter>
        where TParameter : IPrinterParameter, new()
    {
        #region Constants

        private const int ID_INDEX = 0;

        private const int NAME_INDEX = 1;

        #endregion

        #region Implementation of ISerializer<TParameter>

        public TParameter Deserialize(string str)
        {
            var ret = new TParameter();
            // A null or empty reply leaves Printer as the new TParameter has it.
            if (!string.IsNullOrEmpty(str))
            {
                // Example: "12^Lab Laser" gives Path "12" and Name "Lab Laser". "12" alone gives
                // an empty name. Fields after the second are ignored.
                var fields = str.Split('^');
                var id = string.Empty;
                var name = string.Empty;
                if (fields.Length >= 1)
                    id = fields[ID_INDEX];
                if (fields.Length >= 2)
                    name = fields[NAME_INDEX];

                ret.Printer = new Printer(id, name);
            }

            return ret;
        }

        public string Serialize(TParameter t)
        {
            // A null return is sent to the server as "@" by ParameterSettingRepository.Set.
            if (t.Printer == null || string.IsNullOrEmpty(t.Printer.Value.Name))
                return null;

            return t.Printer.Value.Name;
        }

        #endregion
    }
}
