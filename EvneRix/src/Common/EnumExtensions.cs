/*
 * Returns the first attribute of type T on the enum member whose name matches value.ToString(), or
 * null when that member has no such attribute.
 */
namespace EvneRix.Common
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public static class EnumExtensions
    {
        public static T GetAttribute<T>(this Enum value) where T : Attribute
        {
            var type = value.GetType();
            var memInfo = type.GetMember(value.ToString());
            var attributes = memInfo[0].GetCustomAttributes(typeof (T), false);
            return attributes.Length > 0 ? (T) attributes[0] : null;
        }
    }
}
