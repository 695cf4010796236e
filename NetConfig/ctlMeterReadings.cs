/*
 * Shows live readings from an EnergyMeter: frequency, two pulse counters, a power grid with one
 * row per phase or circuit terminal, and an energy accumulator grid, plus reset buttons for
 * maximums, energy and pulse counters. AssignNode binds the device taken from a tree node's Tag
 * and clears bValid when the device or its circuit number changes; InvalidateSettings clears it
 * when that same device's settings change. UpdateSettings rebuilds both grids' rows only while
 * bValid is false. UpdateReadings then polls the device cell by cell into those rows, reporting
 * progress and stopping between stages once the main form reports the poll canceled. The rows and
 * cell Tags built during setup decide what each poll reads, so AssignNode and UpdateSettings must
 * run before UpdateReadings.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Instrument;

namespace NetConfig
{
	public partial class ctlMeterReadings : ctlMeterBase
	{
        /// <summary>
        /// InitializeComponent must run first because InitializeControls reads the grid columns
        /// that the designer code creates.
        /// </summary>
        public ctlMeterReadings()
		{
			// This call is required by the designer.
			InitializeComponent();

			// Add any initialization after the InitializeComponent() call.
			InitializeControls();
		}

		/// <summary>
		/// Keeps the existing grids when the same node is passed again with an unchanged circuit
		/// number; any other change clears bValid so the next UpdateSettings rebuilds the rows.
		/// </summary>
		public override void AssignNode(TreeNode nodeDeviceIn)
		{
			// Reference comparison: a different TreeNode is treated as a new device even if it
			// wraps the same meter.
			if (nodeDevice != nodeDeviceIn)
			{
				// This is a new device	
				this.nodeDevice = nodeDeviceIn;
                // The node's Tag must hold an EnergyMeter, or this cast throws
                // InvalidCastException.
                this.objDevice = (EnergyMeter)nodeDevice.Tag;
                // The control must already sit on a frmMain: the cast fails for another form type,
                // and a null parent would make the next line throw.
                this.objMainForm = (frmMain)this.ParentForm;
                this.objSettings = objMainForm.objSettings;
				// Forces InitializePowerTable and InitializeEnergyTable to run on the next
				// UpdateSettings.
				this.bValid = false;
            }
			else if (iCircuitID != objDevice.CircuitNumber)
			{
				// Circuit ID changed, so need to update table
				this.bValid = false;
            }
			// Stored on every call, so the next call compares against the latest circuit number.
			iCircuitID = objDevice.CircuitNumber;
        }

        /// <summary>
        /// Only a settings change for the meter currently shown, matched by reference, marks the
        /// grids for rebuild.
        /// </summary>
        public override void InvalidateSettings(EnergyMeter objDeviceIn)
		{
			if (objDevice == objDeviceIn)
			{
				// Settings have changed, so need to update table
				this.bValid = false;
            }
        }

        /// <summary>
        /// Rebuilds rows only when something may have changed, so polling again does not reset grid
        /// layout or cell Tags.
        /// </summary>
        public override void UpdateSettings()
		{
			// Only update if something may have changed
            if (!bValid)
            {
                // Runs before the energy table because it moves gridEnergyTable below pnlPower,
                // and InitializeEnergyTable then places pnlEnergy under the moved grid.
                InitializePowerTable();
                InitializeEnergyTable();
				bValid = true;
            }
        }

        /// <summary>
        /// Runs the poll stages in order: frequency, pulse counters, power table, energy table,
        /// then reset status. A cancel request is checked between stages.
        /// </summary>
        public override void UpdateReadings()
        {
            // Progress restarts at zero on every poll.
            iLoopCount = 0;
            // Counts every cell except the label column, including hidden rows and columns,
            // because both Display loops advance the counter for each such cell whether it is read
            // or not. Example: a three-phase meter has Total, A, B and C rows times 10 data
            // columns, giving 40. A bidirectional energy table has 5 rows times 3 columns, giving
            // 15. The total is 55.
            iLoopTotal = (gridPowerTable.Rows.Count * (gridPowerTable.Columns.Count - 1))
                       + (gridEnergyTable.Rows.Count * (gridEnergyTable.Columns.Count - 1));
            // Each stage reads the device separately, so a canceled poll stops before the next set
            // of reads.
            DisplayFrequency();
            if (objMainForm.IsPollCanceled) { return; }
            DisplayPulseCounters();
            if (objMainForm.IsPollCanceled) { return; }
            DisplayPowerTable();
            if (objMainForm.IsPollCanceled) { return; }
            DisplayEnergyTable();
            if (objMainForm.IsPollCanceled) { return; }
            DisplayEnergyResetStatus();
        }

        /// <summary>
        /// Returns true unconditionally for this control.
        /// </summary>
        public override bool SkipSettingsPoll { get { return true; } }
        #region Private data

        // counters used to populate a progress bar on the main form;

        // (loop counter) is the number of individual table cells read so far
        int iLoopCount = 0;

        // (total) the number of individual table cells calculated by pre-initialized count
        // of the grid table rows and columns
        int iLoopTotal = 0;

        #endregion

        #region Private Methods

        /// <summary>
        /// Hides the column filter box and ticks each filter checkbox to match its column's current
        /// visibility.
        /// </summary>
        private void InitializeControls()
		{
            // hide the column filter panel and sync the filter checkboxes with the visible columns
            this.grpTableView.Visible = false;

            // Stops chkMeterParameter_CheckedChanged from writing back to the columns while the
            // checkboxes are being set from them.
            bSuppressEvent = true;
			chkVoltageLN.Checked = gridPowerTable.Columns["colVoltageLN"].Visible;
			chkVoltageLL.Checked = gridPowerTable.Columns["colVoltageLL"].Visible;
			chkCurrent.Checked = gridPowerTable.Columns["colCurrent"].Visible;
			chkCurrentMax.Checked = gridPowerTable.Columns["colCurrentMax"].Visible;
			chkPhaseAngle.Checked = gridPowerTable.Columns["colPhaseAngle"].Visible;
			chkPowerFactor.Checked = gridPowerTable.Columns["colPowerFactor"].Visible;
			chkPowerReal.Checked = gridPowerTable.Columns["colPowerReal"].Visible;
			chkPowerRealMax.Checked = gridPowerTable.Columns["colPowerRealMax"].Visible;
			chkPowerReactive.Checked = gridPowerTable.Columns["colPowerReactive"].Visible;
			chkPowerApparent.Checked = gridPowerTable.Columns["colPowerApparent"].Visible;
            // Cleared so later user clicks on the checkboxes change column visibility.
            this.bSuppressEvent = false;

		}

		/// <summary>
		/// Rebuilds the power grid's rows. Each row Tag holds the PHASE that DisplayPowerTable
		/// passes to every read.
		/// </summary>
		private void InitializePowerTable()
		{
            // Stays null when the meter has a circuit or when reading the phase configuration
            // throws.
            PhaseConfig p = null;

            // start with an empty table
            gridPowerTable.Rows.Clear();

            // for circuit monitors, add table rows for each active channel
            if (objDevice.Circuit != null)
            {
                // add circuit row and tag to table
                foreach (clsCircuit.xTerminal t in objDevice.Circuit)
                {
                    // One row per circuit terminal: the row Tag is the terminal's phase, and the
                    // label cell keeps the terminal's Index in its Tag and its Label as text.
                    int index = gridPowerTable.Rows.Add();
                    gridPowerTable.Rows[index].Tag = t.Phase;
                    gridPowerTable.Rows[index].Cells["colPhase"].Tag = t.Index;
                    gridPowerTable.Rows[index].Cells["colPhase"].Value = t.Label;
                }
            }
            else
            {
                // get the phase configuration of the meter
                try { p = objDevice.PhaseConfiguration; }
                catch { /* ignore errors defaults to 3ph */ }
                // Falls back to 3 conductors when no configuration could be read.
                int conductors = (p != null) ? p.Conductors : 3;

                // Conductors 1 or -2 stop before B, leaving only A; 2 stops before C, leaving A
                // and B; any other value gives A, B and C. Example: with 2 conductors, rows A and
                // B are added, then the Total row below makes 3 rows.
                for (PHASE phase = PHASE.A; phase <= PHASE.C; phase++)
                {
                    // for single or bi-phase meters, remove unmonitored phases
                    if (((conductors == 1 || conductors == -2) && phase == PHASE.B) ||
                        ((conductors == 2) && phase == PHASE.C)) { break; }

                    // add circuit row and tag to table
                    int index = gridPowerTable.Rows.Add();
                    // The enum value itself is the row Tag, and its name is the label, so phase A
                    // shows as "A".
                    gridPowerTable.Rows[index].Tag = phase;
                    gridPowerTable.Rows[index].Cells["colPhase"].Value = phase.ToString();
                }
            }

            // insert Total row for all except single phase meters
            if (gridPowerTable.Rows.Count > 1)
            {
                // Inserts one row at index 0 so Total is listed first. A table with one row gets
                // no Total row.
                gridPowerTable.Rows.Insert(0, 1);
                // PHASE.T makes the Total row read whole-meter values through the same read calls
                // as the phase rows.
                gridPowerTable.Rows[0].Tag = PHASE.T;
                gridPowerTable.Rows[0].Cells["colPhase"].Value = "Total";
            }

            // size to number of rows
            this.gridPowerTable.ClientSize = new Size(gridPowerTable.ClientSize.Width,
                gridPowerTable.Rows.GetRowsHeight(DataGridViewElementStates.None) +
                Math.Max(gridPowerTable.ColumnHeadersHeight, 34) + 3);
            // Stacks the reset panel directly under the resized grid, and the energy grid under
            // the panel, so the layout follows the row count.
            this.pnlPower.Top = gridPowerTable.Bottom;
            this.gridEnergyTable.Top = pnlPower.Bottom;
		}

		/// <summary>
		/// Rebuilds the energy grid. Row 0 is always the Net or Total row. A bidirectional meter
		/// then adds rows 1 to 4 in the fixed order Import, Q2, Export, Q4, which UpdateEnergyTable
		/// addresses by index. Partial and Snapshot rows come after those rows when the meter
		/// offers them.
		/// </summary>
		private void InitializeEnergyTable()
		{
            // start with none
            gridEnergyTable.Rows.Clear();

            // show all columns
            foreach (DataGridViewColumn c in gridEnergyTable.Columns) { c.Visible = true; }

            // insert total row
            int index = gridEnergyTable.Rows.Add();
            // A cell's Tag chooses the accumulator DisplayEnergyTable reads for it; a cell left
            // without a Tag is never read.
            gridEnergyTable.Rows[index].Cells["colEnergyReal"].Tag = Direction.Bidirectional;
            gridEnergyTable.Rows[index].Cells["colEnergyReactive"].Tag = Direction.Bidirectional;
            gridEnergyTable.Rows[index].Cells["colEnergyApparent"].Tag = Direction.Bidirectional;

            // insert total and quad rows for bi-directional meters
            if (objDevice.IsBidirectional)
            {
                // The toggle is offered only here because UpdateEnergyTable indexes rows 1 to 4,
                // which exist only for bidirectional meters.
                chkReactiveQuads.Visible = true;
                gridEnergyTable.Rows[index].Cells["colEnergyLabel"].Value = "Net";

                // add import row
                index = gridEnergyTable.Rows.Add();
                // The reactive cell of this Import row gets no Tag here; UpdateEnergyTable sets it
                // to Forward or Q1.
                gridEnergyTable.Rows[index].Cells["colEnergyReal"].Tag = Direction.Forward;
                gridEnergyTable.Rows[index].Cells["colEnergyApparent"].Tag = Direction.Forward;

                // add q2 row
                index = gridEnergyTable.Rows.Add();
                // Only the reactive cell is tagged, so the real and apparent cells of the Q2 row
                // stay blank.
                gridEnergyTable.Rows[index].Cells["colEnergyLabel"].Value = "Q2";
                gridEnergyTable.Rows[index].Cells["colEnergyReactive"].Tag = Quadrant.Q2;

                // add export row
                index = gridEnergyTable.Rows.Add();
                gridEnergyTable.Rows[index].Cells["colEnergyReal"].Tag = Direction.Reverse;
                gridEnergyTable.Rows[index].Cells["colEnergyApparent"].Tag = Direction.Reverse;

                // add q4 row
                index = gridEnergyTable.Rows.Add();
                gridEnergyTable.Rows[index].Cells["colEnergyLabel"].Value = "Q4";
                gridEnergyTable.Rows[index].Cells["colEnergyReactive"].Tag = Quadrant.Q4;

                // rebalance energy table to add or drop q1/q3 row views
                UpdateEnergyTable(chkReactiveQuads.Checked);
            }

            // for single direction meters label the only row as total
            else
            {
                // Hides the toggle so it cannot call UpdateEnergyTable on a table that has only a
                // Total row.
                chkReactiveQuads.Visible = false;
                gridEnergyTable.Rows[index].Cells["colEnergyLabel"].Value = "Total";
            }

            // insert partial row
            if (objDevice.PartialEnergyAvailable)
            {
                // Appended after the direction rows, so its index varies with the meter type.
                index = gridEnergyTable.Rows.Add();
                gridEnergyTable.Rows[index].Cells["colEnergyLabel"].Value = "Partial";
                gridEnergyTable.Rows[index].Cells["colEnergyReal"].Tag = Direction.Partial;
                gridEnergyTable.Rows[index].Cells["colEnergyReactive"].Tag = Direction.Partial;
                gridEnergyTable.Rows[index].Cells["colEnergyApparent"].Tag = Direction.Partial;
            }

            // insert snapshot row
            if (objDevice.EnergySnapshotAvailable)
            {
                index = gridEnergyTable.Rows.Add();
                gridEnergyTable.Rows[index].Cells["colEnergyLabel"].Value = "Snapshot";
                gridEnergyTable.Rows[index].Cells["colEnergyReal"].Tag = Direction.Snapshot;
                gridEnergyTable.Rows[index].Cells["colEnergyReactive"].Tag = Direction.Snapshot;
                gridEnergyTable.Rows[index].Cells["colEnergyApparent"].Tag = Direction.Snapshot;
            }

            // size table to number of rows
            gridEnergyTable.ClientSize = new Size(gridEnergyTable.ClientSize.Width,
                gridEnergyTable.Rows.GetRowsHeight(DataGridViewElementStates.None) +
                gridEnergyTable.ColumnHeadersHeight + 3);
            this.pnlEnergy.Top = gridEnergyTable.Bottom;
		}

        /// <summary>
        /// Requires the bidirectional row layout from InitializeEnergyTable, because rows 1 to 4
        /// are addressed by index and fewer rows make these lookups throw. With quadrants shown,
        /// rows 1 and 3 read Q1 and Q3 reactive energy and rows 2 and 4 show Q2 and Q4. Otherwise
        /// rows 1 and 3 read forward and reverse reactive energy and the quadrant rows are hidden.
        /// </summary>
        private void UpdateEnergyTable(bool bShowQuads)
        {
            // reconfigure Source/Quad direction column values and visibility of q1/q3 rows
            if (bShowQuads)
            {
                gridEnergyTable.Rows[1].Cells["colEnergyLabel"].Value = "Import/Q1";
                gridEnergyTable.Rows[1].Cells["colEnergyReactive"].Tag = Quadrant.Q1;
                // Clears the old figure, which came from a different accumulator, so it is not
                // shown under the new label before the next poll.
                gridEnergyTable.Rows[1].Cells["colEnergyReactive"].Value = null;
                gridEnergyTable.Rows[2].Visible = true;
                gridEnergyTable.Rows[2].Cells["colEnergyReactive"].Value = null;
                gridEnergyTable.Rows[3].Cells["colEnergyLabel"].Value = "Export/Q3";
                gridEnergyTable.Rows[3].Cells["colEnergyReactive"].Tag = Quadrant.Q3;
                gridEnergyTable.Rows[3].Cells["colEnergyReactive"].Value = null;
                gridEnergyTable.Rows[4].Visible = true;
                gridEnergyTable.Rows[4].Cells["colEnergyReactive"].Value = null;
            }
            else
            {
                gridEnergyTable.Rows[1].Cells["colEnergyLabel"].Value = "Import";
                gridEnergyTable.Rows[1].Cells["colEnergyReactive"].Tag = Direction.Forward;
                gridEnergyTable.Rows[1].Cells["colEnergyReactive"].Value = null;
                // Hidden rows are skipped by DisplayEnergyTable but still count toward the
                // progress total.
                gridEnergyTable.Rows[2].Visible = false;
                gridEnergyTable.Rows[3].Cells["colEnergyLabel"].Value = "Export";
                gridEnergyTable.Rows[3].Cells["colEnergyReactive"].Tag = Direction.Reverse;
                gridEnergyTable.Rows[3].Cells["colEnergyReactive"].Value = null;
                gridEnergyTable.Rows[4].Visible = false;
            }

            // resize table to fit number of rows
            gridEnergyTable.ClientSize = new Size(gridEnergyTable.ClientSize.Width,
                gridEnergyTable.Rows.GetRowsHeight(DataGridViewElementStates.None) +
                gridEnergyTable.ColumnHeadersHeight + 3);
            this.pnlEnergy.Top = gridEnergyTable.Bottom;
        }

		private void gridPowerTable_ColumnHeadersHeightChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Any failure during the read or the formatting replaces the value with "&lt;err&gt;" and
        /// does not stop the poll.
        /// </summary>
        private void DisplayFrequency()
        {
            try
            {
                decimal d = objDevice.ReadFrequency();
                lblFrequency.Text = objMainForm.FormatDecimal(d, 1, 2);
            }
            // ignore error if one occurs
            catch { lblFrequency.Text = "<err>"; }
        }

        /// <summary>
        /// Enables the pulse counter group when at least one counter is supported, even if its read
        /// failed. Only NotSupportedException counts as unsupported. Example: counter 1 unsupported
        /// and counter 2 failing leaves the group enabled; both unsupported disables it along with
        /// its Reset button.
        /// </summary>
        private void DisplayPulseCounters()
        {
            bool bControlPanelEnabled = false;

            try { int i = objDevice.ReadPulseCounter(1); lblPulseCounter1.Text = i.ToString("0"); bControlPanelEnabled = true; }
            catch (System.NotSupportedException) { lblPulseCounter1.Text = "n/a"; }
            catch { lblPulseCounter1.Text = "<err>"; bControlPanelEnabled = true; }

            try { int i = objDevice.ReadPulseCounter(2); lblPulseCounter2.Text = i.ToString("0"); bControlPanelEnabled = true; }
            catch (System.NotSupportedException) { lblPulseCounter2.Text = "n/a"; }
            catch { lblPulseCounter2.Text = "<err>"; bControlPanelEnabled = true; }

            grpPulseCounters.Enabled = bControlPanelEnabled;
        }

        /// <summary>
        /// A failed reset shows the error and skips the follow-up read; a successful one triggers
        /// OnReadAfterReset.
        /// </summary>
        private void btnPulseCountersReset_Click(object sender, EventArgs e)
        {
            try { objDevice.ResetPulseCounters(); }
            catch (Exception ex) { objMainForm.DisplayErrorMsg(ex.Message); return; }
            OnReadAfterReset(null);
        }

        /// <summary>
        /// Reads every visible data cell for each row's phase. The reading is stored as a decimal
        /// in the cell Tag and scaled into the cell Value, and alert status is shown by colour and
        /// tooltip.
        /// </summary>
        private void DisplayPowerTable()
        {
            // enable alert grab-and-hold to capture readings with alerts
            // before alerts are cleared and accumulator digests reset
            objDevice.AlertGrabAndHold = true;

            // display readings for each power table row
            foreach (DataGridViewRow r in gridPowerTable.Rows)
            {
                // break rather than return, so AlertGrabAndHold is still turned off after a
                // cancel.
                if (objMainForm.IsPollCanceled) { break; }
                PHASE phase = (PHASE)r.Tag;

                // skip the label column
                foreach (DataGridViewColumn c in gridPowerTable.Columns)
                {
                    // Column 0 is the label column. It is skipped before the progress update,
                    // matching the Columns.Count - 1 used for the total.
                    if (c.Index == 0) { continue; }
                    // Hidden columns are not read but still advance progress below.
                    if (c.Visible)
                    {
                        // The raw reading is divided by unit for display. Example: a real power
                        // reading of 2500 with unit 1000 becomes 2.5, shown as 2.500 through the
                        // column's F3 format.
                        decimal unit = 1;
                        string sAlertMsg = null;
                        bool bAlert = false;
                        // Set only when the alert query succeeds. A failed query leaves the cell
                        // in the column's default colour instead of green.
                        bool bAlertValid = false;
                        DataGridViewCell cell = r.Cells[c.Index];
                        try
                        {
                            // get reading from instrument
                            // read phase-neutral voltage and alerts
                            switch (c.Name)
                            {
                                case "colVoltageLN":
                                    cell.Tag = objDevice.ReadVoltage(phase);
                                    unit = 1; /* volts */
                                    try { bAlert = objDevice.AlertPhaseLoss(phase); bAlertValid = true; sAlertMsg = "Phase Loss Alert"; }
                                    catch { /* do nothing */ }
                                    break;
                                // read phase-phase voltage and alerts
                                case "colVoltageLL":
                                    cell.Tag = objDevice.ReadVoltageDelta(phase);
                                    unit = 1; /* volts */
                                    try { bAlert = objDevice.AlertVoltageRange(phase); bAlertValid = true; sAlertMsg = "Voltage Range Alert"; }
                                    catch { /* do nothing */ }
                                    break;
                                // read current and alerts
                                case "colCurrent":
                                    cell.Tag = objDevice.ReadCurrent(phase);
                                    unit = 1; /* amps */
                                    try { bAlert = objDevice.AlertCurrentRange(phase); bAlertValid = true; sAlertMsg = "Current Range Alert"; }
                                    catch { /* do nothing */ }
                                    break;
                                // read maximum current
                                case "colCurrentMax":
                                    // Same read as the Current column but with Range.Maximum, so
                                    // the value comes back as the maximum rather than the present
                                    // current.
                                    cell.Tag = objDevice.ReadCurrent(phase, Range.Maximum);
                                    unit = 1; /* amps */
                                    break;
                                // read current angle
                                case "colPhaseAngle":
                                    cell.Tag = objDevice.ReadCurrentAngle(phase);
                                    unit = 1; /* radians */
                                    break;
                                // read power factor and alerts
                                case "colPowerFactor":
                                    cell.Tag = objDevice.ReadPowerFactor(phase);
                                    unit = 1; /* none */
                                    try { bAlert = objDevice.AlertPFactorLow(phase); bAlertValid = true; sAlertMsg = "Low Power Factor Alert"; }
                                    catch { /* do nothing */ }
                                    break;
                                // read real power and alerts
                                case "colPowerReal":
                                    cell.Tag = objDevice.ReadPowerReal(phase);
                                    unit = 1000; /* watts * 1000 */
                                    try { bAlert = objDevice.AlertPowerHigh(phase); bAlertValid = true; sAlertMsg = "High Power Alert"; }
                                    catch { /* do nothing */ }
                                    break;
                                // read maximum real power
                                case "colPowerRealMax":
                                    cell.Tag = objDevice.ReadPowerReal(phase, Range.Maximum);
                                    unit = 1000; /* watts * 1000 */
                                    break;
                                // read reactive power
                                case "colPowerReactive":
                                    cell.Tag = objDevice.ReadPowerReactive(phase);
                                    unit = 1000; /* vars * 1000 */
                                    break;
                                // read apparent power
                                case "colPowerApparent":
                                    cell.Tag = objDevice.ReadPowerApparent(phase);
                                    unit = 1000; /* volt-amps * 1000 */
                                    break;

                                default:
                                    // Any column not listed gets Decimal.MinValue, which is shown
                                    // as "n/a"; a read returning Decimal.MaxValue is shown as
                                    // "NaN".
                                    cell.Tag = Decimal.MinValue;
                                    break;
                            }

                            // populate numeric strings from decimal back into the table
                            if ((decimal)cell.Tag == Decimal.MinValue) { cell.Value = "n/a"; }
                            else if ((decimal)cell.Tag == Decimal.MaxValue) { cell.Value = "NaN"; }
                            else cell.Value = (decimal)cell.Tag / unit;

                            // alert highlight
                            cell.ToolTipText = bAlert
                                             ? sAlertMsg
                                             : null;

                            // Pink marks an active alert and light green a checked alert that is
                            // clear. Columns with no alert query, or with a failed one, keep the
                            // column default.
                            cell.Style.BackColor = bAlertValid
                                                 ? bAlert
                                                   ? Color.Pink
                                                   : Color.LightGreen
                                                 : c.DefaultCellStyle.BackColor;
                        }
                        catch (Exception ex)
                        {
                            // attach default color-neutral meta data with flag on exception
                            cell.Tag = null;
                            // On error the cell keeps its previous background colour, and the
                            // exception text becomes its tooltip.
                            cell.Value = "<err>";
                            cell.ToolTipText = ex.Message;
                        }
                    }

                    // update progress bar on parent window with number of loops (table cell read) completed
                    this.OnProgressUpdate((++iLoopCount * 100) / iLoopTotal);

                    // Lets pending UI events be handled between cell reads, so the window stays
                    // responsive and a cancel can register during the poll.
                    Application.DoEvents();
                }
            }

            // clear alert grab-and-hold
            objDevice.AlertGrabAndHold = false;

        }

        /// <summary>
        /// Reads a cell only when its column and row are visible and it has a Tag. Every read is
        /// for PHASE.T, and the Tag chooses the direction or quadrant.
        /// </summary>
        private void DisplayEnergyTable()
        {
            // display readings for each energy table row
            foreach (DataGridViewRow row in gridEnergyTable.Rows)
            {
                if (objMainForm.IsPollCanceled) { break; }

                // skip the label column
                foreach (DataGridViewColumn col in gridEnergyTable.Columns)
                {
                    if (col.Index == 0) { continue; }
                    DataGridViewCell cell = row.Cells[col.Index];
                    // Because errors clear cell.Tag, a cell that failed once stays "<err>" and is
                    // skipped on later polls until InitializeEnergyTable rebuilds the rows.
                    if (col.Visible && row.Visible && (cell.Tag != null))
                    {
                        decimal energy;
                        decimal unit = 1;
                        try
                        {
                            switch (col.Name)
                            {
                                case "colEnergyReal":
                                    energy = objDevice.ReadEnergyReal(PHASE.T, (Direction)cell.Tag);
                                    unit = 1000; /* watt-hours * 1000 */
                                    break;
                                // read reactive power quad accumulators
                                case "colEnergyReactive":
                                    // The reactive cell Tag is a Direction or a Quadrant depending
                                    // on the row and on UpdateEnergyTable, so the matching
                                    // overload is chosen by type.
                                    if (cell.Tag is Direction) { energy = objDevice.ReadEnergyReactive(PHASE.T, (Direction)cell.Tag); }
                                    else { energy = objDevice.ReadEnergyReactive(PHASE.T, (Quadrant)cell.Tag); }
                                    unit = 1000; /* var-hours * 1000 */
                                    break;
                                case "colEnergyApparent":
                                    energy = objDevice.ReadEnergyApparent(PHASE.T, (Direction)cell.Tag);
                                    unit = 1000; /* volt-amp-hours * 1000 */
                                    break;

                                default:
                                    // An "n/a" result in row 0 hides that whole column. It stays
                                    // hidden until InitializeEnergyTable shows all columns again,
                                    // or, for the reactive column, until the quadrant checkbox is
                                    // toggled.
                                    energy = Decimal.MinValue;
                                    break;
                            }

                            // populate numeric strings into the table
                            if (energy == Decimal.MinValue) { cell.Value = "n/a"; if (row.Index == 0) { col.Visible = false; } }
                            else if (energy == Decimal.MaxValue) { cell.Value = "NaN"; }
                            else cell.Value = energy / unit;
                            // Clears any error message left from an earlier failed read of this
                            // cell.
                            cell.ToolTipText = null;
                        }
                        catch (Exception ex)
                        {
                            // attach default color-neutral meta data with flag on exception
                            cell.Tag = null;
                            cell.Value = "<err>";
                            cell.ToolTipText = ex.Message;
                        }
                    }

                    // update progress bar on parent window with number of loops (table cell read) completed
                    this.OnProgressUpdate((++iLoopCount * 100) / iLoopTotal);

                    Application.DoEvents();
                }
            }
        }

		private void DisplayEnergyResetStatus()
		{
			// Resets the caption every poll because DisplayEnergySnapshotTime may have changed it
			// to the snapshot caption.
			this.lblTimeLabel.Text = "Time-\nstamp";

			try
			{
				DateTime dateTime = objDevice.EnergyResetTime;
				// Date on the first line (day, short month name, year) and 24-hour time on the
				// second, to fit the two-line label.
				this.lblResetTime.Text = dateTime.ToString("dd MMM yyyy\nHH:mm:ss");
			}
			catch (NotSupportedException)
			{
                // Meters without a reset time but with an energy snapshot show the snapshot time
                // instead, under a "Snapshot" caption.
                if (objDevice.EnergySnapshotAvailable) { DisplayEnergySnapshotTime(); }
                else { this.lblResetTime.Text = "n/a"; }
            }
			catch 
			{ 
				this.lblResetTime.Text = "<err>"; 
			}

			try
			{
				// Read and shown separately from the timestamp, so one failing does not blank the
				// other.
				int iResetCount = objDevice.EnergyResetCount;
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

		private void DisplayEnergySnapshotTime()
		{
            this.lblTimeLabel.Text = "Snap-\nshot";

			try
			{
				// The device TimeStamp is shown as the snapshot time, using the same two-line
				// format as the reset time.
				DateTime dateTime = objDevice.TimeStamp;
				this.lblResetTime.Text = dateTime.ToString("dd MMM yyyy\nHH:mm:ss");
			}
			catch (NotSupportedException)
			{
				this.lblResetTime.Text = "n/a";
			}
			catch (Exception Ex)
			{
                // The message goes only to the debug output; the user sees "<err>".
                System.Diagnostics.Debug.WriteLine(Ex.Message);
				this.lblResetTime.Text = "<err>";
			}
		}

		/// <summary>
		/// Toggles the filter box and flips the button's arrow text to match.
		/// </summary>
		private void btnTableView_Click(object sender, System.EventArgs e)
		{
			this.grpTableView.Visible = ! this.grpTableView.Visible;
			if (this.grpTableView.Visible)
			{
				// Places the box left of the button with a 6-pixel gap. Example: with the button
				// at Left 601 and the box 200 wide, Left becomes 395.
				this.grpTableView.Left = this.btnTableView.Left - this.grpTableView.Width - 6;
				// Lines the box's bottom up with pnlPower's bottom, but never above the control's
				// top. Example: a bottom of 201 and height 170 give Top 31; a bottom of 150 gives
				// 0 instead of -20.
				this.grpTableView.Top = Math.Max(this.pnlPower.Bottom - this.grpTableView.Height, 0);
				// The box overlaps the power grid, so it is brought to the front to stay visible.
				this.grpTableView.BringToFront();
				this.btnTableView.Text = ">> Filter";
			}
			else
            {
                this.btnTableView.Text = "<< Filter";
            }
		}

		/// <summary>
		/// Clears the meter's maximum current and power. A failure shows the error and returns
		/// before the follow-up read.
		/// </summary>
		private void btnResetMax_Click(object sender, System.EventArgs e)
        {
            try 
            { 
                objDevice.ResetMaximums();
				objMainForm.DisplayMessage("Circuit Max Current & Power have been reset.");
            }
            catch (Exception ex) { objMainForm.DisplayErrorMsg(ex.Message); return; }
            OnReadAfterReset(null);
		}

		/// <summary>
		/// Clears the energy accumulators, then re-reads through OnReadAfterReset. A failure shows
		/// the error and skips the re-read.
		/// </summary>
		private void btnResetEnergy_Click(object sender, System.EventArgs e)
        {
            try 
            { 
				objDevice.ResetEnergy();
				objMainForm.DisplayMessage("Circuit Energy Accumulator(s) have been reset.");
            }
            catch (Exception ex) { objMainForm.DisplayErrorMsg(ex.Message); return; }
            OnReadAfterReset(null);
		}

		/// <summary>
		/// Makes the reactive column visible again, in case DisplayEnergyTable hid it after an
		/// "n/a" Net reading, then relabels and retags rows 1 to 4.
		/// </summary>
		private void chkReactiveQuads_CheckedChanged(object sender, System.EventArgs e)
		{
            if (!this.bSuppressEvent)
            {
                this.gridEnergyTable.Columns["colEnergyReactive"].Visible = true;
                this.UpdateEnergyTable(this.chkReactiveQuads.Checked);
            }
		}

		/// <summary>
		/// Shared by all filter checkboxes. Each checkbox Tag holds the Name of the power grid
		/// column it controls, as set in the designer, so a new checkbox needs a Tag that matches a
		/// column name exactly.
		/// </summary>
		private void chkMeterParameter_CheckedChanged( object sender, System.EventArgs e)
		{
			if ( ! this.bSuppressEvent )
			{
				string sTag = (string)((CheckBox)sender).Tag;
                bool bCheck = ((CheckBox)sender).Checked;
                // Only visibility changes. The next poll reads the newly shown column, and a
                // hidden column keeps its last values until shown again.
                this.gridPowerTable.Columns[sTag].Visible = bCheck;
			}
		}

        #endregion
	}
}
