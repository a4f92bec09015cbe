/*
 * A WinForms panel that gathers the settings for a database: server, database name, an optional
 * SQL login, two group names chosen through an AD picker, and whether to reuse an existing
 * database. It is the view for ExceptionManagementDBPresenter, which it builds with itself as the
 * view. The presenter reads and writes the form through the IDatabaseBaseView properties and
 * reports back through StatusMessage and ErrorMessage, which raise PanelBase events. Save
 * validates the form before asking the presenter to create the database, while Unconfigure asks it
 * to delete the database with no validation.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using EsbConfigurationTool.ApplicationEventArgs;
using EsbConfigurationTool.Model;
using EsbConfigurationTool.Presenter;
using EsbConfigurationTool.Properties;
using EsbConfigurationTool.View;

namespace EsbConfigurationTool.Panels
{
    public class ExceptionManagementDatabase : PanelBase, IDatabaseBaseView
    {
        /// <summary>
        /// InitializeComponent assigns this to Name, so ViewName and the source name in every
        /// raised event come from it.
        /// </summary>
        internal const string PanelName = "ExceptionManagementDatabase";

        #region Presenter

        /// <summary>
        /// Created in the constructor after InitializeComponent, so every view property the
        /// presenter touches is backed by an existing control.
        /// </summary>
        private ExceptionManagementDBPresenter presenter;

        #endregion

        #region Auto-generated code by visual designer on mode add-in

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkEnabled;
        protected System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Panel pnlControls;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtBizTalkAppGroupName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtBizTalkAdminGroup;
        private System.Windows.Forms.Label lblDatabaseServerName;
        private System.Windows.Forms.TextBox txtDatabaseServerName;
        private System.Windows.Forms.Label lblDatabaseName;
        private System.Windows.Forms.TextBox txtDatabaseName;
        private System.Windows.Forms.CheckBox chkSqlAuthentication;
        private System.Windows.Forms.GroupBox gbSqlAuth;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Button btnAppGroup;
        private System.Windows.Forms.Button btnAdminGroup;
        private System.Windows.Forms.CheckBox chkUseExistingDatabase;

        #endregion

        #region Constructor

        public ExceptionManagementDatabase()
        {
            InitializeComponent();
            presenter = new ExceptionManagementDBPresenter(this);            
        }

        #endregion

        #region IDatabaseBaseView Members

        public bool UseExistingDatabase { get { return chkUseExistingDatabase.Checked; } set { chkUseExistingDatabase.Checked = value; } }
        public bool UseSqlAuthentication { get { return chkSqlAuthentication.Checked; } set { chkSqlAuthentication.Checked = value; } }
        /// <summary>
        /// Builds a new table on each read, keyed by the two group names. Hashtable.Add throws
        /// ArgumentException on a duplicate key, so equal group texts make this getter throw.
        /// ValidateForm rejects equal names (ignoring case) before Save calls the presenter.
        /// </summary>
        public Hashtable Users {
            get {
                Hashtable users = new Hashtable();
                users.Add(BizTalkAdminGroup, "ESBPortalAdmin");
                users.Add(BizTalkAppGroup, "ESBPortal");
                return users;
            }
        }

        /// <summary>
        /// Returns null rather than an empty collection, so callers must check for null.
        /// </summary>
        public ReadOnlyCollection<string> Dependencies
        {
            get { return null; }
        }
        #endregion

        #region Events

        #region Validation
        /// <summary>
        /// Checks every field without stopping at the first failure, so all errors show at once.
        /// Each field's error icon is set or cleared, so icons left from an earlier Save go away
        /// once the field is fixed.
        /// </summary>
        private bool ValidateForm()
        {
            bool isValid = true;
            if (String.IsNullOrEmpty(txtDatabaseServerName.Text))
            {
                errorProvider1.SetError(txtDatabaseServerName, Resources.EmptyServerMessage);
                isValid = false;
            }
            else
            {
                errorProvider1.SetError(txtDatabaseServerName, null);
            }
            if (String.IsNullOrEmpty(txtDatabaseName.Text))
            {
                errorProvider1.SetError(txtDatabaseName, Resources.EmptyDatabaseNameMessage);
                isValid = false;
            }
            else
            {
                errorProvider1.SetError(txtDatabaseName, null);
            }
            if (String.IsNullOrEmpty(txtBizTalkAdminGroup.Text))
            {
                errorProvider1.SetError(txtBizTalkAdminGroup, Resources.EmptyBizTalkAdminGroupMessage);
                isValid = false;
            }
            else
            {
                errorProvider1.SetError(txtBizTalkAdminGroup, null);
            }
            if (String.IsNullOrEmpty(txtBizTalkAppGroupName.Text))
            {
                errorProvider1.SetError(txtBizTalkAppGroupName, Resources.EmptyBizTalkAppGroupMessage);
                isValid = false;
            }
            else
                errorProvider1.SetError(txtBizTalkAppGroupName, null);

            // This also matches two empty strings. For example, if both group boxes are empty, the
            // app group box's empty-field message is replaced by the duplicate message. The
            // else-if clears the icon only when the app group is non-empty, so an empty-field
            // error set above is kept.
            if (txtBizTalkAdminGroup.Text.Equals(txtBizTalkAppGroupName.Text, StringComparison.OrdinalIgnoreCase))
            {
                errorProvider1.SetError(txtBizTalkAppGroupName, Resources.DuplicatedGroupsMessage);
                isValid = false;
            }
            else if (!String.IsNullOrEmpty(txtBizTalkAppGroupName.Text))
            {
                errorProvider1.SetError(txtBizTalkAppGroupName, null);
            }
            return isValid;
        }     
        #endregion

        public void Save()
        {
            if (ValidateForm())
            {
                presenter.CreateDatabase();
            }
            else
                OnValidationFailed(new ValidationEventArgs(Resources.ValidationErrorsOcurredMessage, Name));
        }

        public void Unconfigure()
        {
            presenter.DeleteDatabase();
        }

        /// <summary>
        /// The checkbox itself stays clickable in both states, so the user can turn the panel back
        /// on. Setting Checked also fires chkEnabled_CheckedChanged, which sets the panel to the
        /// same value.
        /// </summary>
        private void EnableControls(bool status)
        {
            chkEnabled.Checked = status;
            chkEnabled.Enabled = true;
            pnlControls.Enabled = status;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gives false without a query when Helper.DatabaseName is empty. Otherwise the presenter
        /// checks using the values in the text boxes, not Helper.DatabaseName. An exception from
        /// the check is reported through ExecutionFailed and the result is false.
        /// </summary>
        public bool Configured
        {
            get
            {
                try
                {
                    return string.IsNullOrEmpty(Helper.DatabaseName) ? false :
                        presenter.VerifyDatabaseExist(Server, Username, UsernamePassword, DatabaseName);                    
                }
                catch (Exception ex)
                {
                    OnExecutionFailed(new MessageEventArgs(ex));
                    return false;
                }
            }
        }
        /// <summary>
        /// Counts as true only when the checkbox is both usable and checked. The setter also raises
        /// StatusChanged, with the Status enum name as the message text.
        /// </summary>
        public bool Enabled
        {
            get { return chkEnabled.Enabled && chkEnabled.Checked; }
            set
            {
                EnableControls(value);
                Status status = value ? Status.Enabled : Status.Disabled;
                OnStatusChanged(new StatusEventArgs(Enum.GetName(typeof(Status), status), Name, status));
            }
        }
        public string ViewName { get { return Name; } }
        /// <summary>
        /// This goes to the control's own Enabled, because Enabled in this class is redefined as
        /// the checkbox state.
        /// </summary>
        public bool ViewEnabled { get { return base.Enabled; } set { base.Enabled = value; } }
        /// <summary>
        /// Write-only: each assignment raises InformationChanged and stores nothing.
        /// </summary>
        public string StatusMessage { set { OnInformationChanged(new MessageEventArgs(value)); } }
        public string Username { get { return txtUsername.Text; } set { txtUsername.Text = value; } }
        public string UsernamePassword { get { return txtPassword.Text; } set { txtPassword.Text = value; } }
        public string Server { get { return txtDatabaseServerName.Text; } set { txtDatabaseServerName.Text = value; } }
        /// <summary>
        /// Write-only: each assignment raises ExecutionFailed with the given exception.
        /// </summary>
        public System.Exception ErrorMessage { set { OnExecutionFailed(new MessageEventArgs(value)); } }
        public string DatabaseName { get { return txtDatabaseName.Text; } set { txtDatabaseName.Text = value; } }
        public string BizTalkAdminGroup { get { return txtBizTalkAdminGroup.Text; } set { txtBizTalkAdminGroup.Text = value; } }
        public string BizTalkAppGroup { get { return txtBizTalkAppGroupName.Text; } set { txtBizTalkAppGroupName.Text = value; } }
        #endregion

        #region Nonevents
        private void chkEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            pnlControls.Enabled = chkEnabled.Checked;
        }
        #endregion

        #region Auto-generated code by visual designer on mode add-in

        /// <summary>
        /// The login group follows the checkbox only when its state changes, and no initial state
        /// is set here.
        /// </summary>
        private void chkSqlAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            gbSqlAuth.Enabled = chkSqlAuthentication.Checked;
        }

        /// <summary>
        /// Both group text boxes are ReadOnly, so these buttons are the only way in this UI to fill
        /// them.
        /// </summary>
        private void btnAdminGroup_Click(object sender, EventArgs e)
        {
            OpenAdPicker(txtBizTalkAdminGroup);
        }

        private void btnAppGroup_Click(object sender, EventArgs e)
        {
            OpenAdPicker(txtBizTalkAppGroupName);
        }

        public void Initialize()
        {
            presenter.Initialize();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text, layout and positions of each control come from the resource file. Event
        /// handlers are wired here, and the panel's Name is set from PanelName.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionManagementDatabase));
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtDatabaseServerName = new System.Windows.Forms.TextBox();
            this.txtDatabaseName = new System.Windows.Forms.TextBox();
            this.txtBizTalkAdminGroup = new System.Windows.Forms.TextBox();
            this.txtBizTalkAppGroupName = new System.Windows.Forms.TextBox();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.chkUseExistingDatabase = new System.Windows.Forms.CheckBox();
            this.btnAppGroup = new System.Windows.Forms.Button();
            this.btnAdminGroup = new System.Windows.Forms.Button();
            this.chkSqlAuthentication = new System.Windows.Forms.CheckBox();
            this.gbSqlAuth = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblDatabaseServerName = new System.Windows.Forms.Label();
            this.lblDatabaseName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.pnlControls.SuspendLayout();
            this.gbSqlAuth.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkEnabled
            // 
            resources.ApplyResources(this.chkEnabled, "chkEnabled");
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.UseVisualStyleBackColor = true;
            this.chkEnabled.CheckedChanged += new System.EventHandler(this.chkEnabled_CheckedChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // txtUsername
            // 
            resources.ApplyResources(this.txtUsername, "txtUsername");
            this.txtUsername.Name = "txtUsername";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtDatabaseServerName
            // 
            resources.ApplyResources(this.txtDatabaseServerName, "txtDatabaseServerName");
            this.txtDatabaseServerName.Name = "txtDatabaseServerName";
            // 
            // txtDatabaseName
            // 
            resources.ApplyResources(this.txtDatabaseName, "txtDatabaseName");
            this.txtDatabaseName.Name = "txtDatabaseName";
            // 
            // txtBizTalkAdminGroup
            // 
            resources.ApplyResources(this.txtBizTalkAdminGroup, "txtBizTalkAdminGroup");
            this.txtBizTalkAdminGroup.Name = "txtBizTalkAdminGroup";
            this.txtBizTalkAdminGroup.ReadOnly = true;
            // 
            // txtBizTalkAppGroupName
            // 
            resources.ApplyResources(this.txtBizTalkAppGroupName, "txtBizTalkAppGroupName");
            this.txtBizTalkAppGroupName.Name = "txtBizTalkAppGroupName";
            this.txtBizTalkAppGroupName.ReadOnly = true;
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.chkUseExistingDatabase);
            this.pnlControls.Controls.Add(this.btnAppGroup);
            this.pnlControls.Controls.Add(this.btnAdminGroup);
            this.pnlControls.Controls.Add(this.chkSqlAuthentication);
            this.pnlControls.Controls.Add(this.gbSqlAuth);
            this.pnlControls.Controls.Add(this.label8);
            this.pnlControls.Controls.Add(this.txtBizTalkAppGroupName);
            this.pnlControls.Controls.Add(this.label9);
            this.pnlControls.Controls.Add(this.txtBizTalkAdminGroup);
            this.pnlControls.Controls.Add(this.lblDatabaseServerName);
            this.pnlControls.Controls.Add(this.txtDatabaseServerName);
            this.pnlControls.Controls.Add(this.lblDatabaseName);
            this.pnlControls.Controls.Add(this.txtDatabaseName);
            resources.ApplyResources(this.pnlControls, "pnlControls");
            this.pnlControls.Name = "pnlControls";
            // 
            // chkUseExistingDatabase
            // 
            resources.ApplyResources(this.chkUseExistingDatabase, "chkUseExistingDatabase");
            this.chkUseExistingDatabase.Name = "chkUseExistingDatabase";
            this.chkUseExistingDatabase.UseVisualStyleBackColor = true;
            // 
            // btnAppGroup
            // 
            resources.ApplyResources(this.btnAppGroup, "btnAppGroup");
            this.btnAppGroup.Name = "btnAppGroup";
            this.btnAppGroup.UseVisualStyleBackColor = true;
            this.btnAppGroup.Click += new System.EventHandler(this.btnAppGroup_Click);
            // 
            // btnAdminGroup
            // 
            resources.ApplyResources(this.btnAdminGroup, "btnAdminGroup");
            this.btnAdminGroup.Name = "btnAdminGroup";
            this.btnAdminGroup.UseVisualStyleBackColor = true;
            this.btnAdminGroup.Click += new System.EventHandler(this.btnAdminGroup_Click);
            // 
            // chkSqlAuthentication
            // 
            resources.ApplyResources(this.chkSqlAuthentication, "chkSqlAuthentication");
            this.chkSqlAuthentication.Name = "chkSqlAuthentication";
            this.chkSqlAuthentication.UseVisualStyleBackColor = true;
            this.chkSqlAuthentication.CheckedChanged += new System.EventHandler(this.chkSqlAuthentication_CheckedChanged);
            // 
            // gbSqlAuth
            // 
            this.gbSqlAuth.Controls.Add(this.label1);
            this.gbSqlAuth.Controls.Add(this.txtPassword);
            this.gbSqlAuth.Controls.Add(this.lblUsername);
            this.gbSqlAuth.Controls.Add(this.txtUsername);
            resources.ApplyResources(this.gbSqlAuth, "gbSqlAuth");
            this.gbSqlAuth.Name = "gbSqlAuth";
            this.gbSqlAuth.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblUsername
            // 
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.Name = "lblUsername";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // lblDatabaseServerName
            // 
            resources.ApplyResources(this.lblDatabaseServerName, "lblDatabaseServerName");
            this.lblDatabaseServerName.Name = "lblDatabaseServerName";
            // 
            // lblDatabaseName
            // 
            resources.ApplyResources(this.lblDatabaseName, "lblDatabaseName");
            this.lblDatabaseName.Name = "lblDatabaseName";
            // 
            // ExceptionManagementDatabase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlControls);
            this.Controls.Add(this.chkEnabled);
            this.Name = ExceptionManagementDatabase.PanelName;
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            this.gbSqlAuth.ResumeLayout(false);
            this.gbSqlAuth.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
