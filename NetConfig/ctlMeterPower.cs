using System;
using System.Windows.Forms;
using Instrument;

namespace NetConfig
{
    /// <summary>
    /// Power tab: per-phase instantaneous readings of a meter, or of the selected circuit of a
    /// multi-circuit board, with a total row, the line frequency and a reset of the maxima.
    /// </summary>
    public partial class ctlMeterPower : ctlMeterBase
    {
        private struct xColumnMarker
        {
            public PARAMETER Parameter;
            public RANGE Range;
            public decimal Scale;

            public xColumnMarker(PARAMETER eParameter, RANGE eRange, decimal dScale)
            {
                Parameter = eParameter;
                Range = eRange;
                Scale = dScale;
            }
        }

        public ctlMeterPower()
        {
            InitializeComponent();
            InitializeControls();
        }

        public override void UpdateSettings()
        {
            // The table is rebuilt only after a device, circuit or wiring change.
            if (eChangedSettings == ChangedSettings.None) { return; }

            InitializePowerTable();

            eChangedSettings = ChangedSettings.None;
        }

        public override void UpdateReadings()
        {
            // One step for the frequency and one for each reading column.
            int iCount = 0;
            int iTotal = gridPowerTable.Columns.Count;

            DisplayFrequency();
            OnProgressUpdate(++iCount * 100 / iTotal);

            objDevice.CacheReadings = true;
            for (int i = 1; i < gridPowerTable.Columns.Count; i++)
            {
                if (objMainForm.IsPollCanceled) { break; }

                // One read gives the column for every row.
                DataGridViewColumn objColumn = gridPowerTable.Columns[i];
                xColumnMarker objMarker = (xColumnMarker)objColumn.Tag;
                PhaseReadings objReadings = null;
                string strError = null;
                try
                {
                    objDevice.ReadInstant(objMarker.Parameter, QUALITY.None, objMarker.Range);
                    objReadings = objDevice.Readings;
                    objReadings.Scale(objMarker.Scale);
                }
                catch (Exception ex)
                {
                    strError = ex.Message;
                }

                foreach (DataGridViewRow objRow in gridPowerTable.Rows)
                {
                    PHASE ePhase = (PHASE)objRow.Tag;
                    DataGridViewCell objCell = objRow.Cells[objColumn.Index];
                    // A terminal without a phase has no reading of its own.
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
            // Power columns are shown in kilo units, as their headers say.
            gridPowerTable.Columns["colVoltageLN"].Tag = new xColumnMarker(PARAMETER.VoltageLN, RANGE.Normal, 1m);
            gridPowerTable.Columns["colVoltageLL"].Tag = new xColumnMarker(PARAMETER.VoltageLL, RANGE.Normal, 1m);
            gridPowerTable.Columns["colCurrent"].Tag = new xColumnMarker(PARAMETER.Current, RANGE.Normal, 1m);
            gridPowerTable.Columns["colCurrentMax"].Tag = new xColumnMarker(PARAMETER.Current, RANGE.Maximum, 1m);
            gridPowerTable.Columns["colPhaseAngle"].Tag = new xColumnMarker(PARAMETER.PhaseAngle, RANGE.Normal, 1m);
            gridPowerTable.Columns["colPowerFactor"].Tag = new xColumnMarker(PARAMETER.PFactor, RANGE.Normal, 1m);
            gridPowerTable.Columns["colPowerReal"].Tag = new xColumnMarker(PARAMETER.PowerActive, RANGE.Normal, 0.001m);
            gridPowerTable.Columns["colPowerRealMax"].Tag = new xColumnMarker(PARAMETER.PowerActive, RANGE.Maximum, 0.001m);
            gridPowerTable.Columns["colPowerReactive"].Tag = new xColumnMarker(PARAMETER.PowerReactive, RANGE.Normal, 0.001m);
            gridPowerTable.Columns["colPowerApparent"].Tag = new xColumnMarker(PARAMETER.PowerApparent, RANGE.Normal, 0.001m);
        }

        private void InitializePowerTable()
        {
            int iRow;
            gridPowerTable.Rows.Clear();

            if (objDevice.Circuit != null)
            {
                // A circuit of a multi-circuit board has a row for each of its terminals.
                foreach (clsCircuit.xTerminal xTerm in objDevice.Circuit)
                {
                    iRow = gridPowerTable.Rows.Add();
                    gridPowerTable.Rows[iRow].Tag = xTerm.Phase;
                    gridPowerTable.Rows[iRow].Cells["colPhase"].Value = xTerm.Label;
                }
            }
            else
            {
                // A meter has a row for each phase it measures; one that does not report its
                // wiring is shown with three.
                PHASE[] lstPhases = new PHASE[] { PHASE.A, PHASE.B, PHASE.C };
                try { lstPhases = objDevice.SystemConfiguration.MeterPhaseList(false); }
                catch { }

                foreach (PHASE ePhase in lstPhases)
                {
                    iRow = gridPowerTable.Rows.Add();
                    gridPowerTable.Rows[iRow].Tag = ePhase;
                    gridPowerTable.Rows[iRow].Cells["colPhase"].Value = objMainForm.PhaseToString(ePhase);
                }
            }

            // A single row is its own total.
            if (gridPowerTable.Rows.Count > 1)
            {
                gridPowerTable.Rows.Insert(0, 1);
                gridPowerTable.Rows[0].Tag = PHASE.All;
                gridPowerTable.Rows[0].Cells["colPhase"].Value = "Total";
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

        private void btnResetMax_Click(object sender, EventArgs e)
        {
            try
            {
                objDevice.ResetMinMax();
                objMainForm.DisplayMessage("Max Current & Power have been reset.");
            }
            catch (Exception ex)
            {
                objMainForm.DisplayErrorMsg(ex.Message);
                return;
            }
            // The readings are refreshed after a short delay so the cleared maxima show.
            OnReadAfterChange(2f);
        }
    }
}
