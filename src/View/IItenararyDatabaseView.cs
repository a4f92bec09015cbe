namespace EsbConfigurationTool.View
{
    /// <summary>
    /// This adds nothing, but it lets the itinerary presenter require its own view type.
    /// </summary>
    public interface IItenararyDatabaseView : IDatabaseBaseView
    {
    }
}
