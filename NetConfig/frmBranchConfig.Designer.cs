namespace NetConfig
{
	partial class frmBranchConfig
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

		private void InitializeComponent()
		{
			this.lblWarning = new System.Windows.Forms.Label();
			this.modBranchConfig = new NetConfig.ctlBranchConfiguration();
			this.SuspendLayout();
			// 
			// lblWarning
			// 
			this.lblWarning.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblWarning.ForeColor = System.Drawing.Color.DarkRed;
			this.lblWarning.Location = new System.Drawing.Point(0, 145);
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.Size = new System.Drawing.Size(440, 39);
			this.lblWarning.TabIndex = 1;
			this.lblWarning.Text = "WARNING: Selecting a different Configuration will erase all previously defined circuits.";
			this.lblWarning.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// modBranchConfig
			// 
			this.modBranchConfig.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.modBranchConfig.Location = new System.Drawing.Point(9, 6);
			this.modBranchConfig.Name = "modBranchConfig";
			this.modBranchConfig.Size = new System.Drawing.Size(106, 136);
			this.modBranchConfig.TabIndex = 0;
			// 
			// frmBranchConfig
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(440, 184);
			this.Controls.Add(this.lblWarning);
			this.Controls.Add(this.modBranchConfig);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBranchConfig";
			this.Text = "Select a Branch Configuration";
			this.Load += new System.EventHandler(this.frmBranchConfig_Load);
			this.ResumeLayout(false);
		}

		private NetConfig.ctlBranchConfiguration modBranchConfig;
		private System.Windows.Forms.Label lblWarning;
	}
}
