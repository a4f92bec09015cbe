// Stand-in for SQL Server management objects (SMO): this machine has no SQL Server. Each server's
// databases, logins, roles, users and role members are kept as lines in a file under STUBS_DATA
// (a temp folder when unset), so another process and a later run see them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Smo
{
    public enum LoginType
    {
        WindowsGroup
    }

    /// <summary>
    /// The objects of one kind on a server or in a database, looked up by name; null when absent.
    /// </summary>
    public class SmoCollection<T> where T : class
    {
        private readonly Func<string, T> find;

        internal SmoCollection(Func<string, T> find)
        {
            this.find = find;
        }

        public T this[string name]
        {
            get { return this.find(name); }
        }
    }

    public class Server
    {
        private readonly string file;

        /// <summary>
        /// This stub fails as soon as the Server is built. SMO connects only when the server is
        /// first used.
        /// </summary>
        public Server(ServerConnection connection)
        {
            if (!connection.LoginSecure && string.IsNullOrEmpty(connection.Login))
            {
                throw new InvalidOperationException(
                    "Login failed: SQL Server authentication needs a login name.");
            }

            string folder = Path.Combine(
                Environment.GetEnvironmentVariable("STUBS_DATA") ?? Path.Combine(Path.GetTempPath(), "stubs"),
                "sqlserver");
            Directory.CreateDirectory(folder);
            this.file = Path.Combine(folder, connection.ServerInstance.ToLowerInvariant() + ".txt");
        }

        public SmoCollection<Database> Databases
        {
            get { return new SmoCollection<Database>(name => this.Contains("database", name) ? new Database(this, name) : null); }
        }

        public SmoCollection<Login> Logins
        {
            get { return new SmoCollection<Login>(name => this.Contains("login", name) ? new Login(this, name) : null); }
        }

        public void KillDatabase(string database)
        {
            if (!this.Contains("database", database))
            {
                throw new InvalidOperationException("Drop failed: the database '" + database + "' does not exist.");
            }

            File.WriteAllLines(this.file, this.Records()
                .Where(r => r[0] == "login" || r[1] != database)
                .Select(r => string.Join("\t", r)));
        }

        /// <summary>
        /// True when a kept line starts with the given fields.
        /// </summary>
        internal bool Contains(params string[] fields)
        {
            return this.Records().Any(r => r.Take(fields.Length).SequenceEqual(fields));
        }

        /// <summary>
        /// Keeps a new line; the fields that name the object must not be kept already.
        /// </summary>
        internal void Add(int nameFields, params string[] record)
        {
            if (this.Contains(record.Take(nameFields).ToArray()))
            {
                throw new InvalidOperationException("Create failed: the " + record[0] + " '" + record[nameFields - 1] + "' already exists.");
            }

            File.AppendAllLines(this.file, new[] { string.Join("\t", record) });
        }

        private IEnumerable<string[]> Records()
        {
            return File.Exists(this.file)
                ? File.ReadAllLines(this.file).Select(line => line.Split('\t'))
                : Enumerable.Empty<string[]>();
        }
    }

    public class Database
    {
        private readonly Server server;
        private readonly string name;

        public Database(Server server, string name)
        {
            this.server = server;
            this.name = name;
        }

        public SmoCollection<DatabaseRole> Roles
        {
            get { return new SmoCollection<DatabaseRole>(role => this.server.Contains("role", this.name, role) ? new DatabaseRole(this, role) : null); }
        }

        public SmoCollection<User> Users
        {
            get { return new SmoCollection<User>(user => this.server.Contains("user", this.name, user) ? new User(this, user) : null); }
        }

        internal Server Server
        {
            get { return this.server; }
        }

        internal string Name
        {
            get { return this.name; }
        }

        public void Create()
        {
            this.server.Add(2, "database", this.name);
            // db_owner is the only fixed role given here. SQL Server gives a new database all of
            // its fixed roles, such as db_datareader.
            this.server.Add(3, "role", this.name, "db_owner");
        }
    }

    public class Login
    {
        private readonly Server server;
        private readonly string name;

        public Login(Server server, string name)
        {
            this.server = server;
            this.name = name;
        }

        public LoginType LoginType { get; set; }

        public void Create()
        {
            this.server.Add(2, "login", this.name, this.LoginType.ToString());
        }
    }

    public class DatabaseRole
    {
        private readonly Database database;
        private readonly string name;

        public DatabaseRole(Database database, string name)
        {
            this.database = database;
            this.name = name;
        }

        public void Create()
        {
            this.database.Server.Add(3, "role", this.database.Name, this.name);
        }
    }

    public class User
    {
        private readonly Database database;
        private readonly string name;

        public User(Database database, string name)
        {
            this.database = database;
            this.name = name;
        }

        public string Login { get; set; }

        public void Create()
        {
            if (this.database.Server.Logins[this.Login] == null)
            {
                throw new InvalidOperationException("Create failed: the login '" + this.Login + "' does not exist.");
            }

            this.database.Server.Add(3, "user", this.database.Name, this.name, this.Login);
        }

        public void AddToRole(string role)
        {
            if (this.database.Roles[role] == null)
            {
                throw new InvalidOperationException("The role '" + role + "' does not exist.");
            }

            if (!this.database.Server.Contains("member", this.database.Name, role, this.name))
            {
                this.database.Server.Add(4, "member", this.database.Name, role, this.name);
            }
        }
    }
}
