using System.Collections;

namespace EsbConfigurationTool.View
{
    public interface IDatabaseBaseView : IViewBase
    {
        string Server { get; set; }

        string DatabaseName { get; set; }

        bool UseExistingDatabase { get; set; }

        bool UseSqlAuthentication { get; set; }

        string Username { get; set; }

        string UsernamePassword { get; set; }

        /// <summary>
        /// Each group name with the database role it is given.
        /// </summary>
        Hashtable Users { get; }
    }
}
