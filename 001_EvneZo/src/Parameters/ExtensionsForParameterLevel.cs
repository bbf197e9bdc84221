/*
 * Gives parameter levels display labels, using a mapped label where one exists and the enum name
 * otherwise.
 */
using System.Collections.Generic;

namespace EvneZo.Parameters
{
    public static class ExtensionsForParameterLevel
    {
        private static readonly Dictionary<ParameterLevel, string> LabelMap = new Dictionary
        <ParameterLevel, string>
        {
            {ParameterLevel.CurrentUser, "Current User"}
        };

        public static string ToLabel(this ParameterLevel level)
        {
            // Only CurrentUser has a custom label, so other levels show their enum name, for
            // example "Location".
            return LabelMap.GetOrDefault(level, level.ToString());
        }
    }
}
