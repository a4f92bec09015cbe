/*
 * Hosts three feature panels in one window. Each panel is keyed by its control name and listed as
 * a row whose Tag points back to the panel. Panels report messages, failures and status changes
 * through events, which this form writes to the log box or to the list's status column. Initialize
 * must run after construction: it initializes every view, refreshes enablement and the configured
 * column, and selects the first row so its panel shows. Apply saves each eligible view and
 * Unconfigure acts on the selected one, and both then refresh all views so the dependency gates
 * follow the new state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using EsbConfigurationTool.ApplicationEventArgs;
using EsbConfigurationTool.Panels;
using EsbConfigurationTool.Properties;
using EsbConfigurationTool.View;

namespace EsbConfigurationTool
{
    /// <summary>
    /// The main window: lists the features, shows the selected one's panel, logs what the panels
    /// report, and applies or unconfigures the features.
    /// </summary>
    public partial class EsbConfiguration : Form
    {
        /// <summary>
        /// Keys are the panels' Name values, which also serve as dependency names and as list item
        /// keys.
        /// </summary>
        private readonly IDictionary<string, UserControl> panels = new Dictionary<string, UserControl>();

        public EsbConfiguration()
        {
            InitializeComponent();

            foreach (PanelBase panel in new PanelBase[] { new Configuration(), new ExceptionManagementDatabase(), new ItineraryDatabase() })
            {
                // Add throws ArgumentException if two panels share a Name.
                this.panels.Add(panel.Name, panel);
                panel.Dock = DockStyle.Fill;
                // Hidden until its row is selected in the list.
                panel.Visible = false;
                panel.InformationChanged += this.OnMessage;
                panel.ValidationFailed += this.OnMessage;
                panel.ExecutionFailed += this.OnExecutionFailed;
                panel.StatusChanged += this.OnStatusChanged;
                this.pnlFeature.Controls.Add(panel);
                // The item key is the panel's Name, so Items[key] lookups can find it. The status
                // and configured columns start empty.
                this.lvFeatures.Items.Add(new ListViewItem(new[] { ((IViewBase)panel).ViewName, string.Empty, string.Empty }) { Name = panel.Name, Tag = panel });
            }
        }

        /// <summary>
        /// The hosted panels, keyed by their names.
        /// </summary>
        public IDictionary<string, UserControl> Panels
        {
            get { return this.panels; }
        }

        private IEnumerable<IViewBase> Views
        {
            // Cast throws if a hosted panel does not implement IViewBase.
            get { return this.panels.Values.Cast<IViewBase>(); }
        }

        public void Initialize()
        {
            foreach (IViewBase view in this.Views)
            {
                view.Initialize();
            }

            this.RefreshViews();
            // Throws when the list is empty. Selecting the row raises SelectedIndexChanged, which
            // makes its panel visible.
            this.lvFeatures.Items[0].Selected = true;
        }

        /// <summary>
        /// Enables each view whose hosted dependencies are configured, logging each one that is not,
        /// and shows whether each view is configured.
        /// </summary>
        private void RefreshViews()
        {
            foreach (IViewBase view in this.Views)
            {
                bool dependenciesMet = true;
                // A null Dependencies is treated as having no dependencies.
                foreach (string dependency in view.Dependencies ?? Enumerable.Empty<string>())
                {
                    UserControl panel;
                    // A dependency that is not hosted here is ignored, so only a hosted,
                    // unconfigured panel blocks the view. Each unmet dependency logs its own line.
                    if (this.panels.TryGetValue(dependency, out panel) && !((IViewBase)panel).Configured)
                    {
                        dependenciesMet = false;
                        this.Log(view.ViewName, string.Format(CultureInfo.CurrentCulture, Resources.DependencyErrorMessage, view.ViewName, dependency));
                    }
                }

                view.ViewEnabled = dependenciesMet;
                // Column 2 is the configured column and shows "True" or "False".
                this.lvFeatures.Items[view.ViewName].SubItems[2].Text = view.Configured.ToString();
            }
        }

        private void Log(string owner, string message)
        {
            // Each entry is one line of the form "owner: message".
            this.txtLog.AppendText(owner + ": " + message + Environment.NewLine);
        }

        private void OnMessage(object sender, MessageEventArgs e)
        {
            if (e.HasMessage)
            {
                // When the event names no owner, the sender control's Name is used instead.
                this.Log(e.Owner ?? ((Control)sender).Name, e.ErrorMessage.Message);
            }
        }

        private void OnExecutionFailed(object sender, MessageEventArgs e)
        {
            // The error goes to the error logger and then also appears in the log box.
            LoggerUtility.LogError(e.ErrorMessage);
            this.OnMessage(sender, e);
        }

        private void OnStatusChanged(object sender, StatusEventArgs e)
        {
            // Column 1 is the status column, and e.Owner must match an item key.
            this.lvFeatures.Items[e.Owner].SubItems[1].Text = e.Status.ToString();
        }

        private void lvFeatures_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each panel's visibility follows its row's selection. With MultiSelect off at most
            // one panel shows, and clearing the selection hides them all.
            foreach (ListViewItem item in this.lvFeatures.Items)
            {
                ((Control)item.Tag).Visible = item.Selected;
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            foreach (IViewBase view in this.Views)
            {
                // ViewEnabled is only recomputed in RefreshViews after this loop. So a view whose
                // dependency is saved during this click stays disabled and waits for a second
                // Apply.
                if (view.ViewEnabled && view.Enabled && !view.Configured)
                {
                    view.Save();
                }
            }

            // Recomputes enablement so views whose dependencies have just been saved become
            // enabled.
            this.RefreshViews();
        }

        private void btnUnconfigure_Click(object sender, EventArgs e)
        {
            // Acts only with exactly one row selected and after the user answers Yes.
            if (this.lvFeatures.SelectedItems.Count == 1
                && MessageBox.Show(this, Resources.UnconfigureFeatureMessage, Resources.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ((IViewBase)this.lvFeatures.SelectedItems[0].Tag).Unconfigure();
                // Refreshes so views that depend on the unconfigured feature are disabled again.
                this.RefreshViews();
            }
        }
    }
}
