/*
 * Wraps a nullable DateTime for dates read from the record system. Text becomes a FilemanDate
 * through FilemanDateConverter and Parse, and the type converts implicitly to and from DateTime?;
 * null or empty text gives an instance whose Value is null.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace EvneRix.Common
{
    [TypeConverter(typeof(FilemanDateConverter))]
    class FilemanDate
    {
        public DateTime? Value { get; set; }
        public bool HasValue => Value != null;
        public override string ToString()
        {
            if (Value == null) return "";
            DateTime d = (DateTime)Value;
            // Gives the English month abbreviation in upper case, then the unpadded day, a comma
            // and the year, with no space after the comma.
            return $"{d.ToString("MMM", CultureInfo.InvariantCulture).ToUpper()} {d.Day},{d.Year}";
        }
        public override bool Equals(object obj)
        {
            FilemanDate fobj = obj as FilemanDate;
            if (fobj == null) return false;
            if (fobj.Value == Value) return true;
            return false;
        }

        public override int GetHashCode() => Value.GetHashCode();
        public static FilemanDate Parse(string data)
        {
            if (string.IsNullOrEmpty(data)) return new FilemanDate();
            // Record-system text can join the date and the time with '@', so it is replaced by a
            // space before DateTime.Parse reads the text.
            string clean = data.Replace("@", " ");
            return new FilemanDate { Value = DateTime.Parse(clean, CultureInfo.InvariantCulture) };
        }

        public static implicit operator DateTime?(FilemanDate dateTime)
        {
            if (!dateTime.HasValue) return null;
            else return dateTime.Value ?? null;
        }

        public static implicit operator FilemanDate(DateTime? dateTime)
        {
            return new FilemanDate { Value = dateTime };
        }
    }
}
