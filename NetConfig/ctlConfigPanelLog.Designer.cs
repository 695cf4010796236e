namespace NetConfig
{
    partial class ctlConfigPanelLog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlInterval = new System.Windows.Forms.Panel();
            this.modIntervalSet = new NetConfig.ctlIntervalSetter();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlConfiguration = new System.Windows.Forms.Panel();
            this.optConfigSingle = new System.Windows.Forms.RadioButton();
            this.optConfigCircular = new System.Windows.Forms.RadioButton();
            this.pnlInterval.SuspendLayout();
            this.pnlConfiguration.SuspendLayout();
            this.SuspendLayout();
            // 
            // modEditKey
            // 
            this.modEditKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.modEditKey.Location = new System.Drawing.Point(253, 21);
            // 
            // pnlInterval
            // 
            this.pnlInterval.Controls.Add(this.modIntervalSet);
            this.pnlInterval.Controls.Add(this.label5);
            this.pnlInterval.Location = new System.Drawing.Point(96, 0);
            this.pnlInterval.Name = "pnlInterval";
            this.pnlInterval.Size = new System.Drawing.Size(151, 50);
            this.pnlInterval.TabIndex = 4;
            // 
            // modIntervalSet
            // 
            this.modIntervalSet.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modIntervalSet.Location = new System.Drawing.Point(3, 23);
            this.modIntervalSet.Minutes = new decimal(new int[] { 1, 0, 0, 0 });
            this.modIntervalSet.Name = "modIntervalSet";
            this.modIntervalSet.Size = new System.Drawing.Size(145, 23);
            this.modIntervalSet.TabIndex = 3;
            this.modIntervalSet.Value = 60;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 15);
            this.label5.TabIndex = 10;
            this.label5.Text = "Interval";
            // 
            // pnlConfiguration
            // 
            this.pnlConfiguration.Controls.Add(this.optConfigSingle);
            this.pnlConfiguration.Controls.Add(this.optConfigCircular);
            this.pnlConfiguration.Location = new System.Drawing.Point(3, 0);
            this.pnlConfiguration.Name = "pnlConfiguration";
            this.pnlConfiguration.Size = new System.Drawing.Size(92, 50);
            this.pnlConfiguration.TabIndex = 3;
            // 
            // optConfigSingle
            // 
            this.optConfigSingle.AutoSize = true;
            this.optConfigSingle.Location = new System.Drawing.Point(3, 27);
            this.optConfigSingle.Name = "optConfigSingle";
            this.optConfigSingle.Size = new System.Drawing.Size(84, 19);
            this.optConfigSingle.TabIndex = 1;
            this.optConfigSingle.TabStop = true;
            this.optConfigSingle.Text = "Single Shot";
            this.optConfigSingle.UseVisualStyleBackColor = true;
            // 
            // optConfigCircular
            // 
            this.optConfigCircular.AutoSize = true;
            this.optConfigCircular.Location = new System.Drawing.Point(3, 3);
            this.optConfigCircular.Name = "optConfigCircular";
            this.optConfigCircular.Size = new System.Drawing.Size(87, 19);
            this.optConfigCircular.TabIndex = 0;
            this.optConfigCircular.TabStop = true;
            this.optConfigCircular.Text = "Continuous";
            this.optConfigCircular.UseVisualStyleBackColor = true;
            // 
            // ctlConfigPanelLog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlInterval);
            this.Controls.Add(this.pnlConfiguration);
            this.Name = "ctlConfigPanelLog";
            this.Size = new System.Drawing.Size(318, 50);
            this.Controls.SetChildIndex(this.modEditKey, 0);
            this.Controls.SetChildIndex(this.pnlConfiguration, 0);
            this.Controls.SetChildIndex(this.pnlInterval, 0);
            this.pnlInterval.ResumeLayout(false);
            this.pnlInterval.PerformLayout();
            this.pnlConfiguration.ResumeLayout(false);
            this.pnlConfiguration.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlInterval;
        private ctlIntervalSetter modIntervalSet;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel pnlConfiguration;
        private System.Windows.Forms.RadioButton optConfigSingle;
        private System.Windows.Forms.RadioButton optConfigCircular;
    }
}
