/*
 * Editing a provider's profile: the modal edit dialog with its presenter and the real services on
 * the stand-in session, as the dialog service joins them; then the rules it rests on: the field
 * validators and the name distance used when verifying a certificate name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using EvneRix;
using EvneRix.Common;
using EvneRix.Controls;
using EvneRix.Core;
using EvneRix.Models;
using EvneRix.ProfileEdit;
using EvneRix.SecureID;
using EvneRix.Validators;
using Org.BouncyCastle.Asn1.X509;
using Xunit;
using static Tests.EvneRix.Dialogs;
using static Tests.EvneRix.TestSession;

namespace Tests.EvneRix
{
    public class ProfileEditTests
    {
        /// <summary>
        /// Opens the modal edit dialog for a provider built from nothing but IEN and name, then
        /// runs the steps against the open view. The generic Open and Find come from the statically
        /// imported helper classes.
        /// </summary>
        private static void Open(Container container, string ien, string name, Action<ProfileEditView> steps) =>
            Open<ProfileEditPresenter, ProfileEditView>(container, new Provider { IEN = ien, Name = name }, steps);

        [Fact]
        public void Load_ShowsTheStoredProfileWithItsPendingChanges_CertificateAndLogicalAccess()
        {
            using (new RecordsFile("101"))
            using (var container = TestSession.Start(new RecordedNotifications()))
            {
                // User 101 opens 103's profile, and 101 is the author of 103's pending changes in
                // the seed data.
                Open(container, "103", "PROVIDER,PAUL A", view =>
                {
                    // The stored DEA and VA numbers, joined by one space.
                    Assert.Equal("AP1234563 VA10003", Find<TextBox>(view, "textBoxDeaNumber").Text + " " + Find<TextBox>(view, "textBoxVaNumber").Text);
                    // The date picker holds the stored expiry date.
                    Assert.Equal(new DateTime(2028, 6, 30), Find<DatePickerEx>(view, "datePickerEx").Value);
                    // Schedule IV is the pending change; V stays as stored.
                    Assert.True(Find<CheckBox>(view, "checkBoxSchduleIV").Checked);
                    Assert.False(Find<CheckBox>(view, "checkBoxSchduleV").Checked);
                    // Logical access shows as enabled.
                    Assert.True(Find<RadioButton>(view, "radioEpcsEnabled").Checked);
                    // The certificate boxes, in this order: serial, thumbprint, issued-to name and
                    // issuer.
                    Assert.Equal(new[] { "5A17C0DE01", "1312BD951B1FCD59147133E0903D919E4B87D698", "PAUL A PROVIDER", "Test Health: Credentialing" },
                        new[] { "textBoxCertSerial", "textBoxCertThumbprint", "textBoxCertIssuedTo", "textBoxCertIssuer" }.Select(n => Find<TextBox>(view, n).Text));
                    // OK stays enabled because the signed-in user, 101, wrote 103's pending
                    // changes.
                    Assert.True(Find<Button>(view, "buttonOK").Enabled);
                });
            }
            // Another editor than the author of the pending changes may only look.
            var notifications = new RecordedNotifications();
            using (new RecordsFile("106"))
            using (var container = TestSession.Start(notifications))
                Open(container, "103", "PROVIDER,PAUL A", view => Assert.False(Find<Button>(view, "buttonOK").Enabled));
            // A separate RecordedNotifications serves this second session, so exactly one notice
            // is expected: the one shown on opening as 106.
            Assert.Equal(new[] { "There are some pending changes to the profile." }, notifications.Shown);
        }

        [Fact]
        public void Submit_StoresTheChangesAndLogicalAccessAsPending_AndReopeningShowsThem()
        {
            using (var records = new RecordsFile("101"))
            {
                // Every question the dialog asks is answered Yes, which lets the submit go on when
                // it asks about a missing certificate.
                var notifications = new RecordedNotifications { Answer = QuestionResponse.Yes };
                using (var container = TestSession.Start(notifications))
                {
                    Open(container, "108", "PHYSICIAN,PAULA R", view =>
                    {
                        Find<TextBox>(view, "textBoxDeaNumber").Text = "BP2468139";
                        // The DEA number is typed into its box, while the expiry goes straight to
                        // the presenter.
                        view.Presenter.ChangeDeaNumberExpiry(new DateTime(2029, 3, 31));
                        // A change taken back is no change.
                        Find<CheckBox>(view, "checkBoxSchduleV").Checked = true;
                        Find<CheckBox>(view, "checkBoxSchduleV").Checked = false;
                        Find<RadioButton>(view, "radioEpcsEnabled").Checked = true;
                        // PressOKCloses is true only when pressing OK closed the dialog.
                        Assert.True(PressOKCloses(view));
                    });
                    // 108 has no certificate: the user was asked to go on without one.
                    Assert.Equal(new[] { Constants.Messages.ContinueWithoutCertificate }, notifications.Shown);
                    var pending = User(records, "108").Element("pending");
                    // Only two changes are stored, each by 101: field 53.2 from BP1357929 to
                    // BP2468139, and field 747.44 from SEP 30,2027 to MAR 31,2029. The schedule V
                    // box that was set and then cleared adds none.
                    Assert.Equal(new[] { "53.2 BP1357929 BP2468139 101", "747.44 SEP 30,2027 MAR 31,2029 101" },
                        pending.Elements("change").Select(c => Attributes(c, "field", "old", "new", "by")));
                    // Enabling access stores one access element: facility 1, enabled 1, by 101.
                    Assert.Equal("1 1 101", Attributes(pending.Element("access"), "facility", "enabled", "by"));
                    // Two audit events in this order; the first ends in a caret, the second does
                    // not.
                    Assert.Equal(new[] { "EPCS36^108^PHYSICIAN,PAULA R^", "EPCS30^108^PHYSICIAN,PAULA R" }, Audits(records));

                    Open(container, "108", "PHYSICIAN,PAULA R", view =>
                    {
                        // The reopened dialog shows the pending values rather than the stored
                        // ones.
                        Assert.Equal("BP2468139", Find<TextBox>(view, "textBoxDeaNumber").Text);
                        Assert.Equal(new DateTime(2029, 3, 31), Find<DatePickerEx>(view, "datePickerEx").Value);
                        Assert.True(Find<RadioButton>(view, "radioEpcsEnabled").Checked);
                        Assert.True(PressOKCloses(view));
                    });
                    // A second OK with nothing changed still adds one more audit event, EPCS34, at
                    // the end.
                    Assert.Equal("EPCS34^108^PHYSICIAN,PAULA R", Audits(records).Last());
                }
            }
        }

        [Fact]
        public void OK_KeepsTheDialogOpen_WhenANumberIsRefusedOrTheServerRefusesTheChanges()
        {
            using (var records = new RecordsFile("101"))
            {
                var notifications = new RecordedNotifications { Answer = QuestionResponse.Yes };
                using (var container = TestSession.Start(notifications))
                    Open(container, "108", "PHYSICIAN,PAULA R", view =>
                    {
                        var dea = Find<TextBox>(view, "textBoxDeaNumber");
                        // The local check refuses a wrong check digit without asking the server.
                        dea.Text = "BP1357928";
                        // The refused number keeps the dialog open and shows no notice.
                        Assert.False(PressOKCloses(view));
                        Assert.Empty(notifications.Shown);

                        // AP1234563 passes the local check digit, so it reaches the server, which
                        // finds it on 103.
                        dea.Text = "AP1234563";
                        Assert.False(PressOKCloses(view));
                        Assert.Equal(new[] { "DEA# AP1234563 is already held by PROVIDER,PAUL A" }, notifications.Shown);
                        // After the server's refusal, nothing was written: 108 has no pending
                        // element and there are no audits.
                        Assert.Null(User(records, "108").Element("pending"));
                        Assert.Empty(Audits(records));

                        // The provider is gone from the server when the changes arrive.
                        dea.Text = "BP2468139";
                        Find<RadioButton>(view, "radioEpcsEnabled").Checked = true;
                        // 108 is removed from the data file while the dialog is still open; the
                        // server reads the file on each call, so the submit meets the missing
                        // user.
                        records.Edit(root => root.Element("users").Elements("user").Single(u => (string)u.Attribute("ien") == "108").Remove());
                        Assert.False(PressOKCloses(view));
                        // The server's message arrives as the third notice shown in this test.
                        Assert.Contains("No user with IEN 108", notifications.Shown[2]);
                        // A refused submit records EPCS37 and EPCS31, where the successful one
                        // recorded EPCS36 and EPCS30.
                        Assert.Equal(new[] { "EPCS37^108^PHYSICIAN,PAULA R^", "EPCS31^108^PHYSICIAN,PAULA R" }, Audits(records));
                    });
            }
        }

        [Fact]
        public void CertificateAssignment_IsRefused_WhenAnotherUserHoldsTheCertificate()
        {
            using (new RecordsFile("101"))
            using (var container = TestSession.Start(new RecordedNotifications()))
            {
                Open(container, "108", "PHYSICIAN,PAULA R", view =>
                {
                    // 5A17C0DE01 is the serial that the Load test shows on 103's certificate.
                    view.Presenter.ChangeCertSerial("5A17C0DE01");
                    Assert.False(view.Presenter.CanAssignCert(out var error));
                    // ChangeCRL takes the text listing of a CRL distribution point, the same form
                    // the formatter parses further down.
                    view.Presenter.ChangeCRL("[1]CRL Distribution Point\r\n     Full Name:\r\n          URL=http://crl.test-health.example/issuing.crl\r\n");
                    Assert.False(view.Presenter.CanAssignCert(out error));
                    // With the CRL set, the refusal names the holder.
                    Assert.Equal("The certificate 5A17C0DE01 is already assigned to PROVIDER,PAUL A", error);
                    view.Presenter.ChangeCertSerial("0C0FFEE3");
                    // A serial that no other user holds can be assigned.
                    Assert.True(view.Presenter.CanAssignCert(out error));
                });
            }
            // Records equal by serial, thumbprint and expiry are one, whatever else they hold.
            Assert.Single(new System.Collections.Generic.HashSet<CertInfo> { new CertInfo { Serial = "5A17C0DE01", CRL = "http://a" }, new CertInfo { Serial = "5A17C0DE01", PublicKey = "MIIB" } });
        }

        [Fact]
        public void ChosenCertificate_GivesItsSerialThumbprintAndRevocationListAddress()
        {
            // Builds a CRL distribution point extension with a single URI.
            var crl = new CrlDistPoint(new[] { new DistributionPoint(new DistributionPointName(new GeneralNames(
                new GeneralName(GeneralName.UniformResourceIdentifier, "http://crl.test-health.example/issuing.crl"))), null, null) });
            // The test certificate was valid from one day ago and stays valid for thirty more
            // days.
            var cert = SELBEVO.CertificateTests.MakeCert("0C0FFEE5", DateTime.UtcNow.AddDays(-1), DateTime.UtcNow.AddDays(30),
                gen => gen.AddExtension(X509Extensions.CrlDistributionPoints, false, crl));

            var identity = new SecureIdentity(cert);

            // SecureIdentity exposes the certificate's serial and thumbprint unchanged.
            Assert.Equal("0C0FFEE5 " + cert.Thumbprint, identity.SerialNumber + " " + identity.Thumbprint);
            // A note after the address, as some issuers add, is dropped.
            Assert.Equal("http://crl.managed.entrust.com/server3.crl", Util.RevocationListFormatter.ParseCrlList(
                "[1]CRL Distribution Point\r\n     Full Name:\r\n          URL=http://crl.managed.entrust.com/server3.crl (base CRL 342 - 2016-10-14 18:08:38 GMT)\r\n"));
        }

        /// <summary>
        /// The valid cases fit the usual DEA check. For 1234563, 1+3+5 plus twice 2+4+6 gives
        /// 9+24=33, whose last digit 3 equals the seventh digit, so a final 4 fails. Lower case
        /// passes, and an empty number counts as valid.
        /// </summary>
        [Theory]
        [InlineData("AB1234563", true, null)]
        [InlineData("ab1234563", true, null)]
        [InlineData("AB1234564", false, "DEA# FORMAT ERROR -- CHECK DIGIT FAILED")]
        [InlineData("A11234563", false, "DEA# FORMAT MISMATCH -- CHECK SECOND LETTER")]
        [InlineData("1B1234563", false, "DEA# MUST BE TWO UPPER CASE LETTERS FOLLOWED BY 7 DIGITS")]
        [InlineData("AB123456", false, "DEA# MUST BE TWO UPPER CASE LETTERS FOLLOWED BY 7 DIGITS")]
        [InlineData("", true, null)]
        public void DeaNumber_NeedsTwoLettersSevenDigitsAndTheCheckDigit(string number, bool valid, string message)
        {
            Assert.Equal(valid, new DeaNumberValidator().Validate(number, out var error));
            if (!valid) Assert.Equal(message, error);
        }

        /// <summary>
        /// Valid VA numbers run from three to ten characters in total: "VA" alone is too short, and
        /// eleven characters is too long.
        /// </summary>
        [Theory]
        [InlineData("VA1", true)]
        [InlineData("VA12345678", true)]
        [InlineData("VA", false)]
        [InlineData("VA123456789", false)]
        public void VaNumber_HasThreeToTenCharacters(string number, bool valid)
        {
            Assert.Equal(valid, new VaNumberValidator().Validate(number, out _));
        }

        /// <summary>
        /// Only X is accepted as the first letter; the second must be a letter, followed by seven
        /// digits.
        /// </summary>
        [Theory]
        [InlineData("XB1234563", true)]
        [InlineData("xb1234563", true)]
        [InlineData("AB1234563", false)]
        [InlineData("X11234563", false)]
        [InlineData("XB123456", false)]
        public void DeaXNumber_IsAnXALetterAndSevenDigits(string number, bool valid)
        {
            Assert.Equal(valid, new DeaXNumberValidator().Validate(number, out _));
        }

        /// <summary>
        /// The record name is written SURNAME,GIVEN and the certificate name GIVEN SURNAME. The
        /// first two rows differ only in the middle initial A and in letter case, giving 0 with
        /// Ignore but 1 with Initial.
        /// </summary>
        [Theory]
        [InlineData("PROVIDER,PAUL A", "PAUL A PROVIDER", MiddleNameOption.Ignore, 0)]
        [InlineData("PROVIDER,PAUL A", "Paul Provider", MiddleNameOption.Initial, 1)]
        [InlineData("SMITH,JOHN A", "JOHN A. SMITH", MiddleNameOption.Initial, 0)]
        [InlineData("SMITH,JON", "JOHN SMITH -S", MiddleNameOption.Ignore, 1)]
        [InlineData("DELA CRUZ,MARIA", "MARIA DE LACRUZ", MiddleNameOption.Ignore, 0)]
        [InlineData("BC,BA-AA", "CC CA", MiddleNameOption.Ignore, 5)]
        public void NameDistance_ComparesTheRecordNameWithTheCertificateName(string person, string certificate, MiddleNameOption middle, int distance)
        {
            Assert.Equal(distance, new RpmsName(person).DistanceFrom(certificate, middle));
        }

        [Theory]
        [InlineData("JON", "JOHN", 1)]
        [InlineData("SMITH", "SMYTHE", 2)]
        [InlineData("", "ANN", 3)]
        [InlineData("Ann", "ANN", 2)]
        public void Levenshtein_CountsSingleCharacterEdits(string x, string y, int distance)
        {
            Assert.Equal(distance, LevenshteinComparison.GetDistance(x, y));
        }
    }
}
