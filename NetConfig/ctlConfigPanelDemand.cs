/*
 * Edits a demand configuration through combo boxes, spinners and two interval setters, converting
 * between those controls and a clsDemandConfig object. SetConfiguration loads an object into the
 * controls, and GetConfiguration builds a new one from them. In both, the method and block
 * selections decide which fields count. The change handlers share the inherited bSuppressEvent
 * flag: while it is set they return at once, so programmatic writes do not cascade. The handlers
 * keep interval, sub-interval duration and sub-interval count linked so that the interval equals
 * the sub-interval times the count.
 */
using NetConfig;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Instrument;

namespace NetConfig

{
	public class ctlConfigPanelDemand : ctlConfigPanel
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox cboMethod;
		private System.Windows.Forms.NumericUpDown updSubintervalCount;
		private System.Windows.Forms.ComboBox cboWindow;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown updChannel;
		private System.Windows.Forms.Panel pnlDigitalChannel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel pnlSubintervalCount;
		private System.Windows.Forms.Label label4;
		private ctlIntervalSetter modIntervalSet;
		private System.Windows.Forms.Label label6;
		private ctlIntervalSetter modSubintervalSet;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel pnlSubinterval;
		private System.Windows.Forms.Panel pnlInterval;

		public ctlConfigPanelDemand() : base()
		{
			// InitializeComponent must run first, since InitializeControls fills and wires up the
			// controls it creates.
			InitializeComponent();
			InitializeControls();
		}

		/// <summary>
		/// Returns null when the panel is disabled. Otherwise pulse input builds the config from
		/// the DI port number, and any other method builds it from the method itself. A rolling
		/// block sets the interval from the sub-interval count and sub-interval minutes, while
		/// fixed and timestamped blocks use the interval minutes alone. The base call's result is
		/// not used.
		/// </summary>
		public override object GetConfiguration()
		{
			// Nothing to do
			if (!Enabled)
				return null;

			// Create new config object
			clsDemandConfig demandConfig;

			// If control input is digital...
			if (((DemandControl)cboMethod.SelectedItem) == DemandControl.PulseInput)
				demandConfig = new clsDemandConfig(Convert.ToInt32(updChannel.Value), (DemandBlock)cboWindow.SelectedItem);
			
			else
				demandConfig = new clsDemandConfig((DemandControl)cboMethod.SelectedItem, (DemandBlock)cboWindow.SelectedItem);
			
			// Setup intervals
			if (((DemandBlock)cboWindow.SelectedItem) == DemandBlock.Rolling)
				demandConfig.SetInterval(Convert.ToInt32(updSubintervalCount.Value), modSubintervalSet.Minutes);
			else
				demandConfig.SetInterval(modIntervalSet.Minutes);
			
			base.GetConfiguration();
			
			// Return config
			return demandConfig;
		}
		
		public override void SetConfiguration(object objConfiguration)
		{
			// The base call runs before the null check, so it also receives null.
			base.SetConfiguration(objConfiguration);

			// Nothing to do
			if (objConfiguration == null)
				return;
			
			// Cast base type to derived
			clsDemandConfig demandConfig = (clsDemandConfig) objConfiguration;
			
			// Prevent interlocking feedback
			bSuppressEvent = true;
			
			// Set values to configuration
			cboMethod.SelectedItem = demandConfig.Control;
			cboWindow.SelectedItem = demandConfig.Block;
			
			// These writes happen while bSuppressEvent is true, so the duration handlers do not
			// recompute each other from half-loaded values.
			modIntervalSet.Minutes = demandConfig.IntervalDuration;
			modSubintervalSet.Minutes = demandConfig.SubIntervalDuration;
			
			updSubintervalCount.Value = demandConfig.SubIntervalCount;
			
			updChannel.Value = demandConfig.DigitalInput;
			
			// Done updating, allow controls to drive
			bSuppressEvent = false;
			
			// Visibility is refreshed here once, because cboMethod_SelectedIndexChanged returned
			// early while suppression was on.
			UpdateControlVisibility();
		}
		
		/// <summary>
		/// Validate control inputs
		/// </summary>
		/// <returns></returns>
		protected override bool ValidateSettings()
		{
			// With nothing selected, unboxing the enum throws, and the catch turns that into a
			// failed validation. Pulse input also needs a DI port above zero, and updChannel
			// allows 0 to 8.
			try
			{
				DemandControl input = (DemandControl) cboMethod.SelectedItem;
				DemandBlock block = (DemandBlock) cboWindow.SelectedItem;
				
				// Check digital input if used
				if (input == DemandControl.PulseInput && updChannel.Value == 0)
					return false;
				
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Each editable control also raises ControlSetting_Changed, on top of the specific
		/// handlers that InitializeComponent wires up.
		/// </summary>
		private void InitializeControls()
		{
			// Hide shared controls as required
			modEditKey.Hidden = true;

			// Populate controls
			cboMethod.Items.AddRange(new object[] { DemandControl.Neutral, DemandControl.Calculated, DemandControl.External, DemandControl.PulseInput, DemandControl.None });
			cboWindow.Items.AddRange(new object[] { DemandBlock.Fixed, DemandBlock.Rolling, DemandBlock.Timestamped });

			// Both setters get the same limits and presets, so interval and sub-interval choices
			// match.
			modIntervalSet.SetLimits(10, 43200);
			modIntervalSet.AddRange(new object[] { 5m, 15m, 30m, 60m, 120m, 240m, 480m });

			modSubintervalSet.SetLimits(10, 43200);
			modSubintervalSet.AddRange(new object[] { 5m, 15m, 30m, 60m, 120m, 240m, 480m });
			
			// Events
			cboMethod.SelectedIndexChanged += ControlSetting_Changed;
			cboWindow.SelectedIndexChanged += ControlSetting_Changed;

			modIntervalSet.ValueChanged += ControlSetting_Changed;
			modSubintervalSet.ValueChanged += ControlSetting_Changed;

			updSubintervalCount.ValueChanged += ControlSetting_Changed;
			updChannel.ValueChanged += ControlSetting_Changed;
		}

		void cboMethod_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (bSuppressEvent)
				return;
			
			UpdateControlVisibility();
		}

		void cboWindow_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (bSuppressEvent)
				return;
			
			// If switching to fixed block, subintervals need to be disabled
			if (((DemandBlock)cboWindow.SelectedItem) == DemandBlock.Fixed)
			{
				// A fixed block has one sub-interval equal to the interval. Writing both under
				// suppression keeps the linkage handlers from reacting to these writes.
				bSuppressEvent = true;
				updSubintervalCount.Value = 1;
				modSubintervalSet.Value = modIntervalSet.Value;
				bSuppressEvent = false;
			}
			
			UpdateControlVisibility();
		}
		
		/// <summary>
		/// Updates display visibility of certain controls
		/// </summary>
		private void UpdateControlVisibility()
		{
			// Both casts assume a selection exists; with none, unboxing throws.
			DemandControl input = (DemandControl) cboMethod.SelectedItem;
			DemandBlock block = (DemandBlock) cboWindow.SelectedItem;

			// Hide some settings depending on method
			pnlInterval.Visible = (
				input != DemandControl.Neutral &&
				input != DemandControl.PulseInput
			);
			
			pnlSubinterval.Visible = (
				input != DemandControl.Neutral &&
				input != DemandControl.PulseInput &&
				block == DemandBlock.Rolling
			);
			
			// Neutral and pulse input show only the count panel and no interval setters. Other
			// methods show the interval setter, plus the sub-interval setter and count for a
			// rolling block.
			pnlSubintervalCount.Visible = (
				(input == DemandControl.Neutral ||
				input == DemandControl.PulseInput ||
				block == DemandBlock.Rolling)
			);
			
			pnlDigitalChannel.Visible = (
				input == DemandControl.PulseInput
			);
			
			// The spinner is hidden for a fixed block even when its panel is shown, so Neutral
			// with Fixed leaves only the count label.
			updSubintervalCount.Visible = (
				block != DemandBlock.Fixed
			);
		}

		void updSubintervals_ValueChanged(object sender, EventArgs e)
		{
			// Suppress during updating
			if (bSuppressEvent)
				return;

			bSuppressEvent = true;
			// Interval follows sub-interval times count, so 15 and 4 give 60.
			modIntervalSet.Value = modSubintervalSet.Value * Convert.ToInt32(updSubintervalCount.Value);
			bSuppressEvent = false;
		}

		void modSubintervalSet_ValueChanged(object sender, System.EventArgs e)
		{
			// Suppress during updating
			if (bSuppressEvent)
				return;
			
			bSuppressEvent = true;
			modIntervalSet.Value = modSubintervalSet.Value * Convert.ToInt32(updSubintervalCount.Value);
			bSuppressEvent = false;
		}

		void modIntervalSet_ValueChanged(object sender, System.EventArgs e)
		{
			// Suppress during updating
			if (bSuppressEvent)
				return;
			
			bSuppressEvent = true;
			// Sub-interval follows interval divided by count, so 60 and 4 give 15. The designer's
			// minimum of 1 on updSubintervalCount keeps the divisor above zero.
			modSubintervalSet.Value = modIntervalSet.Value / Convert.ToInt32(updSubintervalCount.Value);
			bSuppressEvent = false;
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Sets the layout and defaults: the count ranges from 1 to 60 and starts at 60, the DI
		/// port ranges from 0 to 8 and starts at 1, and both interval setters start at Value 60.
		/// </summary>
		void InitializeComponent()
		{
			this.cboMethod = new System.Windows.Forms.ComboBox();
			this.updSubintervalCount = new System.Windows.Forms.NumericUpDown();
			this.cboWindow = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.updChannel = new System.Windows.Forms.NumericUpDown();
			this.pnlDigitalChannel = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.pnlSubintervalCount = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.modSubintervalSet = new NetConfig.ctlIntervalSetter();
			this.modIntervalSet = new NetConfig.ctlIntervalSetter();
			this.label5 = new System.Windows.Forms.Label();
			this.pnlSubinterval = new System.Windows.Forms.Panel();
			this.pnlInterval = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.updSubintervalCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updChannel)).BeginInit();
			this.pnlDigitalChannel.SuspendLayout();
			this.pnlSubintervalCount.SuspendLayout();
			this.pnlSubinterval.SuspendLayout();
			this.pnlInterval.SuspendLayout();
			this.SuspendLayout();
			// 
			// modEditKey
			// 
			this.modEditKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.modEditKey.Location = new System.Drawing.Point(284, 1);
			this.modEditKey.TabIndex = 6;
			// 
			// cboMethod
			// 
			this.cboMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMethod.FormattingEnabled = true;
			this.cboMethod.Location = new System.Drawing.Point(61, 0);
			this.cboMethod.Name = "cboMethod";
			this.cboMethod.Size = new System.Drawing.Size(110, 23);
			this.cboMethod.TabIndex = 0;
			this.cboMethod.SelectedIndexChanged += new System.EventHandler(this.cboMethod_SelectedIndexChanged);
			// 
			// updSubintervalCount
			// 
			this.updSubintervalCount.Location = new System.Drawing.Point(3, 2);
			this.updSubintervalCount.Maximum = new decimal(new int[] {
								60,
								0,
								0,
								0});
			this.updSubintervalCount.Minimum = new decimal(new int[] {
								1,
								0,
								0,
								0});
			this.updSubintervalCount.Name = "updSubintervalCount";
			this.updSubintervalCount.Size = new System.Drawing.Size(36, 23);
			this.updSubintervalCount.TabIndex = 0;
			this.updSubintervalCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updSubintervalCount.Value = new decimal(new int[] {
								60,
								0,
								0,
								0});
			this.updSubintervalCount.ValueChanged += new System.EventHandler(this.updSubintervals_ValueChanged);
			// 
			// cboWindow
			// 
			this.cboWindow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboWindow.FormattingEnabled = true;
			this.cboWindow.Location = new System.Drawing.Point(61, 29);
			this.cboWindow.Name = "cboWindow";
			this.cboWindow.Size = new System.Drawing.Size(110, 23);
			this.cboWindow.TabIndex = 2;
			this.cboWindow.SelectedIndexChanged += new System.EventHandler(this.cboWindow_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(49, 15);
			this.label1.TabIndex = 4;
			this.label1.Text = "Method";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 33);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(36, 15);
			this.label2.TabIndex = 5;
			this.label2.Text = "Block";
			// 
			// updChannel
			// 
			this.updChannel.Location = new System.Drawing.Point(3, 1);
			this.updChannel.Maximum = new decimal(new int[] {
								8,
								0,
								0,
								0});
			this.updChannel.Name = "updChannel";
			this.updChannel.Size = new System.Drawing.Size(36, 23);
			this.updChannel.TabIndex = 1;
			this.updChannel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updChannel.Value = new decimal(new int[] {
								1,
								0,
								0,
								0});
			// 
			// pnlDigitalChannel
			// 
			this.pnlDigitalChannel.Controls.Add(this.label3);
			this.pnlDigitalChannel.Controls.Add(this.updChannel);
			this.pnlDigitalChannel.Location = new System.Drawing.Point(178, 0);
			this.pnlDigitalChannel.Name = "pnlDigitalChannel";
			this.pnlDigitalChannel.Size = new System.Drawing.Size(93, 25);
			this.pnlDigitalChannel.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(43, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(43, 15);
			this.label3.TabIndex = 7;
			this.label3.Text = "DI Port";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlSubintervalCount
			// 
			this.pnlSubintervalCount.Controls.Add(this.label4);
			this.pnlSubintervalCount.Controls.Add(this.updSubintervalCount);
			this.pnlSubintervalCount.Location = new System.Drawing.Point(178, 27);
			this.pnlSubintervalCount.Name = "pnlSubintervalCount";
			this.pnlSubintervalCount.Size = new System.Drawing.Size(154, 28);
			this.pnlSubintervalCount.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(43, 6);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(107, 15);
			this.label4.TabIndex = 4;
			this.label4.Text = "Sub-interval Count";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(0, 2);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(120, 15);
			this.label6.TabIndex = 12;
			this.label6.Text = "Sub-interval Duration";
			// 
			// modSubintervalSet
			// 
			this.modSubintervalSet.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.modSubintervalSet.Location = new System.Drawing.Point(3, 19);
			this.modSubintervalSet.Minutes = new decimal(new int[] {
								1,
								0,
								0,
								0});
			this.modSubintervalSet.Name = "modSubintervalSet";
			this.modSubintervalSet.Size = new System.Drawing.Size(147, 23);
			this.modSubintervalSet.TabIndex = 1;
			this.modSubintervalSet.Value = 60;
			this.modSubintervalSet.ValueChanged += new System.EventHandler(this.modSubintervalSet_ValueChanged);
			// 
			// modIntervalSet
			// 
			this.modIntervalSet.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.modIntervalSet.Location = new System.Drawing.Point(3, 19);
			this.modIntervalSet.Minutes = new decimal(new int[] {
								1,
								0,
								0,
								0});
			this.modIntervalSet.Name = "modIntervalSet";
			this.modIntervalSet.Size = new System.Drawing.Size(147, 23);
			this.modIntervalSet.TabIndex = 3;
			this.modIntervalSet.Value = 60;
			this.modIntervalSet.ValueChanged += new System.EventHandler(this.modIntervalSet_ValueChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(0, 2);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(95, 15);
			this.label5.TabIndex = 10;
			this.label5.Text = "Interval Duration";
			// 
			// pnlSubinterval
			// 
			this.pnlSubinterval.Controls.Add(this.label6);
			this.pnlSubinterval.Controls.Add(this.modSubintervalSet);
			this.pnlSubinterval.Location = new System.Drawing.Point(158, 56);
			this.pnlSubinterval.Name = "pnlSubinterval";
			this.pnlSubinterval.Size = new System.Drawing.Size(153, 46);
			this.pnlSubinterval.TabIndex = 5;
			// 
			// pnlInterval
			// 
			this.pnlInterval.Controls.Add(this.modIntervalSet);
			this.pnlInterval.Controls.Add(this.label5);
			this.pnlInterval.Location = new System.Drawing.Point(0, 56);
			this.pnlInterval.Name = "pnlInterval";
			this.pnlInterval.Size = new System.Drawing.Size(153, 46);
			this.pnlInterval.TabIndex = 3;
			// 
			// ctlConfigPanelDemand
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.pnlInterval);
			this.Controls.Add(this.pnlSubinterval);
			this.Controls.Add(this.pnlSubintervalCount);
			this.Controls.Add(this.pnlDigitalChannel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboWindow);
			this.Controls.Add(this.cboMethod);
			this.Name = "ctlConfigPanelDemand";
			this.Size = new System.Drawing.Size(350, 103);
			this.Controls.SetChildIndex(this.modEditKey, 0);
			this.Controls.SetChildIndex(this.cboMethod, 0);
			this.Controls.SetChildIndex(this.cboWindow, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.pnlDigitalChannel, 0);
			this.Controls.SetChildIndex(this.pnlSubintervalCount, 0);
			this.Controls.SetChildIndex(this.pnlSubinterval, 0);
			this.Controls.SetChildIndex(this.pnlInterval, 0);
			((System.ComponentModel.ISupportInitialize)(this.updSubintervalCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updChannel)).EndInit();
			this.pnlDigitalChannel.ResumeLayout(false);
			this.pnlDigitalChannel.PerformLayout();
			this.pnlSubintervalCount.ResumeLayout(false);
			this.pnlSubintervalCount.PerformLayout();
			this.pnlSubinterval.ResumeLayout(false);
			this.pnlSubinterval.PerformLayout();
			this.pnlInterval.ResumeLayout(false);
			this.pnlInterval.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
