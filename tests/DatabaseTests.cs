using System.IO;
using System.Windows.Forms;
using EsbConfigurationTool.Panels;
using EsbConfigurationTool.Properties;
using EsbConfigurationTool.View;
using NUnit.Framework;

namespace EsbConfigurationTool.Tests
{
    public class DatabaseTests : WindowTest
    {
        /// <summary>
        /// Groups are named as the picker returns them: the machine name, then the group.
        /// </summary>
        private static readonly string Admins = Path.Combine(System.Environment.MachineName, "admins");
        private static readonly string Apps = Path.Combine(System.Environment.MachineName, "apps");
        private static readonly string Hosts = Path.Combine(System.Environment.MachineName, "hosts");

        private ExceptionManagementDatabase Exception
        {
            get { return (ExceptionManagementDatabase)this.Window.Panels["ExceptionManagementDatabase"]; }
        }

        private ItineraryDatabase Itinerary
        {
            get { return (ItineraryDatabase)this.Window.Panels["ItineraryDatabase"]; }
        }

        private void FillException(string adminGroup, string appGroup)
        {
            StandIns.Find<CheckBox>(this.Exception, "chkEnabled").Checked = true;
            this.Exception.Server = "sqlhost";
            this.Exception.DatabaseName = "EsbExceptionDb";
            this.Exception.BizTalkAdminGroup = adminGroup;
            this.Exception.BizTalkAppGroup = appGroup;
        }

        [Test]
        public void ApplyCreatesTheExceptionDatabaseAndUnconfigureDropsIt()
        {
            this.FillException(Admins, Apps);
            StandIns.Find<Button>(this.Window, "btnApply").PerformClick();

            Assert.That(StandIns.SqlServer("sqlhost"), Is.SupersetOf(new[]
            {
                "database\tEsbExceptionDb",
                "login\t" + Admins + "\tWindowsGroup",
                "user\tEsbExceptionDb\t" + Admins + "\t" + Admins,
                "member\tEsbExceptionDb\tESBPortalAdmin\t" + Admins,
                "member\tEsbExceptionDb\tESBPortal\t" + Apps,
            }));
            Assert.That(this.Exception.Configured, Is.True);
            // Helper.DatabaseName follows the configured exception database and is null again
            // after Unconfigure.
            Assert.That(Helper.DatabaseName, Is.EqualTo("EsbExceptionDb"));
            Assert.That(this.Itinerary.ViewEnabled, Is.True);

            ((IViewBase)this.Exception).Unconfigure();

            // KillDatabase keeps only login lines, so no line may mention the database.
            Assert.That(StandIns.SqlServer("sqlhost"), Has.None.Contains("EsbExceptionDb"));
            Assert.That(Helper.DatabaseName, Is.Null);
            Assert.That(this.Exception.Configured, Is.False);
        }

        [Test]
        public void ApplyCreatesTheItineraryDatabaseWithItsThreeGroupsAndKeepsItsPanelEnabled()
        {
            // Applying the exception database is what enables the itinerary panel, as the first
            // test checks.
            this.FillException(Admins, Apps);
            StandIns.Find<Button>(this.Window, "btnApply").PerformClick();
            StandIns.Find<CheckBox>(this.Itinerary, "chkEnabled").Checked = true;
            this.Itinerary.Server = "sqlhost";
            this.Itinerary.DatabaseName = "EsbItineraryDb";
            this.Itinerary.BizTalkAdminGroup = Admins;
            this.Itinerary.BizTalkAppGroup = Apps;
            this.Itinerary.BizTalkIsolatedHostGroup = Hosts;
            StandIns.Find<Button>(this.Window, "btnApply").PerformClick();

            // Admins get db_owner, while the application and isolated host groups share ESBUsers.
            Assert.That(StandIns.SqlServer("sqlhost"), Is.SupersetOf(new[]
            {
                "member\tEsbItineraryDb\tdb_owner\t" + Admins,
                "member\tEsbItineraryDb\tESBUsers\t" + Apps,
                "member\tEsbItineraryDb\tESBUsers\t" + Hosts,
            }));
            Assert.That(this.Itinerary.Configured, Is.True);
            Assert.That(this.Itinerary.Enabled, Is.True);
            Assert.That(StandIns.Find<Panel>(this.Itinerary, "pnlControls").Enabled, Is.True);
        }

        [Test]
        public void TheSameGroupTwiceCreatesNothing()
        {
            // A group that differs only in case counts as the same group. Validation stops before
            // any server line is written.
            this.FillException(Admins, Admins.ToUpperInvariant());
            this.Exception.Save();

            Assert.That(this.Log, Does.Contain(Resources.ValidationErrorsOcurredMessage));
            Assert.That(StandIns.SqlServer("sqlhost"), Is.Empty);
        }

        [Test]
        public void UsingAMissingExistingDatabaseIsReported()
        {
            this.FillException(Admins, Apps);
            // Nothing created EsbExceptionDb on sqlhost, so the existing database cannot be found.
            this.Exception.UseExistingDatabase = true;
            this.Exception.Save();

            Assert.That(this.Log, Does.Contain(string.Format(Resources.UnexistingDatabase, "EsbExceptionDb")));
            Assert.That(this.Exception.Configured, Is.False);
        }

        [Test]
        public void SqlAuthenticationWithAnEmptyLoginIsRefused()
        {
            this.FillException(Admins, Apps);
            this.Exception.UseSqlAuthentication = true;
            this.Exception.Save();

            Assert.That(this.Log, Does.Contain("Login failed"));
            Assert.That(StandIns.SqlServer("sqlhost"), Is.Empty);
        }
    }
}
