/*
 * Describes a field that can be placed on a layout: either a standard one with a description and a
 * sample value, or a free-text one. Instances come only from the two factory methods.
 */
namespace EvneZo.Templates
{
    public class Field
    {
        public const string FREE_TEXT_ID = "FreeText";
        public const string FREE_TEXT_DESC = "Free Text";
        public string Id { get; set; }
        public string Description { get; set; }
        public string SampleValue { get; set; }
        public bool IsFreeText { get; set; }
        public int Line { get; set; }
        public int Column { get; set; }
        public string Label { get; set; }

        /// <summary>
        /// The argument becomes both Id and Description. The shown callers pass a full id such as
        /// FreeText(Note), so it matches the template item id.
        /// </summary>
        public static Field CreateFreeText(string label)
        {
            return new Field
                       {
                           Id = label,
                           Description = label,
                           IsFreeText = true
                       };
        }

        public static Field CreateStandard(string id, string description, string sampleValue)
        {
            return new Field
                       {
                           Id = id,
                           Description = description,
                           SampleValue = sampleValue
                       };
        }

        private Field()
        {
        }
    }
}
