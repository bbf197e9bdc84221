/*
 * Holds one print layout in memory: its font, page size, four margins and the list of field
 * configurations that say which fields print and where. The editor presenter changes it through
 * the setters and the item methods, and the mappers move it to and from the XML DTO. DeepCopy
 * gives a duplicate whose item list and configurations are not shared with the source.
 */
using System;
using System.Collections.Generic;

namespace EvneZo.Templates
{
    [Serializable]
    public class Template 
    {
        public string FontFamily { get; set; }
        public float FontEmSize { get; set; }

        public float PageWidth { get; set; }
        public float PageHeight { get; set; }

        public float LeftMargin { get; set; }
        public float RightMargin { get; set; }
        public float TopMargin { get; set; }
        public float BottomMargin { get; set; }

        /// <summary>
        /// Hands out the live backing list as an enumerable. ReplaceItemConfigurations swaps in a
        /// new list, so an enumeration taken earlier keeps reading the old one.
        /// </summary>
        public IEnumerable<FieldConfiguration> Items
        {
            get { return _itemConfigs; }
        }

        private List<FieldConfiguration> _itemConfigs = new List<FieldConfiguration>();

        public void AddItemConfiguration(FieldConfiguration itemConfiguration)
        {
            _itemConfigs.Add(itemConfiguration);
        }

        /// <summary>
        /// Removes every configuration with a matching id, not only the first; when nothing
        /// matches, the list is unchanged.
        /// </summary>
        public void RemoveItemConfiguration(string fieldId)
        {
            _itemConfigs.RemoveAll(c => c.TemplateItemID == fieldId);
        }

        /// <summary>
        /// Copies the sequence into a new list, so a lazy query passed in is evaluated once here
        /// and later changes to its source do not reach the template.
        /// </summary>
        public void ReplaceItemConfigurations(IEnumerable<FieldConfiguration> configurations)
        {
            _itemConfigs = new List<FieldConfiguration>(configurations);
        }

        /// <summary>
        /// Rejects a null or empty family and sizes of zero or less before touching either
        /// property, so a failed call leaves the old font in place.
        /// </summary>
        public void UpdateFont(string fontFamily, float emSize)
        {
            if (string.IsNullOrEmpty(fontFamily)) { throw new ArgumentNullException("fontFamily"); }
            if (emSize <= 0) { throw new ArgumentOutOfRangeException("emSize", "emSize must be greater than 0."); }

            FontFamily = fontFamily;
            FontEmSize = emSize;
        }

        /// <summary>
        /// The font is copied as it stands, so a source without one, such as a template loaded
        /// from a file without a font, gives a copy without one.
        /// </summary>
        public Template DeepCopy()
        {
            var template = new Template();
            template.FontFamily = FontFamily;
            template.FontEmSize = FontEmSize;
            foreach (var config in _itemConfigs) 
            { 
                template.AddItemConfiguration(config.Copy()); 
            }
            template.PageHeight = PageHeight;
            template.PageWidth = PageWidth;
            template.TopMargin = TopMargin;
            template.BottomMargin = BottomMargin;
            template.LeftMargin = LeftMargin;
            template.RightMargin = RightMargin;
            return template;
        }
    }
}
