/*
 * The records stand-in's remote procedures for prescription printing: the print templates stored
 * per target (list, fetch, store, mark inactive), the parameter store (settings by name, entity
 * and instance), the print log, and the hospital locations and divisions that settings can be
 * stored for. Where each user works (<workplaces>) decides which location's and division's
 * settings apply to the user.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace CIA_CSS.Records
{
    public partial class RecordsServer
    {
        /// <summary>
        /// One line "name^^activeOn^inactiveOn" (FileMan dates) per stored template of the target
        /// code.
        /// </summary>
        [Rpc("BEHORXFM GETLIST")]
        private string GetTemplateList(object[] args)
        {
            return string.Join("\r\n", Section("templates").Elements("template")
                .Where(t => (string)t.Attribute("target") == Arg(args, 0))
                .Select(t => (string)t.Attribute("name") + "^^" + (string)t.Attribute("activeOn") + "^" + (string)t.Attribute("inactiveOn")));
        }

        /// <summary>
        /// The named template's XML (root Template), one line per reply line; "" when there is none.
        /// </summary>
        [Rpc("BEHORXFM GETTEMPL")]
        private string GetTemplate(object[] args)
        {
            var xml = Section("templates").Elements("template").FirstOrDefault(t => (string)t.Attribute("name") == Arg(args, 0))?.Element("Template");
            return xml == null ? "" : string.Join("\r\n", xml.ToString().Split('\n').Select(l => l.TrimEnd('\r')));
        }

        /// <summary>
        /// Arguments name, line count, the fields (".02\x01" target code, ".03\x01" active-on
        /// FileMan date) and the XML lines ("n\x01" line): stores the template under its name, new
        /// or replaced. With a count of 0 it marks the named template inactive from now.
        /// </summary>
        [Rpc("BEHORXFM SETTEMPL")]
        private string SetTemplate(object[] args)
        {
            var templates = Section("templates");
            var stored = templates.Elements("template").FirstOrDefault(t => (string)t.Attribute("name") == Arg(args, 0));
            if (Arg(args, 1) == "0")
            {
                if (stored == null) return "0^No template " + Arg(args, 0);
                stored.SetAttributeValue("inactiveOn", new Medsphere.FMDateTime.VC.FMDateTimeFormatter().Format(System.DateTime.Now));
                Changed();
                return "1";
            }
            var fields = Items(args, 2).Select(i => i.Split('\x01')).ToDictionary(f => f[0], f => f.Length > 1 ? f[1] : "");
            var xml = string.Join("\n", Items(args, 3).Select(l => l.Substring(l.IndexOf('\x01') + 1)));
            var template = new XElement("template", new XAttribute("name", Arg(args, 0)),
                new XAttribute("target", fields.TryGetValue(".02", out var target) ? target : ""),
                new XAttribute("activeOn", fields.TryGetValue(".03", out var activeOn) ? activeOn : ""),
                XDocument.Parse(xml).Root);
            if (stored == null)
                templates.Add(template);
            else
                stored.ReplaceWith(template);
            Changed();
            return "1";
        }

        /// <summary>
        /// Arguments name, entity (ALL for the most specific stored value), instance and "B" (the
        /// value then comes back as "internal^external", both the stored value here).
        /// </summary>
        [Rpc("CIAVMRPC GETPAR")]
        private string GetParameter(object[] args)
        {
            var entities = Arg(args, 1) == "ALL"
                ? new[] { EntityOf("USR"), "LOC.`" + Workplace("location"), EntityOf("DIV"), "SYS", "PKG" }
                : new[] { EntityOf(Arg(args, 1)) };
            var value = entities.Select(e => (string)Parameter(Arg(args, 0), e, Arg(args, 2))?.Attribute("value")).FirstOrDefault(v => v != null);
            if (value == null) return "";
            return Arg(args, 3) == "B" ? value + "^" + value : value;
        }

        /// <summary>
        /// Arguments name, value ("@" deletes), entity and instance.
        /// </summary>
        [Rpc("CIAVMRPC SETPAR")]
        private string SetParameter(object[] args)
        {
            var entity = EntityOf(Arg(args, 2));
            Parameter(Arg(args, 0), entity, Arg(args, 3))?.Remove();
            if (Arg(args, 1) != "@")
                Section("parameters").Add(new XElement("parameter",
                    new XAttribute("name", Arg(args, 0)), new XAttribute("entity", entity),
                    new XAttribute("instance", Arg(args, 3)), new XAttribute("value", Arg(args, 1))));
            Changed();
            return "1";
        }

        /// <summary>
        /// Arguments order id, printer name, action code and comment (the reprint reason).
        /// </summary>
        [Rpc("BEHORXFN PRINTLOG")]
        private string PrintLog(object[] args)
        {
            Section("printlog").Add(new XElement("print",
                new XAttribute("order", Arg(args, 0)), new XAttribute("printer", Arg(args, 1)),
                new XAttribute("action", Arg(args, 2)), new XAttribute("comment", Arg(args, 3)),
                new XAttribute("user", UserIen), new XAttribute("on", Now())));
            Changed();
            return "1";
        }

        /// <summary>
        /// Arguments start text and direction: 1 gives the locations from the start text on in name
        /// order, -1 those before it, the nearest first; one "id^name" line each.
        /// </summary>
        [Rpc("BEHORXF1 HOSPLOC")]
        private string HospitalLocations(object[] args)
        {
            var forward = Arg(args, 1) != "-1";
            var locations = Section("locations").Elements("location")
                .Where(l => (string.Compare((string)l.Attribute("name"), Arg(args, 0), StringComparison.OrdinalIgnoreCase) >= 0) == forward)
                .OrderBy(l => (string)l.Attribute("name"), StringComparer.OrdinalIgnoreCase);
            return string.Join("\r\n", (forward ? locations : locations.Reverse())
                .Select(l => (string)l.Attribute("id") + "^" + (string)l.Attribute("name")));
        }

        /// <summary>
        /// The number of divisions, then one "id^name" line each.
        /// </summary>
        [Rpc("CIANBRPC DIVGET")]
        private string Divisions(object[] args)
        {
            var divisions = Section("divisions").Elements("division")
                .Select(d => (string)d.Attribute("id") + "^" + (string)d.Attribute("name")).ToList();
            return string.Join("\r\n", new[] { divisions.Count.ToString() }.Concat(divisions));
        }

        /// <summary>
        /// The signed-in user's location or division id ("location" or "division"), or null.
        /// </summary>
        private string Workplace(string attribute)
        {
            return (string)Section("workplaces").Elements("workplace").FirstOrDefault(w => (string)w.Attribute("user") == UserIen)?.Attribute(attribute);
        }

        /// <summary>
        /// The plain entities "USR" and "DIV" stand for the signed-in user's own user and division.
        /// </summary>
        private string EntityOf(string entity)
        {
            if (entity == "DIV") return "DIV.`" + Workplace("division");
            return entity == "USR" ? "USR.`" + UserIen : entity;
        }

        private XElement Parameter(string name, string entity, string instance)
        {
            return Section("parameters").Elements("parameter").FirstOrDefault(p => (string)p.Attribute("name") == name
                && (string)p.Attribute("entity") == entity && ((string)p.Attribute("instance") ?? "") == instance);
        }
    }
}
