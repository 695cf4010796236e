/*
 * Edits a meter's configuration: wiring, VT primary or PT ratio, VT secondary, phase and neutral
 * CT primary and secondary, nominal frequency, system voltage and maximum power. Each setting has
 * a Read method, which pulls the value from objDevice into its control and into the objSettings
 * cache, and a Write method, which pushes a value to the device first and then mirrors it into the
 * cache and the control. When a write fails, the error is shown and the setting is read back from
 * the device. The change handlers only write while bSuppressEvent is false, so a read that selects
 * a combo item does not write it straight back to the device. UpdateSettings drives the reads and
 * PasteSettings drives the writes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Instrument;
using MeterAttribute = Instrument.EnergyMeter.MeterAttribute;

namespace NetConfig
{
    public partial class ctlMeterSettings : NetConfig.ctlMeterBase
	{
		#region Event handling

		#region SettingsChanged event

		/// <summary>
		/// Raised through OnSettingsChanged, which only a successful CT primary write calls; the
		/// device is passed as the second argument.
		/// </summary>
		public event ctlMeterBase.SettingsChangedHandler SettingsChanged;

		#endregion

		#region Config Changed event

		/// <summary>
		/// Raised after a wiring configuration is written to the device without error, with the
		/// device as the second argument.
		/// </summary>
		public event ctlMeterBase.SettingsChangedHandler ConfigurationChanged;

		#endregion

		#endregion

		#region Public methods

		/// <summary>
		/// InitializeComponent must run first, because InitializeControls fills combo boxes that it
		/// creates.
		/// </summary>
		public ctlMeterSettings()
		{
			InitializeComponent();
			InitializeControls();
		}

        /// <summary>
        /// Reloads every control from the device, but only when eChangedSettings is not None. It is
        /// set back to None at the end, so repeated calls do nothing until the flag is raised
        /// again.
        /// </summary>
        public override void UpdateSettings()
        {
            if (eChangedSettings == ChangedSettings.None) { return; }

            // Recorded so that PasteSettings can later compare the saved CT input type with the
            // target meter's before copying a CT secondary.
            objSettings.IsVoltageCT = objDevice.GetAttribute(MeterAttribute.IsVoltageCT);
            pnlNeutralCT.Enabled = objDevice.GetAttribute(MeterAttribute.HasNeutralCT);
            objSettings.SelectSource(0);
            //Main Source
            //Includes things like input options and unit option, Which the CT and Phase shift use.
            objSettings.SelectSource(objDevice.Circuit);
            //The System Type is across all circuits.
            ReadSystemType();
            // ReadMaxPower runs last. It decides whether numMaxPower is read-only, and the write
            // paths check that before refreshing max power.
            ReadPTRatio();
            ReadCTPrimary();
            ReadCTSecondary();
            // The assignment is intentional: the neutral CT box takes the panel's enabled state,
            // and the neutral values are only read from the device when that state is true. The
            // state is taken from the device again, as under Mono the panel reads as disabled
            // while the poll's wait dialog is shown.
            if (numCTPrimaryN.Enabled = objDevice.GetAttribute(MeterAttribute.HasNeutralCT))
            {
                ReadCTPrimaryN();
                ReadCTSecondaryN();
            }
            ReadNominalFreq();
            ReadSystemVoltage();
            ReadMaxPower();

            eChangedSettings = ChangedSettings.None;
        }
                
        public override void PasteSettings()
        {
            // Each field is written only when the saved settings hold a value for it. Every write
            // goes to the device and the cache and reverts on error, so one rejected field does
            // not stop the rest.
            objNewSettings = objMainForm.objSavedSettings;
            objSettings.SelectSource(0);
            objNewSettings.SelectSource(0);

            if (objNewSettings.SystemConfiguration != null)
                WriteSystemType(objNewSettings.SystemConfiguration);

            if (objNewSettings.GetNominalLevel(PARAMETER.FREQ) != null)
                WriteNominalFreq(objNewSettings.GetNominalLevel(PARAMETER.FREQ).Value);

            if (objNewSettings.GetNominalLevel(PARAMETER.VOLTAGE) != null)
                WriteSystemVoltage(objNewSettings.GetNominalLevel(PARAMETER.VOLTAGE).Value);

            // Neutral CT values are skipped entirely on a meter without a neutral CT, even when
            // the saved settings have them.
            if (objDevice.GetAttribute(MeterAttribute.HasNeutralCT))
            {
                if (objNewSettings.GetCTPrimary(PHASE.N) != null)
                    WriteCTPrimaryN(objNewSettings.GetCTPrimary(PHASE.N).Value);

                if (objNewSettings.GetCTSecondary(PHASE.N) != null)
                    WriteCTSecondaryN(objNewSettings.GetCTSecondary(PHASE.N).Value);
            }

            if (objNewSettings.GetCTPrimary(PHASE.All) != null)
                WriteCTPrimary(objNewSettings.GetCTPrimary(PHASE.All).Value);

            // The CT secondary lists differ by input type: 1.000, 0.333 and "Rog" for voltage CTs,
            // 1.0 and 5.0 for current CTs. Copying 0.333 from a voltage-CT meter to a
            // current-input meter is therefore skipped.
            if (objNewSettings.GetCTSecondary(PHASE.All) != null && objNewSettings.IsVoltageCT == objDevice.GetAttribute(MeterAttribute.IsVoltageCT))
                WriteCTSecondary(objNewSettings.GetCTSecondary(PHASE.All).Value);

            if (objNewSettings.GetVTPrimary(PHASE.All) != null)
                WriteVTPrimary(objNewSettings.GetVTPrimary(PHASE.All).Value);

            if (objNewSettings.GetVTSecondary(PHASE.All) != null)
                WriteVTSecondary(objNewSettings.GetVTSecondary(PHASE.All).Value);

            // MaxSystemPower in the settings is held in watts, and WriteMaxPower takes watts. A
            // meter whose max power is read-only is left alone.
            if (objNewSettings.MaxSystemPower != null && !numMaxPower.ReadOnly)
                WriteMaxPower(objNewSettings.MaxSystemPower.Value);
        }

		#endregion

        #region Private Methods

        /// <summary>
        /// The items are decimals, so assigning a decimal read from the device to SelectedItem
        /// matches by decimal equality. For example, 60M equals 60.0M even though the scale
        /// differs.
        /// </summary>
        private void InitializeControls()
        {
            cboNominalFreq.Items.Clear();
            cboNominalFreq.Items.AddRange(new object[] { 50.0M, 60.0M });

            cboVTSecondary.Items.Clear();
            cboVTSecondary.Items.AddRange(new object[] { 100.0M, 110.0M, 115.0M, 120.0M });
        }
        #endregion

        #region Methods - SystemType
        /// <summary>
        /// Sets the wiring panel's enabled state, loads the configuration into it and caches it. On
        /// success the enabled state comes from the configuration's ReadOnly flag. A
        /// NotSupportedException disables the panel. Any other exception leaves the state set on
        /// the first line and leaves the cache unchanged.
        /// </summary>
        private void ReadSystemType()
        {
            modConfigPanelWiring.Enabled = !objDevice.GetAttribute(MeterAttribute.CanChangeSystemConfiguration);
            WiringConfig objResult = null;
            try
            {
                objResult = objDevice.SystemConfiguration;
                modConfigPanelWiring.SetConfiguration(objResult);
                objSettings.SystemConfiguration = objResult;
                modConfigPanelWiring.Enabled = !objResult.ReadOnly;
            }
            catch (NotSupportedException)
            {
                modConfigPanelWiring.Enabled = false;
            }
            catch
            {
                //Do Nothing
            }
        }
        /// <summary>
        /// Writes the wiring to the device, caches it and raises ConfigurationChanged. A read-only
        /// max power is re-read because the device supplies it. On failure the panel is reloaded
        /// from the device so it stops showing the rejected configuration.
        /// </summary>
        private void WriteSystemType(WiringConfig objValue)
        {
            Cursor = Cursors.WaitCursor;
            // Pumps pending messages so the wait cursor is painted before the device call blocks
            // the UI thread.
            Application.DoEvents();
            try
            {
                objDevice.SystemConfiguration = objValue;
                objSettings.SystemConfiguration = objValue;
                if (numMaxPower.ReadOnly)
                    ReadMaxPower();
                if (ConfigurationChanged != null)
                    ConfigurationChanged(this, objDevice);
            }
            catch (Exception objException)
            {
                objMainForm.DisplayErrorMsg(objException.Message);
                ReadSystemType();
            }
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// The panel's Accept writes its configuration and Cancel reloads it from the device,
        /// discarding the user's edits.
        /// </summary>
        private void modConfigPanelWiring_Accept(object sender, System.EventArgs e)
        {
            WriteSystemType((WiringConfig)this.modConfigPanelWiring.GetConfiguration());
        }
        private void modConfigPanelWiring_Cancel(object sender, System.EventArgs e)
        {
            ReadSystemType();
        }
        private void modConfigPanelWiring_Engage(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region Methods - VTPrimary
        /// <summary>
        /// Switches numVTPrimary between two modes. If the device reports a VT secondary, the box
        /// takes a VT primary in whole volts up to 32000 and the secondary panel is shown. If it
        /// throws NotSupportedException, the box takes a PT ratio with 2 decimals up to 320 and the
        /// panel is hidden. The mode is set before the primary is loaded, so the value is shown
        /// with the matching limit and decimals.
        /// </summary>
        private void ReadPTRatio()
        {
            numVTPrimary.Enabled = true;
            try
            {
                decimal dValue = objDevice.GetVTSecondary(PHASE.All);
                numVTPrimary.UpperLimit = 32000;
                numVTPrimary.Decimals = 0;
                lblVTPrimary.Text = "VT Primary";
                lblVTPrimaryUnit.Text = "V";
                pnlVTSecondary.Visible = true;
                cboVTSecondary.SelectedItem = dValue;
                objSettings.SetVTSecondary(PHASE.All, dValue);
            }
            catch (NotSupportedException)
            {
                numVTPrimary.UpperLimit = 320.0M;
                numVTPrimary.Decimals = 2;
                lblVTPrimary.Text = "PT Ratio";
                lblVTPrimaryUnit.Text = ":1";
                pnlVTSecondary.Visible = false;
            }
            catch
            {
                //Do Nothing
            }

            try
            {
                decimal dValue = objDevice.GetVTPrimary(PHASE.All);
                numVTPrimary.InitValue = dValue;
                objSettings.SetVTPrimary(PHASE.All, dValue);
            }
            catch (NotSupportedException)
            {
                numVTPrimary.Enabled = false;
                pnlVTSecondary.Visible = false;
            }
            catch
            {
                //Do Nothing
            }
        }
        /// <summary>
        /// The device is written before the cache and the box, so a rejected value never reaches
        /// either. ReadPTRatio then restores the mode and the value.
        /// </summary>
        private void WriteVTPrimary(decimal dValue)
        {
            try
            {
                objDevice.SetVTPrimary(PHASE.All, dValue);
                objSettings.SetVTPrimary(PHASE.All, dValue);
                numVTPrimary.Value = dValue;
                // A read-only max power is supplied by the device, so it is re-read after any VT
                // change.
                if (numMaxPower.ReadOnly)
                    ReadMaxPower();
            }
            catch (Exception objException)
            {
                objMainForm.DisplayErrorMsg(objException.Message);
                ReadPTRatio();
            }
        }
        /// <summary>
        /// The panel is hidden in ratio mode or when there is no VT primary. A pasted VT secondary
        /// is then dropped without error.
        /// </summary>
        private void WriteVTSecondary(decimal dValue)
        {
            if (!pnlVTSecondary.Visible)
                return;
            try
            {
                objDevice.SetVTSecondary(PHASE.All, dValue);
                objSettings.SetVTSecondary(PHASE.All, dValue);
            }
            catch (Exception objException)
            {
                objMainForm.DisplayErrorMsg(objException.Message);
                ReadPTRatio();
            }
        }

        private void numPTRatio_ValueChanged(object sender, System.EventArgs e)
        {
            if (!bSuppressEvent)
                WriteVTPrimary(numVTPrimary.Value);
        }
        private void cboVTSecondary_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bSuppressEvent)
                WriteVTSecondary((decimal)cboVTSecondary.SelectedItem);
        }
        #endregion

        #region Methods - CTPrimary

        /// <summary>
        /// On InvalidOperationException the box is put into its Varies state instead of showing a
        /// value. Other failures, apart from NotSupportedException, leave it enabled and unchanged.
        /// </summary>
        private void ReadCTPrimary()
        {
            numCTPrimary.Enabled = true;
            try
            {
                decimal dValue = objDevice.GetCTPrimary(PHASE.All);
                numCTPrimary.InitValue = dValue;
                objSettings.SetCTPrimary(PHASE.All, dValue);
            }
            catch (NotSupportedException)
            {
                numCTPrimary.Enabled = false;
            }
            catch (InvalidOperationException)
            {
                numCTPrimary.Varies();
            }
            catch
            {
                //Do Nothing
            }
        }

        /// <summary>
        /// This is the only write that raises SettingsChanged. It does so after the device, box and
        /// cache all hold the new value and max power has been refreshed.
        /// </summary>
        private void WriteCTPrimary(decimal dValue)
        {
            try
            {
                objDevice.SetCTPrimary(PHASE.All, dValue);
                numCTPrimary.Value = dValue;
                objSettings.SetCTPrimary(PHASE.All, dValue);
                if (numMaxPower.ReadOnly)
                    ReadMaxPower();

                OnSettingsChanged();
            }
            catch (Exception objException)
            {
                objMainForm.DisplayErrorMsg(objException.Message);
                ReadCTPrimary();
            }
        }

        private void numCTPrimary_ValueChanged(object sender, EventArgs e)
        {
            if (!bSuppressEvent)
                WriteCTPrimary(numCTPrimary.Value);
        }

        /// <summary>
        /// Parses the clicked item's text, such as "1600", and assigns it to the phase CT box.
        /// These digit-only texts parse the same under any culture.
        /// </summary>
        private void mnuCTSize_Click(object sender, EventArgs e)
        {
            string strText = ((ToolStripMenuItem)sender).Text;
            numCTPrimary.Value = Convert.ToDecimal(strText);
        }
        #endregion
        
        #region Methods - CTSecondary
        /// <summary>
        /// The Tag holds the IsVoltageCT value the item list was built for. The list is rebuilt
        /// only on the first call, when Tag is still null, or when the device's input type has
        /// changed. Rebuilding clears the selection, so the current value is selected again below.
        /// </summary>
        private void ReadCTSecondary()
        {
            cboCTSecondary.Enabled = true;
            if (cboCTSecondary.Tag == null || ((bool)cboCTSecondary.Tag) != objDevice.GetAttribute(MeterAttribute.IsVoltageCT))
            {   //meter has changed CT input source, so change available CT Secondary items also.
                cboCTSecondary.Items.Clear();
                if (objDevice.GetAttribute(MeterAttribute.IsVoltageCT))
                {
                    cboCTSecondary.Items.AddRange(new object[] { 1.000M, 0.333M, "Rog" });
                    lblCTUnit.Text = "V";
                }
                else
                {
                    cboCTSecondary.Items.AddRange(new object[] { 1.0M, 5.0M });
                    lblCTUnit.Text = "A";
                }
                cboCTSecondary.Tag = objDevice.GetAttribute(MeterAttribute.IsVoltageCT);
            }
            // Selecting an item raises SelectedIndexChanged. Suppression stops that from writing
            // the value back to the device. The flag is cleared after every path because all
            // exceptions are caught.
            bSuppressEvent = true;
            try
            {
                decimal dValue = objDevice.GetCTSecondary(PHASE.All);
                objSettings.SetCTSecondary(PHASE.All, dValue);
                // The device reports a Rogowski input as 0, and 0 is shown as the "Rog" item. A
                // device value of 0.333 selects the 0.333M item instead.
                if (dValue == 0) // special Rog Coil for current input
                {
                    cboCTSecondary.SelectedItem = "Rog";
                }
                else
                {
                    cboCTSecondary.SelectedItem = dValue;
                }
            }
            catch (NotSupportedException)
            {
                cboCTSecondary.SelectedIndex = -1;
                cboCTSecondary.Enabled = false;
            }
            catch
            {
                //Do Nothing
            }
            bSuppressEvent = false;
        }
        /// <summary>
        /// On failure the combo is re-read, so it shows the device's current secondary instead of
        /// the rejected one.
        /// </summary>
        private void WriteCTSecondary(decimal dValue)
        {
            try
            {
                objDevice.SetCTSecondary(PHASE.All, dValue);
                objSettings.SetCTSecondary(PHASE.All, dValue);
            }
            catch (Exception objException)
            {
                objMainForm.DisplayErrorMsg(objException.Message);
                ReadCTSecondary();
            }
        }
        /// <summary>
        /// Mirrors the mapping in ReadCTSecondary: a decimal item is written as it is, and "Rog" is
        /// written as 0. With no selection, SelectedItem is null and matches neither branch, so
        /// nothing is written.
        /// </summary>
        private void cboCTSecondary_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!bSuppressEvent)
                if (cboCTSecondary.SelectedItem is decimal)
                    WriteCTSecondary((decimal)cboCTSecondary.SelectedItem);
                else if (cboCTSecondary.SelectedItem is string)
                    WriteCTSecondary(0);

        }
        #endregion
        
        #region Methods - CTPrimaryN
        /// <summary>
        /// Same as ReadCTPrimary but for the neutral phase. There is no Varies case, so an
        /// InvalidOperationException is swallowed like any other error.
        /// </summary>
        private void ReadCTPrimaryN()
        {
            numCTPrimaryN.Enabled = true;
            try
            {
                decimal dValue = objDevice.GetCTPrimary(PHASE.N);
                numCTPrimaryN.InitValue = dValue;
                objSettings.SetCTPrimary(PHASE.N, dValue);
            }
            catch (NotSupportedException)
            {
                numCTPrimaryN.Enabled = false;
            }
            catch
            {
                //Do Nothing
            }
        }

        /// <summary>
        /// Unlike the phase CT, neither max power nor SettingsChanged follows a neutral CT write.
        /// </summary>
        private void WriteCTPrimaryN(decimal dValue)
        {
            try
            {
                objDevice.SetCTPrimary(PHASE.N, dValue);
                numCTPrimaryN.Value = dValue;
                objSettings.SetCTPrimary(PHASE.N, dValue);
            }
            catch (Exception objException)
            {
                objMainForm.DisplayErrorMsg(objException.Message);
                ReadCTPrimaryN();
            }
        }

        private void numCTPrimaryN_ValueChanged(object sender, EventArgs e)
        {
            if (!bSuppressEvent)
                WriteCTPrimaryN(numCTPrimaryN.Value);
        }

        /// <summary>
        /// Neutral counterpart of mnuCTSize_Click, assigning the parsed size to numCTPrimaryN.
        /// </summary>
        private void mnuCTSizeN_Click(object sender, EventArgs e)
        {
            string strText = ((ToolStripMenuItem)sender).Text;
            numCTPrimaryN.Value = Convert.ToDecimal(strText);
        }
        #endregion
        
        #region Methods - CTSecondaryN
        /// <summary>
        /// Keeps its own Tag, so it is rebuilt independently of the phase combo. The voltage list
        /// has no "Rog" entry, so the neutral selection is always a decimal.
        /// </summary>
        private void ReadCTSecondaryN()
        {
            cboCTSecondaryN.Enabled = true;
            if (cboCTSecondaryN.Tag == null || ((bool)cboCTSecondaryN.Tag) != objDevice.GetAttribute(MeterAttribute.IsVoltageCT))
            {   //meter has changed CT input source, so change available CT Secondary items also.
                cboCTSecondaryN.Items.Clear();
                if (objDevice.GetAttribute(MeterAttribute.IsVoltageCT))
                {
                    cboCTSecondaryN.Items.AddRange(new object[] { 1.000M, 0.333M });
                    lblCTUnitN.Text = "V";
                }
                else
                {
                    cboCTSecondaryN.Items.AddRange(new object[] { 1.0M, 5.0M });
                    lblCTUnitN.Text = "A";
                }
                cboCTSecondaryN.Tag = objDevice.GetAttribute(MeterAttribute.IsVoltageCT);
            }
            bSuppressEvent = true;
            try
            {
                decimal dValue = objDevice.GetCTSecondary(PHASE.N);
                objSettings.SetCTSecondary(PHASE.N, dValue);
                cboCTSecondaryN.SelectedItem = dValue;
            }
            catch (NotSupportedException)
            {
                // This runs while events are suppressed, so the handler's cast of a null
                // SelectedItem is never reached from here.
                cboCTSecondaryN.SelectedIndex = -1;
                cboCTSecondaryN.Enabled = false;
            }
            catch
            {
                //Do Nothing
            }
            bSuppressEvent = false;
        }
        private void WriteCTSecondaryN(decimal dValue)
        {
            try
            {
                objDevice.SetCTSecondary(PHASE.N, dValue);
                objSettings.SetCTSecondary(PHASE.N, dValue);
            }
            catch (Exception objException)
            {
                objMainForm.DisplayErrorMsg(objException.Message);
                ReadCTSecondaryN();
            }
        }
        /// <summary>
        /// A direct cast is enough here because the neutral list holds only decimals.
        /// </summary>
        private void cboCTSecondaryN_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!bSuppressEvent)
                WriteCTSecondaryN((decimal)cboCTSecondaryN.SelectedItem);
        }
        #endregion
        
        #region Methods - NominalFreq
        /// <summary>
        /// Selects 50 or 60 from the list built in InitializeControls, with events suppressed so
        /// the selection is not written back.
        /// </summary>
        private void ReadNominalFreq()
        {
            cboNominalFreq.Enabled = true;
            bSuppressEvent = true;
            try
            {
                decimal dValue = objDevice.GetNominalLevel(PARAMETER.FREQ);
                objSettings.SetNominalLevel(PARAMETER.FREQ, dValue);
                cboNominalFreq.SelectedItem = dValue;
            }
            catch (NotSupportedException)
            {
                cboNominalFreq.SelectedIndex = -1;
                cboNominalFreq.Enabled = false;
            }
            catch
            {
                //Do Nothing
            }
            bSuppressEvent = false;
        }
        /// <summary>
        /// Writes the device first. On failure the combo is re-read to show the device's value.
        /// </summary>
        private void WriteNominalFreq(decimal dValue)
        {
            try
            {
                objDevice.SetNominalLevel(PARAMETER.FREQ, dValue);
                objSettings.SetNominalLevel(PARAMETER.FREQ, dValue);
            }
            catch (Exception objException)
            {
                objMainForm.DisplayErrorMsg(objException.Message);
                ReadNominalFreq();
            }
        }
        private void cboNominalFreq_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!bSuppressEvent)
                WriteNominalFreq((decimal)cboNominalFreq.SelectedItem);
        }
        #endregion
        
        #region Methods - NominalVoltage
        /// <summary>
        /// A device without a nominal voltage disables the box. Other errors leave it enabled with
        /// its last value.
        /// </summary>
        private void ReadSystemVoltage()
        {
            numSystemVoltage.Enabled = true;
            try
            {
                decimal dValue = objDevice.GetNominalLevel(PARAMETER.VOLTAGE);
                numSystemVoltage.InitValue = dValue;
                objSettings.SetNominalLevel(PARAMETER.VOLTAGE, dValue);
            }
            catch (NotSupportedException)
            {
                numSystemVoltage.Enabled = false;
            }
            catch
            {
                //Do Nothing
            }
        }
        /// <summary>
        /// A read-only max power depends on the device's own calculation, so it is refreshed after
        /// a voltage change.
        /// </summary>
        private void WriteSystemVoltage(decimal dValue)
        {
            try
            {
                objDevice.SetNominalLevel(PARAMETER.VOLTAGE, dValue);
                numSystemVoltage.Value = dValue;
                objSettings.SetNominalLevel(PARAMETER.VOLTAGE, dValue);
                if (numMaxPower.ReadOnly)
                    ReadMaxPower();
            }
            catch (Exception objException)
            {
                objMainForm.DisplayErrorMsg(objException.Message);
                ReadSystemVoltage();
            }
        }
        private void numSystemVoltage_ValueChanged(object sender, EventArgs e)
        {
            if (!bSuppressEvent)
                WriteSystemVoltage(numSystemVoltage.Value);
        }
        #endregion
        
        #region Methods - MaxPower
        /// <summary>
        /// The device reports max power in watts, and a negative value marks it as read-only. The
        /// box shows the magnitude in kW and the cache keeps watts. For example, -150000 makes the
        /// box read-only, shows 150 and caches 150000, while 2500000 stays editable and shows 2500.
        /// </summary>
        private void ReadMaxPower()
        {
            numMaxPower.Enabled = true;
            try
            {
                decimal dValue = objDevice.MaxSystemPower;
                numMaxPower.ReadOnly = dValue < 0;
                numMaxPower.InitValue = Math.Abs(dValue / 1000);
                objSettings.MaxSystemPower = Math.Abs(dValue);
            }
            catch (NotSupportedException)
            {
                numMaxPower.Enabled = false;
            }
            catch
            {
                //Do Nothing
            }
        }
        /// <summary>
        /// Takes watts. A NotSupportedException marks the box read-only before re-reading, so later
        /// VT, CT, voltage and wiring writes refresh it from the device.
        /// </summary>
        private void WriteMaxPower(decimal dValue)
        {
            try
            {
                objDevice.MaxSystemPower = dValue;
                numMaxPower.Value = dValue / 1000;
                objSettings.MaxSystemPower = dValue;
            }
            catch (NotSupportedException)
            {
                numMaxPower.ReadOnly = true;
                objMainForm.DisplayErrorMsg("Max Power is Read-only");
                ReadMaxPower();
            }
            catch (Exception objException)
            {
                objMainForm.DisplayErrorMsg(objException.Message);
                ReadMaxPower();
            }
        }
        private void numMaxPower_ValueChanged(object sender, EventArgs e)
        {
            // Converts the box's kW to watts, so 12.5 kW is written as 12500.
            if (!bSuppressEvent)
                WriteMaxPower(numMaxPower.Value * 1000);
        }        
        #endregion
        #region methods - Settings Changed
        /// <summary>
        /// A null check guards against having no subscribers before the event is raised with the
        /// device.
        /// </summary>
        void OnSettingsChanged()
        {
            if (SettingsChanged != null)
                SettingsChanged(this, objDevice);
        }
        #endregion
    }
}
