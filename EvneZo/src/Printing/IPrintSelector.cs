/*
 * Picks a printer starting from a default; both the default and the result may be null.
 */
namespace EvneZo.Printing
{
	public interface IPrintSelector
	{
		Printer? Select(Printer? @default);
	}
}
