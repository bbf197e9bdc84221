/*
 * Turns an XML node into a printable. Each child element becomes a field keyed by its element name
 * and holding its inner text, and any extra instances are added afterwards. The label is read from
 * one chosen field, and the ICurrentDateTime time source is declared alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using EvneZo.Templates;

namespace EvneZo
{
	public class XmlNodePrintable : IPrintable
	{
		readonly string _labelNodeName;

		private const string MISSING_LABEL_VALUE = "Unknown Item";

		public bool			Print			{ get; set; }
		public string		Label
		{
			get
			{
				// An absent or empty label field falls back to MISSING_LABEL_VALUE. labelNodeName
				// must not be null, because the dictionary rejects null keys.
				var field = this[_labelNodeName];
				if (field == null || string.IsNullOrEmpty(field.Text))
				{
					return MISSING_LABEL_VALUE;
				}
				return field.Text;
			}
		}
		public Header		Header			{ get; set; }
		public Footer		Footer			{ get; set; }

		readonly Dictionary<string, IFieldInstance> _fields = new Dictionary<string, IFieldInstance>();

		/// <summary>
		/// This is the same dictionary behind Fields and the indexer, so edits made here show
		/// through both.
		/// </summary>
		public Dictionary<string, IFieldInstance> FieldDictionary
		{
			get { return _fields; }
		}

		public IEnumerable<IFieldInstance>	Fields
		{
			get
			{
				return _fields.Values;
			}
		}

		public IFieldInstance		this[string fieldId]
		{
			get
			{
				IFieldInstance instance;
				// An unknown id returns null rather than throwing.
				if (!_fields.TryGetValue(fieldId, out instance)) 
					return null;
				return instance;
			}
		}

		public XmlNodePrintable(XmlNode node, string labelNodeName, params IFieldInstance[] extraInstances)
		{
			if (node == null)
				throw new ArgumentNullException("node");

			_labelNodeName = labelNodeName;

			var instances = node.ChildNodes
				.Cast<XmlNode>()
				.Select(n => new FieldInstance(n.Name, n.InnerText))
				.Concat(extraInstances);

			// Later ids overwrite earlier ones, so <Drug>X</Drug> plus an extra Drug=Y prints Y.
			foreach (var f in instances)
				_fields[f.FieldId] = f;
		}
	}

	public interface ICurrentDateTime
	{
		DateTime GetCurrentDateTime();
	}
}
