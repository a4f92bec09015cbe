// Stand-in for the Enterprise Single Sign-On client: this machine has no SSO server. Each
// application is a folder under STUBS_DATA/sso (a temp folder when STUBS_DATA is unset) holding its
// details, its field labels and, per identifier, each field's value in a file of its own.
using System;
using System.IO;

namespace Microsoft.EnterpriseSingleSignOn.Interop
{
    public interface IPropertyBag
    {
        void Read(string propName, out object ptrVar, int errorLog);

        void Write(string propName, ref object ptrVar);
    }

    public class SSOAdmin
    {
        public void CreateApplication(string applicationName, string description, string contactInfo, string userGroupName, string adminGroupName, int flags, int numFields)
        {
            string folder = Store.Folder(applicationName);
            if (Directory.Exists(folder))
            {
                throw new InvalidOperationException("The application '" + applicationName + "' already exists.");
            }

            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "application"), new[] { description, contactInfo, userGroupName, adminGroupName, flags.ToString(), numFields.ToString() });
            File.WriteAllText(Path.Combine(folder, "fields"), string.Empty);
        }

        public void CreateFieldInfo(string applicationName, string label, int flags)
        {
            File.AppendAllLines(Path.Combine(Store.Existing(applicationName), "fields"), new[] { label });
        }

        public void DeleteApplication(string applicationName)
        {
            Directory.Delete(Store.Existing(applicationName), true);
        }
    }

    public class SSOConfigStore
    {
        /// <summary>
        /// Reads each of the application's fields from the bag and keeps its value.
        /// </summary>
        public void SetConfigInfo(string applicationName, string identifier, IPropertyBag propertyBag)
        {
            string application = Store.Existing(applicationName);
            string folder = Directory.CreateDirectory(Path.Combine(application, identifier)).FullName;
            foreach (string label in File.ReadAllLines(Path.Combine(application, "fields")))
            {
                object value;
                propertyBag.Read(label, out value, 0);
                File.WriteAllText(Path.Combine(folder, label), Convert.ToString(value));
            }
        }
    }

    internal static class Store
    {
        public static string Folder(string applicationName)
        {
            return Path.Combine(
                Environment.GetEnvironmentVariable("STUBS_DATA") ?? Path.Combine(Path.GetTempPath(), "stubs"),
                "sso",
                applicationName);
        }

        public static string Existing(string applicationName)
        {
            string folder = Folder(applicationName);
            if (!Directory.Exists(folder))
            {
                throw new InvalidOperationException("The application '" + applicationName + "' does not exist.");
            }

            return folder;
        }
    }
}
