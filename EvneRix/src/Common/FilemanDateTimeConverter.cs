/*
 * Lets TypeConverter-based binding turn text into a FilemanDateTime by handing the string to
 * FilemanDateTime.Parse. Any other source type goes to the base TypeConverter behaviour.
 */
using System;
using System.ComponentModel;

namespace EvneRix.Common
{
    class FilemanDateTimeConverter : TypeConverter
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
                // The string reaches FilemanDateTime.Parse unchanged.
                return FilemanDateTime.Parse(value as string);
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
