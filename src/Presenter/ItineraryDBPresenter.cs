using EsbConfigurationTool.View;

namespace EsbConfigurationTool.Presenter
{
    /// <summary>
    /// Database panel presenter that passes Helper.ItineraryDatabaseConnectionName as its
    /// connection name.
    /// </summary>
    public class ItineraryDBPresenter : DatabasePresenter
    {
        public ItineraryDBPresenter(IItenararyDatabaseView view)
            : base(view, Helper.ItineraryDatabaseConnectionName)
        {
        }
    }
}
