namespace NetConfig
{
    partial class ctlMeterMCMBoard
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
            this.grpBranchConfig = new System.Windows.Forms.GroupBox();
            this.lblBranchConfig = new System.Windows.Forms.Label();
            this.btnBranchConfig = new System.Windows.Forms.Button();
            this.grpCircuits = new System.Windows.Forms.GroupBox();
            this.lstCircuits = new System.Windows.Forms.ListBox();
            this.btnCircuitPanel = new System.Windows.Forms.Button();
            this.grpBranchConfig.SuspendLayout();
            this.grpCircuits.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBranchConfig
            // 
            this.grpBranchConfig.Controls.Add(this.lblBranchConfig);
            this.grpBranchConfig.Controls.Add(this.btnBranchConfig);
            this.grpBranchConfig.Location = new System.Drawing.Point(3, 3);
            this.grpBranchConfig.Name = "grpBranchConfig";
            this.grpBranchConfig.Size = new System.Drawing.Size(250, 60);
            this.grpBranchConfig.TabIndex = 0;
            this.grpBranchConfig.TabStop = false;
            this.grpBranchConfig.Text = "Branch Configuration";
            // 
            // lblBranchConfig
            // 
            this.lblBranchConfig.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBranchConfig.Location = new System.Drawing.Point(6, 24);
            this.lblBranchConfig.Name = "lblBranchConfig";
            this.lblBranchConfig.Size = new System.Drawing.Size(150, 23);
            this.lblBranchConfig.TabIndex = 1;
            this.lblBranchConfig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnBranchConfig
            // 
            this.btnBranchConfig.Enabled = false;
            this.btnBranchConfig.Location = new System.Drawing.Point(165, 22);
            this.btnBranchConfig.Name = "btnBranchConfig";
            this.btnBranchConfig.Size = new System.Drawing.Size(75, 27);
            this.btnBranchConfig.TabIndex = 0;
            this.btnBranchConfig.Text = "Change...";
            this.btnBranchConfig.UseVisualStyleBackColor = true;
            this.btnBranchConfig.Click += new System.EventHandler(this.btnBranchConfig_Click);
            // 
            // grpCircuits
            // 
            this.grpCircuits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grpCircuits.Controls.Add(this.lstCircuits);
            this.grpCircuits.Controls.Add(this.btnCircuitPanel);
            this.grpCircuits.Location = new System.Drawing.Point(3, 69);
            this.grpCircuits.Name = "grpCircuits";
            this.grpCircuits.Size = new System.Drawing.Size(250, 306);
            this.grpCircuits.TabIndex = 1;
            this.grpCircuits.TabStop = false;
            this.grpCircuits.Text = "Circuits";
            // 
            // lstCircuits
            // 
            this.lstCircuits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstCircuits.FormattingEnabled = true;
            this.lstCircuits.IntegralHeight = false;
            this.lstCircuits.ItemHeight = 15;
            this.lstCircuits.Location = new System.Drawing.Point(6, 22);
            this.lstCircuits.Name = "lstCircuits";
            this.lstCircuits.Size = new System.Drawing.Size(238, 245);
            this.lstCircuits.TabIndex = 1;
            // 
            // btnCircuitPanel
            // 
            this.btnCircuitPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCircuitPanel.Enabled = false;
            this.btnCircuitPanel.Location = new System.Drawing.Point(6, 273);
            this.btnCircuitPanel.Name = "btnCircuitPanel";
            this.btnCircuitPanel.Size = new System.Drawing.Size(110, 27);
            this.btnCircuitPanel.TabIndex = 0;
            this.btnCircuitPanel.Text = "Define Circuits...";
            this.btnCircuitPanel.UseVisualStyleBackColor = true;
            this.btnCircuitPanel.Click += new System.EventHandler(this.btnCircuitPanel_Click);
            // 
            // ctlMeterMCMBoard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.grpCircuits);
            this.Controls.Add(this.grpBranchConfig);
            this.Name = "ctlMeterMCMBoard";
            this.Size = new System.Drawing.Size(589, 378);
            this.grpBranchConfig.ResumeLayout(false);
            this.grpCircuits.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpBranchConfig;
        private System.Windows.Forms.Label lblBranchConfig;
        private System.Windows.Forms.Button btnBranchConfig;
        private System.Windows.Forms.GroupBox grpCircuits;
        private System.Windows.Forms.ListBox lstCircuits;
        private System.Windows.Forms.Button btnCircuitPanel;
    }
}
