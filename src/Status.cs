namespace EsbConfigurationTool
{
    public enum Status
    {
        Enabled,
        Disabled,
        Auto,
        Manually
    }
}
