/*
 * Shows an instrument's channels in a grid built around a central phase column, with
 * circuit-label, channel-number, reference, value and total columns mirrored on the left and
 * right. Initialize must run first. It lays out the rows, which can include a frozen AUX block at
 * the top and a half-height separator row after the branch rows. It also tags each channel-number
 * cell with its circuit data and records in mapCircuits where each circuit's first channel landed.
 * SetValue, SetRefValue and both SetAlarm overloads find their target through FindCell, which
 * decodes that map. Grid events become CircuitSelected, ValueChanged and SelectionChanged, and
 * CellPainting draws boxes around circuits that span several channels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using Instrument;

namespace NetConfig
{
    public partial class ctlCircuitPanel : UserControl
    {
        /// <summary>
        /// These are offsets from the center phase column, not grid indexes. iCenterColumn minus an
        /// offset is that role on the left and plus is the right, so Math.Abs(column -
        /// iCenterColumn) classifies any cell.
        /// </summary>
        private const int iColumnPhase = 0;
        private const int iColumnCircuit = 1;
        private const int iColumnChannel = 2;
        private const int iColumnReference = 3;
        private const int iColumnValue = 4;
        private const int iColumnTotal = 5;

        // event definitions
        public delegate void CircuitSelectedHandler(object sender, TreeNode nodeCircuit, int iIndex);
        /// <summary>
        /// Raised on a double-click in a circuit-label or channel cell whose row holds channel
        /// data, passing the circuit's tree node and the channel's position within the circuit.
        /// </summary>
        public event CircuitSelectedHandler CircuitSelected;
        public delegate void ValueChangedHandler(object sender, TreeNode nodeCircuit, int iIndex, decimal dValue);
        /// <summary>
        /// Raised after a value or total cell is edited; the index is -1 for a total cell, and the
        /// decimal is the parsed entry, 0 when parsing fails.
        /// </summary>
        public event ValueChangedHandler ValueChanged;
        public delegate void SelectionChangedHandler(object sender, TreeNode nodeCircuit, int iIndex, decimal dValue);
        /// <summary>
        /// The node is null and the value decimal.MinValue unless the selection is a value cell, or
        /// the total cell on a circuit's first row, whose row carries channel data.
        /// </summary>
        public event SelectionChangedHandler SelectionChanged;

        // private fields
        private struct xChannel {
            /// <summary>
            /// Stored in the Tag of each channel-number cell (iCenterColumn ± 2). Index is the
            /// channel's position in its circuit; First and Last tell the painter where to draw the
            /// bold lines that box a multi-channel circuit.
            /// </summary>
            public TreeNode nodeCircuit;
            public int CircuitID;
            public int Index;
            public bool First;
            public bool Last;
        }
        /// <summary>
        /// Grid index of the phase column, 5 with the designer's column order.
        /// </summary>
        private int iCenterColumn;
        /// <summary>
        /// Index 0 is the active-alarm style of the array SetAlarm overload; indexes 1 to 5 serve
        /// levels -2 to 2, and index 3 also marks "no active alarm".
        /// </summary>
        private System.Windows.Forms.DataGridViewCellStyle[] objAlarmStyle;
        private System.Windows.Forms.DataGridViewCellStyle objReferenceStyle;
        /// <summary>
        /// Cell whose edit just committed; the next SelectionChanged reselects it and then clears
        /// it.
        /// </summary>
        private System.Windows.Forms.DataGridViewCell objEditCell;
        /// <summary>
        /// iRowBranchStart is 0 without AUX channels and iAuxCount + 1 with them, skipping the AUX
        /// rows and their separator row.
        /// </summary>
        private int iAuxCount = 0, iRowCount = 0, iRowBranchStart = 0;
        /// <summary>
        /// First AUX channel number, taken from the first AUX circuit; 0 means no AUX rows,
        /// otherwise every channel at or above it goes to the AUX rows.
        /// </summary>
        private int iAuxChannel = 0;
        /// <summary>
        /// True when any circuit spans more than one channel; this shows the total columns and
        /// enables the custom border painting.
        /// </summary>
        private bool bMixedCircuits;
        private bool bReadOnly = false;
        /// <summary>
        /// True when any circuit ID is below 100; this shows the circuit-label columns.
        /// </summary>
        private bool bLabeledCkts;
        private int iLayout;         // -1 = left, 0 = both sides, 1 = right
        private BranchConfig eConfig = BranchConfig.unknown;
        private int iPhaseCount = 3;
        /// <summary>
        /// Set while the grid is rebuilt or the selection restored, so
        /// gridCircuitList_SelectionChanged ignores the events these steps cause.
        /// </summary>
        private bool bSuppressEvent;
        /// <summary>
        /// Maps circuit ID to (NodeCount * 100 + row of first channel) * side, with side -1 for
        /// left and +1 for right. A three-channel circuit starting on row 7 at left stores -307;
        /// FindCell gets row 7 from Abs % 100 and the side from the sign, so rows must stay below
        /// 100.
        /// </summary>
        private Dictionary<int, int> mapCircuits = new Dictionary<int, int>();

        public ctlCircuitPanel()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the reference style is copied from a
            // designer column.
            InitializeCellStyles();
        }

        /// <summary>
        /// Rebuilds rows, channel tags and mapCircuits from scratch and must precede the other
        /// public methods. Each child of nodeDevice must carry a clsCircuit in its Tag, since it is
        /// cast without a check.
        /// </summary>
        public void Initialize(int iPhaseCount, BranchConfig eConfig, int iBranchCount, int iPanelNumber,
             TreeNode nodeDevice, bool bReadOnly)
        {
            this.iPhaseCount = iPhaseCount;
            this.eConfig = eConfig;
            iAuxCount = 4;
            iAuxChannel = 0;
            this.bReadOnly = bReadOnly;
            // Keeps the SelectionChanged handler quiet while rows are cleared, added and inserted.
            bSuppressEvent = true;
            mapCircuits.Clear();

            // decide display layout
            if (eConfig == BranchConfig.unpaired || eConfig == BranchConfig.consecutive) {
                // odd channels on left, even channels on right
                iLayout = 0;
            } else {
                // Paired, rotary and unknown configurations use one side only: panel 2 goes on the
                // right, any other panel number on the left.
                iLayout = (iPanelNumber == 2) ? 1 : -1;
            }
            // Both sides hold two channels per row, so 42 branches give 21 rows; a single side
            // gives 42 rows.
            iRowCount = iBranchCount / ((iLayout == 0 ) ? 2 : 1);

            iCenterColumn = gridCircuitList.Columns["colChannelPhase"].Index;

            // add rows for main branches and for AUX
            gridCircuitList.Rows.Clear();
            gridCircuitList.Rows.Add(iRowCount);
            gridCircuitList.Rows.Add();        // add row for AUX
            // This trailing half-height row, shaded like the phase column, closes the branch
            // table; the painter treats it as a non-table row.
            gridCircuitList.Rows[iRowCount].Height = gridCircuitList.Rows[0].Height / 2;
            gridCircuitList.Rows[iRowCount].DefaultCellStyle.BackColor = 
                    gridCircuitList.Columns[iCenterColumn].DefaultCellStyle.BackColor;
            bMixedCircuits = false;
            bLabeledCkts = false;
            iRowBranchStart = 0;

            // find row offset for branch channels - depends on number of AUX channels in use
            foreach (TreeNode node in nodeDevice.Nodes) {
                clsCircuit cct = (clsCircuit)node.Tag;
                if (cct.ID < 100)
                    bLabeledCkts = true;
                if (cct.NodeCount > 1)
                    bMixedCircuits = true;
                // Only the first AUX circuit inserts rows, because iAuxChannel is nonzero
                // afterwards.
                if (cct.IsAux && iAuxChannel == 0) {
                    // add rows for AUX channels and make them non-scrollable
                    gridCircuitList.Rows.Insert(0, iAuxCount + 1);
                    gridCircuitList.Rows[iAuxCount].Height = gridCircuitList.Rows[0].Height / 2;
                    gridCircuitList.Rows[iAuxCount].DefaultCellStyle.BackColor =
                            gridCircuitList.Columns[iCenterColumn].DefaultCellStyle.BackColor;
                    // Freezing the separator also freezes every row above it, so the AUX rows stay
                    // in view while branch rows scroll.
                    gridCircuitList.Rows[iAuxCount].Frozen = true;
                    iAuxChannel = cct.AuxNode;
                    iRowBranchStart = iAuxCount + 1;
                }
            }

            // fill grid
            foreach (TreeNode node in nodeDevice.Nodes) {
                clsCircuit cct = (clsCircuit)node.Tag;
                for (int i = 0; i < cct.NodeCount; i++) {
                    xChannel xch = new xChannel();
                    xch.nodeCircuit = node;
                    xch.CircuitID = cct.ID;
                    xch.Index = i;
                    xch.First = (i == 0);
                    xch.Last = (i == cct.NodeCount - 1);
                    // X is the side (-1 or 1, 0 if unplaceable) and Y the grid row.
                    Point ptBranch = FindTablePosition(cct.Node(i));
                    // A channel that falls off the grid or gets side 0 ends placement of this
                    // circuit's remaining channels; the map entry exists only if the first channel
                    // was placed.
                    if (ptBranch.Y >= gridCircuitList.Rows.Count || ptBranch.X == 0)
                        break;
                    gridCircuitList[iCenterColumn + ptBranch.X * 2, ptBranch.Y].Tag = xch;
                    if (i == 0) {
                        // first node of circuit
                        if (bLabeledCkts) 
                            gridCircuitList[iCenterColumn + ptBranch.X, ptBranch.Y].Value = cct.ID.ToString("00");
                        // Only the first channel's row is stored; FindCell reaches channel n by
                        // adding n to it, so a circuit's channels are expected on consecutive
                        // rows.
                        mapCircuits[cct.ID] = (cct.NodeCount * 100 + ptBranch.Y) * ptBranch.X;
                    }
                }
            }

            // set grid controls
            for (int i = -1; i <= 1; i += 2) {
                bool bLayout = (iLayout == i || iLayout == 0);
                gridCircuitList.Columns[iCenterColumn + i].Visible = bLayout && bLabeledCkts;
                gridCircuitList.Columns[iCenterColumn + 2 * i].Visible =
                        gridCircuitList.Columns[iCenterColumn + 3 * i].Visible =
                        gridCircuitList.Columns[iCenterColumn + 4 * i].Visible = bLayout;
                gridCircuitList.Columns[iCenterColumn + 5 * i].Visible = bLayout && bMixedCircuits;
            }
            // Multi-channel circuits get their borders from CellPainting, so the grid's own
            // borders are turned off for them.
            gridCircuitList.CellBorderStyle = (bMixedCircuits
                    ? DataGridViewCellBorderStyle.None : DataGridViewCellBorderStyle.Raised);

            // add channel numbers and phase designations
            if (iAuxChannel > 0) {
                for (int i = 0; i < iAuxCount; i++) {
                    DataGridViewRow row = gridCircuitList.Rows[i];
                    row.Cells[iCenterColumn].Tag = (PHASE)i;
                    if (Properties.Config.Default.PhaseABC)
                        row.Cells[iCenterColumn].Value = ((PHASE)i).ToString();
                    else
                        row.Cells[iCenterColumn].Value = (i == 3 ? "N" : "Ø" + ((i % iPhaseCount) + 1).ToString("0"));
                    row.Cells[iCenterColumn].Style.BackColor = Color.LightBlue;
                    row.Cells[iCenterColumn + 2 * (iLayout <= 0 ? -1 : 1)].Value = "I" + (i + 1).ToString("0");
                }
            }
            for (int i = 0; i < iRowCount; i++) {
                DataGridViewRow row = gridCircuitList.Rows[iRowBranchStart + i];
                // Phases cycle down the rows: with three phases, rows 0, 1, 2, 3 get phases 0, 1,
                // 2, 0.
                row.Cells[iCenterColumn].Tag = (PHASE)(i % iPhaseCount);
                if (Properties.Config.Default.PhaseABC)
                    row.Cells[iCenterColumn].Value = ((PHASE)(i % iPhaseCount)).ToString();
                else
                    row.Cells[iCenterColumn].Value = "Ø" + ((i % iPhaseCount) + 1).ToString("0");

                for (int j = 0; j < (iLayout == 0 ? 2 : 1); j++) {
                    int iChannel;
                    // Rotary puts odd channels in the first half of the rows and even ones in the
                    // second. With 42 rows, row 0 shows 01, row 20 shows 41, row 21 shows 02 and
                    // row 41 shows 42, matching FindTablePosition.
                    if (eConfig == BranchConfig.rotary) {
                        if (i < (iRowCount / 2))
                            iChannel = i * 2 + 1;
                        else
                            iChannel = (i - iRowCount / 2) * 2 + 2;
                    } else {
                        // Both sides number rows in pairs (row 0 shows 1 and 2, row 1 shows 3 and
                        // 4); one side numbers one channel per row.
                        iChannel = i * (iLayout == 0 ? 2 : 1) + j + 1;
                    }
                    // The first number goes left unless the layout is right-only; the second,
                    // present only with both sides, goes right.
                    DataGridViewCell cell = row.Cells[iCenterColumn + 2 * ((j == 0 && iLayout <= 0) ? -1 : 1)];
                    cell.Value = iChannel.ToString("00");
                }
            }

            // Mono lets no cell of a read-only column be edited, so the value and total columns
            // are locked cell by cell instead; SetValue unlocks the mapped cells.
            for (int i = iColumnValue; i <= iColumnTotal; i++) {
                // Covers the value (±4) and total (±5) columns on both sides.
                foreach (int iColumn in new int[] { iCenterColumn - i, iCenterColumn + i }) {
                    gridCircuitList.Columns[iColumn].ReadOnly = false;
                    foreach (DataGridViewRow row in gridCircuitList.Rows)
                        row.Cells[iColumn].ReadOnly = true;
                }
            }

            // Events are re-enabled before ClearSelection, and objEditCell is reset so no earlier
            // edit gets reselected.
            bSuppressEvent = false;
            gridCircuitList.ClearSelection();
            objEditCell = null;
        }

        /// <summary>
        /// Reflects the total-column visibility last set by Initialize or SetDisplay.
        /// </summary>
        public bool IncludesTotals
        {
            get { return (gridCircuitList.Columns[iCenterColumn - 5].Visible 
                        || gridCircuitList.Columns[iCenterColumn + 5].Visible); }
        }

        /// <summary>
        /// Clears value and Tag of every reference, value and total cell, and resets reference
        /// cells to their column colors to drop alarm or reference styling. Labels, channel
        /// numbers, phases and channel tags stay, so the layout survives. ReadOnly flags and fore
        /// colors set by SetValue are left as they are.
        /// </summary>
        public void ClearDisplay()
        {
            foreach (DataGridViewRow row in gridCircuitList.Rows) {
                for (int i = 0; i < gridCircuitList.Columns.Count; i++) {
                    // The reference case falls through to the clearing below; the default case's
                    // continue skips every other column.
                    switch (Math.Abs(i - iCenterColumn)) {
                    case iColumnReference:
                        row.Cells[i].Style.BackColor = gridCircuitList.Columns[i].DefaultCellStyle.BackColor;
                        row.Cells[i].Style.ForeColor = gridCircuitList.Columns[i].DefaultCellStyle.ForeColor;
                        break;
                    case iColumnValue:
                    case iColumnTotal:
                        break;
                    default:
                        continue;
                    }

                    row.Cells[i].Value = null;
                    row.Cells[i].Tag = null;
                }
            }
            objEditCell = null;
        }

        /// <summary>
        /// Relies on iLayout and bMixedCircuits from Initialize. A null strTotalLabel hides the
        /// total columns, and a null strRefLabel hides the reference columns.
        /// </summary>
        public void SetDisplay(string strPhaseLabel, string strTotalLabel, string strFormat,
                string strRefLabel = null, string strRefFormat = null)
        {
            // set display format for main and non-grand-total columns
            DataGridViewCellStyle valueStyle = new DataGridViewCellStyle(
                    gridCircuitList.Columns[iCenterColumn - 4].DefaultCellStyle);
            // The copy starts from the left value column's current default style, which an earlier
            // call may already have replaced with its own valueStyle.
            valueStyle.Format = strFormat;

            // i4 and i3 are the left and right reference columns.
            int i4 = iCenterColumn - iColumnReference;
            int i3 = iCenterColumn + iColumnReference;

            if (strRefLabel == null) {
                gridCircuitList.Columns[i4].Visible =
                gridCircuitList.Columns[i3].Visible = false;
            } else {
                // A label containing "alarm" in any letter case sizes the reference columns to
                // their content; any other label lets them fill.
                bool bRefAlarm = strRefLabel.ToLower().Contains("alarm");
                if (strRefFormat != null) {
                    // Only later SetRefValue calls see the new format, because they copy
                    // objReferenceStyle; styled cells keep their copy.
                    objReferenceStyle.Format = strRefFormat;
                }
                gridCircuitList.Columns[i4].Visible = (iLayout <= 0);
                gridCircuitList.Columns[i3].Visible = (iLayout >= 0);
                gridCircuitList.Columns[i4].HeaderText =
                gridCircuitList.Columns[i3].HeaderText = strRefLabel;
                gridCircuitList.Columns[i4].AutoSizeMode =
                gridCircuitList.Columns[i3].AutoSizeMode = (bRefAlarm
                        ? DataGridViewAutoSizeColumnMode.AllCells
                        : DataGridViewAutoSizeColumnMode.Fill);
            }

            for (int i = -1; i <= 1; i += 2) {
                bool bLayout = (iLayout == i || iLayout == 0);
                gridCircuitList.Columns[iCenterColumn + 5 * i].Visible = (bLayout && bMixedCircuits 
                        && strTotalLabel != null);
                gridCircuitList.Columns[iCenterColumn + 4 * i].HeaderText = strPhaseLabel;
                gridCircuitList.Columns[iCenterColumn + 5 * i].HeaderText = strTotalLabel;
                // One style instance is shared by the value and total columns on both sides.
                gridCircuitList.Columns[iCenterColumn + 4 * i].DefaultCellStyle =
                gridCircuitList.Columns[iCenterColumn + 5 * i].DefaultCellStyle = valueStyle;
            }

            objEditCell = null;
        }

        public void SetValue(int iCircuitID, int iIndex, object obj)
        {
            DataGridViewCell cell;

            // A negative index selects the total cell on the circuit's first row, because FindCell
            // clamps the index to 0. An unknown circuit or off-grid position leaves everything
            // unchanged.
            if ((cell = FindCell(iCircuitID, iIndex, (iIndex < 0 ? iColumnTotal : iColumnValue))) == null)
                return;

            // Only a boxed decimal is taken as a value; anything else shows "<err>" and must be a
            // string, because it is cast to one for the tooltip.
            if (obj.GetType() == typeof(decimal)) {
                decimal value = (decimal)obj;
                cell.Tag = value;
                // decimal.MinValue marks "no value": the cell shows "n/a" and stays locked, and
                // Tag keeps MinValue so SelectionChanged reports it.
                if (value == decimal.MinValue) {
                    cell.Value = "n/a";
                    cell.ReadOnly = true;
                } else {
                    // Negative values turn red and others black; the color is only reassigned when
                    // it differs.
                    if (value < 0 && cell.Style.ForeColor != Color.Red) {
                        cell.Style.ForeColor = Color.Red;
                    } else if (value >= 0 && cell.Style.ForeColor != Color.Black) {
                        cell.Style.ForeColor = Color.Black;
                    }
                    cell.Value = value;
                    // Unlocks the cell only when the panel is editable, undoing the per-cell lock
                    // from Initialize.
                    if (!bReadOnly)
                        cell.ReadOnly = false;
                }
                cell.ToolTipText = null;
            } else {
                cell.Value = "<err>";
                cell.ToolTipText = (string)obj;
            }
        }

        public void SetRefValue(int iCircuitID, int iIndex, decimal dValue)
        {
            // Totals have no reference cell, so negative indexes are ignored.
            if (iIndex < 0) return;
            DataGridViewCell cell;
            if ((cell = FindCell(iCircuitID, iIndex, iColumnReference)) == null)
                return;

            cell.Tag = dValue;
            // A fresh copy of objReferenceStyle replaces any alarm style the cell had.
            cell.Style = new DataGridViewCellStyle(objReferenceStyle);
            if (dValue == decimal.MinValue) {
                cell.Value = "n/a";
            } else if (dValue == (decimal)-1) {
                cell.Value = "NaN";
            } else {
                cell.Value = dValue;
            }
        }

        /// <summary>
        /// Levels -2 to 2 show LL, L, blank, H or HH with styles 1 to 5; any other level leaves the
        /// cell as it was. Tag is not touched.
        /// </summary>
        public void SetAlarm(int iCircuitID, int iIndex, int iLevel) 
        {
            DataGridViewCell cell;

            if ((cell = FindCell(iCircuitID, iIndex, iColumnReference)) == null)
                return;

            switch (iLevel) {
            case -2:
                cell.Value = "LL";
                cell.Style = new DataGridViewCellStyle(objAlarmStyle[1]);
                break;
            case -1:
                cell.Value = "L";
                cell.Style = new DataGridViewCellStyle(objAlarmStyle[2]);
                break;
            case 0:
                cell.Value = "";
                cell.Style = new DataGridViewCellStyle(objAlarmStyle[3]);
                break;
            case 1:
                cell.Value = "H";
                cell.Style = new DataGridViewCellStyle(objAlarmStyle[4]);
                break;
            case 2:
                cell.Value = "HH";
                cell.Style = new DataGridViewCellStyle(objAlarmStyle[5]);
                break;
            }
        }

        /// <summary>
        /// Entries are ordered LL, L, H, HH: positive shows the name, negative shows dashes of
        /// matching width, zero is omitted. The pattern holds two-character slots at 4*i and 4*i+2,
        /// and TrimEnd drops the padding, so there can be at most four entries.
        /// </summary>
        public void SetAlarm(int iCircuitID, int iIndex, int[] iAlarmStates)
        {
            DataGridViewCell cell;
            string alarms = "";
            bool bAlarm = false;

            if ((cell = FindCell(iCircuitID, iIndex, iColumnReference)) == null)
                return;

            for (int i = 0; i < iAlarmStates.Length; i++) {
                if (iAlarmStates[i] != 0) {
                    if (alarms != "")
                        alarms += " ";
                    if (iAlarmStates[i] > 0) {
                        alarms += "LL--L - H - HH--".Substring(i * 4, 2).TrimEnd();
                        bAlarm = true;
                    } else {
                        alarms += "LL--L - H - HH--".Substring(i * 4 + 2, 2).TrimEnd();
                    }
                }
            }
            // Example: {0, -1, 1, 0} gives "- H" and, with an active alarm, yellow style 0; with
            // no positive entry the cell gets green style 3.
            cell.Style = new DataGridViewCellStyle(objAlarmStyle[bAlarm ? 0 : 3]);
            cell.Value = alarms;
        }

        /// <summary>
        /// Hides Control.Invalidate() so callers holding a ctlCircuitPanel also repaint the grid; a
        /// call through a Control reference reaches only the base method.
        /// </summary>
        public new void Invalidate()
        {
            base.Invalidate();
            gridCircuitList.Invalidate();
        }

        // returns grid cell containing display of given circuit and phase
        private DataGridViewCell FindCell(int iCircuitID, int iIndex, int iColumn)
        {
            int x, y;
            DataGridViewCell cell = null;

            try {
                // An unknown circuit ID throws KeyNotFoundException and an off-grid x or y throws
                // from the indexer; the empty catch turns both into a null result.
                int id = mapCircuits[iCircuitID];
                // Example: a map value of -307, index 2 and column offset 4 give row 9 and column
                // 5 - 4 = 1, the left value column; index -1 clamps to row 7.
                y = Math.Abs(id) % 100 + Math.Max(0, iIndex);       // row with given circuit ID
                x = iCenterColumn + Math.Sign(id) * iColumn;        // spreadsheet column to left or right of center

                cell = gridCircuitList[x, y];
            } catch {
            }

            return cell;
        }

        private void InitializeCellStyles()
        {
            // The monospaced font keeps alarm letters and dash placeholders aligned.
            objAlarmStyle = new DataGridViewCellStyle[6];
            for (int i = 0; i < 6; i++) {
                objAlarmStyle[i] = new DataGridViewCellStyle();
                objAlarmStyle[i].Font = new Font("Lucida Console", 9.75f);
            }
            objAlarmStyle[0].BackColor = Color.LightYellow;
            objAlarmStyle[0].ForeColor = Color.Black;
            objAlarmStyle[1].BackColor = Color.Blue;
            objAlarmStyle[1].ForeColor = Color.White;
            objAlarmStyle[2].BackColor = Color.LightBlue;
            objAlarmStyle[2].ForeColor = Color.Black;
            objAlarmStyle[3].BackColor = Color.LightGreen;
            objAlarmStyle[3].ForeColor = Color.Black;
            objAlarmStyle[4].BackColor = Color.Pink;
            objAlarmStyle[4].ForeColor = Color.Black;
            objAlarmStyle[5].BackColor = Color.Red;
            objAlarmStyle[5].ForeColor = Color.White;

            // Starts as a copy of the value style so references center like values, in the
            // HotTrack color; SetDisplay may later change its format.
            objReferenceStyle = new DataGridViewCellStyle(gridCircuitList.Columns["colChannelLeftValue"].DefaultCellStyle);
            objReferenceStyle.ForeColor = SystemColors.HotTrack;
        }

        // returns table location (row,column) for a given channel number
        private Point FindTablePosition(int iChannel)
        {
            int iRow, iCol;

            // AUX channels are counted from iAuxChannel and fill rows from 0 without the branch
            // offset, since the AUX block sits at the top. If the first AUX channel is 43, channel
            // 45 lands on row 2.
            if (iAuxChannel > 0 && iChannel >= iAuxChannel) {
                // AUX channel
                iRow = iChannel - iAuxChannel;
                iCol = (iLayout <= 0 ? -1 : 1);
            } else {
                switch (eConfig) {
                case BranchConfig.unpaired:
                case BranchConfig.consecutive:
                    // Channel 7 gives row 3 and side (6 % 2) * 2 - 1 = -1, so left; channel 8
                    // gives row 3, right.
                    iRow = (iChannel - 1) / 2;
                    iCol = ((iChannel - 1) % 2) * 2 - 1;        // either -1 or 1
                    break;
                case BranchConfig.unknown:
                case BranchConfig.paired:
                    // Unknown is treated like paired: one channel per row on the single visible
                    // side.
                    iRow = iChannel - 1;
                    iCol = (iLayout <= 0 ? -1 : 1);
                    break;
                case BranchConfig.rotary:
                    // Odd channel c goes to row c / 2 (1 to 0, 3 to 1); even ones go to the second
                    // half, so with 42 rows, 2 goes to 21 and 4 to 22.
                    if ((iChannel % 2) > 0)
                        iRow = iChannel / 2;
                    else
                        iRow = iRowCount / 2 + iChannel / 2 - 1;
                    iCol = (iLayout <= 0 ? -1 : 1);
                    break;
                default:
                    // Any other configuration gets side 0, which Initialize treats as unplaceable.
                    iRow = iCol = 0;
                    break;
                }

                // Shifts branch channels below the AUX block when one exists.
                iRow += iRowBranchStart;
            }

            return new Point(iCol, iRow);
        }

        /// <summary>
        /// Each cell draws only its top and left edges, so its neighbors close the box. Bold top
        /// lines fall where a circuit starts or the one above ends; other lines are dark or light.
        /// </summary>
        private void gridCicuitList_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // channel border is drawn in adjacent column; remaining borders figured out here
            if (!bMixedCircuits || eConfig == BranchConfig.unknown)
                return;

            DataGridViewCell cell = null, cellUpper;
            DataGridViewCell cellCkt = null;
            xChannel ch = new xChannel(), chUpper = new xChannel();
            object obj = null;
            // i is the column's offset from the center and iSide is -1, 0 or +1.
            int i = Math.Abs(e.ColumnIndex - iCenterColumn);
            int iSide = Math.Sign(e.ColumnIndex - iCenterColumn);

            if (e.RowIndex >= 0) {
                cell = gridCircuitList[e.ColumnIndex, e.RowIndex];
                if (iSide != 0) {
                    // With no channel tag on a row, ch and chUpper keep defaults (CircuitID 0,
                    // First and Last false), so no circuit lines are drawn there.
                    cellCkt = gridCircuitList[iCenterColumn + iSide * 2, e.RowIndex];
                    if ((obj = cellCkt.Tag) != null)
                        ch = (xChannel)obj;
                    if (e.RowIndex > 0) {
                        cellUpper = gridCircuitList[iCenterColumn + iSide * 2, e.RowIndex - 1];
                        if ((obj = cellUpper.Tag) != null)
                            chUpper = (xChannel)obj;
                    }
                }
            }

            Pen penBold = new Pen(Color.Black, 3);
            Pen penLight = new Pen(Color.Silver);
            Pen penDark = new Pen(Color.Black);

            Rectangle rectCell = e.CellBounds;
            Rectangle rect = new Rectangle(rectCell.Location, e.CellBounds.Size);

            Point ptTopLeft = new Point(rect.Left, rect.Top);
            Point ptTopRight = new Point(rect.Right, rect.Top);
            Point ptBottomLeft = new Point(rect.Left, rect.Bottom);

            // True for the first branch row, or, with frozen AUX rows, the first branch row
            // visible under them after scrolling.
            bool bTopEdge = (e.RowIndex == iRowBranchStart || (e.RowIndex > iRowBranchStart && iRowBranchStart > 0 && 
                    !gridCircuitList.Rows[e.RowIndex - 1].Displayed));

            // Header cells fall through to default painting.
            if (e.RowIndex < 0)
                return;

            // The AUX separator and the trailing separator get background without selection
            // highlight and no content; the top line is bold when the row above ends a circuit on
            // that side.
            if ((e.RowIndex == iRowBranchStart - 1 && iRowBranchStart > 0) || e.RowIndex == iRowBranchStart + iRowCount) {
                // row of grid, but not table row
                e.PaintBackground(rect, false);
                if (chUpper.Last && iSide != 0)
                    e.Graphics.DrawLine(penBold, ptTopLeft, ptTopRight);
                else
                    e.Graphics.DrawLine(penDark, ptTopLeft, ptTopRight);
                e.Handled = true;
                return;
            }
            e.PaintBackground(rect, cell.Selected);
            e.PaintContent(rect);

            // With both sides or left only, AUX channels sit on the left, so the right-side AUX
            // cells just get plain background.
            if (e.RowIndex < iRowBranchStart - 1 && iLayout <= 0 && iSide == 1) {
                // special case for AUX rows
                e.PaintBackground(rect, false);     // erase those pesky divider lines between rows
                e.Handled = true;
                return;
            }

            switch (i) {
            case iColumnPhase:      // phase letter
                e.Graphics.DrawLine(bTopEdge ? penDark : penLight, ptTopLeft, ptTopRight);
                break;
            case iColumnCircuit:      // metering circuit ID
                if (ch.CircuitID > 0 && iSide < 0)
                    e.Graphics.DrawLine(penDark, ptTopLeft, ptBottomLeft);
                if (ch.First || chUpper.Last)
                    e.Graphics.DrawLine(penBold, ptTopLeft, ptTopRight);
                else if (bTopEdge)
                    e.Graphics.DrawLine(penDark, ptTopLeft, ptTopRight);
                break;
            case iColumnChannel:      // Channel number
                {
                    if (ch.CircuitID > 0)
                        e.Graphics.DrawLine(penDark, ptTopLeft, ptBottomLeft);
                    if (ch.First || chUpper.Last)
                        e.Graphics.DrawLine(penBold, ptTopLeft, ptTopRight);
                    else
                        e.Graphics.DrawLine(penDark, ptTopLeft, ptTopRight);
                }
                break;
            case iColumnReference:      // reference
            case iColumnValue:      // value cell
                if (ch.CircuitID > 0)
                    e.Graphics.DrawLine((iSide < 0 ? penLight : penDark), ptTopLeft, ptBottomLeft);
                if (ch.First || chUpper.Last)
                    e.Graphics.DrawLine(penBold, ptTopLeft, ptTopRight);
                else if (bTopEdge)
                    e.Graphics.DrawLine(penDark, ptTopLeft, ptTopRight);
                else if (ch.CircuitID > 0 || chUpper.CircuitID > 0)
                    e.Graphics.DrawLine(penLight, ptTopLeft, ptTopRight);
                break;
            case iColumnTotal:      // grand total column
                // Only the right total column gets a left edge, since it sits next to the right
                // value column.
                if (ch.CircuitID > 0 && iSide > 0)
                    e.Graphics.DrawLine(penLight, ptTopLeft, ptBottomLeft);
                if (ch.First || chUpper.Last)
                    e.Graphics.DrawLine(penBold, ptTopLeft, ptTopRight);
                else if (bTopEdge)
                    e.Graphics.DrawLine(penDark, ptTopLeft, ptTopRight);
                break;
            default:
                break;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Top edges depend on which rows are displayed, so every scroll repaints the whole grid.
        /// </summary>
        private void gridCircuitList_Scroll(object sender, ScrollEventArgs e)
        {
            gridCircuitList.Invalidate();
        }

        private void gridCircuitList_SelectionChanged(object sender, EventArgs e)
        {
            if (bSuppressEvent)
                return;

            // After an edit commits, the grid may move the selection. Reselecting objEditCell with
            // events suppressed puts it back on the edited cell, and MultiSelect being off
            // deselects the other cell.
            if (objEditCell != null) {
                bSuppressEvent = true;
                objEditCell.Selected = true;
                objEditCell = null;
                bSuppressEvent = false;
            } 

            // Custom-painted cells must redraw to show the new selection.
            gridCircuitList.Invalidate();

            // send event message with circuit, channel index (-1 = total), and value
            TreeNode nodeCircuit = null;
            int iIndex = 0;
            decimal dValue = decimal.MinValue;
            if (gridCircuitList.SelectedCells.Count > 0) {
                DataGridViewCell cell = gridCircuitList.SelectedCells[0];
                int index = Math.Abs(cell.ColumnIndex - iCenterColumn);
                if (index == iColumnValue || index == iColumnTotal) {
                    if (cell.RowIndex >= 0) {
                        // Channel data comes from the channel cell on the same side and row.
                        object obj = gridCircuitList[iCenterColumn + Math.Sign(cell.ColumnIndex - iCenterColumn) * 2, cell.RowIndex].Tag;
                        if (obj != null) {
                            xChannel ch = (xChannel)obj;
                            iIndex = (index == iColumnTotal ? -1 : ch.Index);
                            // A total cell yields node and value only on a circuit's first row,
                            // where SetValue writes totals; other total cells report index -1 with
                            // no node.
                            if (index == iColumnValue || ch.Index == 0) {
                                nodeCircuit = ch.nodeCircuit;
                                if (cell.Tag != null)
                                    dValue = (decimal)cell.Tag;
                            }
                        }
                    }
                }
            }
            if (SelectionChanged != null)
                SelectionChanged(this, nodeCircuit, iIndex, dValue);
        }

        /// <summary>
        /// Label and channel columns both resolve to the channel cell on the same side; other
        /// columns do nothing.
        /// </summary>
        private void gridCircuitList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            int i = Math.Abs(e.ColumnIndex - iCenterColumn);
            int iSide = Math.Sign(e.ColumnIndex - iCenterColumn);
            switch (i) {
            case iColumnCircuit:
            case iColumnChannel:
                if (e.RowIndex >= 0 && CircuitSelected != null) {
                    DataGridViewCell cell = gridCircuitList[iCenterColumn + 2 * iSide, e.RowIndex];
                    if (cell.Tag != null) {
                        xChannel ch = (xChannel)cell.Tag;
                        CircuitSelected(this, ch.nodeCircuit, ch.Index);
                    }
                }
                break;
            case iColumnPhase:
            case iColumnTotal:
                break;
            default:
                break;
            }
        }

        private void gridCircuitList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int i = Math.Abs(e.ColumnIndex - iCenterColumn);
            DataGridViewCell cell = gridCircuitList[e.ColumnIndex, e.RowIndex];
            // The unboxing cast requires the row's channel cell to hold an xChannel.
            xChannel ch = (xChannel)gridCircuitList[iCenterColumn + Math.Sign(e.ColumnIndex - iCenterColumn) * 2, e.RowIndex].Tag;
            decimal dValue = 0;
            // An empty entry becomes 0; text is parsed with decimal.TryParse and becomes 0 when
            // parsing fails, so "abc" gives 0; any other value must already be a decimal.
            if (cell.Value == null) {
                dValue = 0;
            } else if (cell.Value.GetType() == typeof(string)) {
                if (!decimal.TryParse((string)cell.Value, out dValue))
                    dValue = 0;
            } else {
                dValue = (decimal)cell.Value;
            }
            // Tag gets the decimal too, so SelectionChanged reads the edited value from it.
            cell.Tag = dValue;
            cell.Value = dValue;

            // The following SelectionChanged uses this to reselect the edited cell.
            objEditCell = cell;

            if (ValueChanged != null)
                ValueChanged(this, ch.nodeCircuit, (i == iColumnTotal ? -1 : ch.Index), dValue);
        }

    }
}
