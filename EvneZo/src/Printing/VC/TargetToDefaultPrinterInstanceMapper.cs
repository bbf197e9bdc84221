/*
 * Maps a print target to the instance string under which its default printer is read and saved on
 * the server. Only three targets have an entry; every other target is looked up with null as the
 * fallback.
 */
namespace EvneZo.Printing.VC
{
    #region Using Directives

    using System.Collections.Generic;

    using EvneZo.Mapping;
    using EvneZo.Templates;

    #endregion

    public class TargetToDefaultPrinterInstanceMapper : IMapper<Target, string>
    {
        /// <summary>
        /// The codes are sent to the server as they stand, so changing one points the lookup at a
        /// different stored setting.
        /// </summary>
        private static readonly Dictionary<Target, string> _map =
            new Dictionary<Target, string>
                {
                    {Target.NrmPrescription, "2"},
                    {Target.NrmOrderForSignature, "4"},
                    {Target.NrmReceipt, "5"}
                };

        public string Map(Target input)
        {
            return _map.GetOrDefault(input, null);
        }
    }
}
