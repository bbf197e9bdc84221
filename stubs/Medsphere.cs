/*
 * Stand-ins for the host's Medsphere libraries: the long-list item and direction that paged pick
 * lists use, and a parser and formatter for FileMan date/times (YYYMMDD.HHMMSS, YYY = year - 1700).
 */
using System;
using System.Globalization;

namespace Medsphere.LongList
{
    public enum Direction
    {
        Forward,
        Reverse
    }

    public interface IItem
    {
        string Id { get; }

        string Text { get; }
    }

    public class Item : IItem
    {
        public string Id { get; }

        public string Text { get; }

        public Item(string id, string text)
        {
            Id = id;
            Text = text;
        }

        public override string ToString() => Text;
    }
}

namespace Medsphere.FMDateTime.VC
{
    public interface IFMDateTimeParser
    {
        DateTime? Parse(string fmDateTime);
    }

    public interface IFMDateTimeFormatter
    {
        string Format(DateTime dateTime);
    }

    public class FMDateTimeParser : IFMDateTimeParser
    {
        /// <summary>
        /// "3261218.1430" is 2026-12-18 14:30; empty text gives null. A month or day of 00 (an
        /// imprecise date) reads as 1.
        /// </summary>
        public DateTime? Parse(string fmDateTime)
        {
            if (string.IsNullOrWhiteSpace(fmDateTime)) return null;
            var parts = fmDateTime.Trim().Split('.');
            var date = parts[0].PadRight(7, '0');
            var time = (parts.Length > 1 ? parts[1] : "").PadRight(6, '0');
            return new DateTime(
                int.Parse(date.Substring(0, 3), CultureInfo.InvariantCulture) + 1700,
                Math.Max(1, int.Parse(date.Substring(3, 2), CultureInfo.InvariantCulture)),
                Math.Max(1, int.Parse(date.Substring(5, 2), CultureInfo.InvariantCulture)),
                int.Parse(time.Substring(0, 2), CultureInfo.InvariantCulture),
                int.Parse(time.Substring(2, 2), CultureInfo.InvariantCulture),
                int.Parse(time.Substring(4, 2), CultureInfo.InvariantCulture));
        }
    }

    public class FMDateTimeFormatter : IFMDateTimeFormatter
    {
        /// <summary>
        /// 2026-12-18 14:30 gives "3261218.143"; trailing zeros of the time are dropped, and a
        /// midnight time leaves the date alone.
        /// </summary>
        public string Format(DateTime dateTime)
        {
            var date = ((dateTime.Year - 1700) * 10000 + dateTime.Month * 100 + dateTime.Day).ToString(CultureInfo.InvariantCulture);
            var time = dateTime.ToString("HHmmss", CultureInfo.InvariantCulture).TrimEnd('0');
            return time.Length == 0 ? date : date + "." + time;
        }
    }
}
