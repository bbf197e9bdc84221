/*
 * Reads and writes form layout templates on the server through three remote calls: one to list,
 * one to fetch and one to store. A Target is first turned into a server code by the mapper. List
 * lines are split on carets into entries, and fetched text is patched and then deserialized into a
 * Template. A save sends the serialized template along with the target code and the formatted
 * active-on time, and retiring a template reuses the store call with only the name and a zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvneZo.Mapping;
using EvneZo.Serialization;
using EvneZo.Templates;
using CIA_CSS;
using Medsphere.FMDateTime.VC;

namespace EvneZo.Templates.VC
{
	internal class TemplateRepository : ITemplateRepository
	{
		const string LIST_RPC 	= "BEHORXFM GETLIST";
		const string SET_RPC 	= "BEHORXFM SETTEMPL";
		const string GET_RPC 	= "BEHORXFM GETTEMPL";

		/// <summary>
		/// Positions within a caret-separated list line; the field at index 1 is never read.
		/// </summary>
		const int ID_IDX			= 0;
		const int ACTIVE_ON_IDX		= 2;
		const int INACTIVE_ON_IDX	= 3;

		readonly ICSS_Session _session;
		readonly ISerializer<Template> _serializer;
		readonly IMapper<Target, string> _targetMapper;
		readonly IFMDateTimeParser _fmdtParser;
		readonly IFMDateTimeFormatter _fmdtFormatter;

		public IEnumerable<TemplateEntry> GetAll(Target target)
		{
			var targetCode = _targetMapper.Map(target);
			// A target with no server code yields an empty result, and the server is not called.
			if (string.IsNullOrEmpty(targetCode))
				// not supported yet.
				return new TemplateEntry[0];

			// The server call runs now, but parsing and both filters run again each time the
			// result is enumerated. Any entry carrying an inactive-on value is dropped, whatever
			// its date.
			return _session.CallRPCList(LIST_RPC, new object[] { targetCode })
				.ParseMultilineToEnumerable()
				.Select(str => Parse(target, str))
				.Where(t => t != null)
				.Where(t => !t.InactiveOn.HasValue);
		}

		public Template Get(TemplateEntry entry)
		{
			if (entry == null)
				throw new ArgumentNullException("entry");

			var response = _session.CallRPCList(GET_RPC, entry.Name);
			
			// HACK, the online xml contains a node that should be Rx Ref#
			if (response.Contains(Keys.XmlFields.MESSAGE_ID))
			{
				response = response.Replace(Keys.XmlFields.MESSAGE_ID, Keys.XmlFields.RX_REF_ID);
			}
			
			// HACK, the online xml contains a label that should be Rx Ref#
			if (response.Contains(Keys.XmlFields.MESSAGE_ID_LABEL))
			{
				response = response.Replace(Keys.XmlFields.MESSAGE_ID_LABEL, Keys.XmlFields.RX_REF_ID_LABEL);
			}
			
			// The replacements above must run before deserializing, so that the serializer only
			// ever sees the RX_REF_ID text.
			return _serializer.Deserialize(response.ParseMultilineToString());
		}

		public void Save(TemplateEntry entry, Template template)
		{
			var xmlStrings = _serializer.Serialize(template).ToRpcArray();

			var target = _targetMapper.Map(entry.Target);
			if (string.IsNullOrEmpty(target))
				throw new ArgumentException("Template entry target not supported", "entry");

			// Both checks run before the server call, so an unsupported target or a missing
			// active-on time sends nothing, although serialization has already run by then.
			if (entry.ActiveOn == null)
				throw new ArgumentException("Template entry must have an active on date/time.");

			// Arguments are the name, the number of template lines, a pair of .02 and .03 entries
			// each written as number, a \x1 character and value, and then the lines themselves.
			object[] args = {
				entry.Name,
				xmlStrings.Length,
				new[] {
					".02\x1" + target,
					".03\x1" + _fmdtFormatter.Format((DateTime)entry.ActiveOn),
				},
				xmlStrings,
			};
			_session.CallRPCList(SET_RPC, args);
		}

		public void MarkInactive(TemplateEntry entry)
		{
			// Uses the same store call as Save, but with a count of 0 and no lines or dates.
			_session.CallRPCList(SET_RPC, new object[] { entry.Name, 0 });
		}

		internal TemplateRepository(ICSS_Session session, ISerializer<Template> serializer, IMapper<Target, string> targetMapper, IFMDateTimeParser fmdtParser, IFMDateTimeFormatter fmdtFormatter)
		{
			_session = session;
			_serializer = serializer;
			_targetMapper = targetMapper;
			_fmdtParser = fmdtParser;
			_fmdtFormatter = fmdtFormatter;
		}

		/// <summary>
		/// Example: "A^B" gives an entry named A with no dates, and "A^B^x" also parses x as
		/// ActiveOn. A line with no caret gives null, which GetAll filters out. The first field is
		/// passed both as the id and as the name.
		/// </summary>
		TemplateEntry Parse(Target target, string s)
		{
			var fields = s.Split('^');

			if (fields.Length < 2)
				return null;

			var entry = TemplateEntry.CreateExisting(fields[ID_IDX], target, fields[ID_IDX]);
			if (fields.Length >= ACTIVE_ON_IDX + 1)
				entry.ActiveOn = _fmdtParser.Parse(fields[ACTIVE_ON_IDX]);
			if (fields.Length >= INACTIVE_ON_IDX + 1)
				entry.InactiveOn = _fmdtParser.Parse(fields[INACTIVE_ON_IDX]);
			return entry;
		}
	}
}
