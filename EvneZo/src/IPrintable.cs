/*
 * The contract for one item to print: its fields looked up by id, a label, a header and footer,
 * and a flag saying whether to print it.
 */
using System.Collections.Generic;
using EvneZo.Templates;

namespace EvneZo
{
	public interface IPrintable
	{
		bool						Print			{ get; set; }
		string						Label			{ get; }
		Header						Header			{ get; }
		Footer						Footer			{ get; }
		Dictionary<string, IFieldInstance>	FieldDictionary	{ get; }
		IEnumerable<IFieldInstance>	Fields			{ get; }
		IFieldInstance				this[string fieldId] { get; }
	}

	public interface IFieldInstance
	{
		string FieldId { get; }
		string Text { get; set; }
	}
}
