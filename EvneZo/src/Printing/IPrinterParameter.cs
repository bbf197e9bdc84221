/*
 * A stored printer choice that can be read or set, and may be null.
 */
namespace EvneZo.Printing
{
	internal interface IPrinterParameter
	{
		Printer? Printer { get; set; }
	}
}
