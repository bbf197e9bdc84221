/*
 * Wraps a nullable flag and a nullable date-time in the text forms the data source uses, where an
 * empty string means no value. Parse and ToString convert in both directions, and implicit
 * conversions let the wrappers stand in for bool and DateTime? in code.
 */
namespace EvneRix.Common
{
    using System;
    using System.ComponentModel;
    using System.Globalization;

    [TypeConverter(typeof(FilemanBooleanConverter))]
    internal class FilemanBoolean
    {
        public bool? Value { get; set; }

        public bool HasValue => Value.HasValue;

        public bool ToBool()
        {
            if (Value.HasValue) return Value.Value;
            return false;
        }

        public override string ToString()
        {
            if (!Value.HasValue) return "";
            return Value.Value ? "1" : "0";
        }

        public override bool Equals(object obj)
        {
            FilemanBoolean that = obj as FilemanBoolean;
            if (that == null) return false;

            // A flag with no value counts as false through ToBool, so Parse("") equals
            // Parse("NO").
            if (that.Value == Value) return true;
            if (that.ToBool() == ToBool()) return true;

            return false;
        }

        public override int GetHashCode()
        {
            return ToBool().GetHashCode();
        }

        public static FilemanBoolean Parse(string data)
        {
            if (string.IsNullOrEmpty(data)) return new FilemanBoolean();

            // Matching is exact and case-sensitive: only "NO", "0", "YES" and "1" are recognised,
            // and any other non-empty text, such as "yes", becomes false.
            if (data.Equals("NO") || data.Equals("0")) return new FilemanBoolean { Value = false };
            if (data.Equals("YES") || data.Equals("1")) return new FilemanBoolean { Value = true };

            return new FilemanBoolean { Value = false };
        }

        /// <summary>
        /// A flag with no value converts to false, and a null reference throws.
        /// </summary>
        public static implicit operator bool(FilemanBoolean boolean) { return boolean.ToBool(); }

        public static implicit operator FilemanBoolean(bool boolean) { return new FilemanBoolean { Value = boolean }; }
    }

    internal class FilemanBooleanConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string)) return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Lets TypeDescriptor-based conversion turn string values into flags through Parse.
            if (value is string) return FilemanBoolean.Parse(value as string);
            return base.ConvertFrom(context, culture, value);
        }
    }

    [TypeConverter(typeof(FilemanDateTimeConverter))]
    internal class FilemanDateTime
    {
        public DateTime? Value { get; set; }

        public bool HasValue => Value.HasValue;

        public override string ToString()
        {
            // Writes the value as MM/dd/yyyy@HH:mm, a form that Parse can read back once '@' is
            // replaced by a space.
            return !Value.HasValue ? "" : Value.Value.ToString("MM/dd/yyyy@HH:mm", CultureInfo.InvariantCulture)?.ToUpper() ?? "";
        }

        public override bool Equals(object obj)
        {
            FilemanDateTime that = obj as FilemanDateTime;
            if (that == null) return false;
            if (that.Value == Value) return true;
            return false;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public static FilemanDateTime Parse(string data)
        {
            if (string.IsNullOrEmpty(data)) return new FilemanDateTime(); // return default with null value

            var buffer = data.Replace("@", " ");
            // DateTime.Parse reads month-first text whatever the current culture, and throws
            // FormatException on text it cannot read.
            return new FilemanDateTime { Value = DateTime.Parse(buffer, CultureInfo.InvariantCulture) };
        }

        public static implicit operator DateTime? (FilemanDateTime dateTime)
        {
            // A wrapper with no value converts to null, so a FilemanDateTime can be tested like
            // any DateTime?.
            return dateTime.HasValue ? dateTime.Value : default(DateTime?);
        }
        public static implicit operator FilemanDateTime(DateTime? dateTime) { return new FilemanDateTime { Value = dateTime }; }
    }
}
