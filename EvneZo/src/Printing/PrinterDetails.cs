/*
 * What the print dialog shows about a printer: its status, comment, driver type and port. A detail
 * that could not be read stays null.
 */
namespace EvneZo.Printing
{
    public class PrinterDetails
    {
        public string Status { get; set; }

        public string Comment { get; set; }

        public string Type { get; set; }

        public string Where { get; set; }
    }
}
