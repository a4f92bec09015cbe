namespace EsbConfigurationTool.Panels
{
    partial class Configuration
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Configuration));
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.radBtnFile = new System.Windows.Forms.RadioButton();
            this.radBtnSso = new System.Windows.Forms.RadioButton();
            this.grpBoxSSO = new System.Windows.Forms.GroupBox();
            this.btnAppGroup = new System.Windows.Forms.Button();
            this.btnAdminGroup = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.txtUserGroupName = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtAdminGroupName = new System.Windows.Forms.TextBox();
            this.txtContactInfo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtApplicationName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnFileOpen = new System.Windows.Forms.Button();
            this.txtConfigurationFile = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSSOServer = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.grpBoxSSO.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // radBtnFile
            // 
            resources.ApplyResources(this.radBtnFile, "radBtnFile");
            this.radBtnFile.Name = "radBtnFile";
            this.radBtnFile.UseVisualStyleBackColor = true;
            // 
            // radBtnSso
            // 
            resources.ApplyResources(this.radBtnSso, "radBtnSso");
            this.radBtnSso.Checked = true;
            this.radBtnSso.Name = "radBtnSso";
            this.radBtnSso.TabStop = true;
            this.radBtnSso.UseVisualStyleBackColor = true;
            this.radBtnSso.CheckedChanged += new System.EventHandler(this.radBtnSso_CheckedChanged);
            // 
            // grpBoxSSO
            // 
            this.grpBoxSSO.Controls.Add(this.btnAppGroup);
            this.grpBoxSSO.Controls.Add(this.btnAdminGroup);
            this.grpBoxSSO.Controls.Add(this.label8);
            this.grpBoxSSO.Controls.Add(this.txtUserGroupName);
            this.grpBoxSSO.Controls.Add(this.label9);
            this.grpBoxSSO.Controls.Add(this.txtAdminGroupName);
            this.grpBoxSSO.Controls.Add(this.txtContactInfo);
            this.grpBoxSSO.Controls.Add(this.label4);
            this.grpBoxSSO.Controls.Add(this.txtApplicationName);
            this.grpBoxSSO.Controls.Add(this.label3);
            this.grpBoxSSO.Controls.Add(this.btnFileOpen);
            this.grpBoxSSO.Controls.Add(this.txtConfigurationFile);
            this.grpBoxSSO.Controls.Add(this.label2);
            this.grpBoxSSO.Controls.Add(this.txtSSOServer);
            this.grpBoxSSO.Controls.Add(this.label1);
            resources.ApplyResources(this.grpBoxSSO, "grpBoxSSO");
            this.grpBoxSSO.Name = "grpBoxSSO";
            this.grpBoxSSO.TabStop = false;
            // 
            // btnAppGroup
            // 
            resources.ApplyResources(this.btnAppGroup, "btnAppGroup");
            this.btnAppGroup.Name = "btnAppGroup";
            this.btnAppGroup.UseVisualStyleBackColor = true;
            this.btnAppGroup.Click += new System.EventHandler(this.OnBtnUserGroupClick);
            // 
            // btnAdminGroup
            // 
            resources.ApplyResources(this.btnAdminGroup, "btnAdminGroup");
            this.btnAdminGroup.Name = "btnAdminGroup";
            this.btnAdminGroup.UseVisualStyleBackColor = true;
            this.btnAdminGroup.Click += new System.EventHandler(this.OnBtnAdminGroupClick);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txtUserGroupName
            // 
            resources.ApplyResources(this.txtUserGroupName, "txtUserGroupName");
            this.txtUserGroupName.Name = "txtUserGroupName";
            this.txtUserGroupName.ReadOnly = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtAdminGroupName
            // 
            resources.ApplyResources(this.txtAdminGroupName, "txtAdminGroupName");
            this.txtAdminGroupName.Name = "txtAdminGroupName";
            this.txtAdminGroupName.ReadOnly = true;
            // 
            // txtContactInfo
            // 
            resources.ApplyResources(this.txtContactInfo, "txtContactInfo");
            this.txtContactInfo.Name = "txtContactInfo";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtApplicationName
            // 
            resources.ApplyResources(this.txtApplicationName, "txtApplicationName");
            this.txtApplicationName.Name = "txtApplicationName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnFileOpen
            // 
            resources.ApplyResources(this.btnFileOpen, "btnFileOpen");
            this.btnFileOpen.Name = "btnFileOpen";
            this.btnFileOpen.UseVisualStyleBackColor = true;
            this.btnFileOpen.Click += new System.EventHandler(this.btnFileOpen_Click);
            // 
            // txtConfigurationFile
            // 
            resources.ApplyResources(this.txtConfigurationFile, "txtConfigurationFile");
            this.txtConfigurationFile.Name = "txtConfigurationFile";
            this.txtConfigurationFile.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtSSOServer
            // 
            resources.ApplyResources(this.txtSSOServer, "txtSSOServer");
            this.txtSSOServer.Name = "txtSSOServer";
            this.txtSSOServer.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 3000;
            this.toolTip.InitialDelay = 0;
            this.toolTip.IsBalloon = true;
            this.toolTip.ReshowDelay = 100;
            // 
            // Configuration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBoxSSO);
            this.Controls.Add(this.radBtnSso);
            this.Controls.Add(this.radBtnFile);
            this.Name = PanelName;
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.grpBoxSSO.ResumeLayout(false);
            this.grpBoxSSO.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.RadioButton radBtnSso;
        private System.Windows.Forms.RadioButton radBtnFile;
        private System.Windows.Forms.GroupBox grpBoxSSO;
        private System.Windows.Forms.Button btnFileOpen;
        private System.Windows.Forms.TextBox txtConfigurationFile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSSOServer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox txtContactInfo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtApplicationName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnAppGroup;
        private System.Windows.Forms.Button btnAdminGroup;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtUserGroupName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAdminGroupName;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
