/*
 * The records stand-in's remote procedures for certificates and audit events: a user's certificate
 * record (active, or pending with a second argument 1), a certificate's stored status, the server's
 * UTC time and the audit trail.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace CIA_CSS.Records
{
    public partial class RecordsServer
    {
        [Rpc("BEHOEP7 GETCERT")]
        private string GetCert(object[] args)
        {
            var user = User(Arg(args, 0));
            var cert = Arg(args, 1) == "1" ? user?.Element("pending")?.Element("cert") : user?.Element("cert");
            if (cert == null) return null;
            return (string)cert.Attribute("serial") + "^" + (string)cert.Attribute("thumbprint") + "^" + (string)cert.Attribute("expires");
        }

        [Rpc("BEHOEP7 CHKCRTST")]
        private string CheckCertStatus(object[] args)
        {
            var status = Root.Element("certstatuses")?.Elements("certstatus").FirstOrDefault(s => (string)s.Attribute("serial") == Arg(args, 0));
            if (status == null) return "";
            return (string)status.Attribute("ok") == "1" ? "1" : "0^" + (string)status.Attribute("message");
        }

        [Rpc("BEHOEP7 UTC")]
        private string Utc(object[] args)
        {
            return DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        [Rpc("BEHOEP3 AUDTEVTS")]
        private string AuditEvent(object[] args)
        {
            Section("audits").Add(new XElement("audit",
                new XAttribute("event", Arg(args, 0)), new XAttribute("user", UserIen), new XAttribute("on", Now())));
            Changed();
            return "1";
        }
    }
}
