namespace NetConfig
{
	partial class ctlMeterOverview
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
			this.label8 = new System.Windows.Forms.Label();
			this.updCircuitAddress = new System.Windows.Forms.NumericUpDown();
			this.cboDisplayUnits = new System.Windows.Forms.ComboBox();
			this.label23 = new System.Windows.Forms.Label();
			this.pnlClock = new System.Windows.Forms.Panel();
			this.lblClock = new System.Windows.Forms.Label();
			this.btnClockSet = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlMCMPanel = new System.Windows.Forms.Panel();
			this.pnlCircuitAddress = new System.Windows.Forms.Panel();
			this.chkAddressPerCircuit = new System.Windows.Forms.CheckBox();
			this.chkDisable2ndPanel = new System.Windows.Forms.CheckBox();
			this.btnResetDevice = new System.Windows.Forms.Button();
			this.lblStartupCount = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.txtDeviceLocation = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.lblDeviceVersion = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblDeviceSerial = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lblDeviceModel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblDeviceAddr = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.updCircuitAddress)).BeginInit();
			this.pnlClock.SuspendLayout();
			this.pnlMCMPanel.SuspendLayout();
			this.pnlCircuitAddress.SuspendLayout();
			this.SuspendLayout();
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(135, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(55, 37);
			this.label8.TabIndex = 82;
			this.label8.Text = "Circuit 1 Address";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// updCircuitAddress
			// 
			this.updCircuitAddress.Location = new System.Drawing.Point(90, 7);
			this.updCircuitAddress.Maximum = new decimal(new int[] {
			247,
			0,
			0,
			0});
			this.updCircuitAddress.Minimum = new decimal(new int[] {
			3,
			0,
			0,
			0});
			this.updCircuitAddress.Name = "updCircuitAddress";
			this.updCircuitAddress.Size = new System.Drawing.Size(44, 23);
			this.updCircuitAddress.TabIndex = 2;
			this.updCircuitAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updCircuitAddress.Value = new decimal(new int[] {
			245,
			0,
			0,
			0});
			this.updCircuitAddress.ValueChanged += new System.EventHandler(this.updCircuitAddress_ValueChanged);
			// 
			// cboDisplayUnits
			// 
			this.cboDisplayUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cboDisplayUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDisplayUnits.FormattingEnabled = true;
			this.cboDisplayUnits.Location = new System.Drawing.Point(337, 180);
			this.cboDisplayUnits.Name = "cboDisplayUnits";
			this.cboDisplayUnits.Size = new System.Drawing.Size(72, 23);
			this.cboDisplayUnits.TabIndex = 3;
			this.cboDisplayUnits.SelectedIndexChanged += new System.EventHandler(this.cboDisplayUnits_SelectedIndexChanged);
			// 
			// label23
			// 
			this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(285, 185);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(45, 15);
			this.label23.TabIndex = 80;
			this.label23.Text = "Display";
			// 
			// pnlClock
			// 
			this.pnlClock.Controls.Add(this.lblClock);
			this.pnlClock.Controls.Add(this.btnClockSet);
			this.pnlClock.Location = new System.Drawing.Point(72, 170);
			this.pnlClock.Name = "pnlClock";
			this.pnlClock.Size = new System.Drawing.Size(175, 42);
			this.pnlClock.TabIndex = 2;
			// 
			// lblClock
			// 
			this.lblClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblClock.Location = new System.Drawing.Point(0, 0);
			this.lblClock.Name = "lblClock";
			this.lblClock.Size = new System.Drawing.Size(92, 41);
			this.lblClock.TabIndex = 77;
			this.lblClock.Tag = "7";
			this.lblClock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnClockSet
			// 
			this.btnClockSet.Location = new System.Drawing.Point(99, 8);
			this.btnClockSet.Name = "btnClockSet";
			this.btnClockSet.Size = new System.Drawing.Size(68, 27);
			this.btnClockSet.TabIndex = 0;
			this.btnClockSet.Text = "Set...";
			this.btnClockSet.UseVisualStyleBackColor = true;
			this.btnClockSet.Click += new System.EventHandler(this.btnClockSet_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(5, 183);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 15);
			this.label2.TabIndex = 75;
			this.label2.Text = "Clock:";
			// 
			// pnlMCMPanel
			// 
			this.pnlMCMPanel.Controls.Add(this.pnlCircuitAddress);
			this.pnlMCMPanel.Controls.Add(this.chkDisable2ndPanel);
			this.pnlMCMPanel.Location = new System.Drawing.Point(126, 7);
			this.pnlMCMPanel.Name = "pnlMCMPanel";
			this.pnlMCMPanel.Size = new System.Drawing.Size(280, 37);
			this.pnlMCMPanel.TabIndex = 0;
			// 
			// pnlCircuitAddress
			// 
			this.pnlCircuitAddress.Controls.Add(this.label8);
			this.pnlCircuitAddress.Controls.Add(this.chkAddressPerCircuit);
			this.pnlCircuitAddress.Controls.Add(this.updCircuitAddress);
			this.pnlCircuitAddress.Location = new System.Drawing.Point(85, 0);
			this.pnlCircuitAddress.Name = "pnlCircuitAddress";
			this.pnlCircuitAddress.Size = new System.Drawing.Size(195, 37);
			this.pnlCircuitAddress.TabIndex = 2;
			// 
			// chkAddressPerCircuit
			// 
			this.chkAddressPerCircuit.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkAddressPerCircuit.Location = new System.Drawing.Point(0, 0);
			this.chkAddressPerCircuit.Name = "chkAddressPerCircuit";
			this.chkAddressPerCircuit.Size = new System.Drawing.Size(83, 37);
			this.chkAddressPerCircuit.TabIndex = 1;
			this.chkAddressPerCircuit.Text = "Address per Circuit";
			this.chkAddressPerCircuit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkAddressPerCircuit.UseVisualStyleBackColor = true;
			this.chkAddressPerCircuit.CheckedChanged += new System.EventHandler(this.chkAddressPerCircuit_CheckedChanged);
			// 
			// chkDisable2ndPanel
			// 
			this.chkDisable2ndPanel.Location = new System.Drawing.Point(0, 0);
			this.chkDisable2ndPanel.Name = "chkDisable2ndPanel";
			this.chkDisable2ndPanel.Size = new System.Drawing.Size(89, 37);
			this.chkDisable2ndPanel.TabIndex = 0;
			this.chkDisable2ndPanel.Text = "Disable 2nd Panel";
			this.chkDisable2ndPanel.UseVisualStyleBackColor = true;
			this.chkDisable2ndPanel.CheckedChanged += new System.EventHandler(this.chkDisable2ndPanel_CheckedChanged);
			// 
			// btnResetDevice
			// 
			this.btnResetDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnResetDevice.Location = new System.Drawing.Point(313, 218);
			this.btnResetDevice.Name = "btnResetDevice";
			this.btnResetDevice.Size = new System.Drawing.Size(97, 40);
			this.btnResetDevice.TabIndex = 4;
			this.btnResetDevice.Text = "Restart Device";
			this.btnResetDevice.UseVisualStyleBackColor = true;
			this.btnResetDevice.Click += new System.EventHandler(this.btnResetDevice_Click);
			// 
			// lblStartupCount
			// 
			this.lblStartupCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblStartupCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblStartupCount.Location = new System.Drawing.Point(68, 224);
			this.lblStartupCount.Name = "lblStartupCount";
			this.lblStartupCount.Size = new System.Drawing.Size(92, 23);
			this.lblStartupCount.TabIndex = 74;
			this.lblStartupCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label31
			// 
			this.label31.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label31.Location = new System.Drawing.Point(5, 219);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(56, 32);
			this.label31.TabIndex = 73;
			this.label31.Text = "Startup Counter";
			this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtDeviceLocation
			// 
			this.txtDeviceLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtDeviceLocation.Location = new System.Drawing.Point(72, 138);
			this.txtDeviceLocation.Name = "txtDeviceLocation";
			this.txtDeviceLocation.Size = new System.Drawing.Size(337, 23);
			this.txtDeviceLocation.TabIndex = 1;
			this.txtDeviceLocation.TextChanged += new System.EventHandler(this.txtDeviceLocation_TextChanged);
			this.txtDeviceLocation.Leave += new System.EventHandler(this.txtDeviceLocation_Leave);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(5, 142);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(56, 15);
			this.label7.TabIndex = 8;
			this.label7.Text = "Location:";
			// 
			// lblDeviceVersion
			// 
			this.lblDeviceVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblDeviceVersion.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblDeviceVersion.Location = new System.Drawing.Point(72, 102);
			this.lblDeviceVersion.Name = "lblDeviceVersion";
			this.lblDeviceVersion.Size = new System.Drawing.Size(337, 27);
			this.lblDeviceVersion.TabIndex = 7;
			this.lblDeviceVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(5, 107);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(49, 15);
			this.label4.TabIndex = 6;
			this.label4.Text = "Version:";
			// 
			// lblDeviceSerial
			// 
			this.lblDeviceSerial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblDeviceSerial.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblDeviceSerial.Location = new System.Drawing.Point(72, 74);
			this.lblDeviceSerial.Name = "lblDeviceSerial";
			this.lblDeviceSerial.Size = new System.Drawing.Size(337, 27);
			this.lblDeviceSerial.TabIndex = 5;
			this.lblDeviceSerial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(5, 80);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(60, 15);
			this.label5.TabIndex = 4;
			this.label5.Text = "Serial No.:";
			// 
			// lblDeviceModel
			// 
			this.lblDeviceModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblDeviceModel.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblDeviceModel.Location = new System.Drawing.Point(72, 46);
			this.lblDeviceModel.Name = "lblDeviceModel";
			this.lblDeviceModel.Size = new System.Drawing.Size(337, 27);
			this.lblDeviceModel.TabIndex = 3;
			this.lblDeviceModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(5, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(44, 15);
			this.label3.TabIndex = 2;
			this.label3.Text = "Model:";
			// 
			// lblDeviceAddr
			// 
			this.lblDeviceAddr.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblDeviceAddr.Location = new System.Drawing.Point(72, 12);
			this.lblDeviceAddr.Name = "lblDeviceAddr";
			this.lblDeviceAddr.Size = new System.Drawing.Size(43, 27);
			this.lblDeviceAddr.TabIndex = 1;
			this.lblDeviceAddr.Text = "247 - 2";
			this.lblDeviceAddr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(5, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 15);
			this.label1.TabIndex = 0;
			this.label1.Text = "Address:";
			// 
			// ctlMeterOverview
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.cboDisplayUnits);
			this.Controls.Add(this.label23);
			this.Controls.Add(this.pnlClock);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.pnlMCMPanel);
			this.Controls.Add(this.btnResetDevice);
			this.Controls.Add(this.lblStartupCount);
			this.Controls.Add(this.label31);
			this.Controls.Add(this.txtDeviceLocation);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.lblDeviceVersion);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblDeviceSerial);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lblDeviceModel);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lblDeviceAddr);
			this.Controls.Add(this.label1);
			this.Name = "ctlMeterOverview";
			this.Size = new System.Drawing.Size(413, 261);
			((System.ComponentModel.ISupportInitialize)(this.updCircuitAddress)).EndInit();
			this.pnlClock.ResumeLayout(false);
			this.pnlMCMPanel.ResumeLayout(false);
			this.pnlCircuitAddress.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblDeviceAddr;
		private System.Windows.Forms.Label lblDeviceModel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblDeviceSerial;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblDeviceVersion;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtDeviceLocation;
		private System.Windows.Forms.Label lblStartupCount;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Button btnResetDevice;
		private System.Windows.Forms.CheckBox chkDisable2ndPanel;
		private System.Windows.Forms.Panel pnlMCMPanel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblClock;
		private System.Windows.Forms.Button btnClockSet;
		private System.Windows.Forms.Panel pnlClock;
		private System.Windows.Forms.ComboBox cboDisplayUnits;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.CheckBox chkAddressPerCircuit;
		private System.Windows.Forms.NumericUpDown updCircuitAddress;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel pnlCircuitAddress;
	}
}
