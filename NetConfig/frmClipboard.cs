/*
 * Fills a window's list box with a readable text dump of one device's settings. Update clears the
 * list, then reads system-wide values with the settings object pointed at source 0. It then steps
 * through each channel from 1 up to ArraySize minus one, calling SelectSource before reading,
 * because the same getters return different values depending on the selected source. Each
 * channel's lines are first gathered in a shared scratch list, and a "Channel NN:" header is
 * written only when that list is not empty. After Update returns, the settings object is left on
 * the last source it selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Instrument;

namespace NetConfig
{
    /// <summary>
    /// A form holding one list box. It keeps a scratch list between calls, so it is not meant to be
    /// filled by two Update calls at once.
    /// </summary>
    public class frmClipboard : Form
    {
        private IContainer components;
        /// <summary>
        /// The only control on the form. It is anchored to all four edges, so it grows with the
        /// window, and every line Update produces ends up here.
        /// </summary>
        private ListBox lstClipboard;

        /// <summary>
        /// Scratch lines for the channel being read. Update clears it at the start of each channel
        /// so lines never carry over. After Update it still holds the last channel's lines.
        /// </summary>
        List<String> lstBuffer = new List<String>();

        public frmClipboard()
        {
            // The list stays empty until Update is called.
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the list from scratch with one line per setting that is present. A setting that
        /// returns null is left out. Source 0 holds the system-wide values and sources 1 and up
        /// hold the channels.
        /// </summary>
        public void Update(clsDeviceSettings objSettings)
        {
            // The title takes the weekday and time so two refreshes can be told apart.
            this.Text = "Clipboard (" + DateTime.Now.ToString("ddd HH:mm:ss") + ")";
            // Clearing happens before the null check, so a null settings object leaves an empty
            // list under a fresh title.
            lstClipboard.Items.Clear();

            // Verify settings present
            if (objSettings == null) return;

            // Select system configuration
            objSettings.SelectSource(0);

            // Add common system settings to clipboard
            object objValue;

            // Each getter returns an object that is stored in objValue and then unboxed for
            // formatting. An unboxing cast throws InvalidCastException unless the boxed type
            // matches exactly, so each cast must follow the getter's real return type. Enum casts
            // print the member name.
            if ((objValue = objSettings.SystemConfiguration) != null)
                lstClipboard.Items.Add(String.Format("System Configuration = {0}", (WiringConfig)objValue));

            if ((objValue = objSettings.GetNominalLevel(PARAMETER.FREQUENCY)) != null)
                lstClipboard.Items.Add(String.Format("Nominal Frequency = {0} Hz", (decimal)objValue));

            if ((objValue = objSettings.GetNominalLevel(PARAMETER.VOLTAGE_AVG)) != null)
                lstClipboard.Items.Add(String.Format("Nominal Voltage = {0} V", (decimal)objValue));

            if ((objValue = objSettings.GetNominalLevel(PARAMETER.CURRENT_AVG)) != null)
                lstClipboard.Items.Add(String.Format("Nominal Current = {0} A", (decimal)objValue));

            if ((objValue = objSettings.GetNominalLevel(PARAMETER.PWR_FACTOR_AVG)) != null)
                lstClipboard.Items.Add(String.Format("Nominal Pwr Factor = {0}", (decimal)objValue));

            // The system section asks with PHASE.All, while the channel section below calls the
            // same getters with PHASE.None.
            if ((objValue = objSettings.GetBreakerSize(PHASE.All)) != null)
                lstClipboard.Items.Add(String.Format("Breaker Size = {0} A", (decimal)objValue));

            if ((objValue = objSettings.GetCTPrimary(PHASE.All)) != null)
                lstClipboard.Items.Add(String.Format("CT Size = {0} A", (decimal)objValue));

            // The neutral CT is asked for separately with PHASE.N, so it is listed on its own line
            // even when it equals the main CT size.
            if ((objValue = objSettings.GetCTPrimary(PHASE.N)) != null)
                lstClipboard.Items.Add(String.Format("Neutral CT Size = {0} A", (decimal)objValue));

            // The secondary unit depends on whether the CTs give a voltage output, so the same
            // value can read as V or A.
            if ((objValue = objSettings.GetCTSecondary(PHASE.All)) != null)
                lstClipboard.Items.Add(String.Format("CT Secondary = {0} {1}",
                    (decimal)objValue, objSettings.IsVoltageCT ? "V" : "A" ));

            // The neutral secondary uses the same V or A choice as the main secondary.
            if ((objValue = objSettings.GetCTSecondary(PHASE.N)) != null)
                lstClipboard.Items.Add(String.Format("Neutral CT Secondary = {0} {1}",
                    (decimal)objValue, objSettings.IsVoltageCT ? "V" : "A" ));

            if ((objValue = objSettings.GetVTPrimary(PHASE.All)) != null)
                lstClipboard.Items.Add(String.Format("VT Primary = {0} V", (decimal)objValue));

            if ((objValue = objSettings.GetVTSecondary(PHASE.All)) != null)
                lstClipboard.Items.Add(String.Format("VT Secondary = {0} V", (decimal)objValue));

            // This threshold and the imbalance threshold below are both labelled as percentages.
            if ((objValue = objSettings.PhaseLossVoltageThreshold) != null)
                lstClipboard.Items.Add(String.Format("Phase Loss Threshold = {0} %", (decimal)objValue));

            if ((objValue = objSettings.PhaseLossImbalanceThreshold) != null)
                lstClipboard.Items.Add(String.Format("Phase Imbalance Threshold = {0} %", (decimal)objValue));

            // The stored value is divided by 1000 for display in kW, so 25000 is shown as 25.
            if ((objValue = objSettings.MaxSystemPower) != null)
                lstClipboard.Items.Add(String.Format("Max System Power = {0} kW", (decimal)objValue / 1000));

            if ((objValue = objSettings.BranchConfiguration) != null)
                lstClipboard.Items.Add(String.Format("Branch Configuration = {0}", (BranchConfig)objValue));

            if ((objValue = objSettings.DisplayUnits) != null)
                lstClipboard.Items.Add(String.Format("Display Units = {0}", (DispUnits)objValue));

            // The quotes make an empty or space-padded location visible in the list.
            if ((objValue = objSettings.Location) != null)
                lstClipboard.Items.Add(String.Format("Location = \"{0}\"", (string)objValue));

            // Demand settings
            foreach (PARAMETER Parameter in objSettings.mapDemandConfigs.Keys)
            {
                // Each entry is printed through its config's own ToString. Lines come in the map's
                // enumeration order, not sorted.
                clsDemandConfig objConfig = objSettings.mapDemandConfigs[Parameter];
                lstClipboard.Items.Add(String.Format("{0} Demand = {1}", Parameter, objConfig));
            }
            if ((objValue = objSettings.DemandSyncTime) != null)
                lstClipboard.Items.Add(String.Format("Demand Sync Time = {0}", (clsTimeOfDay)objValue));

            // Pulse settings
            foreach (int nPulse in objSettings.mapPulseConfigs.Keys)
            {
                // Pulse outputs are listed by their integer key, one line each.
                clsPulseConfig objConfig = objSettings.mapPulseConfigs[nPulse];
                lstClipboard.Items.Add(String.Format("Pulse {0} = {1}", nPulse, objConfig));
            }

            // Alarm settings
            foreach (clsAlarmKey objKey in objSettings.mapAlarmConfigs.Keys)
            {
                // The alarm key and alarm config both format themselves, so the list text depends
                // on their ToString.
                clsAlarmConfig objConfig = objSettings.mapAlarmConfigs[objKey];
                lstClipboard.Items.Add(String.Format("Alarm {0} = {1}", objKey, objConfig));
            }

            // Tariff configuration
            if ((objValue = objSettings.GetTariffConfiguration()) != null)
                lstClipboard.Items.Add(String.Format("Tariff Configuration = {0}", (clsTariffConfig)objValue));

            // Tariff Configuration
            foreach (int nRate in objSettings.mapTariffSchedule.Keys)
            {
                // The four-space indent places the rate lines under the "Tariff Configuration"
                // line. They are still listed when that line was left out.
                clsTariffSchedule objSchedule = objSettings.mapTariffSchedule[nRate];
                lstClipboard.Items.Add(String.Format("    Tariff Rate {0} = {1}", nRate, objSchedule));
            }

            // Every switch is tried, and a null state means the device does not report that
            // switch.
            foreach (Switch Switch in Enum.GetValues(typeof(Switch)))
            {
                // A nullable bool separates "not reported" (null) from off (false). Only reported
                // switches are added.
                bool? bActive = objSettings.GetSwitchState(Switch);
                if (bActive != null)
                    lstClipboard.Items.Add(String.Format("Switch '{0}' = {1}", Switch, (bool)bActive));
            }

            // Log settings
            if ((objValue = objSettings.LogEnabled) != null)
                lstClipboard.Items.Add("Logging = " + (((bool)objValue) ? "Enabled" : "Disabled"));

            // The log buffer shows "Flat" when IsFlatBuffer is true and "Circular" otherwise.
            if ((objValue = objSettings.LogSetup) != null)
                lstClipboard.Items.Add("Log Buffer = " + (((clsLogSetup)objValue).IsFlatBuffer ? "Flat" : "Circular"));

            // The header is written whenever the parameter list is not null, so an empty list
            // still adds a bare "Log Parameters:" line.
            if ((objValue = objSettings.LogParameters) != null)
            {
                lstClipboard.Items.Add("Log Parameters:");
                // Every reading key is indented four spaces under the header.
                foreach (clsReadingKey objKey in (List<clsReadingKey>)objValue)
                    lstClipboard.Items.Add("    " + objKey.ToString());
            }

            // Copy channel configurations
            for (int nIndex = 1; nIndex < objSettings.ArraySize; nIndex++)
            {
                // Move to next configuration
                objSettings.SelectSource(nIndex);

                // Clear local buffer
                lstBuffer.Clear();

                // Circuit number
                int? nNumber;
                // The {0:00} format pads the circuit number, so 7 is shown as "07".
                if ((nNumber = objSettings.CircuitNumber) != null)
                    lstBuffer.Add(String.Format("    Circuit = {0:00}", nNumber.Value));

                // Displayed location
                if ((objValue = objSettings.Location) != null)
                    lstBuffer.Add(String.Format("    Location = \"{0}\"", (string)objValue));

                // The channel's CT and breaker sizes are read with PHASE.None, because the channel
                // is the selected source.
                if ((objValue = objSettings.GetCTPrimary(PHASE.None)) != null)
                    lstBuffer.Add(String.Format("    CT Size = {0} A", (decimal)objValue));

                if ((objValue = objSettings.GetBreakerSize(PHASE.None)) != null)
                    lstBuffer.Add(String.Format("    Breaker Size = {0} A", (decimal)objValue));

                // Switch override
                if (objSettings.GetSwitchState(Switch.OVERRIDE) == true
                    && objSettings.Phase != PHASE.None)
                    lstBuffer.Add(String.Format("    Phase = {0}", objSettings.Phase));

                // Voltage/Current inputs
                foreach (PARAMETER datum in new PARAMETER[] {PARAMETER.VOLTAGE_AVG, PARAMETER.CURRENT_AVG})
                {

                    // Alarm settings
                    foreach (AlarmTrigger action in new AlarmTrigger[] {
                        AlarmTrigger.LOWER_LIMIT, AlarmTrigger.UPPER_LIMIT })
                    {
                        // Voltage and current are each tried at both the lower and upper limit, so
                        // up to four alarm configs are looked up per channel. A null result skips
                        // that pair.
                        clsAlarmConfig objConfig;
                        if ((objConfig = objSettings.GetAlarmConfiguration(
                            new clsAlarmKey(datum, action))) != null)
                        {
                            // Every defined alarm level is checked for each config that exists.
                            foreach (AlarmLevel level in Enum.GetValues(typeof(AlarmLevel)))
                            {
                                // A negative threshold or delay marks that alarm level as unset,
                                // so it is skipped. Zero is still listed.
                                if (objConfig.GetLevelThreshold(level) >= 0)
                                    lstBuffer.Add(String.Format("    Alarm {0} Threshold ({1}) = {2} {3}", datum, level,
                                        objConfig.GetLevelThreshold(level), (datum == PARAMETER.CURRENT_AVG) ? "A" : "V"));

                                // The delay is checked on its own, so a level can list a threshold
                                // without a delay or a delay without a threshold.
                                if (objConfig.GetLevelDelay(level) >= 0)
                                    lstBuffer.Add(String.Format("    Alarm {0} Delay ({1}) = {2} sec", datum, level,
                                        objConfig.GetLevelDelay(level)));
                            }
                        }
                    }
                }

                // Copy configuration
                if (lstBuffer.Count > 0)
                {
                    // A blank line separates this channel from earlier lines, but is left out when
                    // the list is still empty.
                    if (lstClipboard.Items.Count > 0)
                        lstClipboard.Items.Add("");

                    // The two-digit format pads the channel number, so 3 becomes "03".
                    lstClipboard.Items.Add("Channel " + nIndex.ToString("00") + ":");
                    // The channel's gathered lines are added in one call after the header, keeping
                    // their order.
                    lstClipboard.Items.AddRange(lstBuffer.ToArray());
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose; a finalizer call (disposing
            // false) skips them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class still releases the form and its child list box in both cases.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClipboard));
            this.lstClipboard = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lstClipboard
            // 
            this.lstClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lstClipboard.FormattingEnabled = true;
            this.lstClipboard.IntegralHeight = false;
            this.lstClipboard.ItemHeight = 15;
            this.lstClipboard.Location = new System.Drawing.Point(12, 12);
            this.lstClipboard.Name = "lstClipboard";
            this.lstClipboard.Size = new System.Drawing.Size(485, 374);
            this.lstClipboard.TabIndex = 0;
            // 
            // frmClipboard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(509, 398);
            this.Controls.Add(this.lstClipboard);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmClipboard";
            this.Text = "Clipboard";
            this.ResumeLayout(false);

        }
    }
}
