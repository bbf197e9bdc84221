/*
 * The credentialing services that write to the server, on the stand-in session: the audit event's
 * wire form, pending profile changes and certificate (ENTRYEP, SETCERT) read back from the data
 * file, and the server's check of DEA and VA numbers against other providers (INPTRANS).
 */
using System;
using System.Linq;
using System.Xml.Linq;
using CIA_CSS;
using EvneRix.Models;
using EvneRix.Services;
using Xunit;

namespace Tests.EvneRix
{
    public class ServiceTests
    {
        /// <summary>
        /// Reads a user's pending element straight from the data file; Single throws when the IEN
        /// is missing or appears twice.
        /// </summary>
        private static XElement Pending(RecordsFile records, string ien) =>
            records.Root.Element("users").Elements("user").Single(u => (string)u.Attribute("ien") == ien).Element("pending");

        /// <summary>
        /// Each change is made by 101 and has an empty OldData.
        /// </summary>
        private static DataEntry Change(string ien, string field, string newData) =>
            new DataEntry { ProviderIEN = ien, ModifiedBy = "101", Field = field, OldData = "", NewData = newData };

        [Fact]
        public void AuditLog_SendsTheIdAndParametersJoinedByCarets()
        {
            using (var records = new RecordsFile("101"))
            using (var container = TestSession.Start(new RecordedNotifications()))
            {
                container.Resolve<IAuditLog>().Audit("EPCS32", "103", "PROVIDER,PAUL A");

                var audit = records.Root.Element("audits").Elements("audit").Last();
                // The event text is the id and the parameters joined by carets. The user attribute
                // is the server session's UserIen, here 101.
                Assert.Equal("EPCS32^103^PROVIDER,PAUL A", (string)audit.Attribute("event"));
                Assert.Equal("101", (string)audit.Attribute("user"));
            }
        }

        [Fact]
        public void UpdateProfile_StoresTheLatestChangePerFieldAndTheCertificateAsPending()
        {
            using (var records = new RecordsFile("101"))
            using (var container = TestSession.Start(new RecordedNotifications()))
            {
                var service = container.Resolve<IProfileModificationService>();
                // Two changes to field 53.2 and one to 55.5 that is then removed, so one change
                // should survive.
                service.AddModification(Change("108", "53.2", "AP1234563"));
                service.AddModification(Change("108", "53.2", "BP2468135"));
                service.AddModification(Change("108", "55.5", "1"));
                service.RemoveModification("55.5");
                service.SetCertificate(new CertInfo
                {
                    Serial = "0C0FFEE1", Thumbprint = "A1B2C3", Expiration = new DateTime(2028, 5, 6, 7, 8, 0),
                    CRL = "http://crl.example/ca.crl", PublicKey = "-----BEGIN CERTIFICATE-----\r\nMIIB\r\n-----END CERTIFICATE-----"
                });
                Assert.True(service.UpdateProfile("108"));

                // Single asserts that only the latest 53.2 change was stored.
                var change = Pending(records, "108").Elements("change").Single();
                Assert.Equal("53.2 BP2468135 101", (string)change.Attribute("field") + " " + (string)change.Attribute("new") + " " + (string)change.Attribute("by"));
                var cert = Pending(records, "108").Element("cert");
                Assert.Equal("http://crl.example/ca.crl", (string)cert.Attribute("crl"));
                // Line breaks are compared after turning \n into \r\n, because XML loading
                // normalizes CRLF in the stored text to LF.
                Assert.Equal("-----BEGIN CERTIFICATE-----\r\nMIIB\r\n-----END CERTIFICATE-----", cert.Value.Replace("\n", "\r\n"));
                // A second argument of 1 makes GETCERT read the pending certificate; the int
                // becomes "1" through Arg. The handler returns the stored
                // serial^thumbprint^expires as they are, so 2028-05-06 07:08 was stored as
                // 3280506.0708.
                Assert.Equal("0C0FFEE1^A1B2C3^3280506.0708", container.Resolve<ICSS_Session>().CallRPCStr("BEHOEP7 GETCERT", new object[] { "108", 1 }));

                // Each resolve is a new, empty service; a cleared certificate is not sent.
                var other = container.Resolve<IProfileModificationService>();
                other.SetCertificate(new CertInfo { Serial = "0C0FFEE2" });
                other.ClearCertificateModifications();
                other.AddModification(Change("105", "53.3", "VA10005"));
                Assert.True(other.UpdateProfile("105"));
                // The cleared certificate left no cert element under 105's pending changes, only
                // the change itself.
                Assert.Equal(new[] { "change" }, Pending(records, "105").Elements().Select(e => e.Name.LocalName));
            }
        }

        [Fact]
        public void UpdateProfile_ReportsAndFails_WhenTheServerRefuses()
        {
            using (var records = new RecordsFile("101"))
            {
                var notifications = new RecordedNotifications();
                using (var container = TestSession.Start(notifications))
                {
                    var service = container.Resolve<IProfileModificationService>();
                    service.AddModification(Change("999", "53.3", "VA10009"));

                    // No user 999 exists, so UpdateProfile returns false and shows exactly one
                    // notice carrying the server's message.
                    Assert.False(service.UpdateProfile("999"));
                    Assert.Contains("No user with IEN 999", notifications.Shown.Single());
                }
            }
        }

        [Fact]
        public void UnverifiedProfile_ReportsAFailedPendingAccessRead_AndKeepsTheCurrentAccess()
        {
            using (var records = new RecordsFile("102"))
            {
                // Adds to 103's pending changes an access entry for facility 9, which the server
                // cannot find.
                records.Edit(root => root.Element("users").Elements("user").Single(u => (string)u.Attribute("ien") == "103").Element("pending")
                    .Add(new XElement("access", new XAttribute("facility", "9"), new XAttribute("enabled", "0"), new XAttribute("by", "101"))));
                var notifications = new RecordedNotifications();
                using (var container = TestSession.Start(notifications))
                {
                    var profile = container.Resolve<IProviderProfileService>().GetUnverifiedProfile("103");

                    // When the pending access read fails, LogicalAccess keeps the previous value
                    // instead of being left unset.
                    Assert.Equal(profile.PreviousLogicalAccess, profile.LogicalAccess);
                    Assert.Contains("No facility with IEN 9", notifications.Shown.Single());
                }
            }
        }

        [Fact]
        public void Validate_RefusesADeaOrVaNumberThatAnotherProviderHolds()
        {
            using (new RecordsFile("101"))
            using (var container = TestSession.Start(new RecordedNotifications()))
            {
                var validation = container.Resolve<IDataValidation>();

                // The arguments are the provider's IEN, DEA number and VA number, followed by one
                // more argument left empty here; an empty number is not checked.
                Assert.False(validation.Validate("104", "AP1234563", "", "", out var message));
                Assert.Equal("DEA# AP1234563 is already held by PROVIDER,PAUL A", message);
                Assert.False(validation.Validate("104", "", "VA10001", "", out message));
                Assert.Equal("VA# VA10001 is already held by CREDENTIAL,ANN MARIE", message);
                // 103's own DEA and VA numbers pass for 103, because only other providers' numbers
                // count.
                Assert.True(validation.Validate("103", "AP1234563", "VA10003", "", out message));
            }
        }
    }
}
