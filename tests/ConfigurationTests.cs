using System.IO;
using System.Windows.Forms;
using EsbConfigurationTool.Panels;
using EsbConfigurationTool.Presenter;
using EsbConfigurationTool.Properties;
using EsbConfigurationTool.View;
using Microsoft.Win32;
using NUnit.Framework;

namespace EsbConfigurationTool.Tests
{
    public class ConfigurationTests : WindowTest
    {
        private Configuration Panel
        {
            get { return (Configuration)this.Window.Panels["Configuration"]; }
        }

        private string Application
        {
            get { return Path.Combine(StandIns.Data, "sso", "EsbApp"); }
        }

        /// <summary>
        /// Fills the SSO fields as a user does, the groups as the picker leaves them.
        /// </summary>
        private void FillSso(string contactInfo)
        {
            string file = Path.Combine(StandIns.Data, "pushed.config");
            File.WriteAllText(file, "<configuration><appSettings /></configuration>");
            ((IConfigurationView)this.Panel).ConfigurationSource = ConfigurationSourcesEnum.SSO;
            this.Panel.ConfigurationFileToPush = file;
            this.Panel.ApplicationName = "EsbApp";
            this.Panel.ContactInfo = contactInfo;
            // These use Path.Combine, like the picker, so the separator matches what a real pick
            // gives the panel.
            this.Panel.AdminGroupName = Path.Combine(System.Environment.MachineName, "admins");
            this.Panel.UserGroupName = Path.Combine(System.Environment.MachineName, "users");
        }

        [Test]
        public void SsoSavePushesTheFileAndUnconfigureTakesItBack()
        {
            this.FillSso("ops@example.com");
            ((IViewBase)this.Panel).Save();

            string field = Path.Combine(this.Application, ConfigurationPresenter.ConfigurationIdentifier, ConfigurationPresenter.ConfigurationField);
            Assert.That(File.ReadAllText(field), Is.EqualTo("<configuration><appSettings /></configuration>"));
            Assert.That(((IViewBase)this.Panel).Configured, Is.True);
            Assert.That(File.ReadAllText(StandIns.EsbConfig), Does.Contain("applicationName=\"EsbApp\""));
            Assert.That(this.Log, Does.Contain(Resources.ConfigurationChangesPersisted));

            ((IViewBase)this.Panel).Unconfigure();

            Assert.That(Directory.Exists(this.Application), Is.False);
            Assert.That(((IViewBase)this.Panel).Configured, Is.False);
            Assert.That(((IConfigurationView)this.Panel).ConfigurationSource, Is.EqualTo(ConfigurationSourcesEnum.File));
            Assert.That(File.ReadAllText(StandIns.EsbConfig), Does.Contain("selectedSource=\"" + Resources.FileConfigurationName + "\""));
        }

        [Test]
        public void SsoSaveWithAnEmptyFieldPushesNothing()
        {
            // Any single empty field fails validation before anything reaches SSO.
            this.FillSso(string.Empty);
            ((IViewBase)this.Panel).Save();

            Assert.That(this.Log, Does.Contain(Resources.ValidationErrorsOcurredMessage));
            Assert.That(Directory.Exists(this.Application), Is.False);
            Assert.That(((IViewBase)this.Panel).Configured, Is.False);
        }

        [Test]
        public void WithoutSsoInstalledChoosingSsoIsRefused()
        {
            // Reset writes under this key, so deleting it makes SSO look uninstalled. The window
            // is rebuilt so its start-up check sees the key is gone.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\ENTSSO");
            this.Window.Dispose();
            this.Window = Program.Start();

            Assert.That(this.Panel.IsValid, Is.False);
            Assert.That(this.Log, Does.Contain(Resources.ENTSSOInstallKeyMissingMessage));

            // SSO is chosen through the radio button, as a user would, so the button's handler
            // runs. Setting the property would skip it.
            StandIns.Find<RadioButton>(this.Panel, "radBtnSso").Checked = true;

            Assert.That(this.Log, Does.Contain(Resources.InvalidSSOConfigData));
        }
    }
}
