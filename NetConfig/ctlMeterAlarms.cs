/*
 * A Windows Forms user control that shows and edits one energy meter's alarm settings and polls
 * its alarm states into a grid. AssignNode binds the control to a tree node whose Tag holds the
 * meter. InitializeTable then builds one grid row per phase or terminal and per quantity, current
 * "I" or voltage "V". UpdateReadings walks every row and every alarm-level column, asks the device
 * for a latch count and an on/off status, colours each cell, and ends with the totals from
 * ReadAlarmStats. The NumericBox fields write thresholds, delays and hysteresis back to the device
 * and re-read it when a write fails. The reset button clears latched alarms, either device-wide or
 * for the selected cells, and then triggers a refresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Instrument;

namespace NetConfig
{
    /// <summary>
    /// Relies on inherited members that it uses but does not declare: objDevice, objMainForm,
    /// objSettings, nodeDevice, iCircuitID, bSuppressEvent, bSkipSettingsPollFlag, OnProgressUpdate
    /// and OnReadAfterReset.
    /// </summary>
    public class ctlMeterAlarms : ctlMeterBase
    {
        /// <summary>
        /// UpdateReadings copies one of these four cell styles into each status cell. None is for
        /// unsupported levels, Off for a false status, On for a true status and Unknown for a
        /// failed read. InitializeControls fills them.
        /// </summary>
        private DataGridViewCellStyle objStyleAlarmNone;
        private DataGridViewCellStyle objStyleAlarmOff;
        private DataGridViewCellStyle objStyleAlarmOn;
        private DataGridViewCellStyle objStyleAlarmUnknown;
        private bool bCircuitChangeOnly;
        /// <summary>
        /// btnReset_Click sets this after a per-cell reset that cleared at least one alarm.
        /// UpdateReadings reads it once to decide whether to clear the selection, then sets it back
        /// to false.
        /// </summary>
        private bool bResetUpdate;

        /// <summary>
        /// Owns the tooltip created in InitializeComponent, so Dispose releases the tooltip along
        /// with the container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// InitializeTable fills the rows. Each row's Tag is a PHASE and each alarm column's Tag is
        /// an AlarmLevel, and the poll and reset code cast both back.
        /// </summary>
        private System.Windows.Forms.DataGridView gridAlarmsTable;
        private System.Windows.Forms.GroupBox grpNonLatching;
        private System.Windows.Forms.Label label121;
        private System.Windows.Forms.Label lblCurrentUnit5;
        private System.Windows.Forms.Label label116;
        private System.Windows.Forms.Label lblCurrentUnit6;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label lblCurrentUnit4;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Label lblCurrentUnit3;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.Label label118;
        private System.Windows.Forms.Label lblCurrentUnit2;
        private System.Windows.Forms.Label label112;
        private System.Windows.Forms.Label label106;
        private System.Windows.Forms.Label lblCurrentUnit1;
        private System.Windows.Forms.Button btnReset;
        /// <summary>
        /// The two hysteresis boxes have no Tag and have their own handlers. Every other NumericBox
        /// has an int level in its Tag and shares one of the four threshold or delay handlers.
        /// </summary>
        private NumericBox numCurrentHys;
        private NumericBox numCurrentThreshLowN;
        private NumericBox numCurrentThreshHighN;
        private NumericBox numVoltageHys;
        private NumericBox numCurrentThreshLLow;
        private NumericBox numCurrentThreshLow;
        private NumericBox numCurrentThreshHigh;
        private NumericBox numCurrentThreshHHigh;
        private NumericBox numCurrentDelayOff;
        private NumericBox numCurrentDelayOn;
        private NumericBox numCurrentDelayLLow;
        private NumericBox numCurrentDelayLow;
        private NumericBox numCurrentDelayHigh;
        private NumericBox numCurrentDelayHHigh;
        private NumericBox numVoltageDelayLow;
        private NumericBox numVoltageDelayHigh;
        private NumericBox numVoltageThreshLow;
        private NumericBox numVoltageThreshHigh;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblReset;
        private System.Windows.Forms.Panel pnlCountOption;
        /// <summary>
        /// Its Checked state is the flag passed to the counter reads. The designer hides the panel
        /// holding it and checks Sets, so the flag stays false unless it is changed.
        /// </summary>
        private System.Windows.Forms.RadioButton optResetsCount;
        private System.Windows.Forms.RadioButton optSetsCount;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox grpVoltage;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblRecentChannel;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lblAlarmCount;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeaderRight;
        private System.Windows.Forms.Label lblHeaderLeft;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private NumericBox numCurrentThreshHHighN;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label9;
        private NumericBox numCurrentThreshLLowN;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblAlarmCountN;
        private System.Windows.Forms.Panel pnlAlarmStats;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblRecentChannelN;
        /// <summary>
        /// Column order matters. colPhase and colParameter are indexes 0 and 1, then come five
        /// latching columns, the untagged spacer and four non-latching columns. UpdateReadings
        /// reads index 1 and starts its column loop at index 2.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhase;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlarmLLowLatch;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlarmLowLatch;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlarmHighLatch;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlarmHHighLatch;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlarmOffLatch;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpacer;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlarmLLow;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlarmLow;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlarmHigh;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlarmHHigh;

        /// <summary>
        /// Raised only from WriteParameter after the device accepts a write, with this control as
        /// sender and the current meter as argument. The hysteresis writers do not raise it.
        /// </summary>
        public event ctlMeterBase.SettingsChangedHandler SettingsChanged;

        /// <summary>
        /// InitializeComponent must run first, because InitializeControls looks grid columns up by
        /// name and uses the tooltip created there.
        /// </summary>
        public ctlMeterAlarms()
        {
            InitializeComponent();
            InitializeControls();
        }

        /// <summary>
        /// Handles all initialization requirements for the device's UI controls.
        /// </summary>
        private void InitializeControls()
        {
            // These tags are what UpdateReadings and btnReset_Click pass to the device as the
            // alarm level. A column without a tag is never queried or reset.
            this.gridAlarmsTable.Columns["colAlarmLLow"].Tag = AlarmLevel.LowLow;
            this.gridAlarmsTable.Columns["colAlarmLow"].Tag = AlarmLevel.Low;
            this.gridAlarmsTable.Columns["colAlarmHigh"].Tag = AlarmLevel.High;
            this.gridAlarmsTable.Columns["colAlarmHHigh"].Tag = AlarmLevel.HighHigh;
            this.gridAlarmsTable.Columns["colAlarmLLowLatch"].Tag = AlarmLevel.LatchLowLow;
            this.gridAlarmsTable.Columns["colAlarmLowLatch"].Tag = AlarmLevel.LatchLow;
            this.gridAlarmsTable.Columns["colAlarmHighLatch"].Tag = AlarmLevel.LatchHigh;
            this.gridAlarmsTable.Columns["colAlarmHHighLatch"].Tag = AlarmLevel.LatchHighHigh;
            this.gridAlarmsTable.Columns["colAlarmOffLatch"].Tag = AlarmLevel.LatchOff;

            // All four styles start from colAlarmLLow's default style so alignment matches. "None"
            // keeps the default background colour for levels the device does not support.
            objStyleAlarmNone = new DataGridViewCellStyle(gridAlarmsTable.Columns["colAlarmLLow"].DefaultCellStyle);
            objStyleAlarmOff = new DataGridViewCellStyle(gridAlarmsTable.Columns["colAlarmLLow"].DefaultCellStyle);
            objStyleAlarmOn = new DataGridViewCellStyle(gridAlarmsTable.Columns["colAlarmLLow"].DefaultCellStyle);
            objStyleAlarmUnknown = new DataGridViewCellStyle(gridAlarmsTable.Columns["colAlarmLLow"].DefaultCellStyle);
            objStyleAlarmOff.BackColor = System.Drawing.Color.LightGreen;
            objStyleAlarmOn.BackColor = System.Drawing.Color.Pink;
            objStyleAlarmUnknown.BackColor = System.Drawing.Color.LightYellow;

            toolTip.SetToolTip(this.btnReset, "Clears all selected latching alarms.");
        }

        /// <summary>
        /// Creates a list of rows for each of the available circuits.
        /// </summary>
        private void InitializeTable()
        {
            // The table is rebuilt from scratch, so rows from a previous device or circuit never
            // linger.
            this.gridAlarmsTable.Rows.Clear();

            int iRow;

            // This method reads objDevice and, on some paths, objMainForm. It is therefore called
            // only from AssignNode, after both are bound.
            if (objDevice.Circuit != null)
            {
                // With a circuit assigned, each terminal gets one current row followed by one
                // voltage row. Both rows carry the terminal's phase in the row Tag and its index
                // in the colPhase cell Tag.
                foreach (clsCircuit.xTerminal objTerminal in objDevice.Circuit)
                {
                    // Current
                    iRow = gridAlarmsTable.Rows.Add();
                    // UpdateReadings and the reset handler cast the row Tag back to PHASE. Every
                    // row must therefore have one.
                    gridAlarmsTable.Rows[iRow].Tag = objTerminal.Phase;
                    gridAlarmsTable.Rows[iRow].Cells["colPhase"].Tag = objTerminal.Index;
                    gridAlarmsTable.Rows[iRow].Cells["colPhase"].Value = objTerminal.Label;
                    gridAlarmsTable.Rows[iRow].Cells["colParameter"].Value = "I";
                    // Voltage
                    iRow = gridAlarmsTable.Rows.Add();
                    gridAlarmsTable.Rows[iRow].Tag = objTerminal.Phase;
                    gridAlarmsTable.Rows[iRow].Cells["colPhase"].Tag = objTerminal.Index;
                    // Only the current row of each pair shows the terminal label; the voltage row
                    // under it leaves colPhase blank.
                    gridAlarmsTable.Rows[iRow].Cells["colParameter"].Value = "V";
                }
            }
            else
            {
                // MCM devices get a global current row, a global voltage row, then one voltage row
                // per phase A to C.
                if (objDevice.IsMCM)
                {
                    #region MCM Generic

                    PHASE iPhase;
                    // Current
                    iRow = gridAlarmsTable.Rows.Add();
                    // An MCM device therefore always gets five rows: Global I, Global V, then V
                    // rows for A, B and C. Only the two global rows are tagged PHASE.Abc.
                    gridAlarmsTable.Rows[iRow].Tag = PHASE.Abc;
                    gridAlarmsTable.Rows[iRow].Cells["colPhase"].Value = "Global";
                    gridAlarmsTable.Rows[iRow].Cells["colParameter"].Value = "I";
                    // Voltage
                    iRow = gridAlarmsTable.Rows.Add();
                    gridAlarmsTable.Rows[iRow].Tag = PHASE.Abc;
                    gridAlarmsTable.Rows[iRow].Cells["colPhase"].Value = "Global";
                    gridAlarmsTable.Rows[iRow].Cells["colParameter"].Value = "V";
                    // Per Phase Voltages
                    for (iPhase = PHASE.A; iPhase <= PHASE.C; iPhase++)
                    {
                        iRow = gridAlarmsTable.Rows.Add();
                        gridAlarmsTable.Rows[iRow].Tag = iPhase;
                        // PhaseToString needs objMainForm, which AssignNode sets before it calls
                        // this method.
                        gridAlarmsTable.Rows[iRow].Cells["colPhase"].Value = objMainForm.PhaseToString(iPhase);
                        gridAlarmsTable.Rows[iRow].Cells["colParameter"].Value = "V";
                    }

                    #endregion
                }
                else
                {
                    #region MMU Generic

                    int iType;
                    try
                    {
                        iType = objDevice.SystemType;
                    }
                    catch
                    {
                        // If the system type cannot be read, the control falls back to 3, which
                        // builds rows for all three phases.
                        iType = 3;
                    }

                    PHASE iPhase;
                    // For example, a system type of 1 or -2 gives two rows (A current, A voltage),
                    // type 2 gives four, and the fallback of 3 gives six.
                    for (iPhase = PHASE.A; iPhase <= PHASE.C; iPhase++)
                    {
                        // Types 1 and -2 stop after phase A, and type 2 stops after phase B. Every
                        // other value produces rows for A, B and C.
                        if ((iType == 1) || (iType == -2))
                        {
                            // 1PH-L-N or 1PH-L-L
                            if (iPhase == PHASE.B) break;
                        }
                        if ((iType == 2) && (iPhase == PHASE.C)) break; // 2PH

                        // Current
                        iRow = gridAlarmsTable.Rows.Add();
                        gridAlarmsTable.Rows[iRow].Tag = iPhase;
                        gridAlarmsTable.Rows[iRow].Cells["colPhase"].Value = objMainForm.PhaseToString(iPhase);
                        gridAlarmsTable.Rows[iRow].Cells["colParameter"].Value = "I";
                        // Voltage
                        iRow = gridAlarmsTable.Rows.Add();
                        gridAlarmsTable.Rows[iRow].Tag = iPhase;
                        gridAlarmsTable.Rows[iRow].Cells["colParameter"].Value = "V";
                    }

                    #endregion
                }
            }
        }

        #region Current

        /// <summary>
        /// Reads the instrument's current hysteresis value.
        /// </summary>
        private void ReadCurrentHysteresis()
        {
            // The box is re-enabled before each read, so a device that regains support is editable
            // again. NotSupportedException disables the box; any other failure leaves the previous
            // value shown.
            numCurrentHys.Enabled = true;
            // Both catch blocks swallow the exception. A caller such as WriteCurrentHys therefore
            // cannot tell whether the re-read worked.
            try
            {
                decimal dVal = (decimal)objDevice.AlarmCurrentHysteresis;
                // InitValue is used for reads. The direct Value assignment is kept for the write
                // path.
                numCurrentHys.InitValue = dVal;
                // The setting changes only after a successful read, so it matches what the
                // instrument reported.
                objSettings.AlarmCurrHys = dVal;
            }
            catch (NotSupportedException)
            {
                numCurrentHys.Enabled = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the specified value on the instrument for the current hysteresis.
        /// </summary>
        private void WriteCurrentHys(decimal dValue)
        {
            try
            {
                // The device is written first. The box and AlarmCurrHys change only if that write
                // does not throw.
                objDevice.AlarmCurrentHysteresis = dValue;
                this.numCurrentHys.Value = dValue;
                objSettings.AlarmCurrHys = dValue;
            }
            catch (Exception ee)
            {
                // After a rejected write, the box and settings are re-synced with whatever the
                // instrument actually holds.
                objMainForm.DisplayErrorMsg(ee.Message);
                // re-read value from instrument
                this.ReadCurrentHysteresis();
            }
        }

        /// <summary>
        /// Handles when the value in the current hysteresis field has changed.
        /// </summary>
        private void numCurrentHys_ValueChanged(object sender, EventArgs e)
        {
            // While bSuppressEvent is set, a change to the box is not sent to the instrument.
            if (!bSuppressEvent) WriteCurrentHys(this.numCurrentHys.Value);
        }

        #endregion

        #region Voltage

        /// <summary>
        /// Reads the instrument's voltage hysteresis value.
        /// </summary>
        private void ReadVoltageHysteresis()
        {
            // Mirrors ReadCurrentHysteresis for the voltage hysteresis property and the
            // AlarmVoltHys setting.
            numVoltageHys.Enabled = true;
            try
            {
                decimal dVal = (decimal)objDevice.AlarmVoltageHysteresis;
                numVoltageHys.InitValue = dVal;
                objSettings.AlarmVoltHys = dVal;
            }
            catch (NotSupportedException)
            {
                numVoltageHys.Enabled = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the specified value on the instrument for the voltage hysteresis.
        /// </summary>
        private void WriteVoltageHys(decimal dValue)
        {
            try
            {
                // Same order as WriteCurrentHys: the instrument first, then the box and
                // AlarmVoltHys, with a re-read on failure.
                objDevice.AlarmVoltageHysteresis = dValue;
                this.numVoltageHys.Value = dValue;
                objSettings.AlarmVoltHys = dValue;
            }
            catch (Exception ee)
            {
                // The error is shown before the re-read. If the re-read also fails with anything
                // but NotSupportedException, the box keeps the rejected value and no second
                // message appears.
                objMainForm.DisplayErrorMsg(ee.Message);
                // re-read value from instrument
                this.ReadVoltageHysteresis();
            }
        }

        /// <summary>
        /// Handles when the value in the voltage hysteresis field has changed.
        /// </summary>
        private void numVoltageHys_ValueChanged(object sender, EventArgs e)
        {
            if (!bSuppressEvent) WriteVoltageHys(this.numVoltageHys.Value);
        }

        #endregion

        /// <summary>
        /// Reads the specified parameter from the instrument and updates the UI.
        /// </summary>
        /// <param name="numControl">Reference to the appropriate UI control.</param>
        /// <param name="delReadMethod">Delegate method to read the parameter from the instrument.</param>
        /// <param name="delAlarmSet">Delegate method to store the parameter value.</param>
        private void ReadParameter(NumericBox numControl, delReadParameter delReadMethod, delSettingSet delAlarmSet)
        {
            // The NumericBox Tag must hold an AlarmLevel value. Current and voltage boxes are told
            // apart by which handler they are wired to, not by their Tag.
            AlarmLevel eLevel = (AlarmLevel)numControl.Tag;
            numControl.Enabled = true;
            try
            {
                // delAlarmSet runs only after a read that did not throw. A failed read leaves both
                // the stored setting and the box value as they were.
                decimal dValue = (decimal)delReadMethod(eLevel);
                numControl.InitValue = dValue;
                delAlarmSet(eLevel, dValue);
            }
            catch (NotSupportedException)
            {
                // Unsupported levels leave the box disabled. Other read errors leave it enabled
                // with its last value.
                numControl.Enabled = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the parameters value from the setting and writes it to the instrument.
        /// </summary>
        /// <param name="numControl">Reference to the appropriate UI control.</param>
        /// <param name="delAlarmGet">Delegate method to read the parameter from the settings file.</param>
        /// <param name="delWriteMethod">Delegate method to write the parameter to the instrument.</param>
        /// <param name="delReadMethod">Delegate method to read the parameter from the instrument.</param>
        private void PasteParameter(delSettingGet delAlarmGet, NumericBox numControl, delWriteParameter delWriteMethod,
            delReadParameter delReadMethod, delSettingSet delAlarmSet)
        {
            // The level comes from the box Tag, as in ReadParameter and WriteParameter, so one box
            // can drive all three paths.
            AlarmLevel eLevel = (AlarmLevel)numControl.Tag;
            // delAlarmGet returns object so that a missing setting can come back as null. A
            // non-null value must be a boxed decimal, or the unboxing cast throws before anything
            // is written.
            object objValue = delAlarmGet(eLevel);
            // A null setting means nothing is stored for that level, so nothing is written to the
            // instrument.
            if (objValue != null) WriteParameter((decimal)objValue, numControl, delWriteMethod, delReadMethod, delAlarmSet);
        }

        /// <summary>
        /// Sets the specified value on the instrument and stores the set value
        /// in the local settings.
        /// </summary>
        /// <param name="dValue">The value to set.</param>
        /// <param name="numControl">Reference to the appropriate UI control.</param>
        /// <param name="delWriteMethod">Delegate method to write the parameter to the instrument.</param>
        /// <param name="delReadMethod">Delegate method to re-read the parameter from the instrument.</param>
        /// <param name="delAlarmSet">Delegate method to store the value to the local settings.</param>
        private void WriteParameter(decimal dValue, NumericBox numControl, delWriteParameter delWriteMethod,
            delReadParameter delReadMethod, delSettingSet delAlarmSet)
        {
            // The designer stores an int in each Tag, and this line unboxes it as AlarmLevel. A
            // box with no Tag would make this cast throw before the try block.
            AlarmLevel eLevel = (AlarmLevel)numControl.Tag;
            try
            {
                // The instrument write comes first, and the local setting is stored only once the
                // write has not thrown. Subscribers are then notified.
                delWriteMethod(eLevel, dValue);
                // The setting is stored only after the instrument call returns.
                delAlarmSet(eLevel, dValue);

                OnSettingsChanged();
            }
            catch (Exception ee)
            {
                // On failure ReadParameter also calls delAlarmSet with the device's value. The
                // stored setting therefore follows the instrument, not the rejected entry.
                objMainForm.DisplayErrorMsg(ee.Message);
                // A failed write re-reads the instrument, so the box shows the device's real value
                // instead of the rejected one.
                ReadParameter(numControl, delReadMethod, delAlarmSet);
            }
        }

        /// <summary>
        /// Notifies subscribers that the device's settings have changed.
        /// </summary>
        private void OnSettingsChanged()
        {
            // The device is passed along so a listener can tell which meter changed.
            if (SettingsChanged != null) SettingsChanged(this, objDevice);
        }

        /// <summary>
        /// The same node can be passed in again. In that case only a change in the device's circuit
        /// number has any effect, apart from refreshing the reset label.
        /// </summary>
        public override void AssignNode(TreeNode nodeDeviceIn)
        {
            // A new node rebinds the device, main form and settings, and forces the next settings
            // poll.
            if (nodeDevice != nodeDeviceIn)
            {
                nodeDevice = nodeDeviceIn;
                // The node's Tag must be the EnergyMeter for this device. Any other object makes
                // this cast throw.
                objDevice = (EnergyMeter)nodeDevice.Tag;
                // The control must sit on a frmMain at this point, because objSettings is taken
                // from it on the next line.
                objMainForm = (frmMain)ParentForm;
                objSettings = objMainForm.objSettings;
                bCircuitChangeOnly = false;
                // Must follow the lines above, because InitializeTable uses objDevice and
                // objMainForm.
                InitializeTable();
                bSkipSettingsPollFlag = false;
            }
            else if (iCircuitID != objDevice.CircuitNumber)
            {
                // Without relative alarms, the existing rows are kept and only a settings re-poll
                // is forced. With them, the rows are rebuilt and the poll flag is left as it was.
                if (!objDevice.HasRelativeAlarms)
                {
                    // new circuit but updating is fine
                    bCircuitChangeOnly = true;
                    bSkipSettingsPollFlag = false;
                }
                else
                {
                    InitializeTable();
                }
            }

            // Stored after the comparison above so the next call can detect a circuit change.
            iCircuitID = objDevice.CircuitNumber;

            // A circuit number above zero resets only the selected cells, and zero resets
            // everything. The label mirrors the branch taken in btnReset_Click.
            lblReset.Text = objDevice.CircuitNumber > 0 ? "all selected latched alarms" : "ALL latched alarms";
        }

        public override void InvalidateSettings(Instrument.EnergyMeter objDeviceIn)
        {
            // Only invalidation for the device currently shown forces a re-poll.
            if (objDevice == objDeviceIn) bSkipSettingsPollFlag = false;
        }

        /// <summary>
        /// Returns the flag that AssignNode and InvalidateSettings clear. Nothing in this class
        /// sets it back to true.
        /// </summary>
        public override bool SkipSettingsPoll
        {
            get { return bSkipSettingsPollFlag; }
        }

        /// <summary>
        /// Updates the UI with the latest values from the instrument.
        /// </summary>
        public override void UpdateReadings()
        {
            // With no rows the loop never runs, so the zero that iMaxProg takes in that case is
            // never used as a divisor.
            int iCurProg = 0;
            // Progress is scaled on 9 steps per row but advanced once per grid column from index 2
            // onward. For example, 6 rows give a divisor of 54.
            int iMaxProg = gridAlarmsTable.Rows.Count * 9; // assume max 9 progress updates per row

            // Keeps the device's alert grab-and-hold mode on for the whole sweep. A cancel only
            // breaks out of the loop, so the reset to false below is always reached.
            objDevice.AlertGrabAndHold = true;

            foreach (DataGridViewRow rowAlarm in gridAlarmsTable.Rows)
            {
                // Cancel is checked once per row, so a row that has started is always finished
                // before the loop stops.
                if (objMainForm.IsPollCanceled) break;

                // retrieve phase
                PHASE iPhase = (PHASE)rowAlarm.Tag;

                // detmine type (current or voltage)
                bool bVoltage = ((String)rowAlarm.Cells[1].Value).Contains("V");

                // get the alarm latch counts and status
                for (int iCol = 2; iCol < gridAlarmsTable.Columns.Count; iCol++)
                {
                    // cells must have a tag associate (i.e. alarm level)
                    DataGridViewColumn objColumn = gridAlarmsTable.Columns[iCol];
                    DataGridViewCell objCell = rowAlarm.Cells[iCol];
                    // Only visible columns tagged with an alarm level are queried. colPhase,
                    // colParameter and the untagged colSpacer still advance the progress bar but
                    // make no device calls.
                    if ((objColumn.Visible) && (objColumn.Tag != null))
                    {
                        #region Alarm Status Count

                        try
                        {
                            int iCount;
                            if (bVoltage)
                            {
                                // The row's phase and the column's level together pick the
                                // counter, and bVoltage picks between the voltage and current
                                // counters. optResetsCount.Checked selects the count mode.
                                iCount = objDevice.AlarmVoltageCounter(iPhase,
                                    (AlarmLevel)objColumn.Tag, optResetsCount.Checked);
                            }
                            else
                            {
                                iCount = objDevice.AlarmCurrentCounter(iPhase,
                                    (AlarmLevel)objColumn.Tag, optResetsCount.Checked);
                            }
                            objCell.Value = iCount;
                            // The tooltip records which count mode (reset or set counts) produced
                            // the number in the cell.
                            objCell.ToolTipText = optResetsCount.Checked ? "Reset Counts" : "Set Counts";
                        }
                        catch (NotSupportedException)
                        {
                            // Levels the device does not support show an empty cell rather than an
                            // error.
                            objCell.Value = null;
                            objCell.ToolTipText = null;
                        }
                        catch (Exception ee)
                        {
                            objCell.Value = "<err>";
                            objCell.ToolTipText = ee.Message;
                        }

                        #endregion

                        #region Alarm Status

                        // fetch the boolean alarms
                        try
                        {
                            bool bStatus;
                            if (bVoltage)
                            {
                                // The status read is separate from the count read above. A cell
                                // can show a count and still get the Unknown colour, or show <err>
                                // and still be coloured on or off.
                                bStatus = objDevice.AlarmVoltageStatus(iPhase, (AlarmLevel)objColumn.Tag);
                            }
                            else
                            {
                                bStatus = objDevice.AlarmCurrentStatus(iPhase, (AlarmLevel)objColumn.Tag);
                            }
                            // Each cell gets its own copy of the shared style. This way a later
                            // change to one cell's style cannot recolour every cell that points at
                            // the same object.
                            objCell.Style = bStatus ? new DataGridViewCellStyle(objStyleAlarmOn) : new DataGridViewCellStyle(objStyleAlarmOff);
                        }
                        catch (NotSupportedException)
                        {
                            objCell.Style = new DataGridViewCellStyle(objStyleAlarmNone);
                        }
                        catch (Exception ee)
                        {
                            // After a successful count read, the tooltip already holds the count
                            // mode. A status error is then visible only as the yellow background.
                            objCell.Style = new DataGridViewCellStyle(objStyleAlarmUnknown);
                            // An error from the counter read above has already set the tooltip.
                            // That message is kept, and this one is used only when the tooltip is
                            // still empty.
                            if (objCell.ToolTipText == null) objCell.ToolTipText = ee.Message;
                        }

                        #endregion
                    }

                    // update the progress bar
                    OnProgressUpdate(++iCurProg * 100 / iMaxProg);
                    // Pumps the message loop between cells so the form repaints and a cancel click
                    // can set IsPollCanceled. That flag is checked at the start of the next row.
                    Application.DoEvents(); // adding this just in-case we're taking too long to for our own good
                }
            }

            objDevice.AlertGrabAndHold = false;

            // Only a refresh triggered by a successful reset clears the grid selection. Ordinary
            // polls leave the user's selection alone.
            if (bResetUpdate) gridAlarmsTable.ClearSelection();
            // Cleared on every poll, so only the first refresh after a reset clears the selection.
            bResetUpdate = false;

            // The totals are read after grab-and-hold has been turned off again.
            ReadAlarmStats();
        }

        /// <summary>
        /// Reads the alarm counts and statistics.
        /// </summary>
        private void ReadAlarmStats()
        {
            // Both arrays line up by index with the loop below. Reordering either one would swap
            // which labels receive a result.
            Label[] lblRecentChannels = new Label[] { this.lblRecentChannel, this.lblRecentChannelN };
            Label[] lblAlarmCounts = new Label[] { this.lblAlarmCount, this.lblAlarmCountN };

            // Index 0 passes true and fills the first label of each pair, which sits beside the
            // "Latching" caption. Index 1 passes false and fills the "Non-Latch" pair.
            for (int i = 0; i < 2; i++)
            {
                #region Most Recent Channel

                try
                {
                    // NotSupportedException shows n/a and any other failure shows err. Each of the
                    // four reads fails on its own without stopping the others.
                    int iChNum = objDevice.AlarmMostRecentChannel(i==0);
                    lblRecentChannels[i].Text = iChNum.ToString("0");
                }
                catch (NotSupportedException)
                {
                    lblRecentChannels[i].Text = "n/a";
                }
                catch
                {
                    lblRecentChannels[i].Text = "err";
                }

                #endregion

                #region Total

                try
                {
                    int iChNum = objDevice.AlarmCount(i == 0);
                    lblAlarmCounts[i].Text = iChNum.ToString("0");
                }
                catch (NotSupportedException)
                {
                    lblAlarmCounts[i].Text = "n/a";
                }
                catch
                {
                    lblAlarmCounts[i].Text = "err";
                }

                #endregion
            }
        }

        #region UI Control Event Handlers

        /// <summary>
        /// Resets the selected alarms.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // On circuit 0 the whole device is reset in one call, whatever cells are selected.
            // This matches the "ALL latched alarms" text set in AssignNode.
            if (objDevice.CircuitNumber == 0)
            {
                // ResetAlarms takes no phase or level, so the selection is ignored on this path.
                // bResetUpdate stays false here, so the selection remains after the refresh.
                try
                {
                    objDevice.ResetAlarms();
                    objMainForm.DisplayMessage("ALL Latching Alarms have been reset.");
                }
                catch (Exception ee)
                {
                    objMainForm.DisplayErrorMsg(ee.Message);
                    // If the device-wide reset fails, the display is not refreshed.
                    return;
                }
            }
            else
            {
                // Counts every selected alarm cell whose reset call either returned or threw
                // anything other than NotSupportedException.
                int iCnt = 0; // tally/log count of resets
                // Grab-and-hold stays on for the whole batch of reset calls and is switched off
                // after the loop, as UpdateReadings does for its sweep.
                objDevice.AlertGrabAndHold = true;
                foreach (DataGridViewCell cellSelected in gridAlarmsTable.SelectedCells)
                {
                    // Cells in columns without an AlarmLevel tag (phase, parameter, spacer) are
                    // ignored.
                    if ((cellSelected.OwningColumn.Tag != null) && (cellSelected.OwningColumn.Tag.GetType() == typeof(AlarmLevel)))
                    {
                        AlarmLevel eLevel = (AlarmLevel)cellSelected.OwningColumn.Tag;
                        // Only levels with a non-negative value are sent to the device for reset.
                        // Any other level is skipped without a message.
                        if ((int)eLevel >= 0)
                        {
                            // The row Tag gives the phase and the colParameter text gives the
                            // quantity. This is the same pair UpdateReadings uses to query the
                            // cell.
                            PHASE ePhase = (PHASE)cellSelected.OwningRow.Tag;
                            bool bVoltage = ((String)cellSelected.OwningRow.Cells["colParameter"].Value).Contains("V");
                            try
                            {
                                if (bVoltage)
                                    objDevice.AlarmVoltageReset(ePhase, eLevel);
                                else
                                    objDevice.AlarmCurrentReset(ePhase, eLevel);

                                iCnt++; // success
                            }
                            catch (NotSupportedException)
                            {
                                // Unsupported levels are skipped silently and not tallied.
                                continue; // silent (no message)
                            }
                            catch
                            {
                                // Any other failure still counts toward the number reported as
                                // reset.
                                iCnt++; // success (likely i/v doesn't exist)
                                continue;
                            }
                        }
                    }
                }
                objDevice.AlertGrabAndHold = false;

                // When nothing was reset, the error is shown and the display is not refreshed.
                if (iCnt > 0)
                {
                    // For example, three selected alarm cells where one level throws
                    // NotSupportedException report "2 Latching Alarm(s) have been reset."
                    objMainForm.DisplayMessage(iCnt.ToString("0") + " Latching Alarm(s) have been reset.");
                    bResetUpdate = true;
                }
                else
                {
                    objMainForm.DisplayErrorMsg("No Valid Latching Alarms were selected.");
                    return;
                }
            }

            // Re-reads the values so the cleared latches show at once. bResetUpdate makes that
            // refresh drop the selection.
            OnReadAfterReset(null); // update displayed values
        }

        /// <summary>
        /// Handles when the count mode option changes.
        /// </summary>
        private void optSetsCount_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Centers the labels to the key spots on the table.
        /// </summary>
        private void pnlHeader_Resize(object sender, EventArgs e)
        {
            // The left header takes the remaining width divided by 1.8, and the right header fills
            // the rest. For example, a 459-pixel panel with the left header at 73 gives
            // (459-73)/1.8 = 214.4, rounded to 214. The right header then starts at 287 and is 172
            // wide.
            lblHeaderLeft.Width = System.Convert.ToInt32(System.Convert.ToSingle(pnlHeader.Width - lblHeaderLeft.Left) / 1.8f);
            lblHeaderRight.Left = lblHeaderLeft.Right;
            // The right header takes whatever width is left, so the two labels together span from
            // lblHeaderLeft.Left to the panel's right edge.
            lblHeaderRight.Width = pnlHeader.Width - lblHeaderRight.Left;
        }

        /// <summary>
        /// Writes a changed current threshold to the instrument.
        /// </summary>
        private void numCurrentThresh_ValueChanged(object sender, EventArgs e)
        {
            // The same handler serves every current threshold box. The sender's Tag selects the
            // level, including the negative-tagged non-latching boxes.
            if (!bSuppressEvent) WriteParameter(((NumericBox)sender).Value, (NumericBox)sender,
                new delWriteParameter(objDevice.AlarmCurrentThreshold), new delReadParameter(objDevice.AlarmCurrentThreshold),
                new delSettingSet(objSettings.SetAlarmCurrThresh));
        }

        /// <summary>
        /// Writes a changed current delay to the instrument.
        /// </summary>
        private void numCurrentDelay_ValueChanged(object sender, EventArgs e)
        {
            // The same handler serves every current delay box, using each box's Tag as the level.
            if (!bSuppressEvent) WriteParameter(((NumericBox)sender).Value, (NumericBox)sender,
                new delWriteParameter(objDevice.AlarmCurrentDelay), new delReadParameter(objDevice.AlarmCurrentDelay),
                new delSettingSet(objSettings.SetAlarmCurrDelay));
        }

        /// <summary>
        /// Writes a changed voltage threshold to the instrument.
        /// </summary>
        private void numVoltageThresh_ValueChanged(object sender, EventArgs e)
        {
            // Both voltage threshold boxes share this handler. They carry the same level Tags, 3
            // and 2, as the current High and Low boxes; only the bound device and settings methods
            // differ.
            if (!bSuppressEvent) WriteParameter(((NumericBox)sender).Value, (NumericBox)sender,
                new delWriteParameter(objDevice.AlarmVoltageThreshold), new delReadParameter(objDevice.AlarmVoltageThreshold),
                new delSettingSet(objSettings.SetAlarmVoltThresh));
        }

        /// <summary>
        /// Writes a changed voltage delay to the instrument.
        /// </summary>
        private void numVoltageDelay_ValueChanged(object sender, EventArgs e)
        {
            // Same pattern for the two voltage delay boxes, which are tagged 3 and 2.
            if (!bSuppressEvent) WriteParameter(((NumericBox)sender).Value, (NumericBox)sender,
                new delWriteParameter(objDevice.AlarmVoltageDelay), new delReadParameter(objDevice.AlarmVoltageDelay),
                new delSettingSet(objSettings.SetAlarmVoltDelay));
        }

        #endregion

        #region Delegate Methods

        /// <summary>
        /// Reads one alarm parameter for a level. The handlers build it from the one-argument
        /// overload of the same device method whose two-argument overload becomes
        /// delWriteParameter, and overload resolution picks each by signature.
        /// </summary>
        private delegate decimal delReadParameter(AlarmLevel eLevel);
        /// <summary>
        /// Returns the stored setting for a level as object, so null can mean nothing is stored.
        /// </summary>
        private delegate object delSettingGet(AlarmLevel eLevel);
        private delegate void delWriteParameter(AlarmLevel eLevel, decimal dValue);
        /// <summary>
        /// Stores a value for a level. ReadParameter and WriteParameter pass it a boxed decimal.
        /// </summary>
        private delegate void delSettingSet(AlarmLevel eLevel, object obj);

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip, so disposing it releases the tooltip as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-generated layout. It fixes the grid column order that UpdateReadings depends on
        /// by position. It gives every threshold and delay box an int level Tag and wires it to its
        /// shared handler. It hides the count-mode panel with Sets checked. The voltage threshold
        /// upper limits use a decimal scale of one, giving 3276.7. The current thresholds and both
        /// hysteresis boxes stop at 100, and the delays at 32767.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridAlarmsTable = new System.Windows.Forms.DataGridView();
            this.colPhase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAlarmLLowLatch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAlarmLowLatch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAlarmHighLatch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAlarmHHighLatch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAlarmOffLatch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpacer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAlarmLLow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAlarmLow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAlarmHigh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAlarmHHigh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label62 = new System.Windows.Forms.Label();
            this.label121 = new System.Windows.Forms.Label();
            this.lblCurrentUnit5 = new System.Windows.Forms.Label();
            this.label116 = new System.Windows.Forms.Label();
            this.lblCurrentUnit6 = new System.Windows.Forms.Label();
            this.grpNonLatching = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.numCurrentThreshHHighN = new NumericBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numCurrentThreshLLowN = new NumericBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numCurrentThreshLLow = new NumericBox();
            this.numCurrentThreshLow = new NumericBox();
            this.numCurrentThreshHigh = new NumericBox();
            this.numCurrentThreshHHigh = new NumericBox();
            this.numCurrentDelayOff = new NumericBox();
            this.numCurrentDelayOn = new NumericBox();
            this.numCurrentDelayLLow = new NumericBox();
            this.numCurrentThreshLowN = new NumericBox();
            this.numCurrentThreshHighN = new NumericBox();
            this.numCurrentHys = new NumericBox();
            this.numCurrentDelayLow = new NumericBox();
            this.numCurrentDelayHigh = new NumericBox();
            this.numCurrentDelayHHigh = new NumericBox();
            this.label71 = new System.Windows.Forms.Label();
            this.lblCurrentUnit4 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.lblCurrentUnit3 = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.label118 = new System.Windows.Forms.Label();
            this.lblCurrentUnit2 = new System.Windows.Forms.Label();
            this.label112 = new System.Windows.Forms.Label();
            this.label106 = new System.Windows.Forms.Label();
            this.lblCurrentUnit1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblReset = new System.Windows.Forms.Label();
            this.pnlCountOption = new System.Windows.Forms.Panel();
            this.optResetsCount = new System.Windows.Forms.RadioButton();
            this.optSetsCount = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.grpVoltage = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.numVoltageThreshHigh = new NumericBox();
            this.numVoltageThreshLow = new NumericBox();
            this.numVoltageDelayHigh = new NumericBox();
            this.numVoltageDelayLow = new NumericBox();
            this.numVoltageHys = new NumericBox();
            this.lblRecentChannel = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lblAlarmCount = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeaderRight = new System.Windows.Forms.Label();
            this.lblHeaderLeft = new System.Windows.Forms.Label();
            this.lblAlarmCountN = new System.Windows.Forms.Label();
            this.pnlAlarmStats = new System.Windows.Forms.Panel();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblRecentChannelN = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridAlarmsTable)).BeginInit();
            this.grpNonLatching.SuspendLayout();
            this.pnlCountOption.SuspendLayout();
            this.grpVoltage.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlAlarmStats.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridAlarmsTable
            // 
            this.gridAlarmsTable.AllowUserToAddRows = false;
            this.gridAlarmsTable.AllowUserToDeleteRows = false;
            this.gridAlarmsTable.AllowUserToResizeRows = false;
            this.gridAlarmsTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridAlarmsTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridAlarmsTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPhase,
            this.colParameter,
            this.colAlarmLLowLatch,
            this.colAlarmLowLatch,
            this.colAlarmHighLatch,
            this.colAlarmHHighLatch,
            this.colAlarmOffLatch,
            this.colSpacer,
            this.colAlarmLLow,
            this.colAlarmLow,
            this.colAlarmHigh,
            this.colAlarmHHigh});
            this.gridAlarmsTable.Location = new System.Drawing.Point(3, 206);
            this.gridAlarmsTable.Name = "gridAlarmsTable";
            this.gridAlarmsTable.RowHeadersVisible = false;
            this.gridAlarmsTable.Size = new System.Drawing.Size(459, 139);
            this.gridAlarmsTable.TabIndex = 3;
            // 
            // colPhase
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colPhase.DefaultCellStyle = dataGridViewCellStyle1;
            this.colPhase.Frozen = true;
            this.colPhase.HeaderText = "Chan";
            this.colPhase.Name = "colPhase";
            this.colPhase.ReadOnly = true;
            this.colPhase.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPhase.Width = 40;
            // 
            // colParameter
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colParameter.DefaultCellStyle = dataGridViewCellStyle2;
            this.colParameter.Frozen = true;
            this.colParameter.HeaderText = "I/V";
            this.colParameter.Name = "colParameter";
            this.colParameter.ReadOnly = true;
            this.colParameter.Width = 30;
            // 
            // colAlarmLLowLatch
            // 
            this.colAlarmLLowLatch.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAlarmLLowLatch.DefaultCellStyle = dataGridViewCellStyle3;
            this.colAlarmLLowLatch.HeaderText = "LLow";
            this.colAlarmLLowLatch.Name = "colAlarmLLowLatch";
            this.colAlarmLLowLatch.ReadOnly = true;
            this.colAlarmLLowLatch.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colAlarmLowLatch
            // 
            this.colAlarmLowLatch.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAlarmLowLatch.DefaultCellStyle = dataGridViewCellStyle4;
            this.colAlarmLowLatch.HeaderText = "Low";
            this.colAlarmLowLatch.Name = "colAlarmLowLatch";
            this.colAlarmLowLatch.ReadOnly = true;
            this.colAlarmLowLatch.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colAlarmHighLatch
            // 
            this.colAlarmHighLatch.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAlarmHighLatch.DefaultCellStyle = dataGridViewCellStyle5;
            this.colAlarmHighLatch.HeaderText = "High";
            this.colAlarmHighLatch.Name = "colAlarmHighLatch";
            this.colAlarmHighLatch.ReadOnly = true;
            this.colAlarmHighLatch.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colAlarmHHighLatch
            // 
            this.colAlarmHHighLatch.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAlarmHHighLatch.DefaultCellStyle = dataGridViewCellStyle6;
            this.colAlarmHHighLatch.HeaderText = "HHigh";
            this.colAlarmHHighLatch.Name = "colAlarmHHighLatch";
            this.colAlarmHHighLatch.ReadOnly = true;
            this.colAlarmHHighLatch.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colAlarmOffLatch
            // 
            this.colAlarmOffLatch.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAlarmOffLatch.DefaultCellStyle = dataGridViewCellStyle7;
            this.colAlarmOffLatch.HeaderText = "OFF";
            this.colAlarmOffLatch.Name = "colAlarmOffLatch";
            this.colAlarmOffLatch.ReadOnly = true;
            this.colAlarmOffLatch.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colSpacer
            // 
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colSpacer.DefaultCellStyle = dataGridViewCellStyle8;
            this.colSpacer.HeaderText = "";
            this.colSpacer.Name = "colSpacer";
            this.colSpacer.ReadOnly = true;
            this.colSpacer.Width = 5;
            // 
            // colAlarmLLow
            // 
            this.colAlarmLLow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAlarmLLow.DefaultCellStyle = dataGridViewCellStyle9;
            this.colAlarmLLow.HeaderText = "LLow";
            this.colAlarmLLow.Name = "colAlarmLLow";
            this.colAlarmLLow.ReadOnly = true;
            this.colAlarmLLow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colAlarmLow
            // 
            this.colAlarmLow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAlarmLow.DefaultCellStyle = dataGridViewCellStyle10;
            this.colAlarmLow.HeaderText = "Low";
            this.colAlarmLow.Name = "colAlarmLow";
            this.colAlarmLow.ReadOnly = true;
            this.colAlarmLow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colAlarmHigh
            // 
            this.colAlarmHigh.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAlarmHigh.DefaultCellStyle = dataGridViewCellStyle11;
            this.colAlarmHigh.HeaderText = "High";
            this.colAlarmHigh.Name = "colAlarmHigh";
            this.colAlarmHigh.ReadOnly = true;
            this.colAlarmHigh.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colAlarmHHigh
            // 
            this.colAlarmHHigh.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAlarmHHigh.DefaultCellStyle = dataGridViewCellStyle12;
            this.colAlarmHHigh.HeaderText = "HHigh";
            this.colAlarmHHigh.Name = "colAlarmHHigh";
            this.colAlarmHHigh.ReadOnly = true;
            this.colAlarmHHigh.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(171, 137);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(55, 13);
            this.label62.TabIndex = 137;
            this.label62.Text = "Hysteresis";
            this.label62.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label121
            // 
            this.label121.AutoSize = true;
            this.label121.Location = new System.Drawing.Point(256, 162);
            this.label121.Name = "label121";
            this.label121.Size = new System.Drawing.Size(15, 13);
            this.label121.TabIndex = 131;
            this.label121.Text = "%";
            this.label121.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentUnit5
            // 
            this.lblCurrentUnit5.AutoSize = true;
            this.lblCurrentUnit5.Location = new System.Drawing.Point(256, 90);
            this.lblCurrentUnit5.Name = "lblCurrentUnit5";
            this.lblCurrentUnit5.Size = new System.Drawing.Size(15, 13);
            this.lblCurrentUnit5.TabIndex = 128;
            this.lblCurrentUnit5.Text = "%";
            this.lblCurrentUnit5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label116
            // 
            this.label116.AutoSize = true;
            this.label116.Location = new System.Drawing.Point(89, 162);
            this.label116.Name = "label116";
            this.label116.Size = new System.Drawing.Size(15, 13);
            this.label116.TabIndex = 126;
            this.label116.Text = "%";
            this.label116.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCurrentUnit6
            // 
            this.lblCurrentUnit6.AutoSize = true;
            this.lblCurrentUnit6.Location = new System.Drawing.Point(256, 66);
            this.lblCurrentUnit6.Name = "lblCurrentUnit6";
            this.lblCurrentUnit6.Size = new System.Drawing.Size(15, 13);
            this.lblCurrentUnit6.TabIndex = 125;
            this.lblCurrentUnit6.Text = "%";
            this.lblCurrentUnit6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpNonLatching
            // 
            this.grpNonLatching.Controls.Add(this.label18);
            this.grpNonLatching.Controls.Add(this.label17);
            this.grpNonLatching.Controls.Add(this.label14);
            this.grpNonLatching.Controls.Add(this.numCurrentThreshHHighN);
            this.grpNonLatching.Controls.Add(this.label16);
            this.grpNonLatching.Controls.Add(this.label9);
            this.grpNonLatching.Controls.Add(this.numCurrentThreshLLowN);
            this.grpNonLatching.Controls.Add(this.label11);
            this.grpNonLatching.Controls.Add(this.label4);
            this.grpNonLatching.Controls.Add(this.label3);
            this.grpNonLatching.Controls.Add(this.label1);
            this.grpNonLatching.Controls.Add(this.numCurrentThreshLLow);
            this.grpNonLatching.Controls.Add(this.numCurrentThreshLow);
            this.grpNonLatching.Controls.Add(this.numCurrentThreshHigh);
            this.grpNonLatching.Controls.Add(this.numCurrentThreshHHigh);
            this.grpNonLatching.Controls.Add(this.numCurrentDelayOff);
            this.grpNonLatching.Controls.Add(this.numCurrentDelayOn);
            this.grpNonLatching.Controls.Add(this.numCurrentDelayLLow);
            this.grpNonLatching.Controls.Add(this.numCurrentThreshLowN);
            this.grpNonLatching.Controls.Add(this.numCurrentThreshHighN);
            this.grpNonLatching.Controls.Add(this.numCurrentHys);
            this.grpNonLatching.Controls.Add(this.numCurrentDelayLow);
            this.grpNonLatching.Controls.Add(this.numCurrentDelayHigh);
            this.grpNonLatching.Controls.Add(this.numCurrentDelayHHigh);
            this.grpNonLatching.Controls.Add(this.label71);
            this.grpNonLatching.Controls.Add(this.lblCurrentUnit4);
            this.grpNonLatching.Controls.Add(this.label85);
            this.grpNonLatching.Controls.Add(this.lblCurrentUnit3);
            this.grpNonLatching.Controls.Add(this.lblCurrentUnit5);
            this.grpNonLatching.Controls.Add(this.label93);
            this.grpNonLatching.Controls.Add(this.lblCurrentUnit6);
            this.grpNonLatching.Controls.Add(this.label118);
            this.grpNonLatching.Controls.Add(this.label62);
            this.grpNonLatching.Controls.Add(this.lblCurrentUnit2);
            this.grpNonLatching.Controls.Add(this.label121);
            this.grpNonLatching.Controls.Add(this.label112);
            this.grpNonLatching.Controls.Add(this.label106);
            this.grpNonLatching.Controls.Add(this.lblCurrentUnit1);
            this.grpNonLatching.Controls.Add(this.label2);
            this.grpNonLatching.Controls.Add(this.label52);
            this.grpNonLatching.Location = new System.Drawing.Point(3, 3);
            this.grpNonLatching.Name = "grpNonLatching";
            this.grpNonLatching.Size = new System.Drawing.Size(279, 183);
            this.grpNonLatching.TabIndex = 0;
            this.grpNonLatching.TabStop = false;
            this.grpNonLatching.Text = "Current";
            // 
            // label18
            // 
            this.label18.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label18.Location = new System.Drawing.Point(61, 8);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(81, 13);
            this.label18.TabIndex = 174;
            this.label18.Text = "Latching";
            this.label18.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label17
            // 
            this.label17.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label17.Location = new System.Drawing.Point(191, 8);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(82, 13);
            this.label17.TabIndex = 173;
            this.label17.Text = "Non-Latching";
            this.label17.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(171, 43);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(37, 13);
            this.label14.TabIndex = 172;
            this.label14.Text = "HHigh";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numCurrentThreshHHighN
            // 
            this.numCurrentThreshHHighN.BackColor = System.Drawing.SystemColors.Window;
            this.numCurrentThreshHHighN.BackColorHigh = System.Drawing.Color.Gold;
            this.numCurrentThreshHHighN.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numCurrentThreshHHighN.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numCurrentThreshHHighN.Decimals = 1;
            this.numCurrentThreshHHighN.IsZeroOk = false;
            this.numCurrentThreshHHighN.Location = new System.Drawing.Point(210, 39);
            this.numCurrentThreshHHighN.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentThreshHHighN.MaxLength = 6;
            this.numCurrentThreshHHighN.Name = "numCurrentThreshHHighN";
            this.numCurrentThreshHHighN.Size = new System.Drawing.Size(44, 20);
            this.numCurrentThreshHHighN.TabIndex = 12;
            this.numCurrentThreshHHighN.Tag = -4;
            this.numCurrentThreshHHighN.Text = "0.0";
            this.numCurrentThreshHHighN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCurrentThreshHHighN.UpperLimit = new decimal(new int[] { 100, 0, 0, 0 });
            this.numCurrentThreshHHighN.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentThreshHHighN.ValueChanged += new System.EventHandler(this.numCurrentThresh_ValueChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(256, 43);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(15, 13);
            this.label16.TabIndex = 171;
            this.label16.Text = "%";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(171, 114);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(33, 13);
            this.label9.TabIndex = 169;
            this.label9.Text = "LLow";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numCurrentThreshLLowN
            // 
            this.numCurrentThreshLLowN.BackColor = System.Drawing.SystemColors.Window;
            this.numCurrentThreshLLowN.BackColorHigh = System.Drawing.Color.Gold;
            this.numCurrentThreshLLowN.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numCurrentThreshLLowN.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numCurrentThreshLLowN.Decimals = 1;
            this.numCurrentThreshLLowN.IsZeroOk = false;
            this.numCurrentThreshLLowN.Location = new System.Drawing.Point(210, 110);
            this.numCurrentThreshLLowN.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentThreshLLowN.MaxLength = 6;
            this.numCurrentThreshLLowN.Name = "numCurrentThreshLLowN";
            this.numCurrentThreshLLowN.Size = new System.Drawing.Size(44, 20);
            this.numCurrentThreshLLowN.TabIndex = 15;
            this.numCurrentThreshLLowN.Tag = -1;
            this.numCurrentThreshLLowN.Text = "0.0";
            this.numCurrentThreshLLowN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCurrentThreshLLowN.UpperLimit = new decimal(new int[] { 100, 0, 0, 0 });
            this.numCurrentThreshLLowN.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentThreshLLowN.ValueChanged += new System.EventHandler(this.numCurrentThresh_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(256, 114);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(15, 13);
            this.label11.TabIndex = 168;
            this.label11.Text = "%";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(202, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 166;
            this.label4.Text = "Threshold";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(171, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 165;
            this.label3.Text = "Low";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(171, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 164;
            this.label1.Text = "High";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numCurrentThreshLLow
            // 
            this.numCurrentThreshLLow.BackColor = System.Drawing.SystemColors.Window;
            this.numCurrentThreshLLow.BackColorHigh = System.Drawing.Color.Gold;
            this.numCurrentThreshLLow.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numCurrentThreshLLow.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numCurrentThreshLLow.Decimals = 1;
            this.numCurrentThreshLLow.IsZeroOk = false;
            this.numCurrentThreshLLow.Location = new System.Drawing.Point(43, 110);
            this.numCurrentThreshLLow.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentThreshLLow.MaxLength = 6;
            this.numCurrentThreshLLow.Name = "numCurrentThreshLLow";
            this.numCurrentThreshLLow.Size = new System.Drawing.Size(44, 20);
            this.numCurrentThreshLLow.TabIndex = 6;
            this.numCurrentThreshLLow.Tag = 1;
            this.numCurrentThreshLLow.Text = "0.0";
            this.numCurrentThreshLLow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCurrentThreshLLow.UpperLimit = new decimal(new int[] { 100, 0, 0, 0 });
            this.numCurrentThreshLLow.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentThreshLLow.ValueChanged += new System.EventHandler(this.numCurrentThresh_ValueChanged);
            // 
            // numCurrentThreshLow
            // 
            this.numCurrentThreshLow.BackColor = System.Drawing.SystemColors.Window;
            this.numCurrentThreshLow.BackColorHigh = System.Drawing.Color.Gold;
            this.numCurrentThreshLow.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numCurrentThreshLow.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numCurrentThreshLow.Decimals = 1;
            this.numCurrentThreshLow.IsZeroOk = false;
            this.numCurrentThreshLow.Location = new System.Drawing.Point(43, 86);
            this.numCurrentThreshLow.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentThreshLow.MaxLength = 6;
            this.numCurrentThreshLow.Name = "numCurrentThreshLow";
            this.numCurrentThreshLow.Size = new System.Drawing.Size(44, 20);
            this.numCurrentThreshLow.TabIndex = 4;
            this.numCurrentThreshLow.Tag = 2;
            this.numCurrentThreshLow.Text = "0.0";
            this.numCurrentThreshLow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCurrentThreshLow.UpperLimit = new decimal(new int[] { 100, 0, 0, 0 });
            this.numCurrentThreshLow.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentThreshLow.ValueChanged += new System.EventHandler(this.numCurrentThresh_ValueChanged);
            // 
            // numCurrentThreshHigh
            // 
            this.numCurrentThreshHigh.BackColor = System.Drawing.SystemColors.Window;
            this.numCurrentThreshHigh.BackColorHigh = System.Drawing.Color.Gold;
            this.numCurrentThreshHigh.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numCurrentThreshHigh.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numCurrentThreshHigh.Decimals = 1;
            this.numCurrentThreshHigh.IsZeroOk = false;
            this.numCurrentThreshHigh.Location = new System.Drawing.Point(43, 62);
            this.numCurrentThreshHigh.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentThreshHigh.MaxLength = 6;
            this.numCurrentThreshHigh.Name = "numCurrentThreshHigh";
            this.numCurrentThreshHigh.Size = new System.Drawing.Size(44, 20);
            this.numCurrentThreshHigh.TabIndex = 2;
            this.numCurrentThreshHigh.Tag = 3;
            this.numCurrentThreshHigh.Text = "0.0";
            this.numCurrentThreshHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCurrentThreshHigh.UpperLimit = new decimal(new int[] { 100, 0, 0, 0 });
            this.numCurrentThreshHigh.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentThreshHigh.ValueChanged += new System.EventHandler(this.numCurrentThresh_ValueChanged);
            // 
            // numCurrentThreshHHigh
            // 
            this.numCurrentThreshHHigh.BackColor = System.Drawing.SystemColors.Window;
            this.numCurrentThreshHHigh.BackColorHigh = System.Drawing.Color.Gold;
            this.numCurrentThreshHHigh.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numCurrentThreshHHigh.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numCurrentThreshHHigh.Decimals = 1;
            this.numCurrentThreshHHigh.IsZeroOk = false;
            this.numCurrentThreshHHigh.Location = new System.Drawing.Point(43, 38);
            this.numCurrentThreshHHigh.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentThreshHHigh.MaxLength = 6;
            this.numCurrentThreshHHigh.Name = "numCurrentThreshHHigh";
            this.numCurrentThreshHHigh.Size = new System.Drawing.Size(44, 20);
            this.numCurrentThreshHHigh.TabIndex = 0;
            this.numCurrentThreshHHigh.Tag = 4;
            this.numCurrentThreshHHigh.Text = "0.0";
            this.numCurrentThreshHHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCurrentThreshHHigh.UpperLimit = new decimal(new int[] { 100, 0, 0, 0 });
            this.numCurrentThreshHHigh.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentThreshHHigh.ValueChanged += new System.EventHandler(this.numCurrentThresh_ValueChanged);
            // 
            // numCurrentDelayOff
            // 
            this.numCurrentDelayOff.BackColor = System.Drawing.SystemColors.Window;
            this.numCurrentDelayOff.BackColorHigh = System.Drawing.Color.Gold;
            this.numCurrentDelayOff.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numCurrentDelayOff.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numCurrentDelayOff.Decimals = 0;
            this.numCurrentDelayOff.IsZeroOk = false;
            this.numCurrentDelayOff.Location = new System.Drawing.Point(113, 134);
            this.numCurrentDelayOff.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentDelayOff.MaxLength = 5;
            this.numCurrentDelayOff.Name = "numCurrentDelayOff";
            this.numCurrentDelayOff.Size = new System.Drawing.Size(44, 20);
            this.numCurrentDelayOff.TabIndex = 9;
            this.numCurrentDelayOff.Tag = 0;
            this.numCurrentDelayOff.Text = "0";
            this.numCurrentDelayOff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCurrentDelayOff.UpperLimit = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numCurrentDelayOff.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentDelayOff.ValueChanged += new System.EventHandler(this.numCurrentDelay_ValueChanged);
            // 
            // numCurrentDelayOn
            // 
            this.numCurrentDelayOn.BackColor = System.Drawing.SystemColors.Window;
            this.numCurrentDelayOn.BackColorHigh = System.Drawing.Color.Gold;
            this.numCurrentDelayOn.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numCurrentDelayOn.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numCurrentDelayOn.Decimals = 0;
            this.numCurrentDelayOn.IsZeroOk = false;
            this.numCurrentDelayOn.Location = new System.Drawing.Point(113, 158);
            this.numCurrentDelayOn.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentDelayOn.MaxLength = 5;
            this.numCurrentDelayOn.Name = "numCurrentDelayOn";
            this.numCurrentDelayOn.Size = new System.Drawing.Size(44, 20);
            this.numCurrentDelayOn.TabIndex = 11;
            this.numCurrentDelayOn.Tag = 5;
            this.numCurrentDelayOn.Text = "0";
            this.numCurrentDelayOn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCurrentDelayOn.UpperLimit = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numCurrentDelayOn.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentDelayOn.ValueChanged += new System.EventHandler(this.numCurrentDelay_ValueChanged);
            // 
            // numCurrentDelayLLow
            // 
            this.numCurrentDelayLLow.BackColor = System.Drawing.SystemColors.Window;
            this.numCurrentDelayLLow.BackColorHigh = System.Drawing.Color.Gold;
            this.numCurrentDelayLLow.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numCurrentDelayLLow.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numCurrentDelayLLow.Decimals = 0;
            this.numCurrentDelayLLow.IsZeroOk = false;
            this.numCurrentDelayLLow.Location = new System.Drawing.Point(113, 110);
            this.numCurrentDelayLLow.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentDelayLLow.MaxLength = 5;
            this.numCurrentDelayLLow.Name = "numCurrentDelayLLow";
            this.numCurrentDelayLLow.Size = new System.Drawing.Size(44, 20);
            this.numCurrentDelayLLow.TabIndex = 7;
            this.numCurrentDelayLLow.Tag = 1;
            this.numCurrentDelayLLow.Text = "0";
            this.numCurrentDelayLLow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCurrentDelayLLow.UpperLimit = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numCurrentDelayLLow.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentDelayLLow.ValueChanged += new System.EventHandler(this.numCurrentDelay_ValueChanged);
            // 
            // numCurrentThreshLowN
            // 
            this.numCurrentThreshLowN.BackColor = System.Drawing.SystemColors.Window;
            this.numCurrentThreshLowN.BackColorHigh = System.Drawing.Color.Gold;
            this.numCurrentThreshLowN.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numCurrentThreshLowN.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numCurrentThreshLowN.Decimals = 1;
            this.numCurrentThreshLowN.IsZeroOk = false;
            this.numCurrentThreshLowN.Location = new System.Drawing.Point(210, 86);
            this.numCurrentThreshLowN.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentThreshLowN.MaxLength = 6;
            this.numCurrentThreshLowN.Name = "numCurrentThreshLowN";
            this.numCurrentThreshLowN.Size = new System.Drawing.Size(44, 20);
            this.numCurrentThreshLowN.TabIndex = 14;
            this.numCurrentThreshLowN.Tag = -2;
            this.numCurrentThreshLowN.Text = "0.0";
            this.numCurrentThreshLowN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCurrentThreshLowN.UpperLimit = new decimal(new int[] { 100, 0, 0, 0 });
            this.numCurrentThreshLowN.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentThreshLowN.ValueChanged += new System.EventHandler(this.numCurrentThresh_ValueChanged);
            // 
            // numCurrentThreshHighN
            // 
            this.numCurrentThreshHighN.BackColor = System.Drawing.SystemColors.Window;
            this.numCurrentThreshHighN.BackColorHigh = System.Drawing.Color.Gold;
            this.numCurrentThreshHighN.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numCurrentThreshHighN.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numCurrentThreshHighN.Decimals = 1;
            this.numCurrentThreshHighN.IsZeroOk = false;
            this.numCurrentThreshHighN.Location = new System.Drawing.Point(210, 62);
            this.numCurrentThreshHighN.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentThreshHighN.MaxLength = 6;
            this.numCurrentThreshHighN.Name = "numCurrentThreshHighN";
            this.numCurrentThreshHighN.Size = new System.Drawing.Size(44, 20);
            this.numCurrentThreshHighN.TabIndex = 13;
            this.numCurrentThreshHighN.Tag = -3;
            this.numCurrentThreshHighN.Text = "0.0";
            this.numCurrentThreshHighN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCurrentThreshHighN.UpperLimit = new decimal(new int[] { 100, 0, 0, 0 });
            this.numCurrentThreshHighN.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentThreshHighN.ValueChanged += new System.EventHandler(this.numCurrentThresh_ValueChanged);
            // 
            // numCurrentHys
            // 
            this.numCurrentHys.BackColor = System.Drawing.SystemColors.Window;
            this.numCurrentHys.BackColorHigh = System.Drawing.Color.Gold;
            this.numCurrentHys.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numCurrentHys.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numCurrentHys.Decimals = 1;
            this.numCurrentHys.IsZeroOk = false;
            this.numCurrentHys.Location = new System.Drawing.Point(210, 158);
            this.numCurrentHys.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentHys.MaxLength = 5;
            this.numCurrentHys.Name = "numCurrentHys";
            this.numCurrentHys.Size = new System.Drawing.Size(44, 20);
            this.numCurrentHys.TabIndex = 16;
            this.numCurrentHys.Text = "0.0";
            this.numCurrentHys.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCurrentHys.UpperLimit = new decimal(new int[] { 100, 0, 0, 0 });
            this.numCurrentHys.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentHys.ValueChanged += new System.EventHandler(this.numCurrentHys_ValueChanged);
            // 
            // numCurrentDelayLow
            // 
            this.numCurrentDelayLow.BackColor = System.Drawing.SystemColors.Window;
            this.numCurrentDelayLow.BackColorHigh = System.Drawing.Color.Gold;
            this.numCurrentDelayLow.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numCurrentDelayLow.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numCurrentDelayLow.Decimals = 0;
            this.numCurrentDelayLow.IsZeroOk = false;
            this.numCurrentDelayLow.Location = new System.Drawing.Point(113, 86);
            this.numCurrentDelayLow.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentDelayLow.MaxLength = 5;
            this.numCurrentDelayLow.Name = "numCurrentDelayLow";
            this.numCurrentDelayLow.Size = new System.Drawing.Size(44, 20);
            this.numCurrentDelayLow.TabIndex = 5;
            this.numCurrentDelayLow.Tag = 2;
            this.numCurrentDelayLow.Text = "0";
            this.numCurrentDelayLow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCurrentDelayLow.UpperLimit = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numCurrentDelayLow.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentDelayLow.ValueChanged += new System.EventHandler(this.numCurrentDelay_ValueChanged);
            // 
            // numCurrentDelayHigh
            // 
            this.numCurrentDelayHigh.BackColor = System.Drawing.SystemColors.Window;
            this.numCurrentDelayHigh.BackColorHigh = System.Drawing.Color.Gold;
            this.numCurrentDelayHigh.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numCurrentDelayHigh.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numCurrentDelayHigh.Decimals = 0;
            this.numCurrentDelayHigh.IsZeroOk = false;
            this.numCurrentDelayHigh.Location = new System.Drawing.Point(113, 62);
            this.numCurrentDelayHigh.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentDelayHigh.MaxLength = 5;
            this.numCurrentDelayHigh.Name = "numCurrentDelayHigh";
            this.numCurrentDelayHigh.Size = new System.Drawing.Size(44, 20);
            this.numCurrentDelayHigh.TabIndex = 3;
            this.numCurrentDelayHigh.Tag = 3;
            this.numCurrentDelayHigh.Text = "0";
            this.numCurrentDelayHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCurrentDelayHigh.UpperLimit = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numCurrentDelayHigh.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentDelayHigh.ValueChanged += new System.EventHandler(this.numCurrentDelay_ValueChanged);
            // 
            // numCurrentDelayHHigh
            // 
            this.numCurrentDelayHHigh.BackColor = System.Drawing.SystemColors.Window;
            this.numCurrentDelayHHigh.BackColorHigh = System.Drawing.Color.Gold;
            this.numCurrentDelayHHigh.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numCurrentDelayHHigh.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numCurrentDelayHHigh.Decimals = 0;
            this.numCurrentDelayHHigh.IsZeroOk = false;
            this.numCurrentDelayHHigh.Location = new System.Drawing.Point(113, 38);
            this.numCurrentDelayHHigh.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentDelayHHigh.MaxLength = 5;
            this.numCurrentDelayHHigh.Name = "numCurrentDelayHHigh";
            this.numCurrentDelayHHigh.Size = new System.Drawing.Size(44, 20);
            this.numCurrentDelayHHigh.TabIndex = 1;
            this.numCurrentDelayHHigh.Tag = 4;
            this.numCurrentDelayHHigh.Text = "0";
            this.numCurrentDelayHHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCurrentDelayHHigh.UpperLimit = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numCurrentDelayHHigh.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numCurrentDelayHHigh.ValueChanged += new System.EventHandler(this.numCurrentDelay_ValueChanged);
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(4, 42);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(37, 13);
            this.label71.TabIndex = 143;
            this.label71.Text = "HHigh";
            this.label71.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentUnit4
            // 
            this.lblCurrentUnit4.AutoSize = true;
            this.lblCurrentUnit4.Location = new System.Drawing.Point(89, 42);
            this.lblCurrentUnit4.Name = "lblCurrentUnit4";
            this.lblCurrentUnit4.Size = new System.Drawing.Size(15, 13);
            this.lblCurrentUnit4.TabIndex = 145;
            this.lblCurrentUnit4.Text = "%";
            this.lblCurrentUnit4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(4, 66);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(29, 13);
            this.label85.TabIndex = 149;
            this.label85.Text = "High";
            this.label85.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentUnit3
            // 
            this.lblCurrentUnit3.AutoSize = true;
            this.lblCurrentUnit3.Location = new System.Drawing.Point(89, 66);
            this.lblCurrentUnit3.Name = "lblCurrentUnit3";
            this.lblCurrentUnit3.Size = new System.Drawing.Size(15, 13);
            this.lblCurrentUnit3.TabIndex = 151;
            this.lblCurrentUnit3.Text = "%";
            this.lblCurrentUnit3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(4, 90);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(27, 13);
            this.label93.TabIndex = 153;
            this.label93.Text = "Low";
            this.label93.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label118
            // 
            this.label118.AutoSize = true;
            this.label118.Location = new System.Drawing.Point(4, 162);
            this.label118.Name = "label118";
            this.label118.Size = new System.Drawing.Size(23, 13);
            this.label118.TabIndex = 163;
            this.label118.Text = "ON";
            this.label118.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentUnit2
            // 
            this.lblCurrentUnit2.AutoSize = true;
            this.lblCurrentUnit2.Location = new System.Drawing.Point(89, 90);
            this.lblCurrentUnit2.Name = "lblCurrentUnit2";
            this.lblCurrentUnit2.Size = new System.Drawing.Size(15, 13);
            this.lblCurrentUnit2.TabIndex = 155;
            this.lblCurrentUnit2.Text = "%";
            this.lblCurrentUnit2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(4, 138);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(27, 13);
            this.label112.TabIndex = 161;
            this.label112.Text = "OFF";
            this.label112.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label106
            // 
            this.label106.AutoSize = true;
            this.label106.Location = new System.Drawing.Point(4, 114);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(33, 13);
            this.label106.TabIndex = 157;
            this.label106.Text = "LLow";
            this.label106.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentUnit1
            // 
            this.lblCurrentUnit1.AutoSize = true;
            this.lblCurrentUnit1.Location = new System.Drawing.Point(89, 114);
            this.lblCurrentUnit1.Name = "lblCurrentUnit1";
            this.lblCurrentUnit1.Size = new System.Drawing.Size(15, 13);
            this.lblCurrentUnit1.TabIndex = 159;
            this.lblCurrentUnit1.Text = "%";
            this.lblCurrentUnit1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(35, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 142;
            this.label2.Text = "Threshold";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(103, 21);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(64, 13);
            this.label52.TabIndex = 75;
            this.label52.Text = "Delay (sec)";
            this.label52.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(35, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 13);
            this.label5.TabIndex = 187;
            this.label5.Text = "Threshold";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(103, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 13);
            this.label6.TabIndex = 186;
            this.label6.Text = "Delay (sec)";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(89, 90);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(14, 13);
            this.label8.TabIndex = 185;
            this.label8.Text = "V";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(89, 66);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(14, 13);
            this.label7.TabIndex = 184;
            this.label7.Text = "V";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReset.Location = new System.Drawing.Point(3, 351);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(53, 23);
            this.btnReset.TabIndex = 4;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lblReset
            // 
            this.lblReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblReset.Location = new System.Drawing.Point(61, 348);
            this.lblReset.Name = "lblReset";
            this.lblReset.Size = new System.Drawing.Size(76, 28);
            this.lblReset.TabIndex = 129;
            this.lblReset.Text = "all selected latched alarms";
            this.lblReset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlCountOption
            // 
            this.pnlCountOption.Controls.Add(this.optResetsCount);
            this.pnlCountOption.Controls.Add(this.optSetsCount);
            this.pnlCountOption.Controls.Add(this.label10);
            this.pnlCountOption.Location = new System.Drawing.Point(257, 265);
            this.pnlCountOption.Name = "pnlCountOption";
            this.pnlCountOption.Size = new System.Drawing.Size(152, 20);
            this.pnlCountOption.TabIndex = 2;
            this.pnlCountOption.Visible = false;
            // 
            // optResetsCount
            // 
            this.optResetsCount.AutoSize = true;
            this.optResetsCount.Location = new System.Drawing.Point(91, 1);
            this.optResetsCount.Name = "optResetsCount";
            this.optResetsCount.Size = new System.Drawing.Size(58, 17);
            this.optResetsCount.TabIndex = 2;
            this.optResetsCount.Text = "Resets";
            this.optResetsCount.UseVisualStyleBackColor = true;
            // 
            // optSetsCount
            // 
            this.optSetsCount.AutoSize = true;
            this.optSetsCount.Checked = true;
            this.optSetsCount.Location = new System.Drawing.Point(43, 1);
            this.optSetsCount.Name = "optSetsCount";
            this.optSetsCount.Size = new System.Drawing.Size(46, 17);
            this.optSetsCount.TabIndex = 1;
            this.optSetsCount.TabStop = true;
            this.optSetsCount.Text = "Sets";
            this.optSetsCount.UseVisualStyleBackColor = true;
            this.optSetsCount.CheckedChanged += new System.EventHandler(this.optSetsCount_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(4, 3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(38, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Count:";
            // 
            // grpVoltage
            // 
            this.grpVoltage.Controls.Add(this.label13);
            this.grpVoltage.Controls.Add(this.label15);
            this.grpVoltage.Controls.Add(this.label12);
            this.grpVoltage.Controls.Add(this.label5);
            this.grpVoltage.Controls.Add(this.numVoltageThreshHigh);
            this.grpVoltage.Controls.Add(this.label6);
            this.grpVoltage.Controls.Add(this.numVoltageThreshLow);
            this.grpVoltage.Controls.Add(this.label8);
            this.grpVoltage.Controls.Add(this.numVoltageDelayHigh);
            this.grpVoltage.Controls.Add(this.label7);
            this.grpVoltage.Controls.Add(this.numVoltageDelayLow);
            this.grpVoltage.Controls.Add(this.numVoltageHys);
            this.grpVoltage.Controls.Add(this.label116);
            this.grpVoltage.Location = new System.Drawing.Point(288, 3);
            this.grpVoltage.Name = "grpVoltage";
            this.grpVoltage.Size = new System.Drawing.Size(168, 183);
            this.grpVoltage.TabIndex = 1;
            this.grpVoltage.TabStop = false;
            this.grpVoltage.Text = "Voltage";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(4, 66);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(30, 13);
            this.label13.TabIndex = 189;
            this.label13.Text = "Over";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(4, 90);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(36, 13);
            this.label15.TabIndex = 190;
            this.label15.Text = "Under";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(4, 137);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(55, 13);
            this.label12.TabIndex = 188;
            this.label12.Text = "Hysteresis";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numVoltageThreshHigh
            // 
            this.numVoltageThreshHigh.BackColor = System.Drawing.SystemColors.Window;
            this.numVoltageThreshHigh.BackColorHigh = System.Drawing.Color.Gold;
            this.numVoltageThreshHigh.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numVoltageThreshHigh.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numVoltageThreshHigh.Decimals = 1;
            this.numVoltageThreshHigh.IsZeroOk = false;
            this.numVoltageThreshHigh.Location = new System.Drawing.Point(43, 62);
            this.numVoltageThreshHigh.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numVoltageThreshHigh.MaxLength = 5;
            this.numVoltageThreshHigh.Name = "numVoltageThreshHigh";
            this.numVoltageThreshHigh.Size = new System.Drawing.Size(44, 20);
            this.numVoltageThreshHigh.TabIndex = 0;
            this.numVoltageThreshHigh.Tag = 3;
            this.numVoltageThreshHigh.Text = "0.0";
            this.numVoltageThreshHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numVoltageThreshHigh.UpperLimit = new decimal(new int[] { 32767, 0, 0, 65536 });
            this.numVoltageThreshHigh.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numVoltageThreshHigh.ValueChanged += new System.EventHandler(this.numVoltageThresh_ValueChanged);
            // 
            // numVoltageThreshLow
            // 
            this.numVoltageThreshLow.BackColor = System.Drawing.SystemColors.Window;
            this.numVoltageThreshLow.BackColorHigh = System.Drawing.Color.Gold;
            this.numVoltageThreshLow.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numVoltageThreshLow.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numVoltageThreshLow.Decimals = 1;
            this.numVoltageThreshLow.IsZeroOk = false;
            this.numVoltageThreshLow.Location = new System.Drawing.Point(43, 86);
            this.numVoltageThreshLow.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numVoltageThreshLow.MaxLength = 5;
            this.numVoltageThreshLow.Name = "numVoltageThreshLow";
            this.numVoltageThreshLow.Size = new System.Drawing.Size(44, 20);
            this.numVoltageThreshLow.TabIndex = 2;
            this.numVoltageThreshLow.Tag = 2;
            this.numVoltageThreshLow.Text = "0.0";
            this.numVoltageThreshLow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numVoltageThreshLow.UpperLimit = new decimal(new int[] { 32767, 0, 0, 65536 });
            this.numVoltageThreshLow.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numVoltageThreshLow.ValueChanged += new System.EventHandler(this.numVoltageThresh_ValueChanged);
            // 
            // numVoltageDelayHigh
            // 
            this.numVoltageDelayHigh.BackColor = System.Drawing.SystemColors.Window;
            this.numVoltageDelayHigh.BackColorHigh = System.Drawing.Color.Gold;
            this.numVoltageDelayHigh.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numVoltageDelayHigh.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numVoltageDelayHigh.Decimals = 0;
            this.numVoltageDelayHigh.IsZeroOk = false;
            this.numVoltageDelayHigh.Location = new System.Drawing.Point(113, 62);
            this.numVoltageDelayHigh.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numVoltageDelayHigh.MaxLength = 5;
            this.numVoltageDelayHigh.Name = "numVoltageDelayHigh";
            this.numVoltageDelayHigh.Size = new System.Drawing.Size(44, 20);
            this.numVoltageDelayHigh.TabIndex = 1;
            this.numVoltageDelayHigh.Tag = 3;
            this.numVoltageDelayHigh.Text = "0";
            this.numVoltageDelayHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numVoltageDelayHigh.UpperLimit = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numVoltageDelayHigh.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numVoltageDelayHigh.ValueChanged += new System.EventHandler(this.numVoltageDelay_ValueChanged);
            // 
            // numVoltageDelayLow
            // 
            this.numVoltageDelayLow.BackColor = System.Drawing.SystemColors.Window;
            this.numVoltageDelayLow.BackColorHigh = System.Drawing.Color.Gold;
            this.numVoltageDelayLow.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numVoltageDelayLow.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numVoltageDelayLow.Decimals = 0;
            this.numVoltageDelayLow.IsZeroOk = false;
            this.numVoltageDelayLow.Location = new System.Drawing.Point(113, 86);
            this.numVoltageDelayLow.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numVoltageDelayLow.MaxLength = 5;
            this.numVoltageDelayLow.Name = "numVoltageDelayLow";
            this.numVoltageDelayLow.Size = new System.Drawing.Size(44, 20);
            this.numVoltageDelayLow.TabIndex = 3;
            this.numVoltageDelayLow.Tag = 2;
            this.numVoltageDelayLow.Text = "0";
            this.numVoltageDelayLow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numVoltageDelayLow.UpperLimit = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numVoltageDelayLow.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numVoltageDelayLow.ValueChanged += new System.EventHandler(this.numVoltageDelay_ValueChanged);
            // 
            // numVoltageHys
            // 
            this.numVoltageHys.BackColor = System.Drawing.SystemColors.Window;
            this.numVoltageHys.BackColorHigh = System.Drawing.Color.Gold;
            this.numVoltageHys.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numVoltageHys.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numVoltageHys.Decimals = 1;
            this.numVoltageHys.IsZeroOk = false;
            this.numVoltageHys.Location = new System.Drawing.Point(43, 158);
            this.numVoltageHys.LowerLimit = new decimal(new int[] { 0, 0, 0, 0 });
            this.numVoltageHys.MaxLength = 5;
            this.numVoltageHys.Name = "numVoltageHys";
            this.numVoltageHys.Size = new System.Drawing.Size(44, 20);
            this.numVoltageHys.TabIndex = 4;
            this.numVoltageHys.Text = "0.0";
            this.numVoltageHys.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numVoltageHys.UpperLimit = new decimal(new int[] { 100, 0, 0, 0 });
            this.numVoltageHys.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.numVoltageHys.ValueChanged += new System.EventHandler(this.numVoltageHys_ValueChanged);
            // 
            // lblRecentChannel
            // 
            this.lblRecentChannel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRecentChannel.Location = new System.Drawing.Point(138, 0);
            this.lblRecentChannel.Name = "lblRecentChannel";
            this.lblRecentChannel.Size = new System.Drawing.Size(30, 16);
            this.lblRecentChannel.TabIndex = 141;
            this.lblRecentChannel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(174, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(70, 30);
            this.label23.TabIndex = 140;
            this.label23.Text = "Most Recent Channel";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAlarmCount
            // 
            this.lblAlarmCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAlarmCount.Location = new System.Drawing.Point(44, 0);
            this.lblAlarmCount.Name = "lblAlarmCount";
            this.lblAlarmCount.Size = new System.Drawing.Size(30, 16);
            this.lblAlarmCount.TabIndex = 139;
            this.lblAlarmCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(0, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(38, 30);
            this.label20.TabIndex = 138;
            this.label20.Text = "Alarm Count";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlHeader.Controls.Add(this.lblHeaderRight);
            this.pnlHeader.Controls.Add(this.lblHeaderLeft);
            this.pnlHeader.Location = new System.Drawing.Point(3, 190);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(459, 14);
            this.pnlHeader.TabIndex = 142;
            this.pnlHeader.Resize += new System.EventHandler(this.pnlHeader_Resize);
            // 
            // lblHeaderRight
            // 
            this.lblHeaderRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeaderRight.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblHeaderRight.Location = new System.Drawing.Point(251, 0);
            this.lblHeaderRight.Name = "lblHeaderRight";
            this.lblHeaderRight.Size = new System.Drawing.Size(208, 14);
            this.lblHeaderRight.TabIndex = 1;
            this.lblHeaderRight.Text = "Non-Latching";
            this.lblHeaderRight.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblHeaderLeft
            // 
            this.lblHeaderLeft.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblHeaderLeft.Location = new System.Drawing.Point(73, 0);
            this.lblHeaderLeft.Name = "lblHeaderLeft";
            this.lblHeaderLeft.Size = new System.Drawing.Size(170, 14);
            this.lblHeaderLeft.TabIndex = 0;
            this.lblHeaderLeft.Text = "Latching";
            this.lblHeaderLeft.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblAlarmCountN
            // 
            this.lblAlarmCountN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAlarmCountN.Location = new System.Drawing.Point(44, 15);
            this.lblAlarmCountN.Name = "lblAlarmCountN";
            this.lblAlarmCountN.Size = new System.Drawing.Size(30, 16);
            this.lblAlarmCountN.TabIndex = 143;
            this.lblAlarmCountN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlAlarmStats
            // 
            this.pnlAlarmStats.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAlarmStats.Controls.Add(this.label24);
            this.pnlAlarmStats.Controls.Add(this.label22);
            this.pnlAlarmStats.Controls.Add(this.lblRecentChannelN);
            this.pnlAlarmStats.Controls.Add(this.label20);
            this.pnlAlarmStats.Controls.Add(this.label23);
            this.pnlAlarmStats.Controls.Add(this.lblAlarmCountN);
            this.pnlAlarmStats.Controls.Add(this.lblRecentChannel);
            this.pnlAlarmStats.Controls.Add(this.lblAlarmCount);
            this.pnlAlarmStats.Location = new System.Drawing.Point(217, 346);
            this.pnlAlarmStats.Name = "pnlAlarmStats";
            this.pnlAlarmStats.Size = new System.Drawing.Size(244, 31);
            this.pnlAlarmStats.TabIndex = 144;
            // 
            // label24
            // 
            this.label24.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label24.Location = new System.Drawing.Point(76, 15);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(60, 16);
            this.label24.TabIndex = 146;
            this.label24.Text = "Non-Latch";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label22
            // 
            this.label22.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label22.Location = new System.Drawing.Point(76, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(60, 16);
            this.label22.TabIndex = 145;
            this.label22.Text = "Latching";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRecentChannelN
            // 
            this.lblRecentChannelN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRecentChannelN.Location = new System.Drawing.Point(138, 15);
            this.lblRecentChannelN.Name = "lblRecentChannelN";
            this.lblRecentChannelN.Size = new System.Drawing.Size(30, 16);
            this.lblRecentChannelN.TabIndex = 144;
            this.lblRecentChannelN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctlMeterAlarms
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlAlarmStats);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.grpVoltage);
            this.Controls.Add(this.pnlCountOption);
            this.Controls.Add(this.lblReset);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.grpNonLatching);
            this.Controls.Add(this.gridAlarmsTable);
            this.Name = "ctlMeterAlarms";
            this.Size = new System.Drawing.Size(465, 377);
            ((System.ComponentModel.ISupportInitialize)(this.gridAlarmsTable)).EndInit();
            this.grpNonLatching.ResumeLayout(false);
            this.grpNonLatching.PerformLayout();
            this.pnlCountOption.ResumeLayout(false);
            this.pnlCountOption.PerformLayout();
            this.grpVoltage.ResumeLayout(false);
            this.grpVoltage.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlAlarmStats.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
