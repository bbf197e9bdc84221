/*
 * Gives parameter levels display labels, using a mapped label where one exists and the enum name
 * otherwise, and the entity prefixes that parameter calls name them by.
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

        private static readonly Dictionary<ParameterLevel, string> EntityMap = new Dictionary
        <ParameterLevel, string>
        {
            {ParameterLevel.All, "ALL"},
            {ParameterLevel.System, "SYS"},
            {ParameterLevel.Package, "PKG"},
            {ParameterLevel.Division, "DIV"},
            {ParameterLevel.Location, "LOC"},
            {ParameterLevel.CurrentUser, "USR"}
        };

        /// <summary>
        /// The level's entity prefix in parameter calls, for example "LOC" for Location.
        /// </summary>
        public static string ToParameterEntity(this ParameterLevel level)
        {
            return EntityMap[level];
        }

        public static string ToLabel(this ParameterLevel level)
        {
            // Only CurrentUser has a custom label, so other levels show their enum name, for
            // example "Location".
            return LabelMap.GetOrDefault(level, level.ToString());
        }
    }
}
