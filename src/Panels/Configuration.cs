/*
 * A settings panel that chooses between a file and SSO as the configuration source and collects
 * the SSO details: server, configuration file, application name, contact info, and admin and user
 * groups. The constructor builds the controls and then a ConfigurationPresenter bound to this
 * view, and that presenter does the loading, pushing and unconfiguring. Save validates the SSO
 * fields only when SSO is chosen. Results and errors leave through the PanelBase events. The
 * isValid flag decides whether switching to SSO is allowed, and choosing an admin group unlocks
 * the configuration file picker.
 */
namespace EsbConfigurationTool.Panels
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows.Forms;
    using EsbConfigurationTool.ApplicationEventArgs;
    using EsbConfigurationTool.Presenter;
    using EsbConfigurationTool.Properties;
    using EsbConfigurationTool.View;

    public partial class Configuration : PanelBase, IConfigurationView
    {
        #region Data members

        /// <summary>
        /// Used both as the control's Name in InitializeComponent and as ViewName, so the two
        /// always agree.
        /// </summary>
        internal const string PanelName = "Configuration";

        private ConfigurationPresenter presenter;
        /// <summary>
        /// Defaults to false, so until IsValid is set, checking the SSO radio raises
        /// InvalidSSOConfigData instead of enabling the SSO group.
        /// </summary>
        private bool isValid;

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Configuration"/> class.
        /// </summary>
        public Configuration()
        {
            // Runs first so that every control exists before the presenter is handed this view.
            InitializeComponent();

            this.presenter = new ConfigurationPresenter(this);
        }

        #endregion

        #region Public implementation
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            this.presenter.Initialize();
        }

        #endregion

        #region Private implementation
        /// <summary>
        /// Validates the form.
        /// </summary>
        /// <returns>True if the form is valid, False otherwise.</returns>
        private bool ValidateForm()
        {
            // Every check runs even after one fails, so all empty fields get their error icons at
            // once. Setting a null error clears an icon left over from an earlier attempt.
            bool valid = true;

            if (string.IsNullOrEmpty(txtConfigurationFile.Text))
            {
                this.errorProvider1.SetError(txtConfigurationFile, Resources.EmptyConfigurationFile);
                valid = false;
            }
            else
            {
                this.errorProvider1.SetError(txtConfigurationFile, null);
            }

            if (string.IsNullOrEmpty(txtApplicationName.Text))
            {
                this.errorProvider1.SetError(txtApplicationName, Resources.EmptyApplicationName);
                valid = false;
            }
            else
            {
                this.errorProvider1.SetError(txtApplicationName, null);
            }

            if (string.IsNullOrEmpty(txtContactInfo.Text))
            {
                this.errorProvider1.SetError(txtContactInfo, Resources.EmptyContactInfo);
                valid = false;
            }
            else
            {
                this.errorProvider1.SetError(txtContactInfo, null);
            }

            if (string.IsNullOrEmpty(this.txtAdminGroupName.Text))
            {
                this.errorProvider1.SetError(txtAdminGroupName, Resources.EmptyAdminGroupName);
                valid = false;
            }
            else
            {
                this.errorProvider1.SetError(txtAdminGroupName, null);
            }

            if (string.IsNullOrEmpty(this.txtUserGroupName.Text))
            {
                this.errorProvider1.SetError(txtUserGroupName, Resources.EmptyUserGroupName);
                valid = false;
            }
            else
            {
                this.errorProvider1.SetError(txtUserGroupName, null);
            }

            return valid;
        }

        #endregion

        #region Implementation of new IConfigurationView
        /// <summary>
        /// Gets or sets the type of the configuration source.
        /// </summary>
        /// <value>The type of the configuration source.</value>
        ConfigurationSourcesEnum IConfigurationView.ConfigurationSource
        {
            get
            {
                // Anything other than the File radio being checked reads as SSO.
                return radBtnFile.Checked ? ConfigurationSourcesEnum.File : ConfigurationSourcesEnum.SSO;
            }
            set
            {
                switch (value)
                {
                    case ConfigurationSourcesEnum.File:
                        radBtnFile.Checked = true;
                        break;
                    // Any value other than File selects SSO. Changing either radio fires
                    // radBtnSso_CheckedChanged, because both sit on this panel and uncheck each
                    // other.
                    default:
                        radBtnSso.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the error message.
        /// </summary>
        /// <value>The error message.</value>
        Exception IViewBase.ErrorMessage
        {
            // Wraps the exception in MessageEventArgs and raises ExecutionFailed.
            set { this.OnExecutionFailed(new MessageEventArgs(value)); }
        }

        /// <summary>
        /// Sets the log message.
        /// </summary>
        /// <value>The log message.</value>
        string IViewBase.StatusMessage
        {
            // Status text is raised as InformationChanged rather than stored.
            set { this.OnInformationChanged(new MessageEventArgs(value)); }
        }

        void IViewBase.Save()
        {
            // && binds tighter than ||, so this reads File || (SSO && ValidateForm()). With File
            // checked, validation is skipped and the push goes ahead. With SSO checked and, say,
            // an empty contact box, ValidateForm returns false and ValidationFailed is raised
            // instead.
            if (this.radBtnFile.Checked || radBtnSso.Checked && this.ValidateForm())
            {
                this.presenter.PushConfiguration();
            }
            else
            {
                this.OnValidationFailed(new ValidationEventArgs(Resources.ValidationErrorsOcurredMessage, this.Name));
            }
        }

        void IViewBase.Unconfigure()
        {
            this.presenter.Unconfigure();
        }

        /// <summary>
        /// Always reports true, and the setter discards the value.
        /// </summary>
        bool IViewBase.ViewEnabled
        {
            get { return true; }
            set { }
        }

        bool IViewBase.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        bool IViewBase.Configured
        {
            // Comes from Helper, not from the values in this panel's fields.
            get { return Helper.IsConfigurationSourceConfigured(); }
        }

        ReadOnlyCollection<string> IViewBase.Dependencies
        {
            // Returns null rather than an empty collection, so callers must treat null as "no
            // dependencies".
            get { return null; }
        }

        string IViewBase.ViewName
        {
            get { return PanelName; }
        }

        /// <summary>
        /// Same call as the public Initialize, for callers that only hold the interface.
        /// </summary>
        void IViewBase.Initialize()
        {
            this.presenter.Initialize();
        }

        #endregion

        #region Component events
        /// <summary>
        /// Fires on both checking and unchecking. The designer sets radBtnSso.Checked before
        /// attaching this handler, so the initial check does not trigger it. If isValid is false
        /// and SSO becomes checked, an error is raised and the group's enabled state is left alone.
        /// Otherwise the group follows the radio, but only while no configuration source is
        /// configured yet.
        /// </summary>
        private void radBtnSso_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.isValid && this.radBtnSso.Checked)
            {
                this.OnExecutionFailed(new MessageEventArgs(Resources.InvalidSSOConfigData));
            }
            else
            {
                if (!((IViewBase) this).Configured)
                {
                    this.grpBoxSSO.Enabled = this.radBtnSso.Checked;
                }
            }
        }

        private void btnFileOpen_Click(object sender, EventArgs e)
        {
            // The box becomes enabled only after an admin group is picked (see
            // OnBtnAdminGroupClick). Until then the button only explains why through a tooltip.
            if (this.txtConfigurationFile.Enabled)
            {
            DialogResult result = this.openFileDialog1.ShowDialog(this);

                // Any result other than Cancel, such as OK, copies the chosen path into the
                // read-only box.
                if (result != DialogResult.Cancel)
                {
                    this.txtConfigurationFile.Text = this.openFileDialog1.FileName;
                }
            }
            else
            {
                // Shown for the tooltip's AutoPopDelay set in the designer.
                this.toolTip.Show(Resources.ConfigurationTooltip, this, this.btnAdminGroup.Location, this.toolTip.AutoPopDelay);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the SSO server.
        /// </summary>
        /// <value>The SSO server.</value>
        public string SSOServer
        {
            get
            {
                return this.txtSSOServer.Text;
            }
            set
            {
                this.txtSSOServer.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the configuration file to push.
        /// </summary>
        /// <value>The configuration file to push.</value>
        public string ConfigurationFileToPush
        {
            get
            {
                return this.txtConfigurationFile.Text;
            }
            set
            {
                this.txtConfigurationFile.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Configuration"/> is valid.
        /// </summary>
        /// <value><c>true</c> if valid; otherwise, <c>false</c>.</value>
        public bool IsValid
        {
            get
            {
                return this.isValid;
            }
            // Read only by radBtnSso_CheckedChanged, so set it before the user can switch to SSO.
            set
            {
                this.isValid = value;
            }
        }

        /// <summary>
        /// Gets or sets the contact info.
        /// </summary>
        /// <value>The contact info.</value>
        public string ContactInfo
        {
            get
            {
                return this.txtContactInfo.Text;
            }
            set
            {
                this.txtContactInfo.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the application.
        /// </summary>
        /// <value>The name of the application.</value>
        public string ApplicationName
        {
            get
            {
                return this.txtApplicationName.Text;
            }
            set
            {
                this.txtApplicationName.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the admin group.
        /// </summary>
        /// <value>The name of the admin group.</value>
        public string AdminGroupName
        {
            get
            {
                return this.txtAdminGroupName.Text;
            }
            set
            {
                this.txtAdminGroupName.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the user group.
        /// </summary>
        /// <value>The name of the user group.</value>
        public string UserGroupName
        {
            get
            {
                return this.txtUserGroupName.Text;
            }
            set
            {
                this.txtUserGroupName.Text = value;
            }
        }
        #endregion

        /// <summary>
        /// Picks the admin group through the directory picker. OpenAdPicker swallows its own
        /// failures, so the text may stay unchanged.
        /// </summary>
        private void OnBtnAdminGroupClick(object sender, EventArgs e)
        {
            this.OpenAdPicker(this.txtAdminGroupName);
            // The file box is re-evaluated after every pick. An empty admin group name keeps or
            // makes it disabled, for example after a cancelled first pick.
            this.txtConfigurationFile.Enabled = this.txtAdminGroupName.Text.Length > 0;
        }

        /// <summary>
        /// Unlike the admin group, choosing the user group does not change whether the file box is
        /// enabled.
        /// </summary>
        private void OnBtnUserGroupClick(object sender, EventArgs e)
        {
            this.OpenAdPicker(this.txtUserGroupName);
        }
    }
}
