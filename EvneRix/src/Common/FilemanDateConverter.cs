/*
 * Converts text to FilemanDate. It is the converter named in FilemanDate's TypeConverter
 * attribute, so a string value becomes a FilemanDate through FilemanDate.Parse.
 */
using System;
using System.ComponentModel;

namespace EvneRix.Common
{
    class FilemanDateConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string)) return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Null or empty text gives a FilemanDate with no value instead of an error.
                return FilemanDate.Parse(value as string);
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
