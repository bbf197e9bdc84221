/*
 * The records stand-in's remote procedures for the credentialing program: provider search, the
 * holders of a security key, the list of providers with changes waiting for verification, a
 * provider's stored profile, pending changes, logical access and stored public certificate, the
 * check of DEA and VA numbers against other providers and of a certificate against other users,
 * storing pending field changes, a pending certificate and pending logical access, and verifying
 * (applying) or deleting what is pending. Pending changes live in the user's <pending> element,
 * stored profile fields in <profile> by FileMan field number; a user's <access> names a facility
 * of <facilities> and whether it is enabled; <verified> records the last verification.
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

        /// <summary>
        /// The profile line's pieces 0-12 by FileMan field number (piece 11 is unused).
        /// </summary>
        private static readonly string[] ProfileLineFields =
            { "53.1", "53.2", "53.3", "53.11", "55.1", "55.2", "55.3", "55.4", "55.5", "55.6", "747.44", "", "9999999.2" };

        /// <summary>
        /// The stored profile as one line; null for an unknown user, and for an active profile
        /// (stored, nothing pending) when the signed-in user holds the edit key but not the verify key.
        /// </summary>
        [Rpc("BEHOEP1 READP200")]
        private string ReadProfile(object[] args)
        {
            var provider = User(Arg(args, 0));
            if (provider == null || provider.Element("profile")?.HasElements == true && provider.Element("pending")?.HasElements != true
                && HasKey(UserIen, "XUEPCSEDIT") && !HasKey(UserIen, "XUZEPCSVERIFY"))
                return null;
            return string.Join("^", ProfileLineFields.Select(n => ProfileField(provider, n)));
        }

        /// <summary>
        /// "1^" and the PEM lines of the certificate record with that serial, "1^" alone when the
        /// record holds none, "0^message" when no record has that serial.
        /// </summary>
        [Rpc("BEHOEP1 GETPUBKY")]
        private string PublicKey(object[] args)
        {
            var cert = Root.Element("users").Elements("user").SelectMany(Certs).FirstOrDefault(c => (string)c.Attribute("serial") == Arg(args, 0));
            if (cert == null) return "0^No certificate with serial " + Arg(args, 0) + " is on file";
            return "1^" + cert.Value.Trim().Replace("\n", "\r\n");
        }

        /// <summary>
        /// One line per pending field change: provIEN^changedByName^field^old^new^on^changedByIEN.
        /// </summary>
        [Rpc("BEHOEP2 PENDPROF")]
        private string PendingChanges(object[] args)
        {
            return string.Join("\r\n", Root.Element("users").Elements("user").Where(u => (string)u.Attribute("ien") == Arg(args, 0))
                .Elements("pending").Elements("change")
                .Select(c => Arg(args, 0) + "^" + (string)User((string)c.Attribute("by"))?.Attribute("name") + "^" + (string)c.Attribute("field") + "^"
                    + (string)c.Attribute("old") + "^" + (string)c.Attribute("new") + "^" + (string)c.Attribute("on") + "^" + (string)c.Attribute("by")));
        }

        /// <summary>
        /// facIEN^facName^facDEA^flag; a user granted none gets the site's first facility, not
        /// enabled.
        /// </summary>
        [Rpc("BEHOEP1 LOACREAD")]
        private string LogicalAccess(object[] args)
        {
            var user = User(Arg(args, 0));
            var access = user?.Element("access");
            if (access != null) return AccessLine(access);
            var site = Root.Element("facilities")?.Element("facility");
            return user == null || site == null ? null : (string)site.Attribute("ien") + "^" + (string)site.Attribute("name") + "^" + (string)site.Attribute("dea") + "^0";
        }

        /// <summary>
        /// The pending logical access, facIEN^facName^facDEA^flag^changedByName^on; empty when none;
        /// 0^message when it names no known facility.
        /// </summary>
        [Rpc("BEHOEP2 LDPNDGLA")]
        private string PendingLogicalAccess(object[] args)
        {
            var access = User(Arg(args, 0))?.Element("pending")?.Element("access");
            if (access != null && Facility((string)access.Attribute("facility")) == null) return "0^No facility with IEN " + (string)access.Attribute("facility");
            return access == null ? "" : AccessLine(access) + "^" + (string)User((string)access.Attribute("by"))?.Attribute("name") + "^" + (string)access.Attribute("on");
        }

        /// <summary>
        /// Argument "provIEN^userIEN^facIEN^1/0": stores it as the provider's pending logical access.
        /// </summary>
        [Rpc("BEHOEP2 ENTRYLA")]
        private string EnterLogicalAccess(object[] args)
        {
            var p = Arg(args, 0).Split('^');
            var user = User(p[0]);
            if (user == null || p.Length < 4) return "0^No user with IEN " + p[0];
            if (Facility(p[2]) == null) return "0^No facility with IEN " + p[2];
            var pending = Pending(user);
            pending.Elements("access").Remove();
            pending.Add(new XElement("access", new XAttribute("facility", p[2]), new XAttribute("enabled", p[3]),
                new XAttribute("by", p[1]), new XAttribute("on", Now())));
            Changed();
            return "1";
        }

        /// <summary>
        /// Arguments serial and user IEN: "1" unless another user's certificate record, active or
        /// pending, holds that serial.
        /// </summary>
        [Rpc("BEHOEP6 CRTSETCK")]
        private string CanSetCert(object[] args)
        {
            var holder = Root.Element("users").Elements("user")
                .FirstOrDefault(u => (string)u.Attribute("ien") != Arg(args, 1) && Certs(u).Any(c => (string)c.Attribute("serial") == Arg(args, 0)));
            return holder == null ? "1" : "0^The certificate " + Arg(args, 0) + " is already assigned to " + (string)holder.Attribute("name");
        }

        /// <summary>
        /// Arguments provIEN, "P" (provider) or "V" (verifier) and the distance between the person's
        /// and the certificate's names: writes the pending field changes into the stored profile,
        /// makes the pending certificate and logical access the active ones, clears the pending
        /// changes and records who verified them, when, the type and the distance. "0^message" when
        /// nothing is pending or the profile is the signed-in user's own.
        /// </summary>
        [Rpc("BEHOEP2 PROVPRFV")]
        private string VerifyProfile(object[] args)
        {
            var user = User(Arg(args, 0));
            var pending = user?.Element("pending");
            if (pending == null || !pending.HasElements) return "0^No changes are waiting for verification for IEN " + Arg(args, 0);
            if (Arg(args, 0) == UserIen) return "0^You cannot verify changes to your own profile";
            var profile = user.Element("profile");
            if (profile == null)
                user.Add(profile = new XElement("profile"));
            foreach (var change in pending.Elements("change"))
            {
                profile.Elements("field").Where(f => (string)f.Attribute("n") == (string)change.Attribute("field")).Remove();
                profile.Add(new XElement("field", new XAttribute("n", (string)change.Attribute("field")), (string)change.Attribute("new")));
            }
            foreach (var active in pending.Elements().Where(e => e.Name != "change"))
            {
                user.Elements(active.Name).Remove();
                user.Add(active);
            }
            pending.Remove();
            user.Elements("verified").Remove();
            user.Add(new XElement("verified", new XAttribute("by", UserIen), new XAttribute("on", Now()),
                new XAttribute("type", Arg(args, 1)), new XAttribute("distance", Arg(args, 2))));
            Changed();
            return "1";
        }

        /// <summary>
        /// Argument provIEN: drops the provider's pending field changes, certificate and logical
        /// access; "0^message" when nothing is pending.
        /// </summary>
        [Rpc("BEHOEP2 DELPNDVF")]
        private string DeletePending(object[] args)
        {
            var pending = User(Arg(args, 0))?.Element("pending");
            if (pending == null || !pending.HasElements) return "0^No changes are waiting for verification for IEN " + Arg(args, 0);
            pending.Remove();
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

        private static System.Collections.Generic.IEnumerable<XElement> Certs(XElement user)
        {
            return user.Elements("cert").Concat(user.Elements("pending").Elements("cert"));
        }

        private XElement Facility(string ien)
        {
            return Root.Element("facilities")?.Elements("facility").FirstOrDefault(f => (string)f.Attribute("ien") == ien);
        }

        private string AccessLine(XElement access)
        {
            var facility = Facility((string)access.Attribute("facility"));
            return (string)facility?.Attribute("ien") + "^" + (string)facility?.Attribute("name") + "^" + (string)facility?.Attribute("dea") + "^" + (string)access.Attribute("enabled");
        }
    }
}
