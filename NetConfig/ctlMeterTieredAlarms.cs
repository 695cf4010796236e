/*
 * Shows and edits a meter's tiered current and voltage alarms through four configuration panels, a
 * grid of per-channel alarm states and counts, and a breaker size box. UpdateSettings rebuilds the
 * grid, then reads each panel's configuration and the breaker size from objDevice. It stores alarm
 * configurations in objSettings under source 0 for voltage alarms or on ADUCircuits meters, and
 * under objDevice.Circuit otherwise. Panel Accept and Cancel events write or re-read one
 * configuration, and PasteSettings pushes saved settings back to the device. UpdateReadings polls
 * engaged flags and counters for the selected trigger and colours the grid. The panels,
 * lstParameters and lstAlarmTriggers are parallel arrays indexed by each panel's designer Tag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Instrument;
using MeterAttribute = Instrument.EnergyMeter.MeterAttribute;

namespace NetConfig
{
    public partial class ctlMeterTieredAlarms : ctlMeterBase
    {
        private Instrument.AlarmTrigger[] lstTriggers = { AlarmTrigger.Instantaneous, AlarmTrigger.Average };
        /// <summary>
        /// Parameter for each panel index. Index 0 is the latching current panel, 1 latching
        /// voltage, 2 non-latching current and 3 non-latching voltage. It must stay aligned with
        /// lstAlarmTriggers, lstAlarmPanels and the panels' designer Tag values 0 to 3.
        /// </summary>
        private Instrument.PARAMETER[] lstParameters = { PARAMETER.CURRENT, PARAMETER.VOLTAGE, PARAMETER.CURRENT, PARAMETER.VOLTAGE };
        /// <summary>
        /// Trigger for each panel index. Latching panels 0 and 1 use Instantaneous and non-latching
        /// panels 2 and 3 use Average, so together with lstParameters each index forms the
        /// clsAlarmKey for one panel.
        /// </summary>
        private Instrument.AlarmTrigger[] lstAlarmTriggers = { AlarmTrigger.Instantaneous, AlarmTrigger.Instantaneous, AlarmTrigger.Average, AlarmTrigger.Average };
        /// <summary>
        /// Filled in the constructor in Tag order, because the designer panels do not exist until
        /// InitializeComponent has run.
        /// </summary>
        private ctlConfigPanelAlarmTiered[] lstAlarmPanels;

        public event SettingsChangedHandler SettingsChanged;
        public ctlMeterTieredAlarms()
            : base()
        {
            InitializeComponent();              // Initializes the designer variables.
            // This must follow InitializeComponent, since the panel fields are still null before
            // it. InitializeControls comes after because it reads grid columns and the tab index
            // created by the designer.
            lstAlarmPanels = new ctlConfigPanelAlarmTiered[] { modConfigAlarmLatchCurrent, modConfigAlarmLatchVoltage,
                                                                modConfigAlarmLevelCurrent, modConfigAlarmLevelVoltage};
            InitializeControls();                       // Configures user interface.
        }

        public override void AssignNode(TreeNode nodeDeviceIn)
        {
            base.AssignNode(nodeDeviceIn);
            // A CircuitNumber above zero labels the reset as acting on selected alarms.
            // btnReset_Click resets everything only when CircuitNumber is exactly zero.
            lblReset.Text = (objDevice.CircuitNumber > 0 ? "selected latched alarms" : "ALL latched alarms");
        }

        /// <summary>
        /// Use this version to Update settings only
        /// </summary>
        public override void UpdateSettings()
        {
            // Returning early on None skips all device traffic when nothing relevant changed since
            // the last read.
            if (eChangedSettings == ChangedSettings.None) { return; }

            InitializeTable();
            // Reading caching stays on for the whole batch of reads and is turned off again on
            // every exit path, including cancellation.
            objDevice.CacheReadings = true;
            // On a circuit change for a meter with ADUCircuits, all configurations sit under
            // source 0, so the panel re-read is skipped and only the breaker size is read.
            if (eChangedSettings == ChangedSettings.Device || !objDevice.GetAttribute(MeterAttribute.ADUCircuits))
            {
                for (int iIdx = 0; iIdx < lstAlarmPanels.Length; iIdx++)
                {
                    // With four panels this reports 0, 25, 50 and 75 percent before each read,
                    // then 100 after the loop.
                    OnProgressUpdate(iIdx * 100 / lstAlarmPanels.Length);
                    // A cancelled poll returns before eChangedSettings is reset, so the next call
                    // reads everything again.
                    if (objMainForm.IsPollCanceled) { objDevice.CacheReadings = false; return; }
                    // On a circuit change, voltage configurations are skipped because
                    // ReadAlarmConfig always files them under source 0, so switching circuits
                    // leaves them unchanged.
                    if (!(eChangedSettings == ChangedSettings.Circuit && (lstParameters[iIdx] == PARAMETER.VOLTAGE || lstParameters[iIdx] == PARAMETER.POWER))) { ReadAlarmConfig(iIdx); }
                }
                OnProgressUpdate(100);
            }

            ReadBreakerSize();
            objDevice.CacheReadings = false;
            eChangedSettings = ChangedSettings.None;
        }

        /// <summary>
        /// Writes the saved settings to the device
        /// </summary>
        public override void PasteSettings()
        {
            // The saved settings replace objNewSettings, and each source selection below is
            // applied to both objects so that reads and writes use the same source.
            objNewSettings = objMainForm.objSavedSettings;
            for (int iIdx = 0; iIdx < lstAlarmPanels.Length; iIdx++)
            {
                // The fixed step of 25 percent assumes the four panels held in lstAlarmPanels.
                OnProgressUpdate(iIdx * 25);
                if (objMainForm.IsPollCanceled) { return; }
                if (lstParameters[iIdx] == PARAMETER.VOLTAGE || objDevice.GetAttribute(MeterAttribute.ADUCircuits))
                {
                    objSettings.SelectSource(0);
                    objNewSettings.SelectSource(0);
                }
                else
                {
                    objSettings.SelectSource(objDevice.Circuit);
                    objNewSettings.SelectSource(objDevice.Circuit);
                }

                clsAlarmConfig objNewConfig = objNewSettings.GetAlarmConfiguration(new clsAlarmKey(lstParameters[iIdx], lstAlarmTriggers[iIdx]));
                // A key with no saved configuration is skipped, leaving that panel and the device
                // alarm as they were.
                if (objNewConfig != null) {
                    objSettings.SetAlarmConfiguration(new clsAlarmKey(lstParameters[iIdx], lstAlarmTriggers[iIdx]), objNewConfig);
                    lstAlarmPanels[iIdx].SetConfiguration(objNewConfig);
                    WriteAlarmConfig(iIdx);
                }
            }
            OnProgressUpdate(100);
            // Breaker size is pasted only on meters without HasPhaseZero, and only when the saved
            // settings hold a value for PHASE.All.
            if (!objDevice.GetAttribute(MeterAttribute.HasPhaseZero))
            {
                objSettings.SelectSource(0);
                objNewSettings.SelectSource(0);
                decimal? dNewValue = objNewSettings.GetBreakerSize(PHASE.All);
                if (dNewValue != null) { WriteBreakerSize(objNewSettings.GetBreakerSize(PHASE.All).Value); }
            }
        }

        public override void UpdateReadings()
        {
            // Slots are filled in the order given by GetAlarmIndex: 0 current engaged, 1 current
            // counter, 2 voltage engaged, 3 voltage counter.
            clsAlarmStatus[] objAlarmStatus = new clsAlarmStatus[8];
            string[] sResults = new string[8];
            // Four reads in total (two parameters times two alarm parameters), so progress goes
            // 25, 50, 75, 100.
            int iProgressMax = 4;
            int iProgress = 0;

            // AlertGrabAndHold is held for the device reads in this loop and released after it. A
            // cancelled poll returns from inside the loop before the flag is released.
            objDevice.AlertGrabAndHold = true;
            int iIndex = 0;
            foreach (PARAMETER eParameter in new PARAMETER[] { PARAMETER.CURRENT, PARAMETER.VOLTAGE })
            {
                foreach (AlarmParam eParam in new AlarmParam[] { AlarmParam.Engaged, AlarmParam.Counter })
                {
                    AlarmParam eAlarmParam = eParam;
                    // With the Resets option checked, the counter slot is read as ResetCounter
                    // instead of Counter but stays in the same array position.
                    if (eAlarmParam == AlarmParam.Counter && optResetsCount.Checked) { eAlarmParam = AlarmParam.ResetCounter; }

                    try
                    {
                        objDevice.ReadAlarm(new clsAlarmKey(eParameter, eSelectedAlarmTrigger), eAlarmParam);
                        objAlarmStatus[iIndex] = objDevice.AlarmStatus;
                    }
                    catch (Exception ex)
                    {
                        // A failed read leaves a null status and keeps the exception text, which
                        // the grid later shows as "<err>" with the message as a tooltip.
                        objAlarmStatus[iIndex] = null;
                        sResults[iIndex] = ex.Message;
                    }
                    OnProgressUpdate(++iProgress * 100 / iProgressMax);
                    // DoEvents lets the cancel request be processed between device reads so that
                    // IsPollCanceled can become true.
                    Application.DoEvents();
                    if (objMainForm.IsPollCanceled) { return; }
                    iIndex++;
                }
            }
            objDevice.AlertGrabAndHold = false;

            foreach (DataGridViewRow objRow in gridAlarmsTable.Rows)
            {
                if (objMainForm.IsPollCanceled) { break; }
                PHASE eChannel = (PHASE)objRow.Tag;
                // A row is voltage when its colParameter text contains "V", as written by
                // InitializeTable, and current otherwise.
                PARAMETER eParameter = (((string)objRow.Cells["colParameter"].Value).Contains("V") ? PARAMETER.VOLTAGE : PARAMETER.CURRENT);
                // Starts at column 2 to skip the phase and I/V columns. Only visible columns
                // tagged with an AlarmLevel by InitializeControls are filled.
                for (int iCol = 2; iCol < gridAlarmsTable.Columns.Count; iCol++)
                {
                    DataGridViewColumn objCol = gridAlarmsTable.Columns[iCol];
                    if (objCol.Visible && objCol.Tag != null)
                    {
                        DataGridViewCell objCell = objRow.Cells[iCol];
                        AlarmLevel eAlarmLevel = (AlarmLevel)objCol.Tag;
                        // The counter status sets the cell's value and tooltip. The engaged status
                        // below sets only its colour, so each cell combines both reads.
                        iIndex = GetAlarmIndex(eParameter, eSelectedAlarmTrigger, AlarmParam.Counter);
                        if (objAlarmStatus[iIndex] == null)
                        {
                            objCell.Value = "<err>";
                            objCell.ToolTipText = sResults[iIndex];
                        }
                        else if (objAlarmStatus[iIndex].IsAvailable(eChannel, eAlarmLevel))
                        {
                            // The count is taken only when the status reports this channel and
                            // level as available. Otherwise the cell is blanked.
                            objCell.Value = objAlarmStatus[iIndex].Count(eChannel, eAlarmLevel);
                            objCell.ToolTipText = (optResetsCount.Checked ? "Reset Counts" : "Set Counts");
                        }
                        else
                        {
                            objCell.Value = null;
                            objCell.ToolTipText = null;
                        }

                        iIndex = GetAlarmIndex(eParameter, eSelectedAlarmTrigger, AlarmParam.Engaged);
                        if (objAlarmStatus[iIndex] == null)
                        {
                            objCell.Style = new DataGridViewCellStyle(objStyleAlarmUnknown);
                            // The engaged read's error text is used only when the counter step
                            // left the tooltip null, so a counter error message takes precedence.
                            if (objCell.ToolTipText == null) { objCell.ToolTipText = sResults[iIndex]; }
                        }
                        else if (objAlarmStatus[iIndex].IsAvailable(eChannel, eAlarmLevel))
                        {
                            bool bEngaged = objAlarmStatus[iIndex].State(eChannel, eAlarmLevel);
                            // Each cell gets its own copy of the shared style, so later changes to
                            // one cell do not alter the template or other cells.
                            objCell.Style = (bEngaged ? new DataGridViewCellStyle(objStyleAlarmOn) : new DataGridViewCellStyle(objStyleAlarmOff));
                        }
                        else
                        {
                            objCell.Style = (new DataGridViewCellStyle(objStyleAlarmNone));
                        }
                    }
                }
            }
            // Set by a selective reset so the cells the user picked are deselected once, on the
            // first readings update after the reset.
            if (bResetUpdate) { gridAlarmsTable.ClearSelection(); }
            bResetUpdate = false;

            // Footer statistics are read after the grid, even if the grid loop stopped because of
            // cancellation.
            ReadAlarmStats();
        }

        /// <summary>
        /// Maps a parameter and alarm parameter to a slot in UpdateReadings' status array. Current
        /// starts at 0 and any other parameter at 2, then Engaged adds 0 and anything else adds 1.
        /// For example, VOLTAGE with Counter gives 2 + 1 = 3. The trigger argument does not affect
        /// the result.
        /// </summary>
        private int GetAlarmIndex(PARAMETER eParameter, AlarmTrigger eTrigger, AlarmParam eAlarmParam)
        {
            int i = ((eParameter == PARAMETER.CURRENT) ? 0 : 2);   // Start of Parameter
            int j = ((eAlarmParam == AlarmParam.Engaged) ? 0 : 1);

            return i + j;
        }

        /// <summary>
        /// Read Alarm Configuration and store is panel index iIndex; store in settings
        /// </summary>
        /// <param name="iIndex">Index of ctlConfigPanelAlarmLatch</param>
        private void ReadAlarmConfig(int iIndex)
        {
            clsAlarmConfig objTemp;
            try
            {
                // A NotSupportedException is not an error here. It yields a null configuration
                // that is still passed to the panel and stored in settings.
                objTemp = objDevice.GetAlarmConfiguration(new clsAlarmKey(lstParameters[iIndex], lstAlarmTriggers[iIndex]));
            }
            catch(NotSupportedException)
            { 
                objTemp = null;
            }
            catch (Exception ex)
            {
                // Any other failure shows the message, puts the panel into its error state and
                // returns before objSettings is touched, so the last stored configuration stays.
                objMainForm.DisplayErrorMsg(ex.Message);
                lstAlarmPanels[iIndex].SetErrorCondition(ex.Message);
                return;
            }

            lstAlarmPanels[iIndex].SetConfiguration(objTemp);

            if (lstParameters[iIndex] == PARAMETER.VOLTAGE || objDevice.GetAttribute(MeterAttribute.ADUCircuits)) 
            { 
                objSettings.SelectSource(0);
            }
            else 
            { 
                objSettings.SelectSource(objDevice.Circuit);
            }
            objSettings.SetAlarmConfiguration(new clsAlarmKey(lstParameters[iIndex], lstAlarmTriggers[iIndex]), objTemp);
        }

        /// <summary>
        /// Write Configuration using panel index iIndex; store in settings
        /// </summary>
        /// <param name="iIndex">Index of ctlConfigPanelAlarmLatch</param>
        private void WriteAlarmConfig(int iIndex)
        {
            // The panel holds what the user edited, and the cast assumes every panel returns a
            // clsAlarmConfig.
            clsAlarmConfig objTemp = (clsAlarmConfig)lstAlarmPanels[iIndex].GetConfiguration();

            try
            {
                objDevice.SetAlarmConfiguration(new clsAlarmKey(lstParameters[iIndex], lstAlarmTriggers[iIndex]), objTemp);
                // Stored under the same source as in ReadAlarmConfig, so Copy takes what was written
                if (lstParameters[iIndex] == PARAMETER.VOLTAGE || objDevice.GetAttribute(MeterAttribute.ADUCircuits)) { objSettings.SelectSource(0); }
                else { objSettings.SelectSource(objDevice.Circuit); }
                objSettings.SetAlarmConfiguration(new clsAlarmKey(lstParameters[iIndex], lstAlarmTriggers[iIndex]), objTemp);
            }
            catch (Exception ex)
            {
                objMainForm.DisplayErrorMsg(ex.Message);
                // After a failed write, the panel is reloaded from the device so it shows what the
                // meter actually holds rather than the rejected edit.
                ReadAlarmConfig(iIndex);
            }
        }

        private void modAlarmPanel_Accept(object sender, EventArgs e)
        {
            // The sender's Tag is the panel index 0 to 3 set in the designer. It selects the
            // parameter, trigger and panel from the parallel arrays.
            int iIndex = (int)((Control)sender).Tag;
            WriteAlarmConfig(iIndex);
            // Only Accept raises SettingsChanged. It is raised even when WriteAlarmConfig fell
            // back to re-reading after an error.
            OnSettingsChanged();
        }

        private void modAlarmPanel_Cancel(object sender, EventArgs e)
        {
            int iIndex = (int)((Control)sender).Tag;
            ReadAlarmConfig(iIndex);
        }

        private void modAlarmPanel_Engage(object sender, EventArgs e)
        {
            int iIndex = (int)((Control)sender).Tag;
        }

        #region Breaker Size
        /// <summary>
        /// Read breaker size; init according to success; store in settings
        /// </summary>
        private void ReadBreakerSize()
        {
            // Re-enabled on each read so that a box disabled by an earlier NotSupportedException
            // recovers on a meter that supports breaker size.
            numBreakerSize.Enabled = true;
            try
            {
                decimal dValue = objDevice.GetBreakerSize(PHASE.All);
                // decimal.MaxValue from the device is shown through Varies and is not copied into
                // objSettings.
                if (dValue == decimal.MaxValue)
                {
                    numBreakerSize.Varies();
                }
                else
                {
                    numBreakerSize.InitValue = dValue;
                    objSettings.SetBreakerSize(PHASE.All, dValue);
                }
            }
            catch (NotSupportedException)
            {
                numBreakerSize.Enabled = false;
            }
            catch (InvalidOperationException)
            {
                // InvalidOperationException is handled like the MaxValue case, by showing the box
                // as varying.
                numBreakerSize.Varies();
            }
            catch { }   // Other errors are caught by another read operation
        }

        /// <summary>
        /// Update the Breaker Size with the given Value; store in Settings
        /// </summary>
        /// <param name="dValue">The value to write</param>
        private void WriteBreakerSize(decimal dValue)
        {
            try
            {
                objDevice.SetBreakerSize(PHASE.All, dValue);
                // The box is updated only after the device accepted the value. On failure,
                // ReadBreakerSize restores it from the meter.
                numBreakerSize.Value = dValue;
                objSettings.SetBreakerSize(PHASE.All, dValue);
                OnSettingsChanged();
            }
            catch (Exception ex)
            {
                objMainForm.DisplayErrorMsg(ex.Message);
                ReadBreakerSize();
            }
        }

        /// <summary>
        /// Event to process the breaker size change
        /// </summary>
        private void numBreakerSize_ValueChanged(object sender, EventArgs e)
        {
            // The bSuppressEvent check keeps programmatic value changes from being written back to
            // the device.
            if (!bSuppressEvent) { WriteBreakerSize(numBreakerSize.Value); }
        }
        #endregion

        private void ReadAlarmStats()
        {
            int iValue;

            try
            {
                // Both statistics depend on the currently selected trigger. An unsupported value
                // shows "n/a" and any other failure shows "err", each independently of the other.
                iValue = objDevice.AlarmMostRecentChannel(eSelectedAlarmTrigger);
                lblRecentChannel.Text = iValue.ToString("0");
            }
            catch (NotSupportedException)
            {
                lblRecentChannel.Text = "n/a";
            }
            catch
            {
                lblRecentChannel.Text = "err";
            }

            try
            {
                iValue = objDevice.AlarmCounter(eSelectedAlarmTrigger);
                lblAlarmCount.Text = iValue.ToString("0");
            }
            catch (NotSupportedException)
            {
                lblAlarmCount.Text = "n/a";
            }
            catch
            {
                lblAlarmCount.Text = "err";
            }
        }

        /// <summary>
        /// Trigger whose engaged flags and counters are shown in the grid and footer. It is set
        /// from the selected tab.
        /// </summary>
        AlarmTrigger eSelectedAlarmTrigger;
        /// <summary>
        /// Set after a selective reset and cleared by the next UpdateReadings, which deselects the
        /// grid once.
        /// </summary>
        bool bResetUpdate = false;
        /// <summary>
        /// Template styles copied per cell in UpdateReadings. None keeps the column default, Off is
        /// green, On is pink and Unknown (read failed) is yellow.
        /// </summary>
        DataGridViewCellStyle objStyleAlarmNone;
        DataGridViewCellStyle objStyleAlarmOff;
        DataGridViewCellStyle objStyleAlarmOn;
        DataGridViewCellStyle objStyleAlarmUnknown;

        private void InitializeControls()
        {
            // The designer starts the tab control at index 0, so this picks lstAlarmTriggers[0],
            // which is Instantaneous.
            eSelectedAlarmTrigger = lstAlarmTriggers[tabAlarmConfig.SelectedIndex];
            // Reset is available only for the Instantaneous trigger, which lstAlarmTriggers pairs
            // with the latching panels.
            btnReset.Enabled = (eSelectedAlarmTrigger == Instrument.AlarmTrigger.Instantaneous);

            // Column tags carry the AlarmLevel for each grid column. UpdateReadings and
            // btnReset_Click use a non-null tag to tell alarm columns from the phase and I/V
            // columns.
            gridAlarmsTable.Columns["colAlarmLLow"].Tag = AlarmLevel.LowLow;
            gridAlarmsTable.Columns["colAlarmLow"].Tag = AlarmLevel.Low;
            gridAlarmsTable.Columns["colAlarmHigh"].Tag = AlarmLevel.High;
            gridAlarmsTable.Columns["colAlarmHHigh"].Tag = AlarmLevel.HighHigh;
            gridAlarmsTable.Columns["colAlarmOff"].Tag = AlarmLevel.Off;
            // All four styles start from the same column default, so they share its right
            // alignment and differ only in BackColor.
            objStyleAlarmNone = new DataGridViewCellStyle(gridAlarmsTable.Columns["colAlarmLLow"].DefaultCellStyle);
            objStyleAlarmOff = new DataGridViewCellStyle(gridAlarmsTable.Columns["colAlarmLLow"].DefaultCellStyle);
            objStyleAlarmOn = new DataGridViewCellStyle(gridAlarmsTable.Columns["colAlarmLLow"].DefaultCellStyle);
            objStyleAlarmUnknown = new DataGridViewCellStyle(gridAlarmsTable.Columns["colAlarmLLow"].DefaultCellStyle);
            objStyleAlarmOff.BackColor = Color.LightGreen;
            objStyleAlarmOn.BackColor = Color.Pink;
            objStyleAlarmUnknown.BackColor = Color.LightYellow;

            toolTip.SetToolTip(btnReset, "Clears all selected latching alarms.");
        }

        private void InitializeTable()
        {
            gridAlarmsTable.Rows.Clear();

            int iNewRow;
            if (objDevice.Circuit != null)
            {
                // For a circuit, each terminal gets a labelled current row followed by an
                // unlabelled voltage row. Both carry the terminal's phase and its index in the
                // colPhase tag.
                foreach (clsCircuit.xTerminal objTerm in objDevice.Circuit)
                {
                    iNewRow = gridAlarmsTable.Rows.Add();
                    gridAlarmsTable.Rows[iNewRow].Tag = objTerm.Phase;
                    gridAlarmsTable.Rows[iNewRow].Cells["colPhase"].Tag = objTerm.Index;
                    gridAlarmsTable.Rows[iNewRow].Cells["colPhase"].Value = objTerm.Label;
                    gridAlarmsTable.Rows[iNewRow].Cells["colParameter"].Value = "I";

                    iNewRow = gridAlarmsTable.Rows.Add();
                    gridAlarmsTable.Rows[iNewRow].Tag = objTerm.Phase;
                    gridAlarmsTable.Rows[iNewRow].Cells["colPhase"].Tag = objTerm.Index;
                    gridAlarmsTable.Rows[iNewRow].Cells["colParameter"].Value = "V";
                }
            }
            else if (objDevice.GetAttribute(MeterAttribute.HasPhaseZero))
            {
                iNewRow = gridAlarmsTable.Rows.Add();
                gridAlarmsTable.Rows[iNewRow].Tag = PHASE.All;
                gridAlarmsTable.Rows[iNewRow].Cells["colPhase"].Value = "Global";
                gridAlarmsTable.Rows[iNewRow].Cells["colParameter"].Value = "I";

                iNewRow = gridAlarmsTable.Rows.Add();
                gridAlarmsTable.Rows[iNewRow].Tag = PHASE.All;
                gridAlarmsTable.Rows[iNewRow].Cells["colPhase"].Value = "Global";
                gridAlarmsTable.Rows[iNewRow].Cells["colParameter"].Value = "V";

                for (PHASE ePhase = PHASE.A; ePhase <= PHASE.C; ePhase++)
                {
                    iNewRow = gridAlarmsTable.Rows.Add();
                    gridAlarmsTable.Rows[iNewRow].Tag = ePhase;
                    gridAlarmsTable.Rows[iNewRow].Cells["colPhase"].Value = objMainForm.PhaseToString(ePhase);
                    gridAlarmsTable.Rows[iNewRow].Cells["colParameter"].Value = "V";
                }
            }
            else
            {
                int iConductors;

                try
                {
                    iConductors = objDevice.SystemConfiguration.Conductors;
                }
                catch
                {
                    // When the conductor count cannot be read, it defaults to 3, which produces
                    // rows for phases A, B and C.
                    iConductors = 3;
                }

                for (PHASE ePhase = PHASE.A; ePhase <= PHASE.C; ePhase++)
                {
                    // The conductor count limits the phases: 1 or -2 keeps only phase A, 2 keeps A
                    // and B, and any other value keeps A to C. The returns end the method, which
                    // is safe because the loop is its last step.
                    if (iConductors == 1 || iConductors == -2)
                    {
                        if (ePhase == PHASE.B) { return; }
                    }
                    if (iConductors == 2 && ePhase == PHASE.C) { return; }

                    iNewRow = gridAlarmsTable.Rows.Add();
                    gridAlarmsTable.Rows[iNewRow].Tag = ePhase;
                    gridAlarmsTable.Rows[iNewRow].Cells["colPhase"].Value = objMainForm.PhaseToString(ePhase);
                    gridAlarmsTable.Rows[iNewRow].Cells["colParameter"].Value = "I";

                    iNewRow = gridAlarmsTable.Rows.Add();
                    gridAlarmsTable.Rows[iNewRow].Tag = ePhase;
                    gridAlarmsTable.Rows[iNewRow].Cells["colParameter"].Value = "V";
                }
            }
        }

        private void OnSettingsChanged()
        {
            // Listeners receive this control and the current device.
            if (SettingsChanged != null) { SettingsChanged(this, objDevice); }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // With CircuitNumber zero, one device call resets every latched alarm. Otherwise only
            // the selected grid cells are reset, one at a time.
            if (objDevice.CircuitNumber == 0)
            {
                try
                {
                    objDevice.ResetAlarms();
                    objMainForm.DisplayMessage("ALL Latching Alarms have been reset.");
                }
                catch (Exception ex)
                {
                    objMainForm.DisplayErrorMsg(ex.Message);
                    return;
                }
            }
            else
            {
                int iCount = 0;

                objDevice.AlertGrabAndHold = true;
                foreach (DataGridViewCell objCell in gridAlarmsTable.SelectedCells)
                {
                    // Selected cells outside the alarm-level columns, such as phase or I/V cells,
                    // are ignored.
                    if (objCell.OwningColumn.Tag != null && objCell.OwningColumn.Tag.GetType() == typeof(AlarmLevel))
                    {
                        AlarmLevel eAlarmLevel = (AlarmLevel)objCell.OwningColumn.Tag;
                        PHASE eChannel = (PHASE)objCell.OwningRow.Tag;
                        PARAMETER eParameter = (((string)objCell.OwningRow.Cells["colParameter"].Value).Contains("V") ? PARAMETER.VOLTAGE : PARAMETER.CURRENT);

                        try
                        {
                            // The phase is set on the device before each ResetAlarm, so each reset
                            // applies to the channel of the cell's row.
                            objDevice.PhaseSetting = eChannel;
                            objDevice.ResetAlarm(eParameter, eAlarmLevel, AlarmParam.Engaged);
                            iCount++;
                        }
                        catch (NotSupportedException)
                        {
                        }
                        catch
                        {
                            // NotSupportedException is not counted, but any other failure is still
                            // counted as a reset.
                            iCount++;
                        }
                    }
                }
                objDevice.AlertGrabAndHold = false;

                if (iCount > 0)
                {
                    objMainForm.DisplayMessage(iCount.ToString("0") + " Latching Alarm(s) have been reset.");
                    bResetUpdate = true;
                }
                else { objMainForm.DisplayErrorMsg("No Valid Latching Alarms were selected."); return; }
            }
            // Reached after a successful reset of all alarms, or after at least one selective
            // reset, so the grid refreshes with the new states.
            OnReadAfterChange(2);                        // read same parameters immediately
        }

        private void optSetsCount_CheckedChanged(object sender, EventArgs e)
        {
            if (bSuppressEvent) { return; }
            // Only Sets is wired to this handler, but because the two radio buttons form a pair,
            // choosing Resets also changes Sets and triggers an immediate re-poll with the other
            // counter mode.
            objMainForm.Poll(new frmMain.delPollMethod(UpdateReadings), 0);
        }

        private void tabAlarmConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bSuppressEvent) { return; }
            // Tab index 0 maps to lstAlarmTriggers[0] (Instantaneous) and tab 1 maps to
            // lstAlarmTriggers[2] (Average), matching the first panel on each tab.
            eSelectedAlarmTrigger = lstAlarmTriggers[(tabAlarmConfig.SelectedIndex * 2)];
            btnReset.Enabled = (eSelectedAlarmTrigger == Instrument.AlarmTrigger.Instantaneous);
            OnReadAfterChange(0);
        }

        private void ctlMeterTieredAlarms_Resize(object sender, EventArgs e)
        {
            // The grid's bottom edge is kept 3 pixels above the bottom-docked footer.
            gridAlarmsTable.Height = pnlFooter.Top - gridAlarmsTable.Top - 3;
        }
    }
}
