namespace EsbConfigurationTool.View
{
    public enum ConfigurationSourcesEnum
    {
        File,
        SSO
    }
}
