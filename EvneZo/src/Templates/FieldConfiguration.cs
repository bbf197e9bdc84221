/*
 * Places one field on a layout by its id, label, line and column. Template keeps a list of these,
 * and the DTO mappers copy them one to one.
 */
namespace EvneZo.Templates
{
    public class FieldConfiguration
    {
        public string TemplateItemID { get; private set; }
        public int Line { get; set; }
        public int Column { get; set; }
        public string Label { get; set; }

        public FieldConfiguration(string templateItemId)
        {
            TemplateItemID = templateItemId;
        }

        public FieldConfiguration Copy()
        {
            return new FieldConfiguration(TemplateItemID) 
                       {Line = Line, Column = Column, Label = Label};
        }

        /// <summary>
        /// Two configurations are equal when id, label, line and column all match; null or any
        /// other type compares unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as FieldConfiguration);
        }

        public bool Equals(FieldConfiguration configuration)
        {
            if (configuration == null) { return false; }
            return configuration.TemplateItemID == TemplateItemID &&
                configuration.Label == Label &&
                configuration.Line == Line &&
                configuration.Column == Column;
        }

        public override int GetHashCode()
        {
            return TemplateItemID != null ? TemplateItemID.GetHashCode() : 0;
        }
    }
}
