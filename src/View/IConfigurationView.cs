namespace EsbConfigurationTool.View
{
    public interface IConfigurationView : IViewBase
    {
        ConfigurationSourcesEnum ConfigurationSource { get; set; }

        string SSOServer { get; set; }

        /// <summary>
        /// The tests expect this to be false when the SSO install key is missing.
        /// </summary>
        bool IsValid { get; set; }

        string ConfigurationFileToPush { get; set; }

        string ApplicationName { get; set; }

        string ContactInfo { get; set; }

        string AdminGroupName { get; set; }

        string UserGroupName { get; set; }
    }
}
