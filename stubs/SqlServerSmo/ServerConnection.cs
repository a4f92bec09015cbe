// Stand-in for SQL Server's connection class: this machine has no SQL Server. It only keeps the
// values the program connects with; Server checks them.
namespace Microsoft.SqlServer.Management.Common
{
    public class ServerConnection
    {
        public ServerConnection(string serverInstance)
        {
            this.ServerInstance = serverInstance;
            this.LoginSecure = true;
        }

        public ServerConnection(string serverInstance, string userName, string password)
        {
            this.ServerInstance = serverInstance;
            this.Login = userName;
            this.Password = password;
        }

        public string ServerInstance { get; private set; }

        public bool LoginSecure { get; private set; }

        public string Login { get; private set; }

        public string Password { get; private set; }
    }
}
