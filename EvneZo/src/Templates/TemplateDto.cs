/*
 * Defines the shapes written to and read from template XML. The root element is named Template,
 * each field is a Field element carrying id, label, line and column, and the font is a value type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EvneZo.Templates
{
    [Serializable]
    [XmlType("Template")]
    public class TemplateDto
    {
        public PageSizeDto PageSize { get; set; }
        public PageMarginsDto PageMargins { get; set; }
        public FontDto Font { get; set; }
        public List<FieldConfigDto> Fields { get; set; }

        /// <summary>
        /// Starts with an empty list, so a new DTO always has a list for the mapper to add fields
        /// to.
        /// </summary>
        public TemplateDto()
        {
            Fields = new List<FieldConfigDto>();
        }
    }

    [Serializable]
    public struct FontDto
    {
        public string Name { get; set; }
        public float EmSize { get; set; }

        /// <summary>
        /// A default struct with a null name and size 0. The DTO-to-template mapper compares
        /// against it to tell an absent font from a set one.
        /// </summary>
        public static FontDto Empty { get { return new FontDto(); } }
    }

    [Serializable]
    [XmlType("Field")]
    public class FieldConfigDto
    {
        public string Id { get; set; }
        public string Label { get; set; }
        public int Line { get; set; }
        public int Column { get; set; }
    }
}
