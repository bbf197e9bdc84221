/*
 * Lists printers and looks up the details of one printer.
 */
using System.Collections.Generic;

namespace EvneZo.Printing
{
	public interface IPrinterRepository
	{
		IEnumerable<Printer> GetAll();
		PrinterDetails GetDetails(Printer printer);
	}
}
