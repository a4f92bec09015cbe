using System;
using System.Collections;
using System.Globalization;
using EsbConfigurationTool.Properties;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

namespace EsbConfigurationTool.Model
{
    /// <summary>
    /// The SQL Server work both database panels share: find, create and drop a database and give
    /// Windows groups their roles in it.
    /// </summary>
    public class DatabaseModel
    {
        private readonly Server server;

        /// <summary>
        /// Connects with Windows authentication, or with SQL Server authentication when useSqlAuthentication is set.
        /// </summary>
        public DatabaseModel(string serverName, bool useSqlAuthentication, string login, string password)
        {
            this.server = new Server(useSqlAuthentication
                ? new ServerConnection(serverName, login, password)
                : new ServerConnection(serverName));
        }

        public bool DatabaseExists(string databaseName)
        {
            return this.server.Databases[databaseName] != null;
        }

        /// <summary>
        /// Creates the database, or with useExisting requires that it exists, then gives each group in
        /// users (group name to role name) a login, a user in the database and its role.
        /// </summary>
        public void CreateDatabase(string databaseName, bool useExisting, Hashtable users)
        {
            Database database = this.server.Databases[databaseName];
            if (!useExisting)
            {
                database = new Database(this.server, databaseName);
                database.Create();
            }
            else if (database == null)
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.CurrentCulture, Resources.UnexistingDatabase, databaseName));
            }

            foreach (DictionaryEntry entry in users)
            {
                string group = (string)entry.Key;
                string role = (string)entry.Value;

                if (this.server.Logins[group] == null)
                {
                    new Login(this.server, group) { LoginType = LoginType.WindowsGroup }.Create();
                }

                if (database.Roles[role] == null)
                {
                    new DatabaseRole(database, role).Create();
                }

                User user = database.Users[group];
                if (user == null)
                {
                    user = new User(database, group) { Login = group };
                    user.Create();
                }

                user.AddToRole(role);
            }
        }

        public void DropDatabase(string databaseName)
        {
            this.server.KillDatabase(databaseName);
        }
    }
}
