/*
 * Lets an enum member carry the text stored for it in a set of codes. Members tagged with
 * SetOfCodeValue give that text, and all other members give their own member name.
 */
namespace EvneRix.Core
{
    using System;
    using EvneRix.Common;

    /// <summary>
    /// Attribute used to specify an enum set of code value.
    /// </summary>
    public sealed class SetOfCodeValueAttribute : Attribute
    {
        private readonly string value;

        public SetOfCodeValueAttribute(string value)
        {
            this.value = value;
        }

        public string Value => value;
    }

    static class SetOfCodeExtension
    {
        /// <summary>
        /// If attribute SetOfCodeValue is present, will return the value instead of the enum element as a string.
        /// For example, if we have QUESTION: HOW?, and HOW? has the attribute SetOfCodeValueAttribute which has the Value
        /// "YES", "NO", "MAYBE"
        /// SetOfCode(QUESTION).First -> YES (instead of HOW)
        /// </summary>
        /// <param name="value">The enum used to extract attribute.</param>
        /// <returns>A value as string used for set of code.</returns>
        public static string ToSetOfCodeValue(this Enum value)
        {
            var attr = value.GetAttribute<SetOfCodeValueAttribute>();
            // For example, a member Maybe tagged [SetOfCodeValue("M")] yields "M", while an
            // untagged member Yes yields "Yes". A value that is not a single named member makes
            // GetAttribute throw, because no member has that name.
            return attr == null ? value.ToString() : attr.Value;
        }
    }
}
