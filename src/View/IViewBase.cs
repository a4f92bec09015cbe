using System;
using System.Collections.ObjectModel;

namespace EsbConfigurationTool.View
{
    /// <summary>
    /// What the main window and a presenter need of a feature panel.
    /// </summary>
    public interface IViewBase
    {
        Exception ErrorMessage { set; }

        string StatusMessage { set; }

        bool ViewEnabled { get; set; }

        bool Enabled { get; set; }

        bool Configured { get; }

        /// <summary>
        /// The names of the panels that must be configured before this one; null for none.
        /// </summary>
        ReadOnlyCollection<string> Dependencies { get; }

        string ViewName { get; }

        void Initialize();

        void Save();

        void Unconfigure();
    }
}
