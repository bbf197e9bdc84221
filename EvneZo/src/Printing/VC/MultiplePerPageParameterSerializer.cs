/*
 * Reads a multiple-per-page setting from its server string. Only "1" and "MULTIPAGE" give true;
 * anything else, null included, gives false. Writing the setting back throws
 * NotSupportedException.
 */
using System;

using EvneZo.Serialization;

namespace EvneZo.Printing.VC
{
    internal class MultiplePerPageParameterSerializer : ISerializer<MultiplePerPageParameter>
    {
        #region Implementation of ISerializer<MultiplePerPageParameter>

        public MultiplePerPageParameter Deserialize(string str)
        {
            return new MultiplePerPageParameter {MultiplePerPage = (str == "1" || str == "MULTIPAGE")};
        }

        public string Serialize(MultiplePerPageParameter t)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
