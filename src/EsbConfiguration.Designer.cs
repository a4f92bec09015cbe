namespace EsbConfigurationTool
{
    partial class EsbConfiguration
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EsbConfiguration));
            this.lvFeatures = new System.Windows.Forms.ListView();
            this.colFeature = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colConfigured = new System.Windows.Forms.ColumnHeader();
            this.pnlFeature = new System.Windows.Forms.Panel();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnUnconfigure = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvFeatures
            // 
            this.lvFeatures.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFeature,
            this.colStatus,
            this.colConfigured});
            this.lvFeatures.FullRowSelect = true;
            this.lvFeatures.HideSelection = false;
            this.lvFeatures.MultiSelect = false;
            resources.ApplyResources(this.lvFeatures, "lvFeatures");
            this.lvFeatures.Name = "lvFeatures";
            this.lvFeatures.UseCompatibleStateImageBehavior = false;
            this.lvFeatures.View = System.Windows.Forms.View.Details;
            this.lvFeatures.SelectedIndexChanged += new System.EventHandler(this.lvFeatures_SelectedIndexChanged);
            // 
            // colFeature
            // 
            resources.ApplyResources(this.colFeature, "colFeature");
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            // 
            // colConfigured
            // 
            resources.ApplyResources(this.colConfigured, "colConfigured");
            // 
            // pnlFeature
            // 
            resources.ApplyResources(this.pnlFeature, "pnlFeature");
            this.pnlFeature.Name = "pnlFeature";
            // 
            // txtLog
            // 
            resources.ApplyResources(this.txtLog, "txtLog");
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnUnconfigure
            // 
            resources.ApplyResources(this.btnUnconfigure, "btnUnconfigure");
            this.btnUnconfigure.Name = "btnUnconfigure";
            this.btnUnconfigure.UseVisualStyleBackColor = true;
            this.btnUnconfigure.Click += new System.EventHandler(this.btnUnconfigure_Click);
            // 
            // EsbConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnUnconfigure);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.pnlFeature);
            this.Controls.Add(this.lvFeatures);
            this.Name = "EsbConfiguration";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView lvFeatures;
        private System.Windows.Forms.ColumnHeader colFeature;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.ColumnHeader colConfigured;
        private System.Windows.Forms.Panel pnlFeature;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnUnconfigure;
    }
}
