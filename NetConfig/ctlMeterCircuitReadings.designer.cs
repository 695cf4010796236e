namespace NetConfig {
	using System;
	using System.Windows.Forms;
	using Instrument;

	public partial class ctlMeterCircuitReadings {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.pnlTimeStamp = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.lblTimeStamp = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cboReference = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cboParameters = new System.Windows.Forms.ComboBox();
			this.pnlFooter = new System.Windows.Forms.Panel();
			this.btnResetCircuit = new System.Windows.Forms.Button();
			this.btnResetBranch = new System.Windows.Forms.Button();
			this.btnResetAll = new System.Windows.Forms.Button();
			this.lblResetParameter = new System.Windows.Forms.Label();
			this.modCircuitPanel = new NetConfig.ctlCircuitPanel();
			this.pnlTimeStamp.SuspendLayout();
			this.pnlFooter.SuspendLayout();
			this.SuspendLayout();
			//
			// label1
			//
			this.label1.Location = new System.Drawing.Point(51, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(43, 15);
			this.label1.TabIndex = 150;
			this.label1.Text = "Reset";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// pnlTimeStamp
			//
			this.pnlTimeStamp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlTimeStamp.Controls.Add(this.label5);
			this.pnlTimeStamp.Controls.Add(this.lblTimeStamp);
			this.pnlTimeStamp.Location = new System.Drawing.Point(409, 8);
			this.pnlTimeStamp.Name = "pnlTimeStamp";
			this.pnlTimeStamp.Size = new System.Drawing.Size(121, 36);
			this.pnlTimeStamp.TabIndex = 149;
			//
			// label5
			//
			this.label5.Location = new System.Drawing.Point(3, 2);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(42, 32);
			this.label5.TabIndex = 79;
			this.label5.Text = "Time- stamp";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// lblTimeStamp
			//
			this.lblTimeStamp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTimeStamp.Location = new System.Drawing.Point(47, 0);
			this.lblTimeStamp.Name = "lblTimeStamp";
			this.lblTimeStamp.Size = new System.Drawing.Size(74, 36);
			this.lblTimeStamp.TabIndex = 80;
			this.lblTimeStamp.Text = "30 Apr 2013 23:55:02";
			this.lblTimeStamp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// label3
			//
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(151, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(101, 15);
			this.label3.TabIndex = 148;
			this.label3.Text = "Reference/Alarms";
			//
			// cboReference
			//
			this.cboReference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboReference.FormattingEnabled = true;
			this.cboReference.Location = new System.Drawing.Point(154, 20);
			this.cboReference.Name = "cboReference";
			this.cboReference.Size = new System.Drawing.Size(125, 23);
			this.cboReference.TabIndex = 1;
			this.cboReference.SelectedIndexChanged += new System.EventHandler(this.cboReference_SelectedIndexChanged);
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 4);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(61, 15);
			this.label2.TabIndex = 146;
			this.label2.Text = "Parameter";
			//
			// cboParameters
			//
			this.cboParameters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboParameters.FormattingEnabled = true;
			this.cboParameters.Location = new System.Drawing.Point(3, 20);
			this.cboParameters.Name = "cboParameters";
			this.cboParameters.Size = new System.Drawing.Size(145, 23);
			this.cboParameters.TabIndex = 0;
			this.cboParameters.SelectedIndexChanged += new System.EventHandler(this.cboParameters_SelectedIndexChanged);
			//
			// pnlFooter
			//
			this.pnlFooter.Controls.Add(this.btnResetCircuit);
			this.pnlFooter.Controls.Add(this.btnResetBranch);
			this.pnlFooter.Controls.Add(this.btnResetAll);
			this.pnlFooter.Controls.Add(this.lblResetParameter);
			this.pnlFooter.Controls.Add(this.label1);
			this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlFooter.Location = new System.Drawing.Point(0, 279);
			this.pnlFooter.Name = "pnlFooter";
			this.pnlFooter.Size = new System.Drawing.Size(534, 45);
			this.pnlFooter.TabIndex = 3;
			//
			// btnResetCircuit
			//
			this.btnResetCircuit.Location = new System.Drawing.Point(169, 3);
			this.btnResetCircuit.Name = "btnResetCircuit";
			this.btnResetCircuit.Size = new System.Drawing.Size(67, 40);
			this.btnResetCircuit.TabIndex = 1;
			this.btnResetCircuit.Text = "Selected Circuit";
			this.btnResetCircuit.UseVisualStyleBackColor = true;
			this.btnResetCircuit.Click += new System.EventHandler(this.btnResetCircuit_Click);
			//
			// btnResetBranch
			//
			this.btnResetBranch.Location = new System.Drawing.Point(242, 3);
			this.btnResetBranch.Name = "btnResetBranch";
			this.btnResetBranch.Size = new System.Drawing.Size(67, 40);
			this.btnResetBranch.TabIndex = 2;
			this.btnResetBranch.Text = "Selected Branch";
			this.btnResetBranch.UseVisualStyleBackColor = true;
			this.btnResetBranch.Click += new System.EventHandler(this.btnResetBranch_Click);
			//
			// btnResetAll
			//
			this.btnResetAll.Location = new System.Drawing.Point(96, 3);
			this.btnResetAll.Name = "btnResetAll";
			this.btnResetAll.Size = new System.Drawing.Size(67, 40);
			this.btnResetAll.TabIndex = 0;
			this.btnResetAll.Text = "ALL Readings";
			this.btnResetAll.UseVisualStyleBackColor = true;
			this.btnResetAll.Click += new System.EventHandler(this.btnResetAll_Click);
			//
			// lblResetParameter
			//
			this.lblResetParameter.AutoSize = true;
			this.lblResetParameter.Location = new System.Drawing.Point(2, 3);
			this.lblResetParameter.Name = "lblResetParameter";
			this.lblResetParameter.Size = new System.Drawing.Size(61, 15);
			this.lblResetParameter.TabIndex = 0;
			this.lblResetParameter.Text = "Parameter";
			//
			// modCircuitPanel
			//
			this.modCircuitPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.modCircuitPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.modCircuitPanel.Location = new System.Drawing.Point(3, 49);
			this.modCircuitPanel.Name = "modCircuitPanel";
			this.modCircuitPanel.Size = new System.Drawing.Size(528, 224);
			this.modCircuitPanel.TabIndex = 2;
			this.modCircuitPanel.CircuitSelected += new NetConfig.ctlCircuitPanel.CircuitSelectedHandler(this.modCircuitPanel_CircuitSelected);
			this.modCircuitPanel.SelectionChanged += new NetConfig.ctlCircuitPanel.SelectionChangedHandler(this.modCircuitPanel_SelectionChanged);
			//
			// ctlMeterCircuitReadings
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.pnlFooter);
			this.Controls.Add(this.pnlTimeStamp);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cboReference);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.modCircuitPanel);
			this.Controls.Add(this.cboParameters);
			this.Name = "ctlMeterCircuitReadings";
			this.Size = new System.Drawing.Size(534, 324);
			this.pnlTimeStamp.ResumeLayout(false);
			this.pnlFooter.ResumeLayout(false);
			this.pnlFooter.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ComboBox cboParameters;
		private ctlCircuitPanel modCircuitPanel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cboReference;
		private System.Windows.Forms.Panel pnlTimeStamp;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblTimeStamp;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel pnlFooter;
		private System.Windows.Forms.Label lblResetParameter;
		private System.Windows.Forms.Button btnResetCircuit;
		private System.Windows.Forms.Button btnResetBranch;
		private System.Windows.Forms.Button btnResetAll;
	}
}
