/*
 * Edits a four-level alarm threshold set (LLow, Low, High, HHigh) and converts it to and from a
 * clsAlarmConfig. The constructor gathers the threshold boxes and their unit labels into parallel
 * arrays. UpdateControls walks both arrays to apply the relative flag: in relative mode it shows
 * "%" with an upper limit of 100, otherwise the Unit text with a limit of 32000. SetConfiguration
 * reads the flag, refreshes the controls, then loads each box by the alarm level in its Tag,
 * disabling levels whose threshold is negative. GetConfiguration writes back only the enabled
 * boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Instrument;

namespace NetConfig
{
	/// <summary>
	/// Summary description for ctlConfigPanelAlarmTiered.
	/// </summary>
	public class ctlConfigPanelAlarmTiered : ctlConfigPanel
	{
	    protected System.Windows.Forms.Label lblUnitHHigh;
	    protected System.Windows.Forms.Label lblUnitHigh;
	    protected System.Windows.Forms.Label lblUnitLow;
	    protected System.Windows.Forms.Label lblUnitLLow;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
	    private System.ComponentModel.IContainer components;
	    protected System.Windows.Forms.Label lblHeader;
		protected NumericBox numThreshLLow;
		protected NumericBox numThreshLow;
		protected NumericBox numThreshHigh;
		protected NumericBox numThreshHHigh;
		protected System.Windows.Forms.Label lblHHigh;
		protected System.Windows.Forms.Label lblHigh;
		protected System.Windows.Forms.Label lblLow;
		protected System.Windows.Forms.Label lblLLow;
		protected System.Windows.Forms.Label label2;

		/// <summary>
		/// Threshold boxes in LLow, Low, High, HHigh order. Each Tag holds its alarm level (-2, -1,
		/// 1, 2), set in InitializeComponent, and this is what ties a box to its level in both
		/// configuration methods.
		/// </summary>
		protected NumericBox[] lstThresholdControls;
		protected System.Windows.Forms.Label[] lstUnitLabels;
		protected bool bRelative;
		protected string strUnit;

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
		    this.lblHeader = new System.Windows.Forms.Label();
		    this.numThreshLLow = new NetConfig.NumericBox();
		    this.numThreshLow = new NetConfig.NumericBox();
		    this.numThreshHigh = new NetConfig.NumericBox();
		    this.numThreshHHigh = new NetConfig.NumericBox();
		    this.lblHHigh = new System.Windows.Forms.Label();
		    this.lblUnitHHigh = new System.Windows.Forms.Label();
		    this.lblHigh = new System.Windows.Forms.Label();
		    this.lblUnitHigh = new System.Windows.Forms.Label();
		    this.lblLow = new System.Windows.Forms.Label();
		    this.lblUnitLow = new System.Windows.Forms.Label();
		    this.lblLLow = new System.Windows.Forms.Label();
		    this.lblUnitLLow = new System.Windows.Forms.Label();
		    this.label2 = new System.Windows.Forms.Label();
		    this.SuspendLayout();
		    // 
		    // modEditKey
		    // 
		    this.modEditKey.Location = new System.Drawing.Point(44, 129);
		    // 
		    // lblHeader
		    // 
		    this.lblHeader.ForeColor = System.Drawing.SystemColors.HotTrack;
		    this.lblHeader.Location = new System.Drawing.Point(0, 0);
		    this.lblHeader.Name = "lblHeader";
		    this.lblHeader.Size = new System.Drawing.Size(53, 32);
		    this.lblHeader.TabIndex = 211;
		    this.lblHeader.Text = "Non-  Latching";
		    // 
		    // numThreshLLow
		    // 
		    this.numThreshLLow.BackColor = System.Drawing.SystemColors.Window;
		    this.numThreshLLow.BackColorHigh = System.Drawing.Color.Gold;
		    this.numThreshLLow.BackColorInvalid = System.Drawing.Color.Tomato;
		    this.numThreshLLow.BackColorLow = System.Drawing.Color.CornflowerBlue;
		    this.numThreshLLow.Decimals = 1;
		    this.numThreshLLow.IsZeroOk = false;
		    this.numThreshLLow.Location = new System.Drawing.Point(48, 103);
		    this.numThreshLLow.LowerLimit = new decimal(new int[] {
		                    0,
		                    0,
		                    0,
		                    0});
		    this.numThreshLLow.MaxLength = 6;
		    this.numThreshLLow.Name = "numThreshLLow";
		    this.numThreshLLow.Size = new System.Drawing.Size(44, 23);
		    this.numThreshLLow.TabIndex = 201;
		    this.numThreshLLow.Tag = -2;
		    this.numThreshLLow.Text = "0.0";
		    this.numThreshLLow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		    this.numThreshLLow.UpperLimit = new decimal(new int[] {
		                    100,
		                    0,
		                    0,
		                    0});
		    this.numThreshLLow.Value = new decimal(new int[] {
		                    0,
		                    0,
		                    0,
		                    0});
		    // 
		    // numThreshLow
		    // 
		    this.numThreshLow.BackColor = System.Drawing.SystemColors.Window;
		    this.numThreshLow.BackColorHigh = System.Drawing.Color.Gold;
		    this.numThreshLow.BackColorInvalid = System.Drawing.Color.Tomato;
		    this.numThreshLow.BackColorLow = System.Drawing.Color.CornflowerBlue;
		    this.numThreshLow.Decimals = 1;
		    this.numThreshLow.IsZeroOk = false;
		    this.numThreshLow.Location = new System.Drawing.Point(48, 79);
		    this.numThreshLow.LowerLimit = new decimal(new int[] {
		                    0,
		                    0,
		                    0,
		                    0});
		    this.numThreshLow.MaxLength = 6;
		    this.numThreshLow.Name = "numThreshLow";
		    this.numThreshLow.Size = new System.Drawing.Size(44, 23);
		    this.numThreshLow.TabIndex = 200;
		    this.numThreshLow.Tag = -1;
		    this.numThreshLow.Text = "0.0";
		    this.numThreshLow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		    this.numThreshLow.UpperLimit = new decimal(new int[] {
		                    100,
		                    0,
		                    0,
		                    0});
		    this.numThreshLow.Value = new decimal(new int[] {
		                    0,
		                    0,
		                    0,
		                    0});
		    // 
		    // numThreshHigh
		    // 
		    this.numThreshHigh.BackColor = System.Drawing.SystemColors.Window;
		    this.numThreshHigh.BackColorHigh = System.Drawing.Color.Gold;
		    this.numThreshHigh.BackColorInvalid = System.Drawing.Color.Tomato;
		    this.numThreshHigh.BackColorLow = System.Drawing.Color.CornflowerBlue;
		    this.numThreshHigh.Decimals = 1;
		    this.numThreshHigh.IsZeroOk = false;
		    this.numThreshHigh.Location = new System.Drawing.Point(48, 55);
		    this.numThreshHigh.LowerLimit = new decimal(new int[] {
		                    0,
		                    0,
		                    0,
		                    0});
		    this.numThreshHigh.MaxLength = 6;
		    this.numThreshHigh.Name = "numThreshHigh";
		    this.numThreshHigh.Size = new System.Drawing.Size(44, 23);
		    this.numThreshHigh.TabIndex = 199;
		    this.numThreshHigh.Tag = 1;
		    this.numThreshHigh.Text = "0.0";
		    this.numThreshHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		    this.numThreshHigh.UpperLimit = new decimal(new int[] {
		                    100,
		                    0,
		                    0,
		                    0});
		    this.numThreshHigh.Value = new decimal(new int[] {
		                    0,
		                    0,
		                    0,
		                    0});
		    // 
		    // numThreshHHigh
		    // 
		    this.numThreshHHigh.BackColor = System.Drawing.SystemColors.Window;
		    this.numThreshHHigh.BackColorHigh = System.Drawing.Color.Gold;
		    this.numThreshHHigh.BackColorInvalid = System.Drawing.Color.Tomato;
		    this.numThreshHHigh.BackColorLow = System.Drawing.Color.CornflowerBlue;
		    this.numThreshHHigh.Decimals = 1;
		    this.numThreshHHigh.IsZeroOk = false;
		    this.numThreshHHigh.Location = new System.Drawing.Point(48, 31);
		    this.numThreshHHigh.LowerLimit = new decimal(new int[] {
		                    0,
		                    0,
		                    0,
		                    0});
		    this.numThreshHHigh.MaxLength = 6;
		    this.numThreshHHigh.Name = "numThreshHHigh";
		    this.numThreshHHigh.Size = new System.Drawing.Size(44, 23);
		    this.numThreshHHigh.TabIndex = 198;
		    this.numThreshHHigh.Tag = 2;
		    this.numThreshHHigh.Text = "0.0";
		    this.numThreshHHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		    this.numThreshHHigh.UpperLimit = new decimal(new int[] {
		                    100,
		                    0,
		                    0,
		                    0});
		    this.numThreshHHigh.Value = new decimal(new int[] {
		                    0,
		                    0,
		                    0,
		                    0});
		    // 
		    // lblHHigh
		    // 
		    this.lblHHigh.AutoSize = true;
		    this.lblHHigh.Location = new System.Drawing.Point(0, 35);
		    this.lblHHigh.Name = "lblHHigh";
		    this.lblHHigh.Size = new System.Drawing.Size(42, 15);
		    this.lblHHigh.TabIndex = 203;
		    this.lblHHigh.Text = "HHigh";
		    this.lblHHigh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // lblUnitHHigh
		    // 
		    this.lblUnitHHigh.AutoSize = true;
		    this.lblUnitHHigh.Location = new System.Drawing.Point(94, 35);
		    this.lblUnitHHigh.Name = "lblUnitHHigh";
		    this.lblUnitHHigh.Size = new System.Drawing.Size(17, 15);
		    this.lblUnitHHigh.TabIndex = 204;
		    this.lblUnitHHigh.Text = "%";
		    this.lblUnitHHigh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // lblHigh
		    // 
		    this.lblHigh.AutoSize = true;
		    this.lblHigh.Location = new System.Drawing.Point(0, 59);
		    this.lblHigh.Name = "lblHigh";
		    this.lblHigh.Size = new System.Drawing.Size(33, 15);
		    this.lblHigh.TabIndex = 205;
		    this.lblHigh.Text = "High";
		    this.lblHigh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // lblUnitHigh
		    // 
		    this.lblUnitHigh.AutoSize = true;
		    this.lblUnitHigh.Location = new System.Drawing.Point(94, 59);
		    this.lblUnitHigh.Name = "lblUnitHigh";
		    this.lblUnitHigh.Size = new System.Drawing.Size(17, 15);
		    this.lblUnitHigh.TabIndex = 206;
		    this.lblUnitHigh.Text = "%";
		    this.lblUnitHigh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // lblLow
		    // 
		    this.lblLow.AutoSize = true;
		    this.lblLow.Location = new System.Drawing.Point(0, 83);
		    this.lblLow.Name = "lblLow";
		    this.lblLow.Size = new System.Drawing.Size(29, 15);
		    this.lblLow.TabIndex = 207;
		    this.lblLow.Text = "Low";
		    this.lblLow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // lblUnitLow
		    // 
		    this.lblUnitLow.AutoSize = true;
		    this.lblUnitLow.Location = new System.Drawing.Point(94, 83);
		    this.lblUnitLow.Name = "lblUnitLow";
		    this.lblUnitLow.Size = new System.Drawing.Size(17, 15);
		    this.lblUnitLow.TabIndex = 208;
		    this.lblUnitLow.Text = "%";
		    this.lblUnitLow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // lblLLow
		    // 
		    this.lblLLow.AutoSize = true;
		    this.lblLLow.Location = new System.Drawing.Point(0, 107);
		    this.lblLLow.Name = "lblLLow";
		    this.lblLLow.Size = new System.Drawing.Size(35, 15);
		    this.lblLLow.TabIndex = 209;
		    this.lblLLow.Text = "LLow";
		    this.lblLLow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // lblUnitLLow
		    // 
		    this.lblUnitLLow.AutoSize = true;
		    this.lblUnitLLow.Location = new System.Drawing.Point(94, 107);
		    this.lblUnitLLow.Name = "lblUnitLLow";
		    this.lblUnitLLow.Size = new System.Drawing.Size(17, 15);
		    this.lblUnitLLow.TabIndex = 210;
		    this.lblUnitLLow.Text = "%";
		    this.lblUnitLLow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // label2
		    // 
		    this.label2.Location = new System.Drawing.Point(53, 14);
		    this.label2.Name = "label2";
		    this.label2.Size = new System.Drawing.Size(60, 13);
		    this.label2.TabIndex = 202;
		    this.label2.Text = "Threshold";
		    this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		    // 
		    // ctlConfigPanelAlarmTiered
		    // 
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
		    this.BackColor = System.Drawing.SystemColors.Control;
		    this.Controls.Add(this.lblHeader);
		    this.Controls.Add(this.numThreshLLow);
		    this.Controls.Add(this.numThreshLow);
		    this.Controls.Add(this.numThreshHigh);
		    this.Controls.Add(this.numThreshHHigh);
		    this.Controls.Add(this.lblHHigh);
		    this.Controls.Add(this.lblUnitHHigh);
		    this.Controls.Add(this.lblHigh);
		    this.Controls.Add(this.lblUnitHigh);
		    this.Controls.Add(this.lblLow);
		    this.Controls.Add(this.lblUnitLow);
		    this.Controls.Add(this.lblLLow);
		    this.Controls.Add(this.lblUnitLLow);
		    this.Controls.Add(this.label2);
		    this.Name = "ctlConfigPanelAlarmTiered";
		    this.Size = new System.Drawing.Size(118, 181);
		    this.Controls.SetChildIndex(this.modEditKey, 0);
		    this.Controls.SetChildIndex(this.label2, 0);
		    this.Controls.SetChildIndex(this.lblUnitLLow, 0);
		    this.Controls.SetChildIndex(this.lblLLow, 0);
		    this.Controls.SetChildIndex(this.lblUnitLow, 0);
		    this.Controls.SetChildIndex(this.lblLow, 0);
		    this.Controls.SetChildIndex(this.lblUnitHigh, 0);
		    this.Controls.SetChildIndex(this.lblHigh, 0);
		    this.Controls.SetChildIndex(this.lblUnitHHigh, 0);
		    this.Controls.SetChildIndex(this.lblHHigh, 0);
		    this.Controls.SetChildIndex(this.numThreshHHigh, 0);
		    this.Controls.SetChildIndex(this.numThreshHigh, 0);
		    this.Controls.SetChildIndex(this.numThreshLow, 0);
		    this.Controls.SetChildIndex(this.numThreshLLow, 0);
		    this.Controls.SetChildIndex(this.lblHeader, 0);
		    this.ResumeLayout(false);
		    this.PerformLayout();

		}
		#endregion

		public ctlConfigPanelAlarmTiered()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Both arrays must be filled before Unit is assigned, because its setter calls
			// UpdateControls, which loops over them.
			lstUnitLabels = new Label[] { lblUnitLLow, lblUnitLow, lblUnitHigh, lblUnitHHigh };
			lstThresholdControls = new NumericBox[] { numThreshLLow, numThreshLow, numThreshHigh, numThreshHHigh };
			Unit = "?";
		}

        public bool Relative
        {
            get { return bRelative; }
            set { bRelative = value; UpdateControls(); }
        }

        public string Unit
        {
            get { return strUnit; }
            set { strUnit = value; UpdateControls(); }
        }

        public string Header
        {
            get { return lblHeader.Text; }
            set { lblHeader.Text = value; }
        }

        public override object GetConfiguration()
		{
            // A disabled panel yields null rather than a configuration.
            if (!bEnabled) return null;
		    clsAlarmConfig oAlarms = new clsAlarmConfig(bRelative);
		    foreach (NumericBox oNumThresh in lstThresholdControls)
		    {
                // Boxes disabled by SetConfiguration for unused levels are skipped, so no
                // threshold is written for those levels.
                if (oNumThresh.Enabled)
                    oAlarms.SetLevelThreshold((AlarmLevel)oNumThresh.Tag, oNumThresh.Value);
            }
			base.GetConfiguration();
			return oAlarms;
		}

		public override void SetConfiguration(object objConfiguration)
		{
			base.SetConfiguration (objConfiguration);
            if (objConfiguration == null) return;
			clsAlarmConfig oAlarms = (clsAlarmConfig)objConfiguration;
			// Change events are suppressed while values are loaded in code, and the flag is
			// cleared at the end.
			bSuppressEvent = true;

			bRelative = oAlarms.IsRelative;
		    // Refreshed before the values are set, so the unit labels and upper limits already
		    // match the loaded mode.
		    UpdateControls();
		    AlarmLevel eAlarmLevel;
		    foreach (NumericBox oNumThresh in lstThresholdControls)
		    {
                eAlarmLevel = (AlarmLevel)oNumThresh.Tag;
                // A negative threshold marks the level as unused: the box is disabled and its
                // displayed value is left unchanged.
                if (oAlarms.GetLevelThreshold(eAlarmLevel) < 0)
                    oNumThresh.Enabled = false;
                else
                {
                    oNumThresh.Enabled = true;
                    oNumThresh.InitValue = oAlarms.GetLevelThreshold(eAlarmLevel);
                }
		    }
            bSuppressEvent = false;
		}

		private void numThreshold_ValueChanged(object sender, EventArgs e)
		{
		}

		protected override bool ValidateSettings()
		{
			return true;
		}

		protected virtual void InitializeControls()
		{
			// Hides the inherited edit key and routes each threshold change to
			// ControlSetting_Changed.
			modEditKey.Hidden = true;

			foreach (NumericBox oNumThresh in lstThresholdControls)
			{
				oNumThresh.ValueChanged += new EventHandler(ControlSetting_Changed);
			}
		}

        protected virtual void UpdateControls()
        {
            // For example, Relative true gives "%" labels and a limit of 100, while Relative false
            // with Unit "mA" gives "mA" labels and a limit of 32000.
            string strRangeUnit = bRelative ? "%" : strUnit;
            foreach (Label oUnitLabel in lstUnitLabels)
			{
				oUnitLabel.Text = strRangeUnit;
			}

			decimal decUpperLimit = bRelative ? 100M : 32000M;
			foreach (NumericBox oNumThresh in lstThresholdControls)
			{
				oNumThresh.UpperLimit = decUpperLimit;
			}
		}
	}
}
