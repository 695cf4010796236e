/*
 * A pulse-output settings panel: the user picks an energy or current parameter, a direction, a
 * weight with a unit toggle, and a width in milliseconds. SetConfiguration loads a clsPulseConfig
 * into the controls with bSuppressEvent set, then refreshes the unit button. GetConfiguration
 * builds a new clsPulseConfig from the current selections. The bPulsePerKWh flag is shared by the
 * unit button, UpdateWeightUnit and both configuration methods, and decides whether the weight
 * reads as pulses per thousand units or units per pulse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Instrument;

namespace NetConfig
{
	/// <summary>
	/// Pulse Configuration
	/// </summary>
	public class ctlConfigPanelPulse : ctlConfigPanel
	{
		#region Fields

		// Designer Generated Fields
		private IContainer components;
		private NumericBox numPulseWidth;
		private Label label16;
		private ComboBox cboPulseWeight;
		private Label label3;
		private Label label11;

		private ComboBox cboParameter;
		private Label label1;
		private Label label2;
		private ComboBox cboEnergyFlow;
		private ContextMenuStrip mnuPulseWidth;
		private ToolStripMenuItem toolStripMenuItem2;
		private ToolStripMenuItem toolStripMenuItem3;
		private ToolStripMenuItem toolStripMenuItem4;
		private ToolStripMenuItem toolStripMenuItem5;
		private Button btnWeightUnit;

		/// <summary>
		/// Indicates pulse weight is in pulses per kWh.
		/// </summary>
		private bool bPulsePerKWh;
		#endregion

		#region Wiring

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.numPulseWidth = new NetConfig.NumericBox();
			this.mnuPulseWidth = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.label16 = new System.Windows.Forms.Label();
			this.cboPulseWeight = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.cboParameter = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cboEnergyFlow = new System.Windows.Forms.ComboBox();
			this.btnWeightUnit = new System.Windows.Forms.Button();
			this.mnuPulseWidth.SuspendLayout();
			this.SuspendLayout();
			// 
			// modEditKey
			// 
			this.modEditKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.modEditKey.Location = new System.Drawing.Point(130, 88);
			this.modEditKey.TabIndex = 5;
			// 
			// numPulseWidth
			// 
			this.numPulseWidth.BackColor = System.Drawing.SystemColors.Window;
			this.numPulseWidth.BackColorHigh = System.Drawing.Color.Gold;
			this.numPulseWidth.BackColorInvalid = System.Drawing.Color.Tomato;
			this.numPulseWidth.BackColorLow = System.Drawing.Color.CornflowerBlue;
			this.numPulseWidth.ContextMenuStrip = this.mnuPulseWidth;
			this.numPulseWidth.Decimals = ((byte)(0));
			this.numPulseWidth.IsZeroOk = false;
			this.numPulseWidth.Location = new System.Drawing.Point(63, 89);
			this.numPulseWidth.LowerLimit = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.numPulseWidth.Name = "numPulseWidth";
			this.numPulseWidth.Size = new System.Drawing.Size(34, 23);
			this.numPulseWidth.TabIndex = 4;
			this.numPulseWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numPulseWidth.UpperLimit = new decimal(new int[] {
			500,
			0,
			0,
			0});
			this.numPulseWidth.Value = new decimal(new int[] {
			10,
			0,
			0,
			0});
			// 
			// mnuPulseWidth
			// 
			this.mnuPulseWidth.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5});
			this.mnuPulseWidth.Name = "mnuPulseWidth";
			this.mnuPulseWidth.Size = new System.Drawing.Size(93, 92);
			this.mnuPulseWidth.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuPulseWidth_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(92, 22);
			this.toolStripMenuItem2.Text = "50";
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(92, 22);
			this.toolStripMenuItem3.Text = "100";
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(92, 22);
			this.toolStripMenuItem4.Text = "200";
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(92, 22);
			this.toolStripMenuItem5.Text = "300";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(101, 93);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(23, 15);
			this.label16.TabIndex = 69;
			this.label16.Text = "ms";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboPulseWeight
			// 
			this.cboPulseWeight.FormattingEnabled = true;
			this.cboPulseWeight.Location = new System.Drawing.Point(63, 59);
			this.cboPulseWeight.MaxLength = 8;
			this.cboPulseWeight.Name = "cboPulseWeight";
			this.cboPulseWeight.Size = new System.Drawing.Size(72, 23);
			this.cboPulseWeight.TabIndex = 2;
			this.cboPulseWeight.TextChanged += new System.EventHandler(this.cboPulseWeight_TextChanged);
			this.cboPulseWeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboPulseWeight_KeyDown);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 92);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(39, 15);
			this.label3.TabIndex = 68;
			this.label3.Text = "Width";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(3, 63);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(45, 15);
			this.label11.TabIndex = 67;
			this.label11.Text = "Weight";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboParameter
			// 
			this.cboParameter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboParameter.FormattingEnabled = true;
			this.cboParameter.Location = new System.Drawing.Point(63, 1);
			this.cboParameter.Name = "cboParameter";
			this.cboParameter.Size = new System.Drawing.Size(112, 23);
			this.cboParameter.TabIndex = 0;
			this.cboParameter.SelectedIndexChanged += new System.EventHandler(this.cboParameter_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(43, 15);
			this.label1.TabIndex = 72;
			this.label1.Text = "Energy";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(55, 15);
			this.label2.TabIndex = 74;
			this.label2.Text = "Direction";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboEnergyFlow
			// 
			this.cboEnergyFlow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEnergyFlow.FormattingEnabled = true;
			this.cboEnergyFlow.Location = new System.Drawing.Point(63, 30);
			this.cboEnergyFlow.Name = "cboEnergyFlow";
			this.cboEnergyFlow.Size = new System.Drawing.Size(112, 23);
			this.cboEnergyFlow.TabIndex = 1;
			// 
			// btnWeightUnit
			// 
			this.btnWeightUnit.Location = new System.Drawing.Point(141, 59);
			this.btnWeightUnit.Name = "btnWeightUnit";
			this.btnWeightUnit.Size = new System.Drawing.Size(53, 23);
			this.btnWeightUnit.TabIndex = 3;
			this.btnWeightUnit.UseVisualStyleBackColor = true;
			this.btnWeightUnit.Click += new System.EventHandler(this.btnWeightUnit_Click);
			// 
			// ctlConfigPanelPulse
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.btnWeightUnit);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cboEnergyFlow);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboParameter);
			this.Controls.Add(this.numPulseWidth);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.cboPulseWeight);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label11);
			this.Name = "ctlConfigPanelPulse";
			this.Size = new System.Drawing.Size(198, 117);
			this.Controls.SetChildIndex(this.modEditKey, 0);
			this.Controls.SetChildIndex(this.label11, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.cboPulseWeight, 0);
			this.Controls.SetChildIndex(this.label16, 0);
			this.Controls.SetChildIndex(this.numPulseWidth, 0);
			this.Controls.SetChildIndex(this.cboParameter, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.cboEnergyFlow, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.btnWeightUnit, 0);
			this.mnuPulseWidth.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Constructors
		public ctlConfigPanelPulse()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because it fills and hooks the controls that method
			// creates.
			InitializeControls();
		}
		#endregion

		#region Public Methods
		public override object GetConfiguration()
		{
			// Check for skiped page
			if (!this.Enabled)
				return null;

			// Create configuration
			clsPulseConfig objConfig =
				new clsPulseConfig((PARAMETER)cboParameter.SelectedItem,
				(EnergyFlow)cboEnergyFlow.SelectedItem);

			// Configure pulse
			try
			{
				// A read-only width came from a negative stored width, so the config is given no
				// width. A weight text that Convert.ToDecimal rejects throws and lands in the
				// empty catch, leaving the config with only parameter and direction.
				if (numPulseWidth.ReadOnly)
					objConfig.SetPulse(Convert.ToDecimal(
						cboPulseWeight.Text), bPulsePerKWh);
				else
					objConfig.SetPulse(Convert.ToDecimal(
						cboPulseWeight.Text), bPulsePerKWh, (int)numPulseWidth.Value);
			}
			catch
			{
			}

			// The base result is not used; the returned object is the one built here.
			base.GetConfiguration();

			return objConfig;
		}

		public override void SetConfiguration(object objConfiguration)
		{
			// Set base component configuration
			base.SetConfiguration(objConfiguration);

			// Check for empty configuration
			if (objConfiguration == null)
				return; // Bail on empty configs

			// Set current configuration
			clsPulseConfig objConfig = (clsPulseConfig)objConfiguration;

			// Suppress changed events
			bSuppressEvent = true;

			// Set configuration
			cboParameter.SelectedItem = objConfig.Parameter;
			cboEnergyFlow.SelectedItem = objConfig.Direction;
			cboPulseWeight.Text = objConfig.Weight.ToString();
			bPulsePerKWh = objConfig.IsPulsePerKWh;
			
			// A zero width leaves both the width value and its read-only state as they were before
			// this call.
			if (objConfig.Width != 0)
			{

				// The magnitude is shown and the sign becomes the read-only flag: for example,
				// -100 shows 100 and locks the field. The value must fall within the 10 to 500
				// limits set in the designer.
				numPulseWidth.Value = (decimal)Math.Abs(objConfig.Width);
				numPulseWidth.ReadOnly = (objConfig.Width < 0);
			}

			// Update units
			UpdateWeightUnit();

			// Update control state
			bSuppressEvent = false;
		}

		protected override bool ValidateSettings()
		{
			decimal dcmWeight;

			// For example, "abc" and "0" fail, "2500" passes, and "10000001" fails.
			return decimal.TryParse(cboPulseWeight.Text, out dcmWeight)
				// The DSP6000A & 2000A have a maximum pulse threshold of 10MWH for energy.
				&& dcmWeight > 0 && dcmWeight <= 10000000;
		}
		#endregion

		#region Control Events and Initialization

		private void InitializeControls()
		{
			// Hide edit button
			modEditKey.Hidden = true;

			// Populate available parameters
			cboParameter.Items.AddRange(new object[] { 
				PARAMETER.NONE,
				PARAMETER.ENERGY_REAL,
				PARAMETER.ENERGY_REACTIVE,
				PARAMETER.ENERGY_APPARENT,
				PARAMETER.CURRENT_AVG });

			// Populate pulse energy direction
			cboEnergyFlow.Items.AddRange(new object[] { 
				EnergyFlow.Both,
				EnergyFlow.Delivered,
				EnergyFlow.DeliveredReceived,
				EnergyFlow.Received });

			// Populate pulse weight options
			cboPulseWeight.Items.AddRange(new object[] { 
				10000M,
				1000M,
				100M,
				10M,
				1M });

			// Setup event handlers
			cboParameter.SelectedIndexChanged += new EventHandler(ControlSetting_Changed);
			cboEnergyFlow.SelectedIndexChanged += new EventHandler(ControlSetting_Changed);
			cboPulseWeight.TextChanged += new EventHandler(ControlSetting_Changed);
			numPulseWidth.ValueChanged += new EventHandler(ControlSetting_Changed);
			// Because the button text only changes when the unit toggles or the parameter changes,
			// this treats a unit flip as a setting change.
			btnWeightUnit.TextChanged += new EventHandler(ControlSetting_Changed);
		}

		private void cboParameter_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateWeightUnit();

			// Direction is disabled only for CURRENT_AVG and enabled for every other item, NONE
			// included.
			cboEnergyFlow.Enabled = ((PARAMETER)cboParameter.SelectedItem != PARAMETER.CURRENT_AVG);
		}

		private void mnuPulseWidth_Click(object sender, ToolStripItemClickedEventArgs e)
		{
			string strSetting = e.ClickedItem.Text;

			// Each menu item's text is one of 50, 100, 200 or 300, all within the box's limits.
			numPulseWidth.Value = Convert.ToDecimal(strSetting);
		}

		private void btnWeightUnit_Click(object sender, EventArgs e)
		{
			// Bi-Directional Units
			bPulsePerKWh = !bPulsePerKWh;
			UpdateWeightUnit();
		}

		/// <summary>
		/// NONE matches no case, so the button keeps whatever text it last had.
		/// </summary>
		private void UpdateWeightUnit()
		{
			switch ((PARAMETER)cboParameter.SelectedItem)
			{
				case PARAMETER.ENERGY_REAL:
					btnWeightUnit.Text = bPulsePerKWh ? "p/kWh" : "Wh/p";
					break;

				case PARAMETER.ENERGY_REACTIVE:
					btnWeightUnit.Text = bPulsePerKWh ? "p/kVARh" : "VARh/p";
					break;

				case PARAMETER.ENERGY_APPARENT:
					btnWeightUnit.Text = bPulsePerKWh ? "p/kVAh" : "VAh/p";
					break;

				case PARAMETER.CURRENT_AVG:
					btnWeightUnit.Text = bPulsePerKWh ? "p/kAh" : "Ah/p";
					break;
			}
		}

		#endregion

		private void cboPulseWeight_TextChanged(object sender, EventArgs e)
		{
			// Validate settings
			ValidateSettings();
		}

		/// <summary>
		/// Allows top-row digits (key values 48 to 57), keypad digits (codes 96 to 105), backspace,
		/// delete and the arrow keys. A decimal point cannot be typed, although the list offers
		/// whole values such as 1000.
		/// </summary>
		private void cboPulseWeight_KeyDown(object sender, KeyEventArgs e)
		{
			// Suppress any disallowed keystrokes
			e.SuppressKeyPress =
				// Numeric values
				!((e.KeyValue >= 48 && e.KeyValue <= 57)
				|| ((int)e.KeyCode >= 96 && (int)e.KeyCode <= 105)

				// Control functions
				|| e.KeyCode == Keys.Back
				|| e.KeyCode == Keys.Delete
				|| e.KeyCode == Keys.Left
				|| e.KeyCode == Keys.Right);
		}

	}
}
