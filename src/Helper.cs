/*
 * Finds esb.config through an install path read from a registry key under HKLM, and reads or edits
 * its configuration-source section and connection strings with XmlDocument. The methods that take
 * an XmlDocument change only the document the caller loaded, and the caller must pass it to
 * SaveConfiguration to persist the change. The database-name properties and
 * IsConfigurationSourceConfigured go through TryLoadConfiguration, which turns a missing install
 * path or missing file into null, so they report absence instead of throwing. SetConnectionString
 * loads, edits and saves in a single call.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using EsbConfigurationTool.Properties;
using Microsoft.Win32;

namespace EsbConfigurationTool
{
    /// <summary>
    /// Reads and changes esb.config, found in the install folder that the registry names. Every call
    /// reads the file afresh.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Element under the root that carries the selectedSource attribute and the sources list.
        /// </summary>
        private const string SourcesSectionName = "enterpriseLibrary.ConfigurationSource";

        /// <summary>
        /// The names of the two databases' connection strings in esb.config.
        /// </summary>
        internal const string ExceptionDatabaseConnectionName = "EsbExceptionDb";
        internal const string ItineraryDatabaseConnectionName = "ItineraryDb";

        /// <summary>
        /// The exception database's name, or null when esb.config or its connection string is absent.
        /// </summary>
        public static string DatabaseName
        {
            get { return GetInitialCatalog(ExceptionDatabaseConnectionName); }
        }

        /// <summary>
        /// The itinerary database's name, or null when esb.config or its connection string is absent.
        /// </summary>
        public static string ItineraryDatabaseName
        {
            get { return GetInitialCatalog(ItineraryDatabaseConnectionName); }
        }

        private static string ConfigurationFile
        {
            get
            {
                // OpenSubKey returns null when the key is missing, and that case is handled on the
                // next line.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Resources.EsbInstallRoot))
                {
                    // A value that is not a string also gives null through the as cast.
                    string installPath = key == null ? null : key.GetValue("InstallPath") as string;
                    if (string.IsNullOrEmpty(installPath))
                    {
                        // A missing key and an empty value both end here, and TryLoadConfiguration
                        // catches this exception type.
                        throw new InvalidOperationException(Resources.CoreInstallPathMissing);
                    }

                    string file = Path.Combine(installPath, "esb.config");
                    if (!File.Exists(file))
                    {
                        // Carries the full path of the missing file.
                        throw new FileNotFoundException(Resources.ESBConfigurationFileMissingMessage, file);
                    }

                    return file;
                }
            }
        }

        /// <summary>
        /// True while esb.config selects the SSO configuration source.
        /// </summary>
        public static bool IsConfigurationSourceConfigured()
        {
            XmlDocument configuration = TryLoadConfiguration();
            // The XPath selects the attribute itself and gives null when the section or the
            // attribute is missing.
            XmlNode selected = configuration == null ? null : configuration.SelectSingleNode("/configuration/" + SourcesSectionName + "/@selectedSource");
            // The comparison is an exact, case-sensitive string equality.
            return selected != null && selected.Value == Resources.SSOConfigurationName;
        }

        public static XmlDocument LoadConfiguration()
        {
            XmlDocument configuration = new XmlDocument();
            // Each call reads the registry and the file again. Malformed XML throws XmlException,
            // which TryLoadConfiguration does not catch.
            configuration.Load(ConfigurationFile);
            return configuration;
        }

        public static void SaveConfiguration(XmlDocument configuration)
        {
            // Resolves the path again and throws if the file has been removed since it was loaded.
            configuration.Save(ConfigurationFile);
        }

        public static string GetSelectedSource(XmlDocument configuration)
        {
            XmlElement section = GetSourcesSection(configuration);
            string selected = section.GetAttribute("selectedSource");
            // The selected name must match an add entry under sources; otherwise this throws.
            if (FindEntry(section["sources"], selected) == null)
            {
                throw new InvalidOperationException(Resources.MissingSelectedSourceMessage);
            }

            return selected;
        }

        public static void SetSelectedSource(XmlDocument configuration, string sourceName)
        {
            // Sets the attribute without checking that a source with that name exists.
            GetSourcesSection(configuration).SetAttribute("selectedSource", sourceName);
        }

        public static string GetSsoApplicationName(XmlDocument configuration)
        {
            return GetSsoSource(configuration).GetAttribute("applicationName");
        }

        public static void SetSsoApplicationName(XmlDocument configuration, string applicationName)
        {
            GetSsoSource(configuration).SetAttribute("applicationName", applicationName);
        }

        public static string GetConnectionString(string name)
        {
            // Loads a fresh copy, unlike DatabaseName, so a missing install path or file throws
            // here.
            return GetConnectionString(LoadConfiguration(), name);
        }

        /// <summary>
        /// Saves the named connection string in esb.config; null removes it.
        /// </summary>
        public static void SetConnectionString(string name, string connectionString)
        {
            XmlDocument configuration = LoadConfiguration();
            // Creates the connectionStrings element under the root when it is absent.
            XmlElement connectionStrings = configuration.DocumentElement["connectionStrings"]
                ?? (XmlElement)configuration.DocumentElement.AppendChild(configuration.CreateElement("connectionStrings"));
            XmlElement entry = FindEntry(connectionStrings, name);
            if (entry != null)
            {
                // Removing the old entry first keeps it from being duplicated; the replacement is
                // appended at the end.
                connectionStrings.RemoveChild(entry);
            }

            if (connectionString != null)
            {
                // SetConnectionString("ItineraryDb", "Data Source=S;Initial
                // Catalog=Itin;Integrated Security=True") appends an add element with that name,
                // that connection string and the System.Data.SqlClient provider.
                entry = (XmlElement)connectionStrings.AppendChild(configuration.CreateElement("add"));
                entry.SetAttribute("name", name);
                entry.SetAttribute("connectionString", connectionString);
                entry.SetAttribute("providerName", "System.Data.SqlClient");
            }

            // Saves at once, so each call writes the file.
            SaveConfiguration(configuration);
        }

        private static XmlDocument TryLoadConfiguration()
        {
            try
            {
                return LoadConfiguration();
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            catch (FileNotFoundException)
            {
                return null;
            }
        }

        private static string GetInitialCatalog(string name)
        {
            XmlDocument configuration = TryLoadConfiguration();
            string connectionString = configuration == null ? null : GetConnectionString(configuration, name);
            // SqlConnectionStringBuilder parses the string. "Data Source=S;Initial
            // Catalog=EsbExceptionDb" gives "EsbExceptionDb".
            return connectionString == null ? null : new SqlConnectionStringBuilder(connectionString).InitialCatalog;
        }

        private static string GetConnectionString(XmlDocument configuration, string name)
        {
            // A missing connectionStrings element passes null, which FindEntry treats as no match.
            XmlElement entry = FindEntry(configuration.DocumentElement["connectionStrings"], name);
            return entry == null ? null : entry.GetAttribute("connectionString");
        }

        private static XmlElement GetSourcesSection(XmlDocument configuration)
        {
            // The element indexer returns the first child element with this name, or null.
            XmlElement section = configuration.DocumentElement[SourcesSectionName];
            if (section == null)
            {
                throw new InvalidOperationException(Resources.MissingEntLibConfigurationSourceSourceMessage);
            }

            return section;
        }

        private static XmlElement GetSsoSource(XmlDocument configuration)
        {
            // Finds the sources entry named by the SSO configuration name resource, which may be
            // null.
            return FindEntry(GetSourcesSection(configuration)["sources"], Resources.SSOConfigurationName);
        }

        /// <summary>
        /// The add element with the given name under parent; null when there is none.
        /// </summary>
        private static XmlElement FindEntry(XmlElement parent, string name)
        {
            if (parent != null)
            {
                // GetElementsByTagName searches all descendants, not just direct children, and the
                // first match in document order wins.
                foreach (XmlElement entry in parent.GetElementsByTagName("add"))
                {
                    if (entry.GetAttribute("name") == name)
                    {
                        return entry;
                    }
                }
            }

            // Reached when parent is null or no add element has the name.
            return null;
        }
    }
}
