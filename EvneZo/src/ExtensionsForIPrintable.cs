/*
 * Reads flag fields from an order: whether a reason is required, and the controlled-substance
 * class taken from the first character of the DEA field. All three checks throw on a null order
 * and return false when the field is missing.
 */
using System;

namespace EvneZo
{
    static class ExtensionsForIPrintable
    {
        private const string NEEDS_REASON_ID = "NeedsReason";
        private const string NEEDS_REASON_TRUE = "True";
        private const string DEA_ID = "DEA";
        private const string DEA_TRUE_PREFIX = "2";
        private const char DEA_TRUE_35_START = '3';
        private const char DEA_TRUE_35_STOP = '6';

        public static bool NeedsReason(this IPrintable printable)
        {
            if (printable == null) throw new ArgumentNullException("printable");
            var m = printable[NEEDS_REASON_ID];
            // The comparison is exact and case-sensitive, so "true" or "TRUE" does not count.
            return (m != null) && (m.Text == NEEDS_REASON_TRUE);
        }

        public static bool IsCii(this IPrintable printable)
        {
            if (printable == null) throw new ArgumentNullException("printable");
            var deaFI = printable[DEA_ID];
            // Any value starting with "2" counts as CII, for example "2" or "2N".
            return (deaFI != null) && (deaFI.Text.StartsWith(DEA_TRUE_PREFIX));
        }

        public static bool IsC35(this IPrintable printable)
        {
            if (printable == null) throw new ArgumentNullException("printable");
            var deaFI = printable[DEA_ID];
            var is35 = false;
            if (deaFI != null)
            {
                // Tries '3', '4' and '5' in turn; the stop bound is exclusive, so a value starting
                // with '6' is not matched.
                for (var c = DEA_TRUE_35_START; c < DEA_TRUE_35_STOP; c++)
                {
                    if (deaFI.Text.StartsWith(c.ToString()))
                    {
                        is35 = true;
                        break;
                    }
                }
            }
            return is35;
        }
    }
}
