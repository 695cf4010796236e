using System;
using System.Windows.Forms;
using Instrument;

namespace NetConfig
{
    /// <summary>
    /// Voltage tab of a multi-circuit board: the phase voltages of the board, or those at the
    /// terminals of the selected circuit, and the line frequency.
    /// </summary>
    public partial class ctlMeterVoltage : ctlMeterBase
    {
        public ctlMeterVoltage()
        {
            InitializeComponent();
            InitializeControls();
        }

        public override void UpdateSettings()
        {
            // The table is rebuilt only after a device, circuit or wiring change.
            if (eChangedSettings == ChangedSettings.None) { return; }

            InitializeVoltageTable();

            eChangedSettings = ChangedSettings.None;
        }

        public override void UpdateReadings()
        {
            // One step for the frequency and one for each voltage column.
            int iCount = 0;
            int iTotal = gridVoltageTable.Columns.Count;

            DisplayFrequency();
            OnProgressUpdate(++iCount * 100 / iTotal);

            objDevice.CacheReadings = true;
            for (int i = 1; i < gridVoltageTable.Columns.Count; i++)
            {
                if (objMainForm.IsPollCanceled) { break; }

                // One read gives the column for every row.
                DataGridViewColumn objColumn = gridVoltageTable.Columns[i];
                PhaseReadings objReadings = null;
                string strError = null;
                try
                {
                    objDevice.ReadInstant((PARAMETER)objColumn.Tag, QUALITY.None, RANGE.Normal);
                    objReadings = objDevice.Readings;
                }
                catch (Exception ex)
                {
                    strError = ex.Message;
                }

                foreach (DataGridViewRow objRow in gridVoltageTable.Rows)
                {
                    PHASE ePhase = (PHASE)objRow.Tag;
                    DataGridViewCell objCell = objRow.Cells[objColumn.Index];
                    // A terminal without a phase has no voltage of its own.
                    objCell.Value = (ePhase == PHASE.None) ? "n/a" : objMainForm.FormatDecimal(objReadings, ePhase, -1);
                    objCell.ToolTipText = strError;
                }

                OnProgressUpdate(++iCount * 100 / iTotal);
                Application.DoEvents();
            }
            objDevice.CacheReadings = false;
        }

        public override bool SkipSettingsPoll { get { return true; } }

        private void InitializeControls()
        {
            gridVoltageTable.Columns["colVoltageLN"].Tag = PARAMETER.VoltageLN;
            gridVoltageTable.Columns["colVoltageLL"].Tag = PARAMETER.VoltageLL;
        }

        private void InitializeVoltageTable()
        {
            int iRow;
            gridVoltageTable.Rows.Clear();

            if (objDevice.Circuit != null)
            {
                // A circuit has a row for each of its terminals.
                foreach (clsCircuit.xTerminal xTerm in objDevice.Circuit)
                {
                    iRow = gridVoltageTable.Rows.Add();
                    gridVoltageTable.Rows[iRow].Tag = xTerm.Phase;
                    gridVoltageTable.Rows[iRow].Cells["colPhase"].Value = xTerm.Label;
                }
            }
            else
            {
                // The board has a row for each phase it measures; one that does not report its
                // wiring is shown with three.
                PHASE[] lstPhases = new PHASE[] { PHASE.A, PHASE.B, PHASE.C };
                try { lstPhases = objDevice.SystemConfiguration.MeterPhaseList(false); }
                catch { }

                foreach (PHASE ePhase in lstPhases)
                {
                    iRow = gridVoltageTable.Rows.Add();
                    gridVoltageTable.Rows[iRow].Tag = ePhase;
                    gridVoltageTable.Rows[iRow].Cells["colPhase"].Value = objMainForm.PhaseToString(ePhase);
                }
            }
        }

        private void DisplayFrequency()
        {
            try
            {
                objDevice.ReadInstant(PARAMETER.Frequency, QUALITY.None, RANGE.Normal);
                lblFrequency.Text = objMainForm.FormatDecimal(objDevice.Readings, PHASE.All, 2).ToString();
            }
            catch { lblFrequency.Text = "<err>"; }
        }
    }
}
