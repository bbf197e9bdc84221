/*
 * Gives the printer for a form target, or null when none applies.
 */
using EvneZo.Templates;

namespace EvneZo.Printing
{
	internal interface IPrinterSelectionService
	{
		Printer? GetPrinterForTarget(Target target);
	}
}
