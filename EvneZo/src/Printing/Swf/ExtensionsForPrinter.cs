/*
 * Turns a printer's name into the server part of a WMI path. A name starting with two backslashes
 * yields the text up to its last backslash, so "\\srv\queue" gives "srv". Any other name gives the
 * local ".".
 */
namespace EvneZo.Printing.Swf
{
    #region Using Directives

    using System.Text.RegularExpressions;

    #endregion

    public static class ExtensionsForPrinter
    {
        #region Constants

        private static readonly Regex RemotePrinterRegex =
            new Regex(@"^\\\\(?<Server>.*)\\.*", RegexOptions.Compiled);

        #endregion

        public static string GetWmiServerName(this Printer printer)
        {
            var match = RemotePrinterRegex.Match(printer.Name);

            return match.Success ? match.Groups["Server"].Captures[0].Value : ".";
        }
    }
}
