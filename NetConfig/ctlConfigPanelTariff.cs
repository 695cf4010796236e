/*
 * Edits the tariff control mode, the number of tariff rates (1 to 4) and whether rate 0 is
 * allowed, and converts these to and from a clsTariffConfig. The count and the rate 0 checkbox are
 * coupled through their change handlers. UpdateDescription lists the input code for each resulting
 * rate. Each handler returns early while bSuppressEvent is set, so SetConfiguration loads values
 * without the coupling and then refreshes the list itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Instrument;

namespace NetConfig
{
	/// <summary>
	/// Summary description for ctlConfigPanelTariff.
	/// </summary>
	public class ctlConfigPanelTariff : ctlConfigPanel
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboTariffControl;
		private System.Windows.Forms.NumericUpDown updTariffCount;
		private System.Windows.Forms.GroupBox grpDigitalInputs;
		private System.Windows.Forms.ListBox lstDescription;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox chkRate0;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ctlConfigPanelTariff()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			InitializeControls();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cboTariffControl = new System.Windows.Forms.ComboBox();
			this.updTariffCount = new System.Windows.Forms.NumericUpDown();
			this.grpDigitalInputs = new System.Windows.Forms.GroupBox();
			this.chkRate0 = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lstDescription = new System.Windows.Forms.ListBox();
			((System.ComponentModel.ISupportInitialize)(this.updTariffCount)).BeginInit();
			this.grpDigitalInputs.SuspendLayout();
			this.SuspendLayout();
			// 
			// modEditKey
			// 
			this.modEditKey.Location = new System.Drawing.Point(104, 17);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(47, 15);
			this.label1.TabIndex = 4;
			this.label1.Text = "Control";
			// 
			// cboTariffControl
			// 
			this.cboTariffControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTariffControl.FormattingEnabled = true;
			this.cboTariffControl.Location = new System.Drawing.Point(3, 18);
			this.cboTariffControl.Name = "cboTariffControl";
			this.cboTariffControl.Size = new System.Drawing.Size(88, 23);
			this.cboTariffControl.TabIndex = 0;
			this.cboTariffControl.SelectedIndexChanged += new System.EventHandler(this.cboTariffControl_SelectedIndexChanged);
			// 
			// updTariffCount
			// 
			this.updTariffCount.Location = new System.Drawing.Point(7, 21);
			this.updTariffCount.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.updTariffCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.updTariffCount.Name = "updTariffCount";
			this.updTariffCount.Size = new System.Drawing.Size(36, 23);
			this.updTariffCount.TabIndex = 0;
			this.updTariffCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updTariffCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.updTariffCount.ValueChanged += new System.EventHandler(this.updTariffCount_ValueChanged);
			// 
			// grpDigitalInputs
			// 
			this.grpDigitalInputs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.grpDigitalInputs.Controls.Add(this.chkRate0);
			this.grpDigitalInputs.Controls.Add(this.label2);
			this.grpDigitalInputs.Controls.Add(this.lstDescription);
			this.grpDigitalInputs.Controls.Add(this.updTariffCount);
			this.grpDigitalInputs.Location = new System.Drawing.Point(1, 51);
			this.grpDigitalInputs.Name = "grpDigitalInputs";
			this.grpDigitalInputs.Size = new System.Drawing.Size(170, 107);
			this.grpDigitalInputs.TabIndex = 1;
			this.grpDigitalInputs.TabStop = false;
			this.grpDigitalInputs.Text = "Digital Inputs";
			// 
			// chkRate0
			// 
			this.chkRate0.Location = new System.Drawing.Point(7, 67);
			this.chkRate0.Name = "chkRate0";
			this.chkRate0.Size = new System.Drawing.Size(75, 37);
			this.chkRate0.TabIndex = 11;
			this.chkRate0.Text = "Allow Rate 0";
			this.chkRate0.UseVisualStyleBackColor = true;
			this.chkRate0.CheckedChanged += new System.EventHandler(this.chkRate0_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(45, 23);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 15);
			this.label2.TabIndex = 10;
			this.label2.Text = "# of Tariff Rates";
			// 
			// lstDescription
			// 
			this.lstDescription.BackColor = System.Drawing.SystemColors.Control;
			this.lstDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstDescription.FormattingEnabled = true;
			this.lstDescription.ItemHeight = 15;
			this.lstDescription.Items.AddRange(new object[] {
            "Rate 1 = 00",
            "Rate 2 = 01",
            "Rate 3 = 10",
            "Rate 4 = 11"});
			this.lstDescription.Location = new System.Drawing.Point(84, 42);
			this.lstDescription.Name = "lstDescription";
			this.lstDescription.Size = new System.Drawing.Size(80, 60);
			this.lstDescription.TabIndex = 9;
			// 
			// ctlConfigPanelTariff
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.grpDigitalInputs);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboTariffControl);
			this.Name = "ctlConfigPanelTariff";
			this.Size = new System.Drawing.Size(177, 160);
			this.Controls.SetChildIndex(this.modEditKey, 0);
			this.Controls.SetChildIndex(this.cboTariffControl, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.grpDigitalInputs, 0);
			((System.ComponentModel.ISupportInitialize)(this.updTariffCount)).EndInit();
			this.grpDigitalInputs.ResumeLayout(false);
			this.grpDigitalInputs.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public override object GetConfiguration()
		{
			if (!bEnabled) return null;

			clsTariffConfig oDigitalInputs = new clsTariffConfig((TariffControl)cboTariffControl.SelectedItem);

			oDigitalInputs.TariffCount = (int)updTariffCount.Value;
			oDigitalInputs.AllowRate0 = chkRate0.Checked;

			base.GetConfiguration();
			return oDigitalInputs;
		}

		public override void SetConfiguration(object objConfiguration)
		{
			base.SetConfiguration (objConfiguration);
			if (objConfiguration == null) return;

			clsTariffConfig oDigitalInputs = (clsTariffConfig)objConfiguration;
			bSuppressEvent = true;

			cboTariffControl.SelectedItem = oDigitalInputs.TariffMode;
			// NumericUpDown throws if the value is outside its Minimum and Maximum, so TariffCount
			// must be 1 to 4 here.
			updTariffCount.Value = oDigitalInputs.TariffCount;
			chkRate0.Checked = oDigitalInputs.AllowRate0;

			bSuppressEvent = false;
			// Called directly because the handlers that normally refresh the list were suppressed
			// above.
			UpdateDescription();
		}

		protected override bool ValidateSettings()
		{
			return true;
		}

		private void InitializeControls()
		{
			modEditKey.Hidden = true;

			cboTariffControl.Items.AddRange (new object[] { 
			                                 				TariffControl.None,
			                                 				TariffControl.Clock,
			                                 				TariffControl.Command,
			                                 				TariffControl.Digital});

			bSuppressEvent = true;

			cboTariffControl.SelectedIndexChanged += new EventHandler(ControlSetting_Changed);
			updTariffCount.ValueChanged += new EventHandler(ControlSetting_Changed);
			chkRate0.CheckedChanged += new EventHandler(ControlSetting_Changed);

			bSuppressEvent = false;
		}

		private void cboTariffControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (bSuppressEvent) return;
		}

		private void updTariffCount_ValueChanged(object sender, System.EventArgs e)
		{
			if (bSuppressEvent) return;

			// Keeps the total (count plus rate 0) between 2 and 4. Setting Checked here fires
			// chkRate0_CheckedChanged, which then finds nothing more to adjust.
			if (updTariffCount.Value == 4) chkRate0.Checked = false;
			else if (updTariffCount.Value == 1) chkRate0.Checked = true;

			UpdateDescription();
		}

		private void chkRate0_CheckedChanged(object sender, System.EventArgs e)
		{
			if (bSuppressEvent) return;

			// Mirrors the count handler. Changing the count here re-runs
			// updTariffCount_ValueChanged, so UpdateDescription runs twice.
			if (chkRate0.Checked && updTariffCount.Value == 4) updTariffCount.Value = 3;
			else if (!chkRate0.Checked && updTariffCount.Value == 1) updTariffCount.Value = 2;

			UpdateDescription();
		}

		private void UpdateDescription()
		{
			lstDescription.Items.Clear();

			// Numbering starts at 0 when rate 0 is allowed, otherwise at 1.
			int nTariffCount = (int) updTariffCount.Value + (chkRate0.Checked ? 1 : 0);
			bool b3BitMode = nTariffCount > 2;
			for (int i = 0; i < nTariffCount; i++)
			{
				// The code is i in binary, padded to two characters. With 3 rates and no rate 0
				// this gives Rate 1 = 00, Rate 2 = 01, Rate 3 = 10. With only two rates the pad is
				// 'x', as in Rate 0 = x0, Rate 1 = x1.
				lstDescription.Items.Add (string.Format ("Rate {0} = {1}", i + (chkRate0.Checked ? 0 : 1), Convert.ToString(i,2).PadLeft (2, b3BitMode ? '0' : 'x')));
			}

			// Fits the list to its items plus border thickness, then pins it 3 pixels above the
			// group box's bottom edge.
			lstDescription.Height = lstDescription.Items.Count * lstDescription.ItemHeight + (lstDescription.Height - lstDescription.ClientSize.Height);
			lstDescription.Top = grpDigitalInputs.ClientSize.Height - lstDescription.Height - 3;
		}

	}
}
