/*
 * Extends the tiered alarm panel with six whole-second delay boxes, one for each alarm level plus
 * OFF and ON, in a column beside the inherited threshold boxes. The constructor lays out the
 * controls, then collects the delay boxes into an array, then wires their events, in that order.
 * SetConfiguration lets the base load first, then fills or disables each delay box.
 * GetConfiguration takes the base's clsAlarmConfig and adds the enabled boxes' delays to it, keyed
 * by the level in each box's Tag.
 */
using Instrument;
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace NetConfig
{
    public class ctlConfigPanelAlarmLatch : ctlConfigPanelAlarmTiered
    {
        private IContainer components;
        private NumericBox numDelayOff;
        private NumericBox numDelayOn;
        private NumericBox numDelayLLow;
        private NumericBox numDelayLow;
        private NumericBox numDelayHigh;
        private NumericBox numDelayHHigh;
        private Label lblLevelOn;
        private Label lblLevelOff;
        private Label label52;
        private NumericBox[] lstDelayControls;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Moves the inherited threshold, unit and key controls right to make room for the delay
        /// column at x=48, and sets each delay box's Tag to its AlarmLevel. Each SetChildIndex(…,
        /// 0) brings that control to the front, so modEditKey, set last, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.numDelayOff = new NumericBox();
            this.numDelayOn = new NumericBox();
            this.numDelayLLow = new NumericBox();
            this.numDelayLow = new NumericBox();
            this.numDelayHigh = new NumericBox();
            this.numDelayHHigh = new NumericBox();
            this.lblLevelOn = new Label();
            this.lblLevelOff = new Label();
            this.label52 = new Label();
            this.SuspendLayout();
            this.numThreshLLow.Location = new System.Drawing.Point(101, 103);
            this.numThreshLow.Location = new System.Drawing.Point(101, 79);
            this.numThreshHigh.Location = new System.Drawing.Point(101, 55);
            this.numThreshHHigh.Location = new System.Drawing.Point(101, 31);
            this.lblUnitHHigh.Location = new System.Drawing.Point(147, 35);
            this.lblUnitHigh.Location = new System.Drawing.Point(147, 59);
            this.lblUnitLow.Location = new System.Drawing.Point(147, 83);
            this.lblUnitLLow.Location = new System.Drawing.Point(147, 107);
            this.label2.Location = new System.Drawing.Point(100, 16);
            this.modEditKey.Location = new System.Drawing.Point(98, 148);
            this.modEditKey.TabIndex = 12;
            this.numDelayOff.BackColor = System.Drawing.SystemColors.Window;
            this.numDelayOff.BackColorHigh = System.Drawing.Color.Gold;
            this.numDelayOff.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numDelayOff.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numDelayOff.Decimals = 0;
            this.numDelayOff.IsZeroOk = false;
            this.numDelayOff.Location = new System.Drawing.Point(48, 127);
            this.numDelayOff.LowerLimit = 0M;
            this.numDelayOff.MaxLength = 5;
            this.numDelayOff.Name = "numDelayOff";
            this.numDelayOff.Size = new System.Drawing.Size(41, 23);
            this.numDelayOff.TabIndex = 8;
            this.numDelayOff.Tag = (object)Instrument.AlarmLevel.Normal;
            this.numDelayOff.Text = "0";
            this.numDelayOff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numDelayOff.UpperLimit = 32767M;
            this.numDelayOff.Value = 0M;
            this.numDelayOn.BackColor = System.Drawing.SystemColors.Window;
            this.numDelayOn.BackColorHigh = System.Drawing.Color.Gold;
            this.numDelayOn.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numDelayOn.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numDelayOn.Decimals = 0;
            this.numDelayOn.IsZeroOk = false;
            this.numDelayOn.Location = new System.Drawing.Point(48, 151);
            this.numDelayOn.LowerLimit = 0M;
            this.numDelayOn.MaxLength = 5;
            this.numDelayOn.Name = "numDelayOn";
            this.numDelayOn.Size = new System.Drawing.Size(41, 23);
            this.numDelayOn.TabIndex = 10;
            this.numDelayOn.Tag = (object)Instrument.AlarmLevel.On;
            this.numDelayOn.Text = "0";
            this.numDelayOn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numDelayOn.UpperLimit = 32767M;
            this.numDelayOn.Value = 0M;
            this.numDelayLLow.BackColor = System.Drawing.SystemColors.Window;
            this.numDelayLLow.BackColorHigh = System.Drawing.Color.Gold;
            this.numDelayLLow.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numDelayLLow.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numDelayLLow.Decimals = 0;
            this.numDelayLLow.IsZeroOk = false;
            this.numDelayLLow.Location = new System.Drawing.Point(48, 103);
            this.numDelayLLow.LowerLimit = 0M;
            this.numDelayLLow.MaxLength = 5;
            this.numDelayLLow.Name = "numDelayLLow";
            this.numDelayLLow.Size = new System.Drawing.Size(41, 23);
            this.numDelayLLow.TabIndex = 6;
            this.numDelayLLow.Tag = (object)Instrument.AlarmLevel.LowLow;
            this.numDelayLLow.Text = "0";
            this.numDelayLLow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numDelayLLow.UpperLimit = 32767M;
            this.numDelayLLow.Value = 0M;
            this.numDelayLow.BackColor = System.Drawing.SystemColors.Window;
            this.numDelayLow.BackColorHigh = System.Drawing.Color.Gold;
            this.numDelayLow.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numDelayLow.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numDelayLow.Decimals = 0;
            this.numDelayLow.IsZeroOk = false;
            this.numDelayLow.Location = new System.Drawing.Point(48, 79);
            this.numDelayLow.LowerLimit = 0M;
            this.numDelayLow.MaxLength = 5;
            this.numDelayLow.Name = "numDelayLow";
            this.numDelayLow.Size = new System.Drawing.Size(41, 23);
            this.numDelayLow.TabIndex = 4;
            this.numDelayLow.Tag = (object)Instrument.AlarmLevel.Low;
            this.numDelayLow.Text = "0";
            this.numDelayLow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numDelayLow.UpperLimit = 32767M;
            this.numDelayLow.Value = 0M;
            this.numDelayHigh.BackColor = System.Drawing.SystemColors.Window;
            this.numDelayHigh.BackColorHigh = System.Drawing.Color.Gold;
            this.numDelayHigh.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numDelayHigh.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numDelayHigh.Decimals = 0;
            this.numDelayHigh.IsZeroOk = false;
            this.numDelayHigh.Location = new System.Drawing.Point(48, 55);
            this.numDelayHigh.LowerLimit = 0M;
            this.numDelayHigh.MaxLength = 5;
            this.numDelayHigh.Name = "numDelayHigh";
            this.numDelayHigh.Size = new System.Drawing.Size(41, 23);
            this.numDelayHigh.TabIndex = 2;
            this.numDelayHigh.Tag = (object)Instrument.AlarmLevel.High;
            this.numDelayHigh.Text = "0";
            this.numDelayHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numDelayHigh.UpperLimit = 32767M;
            this.numDelayHigh.Value = 0M;
            this.numDelayHHigh.BackColor = System.Drawing.SystemColors.Window;
            this.numDelayHHigh.BackColorHigh = System.Drawing.Color.Gold;
            this.numDelayHHigh.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numDelayHHigh.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numDelayHHigh.Decimals = 0;
            this.numDelayHHigh.IsZeroOk = false;
            this.numDelayHHigh.Location = new System.Drawing.Point(48, 31);
            this.numDelayHHigh.LowerLimit = 0M;
            this.numDelayHHigh.MaxLength = 5;
            this.numDelayHHigh.Name = "numDelayHHigh";
            this.numDelayHHigh.Size = new System.Drawing.Size(41, 23);
            this.numDelayHHigh.TabIndex = 0;
            this.numDelayHHigh.Tag = (object)Instrument.AlarmLevel.HighHigh;
            this.numDelayHHigh.Text = "0";
            this.numDelayHHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numDelayHHigh.UpperLimit = 32767M;
            this.numDelayHHigh.Value = 0M;
            this.lblLevelOn.AutoSize = true;
            this.lblLevelOn.Location = new System.Drawing.Point(1, 155);
            this.lblLevelOn.Name = "lblLevelOn";
            this.lblLevelOn.Size = new System.Drawing.Size(25, 15);
            this.lblLevelOn.TabIndex = 196;
            this.lblLevelOn.Text = "ON";
            this.lblLevelOn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLevelOff.AutoSize = true;
            this.lblLevelOff.Location = new System.Drawing.Point(1, 131);
            this.lblLevelOff.Name = "lblLevelOff";
            this.lblLevelOff.Size = new System.Drawing.Size(28, 15);
            this.lblLevelOff.TabIndex = 195;
            this.lblLevelOff.Text = "OFF";
            this.lblLevelOff.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label52.Location = new System.Drawing.Point(50, 0);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(38, 31);
            this.label52.TabIndex = 185;
            this.label52.Text = "Delay (sec)";
            this.label52.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add((Control)this.numDelayOff);
            this.Controls.Add((Control)this.numDelayOn);
            this.Controls.Add((Control)this.numDelayLLow);
            this.Controls.Add((Control)this.numDelayLow);
            this.Controls.Add((Control)this.numDelayHigh);
            this.Controls.Add((Control)this.numDelayHHigh);
            this.Controls.Add((Control)this.lblLevelOn);
            this.Controls.Add((Control)this.lblLevelOff);
            this.Controls.Add((Control)this.label52);
            this.Name = "ctlConfigPanelAlarmLatch";
            this.Size = new System.Drawing.Size(167, 175);
            this.Controls.SetChildIndex((Control)this.label2, 0);
            this.Controls.SetChildIndex((Control)this.lblUnitLLow, 0);
            this.Controls.SetChildIndex((Control)this.lblLLow, 0);
            this.Controls.SetChildIndex((Control)this.lblUnitLow, 0);
            this.Controls.SetChildIndex((Control)this.lblLow, 0);
            this.Controls.SetChildIndex((Control)this.lblUnitHigh, 0);
            this.Controls.SetChildIndex((Control)this.lblHigh, 0);
            this.Controls.SetChildIndex((Control)this.lblUnitHHigh, 0);
            this.Controls.SetChildIndex((Control)this.lblHHigh, 0);
            this.Controls.SetChildIndex((Control)this.numThreshHHigh, 0);
            this.Controls.SetChildIndex((Control)this.numThreshHigh, 0);
            this.Controls.SetChildIndex((Control)this.numThreshLow, 0);
            this.Controls.SetChildIndex((Control)this.numThreshLLow, 0);
            this.Controls.SetChildIndex((Control)this.lblHeader, 0);
            this.Controls.SetChildIndex((Control)this.label52, 0);
            this.Controls.SetChildIndex((Control)this.lblLevelOff, 0);
            this.Controls.SetChildIndex((Control)this.lblLevelOn, 0);
            this.Controls.SetChildIndex((Control)this.numDelayHHigh, 0);
            this.Controls.SetChildIndex((Control)this.numDelayHigh, 0);
            this.Controls.SetChildIndex((Control)this.numDelayLow, 0);
            this.Controls.SetChildIndex((Control)this.numDelayLLow, 0);
            this.Controls.SetChildIndex((Control)this.numDelayOn, 0);
            this.Controls.SetChildIndex((Control)this.numDelayOff, 0);
            this.Controls.SetChildIndex((Control)this.modEditKey, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ctlConfigPanelAlarmLatch()
        {
            this.InitializeComponent();
            // Order is positional only; each box's Tag carries its AlarmLevel, which
            // GetConfiguration and SetConfiguration read, so the Tag must match the box it sits
            // on.
            this.lstDelayControls = new NumericBox[6]{ this.numDelayLLow, this.numDelayLow, this.numDelayHigh, this.numDelayHHigh, this.numDelayOff, this.numDelayOn };
            this.InitializeControls();
        }

        public override object GetConfiguration()
        {
            // A disabled panel contributes no configuration at all, not even thresholds from the
            // base class.
            if (!bEnabled)
                return null;
            // Delays are written onto the same object the base filled with thresholds, so the
            // returned config carries both.
            clsAlarmConfig objConfiguration = (clsAlarmConfig)base.GetConfiguration();
            foreach (NumericBox lstDelayControl in this.lstDelayControls)
            {
                // Disabled boxes are skipped, so levels read back with a negative delay are never
                // written with a value.
                if (lstDelayControl.Enabled)
                    objConfiguration.SetLevelDelay((AlarmLevel)lstDelayControl.Tag, lstDelayControl.Value);
            }
            return objConfiguration;
        }

        public override void SetConfiguration(object objConfiguration)
        {
            // The base gets the config first, null included; on null the delay boxes keep their
            // current values.
            base.SetConfiguration(objConfiguration);
            if (objConfiguration == null)
                return;
            clsAlarmConfig alarmConfig = (clsAlarmConfig)objConfiguration;
            // Raised while loading so InitValue assignments are not reported as user edits through
            // ControlSetting_Changed.
            this.bSuppressEvent = true;
            foreach (NumericBox lstDelayControl in this.lstDelayControls)
            {
                AlarmLevel tag = (AlarmLevel)lstDelayControl.Tag;
                // A negative delay from the config marks a level the meter has no delay for; the
                // box is disabled and keeps its old value.
                if (alarmConfig.GetLevelDelay(tag) < 0M)
                {
                    lstDelayControl.Enabled = false;
                }
                else
                {
                    lstDelayControl.Enabled = true;
                    // For example, a delay of 5 shows 5 and re-enables a box that an earlier
                    // config had disabled.
                    lstDelayControl.InitValue = alarmConfig.GetLevelDelay(tag);
                }
            }
            this.bSuppressEvent = false;
        }

        private void numDelay_ValueChanged(object sender, EventArgs e)
        {
        }

        protected override bool ValidateSettings()
        {
            // Returns true without calling base validation; the delay boxes carry their own limits
            // of 0 to 32767.
            return true;
        }

        protected override void InitializeControls()
        {
            base.InitializeControls();
            // Runs after lstDelayControls is filled in the constructor; calling it earlier would
            // hit a null array.
            foreach (NumericBox lstDelayControl in this.lstDelayControls)
                lstDelayControl.ValueChanged += new EventHandler(this.ControlSetting_Changed);
        }
    }
}
