// Stand-in for SQL Server's connection class: this machine has no SQL Server. It keeps the server
// and login the program connects with, for Server to check; the password is not checked.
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
        }

        public string ServerInstance { get; private set; }

        public bool LoginSecure { get; private set; }

        public string Login { get; private set; }
    }
}
