/*
 * Verifying and deleting pending changes and editing a verifier's certificate: the verify and
 * verifier dialogs with their presenters and the real services on the stand-in session, as the
 * dialog service joins them, with a second factor that answers as set; and the main window's delete
 * through MainPresenter.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using EvneRix;
using EvneRix.Common;
using EvneRix.Main;
using EvneRix.Models;
using EvneRix.ProfileVerify;
using EvneRix.Services;
using EvneRix.VerifierEdit;
using Xunit;
using static Tests.EvneRix.Dialogs;
using static Tests.EvneRix.TestSession;

namespace Tests.EvneRix
{
    /// <summary>
    /// Each test opens its own RecordsFile, whose constructor argument is the IEN of the signed-in
    /// user, and builds a container over it. It then drives a dialog or presenter and reads the
    /// records file back to see what the server stored. Assertions after Open run only once Open
    /// has returned, and Open rethrows any failure raised inside the dialog.
    /// </summary>
    public class VerifyTests
    {
        /// <summary>
        /// Passed as the dialog parameter with only IEN and Name set. IEN 103 is the user whose
        /// pending element these tests add to, remove and check.
        /// </summary>
        private static readonly Provider Paul = new Provider { IEN = "103", Name = "PROVIDER,PAUL A" };

        /// <summary>
        /// IEN 102 is also the signed-in user in the last test's second half, which is what makes
        /// that edit a change to the signed-in user's own profile.
        /// </summary>
        private static readonly Verifier Victor = new Verifier { IEN = "102", Name = "VERIFIER,VICTOR J" };

        /// <summary>
        /// The container from TestSession.Start, plus the answering second factor. It is registered
        /// after the program's own registrations, the same way TestSession.Start adds the
        /// notifications and the main view, so the test decides through Answer what the second
        /// factor returns.
        /// </summary>
        private static Container Start(RecordedNotifications notifications, AnsweringSecondFactor secondFactor)
        {
            var container = TestSession.Start(notifications);
            container.RegisterInstance<ISecondFactorAuthService>(secondFactor);
            return container;
        }

        /// <summary>
        /// Shows another certificate in the dialog, as the certificate picker (it needs Windows) would.
        /// </summary>
        private static void ShowNewCertificate(VerifierEditView view)
        {
            // All three values differ from the stored certificate, so a save can be told apart
            // from the old serial 6E1F1E0102. CertCRL takes the whole multi-line distribution
            // point text, but the crl attribute later holds only the value after URL=.
            view.CertSerial = "0C0FFEE4";
            view.CertThumbprint = "D1E2F3A4B5C6";
            view.CertCRL = "[1]CRL Distribution Point\r\n     Full Name:\r\n          URL=http://crl.test-health.example/issuing.crl\r\n";
        }

        [Fact]
        public void Verify_ShowsThePendingValues_AndAppliesThemPastTheSecondFactor()
        {
            using (var records = new RecordsFile("102"))
            using (var container = Start(new RecordedNotifications(), new AnsweringSecondFactor()))
            {
                // Adds a pending access change (facility 2, enabled 0, by user 101) next to the
                // pending data the records file already holds for IEN 103. Verifying must move it
                // out of pending and into the user's access element.
                records.Edit(root => root.Element("users").Elements("user").Single(u => (string)u.Attribute("ien") == "103").Element("pending")
                    .Add(new XElement("access", new XAttribute("facility", "2"), new XAttribute("enabled", "0"), new XAttribute("by", "101"), new XAttribute("on", "2026-12-01 09:31:00"))));
                Open<ProfileVerifyPresenter, ProfileVerifyView>(container, Paul, view =>
                {
                    // The controls show the pending values from the records file, not the current
                    // profile.
                    Assert.Equal("AP1234563", Find<TextBox>(view, "textBoxDeaNumber").Text);
                    Assert.True(Find<CheckBox>(view, "checkBoxSchduleIV").Checked);
                    Assert.True(Find<RadioButton>(view, "radioEpcsDisabled").Checked);
                    // Read only: a change undoes itself.
                    Find<CheckBox>(view, "checkBoxSchduleV").Checked = true;
                    Assert.False(Find<CheckBox>(view, "checkBoxSchduleV").Checked);
                    // Each row is its first four sub-items joined by spaces. In "SCHEDULE IV  1
                    // ..." the double space is an empty second column, so that row's columns are
                    // SCHEDULE IV, an empty value, 1 and the editor's name.
                    Assert.Equal(new[] { "EPCS STATUS ACTIVE INACTIVE CREDENTIAL,ANN MARIE", "SCHEDULE IV  1 CREDENTIAL,ANN MARIE" },
                        Find<ListView>(view, "listViewResults").Items.Cast<ListViewItem>()
                            .Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(4).Select(c => c.Text))));
                    // With the default Success answer, OK closes the dialog; the stored results
                    // are checked after Open returns.
                    Assert.True(PressOKCloses(view));
                });

                var paul = User(records, "103");
                // The whole pending element is gone, and profile field 55.5 now holds "1".
                Assert.Null(paul.Element("pending"));
                Assert.Equal("1", (string)paul.Element("profile").Elements("field").Single(f => (string)f.Attribute("n") == "55.5"));
                // The access element carries the facility and enabled values added as pending
                // above.
                Assert.Equal("2 0", Attributes(paul.Element("access"), "facility", "enabled"));
                // Verified names the signed-in user 102, with type P and distance 0.
                Assert.Equal("102 P 0", Attributes(paul.Element("verified"), "by", "type", "distance"));
                // One audit event for the successful verify. The failure test expects a different
                // event for each refused press.
                Assert.Equal(new[] { "EPCS40^103^PROVIDER,PAUL A" }, Audits(records));
                // The provider also drops out of the pending list that the main window loads.
                Assert.DoesNotContain("103", container.Resolve<IProviderProfileService>().GetPendingVerifications().Select(p => p.Provider.IEN));
            }
        }

        [Fact]
        public void Verify_StaysOpenAndVerifiesNothing_WhenTheSecondFactorFailsOrTheServerRefuses()
        {
            using (var records = new RecordsFile("102"))
            {
                var notifications = new RecordedNotifications();
                // Starts at Timeout; the same instance is switched to Success inside the dialog to
                // reach the server's refusal.
                var secondFactor = new AnsweringSecondFactor { Answer = AuthenticationStatus.Timeout };
                using (var container = Start(notifications, secondFactor))
                    Open<ProfileVerifyPresenter, ProfileVerifyView>(container, Paul, view =>
                    {
                        // The timeout shows only its own message and leaves pending untouched, and
                        // the dialog stays open so OK can be pressed again.
                        Assert.False(PressOKCloses(view));
                        Assert.Equal(new[] { Constants.Messages.AuthenticationTimeoutMessage }, notifications.Shown);
                        Assert.NotNull(User(records, "103").Element("pending"));

                        // An editor deleted the changes meanwhile: the server has nothing to verify.
                        secondFactor.Answer = AuthenticationStatus.Success;
                        records.Edit(root => root.Element("users").Elements("user").Single(u => (string)u.Attribute("ien") == "103").Element("pending").Remove());
                        Assert.False(PressOKCloses(view));
                        Assert.Contains("No changes are waiting for verification for IEN 103", notifications.Shown.Last());
                        Assert.Null(User(records, "103").Element("verified"));
                        // Both refused presses, the timed-out one included, write the same audit
                        // event, and no verified element is written.
                        Assert.Equal(new[] { "EPCS41^103^PROVIDER,PAUL A", "EPCS41^103^PROVIDER,PAUL A" }, Audits(records));
                    });
            }
            // No certificate on the profile, and the administrator does not go on without one.
            using (var records = new RecordsFile("102"))
            using (var container = Start(new RecordedNotifications(), new AnsweringSecondFactor()))
                Open<ProfileVerifyPresenter, ProfileVerifyView>(container, new Provider { IEN = "101", Name = "CREDENTIAL,ANN MARIE" }, view =>
                {
                    // A fresh RecordedNotifications answers No to any question, which is how this
                    // case declines to go on; the dialog stays open and user 101's pending data
                    // stays.
                    Assert.False(PressOKCloses(view));
                    Assert.NotNull(User(records, "101").Element("pending"));
                });
        }

        [Fact]
        public void Delete_DropsThePendingChanges_AuditsAndReloadsTheList()
        {
            using (var records = new RecordsFile("106"))
            {
                var notifications = new RecordedNotifications();
                using (var container = TestSession.Start(notifications, new RecordingMainView()))
                {
                    // Start registered this same instance as IMainView, so the cast gets it back.
                    var view = (RecordingMainView)container.Resolve<IMainView>();
                    var presenter = container.Resolve<MainPresenter>();
                    // Load only raises ViewLoading, which does nothing without a subscriber, so
                    // the presenter is attached first and the rows then come from it.
                    presenter.AttachView(view);
                    view.Load();
                    // The row for IEN 104 is kept after the reload so the same row can be deleted
                    // a second time.
                    var dana = view.Rows.Single(r => r.Provider.IEN == "104");

                    // Delete removes only the pending element, keeps the profile and reloads the
                    // list: 101 and 103 remain and 104 is gone.
                    presenter.Delete(dana);
                    Assert.Null(User(records, "104").Element("pending"));
                    Assert.NotNull(User(records, "104").Element("profile"));
                    Assert.Equal(new[] { "101", "103" }, view.Rows.Select(r => r.Provider.IEN));

                    // Already gone: the server refuses and the user is told.
                    presenter.Delete(dana);
                    // Single shows that the first delete displayed nothing, so the refusal is the
                    // only message.
                    Assert.Contains("No changes are waiting for verification for IEN 104", notifications.Shown.Single());
                    // One audit event for the delete, and a different one for the refused second
                    // delete.
                    Assert.Equal(new[] { "EPCS32^104^DOCTOR,DANA", "EPCS33^104^DOCTOR,DANA" }, Audits(records));
                }
            }
        }

        [Fact]
        public void VerifierEdit_ShowsTheCertificate_AndStoresAndVerifiesAnotherOne()
        {
            // Signed in as 101, so editing IEN 102 is a change to someone else's profile.
            using (var records = new RecordsFile("101"))
            using (var container = TestSession.Start(new RecordedNotifications()))
            {
                Open<VerifierEditPresenter, VerifierEditView>(container, Victor, view =>
                {
                    // The stored certificate, with serial and issued-to text joined by a space.
                    Assert.Equal("6E1F1E0102 VICTOR J VERIFIER", Find<TextBox>(view, "textBoxCertSerial").Text + " " + Find<TextBox>(view, "textBoxCertIssuedTo").Text);
                    ShowNewCertificate(view);
                    Assert.True(PressOKCloses(view));
                });

                var victor = User(records, "102");
                Assert.Null(victor.Element("pending"));
                // The new serial and thumbprint are stored on cert, along with the crl value taken
                // from the CertCRL text, and no pending element is left behind.
                Assert.Equal("0C0FFEE4 D1E2F3A4B5C6 http://crl.test-health.example/issuing.crl", Attributes(victor.Element("cert"), "serial", "thumbprint", "crl"));
                // Profile field 9999999.2 takes the new thumbprint, and verified names editor 101
                // with type V.
                Assert.Equal("D1E2F3A4B5C6", (string)victor.Element("profile").Elements("field").Single(f => (string)f.Attribute("n") == "9999999.2"));
                Assert.Equal("101 V", Attributes(victor.Element("verified"), "by", "type"));
            }
        }

        [Fact]
        public void VerifierEdit_StaysOpen_WithoutAnESignatureCode_OrWhenTheServerRefusesToVerify()
        {
            // Signed in as 107, who per the test name has no e-signature code: OK stays open and
            // nothing is written as pending.
            using (var records = new RecordsFile("107"))
            using (var container = TestSession.Start(new RecordedNotifications()))
                Open<VerifierEditPresenter, VerifierEditView>(container, Victor, view =>
                {
                    ShowNewCertificate(view);
                    Assert.False(PressOKCloses(view));
                    Assert.Null(User(records, "102").Element("pending"));
                });

            // The server verifies nobody's own profile (the verifier list leaves the signed-in user out).
            var notifications = new RecordedNotifications();
            // Signed in as 102, the same IEN as Victor, so this edits the signed-in user's own
            // profile.
            using (var records = new RecordsFile("102"))
            using (var container = TestSession.Start(notifications))
                Open<VerifierEditPresenter, VerifierEditView>(container, Victor, view =>
                {
                    ShowNewCertificate(view);
                    Assert.False(PressOKCloses(view));
                    // The refusal is expected as the first message, and the stored serial stays
                    // the one shown before the edit.
                    Assert.Contains("You cannot verify changes to your own profile", notifications.Shown.First());
                    Assert.Equal("6E1F1E0102", (string)User(records, "102").Element("cert").Attribute("serial"));
                });
        }
    }
}
