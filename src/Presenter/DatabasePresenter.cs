/*
 * Connects a database view to DatabaseModel and to a connection string kept in esb.config under
 * the name the derived presenter passes in. Initialize parses any saved connection string back
 * into the view's fields. CreateDatabase and DeleteDatabase act on SQL Server first and update
 * esb.config only after that work returns. Failures in those three methods go to the view's
 * ErrorMessage, while VerifyDatabaseExist lets them propagate.
 */
using System;
using System.Data.SqlClient;
using EsbConfigurationTool.Model;
using EsbConfigurationTool.Properties;
using EsbConfigurationTool.View;

namespace EsbConfigurationTool.Presenter
{
    /// <summary>
    /// Creates, checks and deletes a panel's database and keeps its connection string in esb.config
    /// under the name given by the derived presenter.
    /// </summary>
    public class DatabasePresenter
    {
        private readonly IDatabaseBaseView view;
        private readonly string connectionStringName;

        protected DatabasePresenter(IDatabaseBaseView view, string connectionStringName)
        {
            this.view = view;
            this.connectionStringName = connectionStringName;
        }

        /// <summary>
        /// Fills the view from the saved connection string, then enables it as configured or not.
        /// </summary>
        public void Initialize()
        {
            try
            {
                // Throws when esb.config cannot be found; the catch below reports it.
                string connectionString = Helper.GetConnectionString(this.connectionStringName);
                if (connectionString != null)
                {
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
                    this.view.Server = builder.DataSource;
                    this.view.DatabaseName = builder.InitialCatalog;
                    // UseSqlAuthentication is the inverse of Integrated Security. "Data
                    // Source=S;Initial Catalog=Db;Integrated Security=True" gives server S,
                    // database Db, UseSqlAuthentication false and no credentials.
                    this.view.UseSqlAuthentication = !builder.IntegratedSecurity;
                    this.view.Username = builder.UserID;
                    this.view.UsernamePassword = builder.Password;
                }
            }
            catch (Exception ex)
            {
                this.view.ErrorMessage = ex;
            }

            // Runs even after a failure, taking the view's own Configured value.
            this.view.Enabled = this.view.Configured;
        }

        public void CreateDatabase()
        {
            try
            {
                // Creates the database or reuses it and assigns the roles. Any failure here skips
                // saving the connection string.
                this.CreateModel()
                    .CreateDatabase(this.view.DatabaseName, this.view.UseExistingDatabase, this.view.Users);

                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                builder.DataSource = this.view.Server;
                builder.InitialCatalog = this.view.DatabaseName;
                // Credentials are written only for SQL authentication, so a Windows-authentication
                // string carries none.
                builder.IntegratedSecurity = !this.view.UseSqlAuthentication;
                if (this.view.UseSqlAuthentication)
                {
                    builder.UserID = this.view.Username;
                    builder.Password = this.view.UsernamePassword;
                }

                // Replaces any saved entry of the same name.
                Helper.SetConnectionString(this.connectionStringName, builder.ConnectionString);
                this.view.StatusMessage = Resources.ConnectionStringChangesPersisted;
                this.view.Enabled = true;
            }
            catch (Exception ex)
            {
                this.view.ErrorMessage = ex;
            }
        }

        public void DeleteDatabase()
        {
            try
            {
                this.CreateModel()
                    .DropDatabase(this.view.DatabaseName);
                // Passing null removes the entry, and this happens only after the drop returns.
                Helper.SetConnectionString(this.connectionStringName, null);
                this.view.StatusMessage = Resources.ConnectionStringChangesPersisted;
                this.view.Enabled = false;
            }
            catch (Exception ex)
            {
                this.view.ErrorMessage = ex;
            }
        }

        /// <summary>
        /// Connects with SQL Server authentication when a username is given; failures propagate.
        /// </summary>
        public bool VerifyDatabaseExist(string server, string username, string password, string databaseName)
        {
            // An empty or null username selects Windows authentication.
            return new DatabaseModel(server, !string.IsNullOrEmpty(username), username, password).DatabaseExists(databaseName);
        }

        private DatabaseModel CreateModel()
        {
            // Opens a new connection from the view's current fields on each call.
            return new DatabaseModel(this.view.Server, this.view.UseSqlAuthentication, this.view.Username, this.view.UsernamePassword);
        }
    }
}
