using EsbConfigurationTool.View;

namespace EsbConfigurationTool.Presenter
{
    /// <summary>
    /// Database panel presenter that passes Helper.ExceptionDatabaseConnectionName as its
    /// connection name.
    /// </summary>
    public class ExceptionManagementDBPresenter : DatabasePresenter
    {
        public ExceptionManagementDBPresenter(IDatabaseBaseView view)
            : base(view, Helper.ExceptionDatabaseConnectionName)
        {
        }
    }
}
