/*
 * Switches the ESB settings between two sources: the file source in esb.config, or an SSO
 * application that stores a pushed configuration file's text. Initialize reads the SSO server from
 * the registry and the current source from esb.config. PushConfiguration and Unconfigure change
 * the source, calling SSO admin and config-store interop objects before they save esb.config. Each
 * entry point catches every exception and hands it to the view's ErrorMessage, so callers see no
 * throw. esb.config is saved only after the SSO calls return, so an SSO failure leaves the file's
 * selected source unchanged.
 */
using System;
using System.IO;
using System.Xml;
using EsbConfigurationTool.Properties;
using EsbConfigurationTool.View;
using Microsoft.EnterpriseSingleSignOn.Interop;
using Microsoft.Win32;

namespace EsbConfigurationTool.Presenter
{
    /// <summary>
    /// Selects esb.config's configuration source: the file itself, or a configuration file pushed
    /// into an SSO application.
    /// </summary>
    public class ConfigurationPresenter
    {
        /// <summary>
        /// The SSO field, and the identifier it is stored under, that hold the pushed file's text.
        /// </summary>
        internal const string ConfigurationField = "ConfigurationFile";
        /// <summary>
        /// Identifier that the property bag holding the pushed file is stored under.
        /// </summary>
        internal const string ConfigurationIdentifier = "ConfigProperties";

        private readonly IConfigurationView view;

        public ConfigurationPresenter(IConfigurationView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Shows the SSO server that the registry names and the source that esb.config selects.
        /// </summary>
        public void Initialize()
        {
            try
            {
                // Starts invalid and becomes valid only when an SSO server name is found.
                this.view.IsValid = false;
                // sql is null when the ENTSSO key is missing, and a using over null is allowed.
                using (RegistryKey sso = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ENTSSO"))
                using (RegistryKey sql = sso == null ? null : sso.OpenSubKey("SQL"))
                {
                    string server = sql == null ? null : sql.GetValue("Server") as string;
                    // A missing ENTSSO key is reported before a missing server: without the key,
                    // server is already null, but the install message wins.
                    if (sso == null)
                    {
                        this.view.StatusMessage = Resources.ENTSSOInstallKeyMissingMessage;
                    }
                    else if (string.IsNullOrEmpty(server))
                    {
                        this.view.StatusMessage = Resources.ENTSSOServerKeyMissingMessage;
                    }
                    else
                    {
                        this.view.SSOServer = server;
                        this.view.IsValid = true;
                    }
                }

                // Runs even when SSO was not found, so the current source still shows. A load
                // failure lands in ErrorMessage.
                XmlDocument configuration = Helper.LoadConfiguration();
                // GetSelectedSource throws if the selected name has no entry under sources.
                if (Helper.GetSelectedSource(configuration) == Resources.SSOConfigurationName)
                {
                    this.view.ConfigurationSource = ConfigurationSourcesEnum.SSO;
                    // The application name is filled in only for the SSO source.
                    this.view.ApplicationName = Helper.GetSsoApplicationName(configuration);
                }
                else
                {
                    this.view.ConfigurationSource = ConfigurationSourcesEnum.File;
                }
            }
            catch (Exception ex)
            {
                this.view.ErrorMessage = ex;
            }
        }

        /// <summary>
        /// Selects the file source, or pushes the chosen file into a new SSO application and selects
        /// the SSO source with that application.
        /// </summary>
        public void PushConfiguration()
        {
            try
            {
                XmlDocument configuration = Helper.LoadConfiguration();
                if (this.view.ConfigurationSource == ConfigurationSourcesEnum.File)
                {
                    Helper.SetSelectedSource(configuration, Resources.FileConfigurationName);
                }
                else
                {
                    // Reads the whole file before any SSO call, so a missing file throws before
                    // the application is created. The text is typed object because Write takes it
                    // by ref.
                    object text = File.ReadAllText(this.view.ConfigurationFileToPush);
                    SSOAdmin admin = new SSOAdmin();
                    // Passes the pushed file's name without its folder; exactly one field is
                    // created next.
                    admin.CreateApplication(this.view.ApplicationName, Path.GetFileName(this.view.ConfigurationFileToPush), this.view.ContactInfo, this.view.UserGroupName, this.view.AdminGroupName, 0, 1);
                    admin.CreateFieldInfo(this.view.ApplicationName, ConfigurationField, 0);

                    ConfigurationPropertyBag properties = new ConfigurationPropertyBag();
                    properties.Write(ConfigurationField, ref text);
                    // SSO reads the ConfigurationFile field from the bag by name and stores it
                    // under the identifier.
                    new SSOConfigStore().SetConfigInfo(this.view.ApplicationName, ConfigurationIdentifier, properties);

                    // Needs the SSO entry under sources to exist in esb.config.
                    Helper.SetSsoApplicationName(configuration, this.view.ApplicationName);
                    Helper.SetSelectedSource(configuration, Resources.SSOConfigurationName);
                }

                // For the file source, only selectedSource changes in the saved file.
                Helper.SaveConfiguration(configuration);
                this.view.StatusMessage = Resources.ConfigurationChangesPersisted;
            }
            catch (Exception ex)
            {
                this.view.ErrorMessage = ex;
            }
        }

        /// <summary>
        /// With the SSO source selected, deletes its application and selects the file source again.
        /// </summary>
        public void Unconfigure()
        {
            try
            {
                XmlDocument configuration = Helper.LoadConfiguration();
                // When the file source is already selected, nothing is changed and no status
                // message is shown.
                if (Helper.GetSelectedSource(configuration) == Resources.SSOConfigurationName)
                {
                    // Deletes the SSO application before esb.config is edited. If the delete
                    // throws, the file still selects SSO.
                    new SSOAdmin().DeleteApplication(Helper.GetSsoApplicationName(configuration));
                    Helper.SetSelectedSource(configuration, Resources.FileConfigurationName);
                    Helper.SaveConfiguration(configuration);
                    // Brings the view in line with the saved source.
                    this.view.ConfigurationSource = ConfigurationSourcesEnum.File;
                    this.view.StatusMessage = Resources.ConfigurationChangesPersisted;
                }
            }
            catch (Exception ex)
            {
                this.view.ErrorMessage = ex;
            }
        }
    }
}
