/*
 * A wizard panel for the itinerary database that acts as the view for an ItineraryDBPresenter. The
 * presenter gets this panel at construction and works through the view properties, which read and
 * write the form's text boxes and checkboxes directly. Save runs ValidateForm first and asks the
 * presenter to create the database only if every check passes; otherwise it raises a
 * validation-failed event. Configured and Unconfigure hand off to the presenter for the existence
 * check and deletion. Setting Enabled switches the whole input panel on or off and raises a status
 * event naming Auto or Manually.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EsbConfigurationTool.Presenter;
using EsbConfigurationTool.View;
using System.Windows.Forms;
using EsbConfigurationTool.Properties;
using EsbConfigurationTool.ApplicationEventArgs;
namespace EsbConfigurationTool.Panels
{
    /// <summary>
    /// Defines the panel for the management of the Itinerary Database
    /// </summary>
    public partial class ItineraryDatabase : PanelBase, IItenararyDatabaseView
    {
        #region Instance fields
            /// <summary>
            /// Exposes the panel name
            /// </summary>
            internal const string PanelName = "ItineraryDatabase";
            /// <summary>
            /// Holds the presenter for this panel
            /// </summary>
            private ItineraryDBPresenter presenter;
        #endregion

        #region Constructor
            /// <summary>
            /// Constructor
            /// </summary>
            public ItineraryDatabase()
            {
                // The controls must exist before the presenter is built, because every view
                // property reads or writes a control field that is still null until
                // InitializeComponent runs.
                InitializeComponent();
                presenter = new ItineraryDBPresenter(this);                
            }

        #endregion

        #region Instance methods
            /// <summary>
            /// Enables or disables the controls on the form
            /// </summary>
            /// <param name="status"></param>
            private void EnableControls(bool status)
            {
                // Setting Checked raises chkEnabled_CheckedChanged only when the value changes, so
                // the panel is set here too. The box stays usable, so Enabled reads back as set.
                chkEnabled.Checked = status;
                chkEnabled.Enabled = true;                
                // The checkbox handler also sets pnlControls.Enabled, but setting it here covers
                // the case where Checked already equals status and no CheckedChanged event fires.
                pnlControls.Enabled = status;
            }
        #endregion

        #region IItenararyDatabaseView implementation
            public Hashtable Users
            {
                get {
                    // A new table is built on each read, keyed by the current group names.
                    Hashtable users = new Hashtable();
                    // The isolated host group and the application group both map to "ESBUsers";
                    // the admin group maps to "db_owner".
                    users.Add(BizTalkIsolatedHostGroup, "ESBUsers");
                    users.Add(BizTalkAdminGroup, "db_owner");
                    // Hashtable.Add throws ArgumentException on a key already present, and its
                    // default comparison is case-sensitive. Two boxes with identical text,
                    // including two empty boxes, make this getter throw. ValidateForm rejects such
                    // pairs, ignoring case, before Save calls the presenter.
                    users.Add(BizTalkAppGroup, "ESBUsers");

                    return users;
                }
            }

            public bool UseExistingDatabase
            {
                get
                {
                    return chkUseExistingDatabase.Checked;
                }
                set
                {
                    chkUseExistingDatabase.Checked = value;
                }
            }

            public bool UseSqlAuthentication
            {
                get
                {
                    return chkSqlAuthentication.Checked;
                }
                set
                {
                    chkSqlAuthentication.Checked = value;
                }
            }

            public ReadOnlyCollection<string> Dependencies
            {
                get
                {
                    // A fixed list of two panel names, wrapped in a new read-only collection on
                    // each call, so callers can't change it.
                    List<string> dependencies = new List<string>();
                    dependencies.Add("ExceptionManagementDatabase");
                    dependencies.Add("WebServicesException");
                    return new ReadOnlyCollection<string>(dependencies);
                }
            }

            /// <summary>
            /// Validates the form and notifies the user with the error messages
            /// </summary>
            /// <returns></returns>
            private bool ValidateForm()
            {
                // No check returns early. Every field is examined and every failing box gets its
                // own error icon at once, while isValid only ever moves from true to false.
                bool isValid = true;

                if (string.IsNullOrEmpty(this.txtDatabaseServerName.Text))
                {
                    errorProvider1.SetError(this.txtDatabaseServerName, Resources.EmptyServerMessage);
                    isValid = false;
                }
                else
                {
                    // Passing null to SetError clears an icon left by an earlier failed Save, once
                    // the field has been filled.
                    errorProvider1.SetError(this.txtDatabaseServerName, null);
                }

                if (string.IsNullOrEmpty(this.txtDatabaseName.Text))
                {
                    errorProvider1.SetError(this.txtDatabaseName, Resources.EmptyDatabaseNameMessage);
                    isValid = false;
                }
                else
                {
                    errorProvider1.SetError(this.txtDatabaseName, null);
                }

                if (string.IsNullOrEmpty(this.txtBizTalkIsolatedHostGroup.Text))
                {
                    errorProvider1.SetError(this.txtBizTalkIsolatedHostGroup, Resources.EmptyBizTalkIsolatedHostGroupMessage);
                    isValid = false;
                }
                else
                {
                    errorProvider1.SetError(this.txtBizTalkIsolatedHostGroup, null);
                }

                if (string.IsNullOrEmpty(this.txtBizTalkAdminGroup.Text))
                {
                    errorProvider1.SetError(this.txtBizTalkAdminGroup, Resources.EmptyBizTalkAdminGroupMessage);
                    isValid = false;
                }
                else
                {
                    errorProvider1.SetError(this.txtBizTalkAdminGroup, null);
                }

                if (string.IsNullOrEmpty(this.txtBizTalkAppGroupName.Text))
                {
                    errorProvider1.SetError(this.txtBizTalkAppGroupName, Resources.EmptyBizTalkAppGroupMessage);
                    isValid = false;
                }
                else
                {
                    errorProvider1.SetError(this.txtBizTalkAppGroupName, null);
                }

                // The last SetError call on a control replaces any earlier message for it. Two
                // empty group boxes compare equal, so for the isolated host box the duplicate
                // message replaces the empty-field message. When this check passes, the else
                // branch clears that box's error unless the box is empty.
                if (txtBizTalkIsolatedHostGroup.Text.Equals(txtBizTalkAdminGroup.Text, StringComparison.OrdinalIgnoreCase)
                    || txtBizTalkIsolatedHostGroup.Text.Equals(txtBizTalkAppGroupName.Text, StringComparison.OrdinalIgnoreCase))
                {
                    errorProvider1.SetError(this.txtBizTalkIsolatedHostGroup, Resources.DuplicatedGroupsMessage);
                    isValid = false;
                }
                else if (!string.IsNullOrEmpty(this.txtBizTalkIsolatedHostGroup.Text))
                {
                    errorProvider1.SetError(this.txtBizTalkIsolatedHostGroup, null);
                }

                // Worked example: admin "Grp" and app "grp" compare equal under OrdinalIgnoreCase,
                // so the admin box gets the duplicate message and the app box stays clear. If both
                // are empty, they also compare equal, and the duplicate message replaces the admin
                // box's empty-field message.
                if (txtBizTalkAdminGroup.Text.Equals(txtBizTalkAppGroupName.Text, StringComparison.OrdinalIgnoreCase))
                {
                    errorProvider1.SetError(this.txtBizTalkAdminGroup, Resources.DuplicatedGroupsMessage);
                    isValid = false;
                }
                else if (!string.IsNullOrEmpty(this.txtBizTalkAdminGroup.Text))
                {
                    errorProvider1.SetError(this.txtBizTalkAdminGroup, null);
                }

                // The result is false if any one check failed, even when later checks passed.
                return isValid;                
            }

            /// <summary>
            /// Fires the Save event
            /// </summary>
            public void Save()
            {
                // A failed check stops here with no database work. The event carries the panel
                // name so listeners can tell which page failed.
                if (!ValidateForm())
                {
                    OnValidationFailed(new ValidationEventArgs(Resources.ValidationErrorsOcurredMessage, this.Name));
                }
                else
                {
                    // Validation has passed, so the server, database name and the three distinct,
                    // non-empty group names are in place when the presenter runs.
                    presenter.CreateDatabase();
                }
            }

            public bool Configured
            {
                get
                {
                    try
                    {
                        // The && short-circuits. If Helper.ItineraryDatabaseName is null or empty,
                        // the presenter is never asked to connect. Otherwise the check uses the
                        // current server, credential and database name boxes.
                        return (!string.IsNullOrEmpty(Helper.ItineraryDatabaseName)
                            && presenter.VerifyDatabaseExist(Server, Username, UsernamePassword, DatabaseName));
                    }
                    catch (Exception ex)
                    {
                        // Any failure, such as an unreachable server, is reported through the
                        // execution-failed event and counts as not configured, so reading this
                        // property does not throw.
                        OnExecutionFailed(new MessageEventArgs(ex));
                        return false;
                    }
                }
            }

            public void Unconfigure()
            {
                presenter.DeleteDatabase();
            }

            /// <summary>
            /// Gets/Sets the panel state (enabled/disabled wizard page)
            /// </summary>
            public bool Enabled
            {
                get
                {
                    // The getter needs the checkbox to be both usable and ticked. EnableControls
                    // always leaves it usable, so after the setter runs this reads back the value
                    // just assigned.
                    return (chkEnabled.Enabled && chkEnabled.Checked);
                }
                set
                {
                    EnableControls(value);

                    // true maps to Status.Auto and false to Status.Manually. Enum.GetName turns
                    // that into the event text, for example "Auto".
                    Status status = (value)? Status.Auto:Status.Manually;

                    // The status event is raised on every assignment, even when the value is
                    // unchanged.
                    OnStatusChanged(new StatusEventArgs(Enum.GetName(typeof(Status), status), this.Name, status));
                }
            }

            /// <summary>
            /// Gets the name of the view
            /// </summary>
            public string ViewName
            {
                // The designer sets Name to PanelName, so this returns "ItineraryDatabase" unless
                // Name is changed later.
                get { return this.Name; }
            }

            /// <summary>
            /// Property to enable and disable the view
            /// </summary>
            public bool ViewEnabled { get { return base.Enabled; } set { base.Enabled = value; } }

            /// <summary>
            /// Sets the value for the status message
            /// </summary>
            public string StatusMessage
            {
                // Write-only. Nothing is stored; each assignment just raises an information event
                // with the text.
                set { OnInformationChanged(new MessageEventArgs(value)); }
            }

            /// <summary>
            /// Gets/Sets the value for the username
            /// </summary>
            public string Username
            {
                get
                {
                    return txtUsername.Text;
                }
                set
                {
                    txtUsername.Text = value;
                }
            }

            public string UsernamePassword
            {
                get
                {
                    return txtPassword.Text;
                }
                set
                {
                    txtPassword.Text = value;
                }
            }
            /// <summary>
            /// Gets/Sets the data source (SQL Server) 
            /// </summary>
            public string Server
            {
                get
                {
                    return txtDatabaseServerName.Text;
                }
                set
                {
                    txtDatabaseServerName.Text = value;
                }
            }

            public string DatabaseName
            {
                get
                {
                    return txtDatabaseName.Text;
                }
                set
                {
                    txtDatabaseName.Text = value;
                }
            }

            /// <summary>
            /// Sets the value for the error message
            /// </summary>
            public Exception ErrorMessage
            {
                // Write-only. Each exception assigned is passed straight on as an execution-failed
                // event.
                set { OnExecutionFailed(new MessageEventArgs(value)); }
            }

            public string BizTalkIsolatedHostGroup
            {
                get
                {
                    // The group boxes are read-only in the UI, so this setter and the picker
                    // buttons are the ways their text changes.
                    return txtBizTalkIsolatedHostGroup.Text;
                }
                set
                {
                    txtBizTalkIsolatedHostGroup.Text = value;
                }
            }

            public string BizTalkAppGroup
            {
                get
                {
                    return txtBizTalkAppGroupName.Text;
                }
                set
                {
                    txtBizTalkAppGroupName.Text = value;
                }
            }

            public string BizTalkAdminGroup
            {
                get
                {
                    return txtBizTalkAdminGroup.Text;
                }
                set
                {
                    txtBizTalkAdminGroup.Text = value;
                }
            }
        #endregion   
       
            #region Event handlers
                private void chkEnabled_CheckedChanged(object sender, EventArgs e)
                {
                    // When the user ticks or clears the enable box, the input panel follows its
                    // checked state.
                    pnlControls.Enabled = chkEnabled.Checked;
                }

                private void chkSqlAuthentication_CheckedChanged(object sender, EventArgs e)
                {
                    // The SQL login box is editable only while SQL authentication is ticked.
                    gbSqlAuth.Enabled = chkSqlAuthentication.Checked;
                }

                private void btnIsolatedGroup_Click(object sender, EventArgs e)
                {
                    // The user can't type into the read-only group boxes. Each picker button hands
                    // its own box to OpenAdPicker to fill it.
                    this.OpenAdPicker(this.txtBizTalkIsolatedHostGroup);
                }

                private void btnAppGroup_Click(object sender, EventArgs e)
                {
                    this.OpenAdPicker(this.txtBizTalkAppGroupName);
                }

                private void btnAdminGroup_Click(object sender, EventArgs e)
                {
                    this.OpenAdPicker(this.txtBizTalkAdminGroup);
                }
            #endregion
        #region IDatabaseView implementation

            public void Initialize()
            {
                // Start-up work is left to the presenter, which uses the view properties to fill
                // the form.
                this.presenter.Initialize();                
            }       

        #endregion     

    }
}
