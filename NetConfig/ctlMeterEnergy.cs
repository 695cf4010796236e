using System;
using System.Linq;
using System.Windows.Forms;
using Instrument;

namespace NetConfig
{
    public partial class ctlMeterEnergy : ctlMeterBase
    {
        readonly ctlConfigPanelPulse[] lstConfigPanels;
        int iRowIndexQ2;
        int iRowIndexQ4;
        int iLoopCount;
        int iLoopTotal;


        public ctlMeterEnergy()
        {
            InitializeComponent();
            this.lstConfigPanels = new ctlConfigPanelPulse[]
                               {this.modConfigPulse1,
                                this.modConfigPulse2,
                                this.modConfigPulse3,
                                this.modConfigPulse4};

            // Initialize the Energy Value table.
            InitializeControls();
        }

        public override void UpdateSettings()
        {
            // Cancel this operation if we haven't got new meter config settings.
            if (this.eChangedSettings == ChangedSettings.None) { return; }

            // Initialize summary table without refreshing readings.
            this.InitializeEnergyTable();

            // Device readings stay cached while the four pulse configurations are read, and
            // caching is switched off afterwards. An early return on cancel also switches caching off.
            objDevice.CacheReadings = true;

            // Show all of the active Pulse Output configurations in turn.
            for (int iIndex = 0; iIndex < this.lstConfigPanels.Length; iIndex++)
            {
                // Four outputs at 25% each: 0, 25, 50 and 75 before each read, then 100.
                this.OnProgressUpdate(iIndex * 25);
                if (this.objMainForm.IsPollCanceled) { objDevice.CacheReadings = false; return; }
                this.ReadPulseConfig(iIndex);
            }
            this.OnProgressUpdate(100);

            objDevice.CacheReadings = false;

            // Cleared only after all outputs were read, so a cancelled pass runs again next time.
            this.eChangedSettings = ChangedSettings.None;
        }

        public override void PasteSettings()
        {
            // Show all of the active Pulse Output configurations in turn.
            objNewSettings = objMainForm.objSavedSettings;
            for (int i = 0; i < this.lstConfigPanels.Length; i++)
            {
                // Output numbers on the meter are 1-based, while the panel array is 0-based.
                if (objNewSettings.GetPulseConfiguration(i + 1) != null)
                {
                    this.WritePulseConfig(i, objNewSettings.GetPulseConfiguration(i + 1));
                }
            }
        }

        public override void UpdateReadings()
        {
            this.iLoopCount = 0;
            // Total progress steps for one poll: visible rows times visible value columns,
            // excluding the label column. For example, 6 visible rows and 3 visible summary
            // columns give 18 steps, and DisplayEnergyTable advances one step per cell visited. If
            // no value column is visible the total is zero and the progress division there would
            // fail.
            this.iLoopTotal = this.gridEnergyTable.Rows.GetRowCount(DataGridViewElementStates.Visible)
                            * (this.gridEnergyTable.Columns.GetColumnCount(DataGridViewElementStates.Visible) - 1);
            // Update the readings on the pulse counters.
            DisplayPulseCounters();
            if (this.objMainForm.IsPollCanceled) { return; }

            // Update the Energy Value table.
            this.DisplayEnergyTable();
            if (this.objMainForm.IsPollCanceled) { return; }

            // Update the last reset time indicator.
            this.DisplayEnergyResetStatus();
        }

        /// <summary>
        /// Override for base class function always disables the background poll call for settings.
        /// </summary>
        public override bool SkipSettingsPoll { get { return true; } }


        /* *****************************************
         *
         *           Private Methods
         *
         * *****************************************/


        // Setup associations between grid columns and energy types
        // as well as setting the appropriate units header captions.
        void InitializeControls()
        {
            this.gridEnergyTable.Columns["colEnergyActive"].Tag = PARAMETER.Power;
            this.gridEnergyTable.Columns["colEnergyReactive"].Tag = PARAMETER.VoltAmpsReactive;
            this.gridEnergyTable.Columns["colEnergyApparent"].Tag = PARAMETER.VoltAmps;
            for (PHASE eIndex = PHASE.A; eIndex <= PHASE.C; ++eIndex)
            {
                this.gridEnergyTable.Columns["colEnergyPhase" + eIndex.ToString()].Tag = eIndex;
            }
            // A null sender and null arguments select column 0, which shows the summary view
            // without triggering a readings poll.
            this.gridEnergyTable_ColumnHeaderMouseClick(null, null);
        }


        // Prepare the Energy Value table display grid.
        void InitializeEnergyTable()
        {
            // These will be set as process visits each Energy row.
            this.iRowIndexQ2 = this.iRowIndexQ4 = 0;

            // Update the phase id column headers with the phase ratio set.
            int iIndex;
            for (PHASE eIndex = PHASE.A; eIndex <= PHASE.C; ++eIndex)
            {
                this.gridEnergyTable.Columns["colEnergyPhase" + eIndex.ToString()].HeaderText
                    = "Phase " + this.objMainForm.PhaseToString(eIndex);
            }

            // Remove all existing Energy rows from the table.
            this.gridEnergyTable.Rows.Clear();

            if (objDevice.GetAttribute(Instrument.EnergyMeter.MeterAttribute.ImportExport))
            {
                // Add first row for Import or Q1.
                iIndex = this.gridEnergyTable.Rows.Add();
                this.gridEnergyTable.Rows[iIndex].Tag = EnergyType.Normal;
                this.gridEnergyTable.Rows[iIndex].Cells["colEnergyLabel"].Value = objDevice.GetAttribute(Instrument.EnergyMeter.MeterAttribute.Quadrants)
                                                                                ? "Import/Q1" : "Import";
                this.gridEnergyTable.Rows[iIndex].Cells["colEnergyActive"].Tag = EnergyFlow.Import;
                this.gridEnergyTable.Rows[iIndex].Cells["colEnergyReactive"].Tag = objDevice.GetAttribute(Instrument.EnergyMeter.MeterAttribute.Quadrants)
                                                                                ? EnergyFlow.Q1 : EnergyFlow.Import;
                this.gridEnergyTable.Rows[iIndex].Cells["colEnergyApparent"].Tag = EnergyFlow.Import;

                if (objDevice.GetAttribute(Instrument.EnergyMeter.MeterAttribute.Quadrants))
                {
                    // Add second row for Q2.
                    iIndex = this.iRowIndexQ2 = this.gridEnergyTable.Rows.Add();
                    this.gridEnergyTable.Rows[iIndex].Tag = EnergyType.Normal;
                    this.gridEnergyTable.Rows[iIndex].Cells["colEnergyLabel"].Value = "Q2";
                    // Only the reactive cell gets a flow, so this row shows blanks in the active
                    // and apparent columns.
                    this.gridEnergyTable.Rows[iIndex].Cells["colEnergyReactive"].Tag = EnergyFlow.Q2;
                }

                // Add next row for Export or Q3.
                iIndex = this.gridEnergyTable.Rows.Add();
                this.gridEnergyTable.Rows[iIndex].Tag = EnergyType.Normal;
                this.gridEnergyTable.Rows[iIndex].Cells["colEnergyLabel"].Value = objDevice.GetAttribute(Instrument.EnergyMeter.MeterAttribute.Quadrants)
                                                                                ? "Export/Q3" : "Export";
                this.gridEnergyTable.Rows[iIndex].Cells["colEnergyActive"].Tag = EnergyFlow.Export;
                this.gridEnergyTable.Rows[iIndex].Cells["colEnergyReactive"].Tag = objDevice.GetAttribute(Instrument.EnergyMeter.MeterAttribute.Quadrants)
                                                                                ? EnergyFlow.Q3 : EnergyFlow.Export;
                this.gridEnergyTable.Rows[iIndex].Cells["colEnergyApparent"].Tag = EnergyFlow.Export;

                if (objDevice.GetAttribute(Instrument.EnergyMeter.MeterAttribute.Quadrants))
                {
                    // Add next row for Q4.
                    iIndex = this.iRowIndexQ4 = this.gridEnergyTable.Rows.Add();
                    this.gridEnergyTable.Rows[iIndex].Tag = EnergyType.Normal;
                    this.gridEnergyTable.Rows[iIndex].Cells["colEnergyLabel"].Value = "Q4";
                    this.gridEnergyTable.Rows[iIndex].Cells["colEnergyReactive"].Tag = EnergyFlow.Q4;
                }

                // Add next row for Net.
                iIndex = this.gridEnergyTable.Rows.Add();
                this.gridEnergyTable.Rows[iIndex].Tag = EnergyType.Normal;
                this.gridEnergyTable.Rows[iIndex].Cells["colEnergyLabel"].Value = "Net";
                for (int i = 1; i < this.gridEnergyTable.Columns.Count; i++)
                {
                    // Column 0 is the label column, so flow tags start at column 1. Phase columns
                    // get tags too, but they are not used for reading.
                    this.gridEnergyTable[i, iIndex].Tag = EnergyFlow.Net;
                }

                // Add last row for Total.
                iIndex = this.gridEnergyTable.Rows.Add();
                this.gridEnergyTable.Rows[iIndex].Tag = EnergyType.Normal;
                this.gridEnergyTable.Rows[iIndex].Cells["colEnergyLabel"].Value = "Total";
                for (int i = 1; i < this.gridEnergyTable.Columns.Count; i++)
                {
                    this.gridEnergyTable[i, iIndex].Tag = EnergyFlow.Total;
                }

            }
            else
            {
                // Add special row for meters that only have total Import energy.
                iIndex = this.gridEnergyTable.Rows.Add();
                this.gridEnergyTable.Rows[iIndex].Tag = EnergyType.Normal;
                this.gridEnergyTable.Rows[iIndex].Cells["colEnergyLabel"].Value = "Import";
                for (int i = 1; i < this.gridEnergyTable.Columns.Count; i++)
                {
                    this.gridEnergyTable[i, iIndex].Tag = EnergyFlow.Import;
                }
            }

            // Energy Value table displays a row for Permanent energy.
            if (objDevice.GetAttribute(Instrument.EnergyMeter.MeterAttribute.EnergyPermanent))
            {
                // Add A row for Permanent.
                iIndex = this.gridEnergyTable.Rows.Add();
                this.gridEnergyTable.Rows[iIndex].Tag = EnergyType.Permanent;
                this.gridEnergyTable.Rows[iIndex].Cells["colEnergyLabel"].Value = "Permanent";
                for (int i = 1; i < this.gridEnergyTable.Columns.Count; i++)
                {
                    this.gridEnergyTable[i, iIndex].Tag = EnergyFlow.Import;
                }
            }

            // Energy Value table displays a row for Snapshot energy.
            if (objDevice.GetAttribute(Instrument.EnergyMeter.MeterAttribute.SnapShotCapable))
            {
                // Add A row for Snapshot.
                iIndex = this.gridEnergyTable.Rows.Add();
                this.gridEnergyTable.Rows[iIndex].Tag = EnergyType.Snapshot;
                this.gridEnergyTable.Rows[iIndex].Cells["colEnergyLabel"].Value = "Snapshot";
                for (int i = 1; i < this.gridEnergyTable.Columns.Count; i++)
                {
                    this.gridEnergyTable[i, iIndex].Tag = EnergyFlow.Import;
                }
            }
        }

        /* *****************************************
         *
         *       Pulse Output Configuration
         *
         * *****************************************/

        void ReadPulseConfig(int iIndex)
        {
            // Read the current Pulse Config from the attached meter.
            Instrument.clsPulseConfig objConfig;
            try
            {
                objConfig = this.objDevice.GetPulseConfiguration(iIndex + 1);
            }
            catch (NotSupportedException)
            {
                // An output the meter does not support is shown as an empty (null) configuration
                // rather than as an error.
                objConfig = null;
            }
            catch (Exception e)
            {
                this.objMainForm.DisplayErrorMsg(e.Message);
                this.lstConfigPanels[iIndex].SetErrorCondition(e.Message);
                // On a read error the stored settings keep their previous value.
                return;
            }

            this.lstConfigPanels[iIndex].SetConfiguration(objConfig);
            this.objSettings.SetPulseConfiguration(iIndex + 1, objConfig);
        }

        void WritePulseConfig(int iIndex, Instrument.clsPulseConfig objConfig)
        {
            // Write the new Pulse Config to the attached meter.
            try
            {
                this.objDevice.SetPulseConfiguration(iIndex + 1, objConfig);
                this.lstConfigPanels[iIndex].SetConfiguration(objConfig);
                this.objSettings.SetPulseConfiguration(iIndex + 1, objConfig);
            }
            catch (Exception e)
            {
                // A refused write is still followed by the read-back below, so the panel ends up
                // showing what the meter actually holds.
                this.lstConfigPanels[iIndex].RefuseConfiguration();
                this.objMainForm.DisplayErrorMsg(e.Message);
            }

            // Check if the instrument has accepted the new parameters.
            this.ReadPulseConfig(iIndex);
        }


        /*****************************************************************
         *
         *                       Event Handlers
         *
         * ***************************************************************/

        private void modConfigPanel_Accept(object sender, EventArgs e)
        {
            // The selected tab index doubles as the panel index, so tab order must match
            // lstConfigPanels.
            this.WritePulseConfig(this.tabPulseConfigs.SelectedIndex,
                                  (Instrument.clsPulseConfig)this.lstConfigPanels[this.tabPulseConfigs.SelectedIndex].GetConfiguration());
        }

        private void modConfigPanel_Cancel(object sender, EventArgs e)
        {
            // Cancel throws away the edits by reloading the meter's current configuration.
            this.ReadPulseConfig(this.tabPulseConfigs.SelectedIndex);
        }

        private void modConfigPanel_Engage(object sender, EventArgs e)
        {
            // Not currently used because the Engage event method is the same as that on Readings Tab.
        }

        void DisplayPulseCounters()
        {
            // Visibility is usually dependant on having valid config.
            bool bVisibility = false;

            // Update the Counter for each Pulse Output channel.
            Label[] lstCounterLabels = new Label[] { this.lblPulseCounter1,
                                                     this.lblPulseCounter2,
                                                     this.lblPulseCounter3,
                                                     this.lblPulseCounter4 };
            for (int i = 0; i < lstCounterLabels.Length; i++)
            {
                try
                {
                    objDevice.ReadInstant(PARAMETER.ReceivedPulses, i + 1);
                    // A valid count, or a missing response, keeps the group enabled. Only "not
                    // implemented" or not-supported outputs on all four leave it disabled.
                    if (objDevice.Readings.IsValid(PHASE.All)) // Simulated counter is 'total' or 'L1+L2+L3'.
                    {
                        decimal dCounter = objDevice.Readings.Value(PHASE.All);
                        lstCounterLabels[i].Text = dCounter.ToString("0");
                        bVisibility = true;
                    }
                    else if (objDevice.Readings.IsUnavailable(PHASE.All)) // Simulated counter not implemented in meter.
                    {
                        lstCounterLabels[i].Text = "n/a";
                    }
                    else // Meter may be missing a poll response because it can't respond in time.
                    {
                        lstCounterLabels[i].Text = "NaN";
                        bVisibility = true;
                    }
                }
                catch (NotSupportedException)
                {
                    // Method is permitted not be be supported.
                    lstCounterLabels[i].Text = "n/a";
                }
                catch
                {
                    // All other exceptions indicate an internal problem.
                    lstCounterLabels[i].Text = "<err>";
                    bVisibility = true;
                }
            }
            // Disable the panel if not applicable to the connected device.
            grpPulseCounters.Enabled = bVisibility;
        }

        void DisplayEnergyTable()
        {
            // Update the Accumulated Energy data for each row shown in the table.
            foreach (DataGridViewRow objRow in this.gridEnergyTable.Rows)
            {
                Instrument.PHASE ePhase;
                Instrument.PARAMETER eParam = PARAMETER.NA;
                Instrument.PhaseReadings objReadings = null;
                // Every row must carry an EnergyType tag set by InitializeEnergyTable, otherwise
                // this cast throws.
                EnergyType eType = (Instrument.EnergyType)objRow.Tag;
                EnergyFlow eFlow;

                // Check if the poll needs to stop abruptly for any reason.
                if (this.objMainForm.IsPollCanceled) { break; }

                // Update each column in the selected energy row.
                for (int i = 1; i < this.gridEnergyTable.Columns.Count; i++)
                {
                    DataGridViewColumn objColumn = this.gridEnergyTable.Columns[i];

                    if (objColumn.Tag is PHASE)
                    {
                        ePhase = (PHASE)objColumn.Tag;
                    }
                    else
                    {
                        // This is an energy parameter summary column.
                        eParam = (PARAMETER)objColumn.Tag;
                        ePhase = PHASE.All;
                    }

                    DataGridViewCell objCell = objRow.Cells[objColumn.Index];
                    // Summary columns are read only when the cell has a flow tag, since Q2 and Q4
                    // rows tag just the reactive cell. Phase columns always show the readings from
                    // the last summary column read in this row.
                    if (objColumn.Visible && objRow.Visible
                        && (objCell.Tag != null || ePhase != PHASE.All))
                    {
                        // Phase columns take no reading of their own. They reuse objReadings from
                        // the preceding summary column, so the summary columns must stay ahead of
                        // the phase columns in the grid.
                        if (ePhase == PHASE.All)
                        {
                            // This is a summary column for net or import etc.
                            eFlow = (EnergyFlow)objCell.Tag;
                            try
                            {
                                this.objDevice.ReadAccumulated(eParam, eFlow, eType);
                                objReadings = this.objDevice.Readings;
                                // Converts meter units to the kWh, kVARh and kVAh shown in the
                                // headers. For example, 12345 becomes 12.345.
                                objReadings.Scale(0.001M);
                                // This tip text cleared in catch-block if exception is thrown.
                                objCell.ToolTipText = "Flow = " + eFlow.ToString()
                                                    + ", Type = " + eType.ToString();
                            }
                            catch (Exception exc)
                            {
                                objReadings = null;
                                objCell.ToolTipText = exc.Message;
                            }
                        }

                        // Display (&format) value in the cell.
                        objCell.Value = objMainForm.FormatDecimal(objReadings, ePhase, -1);
                    }
                    // Update the progress bar.
                    OnProgressUpdate(++this.iLoopCount * 100 / this.iLoopTotal);
                    // Don't stall the UI during long updates.
                    Application.DoEvents();
                }
            }
        }

        void DisplayEnergyResetStatus()
        {
            // Indicate the Date of the last reset.
            this.lblTimeLabel.Text = "Time-\nstamp";
            try
            {
                // Shows the reset time. If the meter does not support that but can take snapshots,
                // the snapshot time is shown instead, and the label is renamed to match.
                DateTime dtReset = this.objDevice.GetResetTimeStamp(PARAMETER.Power, EnergyType.Normal);
                this.lblResetTime.Text = dtReset.ToString("dd MMM yyyy  HH:mm:ss");
            }
            catch (NotSupportedException)
            {
                // Don't show a message. This is a common condition.
                if (this.objDevice.GetAttribute(Instrument.EnergyMeter.MeterAttribute.SnapShotCapable))
                {
                    DisplayEnergySnapshotTime();
                }
                else
                {
                    this.lblResetTime.Text = "n/a";
                }
            }
            catch
            {
                this.lblResetTime.Text = "<err>";
            }

            // Indicate the number of resets since instrument power-up.
            try
            {
                int iResetCount = this.objDevice.Count(MeterCounter.EnergyReset);
                this.lblResetCount.Text = iResetCount.ToString("0");
            }
            catch (NotSupportedException)
            {
                this.lblResetCount.Text = "n/a";
            }
            catch
            {
                this.lblResetCount.Text = "<err>";
            }
        }

        void DisplayEnergySnapshotTime()
        {
            // Indicate the latest Date of Snapshot capture. (This is not updated.)
            this.lblTimeLabel.Text = "Snap-\nshot";
            try
            {
                DateTime dtReset = this.objDevice.GetEventTimeStamp(PARAMETER.Power, Demand.EventSnapshot);
                this.lblResetTime.Text = dtReset.ToString("dd MMM yyyy  HH:mm:ss");
            }
            catch (NotSupportedException)
            {
                this.lblResetTime.Text = "n/a";
            }
            catch
            {
                this.lblResetTime.Text = "<err>";
            }
        }


        void gridEnergyTable_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A null event argument means an internal call for column 0, the summary view.
            DataGridViewColumn objColumn = this.gridEnergyTable.Columns[(e == null) ? 0 : e.ColumnIndex];

            if (objColumn.Index == 0)
            {
                // User has clicked on the Energy column so show all of the row energy summaries.
                if (this.iRowIndexQ2 > 0 && this.iRowIndexQ4 > 0)
                {
                    this.gridEnergyTable.Rows[this.iRowIndexQ2].Visible
                    = this.gridEnergyTable.Rows[this.iRowIndexQ4].Visible = true;
                }
                this.gridEnergyTable.Columns["colEnergyActive"].Visible
                = this.gridEnergyTable.Columns["colEnergyReactive"].Visible
                = this.gridEnergyTable.Columns["colEnergyApparent"].Visible = true;
                this.gridEnergyTable.Columns["colEnergyPhaseA"].Visible
                = this.gridEnergyTable.Columns["colEnergyPhaseB"].Visible
                = this.gridEnergyTable.Columns["colEnergyPhaseC"].Visible = false;

                this.lblTableMessage.Text = "Click on any Energy column header to display phase details for that Energy.";
                // Only a real click polls. The constructor call passes a null sender and must not
                // read the device before it is connected.
                if (sender != null) { this.UpdateReadings(); }
            }
            else if (objColumn.Tag is PARAMETER)
            {
                // User has clicked on an energy total 'summary' column, so switch energy rows on/off.
                if (this.iRowIndexQ2 > 0 && this.iRowIndexQ4 > 0)
                {
                    this.gridEnergyTable.Rows[this.iRowIndexQ2].Visible
                    = this.gridEnergyTable.Rows[this.iRowIndexQ4].Visible
                    = (PARAMETER)objColumn.Tag == PARAMETER.VoltAmpsReactive;
                }
                PHASE[] lstPhases;
                try
                {
                    lstPhases = objDevice.SystemConfiguration.MeterPhaseList(false);
                }
                catch
                {
                    // This is a default phase list to be used for occasional exceptions.
                    lstPhases = Instrument.EnergyMeter.lstStandardPhases;
                }
                // Hide/show phase columns according to meter configuration.
                for (int i = 1; i < this.gridEnergyTable.Columns.Count; i++)
                {
                    DataGridViewColumn objCol = this.gridEnergyTable.Columns[i];
                    if (objCol.Tag is PHASE)
                    {
                        objCol.Visible = lstPhases.Contains((PHASE)objCol.Tag);
                    }
                    else
                    {
                        // Only the clicked summary column stays visible. It is the one that
                        // supplies readings to the phase columns in DisplayEnergyTable.
                        objCol.Visible = objCol == objColumn;
                    }
                }

                this.lblTableMessage.Text = "Click on [Energy] column header to display a summary of all power types.";
                this.UpdateReadings();
            }
        }



        private void btnPulseCountersReset_Click(object sender, EventArgs e)
        {
            // User wants to reset all the Pulse Output counters.
            try
            {
                // Pulse counters are reset through the energy reset call, with ReceivedPulses as
                // the parameter.
                this.objDevice.ResetEnergy(PARAMETER.ReceivedPulses, EnergyType.Normal);
            }
            catch (Exception exc)
            {
                this.objMainForm.DisplayErrorMsg(exc.Message);
                return;
            }
            // After a successful reset, readings are refreshed following the delay argument. A
            // failed reset leaves the display untouched.
            this.OnReadAfterChange((float)2);
        }

        private void btnResetEnergy_Click(object sender, EventArgs e)
        {
            // Handle user clicking on the reset button for energy accumulator.
            try
            {
                this.objDevice.ResetEnergy(PARAMETER.Power, EnergyType.Normal);
                this.objMainForm.DisplayMessage("Circuit Energy Accumulator(s) have been reset.");
            }
            catch (Exception exc)
            {
                this.objMainForm.DisplayErrorMsg(exc.Message);
                return;
            }
            OnReadAfterChange((float)2);
        }

        private void ctlMeterEnergy_Resize(object sender, EventArgs e)
        {
            // Let the energy table grow with the control as the design requires.
            this.gridEnergyTable.Height = this.pnlFooter.Top - this.gridEnergyTable.Top - 3;
        }
    }
}
