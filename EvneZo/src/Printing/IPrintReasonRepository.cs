/*
 * Lists the print reasons a user may choose from.
 */
using System.Collections.Generic;

namespace EvneZo.Printing
{
	internal interface IPrintReasonRepository
	{
		IEnumerable<PrintReasonItem> GetReasons();
	}
}
