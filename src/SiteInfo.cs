namespace EsbConfigurationTool
{
    public class SiteInfo
    {
        public string ID { get; set; }
    }
}
