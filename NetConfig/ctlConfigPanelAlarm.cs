/*
 * Edits one alarm's settings and converts them to and from a clsAlarmConfig. A setpoint panel for
 * threshold alarms and a transition panel for digital alarms share one position. The Digital
 * property switches between them, and both GetConfiguration and SetConfiguration read it as the
 * mode. After the designer code, the constructor runs InitializeControls, which builds the
 * four-entry output checkbox array and routes every edit control's change event to
 * ControlSetting_Changed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Instrument;

namespace NetConfig
{
    public class ctlConfigPanelAlarm : ctlConfigPanel
    {

        #region " Windows Form Designer generated code "

        public ctlConfigPanelAlarm()
        {

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call
            InitializeControls();

        }

        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkEnabled;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkDigitalOut1;
        private System.Windows.Forms.CheckBox chkDigitalOut2;
        private System.Windows.Forms.CheckBox chkDigitalOut3;
        private System.Windows.Forms.CheckBox chkDigitalOut4;
        private NetConfig.NumericBox numPickupSetpoint;
        private NetConfig.NumericBox numDropoutSetpoint;
        private NetConfig.NumericBox numPickupDelay;
        private NetConfig.NumericBox numDropoutDelay;
        private System.Windows.Forms.ComboBox cboPriority;
        private System.Windows.Forms.Label lblPickupUnit;
        private System.Windows.Forms.Label lblDropoutUnit;
        private System.Windows.Forms.Panel pnlDigital;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton optDigitalHiLo;
        private System.Windows.Forms.RadioButton optDigitalLoHi;
        private System.Windows.Forms.Panel pnlSetpoint;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.   
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.chkDigitalOut1 = new System.Windows.Forms.CheckBox();
            this.chkDigitalOut2 = new System.Windows.Forms.CheckBox();
            this.chkDigitalOut3 = new System.Windows.Forms.CheckBox();
            this.chkDigitalOut4 = new System.Windows.Forms.CheckBox();
            this.numPickupSetpoint = new NetConfig.NumericBox();
            this.numDropoutSetpoint = new NetConfig.NumericBox();
            this.numPickupDelay = new NetConfig.NumericBox();
            this.numDropoutDelay = new NetConfig.NumericBox();
            this.cboPriority = new System.Windows.Forms.ComboBox();
            this.lblPickupUnit = new System.Windows.Forms.Label();
            this.lblDropoutUnit = new System.Windows.Forms.Label();
            this.pnlDigital = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.optDigitalHiLo = new System.Windows.Forms.RadioButton();
            this.optDigitalLoHi = new System.Windows.Forms.RadioButton();
            this.pnlSetpoint = new System.Windows.Forms.Panel();
            this.pnlDigital.SuspendLayout();
            this.pnlSetpoint.SuspendLayout();
            this.SuspendLayout();
            // 
            // modEditKey
            // 
            this.modEditKey.Location = new System.Drawing.Point(253, 73);
            this.modEditKey.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Priority";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(2, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Pickup";
            // 
            // chkEnabled
            // 
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Location = new System.Drawing.Point(137, 5);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(61, 19);
            this.chkEnabled.TabIndex = 1;
            this.chkEnabled.Text = "Enable";
            this.chkEnabled.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(2, 76);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "Dropout";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 2);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Setpoint";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(53, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Delay (sec)";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(233, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(87, 15);
            this.label6.TabIndex = 8;
            this.label6.Text = "Digital Outputs";
            // 
            // chkDigitalOut1
            // 
            this.chkDigitalOut1.AutoSize = true;
            this.chkDigitalOut1.Location = new System.Drawing.Point(250, 27);
            this.chkDigitalOut1.Name = "chkDigitalOut1";
            this.chkDigitalOut1.Size = new System.Drawing.Size(32, 19);
            this.chkDigitalOut1.TabIndex = 6;
            this.chkDigitalOut1.Text = "1";
            this.chkDigitalOut1.UseVisualStyleBackColor = true;
            // 
            // chkDigitalOut2
            // 
            this.chkDigitalOut2.AutoSize = true;
            this.chkDigitalOut2.Location = new System.Drawing.Point(288, 27);
            this.chkDigitalOut2.Name = "chkDigitalOut2";
            this.chkDigitalOut2.Size = new System.Drawing.Size(32, 19);
            this.chkDigitalOut2.TabIndex = 7;
            this.chkDigitalOut2.Text = "2";
            this.chkDigitalOut2.UseVisualStyleBackColor = true;
            // 
            // chkDigitalOut3
            // 
            this.chkDigitalOut3.AutoSize = true;
            this.chkDigitalOut3.Location = new System.Drawing.Point(250, 49);
            this.chkDigitalOut3.Name = "chkDigitalOut3";
            this.chkDigitalOut3.Size = new System.Drawing.Size(32, 19);
            this.chkDigitalOut3.TabIndex = 8;
            this.chkDigitalOut3.Text = "3";
            this.chkDigitalOut3.UseVisualStyleBackColor = true;
            // 
            // chkDigitalOut4
            // 
            this.chkDigitalOut4.AutoSize = true;
            this.chkDigitalOut4.Location = new System.Drawing.Point(288, 49);
            this.chkDigitalOut4.Name = "chkDigitalOut4";
            this.chkDigitalOut4.Size = new System.Drawing.Size(32, 19);
            this.chkDigitalOut4.TabIndex = 9;
            this.chkDigitalOut4.Text = "4";
            this.chkDigitalOut4.UseVisualStyleBackColor = true;
            // 
            // numPickupSetpoint
            // 
            this.numPickupSetpoint.BackColor = System.Drawing.SystemColors.Window;
            this.numPickupSetpoint.BackColorHigh = System.Drawing.Color.Gold;
            this.numPickupSetpoint.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numPickupSetpoint.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numPickupSetpoint.Decimals = 0;
            this.numPickupSetpoint.IsZeroOk = false;
            this.numPickupSetpoint.Location = new System.Drawing.Point(3, 20);
            this.numPickupSetpoint.LowerLimit = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numPickupSetpoint.Name = "numPickupSetpoint";
            this.numPickupSetpoint.Size = new System.Drawing.Size(62, 23);
            this.numPickupSetpoint.TabIndex = 0;
            this.numPickupSetpoint.Text = "0";
            this.numPickupSetpoint.UpperLimit = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPickupSetpoint.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // numDropoutSetpoint
            // 
            this.numDropoutSetpoint.BackColor = System.Drawing.SystemColors.Window;
            this.numDropoutSetpoint.BackColorHigh = System.Drawing.Color.Gold;
            this.numDropoutSetpoint.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numDropoutSetpoint.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numDropoutSetpoint.Decimals = 0;
            this.numDropoutSetpoint.IsZeroOk = false;
            this.numDropoutSetpoint.Location = new System.Drawing.Point(3, 46);
            this.numDropoutSetpoint.LowerLimit = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numDropoutSetpoint.Name = "numDropoutSetpoint";
            this.numDropoutSetpoint.Size = new System.Drawing.Size(62, 23);
            this.numDropoutSetpoint.TabIndex = 1;
            this.numDropoutSetpoint.Text = "0";
            this.numDropoutSetpoint.UpperLimit = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numDropoutSetpoint.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // numPickupDelay
            // 
            this.numPickupDelay.BackColor = System.Drawing.SystemColors.Window;
            this.numPickupDelay.BackColorHigh = System.Drawing.Color.Gold;
            this.numPickupDelay.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numPickupDelay.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numPickupDelay.Decimals = 0;
            this.numPickupDelay.IsZeroOk = false;
            this.numPickupDelay.Location = new System.Drawing.Point(53, 47);
            this.numPickupDelay.LowerLimit = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numPickupDelay.Name = "numPickupDelay";
            this.numPickupDelay.Size = new System.Drawing.Size(62, 23);
            this.numPickupDelay.TabIndex = 2;
            this.numPickupDelay.Text = "0";
            this.numPickupDelay.UpperLimit = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPickupDelay.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // numDropoutDelay
            // 
            this.numDropoutDelay.BackColor = System.Drawing.SystemColors.Window;
            this.numDropoutDelay.BackColorHigh = System.Drawing.Color.Gold;
            this.numDropoutDelay.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numDropoutDelay.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numDropoutDelay.Decimals = 0;
            this.numDropoutDelay.IsZeroOk = false;
            this.numDropoutDelay.Location = new System.Drawing.Point(53, 73);
            this.numDropoutDelay.LowerLimit = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numDropoutDelay.Name = "numDropoutDelay";
            this.numDropoutDelay.Size = new System.Drawing.Size(62, 23);
            this.numDropoutDelay.TabIndex = 3;
            this.numDropoutDelay.Text = "0";
            this.numDropoutDelay.UpperLimit = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numDropoutDelay.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // cboPriority
            // 
            this.cboPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPriority.FormattingEnabled = true;
            this.cboPriority.Location = new System.Drawing.Point(49, 2);
            this.cboPriority.Name = "cboPriority";
            this.cboPriority.Size = new System.Drawing.Size(71, 23);
            this.cboPriority.TabIndex = 0;
            // 
            // lblPickupUnit
            // 
            this.lblPickupUnit.AutoSize = true;
            this.lblPickupUnit.Location = new System.Drawing.Point(67, 23);
            this.lblPickupUnit.Name = "lblPickupUnit";
            this.lblPickupUnit.Size = new System.Drawing.Size(12, 15);
            this.lblPickupUnit.TabIndex = 18;
            this.lblPickupUnit.Text = "?";
            // 
            // lblDropoutUnit
            // 
            this.lblDropoutUnit.AutoSize = true;
            this.lblDropoutUnit.Location = new System.Drawing.Point(67, 49);
            this.lblDropoutUnit.Name = "lblDropoutUnit";
            this.lblDropoutUnit.Size = new System.Drawing.Size(12, 15);
            this.lblDropoutUnit.TabIndex = 21;
            this.lblDropoutUnit.Text = "?";
            // 
            // pnlDigital
            // 
            this.pnlDigital.Controls.Add(this.label8);
            this.pnlDigital.Controls.Add(this.optDigitalHiLo);
            this.pnlDigital.Controls.Add(this.optDigitalLoHi);
            this.pnlDigital.Location = new System.Drawing.Point(107, 19);
            this.pnlDigital.Name = "pnlDigital";
            this.pnlDigital.Size = new System.Drawing.Size(110, 72);
            this.pnlDigital.TabIndex = 5;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 2);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(82, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Transition";
            this.label8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // optDigitalHiLo
            // 
            this.optDigitalHiLo.AutoSize = true;
            this.optDigitalHiLo.Location = new System.Drawing.Point(5, 47);
            this.optDigitalHiLo.Name = "optDigitalHiLo";
            this.optDigitalHiLo.Size = new System.Drawing.Size(90, 19);
            this.optDigitalHiLo.TabIndex = 1;
            this.optDigitalHiLo.TabStop = true;
            this.optDigitalHiLo.Text = "High to Low";
            this.optDigitalHiLo.UseVisualStyleBackColor = true;
            // 
            // optDigitalLoHi
            // 
            this.optDigitalLoHi.AutoSize = true;
            this.optDigitalLoHi.Location = new System.Drawing.Point(5, 21);
            this.optDigitalLoHi.Name = "optDigitalLoHi";
            this.optDigitalLoHi.Size = new System.Drawing.Size(90, 19);
            this.optDigitalLoHi.TabIndex = 0;
            this.optDigitalLoHi.TabStop = true;
            this.optDigitalLoHi.Text = "Low to High";
            this.optDigitalLoHi.UseVisualStyleBackColor = true;
            // 
            // pnlSetpoint
            // 
            this.pnlSetpoint.Controls.Add(this.numPickupSetpoint);
            this.pnlSetpoint.Controls.Add(this.label4);
            this.pnlSetpoint.Controls.Add(this.lblDropoutUnit);
            this.pnlSetpoint.Controls.Add(this.numDropoutSetpoint);
            this.pnlSetpoint.Controls.Add(this.lblPickupUnit);
            this.pnlSetpoint.Location = new System.Drawing.Point(126, 27);
            this.pnlSetpoint.Name = "pnlSetpoint";
            this.pnlSetpoint.Size = new System.Drawing.Size(110, 72);
            this.pnlSetpoint.TabIndex = 4;
            // 
            // ctlConfigPanelAlarm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlDigital);
            this.Controls.Add(this.pnlSetpoint);
            this.Controls.Add(this.cboPriority);
            this.Controls.Add(this.numDropoutDelay);
            this.Controls.Add(this.numPickupDelay);
            this.Controls.Add(this.chkDigitalOut4);
            this.Controls.Add(this.chkDigitalOut3);
            this.Controls.Add(this.chkDigitalOut2);
            this.Controls.Add(this.chkDigitalOut1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkEnabled);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ctlConfigPanelAlarm";
            this.Size = new System.Drawing.Size(318, 100);
            this.Controls.SetChildIndex(this.modEditKey, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.chkEnabled, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.chkDigitalOut1, 0);
            this.Controls.SetChildIndex(this.chkDigitalOut2, 0);
            this.Controls.SetChildIndex(this.chkDigitalOut3, 0);
            this.Controls.SetChildIndex(this.chkDigitalOut4, 0);
            this.Controls.SetChildIndex(this.numPickupDelay, 0);
            this.Controls.SetChildIndex(this.numDropoutDelay, 0);
            this.Controls.SetChildIndex(this.cboPriority, 0);
            this.Controls.SetChildIndex(this.pnlSetpoint, 0);
            this.Controls.SetChildIndex(this.pnlDigital, 0);
            this.pnlDigital.ResumeLayout(false);
            this.pnlDigital.PerformLayout();
            this.pnlSetpoint.ResumeLayout(false);
            this.pnlSetpoint.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region " Public Methods "
        /// <summary>
        /// Returns null when the control itself is disabled; chkEnabled is separate and becomes the
        /// alarm's Enabled flag.
        /// </summary>
        public override object GetConfiguration()
        {

            if (!this.Enabled)
            {
                return null;
            }

            clsAlarmConfig objAlarm = null;
            // In digital mode no setpoints are passed, only whether Low to High is checked plus
            // the two delays.
            if (this.Digital)
            {
                objAlarm = new
                    clsAlarmConfig(this.optDigitalLoHi.Checked, this.numPickupDelay.Value, this.numDropoutDelay.Value);
            }
            else
            {
                objAlarm = new
                    clsAlarmConfig(this.numPickupSetpoint.Value, this.numPickupDelay.Value, this.numDropoutSetpoint.Value, this.numDropoutDelay.Value);
            }

            objAlarm.Enabled = this.chkEnabled.Checked;
            // The unboxing cast needs an item selected in cboPriority.
            objAlarm.Priority = (AlarmPriority)this.cboPriority.SelectedItem;

            // The length follows the checkbox array, so the result has four outputs, with index 0
            // being output 1.
            objAlarm.DigitalOutputs = new bool[this.lstDigitalOutputChecks.Length];
            for (int i = 0; i < this.lstDigitalOutputChecks.Length; i++)
            {
                objAlarm.DigitalOutputs[i] = this.lstDigitalOutputChecks[i].Checked;
            }

            base.GetConfiguration();

            return objAlarm;

        }

        public override void SetConfiguration(object objConfiguration)
        {

            // The base call runs before the null check, so a null configuration still reaches it
            // but leaves these controls as they were.
            base.SetConfiguration(objConfiguration);

            if (objConfiguration == null)
            {
                return;
            }

            clsAlarmConfig objAlarm = (clsAlarmConfig)objConfiguration;

            // Set before and cleared after every control write below, so each change event raised
            // while loading falls within the flag.
            this.bSuppressEvent = true;

            // Selection works by value because the boxed enum items compare equal to the boxed
            // priority, matching one of the four items added in InitializeControls.
            this.cboPriority.SelectedItem = objAlarm.Priority;
            this.chkEnabled.Checked = objAlarm.Enabled;

            // Assigns the alarm's mode to Digital, which swaps the visible panel, and then
            // branches on that new mode.
            if (this.Digital = objAlarm.Digital)
            {
                this.optDigitalLoHi.Checked = (objAlarm.GetLevelThreshold(AlarmLevel.High) != 0);
                // Order matters when both thresholds are non-zero: checking High to Low last
                // unchecks its sibling, so it wins. When both are zero, neither option is checked.
                this.optDigitalHiLo.Checked = (objAlarm.GetLevelThreshold(AlarmLevel.Normal) != 0);
            }
            else
            {
                this.numPickupSetpoint.InitValue = objAlarm.GetLevelThreshold(AlarmLevel.High);
                this.numDropoutSetpoint.InitValue = objAlarm.GetLevelThreshold(AlarmLevel.Normal);
            }

            this.numPickupDelay.InitValue = objAlarm.GetLevelDelay(AlarmLevel.High);
            this.numDropoutDelay.InitValue = objAlarm.GetLevelDelay(AlarmLevel.Normal);

            foreach (CheckBox chk in this.lstDigitalOutputChecks)
            {
                chk.Checked = false;
            }

            // Outputs missing from the alarm read as unchecked: a null array clears all four, and
            // a two-entry array {true, false} checks only output 1.
            for (int i = 0; i < this.lstDigitalOutputChecks.Length; i++)
            {
                this.lstDigitalOutputChecks[i].Checked = (objAlarm.DigitalOutputs != null && i < objAlarm.DigitalOutputs.Length ? objAlarm.DigitalOutputs[i] : false);
            }

            this.bSuppressEvent = false;

        }
        #endregion

        #region " Public Properties "
        /// <summary>
        /// The digital panel's visibility is the mode, and the setter shows the setpoint panel
        /// whenever the digital panel reads as hidden.
        /// </summary>
        public bool Digital
        {
            get
            {
                return this.pnlDigital.Visible;
            }
            set
            {
                this.pnlDigital.Visible = value;
                this.pnlSetpoint.Visible = !this.pnlDigital.Visible;
            }
        }

        /// <summary>
        /// Setting writes the same unit to both setpoint labels; reading returns the pickup label's
        /// text.
        /// </summary>
        public string Unit
        {
            get
            {
                return this.lblPickupUnit.Text;
            }
            set
            {
                this.lblDropoutUnit.Text = this.lblPickupUnit.Text = value;
            }
        }
        #endregion

        #region " Private Methods "
        /// <summary>
        /// No cross-field checks are made, so every combination of settings is accepted.
        /// </summary>
        protected override bool ValidateSettings()
        {

            return true;

        }

        private void InitializeControls()
        {

            // Placing the digital panel on the setpoint panel's spot lets the Digital property
            // swap them in place.
            this.pnlDigital.Location = this.pnlSetpoint.Location;

            this.modEditKey.Hidden = true;
            // This order sets each output's index in DigitalOutputs, both when reading and when
            // writing.
            this.lstDigitalOutputChecks = new CheckBox[] {
                this.chkDigitalOut1, this.chkDigitalOut2, this.chkDigitalOut3, this.chkDigitalOut4
            };

            this.cboPriority.Items.AddRange(new object[] {
                AlarmPriority.None, AlarmPriority.Low, AlarmPriority.Medium, AlarmPriority.High
            });

            // All edits, including each output checkbox below, go to the inherited
            // ControlSetting_Changed handler.
            this.cboPriority.SelectedIndexChanged += this.ControlSetting_Changed;
            this.chkEnabled.CheckedChanged += this.ControlSetting_Changed;
            this.numPickupSetpoint.ValueChanged += this.ControlSetting_Changed;
            this.numPickupDelay.ValueChanged += this.ControlSetting_Changed;
            this.numDropoutSetpoint.ValueChanged += this.ControlSetting_Changed;
            this.numDropoutDelay.ValueChanged += this.ControlSetting_Changed;
            this.optDigitalLoHi.CheckedChanged += this.ControlSetting_Changed;
            this.optDigitalHiLo.CheckedChanged += this.ControlSetting_Changed;

            foreach (CheckBox chk in this.lstDigitalOutputChecks)
            {
                chk.CheckedChanged += this.ControlSetting_Changed;
            }

        }
        #endregion
        #region " Variables "
        private CheckBox[] lstDigitalOutputChecks;
        #endregion


    }

}
