namespace NetConfig
{
	partial class frmAbout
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
			this.lblProgram = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblBrand = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblProgram
			// 
			this.lblProgram.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProgram.Location = new System.Drawing.Point(12, 9);
			this.lblProgram.Name = "lblProgram";
			this.lblProgram.Size = new System.Drawing.Size(236, 25);
			this.lblProgram.TabIndex = 0;
			this.lblProgram.Text = "NetConfig";
			this.lblProgram.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(12, 36);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(236, 20);
			this.lblVersion.TabIndex = 1;
			this.lblVersion.Text = "Version";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblVersion.DoubleClick += new System.EventHandler(this.lblVersion_DoubleClick);
			// 
			// lblBrand
			// 
			this.lblBrand.Location = new System.Drawing.Point(12, 58);
			this.lblBrand.Name = "lblBrand";
			this.lblBrand.Size = new System.Drawing.Size(236, 20);
			this.lblBrand.TabIndex = 2;
			this.lblBrand.Text = "Brand";
			this.lblBrand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(92, 88);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			// 
			// frmAbout
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.btnOk;
			this.ClientSize = new System.Drawing.Size(260, 123);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.lblBrand);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblProgram);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.ShowInTaskbar = false;
			this.Text = "About NetConfig";
			this.Load += new System.EventHandler(this.frmAbout_Load);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label lblProgram;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblBrand;
		private System.Windows.Forms.Button btnOk;
	}
}
