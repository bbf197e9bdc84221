/*
 * The records stand-in's remote procedures for the credentialing program: provider search, the
 * holders of a security key, the list of providers with changes waiting for verification, the
 * check of DEA and VA numbers against other providers, and storing pending field changes and a
 * pending certificate. Pending changes live in the user's <pending> element, stored profile
 * fields in <profile> by FileMan field number.
 */
using System.Linq;
using System.Xml.Linq;

namespace CIA_CSS.Records
{
    public partial class RecordsServer
    {
        [Rpc("BEHOEP1 PROV")]
        private string Providers(object[] args)
        {
            return Lines(Root.Element("users").Elements("user")
                .Where(u => ((string)u.Attribute("name")).StartsWith(Arg(args, 0), System.StringComparison.Ordinal))
                .OrderBy(u => (string)u.Attribute("name")));
        }

        [Rpc("BEHOEP7 KEYHLDRS")]
        private string KeyHolders(object[] args)
        {
            return Lines(Root.Element("users").Elements("user").Where(u => HasKey((string)u.Attribute("ien"), Arg(args, 0))));
        }

        /// <summary>
        /// One line per provider with pending changes: provIEN^provName^byIEN^byName^on, taken from
        /// the first pending entry.
        /// </summary>
        [Rpc("BEHOEP1 LDPNDNGV")]
        private string PendingVerifications(object[] args)
        {
            return string.Join("\r\n", Root.Element("users").Elements("user")
                .Select(u => new { user = u, first = u.Element("pending")?.Elements().FirstOrDefault() })
                .Where(p => p.first != null)
                .Select(p => (string)p.user.Attribute("ien") + "^" + (string)p.user.Attribute("name") + "^"
                    + (string)p.first.Attribute("by") + "^" + (string)User((string)p.first.Attribute("by"))?.Attribute("name") + "^"
                    + (string)p.first.Attribute("on")));
        }

        /// <summary>
        /// Argument "provIEN^DEA^VA^DEAX": "0^message" when another user's stored profile holds the
        /// DEA or VA number, else "1".
        /// </summary>
        [Rpc("BEHOEP2 INPTRANS")]
        private string ValidateInput(object[] args)
        {
            var pieces = Arg(args, 0).Split('^');
            foreach (var check in new[] { new { field = "53.2", label = "DEA#", piece = 1 }, new { field = "53.3", label = "VA#", piece = 2 } })
            {
                var value = pieces.Length > check.piece ? pieces[check.piece] : "";
                var holder = value == "" ? null : Root.Element("users").Elements("user")
                    .FirstOrDefault(u => (string)u.Attribute("ien") != pieces[0] && ProfileField(u, check.field) == value);
                if (holder != null)
                    return "0^" + check.label + " " + value + " is already held by " + (string)holder.Attribute("name");
            }
            return "1";
        }

        /// <summary>
        /// A list of "provIEN^changedByIEN^field^old^new" lines; a new pending value of a field
        /// replaces an older one.
        /// </summary>
        [Rpc("BEHOEP1 ENTRYEP")]
        private string EnterProfileChanges(object[] args)
        {
            foreach (var line in Items(args, 0))
            {
                var p = line.Split('^');
                var user = User(p[0]);
                if (user == null) return "0^No user with IEN " + p[0];
                var pending = Pending(user);
                pending.Elements("change").Where(c => (string)c.Attribute("field") == p[2]).Remove();
                pending.Add(new XElement("change", new XAttribute("field", p[2]), new XAttribute("old", p[3]),
                    new XAttribute("new", p[4]), new XAttribute("by", p[1]), new XAttribute("on", Now())));
            }
            Changed();
            return "1";
        }

        /// <summary>
        /// Arguments: user IEN, serial, thumbprint, FileMan expiration, CRL list, the PEM lines and 1
        /// for the pending record (else the active one).
        /// </summary>
        [Rpc("BEHOEP7 SETCERT")]
        private string SetCert(object[] args)
        {
            var user = User(Arg(args, 0));
            if (user == null) return "0^No user with IEN " + Arg(args, 0);
            var parent = Arg(args, 6) == "1" ? Pending(user) : user;
            parent.Elements("cert").Remove();
            parent.Add(new XElement("cert", new XAttribute("serial", Arg(args, 1)), new XAttribute("thumbprint", Arg(args, 2)),
                new XAttribute("expires", Arg(args, 3)), new XAttribute("crl", Arg(args, 4)),
                new XAttribute("by", UserIen), new XAttribute("on", Now()), string.Join("\r\n", Items(args, 5))));
            Changed();
            return "1";
        }

        private static string Lines(System.Collections.Generic.IEnumerable<XElement> users)
        {
            return string.Join("\r\n", users.Select(u => (string)u.Attribute("ien") + "^" + (string)u.Attribute("name")));
        }

        private static string ProfileField(XElement user, string number)
        {
            return (string)user.Element("profile")?.Elements("field").FirstOrDefault(f => (string)f.Attribute("n") == number);
        }

        private static XElement Pending(XElement user)
        {
            var pending = user.Element("pending");
            if (pending == null)
                user.Add(pending = new XElement("pending"));
            return pending;
        }
    }
}
