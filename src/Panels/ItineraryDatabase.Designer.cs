using System.Windows.Forms;
namespace EsbConfigurationTool.Panels
{
    partial class ItineraryDatabase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItineraryDatabase));
            this.chkEnabled = new CheckBox();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtDatabaseServerName = new System.Windows.Forms.TextBox();
            this.txtDatabaseName = new System.Windows.Forms.TextBox();
            this.txtBizTalkAdminGroup = new System.Windows.Forms.TextBox();
            this.txtBizTalkAppGroupName = new System.Windows.Forms.TextBox();
            this.txtBizTalkIsolatedHostGroup = new System.Windows.Forms.TextBox();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.chkUseExistingDatabase = new System.Windows.Forms.CheckBox();
            this.btnAdminGroup = new System.Windows.Forms.Button();
            this.btnAppGroup = new System.Windows.Forms.Button();
            this.btnIsolatedGroup = new System.Windows.Forms.Button();
            this.chkSqlAuthentication = new System.Windows.Forms.CheckBox();
            this.gbSqlAuth = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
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
            // txtBizTalkIsolatedHostGroup
            // 
                  resources.ApplyResources(this.txtBizTalkIsolatedHostGroup, "txtBizTalkIsolatedHostGroup");
            this.txtBizTalkIsolatedHostGroup.Name = "txtBizTalkIsolatedHostGroup";
            this.txtBizTalkIsolatedHostGroup.ReadOnly = true;
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.chkUseExistingDatabase);
            this.pnlControls.Controls.Add(this.btnAdminGroup);
            this.pnlControls.Controls.Add(this.btnAppGroup);
            this.pnlControls.Controls.Add(this.btnIsolatedGroup);
            this.pnlControls.Controls.Add(this.chkSqlAuthentication);
            this.pnlControls.Controls.Add(this.gbSqlAuth);
            this.pnlControls.Controls.Add(this.label2);
            this.pnlControls.Controls.Add(this.txtBizTalkAdminGroup);
            this.pnlControls.Controls.Add(this.label8);
            this.pnlControls.Controls.Add(this.txtBizTalkAppGroupName);
            this.pnlControls.Controls.Add(this.label9);
            this.pnlControls.Controls.Add(this.txtBizTalkIsolatedHostGroup);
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
            // btnAdminGroup
            // 
                  resources.ApplyResources(this.btnAdminGroup, "btnAdminGroup");
            this.btnAdminGroup.Name = "btnAdminGroup";
            this.btnAdminGroup.UseVisualStyleBackColor = true;
            this.btnAdminGroup.Click += new System.EventHandler(this.btnAdminGroup_Click);
            // 
            // btnAppGroup
            // 
                  resources.ApplyResources(this.btnAppGroup, "btnAppGroup");
            this.btnAppGroup.Name = "btnAppGroup";
            this.btnAppGroup.UseVisualStyleBackColor = true;
            this.btnAppGroup.Click += new System.EventHandler(this.btnAppGroup_Click);
            // 
            // btnIsolatedGroup
            // 
                  resources.ApplyResources(this.btnIsolatedGroup, "btnIsolatedGroup");
            this.btnIsolatedGroup.Name = "btnIsolatedGroup";
            this.btnIsolatedGroup.UseVisualStyleBackColor = true;
            this.btnIsolatedGroup.Click += new System.EventHandler(this.btnIsolatedGroup_Click);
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
            // label2
            // 
                  resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            // ItineraryDatabase
            // 
                  resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlControls);
            this.Controls.Add(this.chkEnabled);
            this.Name = ItineraryDatabase.PanelName;
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            this.gbSqlAuth.ResumeLayout(false);
            this.gbSqlAuth.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private CheckBox chkEnabled;
        protected ErrorProvider errorProvider1;
        private Panel pnlControls;
        private Label label2;
        private TextBox txtBizTalkAdminGroup;
        private Label label8;
        private TextBox txtBizTalkAppGroupName;
        private Label label9;
        private TextBox txtBizTalkIsolatedHostGroup;
        private Label lblDatabaseServerName;
        private TextBox txtDatabaseServerName;
        private Label lblDatabaseName;
        private TextBox txtDatabaseName;
        private GroupBox gbSqlAuth;
        private Label label1;
        private TextBox txtPassword;
        private Label lblUsername;
        private TextBox txtUsername;
        private CheckBox chkSqlAuthentication;
        private Button btnAdminGroup;
        private Button btnAppGroup;
        private Button btnIsolatedGroup;
        private CheckBox chkUseExistingDatabase;

    }
}
