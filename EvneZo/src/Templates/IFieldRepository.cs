/*
 * Lists the fields available to templates of a target.
 */
using System.Collections.Generic;

namespace EvneZo.Templates
{
	public interface IFieldRepository
	{
		IEnumerable<Field> GetAll(Target target);
	}
}
