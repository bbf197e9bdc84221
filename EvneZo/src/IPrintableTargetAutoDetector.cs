/*
 * Finds the form target for a printable, or null when none is found.
 */
using EvneZo.Templates;

namespace EvneZo
{
	public interface IPrintableTargetAutoDetector
	{
		Target? Detect(IPrintable printable);
	}
}
