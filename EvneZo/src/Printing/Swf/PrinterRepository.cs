/*
 * Lists the installed printers by their Windows print-settings names. It fetches one printer's
 * comment, status, port and driver with a WMI query run on that printer's own server, or on the
 * local machine. Access and WMI errors leave the details blank. Any other error is written to the
 * session trace when tracing is on. The session is used only for that tracing.
 */
namespace EvneZo.Printing.Swf
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Management;

    using CIA_CSS;

    #endregion

    public class PrinterRepository : IPrinterRepository
    {
        #region Constants

        /// <summary>
        /// The name put in {0} must first go through EscapeWqlString, or the backslashes in UNC
        /// names and any quotes would break the quoted literal.
        /// </summary>
        private const string QUERY_STRING = @"SELECT * FROM Win32_Printer WHERE Name = '{0}'";

        #endregion

        #region Fields

        private readonly ICSS_Session _session;

        #endregion

        public IEnumerable<Printer> GetAll()
        {
            // Each installed name is used as both Path and Name. The list comes back in the
            // reverse of the enumeration order. ToArray builds it once, so the installed printers
            // are read only once.
            return (from string str in PrinterSettings.InstalledPrinters select new Printer(str, str))
                .Reverse()
                .ToArray();
        }

        public PrinterDetails GetDetails(Printer printer)
        {
            var details = new PrinterDetails();
            try
            {
                // The query targets root\cimv2 on the server taken from the name, so "\\srv\queue" is
                // queried on srv and a local printer on ".". Where WMI is missing, as under Mono,
                // making the searcher throws, which the last handler below logs.
                using var qry = new ManagementObjectSearcher(@"\\" + printer.GetWmiServerName() + @"\root\cimv2",
                                                       string.Format(QUERY_STRING, EscapeWqlString(printer.Name)));
                // The search runs here, inside the try, so connection failures fall into the
                // handlers below. If several rows match, the last one wins. If none match, every
                // detail stays at its default.
                using var results = qry.Get();
                foreach (ManagementObject result in results)
                {
                    details.Comment = GetPropertyString(result, "Comment");
                    details.Status = GetPropertyString(result, "Status");
                    details.Where = GetPropertyString(result, "PortName");
                    details.Type = GetPropertyString(result, "DriverName");
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Don't care, now leave details blank.
            }
            catch (ManagementException)
            {
                // Don't care, now leave details blank.
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

            return details;
        }

        #region Constructors and Destructors

        public PrinterRepository(ICSS_Session session)
        {
            _session = session;
        }

        /// <summary>
        /// The "as" cast gives null when the value is not a string. A property the object lacks
        /// gives an empty string instead of an exception.
        /// </summary>
        private static string GetPropertyString(ManagementBaseObject mgmtObj, string property)
        {
            try
            {
                return mgmtObj.GetPropertyValue(property) as string;
            }
            catch (ManagementException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped. In the other order, the backslash
        /// added before each quote would be doubled too. Example: "\\srv\O'Neil" becomes
        /// "\\\\srv\\O\'Neil". A null value passes through as null.
        /// </summary>
        private static string EscapeWqlString(string value)
        {
            return value == null ? null : value.Replace(@"\", @"\\").Replace("'", @"\'");
        }

        private void LogException(Exception ex)
        {
            // With trace mode off, the exception is dropped with no record.
            if (_session.TraceMode)
            {
                var ndx = _session.TraceBegin("PrinterRepository", "Printer Load Exception");
                _session.TraceAdd(ndx, "Exception encountered while fetching printer details", true);
                _session.TraceAdd(ndx, ex.ToString(), false);
                _session.TraceEnd(ndx);
            }
        }
        #endregion
    }
}
