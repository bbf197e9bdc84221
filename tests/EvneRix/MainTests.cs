/*
 * The main window's jobs through MainPresenter on the stand-in session: the list of changes
 * waiting for verification (and its refresh), the window staying inactive without the keys, and
 * what each user may do with own and other entries.
 */
using System.Linq;
using System.Xml.Linq;
using EvneRix.Main;
using EvneRix.Models;
using EvneRix.Services;
using Xunit;

namespace Tests.EvneRix
{
    /// <summary>
    /// Each test runs MainPresenter on a session started inside a RecordsFile block, and disposes
    /// both when the block ends; the argument given to RecordsFile is the IEN of the signed-in
    /// user.
    /// </summary>
    public class MainTests
    {
        [Fact]
        public void MainList_ShowsEveryProviderWithPendingChanges_AndRefreshReloadsIt()
        {
            using (var records = new RecordsFile("101"))
            using (var container = TestSession.Start(new RecordedNotifications(), new RecordingMainView()))
            {
                // The view passed to Start comes back from the container, so the cast holds. It is
                // attached to the presenter before Load is raised, and the assertions then read
                // what the presenter put on that view.
                var view = (RecordingMainView)container.Resolve<IMainView>();
                var presenter = container.Resolve<MainPresenter>();
                presenter.AttachView(view);
                view.Load();

                Assert.True(view.IsActive);
                // One row per provider with pending changes, in this order, each joining the
                // provider's IEN and name with the IEN and name of whoever made the change.
                Assert.Equal(new[] { "101 CREDENTIAL,ANN MARIE by 106 EDITOR,EDNA M", "103 PROVIDER,PAUL A by 101 CREDENTIAL,ANN MARIE", "104 DOCTOR,DANA by 106 EDITOR,EDNA M" },
                    view.Rows.Select(r => r.Provider.IEN + " " + r.Provider.Name + " by " + r.ModifiedByIEN + " " + r.ModifiedBy));
                // Row 1 is 103's change made by 101, and its ModifiedOn prints in the form
                // MM/dd/yyyy@HH:mm.
                Assert.Equal("12/01/2026@09:30", view.Rows[1].ModifiedOn.ToString());

                // The pending change goes into the data file behind the session. The records
                // server loads the file afresh on every call, so the next remote call sees it
                // without restarting anything.
                records.Edit(root => root.Element("users").Elements("user").Single(u => (string)u.Attribute("ien") == "108")
                    .Add(new XElement("pending", new XElement("change", new XAttribute("field", "55.6"), new XAttribute("by", "102"), new XAttribute("on", "2026-12-04 08:00:00")))));
                presenter.Refresh();
                // After Refresh, 108's new row comes last, and ModifiedBy carries the name of
                // author 102 rather than the IEN.
                Assert.Equal("108 PHYSICIAN,PAULA R by VERIFIER,VICTOR J", view.Rows.Last().Provider.IEN + " " + view.Rows.Last().Provider.Name + " by " + view.Rows.Last().ModifiedBy);
            }
        }

        [Fact]
        public void MainWindow_StaysInactiveAndEmpty_ForAUserWithoutEitherKey()
        {
            using (new RecordsFile("105"))
            using (var container = TestSession.Start(new RecordedNotifications(), new RecordingMainView()))
            {
                var view = (RecordingMainView)container.Resolve<IMainView>();
                var presenter = container.Resolve<MainPresenter>();
                presenter.AttachView(view);
                view.Load();

                // For user 105, IsActive and Rows stay unset (null) rather than being set to false
                // or an empty list.
                Assert.Null(view.IsActive);
                Assert.Null(view.Rows);
                Assert.False(presenter.CanEditProviders());
                Assert.False(presenter.CanEditVerifiers());
            }
        }

        /// <summary>
        /// Seed rows: 101's own profile changed by 106, 103's changed by 101, 104's changed by 106.
        /// Each right is shown as V (verify), E (edit), D (delete) or '-'.
        /// </summary>
        [Theory]
        [InlineData("101", "--D", "-ED", "V-D")]
        [InlineData("106", "-ED", "--D", "-ED")]
        [InlineData("102", "V--", "V--", "V--")]
        [InlineData("105", "---", "---", "---")]
        public void Rights_FollowTheKeysAndWhoseEntryItIs(string user, string ownOf101, string authoredBy101, string other)
        {
            using (new RecordsFile(user))
            using (var container = TestSession.Start(new RecordedNotifications()))
            {
                var presenter = container.Resolve<MainPresenter>();
                var rows = container.Resolve<IProviderProfileService>().GetPendingVerifications();
                // Each row's rights become a three-letter code. For user 101 on its own row,
                // CanVerify false, CanEdit false and CanDelete true give "--D".
                string Rights(PendingVerifications row) =>
                    (presenter.CanVerify(row) ? "V" : "-") + (presenter.CanEdit(row) ? "E" : "-") + (presenter.CanDelete(row) ? "D" : "-");

                Assert.Equal(new[] { ownOf101, authoredBy101, other }, rows.Select(Rights));
                // AreForActiveUser holds for the first seed row only when the signed-in user is
                // 101, whose own profile that row is.
                Assert.Equal(user == "101", presenter.AreForActiveUser(rows[0]));
            }
        }
    }
}
