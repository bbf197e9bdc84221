/*
 * Logs that a printable was printed for a target on a printer, with a reason that may be null.
 */
using EvneZo.Templates;
using EvneZo.Printing;

namespace EvneZo
{
	internal interface IRxPrintLog
	{
		void LogPrint(IPrintable printable, Target target, Printer printer, PrintReason printReason);
	}
}
