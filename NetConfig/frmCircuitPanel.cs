/*
 * Lets the user group a meter's channels into circuits on a scrollable panel of channel labels,
 * and returns the result as a list of clsCircuit objects. The constructor takes the device, the
 * branch layout and a list box of existing circuits. Load then builds one clsBranch per shown
 * channel and one clsCktDisplay per meter slot, lays them out and loads the existing circuits.
 * Clicked channels go to a clsSelectionManager, which accepts only selections that can form a
 * legal circuit. A selection is committed through a meter button (logical circuits) or the Add
 * button (legacy); this marks its branches Committed and shows a circuit label beside them. OK
 * builds the list from the committed slots and the phase state, exposed through CircuitList and
 * CustomPhase.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Instrument;
using NetConfig.Properties;
using System.Collections.Generic;

namespace NetConfig
{
    public partial class frmCircuitPanel : Form
    {
        #region CONSTANTS
        /// <summary>
        /// Pixel left edges of channel labels. clsBranch.Column uses iPosChannelRight for column 1
        /// and this value for column 0 or any lower number.
        /// </summary>
        const int iPosChannelLeft = 38;
        const int iPosChannelRight = 110;
        const int iPosPhaseCenter = 84;
        /// <summary>
        /// Left edges of circuit labels, used by clsCktDisplay.Column: column 0 labels sit left of
        /// the channels and column 1 labels to their right; the connector labels reuse the same two
        /// positions.
        /// </summary>
        const int iPosCircuitLeft = 11;
        const int iPosCircuitRight = 107;
        /// <summary>
        /// Phase count for the default rotation: a non-custom branch in row r gets (PHASE)(r % 3),
        /// and each row label is built with this value as its system type.
        /// </summary>
        const int iSystemType = 3;          // ALWAYS 3-phase
        #endregion

        #region LOCAL VARIABLES
        /// <summary>
        /// Holds the branches picked but not yet committed. It is rebuilt whenever the circuit type
        /// changes or the panel is restored, because it captures the flex flag when constructed.
        /// </summary>
        clsSelectionManager objManager;
        /// <summary>
        /// Indexed by channel number, so element 0 stays null. Entries are also null for channels
        /// between the last branch and the aux start, and for aux channels when the device has no
        /// aux circuit.
        /// </summary>
        clsBranch[] lstChannels;
        /// <summary>
        /// Indexed by 1-based meter number; each slot pairs a meter button with the circuit label
        /// drawn in the circuit box, and a circuit is shown by the slot it was committed to.
        /// </summary>
        clsCktDisplay[] lstDisplayedCircuits;
        /// <summary>
        /// One entry per branch row label plus one per aux channel; the list is recreated, and the
        /// old labels disposed, on every layout.
        /// </summary>
        List<clsPhaseLabel> lstPhaseLabels;
        /// <summary>
        /// Result built by WriteCircuitList when OK is clicked; it stays null if the dialog is
        /// cancelled.
        /// </summary>
        List<clsCircuit> lstCircuitsOut;
        /// <summary>
        /// Source of existing circuits: its Items must be clsCircuit objects and its Tag a boxed
        /// int holding the initial custom-phase state.
        /// </summary>
        ListBox lstCircuitsIn;
        EnergyMeter objDevice;
        /// <summary>
        /// Selects the channel numbering, column count and connector placement used by
        /// LayoutCircuitBox, by btnCircuitFill_Click and by the legacy circuit IDs.
        /// </summary>
        BranchConfig eBranchConfig;
        /// <summary>
        /// Set while RestoreCircuitBox changes option and check boxes, so that their CheckedChanged
        /// handlers neither relay the box out nor rewrite phases in the middle of a restore.
        /// </summary>
        bool bSuppressEvent;
        /// <summary>
        /// Device attribute read once in the constructor. When true, no aux channel labels are
        /// built and UpdateAuxBranchColumns returns at once.
        /// </summary>
        bool bNoAuxCircuit;
        /// <summary>
        /// Designer width of the circuit box, kept so single-column layouts can narrow the box and
        /// dual-column layouts can restore it.
        /// </summary>
        int iCircuitBoxWidth;
        /// <summary>
        /// 0 means phase mapping is not offered and its group is disabled; a positive value means
        /// mapping is on, a negative one that it is offered but off. The check box handler writes 1
        /// or -1.
        /// </summary>
        int iCustomPhase;
        #endregion
        #region CIRCUIT BOX CLASSES
        #region BRANCH
        /// <summary>
        /// Wraps one channel label in the circuit box and tracks its phase, row and column,
        /// selection state and owning circuit. Every display change goes through its properties, so
        /// the label's text and colors stay in step with that state.
        /// </summary>
        private class clsBranch
        {
            #region LOCAL VARIABLES
            Label lblChannel;
            int iChannel;
            PHASE ePhase;
            /// <summary>
            /// Phase read from the device or kept from an earlier layout. ePhase is the live value
            /// and can differ from it after a preload or a right-click change.
            /// </summary>
            PHASE ePhaseOriginalCustom;
            BranchStatus eStatus;
            /// <summary>
            /// ID of the circuit or meter that owns the branch once it is committed: -1 while
            /// Available, 0 while Selected.
            /// </summary>
            int iParentID;
            /// <summary>
            /// Layout row, shared by both columns. Aux rows continue the numbering after the branch
            /// rows, so row gaps can be checked across the whole box.
            /// </summary>
            int iRowIndex;
            int iColIndex;
            bool bCustomPhase;
            Color colorDefaultFore;
            Color colorDefaultBack;
            #endregion

            /// <summary>
            /// Starts Available with no phase, and with row and column -1 until LayoutCircuitBox
            /// positions it. The label's default colors are captured so Available can restore them,
            /// and its Tag holds the channel number that the click handler reads back.
            /// </summary>
            public clsBranch(int iChannel, Label lblChannel)
            {
                this.iChannel = iChannel;
                this.lblChannel = lblChannel;
                this.iRowIndex = -1;
                this.iColIndex = -1;
                this.ePhase = PHASE.None;
                this.ePhaseOriginalCustom = PHASE.None;
                this.bCustomPhase = false;
                this.Status = BranchStatus.Available;
                lblChannel.Text = iChannel.ToString("00");
                lblChannel.Tag = iChannel;
                this.colorDefaultFore = lblChannel.ForeColor;
                this.colorDefaultBack = lblChannel.BackColor;
            }
            public BranchStatus Status
            {
                get { return this.eStatus; }
                // Setting a status recolors the label. Available and Selected also reset ParentID
                // to -1 and 0; Committed leaves ParentID for the caller to set afterwards.
                set
                {
                    this.eStatus = value;
                    switch (this.eStatus)
                    {
                        case BranchStatus.Available:
                            this.lblChannel.ForeColor = this.colorDefaultFore;
                            this.lblChannel.BackColor = this.colorDefaultBack;
                            this.iParentID = -1;
                            break;
                        case BranchStatus.Selected:
                            this.lblChannel.ForeColor = SystemColors.ActiveCaptionText;
                            this.lblChannel.BackColor = SystemColors.ActiveCaption;
                            this.iParentID = 0;
                            break;
                        case BranchStatus.Committed:
                            this.lblChannel.ForeColor = SystemColors.ControlText;
                            this.lblChannel.BackColor = SystemColors.ActiveBorder;
                            break;
                        default:
                            break;
                    }
                }
            }
            public int ParentID
            {
                get { return this.iParentID; }
                set { this.iParentID = value; }
            }
            public int Channel
            {
                get { return this.iChannel; }
            }
            public PHASE Phase
            {
                get { return this.ePhase; }
                // Assigning a plain phase drops any custom marking and shows only the two-digit
                // channel number, such as "07".
                set
                {
                    this.ePhase = value;
                    this.lblChannel.Text = this.iChannel.ToString("00");
                    this.bCustomPhase = false;
                }
            }
            public PHASE OriginalCustomPhase
            {
                get { return this.ePhaseOriginalCustom; }
                // Records the phase to return to and applies it at once through LatestCustomPhase,
                // so the branch is marked custom even when the value is None.
                set
                {
                    this.ePhaseOriginalCustom = value;
                    this.LatestCustomPhase = this.ePhaseOriginalCustom;
                }
            }
            public PHASE LatestCustomPhase
            {
                // Write-only. Shows the phase after the channel number, as in "07 B", unless it is
                // None, and marks the branch custom so the right-click menu may change it.
                set
                {
                    this.ePhase = value;
                    if (this.ePhase != PHASE.None)
                        this.lblChannel.Text = this.iChannel.ToString("00") + " " +
                            this.ePhase.ToString();
                    else
                        this.lblChannel.Text = this.iChannel.ToString("00");
                    this.bCustomPhase = true;
                }
            }
            public bool CustomPhase { get { return this.bCustomPhase; } }
            /// <summary>
            /// Stores the row and snaps the column through Column, which also moves the label.
            /// </summary>
            public void SetPosition(int iRowIndex, int iColIndex)
            {
                this.iRowIndex = iRowIndex;
                this.Column = iColIndex;
            }
            public int Top
            {
                get { return this.lblChannel.Top; }
                set { this.lblChannel.Top = value; }
            }
            public int Bottom
            {
                get { return this.lblChannel.Top + this.lblChannel.Height; }
            }
            public int RowIndex { get { return this.iRowIndex; } }
            /// <summary>
            /// Any value of 0 or less becomes column 0 and any greater value column 1, each with
            /// its own left edge for the label.
            /// </summary>
            public int Column
            {
                set
                {
                    if (value <= 0)
                    {
                        this.iColIndex = 0;
                        this.lblChannel.Left = iPosChannelLeft;
                    }
                    else
                    {
                        this.iColIndex = 1;
                        this.lblChannel.Left = iPosChannelRight;
                    }
                }
                get { return this.iColIndex; }
            }
        }
        #endregion
        #region CIRCUIT DISPLAY
        /// <summary>
        /// Pairs a meter button label with the circuit label drawn beside one circuit's channels.
        /// Enumerating it yields the channel numbers of the circuit's terminals, which callers use
        /// to release those branches.
        /// </summary>
        private class clsCktDisplay : IEnumerable
        {
            #region LOCAL VARIABLES
            Label lblMeter;
            Label lblCircuit;
            clsCircuit objCircuit;
            int iMeterNumber;
            bool bSelected;
            int iColumn;
            Color colorDefaultFore;
            Color colorDefaultBack;
            #endregion

            /// <summary>
            /// Both labels are tagged with the meter number so the click handlers can find this
            /// slot; the circuit label stays hidden until Commit is set.
            /// </summary>
            public clsCktDisplay(int iMeter, Label lblButton, Label lblCircuit)
            {
                this.iMeterNumber = iMeter;
                this.lblMeter = lblButton;
                this.lblCircuit = lblCircuit;
                lblButton.Tag = this.iMeterNumber;
                lblButton.Text = this.iMeterNumber.ToString("00");
                lblCircuit.Tag = this.iMeterNumber;
                lblCircuit.Text = this.iMeterNumber.ToString("00");
                lblCircuit.Visible = false;
                this.bSelected = false;
                this.colorDefaultFore = lblCircuit.ForeColor;
                this.colorDefaultBack = lblCircuit.BackColor;
            }
            public int Column
            {
                get { return this.iColumn; }
                // Column 0 puts the label at the left edge with left-aligned text; any positive
                // value puts it at the right edge with right-aligned text.
                set
                {
                    if (value <= 0)
                    {
                        this.lblCircuit.TextAlign = ContentAlignment.MiddleLeft;
                        this.lblCircuit.Left = iPosCircuitLeft;
                        this.iColumn = 0;
                    }
                    else
                    {
                        this.lblCircuit.TextAlign = ContentAlignment.MiddleRight;
                        this.lblCircuit.Left = frmCircuitPanel.iPosCircuitRight;
                        this.iColumn = 1;
                    }
                }
            }
            /// <summary>
            /// Stretches the label over the pixel span of its channels and sends it to the back of
            /// the z-order, so the channel labels are drawn over it.
            /// </summary>
            public void SetPosition(int iTop, int iBottom)
            {
                this.lblCircuit.Top = iTop;
                this.lblCircuit.Height = iBottom - iTop;
                this.lblCircuit.SendToBack();
            }
            /// <summary>
            /// The circuit label's visibility serves as the committed flag. Uncommitting also
            /// deselects, and a committed slot disables its meter button so the same number can't
            /// be assigned twice.
            /// </summary>
            public bool Commit
            {
                get { return this.lblCircuit.Visible; }
                set
                {
                    if (value == false)
                        this.Selected = false;
                    this.lblMeter.Enabled = !value;
                    this.lblCircuit.Visible = value;
                }
            }
            public clsCircuit Circuit
            {
                get { return this.objCircuit; }
                // A zero ID is replaced by the slot's meter number. IDs below 100 show as two
                // digits, while IDs of 100 or more (legacy encodings) leave the label text blank.
                set
                {
                    this.objCircuit = value;
                    if (this.objCircuit.ID == 0)
                        this.objCircuit.ID = this.iMeterNumber;
                    this.lblCircuit.Text = (objCircuit.ID < 100 ?
                        this.objCircuit.ID.ToString("00") : "");
                }
            }
            /// <summary>
            /// Yields terminal node numbers as boxed ints, which callers' foreach loops cast back
            /// to channel indexes.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                foreach	(clsCircuit.xTerminal uTerminal in this.objCircuit)
                    yield return uTerminal.Node;
            }
            public bool Selected
            {
                get { return this.bSelected; }
                // Selection only recolors the label; btnCircuitRemove_Click acts on every selected
                // slot.
                set
                {
                    this.bSelected = value;
                    if (this.bSelected == true)
                    {
                        this.lblCircuit.ForeColor = SystemColors.ActiveCaptionText;
                        this.lblCircuit.BackColor = SystemColors.ActiveCaption;
                    }
                    else
                    {
                        this.lblCircuit.ForeColor = this.colorDefaultFore;
                        this.lblCircuit.BackColor = this.colorDefaultBack;
                    }
                }
            }
        }
        #endregion
        #region SELECTION MANAGER CLASS
        /// <summary>
        /// Collects up to three branches into a candidate circuit, kept sorted by row. It refuses
        /// any addition that breaks the rules: one branch per phase, a single column, all aux or
        /// none, no row gaps, an aux neutral only on its own, and, for legacy (non-flex) circuits,
        /// row alignment.
        /// </summary>
        private class clsSelectionManager : IEnumerable
        {
            private const int iCapacity = 3;
            #region LOCAL VARIABLES
            clsBranch[] lstBranches;
            /// <summary>
            /// Fixed by the first branch added: whether this is an aux circuit, and which column it
            /// uses.
            /// </summary>
            bool bAuxCircuit;
            /// <summary>
            /// True while the channel at AuxChannel + 3 is in the list; that channel may only be
            /// selected on its own.
            /// </summary>
            bool bAuxNeutral;
            int iColumn;
            int iCount;
            bool bFlexCircuit;
            /// <summary>
            /// First aux channel number; any channel at or above it counts as aux.
            /// </summary>
            int iAuxChannel;
            #endregion

            public clsSelectionManager(bool bFlexCircuit, int iAuxChannel)
            {
                this.iAuxChannel = iAuxChannel;
                this.bFlexCircuit = bFlexCircuit;
                this.lstBranches = new clsBranch[iCapacity];
                this.Reset();
            }
            /// <summary>
            /// Empties the list and clears the type, column and neutral flags; it also runs after
            /// every commit.
            /// </summary>
            public void Reset()
            {
                for (int iIndex = 0; iIndex < this.lstBranches.Length; iIndex++)
                    this.lstBranches[iIndex] = null;
                this.bAuxCircuit = this.bAuxNeutral = false;
                this.iColumn = 0;
                this.iCount = 0;
            }
            /// <summary>
            /// Returns true when objBranch is in the list afterwards. The row-gap checks run after
            /// inserting, and a failed check removes the branch again. Example: with rows 4 and 5
            /// selected, adding row 6 appends it and passes; adding row 7 instead leaves a gap
            /// after row 5, so it is subtracted and false is returned.
            /// </summary>
            public bool AddBranch(clsBranch objBranch)
            {
                if (BranchPosition(objBranch) >= 0)
                   return true;             // if the branch is already selected, return true
                if (PhaseExists(objBranch.Phase) == true)
                    return false;           // if the branch's phase alreadt exists in the list, return false
                if (this.iCount > 0 && (objBranch.Channel >= this.iAuxChannel) != this.bAuxCircuit) 
                    return false;       // if the new branch has a different circuit type than the current list, return false
                if (this.iCount > 0 && objBranch.Column != this.iColumn)
                    return false;       // if the new branch has a different column than the current list, return false
                // The first branch fixes the aux flag and the column that later branches must
                // match.
                if (this.iCount == 0)
                {
                    this.bAuxCircuit = (objBranch.Channel >= this.iAuxChannel);
                    this.iColumn = objBranch.Column;
                }
                // Channel AuxChannel + 3 is accepted only into an empty list, and once it is in,
                // every other branch is refused.
                if (objBranch.Channel == this.iAuxChannel + 3)
                {
                    if (this.iCount > 0)
                        return false;   // if the branch is a neutral, it can't have a companion in the list
                    this.bAuxNeutral = true;
                }
                else if (this.bAuxNeutral == true)
                    return false;       // if a neutral is already in the list, return false

                // Insertion sort: find the first entry with a greater row, shift it and the
                // entries after it up one slot, and place the new branch there; if no row is
                // greater, it goes at index iCount. For rows [4, 6] plus 5, index 1 is found, 6
                // moves to index 2 and the list becomes [4, 5, 6].
                int iIndex;
                for (iIndex = 0; iIndex < this.iCount; iIndex++)
                {
                    if (this.lstBranches[iIndex].RowIndex > objBranch.RowIndex)
                    {
                        for (int iIndex1 = this.iCount; iIndex1 > iIndex; iIndex1--)
                            this.lstBranches[iIndex1] = this.lstBranches[iIndex1 - 1];
                        break;
                    }
                }
                this.lstBranches[iIndex] = objBranch;
                this.iCount++;
                // Non-aux circuits must cover consecutive rows; the loop bound leaves a neutral
                // out of the check.
                if (this.bAuxCircuit == false)
                {
                    int iLastIndex = this.lstBranches[0].RowIndex;
                    iIndex = 1;
                    while (iIndex < this.iCount - (this.bAuxNeutral ? 1 : 0))
                    {
                        if (this.lstBranches[iIndex].RowIndex - iLastIndex > 1)
                        {
                            SubtractBranch(objBranch);
                            return false;   // if there is a skipped number in the list, return false
                        }
                        iLastIndex = this.lstBranches[iIndex].RowIndex;
                        iIndex++;
                    }
                    // Legacy three-branch circuits must start on a row divisible by 3: rows 3-5
                    // pass, while rows 4-6 fail because 4 % 3 = 1.
                    if (this.bFlexCircuit == false && this.iCount == 3 &&
                        this.lstBranches[0].RowIndex % this.iCount > 0)
                    {
                        SubtractBranch(objBranch);
                        return false;       // if not a 'flex' circuit, make sure 1/2 phase constraints are OK
                    }
                }
                else if (this.bFlexCircuit)     // auxiliary circuits can skip rows only if 'flex'
                {
                    // Flex aux circuits get the same consecutive-row check; non-flex aux
                    // selections are checked only later, by IsValid.
                    int iLastIndex = this.lstBranches[0].RowIndex;
                    iIndex = 1;
                    while (iIndex < this.iCount)
                    {
                        if (this.lstBranches[iIndex].RowIndex - iLastIndex > 1)
                        {
                            SubtractBranch(objBranch);
                            return false;   // if there is a skipped number in the list, return false
                        }
                        iLastIndex = this.lstBranches[iIndex].RowIndex;
                        iIndex++;
                    }
                }
                return true;
            }
            /// <summary>
            /// Removes the branch if it is present, closing the gap so the list stays sorted, and
            /// clears the neutral flag when the neutral leaves.
            /// </summary>
            public void SubtractBranch(clsBranch objBranch)
            {
                if (this.iCount > 0)
                {
                    int iIndex;
                    if ((iIndex = BranchPosition(objBranch)) >= 0)
                    {
                        if (objBranch.Channel == this.iAuxChannel + 3)
                            this.bAuxNeutral = false;
                        DeleteBranch(iIndex);
                        this.iCount--;
                    }
                }
            }
            /// <summary>
            /// Decides whether the current selection may be committed, which enables the meter
            /// buttons and Add. Unlike AddBranch, it also applies row alignment to two-branch
            /// legacy circuits: rows 2-3 are valid (2 % 2 = 0), while rows 3-4 are not.
            /// </summary>
            public bool IsValid
            {
                get
                {
                    if (this.iCount == 0)
                        return false;       // if the list is empty, return false
                    int iLastRow = this.lstBranches[0].RowIndex;
                    int iLastColumn = this.lstBranches[0].Column;
                    if (this.bAuxCircuit)
                    {
                        // A legacy aux circuit with more than one non-neutral branch must start at
                        // the aux start channel itself.
                        if (this.bFlexCircuit == false &&
                            this.iCount - (this.bAuxNeutral ? 1 : 0) > 1 &&
                            this.lstBranches[0].Channel != this.iAuxChannel)
                            return false;   // only 1-phase aux circuits on strings
                        int iIndex = 1;
                        while (iIndex < this.iCount - (this.bAuxNeutral ? 1 : 0))
                        {
                            if (this.lstBranches[iIndex].RowIndex - iLastRow > 1)
                                return false;   // if there is a skipped number in the list, return false
                            iLastRow = this.lstBranches[iIndex].RowIndex;
                            iIndex++;
                        }
                    }
                    else
                    {
                        for (int iIndex = 1; iIndex < this.iCount; iIndex++)
                        {
                            if (this.lstBranches[iIndex].RowIndex - iLastRow > 1)
                                return false;   // if there is a skipped number in the list, return false
                            if (this.lstBranches[iIndex].Column != iLastColumn)
                                return false;   // can't cross circuit box columns
                            iLastRow = this.lstBranches[iIndex].RowIndex;
                        }
                        if (this.bFlexCircuit == false &&
                            this.lstBranches[0].RowIndex % this.iCount > 0)
                            return false;       // if not a 'flex' circuit, make sure 1/2 phase constraints are OK
                    }
                    return true;
                }
            }
            /// <summary>
            /// Column of the lowest-row branch, or -1 when empty; used to place the circuit label.
            /// </summary>
            public int Column
            {
                get
                {
                    if (this.iCount == 0)
                        return -1;
                    return this.lstBranches[0].Column;
                }
            }
            /// <summary>
            /// Branch count that leaves out the aux neutral when it shares the list with other
            /// branches. Callers use it as the phase count in legacy IDs.
            /// </summary>
            public int Count
            {
                get
                {
                    if (this.iCount > 1)
                        return this.iCount - (this.bAuxNeutral ? 1 : 0);
                    return this.iCount;
                }
            }
            /// <summary>
            /// Yields branches in row order, which is the order in which terminals are added to a
            /// new circuit.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                for (int iIndex = 0; iIndex < this.iCount; iIndex++)
                    yield return this.lstBranches[iIndex];
            }

            #region LOCAL FUNCTIONS
            /// <summary>
            /// Shifts the entries after iIndex down one slot across the whole capacity and nulls
            /// the last slot; the caller decrements iCount.
            /// </summary>
            void DeleteBranch(int iIndex)
            {
                for (int iIndex1 = iIndex; iIndex1 < iCapacity - 1; iIndex1++)
                {
                    this.lstBranches[iIndex1] = this.lstBranches[iIndex1 + 1];
                }
                this.lstBranches[iCapacity - 1] = null;
            }
            /// <summary>
            /// Matches by channel number and returns the list index, or -1 if the branch is absent.
            /// </summary>
            int BranchPosition(clsBranch objBranch)
            {
                for (int iIndex = 0; iIndex < this.iCount; iIndex++)
                {
                    if (this.lstBranches[iIndex].Channel == objBranch.Channel)
                        return iIndex;
                }
                return -1;
            }
            /// <summary>
            /// A branch whose phase matches any listed branch is refused, so the list never holds
            /// two branches of the same phase.
            /// </summary>
            bool PhaseExists(PHASE ePhase)
            {
                for (int iIndex = 0; iIndex < this.iCount; iIndex++)
                {
                    if (this.lstBranches[iIndex].Phase == ePhase)
                        return true;
                }
                return false;
            }
            #endregion
        }
        #endregion
        #region PHASE LABEL
        /// <summary>
        /// Owns a row label beside the channels. It shows the row's default phase, or, for aux
        /// rows, a phase or a 1-based row number; setting SystemType or CustomMode redraws it.
        /// </summary>
        private class clsPhaseLabel : IDisposable
        {
            #region LOCAL VARIABLES
            Label lblPhase;
            int iRow;
            bool bAux;
            bool bCustomMode;
            /// <summary>
            /// Shadows the form constant. It starts at 0, which shows "-" until SystemType is set.
            /// </summary>
            int iSystemType;
            #endregion

            public clsPhaseLabel(Label lblPhase, int iRow, bool bAux)
            {
                this.lblPhase = lblPhase;
                this.iRow = iRow;
                this.bAux = bAux;
                this.iSystemType = 0;
            }
            public int SystemType
            {
                set { this.iSystemType = value; this.UpdateDisplay(); }
            }
            public bool CustomMode
            {
                set { this.bCustomMode = value; this.UpdateDisplay(); }
            }

            #region LOCAL FUNCTIONS
            void UpdateDisplay()
            {
                if (this.bAux)
                {
                    // Aux rows show (PHASE)(row % 4) only for a three-phase, non-custom layout;
                    // otherwise they show 1-based numbers, such as "1" for the first aux row.
                    if (this.iSystemType == 3 && this.bCustomMode == false)
                        this.lblPhase.Text = ((PHASE)(this.iRow % 4)).ToString();
                    else
                        this.lblPhase.Text = (this.iRow + 1).ToString();
                }
                else
                {
                    // Branch row labels are hidden in custom mode, where each channel label shows
                    // its own phase instead.
                    this.lblPhase.Visible = !this.bCustomMode;
                    if (this.iSystemType == 0)
                        this.lblPhase.Text = "-";
                    else
                        this.lblPhase.Text = ((PHASE)(this.iRow % this.iSystemType)).ToString();
                }
            }
            #endregion
            #region IDisposable MEMBERS
            /// <summary>
            /// Disposes the owned label, which also removes it from its parent panel; a second call
            /// does nothing.
            /// </summary>
            public void Dispose()
            {
                if (this.lblPhase != null)
                {
                    this.lblPhase.Dispose();
                    this.lblPhase = null;
                }
            }
            #endregion
        }
        #endregion
        #region ENUM BranchStatus
        /// <summary>
        /// Available branches can be selected, Selected ones are held in the selection manager, and
        /// Committed ones belong to a circuit and ignore clicks.
        /// </summary>
        enum BranchStatus { Available, Selected, Committed };
        #endregion
        #endregion

        #region PUBLIC MEMBERS
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objDeviceIn">object reference to the device</param>
        /// <param name="eBranchConfig">number of strings and whether main board or CT's are used</param>
        /// <param name="lstCircuitsIn">listbox containing current circuit list</param>
        public frmCircuitPanel(EnergyMeter objDeviceIn, BranchConfig eBranchConfig, ListBox lstCircuitsIn)
        {
            this.objDevice = objDeviceIn;
            this.eBranchConfig = eBranchConfig;
            this.lstCircuitsIn = lstCircuitsIn;
            // Unboxes the Tag directly, so the list box's Tag must hold an int.
            this.iCustomPhase = (int)lstCircuitsIn.Tag;

            this.lstCircuitsOut = null;
            InitializeComponent();

            // Read after InitializeComponent, so it holds the designer width of the circuit box.
            this.iCircuitBoxWidth = pnlCircuitBox.Width;
            this.bNoAuxCircuit = objDevice.GetAttribute(EnergyMeter.MeterAttribute.NoAuxCircuit);
        }
        public bool FlexCircuit
        {
            get { return this.optFlexCircuitsOn.Checked; }
        }
        /// <summary>
        /// Null until OK is clicked.
        /// </summary>
        public List<clsCircuit> CircuitList
        {
            get { return this.lstCircuitsOut; }
        }
        /// <summary>
        /// The initial value comes from the list box Tag; the phase map check box changes it to 1
        /// or -1.
        /// </summary>
        public int CustomPhase
        {
            get { return this.iCustomPhase; }
        }
        #endregion
        #region FORM CONTROL EVENT PROCEDURES
        /// <summary>
        /// Restores the saved size, then shows the form so it paints before the slower label
        /// building. It then builds the channel labels, the meter slots and the initial layout.
        /// InitializeMeterCircuits must come before RestoreCircuitBox, because LayoutCircuitBox
        /// walks lstDisplayedCircuits.
        /// </summary>
        private void frmCircuitPanel_Load(object sender, EventArgs e)
        {
            try
            {
                // A missing or unreadable saved size is ignored, and the designer size is kept.
                if (!Config.Default.CktPanelSize.IsEmpty)
                Size = Config.Default.CktPanelSize;
            }
            catch { }
            // The Add button takes the meter panel's place; UpdateControlAccess shows only one of
            // the two.
            btnCircuitAdd.Location = pnlMeterButtons.Location;

            CenterToParent();
            Show(); Refresh();

            InitializeCircuitBox();

            InitializeMeterCircuits();
            this.RestoreCircuitBox();
        }
        /// <summary>
        /// Saves the normal-state size even when the form closes maximized or minimized, by using
        /// RestoreBounds in those states.
        /// </summary>
        private void frmCircuitPanel_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
                Config.Default.CktPanelSize = Size;
            else
                Config.Default.CktPanelSize = RestoreBounds.Size;
            Config.Default.Save();
        }        
        private void btnCircuitCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// Repeats until at least one circuit is written. When nothing is committed and no free
        /// channel is written as a single circuit, it switches to legacy circuits and fills the
        /// panel with single-phase circuits before writing again. Through the radio group's
        /// CheckedChanged, the switch also relays the box out.
        /// </summary>
        private void btnCircuitOK_Click(object sender, EventArgs e)
        {
            while (true)
            {
                this.WriteCircuitList();
                if (this.lstCircuitsOut.Count > 0)
                    break;
                // no circuits defined: fall back to legacy single-phase circuits
                this.optFlexCircuitsOff.Checked = true;
                this.btnCircuitFill_Click(this.btnCircuitFill1, null);
            }
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Fires for the Logical Circuits radio both when it is checked and when its partner clears
        /// it. Relaying the box out drops every committed circuit, and the manager is rebuilt
        /// because it captures the flex flag.
        /// </summary>
        private void chkFlexCircuit_CheckedChanged(object sender, EventArgs e)
        {
            if (this.bSuppressEvent)
                return;

            LayoutCircuitBox();
            this.objManager = new clsSelectionManager(this.optFlexCircuitsOn.Checked, objDevice.AuxChannel);
            UpdateControlAccess();
        }
        private void btnCircuitRevert_Click(object sender, EventArgs e)
        {
            RestoreCircuitBox();
        }
        /// <summary>
        /// Passing 0 restores each channel's original custom phase instead of applying a preload;
        /// the right-click menu works only while mapping is on.
        /// </summary>
        private void chkPhaseMapEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (this.bSuppressEvent == false)
            {
                this.iCustomPhase = (this.chkPhaseMapEnable.Checked ? 1 : -1);
                UpdateCircuitPhases(0);
                this.mnuCustomPhase.Enabled = this.chkPhaseMapEnable.Checked;
            }
        }
        /// <summary>
        /// The button Tag gives the phase count: 2 for AB, 3 for ABC. Checking the box may first
        /// run the handler above, which restores the original phases, and the preload then
        /// overwrites them. DoEvents pumps pending messages, such as repaints, before the phases
        /// are rewritten.
        /// </summary>
        private void btnCustom_Click(object sender, EventArgs e)
        {
            int iPhases = (int)((Control)sender).Tag;
            chkPhaseMapEnable.Checked = true;
            Application.DoEvents();
            mnuCustomPhase.Enabled = this.chkPhaseMapEnable.Checked;
            UpdateCircuitPhases(iPhases);
        }
        /// <summary>
        /// Fills every group of uncommitted channels with circuits of the size in the button Tag
        /// (1, 2 or 3), skipping any group that has a committed or missing channel. Any half-made
        /// selection is dropped first, so each commit takes only its group's own branches.
        /// </summary>
        private void btnCircuitFill_Click(object sender, EventArgs e)
        {
            int iCircuitSize = (int)((Control)sender).Tag;
            for (int iIndex = 1; iIndex < this.lstChannels.Length; iIndex++)
            {
                clsBranch objBranch = this.lstChannels[iIndex];
                if (objBranch != null && objBranch.Status == BranchStatus.Selected)
                {
                    this.objManager.SubtractBranch(objBranch);
                    objBranch.Status = BranchStatus.Available;
                }
            }

            // Step between the channels of one circuit, and number of interleaved offsets. In
            // BranchConfig.dual consecutive channels form a circuit, otherwise every second
            // channel does; mbdual and ctdual also use two offsets, one per column.
            int iColIncrement = 
                (this.eBranchConfig == BranchConfig.dual ? 1 : 2);
            int iChanIncrement =
                (this.eBranchConfig == BranchConfig.mbdual || this.eBranchConfig == BranchConfig.ctdual ? 2 : 1);
            // Number of groups per offset. For mbdual with a branch count of 42 and size 3: 42 /
            // (2 * 3) = 7 groups. Group 0 is channels 1, 3, 5 at offset 0 and channels 2, 4, 6 at
            // offset 1, matching the two columns of rows 0-2.
            int iStringSize = objDevice.BranchCount / (iChanIncrement * iCircuitSize);
            for (int iString = 0; iString < iStringSize; iString++)
            {
                for (int iOffset = 0; iOffset < iChanIncrement; iOffset++)
                {
                    bool bContinue = true;
                    // Pass 0 only checks that every channel of the group exists and is
                    // uncommitted; pass 1 runs only if it does, and adds those channels to the
                    // selection manager.
                    for (int i = 0; i < 2 && bContinue != false; i++)
                    {
                        for (int iBranch = 0; iBranch < iCircuitSize; iBranch++)
                        {
                            // For BranchConfig.dual with size 2, group 3 starts at channel 3 * 2 +
                            // 0 + 1 = 7, so it covers channels 7 and 8.
                            int iChannel;
                            // special case for interleaved split-phase channel mapping
                            if (this.eBranchConfig == BranchConfig.mbsplit && iString >= (iStringSize / 2))
                                iChannel = (iString - (iStringSize / 2)) *
                                    (iChanIncrement * iCircuitSize) +
                                    (iBranch * iColIncrement) + iOffset + 2;
                            else
                                iChannel = iString * (iChanIncrement * iCircuitSize) +
                                    (iBranch * iColIncrement) + iOffset + 1;
                            clsBranch objBranch = this.lstChannels[iChannel];
                            if (i == 0)
                            {
                                if (objBranch != null && objBranch.Status != BranchStatus.Committed)
                                    continue;
                                bContinue = false;
                                break;
                            }
                            if (this.objManager.AddBranch(objBranch))
                                objBranch.Status = BranchStatus.Selected;
                        }
                    }
                    // A complete group is committed the same way a click would commit it: in flex
                    // mode through the first enabled meter button, otherwise through Add. Both
                    // reset the manager for the next group.
                    if (bContinue == true)
                    {
                        this.pnlMeterButtons.Enabled = true;
                        if (this.optFlexCircuitsOn.Checked)
                        {
                            foreach (Control ctrlButton in this.pnlMeterButtons.Controls)
                            {
                                if (ctrlButton.Tag != null)
                                {
                                    if (ctrlButton.Enabled)
                                    {
                                        this.lblMeterButton_Click(ctrlButton, null);
                                        break;
                                    }
                                }
                            }
                        }
                        else
                            this.btnCircuitAdd_Click(this.btnCircuitAdd, null);
                    }
                }
            }
        }
        #endregion
        #region CIRCUIT BOX MANAGEMENT
        /// <summary>
        /// Creates one label per branch channel and, unless the device lacks an aux circuit, one
        /// per aux channel, copying the look of the hidden designer reference label. Positions and
        /// phases are left to LayoutCircuitBox.
        /// </summary>
        void InitializeCircuitBox()
        {
            int iNumChannels = this.objDevice.ChannelCount;
            this.lstChannels = new clsBranch[iNumChannels + 1];
            for (int iChannel = 1; iChannel <= iNumChannels; iChannel++)
            {
                if (iChannel <= this.objDevice.BranchCount ||
                    (iChannel >= this.objDevice.AuxChannel && this.bNoAuxCircuit == false))
                {
                    Label lblChannel = new Label();
                    this.lblChannelRef.Parent.Controls.Add(lblChannel);
                    lblChannel.BorderStyle = this.lblChannelRef.BorderStyle;
                    lblChannel.Size = this.lblChannelRef.Size;
                    lblChannel.ForeColor = this.lblChannelRef.ForeColor;
                    lblChannel.BackColor = this.lblChannelRef.BackColor;
                    lblChannel.TextAlign = this.lblChannelRef.TextAlign;
                    lblChannel.ContextMenuStrip = this.mnuCustomPhase;
                    // All channel labels share one click handler, which reads the channel number
                    // back from the Tag that clsBranch set.
                    lblChannel.Click += new EventHandler(lblChannel_Click);
                    this.lstChannels[iChannel] = new clsBranch(iChannel, lblChannel);
                }
            }
        }
        /// <summary>
        /// Positions every channel label by row and column, rebuilds the row labels, gives each
        /// channel its default or custom phase, and sizes the box. It also uncommits every
        /// displayed circuit, so committed circuits must be reloaded afterwards; RestoreCircuitBox
        /// calls ReadCircuitList next for that.
        /// </summary>
        void LayoutCircuitBox()
        {
            // Row pitch is the reference label's height plus 6, which is 26 px at the designer
            // height of 20; it is also the scroll bar's small step.
            int iOffsetVert = lblChannelRef.Height + 6;
            int iBranches = objDevice.BranchCount;
            int iChannels = objDevice.ChannelCount;
            int iAuxChannel = objDevice.AuxChannel;
            int iSubClusterSpace = 12;
            int iSubClusters = 0;
            int iPhaseCols = 0;

            int iChan, iVert, iHorz;
            PHASE ePhase;
            Label lblPhase;
            clsPhaseLabel objPhaseLabel;

            // Layout works in unscrolled coordinates, so the scroll offset is reset first.
            this.pnlCircuitBox.AutoScrollPosition = Point.Empty;
            this.sbCircuitBox.SmallChange = iOffsetVert;
            
            // 1st, clear any existing circuits from the display
            for (int iIndex = 0; iIndex < this.lstDisplayedCircuits.Length; iIndex++)
            {
                if (this.lstDisplayedCircuits[iIndex] != null)
                    this.lstDisplayedCircuits[iIndex].Commit = false;
            }

            // Dual-column configurations get half as many rows as branches, with two channels per
            // row and the full box width. The others get one channel per row, a divider halfway
            // down, and a box narrowed by one circuit label width.
            switch (this.eBranchConfig)
            {
                case BranchConfig.mbdual:
                    iSubClusters = iBranches / 2;
                    iPhaseCols = 2;
                    lblConnectorA.Left = iPosCircuitLeft;
                    lblConnectorB.Left = iPosCircuitRight;
                    lblDivider.Visible = false;
                    this.pnlCircuitBox.Width = this.iCircuitBoxWidth;
                    break;
                case BranchConfig.ctdual:
                    iSubClusters = iBranches / 2;
                    iPhaseCols = 2;
                    lblConnectorA.Left = iPosCircuitLeft;
                    lblConnectorB.Left = iPosCircuitRight;
                    // Here both connector labels sit above the first row, and the rows start below
                    // them.
                    lblConnectorA.Top = lblConnectorB.Top = iSubClusterSpace;
                    iSubClusterSpace += this.lblConnectorA.Height + 6;
                    lblDivider.Visible = false;
                    this.pnlCircuitBox.Width = this.iCircuitBoxWidth;
                    break;
                case BranchConfig.dual:
                    iSubClusters = iBranches;
                    iPhaseCols = 1;
                    lblConnectorB.Left = lblConnectorA.Left = iPosCircuitLeft;
                    lblConnectorA.Top = iSubClusterSpace;
                    iSubClusterSpace += this.lblConnectorA.Height + 6;
                    lblDivider.Visible = true;
                    this.pnlCircuitBox.Width = this.iCircuitBoxWidth - lblCircuitRef.Width;
                    break;
                case BranchConfig.ctsplit:
                    iSubClusters = iBranches;
                    iPhaseCols = 1;
                    lblConnectorB.Left = lblConnectorA.Left = iPosCircuitLeft;
                    lblConnectorA.Top = iSubClusterSpace;
                    iSubClusterSpace += this.lblConnectorA.Height + 6;
                    lblDivider.Visible = true;
                    this.pnlCircuitBox.Width = this.iCircuitBoxWidth - lblCircuitRef.Width;
                    break;

                case BranchConfig.mbsplit:
                    iSubClusters = iBranches;
                    iPhaseCols = 1;
                    lblConnectorB.Left = lblConnectorA.Left = iPosCircuitLeft;
                    lblConnectorA.Top = iSubClusterSpace;
                    iSubClusterSpace += this.lblConnectorA.Height + 6;
                    lblDivider.Visible = true;
                    this.pnlCircuitBox.Width = this.iCircuitBoxWidth - lblCircuitRef.Width;
                    break;
            }

            // The old row labels are disposed, which removes them from the box, before the list is
            // replaced.
            if (this.lstPhaseLabels != null)
            {
                for (int iLabel = 0; iLabel < this.lstPhaseLabels.Count; iLabel++)
                {
                    if (this.lstPhaseLabels[iLabel] != null)
                    {
                        this.lstPhaseLabels[iLabel].Dispose();
                        this.lstPhaseLabels[iLabel] = null;
                    }
                }
            }
            this.lstPhaseLabels = new List<clsPhaseLabel>(iSubClusters + 5);

            lblAuxHeader.Visible = false;
            for (iVert = 0; iVert < iSubClusters; iVert++)
            {
                // Single-column layouts insert the divider before the middle row, for example
                // before row 21 of 42.
                if (this.lblDivider.Visible && iVert == iSubClusters / 2)
                {
                    this.lblDivider.Top = iSubClusterSpace;
                    iSubClusterSpace += this.lblDivider.Height + 6;
                }
                for (iHorz = 0; iHorz < iPhaseCols; iHorz++)
                {
                    // mbsplit lists odd channels down the first half and even channels down the
                    // second: with 42 rows, row 0 is channel 1, row 20 channel 41, row 21 channel
                    // 2 and row 41 channel 42. Other configurations number across, then down: row
                    // r, column c is channel r * columns + c + 1.
                    if (this.eBranchConfig == BranchConfig.mbsplit)
                        iChan = (iVert < (iSubClusters / 2) ? (iVert * 2) + 1 : ((iVert - (iSubClusters / 2)) * 2) + 2);
                    else
                        iChan = iVert * iPhaseCols + iHorz + 1;
                    this.lstChannels[iChan].SetPosition(iVert, iHorz);
                    this.lstChannels[iChan].Top = iSubClusterSpace;
                    this.lstChannels[iChan].Status = BranchStatus.Available;
                    // One row label per row, created with the left column's channel.
                    if (iHorz == 0)
                    {
                        lblPhase = new Label();
                        CopyLabelAttributes(lblPhase, this.lblPhaseRef);
                        lblPhase.Left = lblPhaseRef.Left;
                        lblPhase.Top = iSubClusterSpace;
                        objPhaseLabel = new clsPhaseLabel(lblPhase, iVert, false);
                        objPhaseLabel.SystemType = iSystemType;
                        objPhaseLabel.CustomMode = this.chkPhaseMapEnable.Checked;
                        this.lstPhaseLabels.Add(objPhaseLabel);
                    }
                    // With mapping on, a phase kept from an earlier layout is reused, or else the
                    // device's phase is fetched. Otherwise the row default (PHASE)(row % 3)
                    // applies.
                    if (this.chkPhaseMapEnable.Checked && this.objDevice.PhaseMapAvailable(iChan))
                    {
                        ePhase = this.lstChannels[iChan].OriginalCustomPhase;
                        if (ePhase == PHASE.None)
                            ePhase = this.objDevice.GetCustomPhase(iChan);
                        this.lstChannels[iChan].OriginalCustomPhase = ePhase;
                    }
                    else
                    {
                        ePhase = (PHASE)(iVert % iSystemType);
                        this.lstChannels[iChan].Phase = ePhase;
                    }
                    Application.DoEvents();
                }
                iSubClusterSpace += iOffsetVert;
            }

            // Configurations whose connectors belong below the rows place them after the last row;
            // ctdual has already put its connectors on top.
            switch (this.eBranchConfig)
            {
                case BranchConfig.mbdual:
                    this.lblConnectorA.Top = this.lblConnectorB.Top = iSubClusterSpace + 4;
                    iSubClusterSpace += this.lblConnectorA.Height + 6;
                    break;
                case BranchConfig.dual:
                case BranchConfig.mbsplit:
                    this.lblConnectorB.Top = iSubClusterSpace + 3;
                    iSubClusterSpace += this.lblConnectorB.Height + 6;
                    break;
            }

            // Each aux channel gets its own column-0 row below a header. Aux channel AuxChannel +
            // i gets row iSubClusters + i + 1, which leaves a one-row gap, so an aux row is never
            // adjacent to the last branch row.
            if (iAuxChannel <= iChannels && bNoAuxCircuit == false)
            {
                iSubClusterSpace += 6;
                lblAuxHeader.Top = iSubClusterSpace;
                iSubClusterSpace += this.lblAuxHeader.Height + 6;
                lblAuxHeader.Visible = true;
                for (int i = 0; i <= (iChannels - iAuxChannel); i++)
                {
                    iHorz = iSubClusters + i + 1;
                    iChan = iAuxChannel + i;
                    this.lstChannels[iChan].SetPosition(iHorz, 0);
                    this.lstChannels[iChan].Top = iSubClusterSpace;
                    this.lstChannels[iChan].Status = BranchStatus.Available;
                    lblPhase = new Label();
                    CopyLabelAttributes(lblPhase, this.lblPhaseRef);
                    lblPhase.Left = lblPhaseRef.Left;
                    lblPhase.Top = iSubClusterSpace;
                    objPhaseLabel = new clsPhaseLabel(lblPhase, i, true);
                    objPhaseLabel.SystemType = iSystemType;
                    this.lstPhaseLabels.Add(objPhaseLabel);
                    if (this.chkPhaseMapEnable.Checked && this.objDevice.PhaseMapAvailable(iChan))
                    {
                        objPhaseLabel.CustomMode = true;
                        ePhase = this.lstChannels[iChan].OriginalCustomPhase;
                        if (ePhase == PHASE.None)
                            ePhase = this.objDevice.GetCustomPhase(iChan);
                        this.lstChannels[iChan].OriginalCustomPhase = ePhase;
                    }
                    else
                    {
                        // The default aux phase is the PHASE value numbered i, for the i-th aux
                        // channel.
                        ePhase = (PHASE)i;
                        this.lstChannels[iChan].Phase = ePhase;
                    }
                    iSubClusterSpace += iOffsetVert;
                    Application.DoEvents();
                }
            }
            // The box ends 6 px below the last row; the view handler then decides whether a scroll
            // bar is needed.
            pnlCircuitBox.Height = iSubClusterSpace + 6;
            this.pnlCircuitView_ClientSizeChanged(null, null);
        }
        /// <summary>
        /// Reapplies phases to every shown channel. With mapping on, iPhases &gt; 0 preloads a
        /// repeating pattern and iPhases 0 restores each original custom phase; with mapping off,
        /// channels return to their row defaults. The row labels are updated last.
        /// </summary>
        void UpdateCircuitPhases(int iPhases)
        {
            int iSystemType = frmCircuitPanel.iSystemType;

            bool bUseCustom = this.chkPhaseMapEnable.Checked;
            for (int iIndex = 1; iIndex <= this.objDevice.ChannelCount; iIndex++)
            {
                if (iIndex <= this.objDevice.BranchCount ||
                    (iIndex >= this.objDevice.AuxChannel && this.bNoAuxCircuit == false))
                {
                    if (this.chkPhaseMapEnable.Checked && this.objDevice.PhaseMapAvailable(iIndex))
                    {
                        PHASE ePhase = this.lstChannels[iIndex].OriginalCustomPhase;
                        if (ePhase == PHASE.None)
                            ePhase = this.objDevice.GetCustomPhase(iIndex);
                        if (iPhases > 0)
                        {
                            // The preload counts aux channels from the aux start and branches by
                            // row. With iPhases = 2, rows 0, 1, 2, 3 get PHASE values 0, 1, 0, 1.
                            if (iIndex >= this.objDevice.AuxChannel)
                                this.lstChannels[iIndex].LatestCustomPhase =
                                    (PHASE)((iIndex - this.objDevice.AuxChannel) % iPhases);
                            else
                                this.lstChannels[iIndex].LatestCustomPhase =
                                    (PHASE)(lstChannels[iIndex].RowIndex % iPhases);
                        }
                        else
                            this.lstChannels[iIndex].OriginalCustomPhase = ePhase;
                    }
                    else if (iIndex >= this.objDevice.AuxChannel)
                        this.lstChannels[iIndex].Phase = (PHASE)(iIndex - this.objDevice.AuxChannel);
                    else if (iSystemType > 0)
                        this.lstChannels[iIndex].Phase = (PHASE)(this.lstChannels[iIndex].RowIndex % iSystemType);
                    else
                        this.lstChannels[iIndex].Phase = PHASE.None;
                    Application.DoEvents();
                }
            }
            foreach (clsPhaseLabel objLabel in lstPhaseLabels)
            {
                objLabel.CustomMode = bUseCustom;
                objLabel.SystemType = iSystemType;
            }
        }
        /// <summary>
        /// Moves the box itself instead of scrolling it; the +3 matches the resting top used when
        /// no scroll bar is shown.
        /// </summary>
        private void sbCircuitBox_Scroll(object sender, ScrollEventArgs e)
        {
            this.pnlCircuitBox.Top = -this.sbCircuitBox.Value + 3;
        }
        /// <summary>
        /// Shows the scroll bar only when the box plus its 6 px margin is taller than the view.
        /// Maximum adds half a view, so the largest reachable value (Maximum - LargeChange + 1)
        /// brings the box bottom just inside. Example: box 600 and view 198 give Maximum 507 and
        /// LargeChange 99, so the top value is 409, the box top -406 and its bottom 194.
        /// </summary>
        private void pnlCircuitView_ClientSizeChanged(object sender, EventArgs e)
        {
            if (this.pnlCircuitBox.Height + 6 <= this.pnlCircuitView.ClientSize.Height)
            {
                this.pnlCircuitBox.Top = 3;
                this.sbCircuitBox.Visible = false;
            }
            else
            {
                this.sbCircuitBox.Maximum = this.pnlCircuitBox.Height - this.pnlCircuitView.ClientSize.Height +
                    this.pnlCircuitView.ClientSize.Height / 2 + 6;
                this.sbCircuitBox.LargeChange = this.pnlCircuitView.ClientSize.Height / 2;
                this.sbCircuitBox.Visible = true;
            }
        }
        #endregion
        #region CIRCUIT ARRAY MANAGEMENT
        /// <summary>
        /// Toggles a channel between Available and Selected through the manager; a refused add
        /// leaves it Available. Committed channels ignore clicks until their circuit is removed.
        /// </summary>
        private void lblChannel_Click(object sender, EventArgs e)
        {
            Label lblIn = (Label)sender;
            int iChannel = (int)lblIn.Tag;
            clsBranch objBranch = this.lstChannels[iChannel];
            if (objBranch.Status == BranchStatus.Committed)
                return;

            if (objBranch.Status == BranchStatus.Available)
            {
                if (this.objManager.AddBranch(objBranch))
                    objBranch.Status = BranchStatus.Selected;
            }
            else if (objBranch.Status == BranchStatus.Selected)
            {
                this.objManager.SubtractBranch(objBranch);
                objBranch.Status = BranchStatus.Available;
            }
            // IsValid, not AddBranch, gates committing, so a selection that AddBranch accepts,
            // such as legacy rows 3 and 4, may still not be committable.
            this.pnlMeterButtons.Enabled = this.btnCircuitAdd.Enabled = this.objManager.IsValid;
        }
        /// <summary>
        /// Uncommits every circuit and releases its channels, drops the current selection, and then
        /// recomputes which column the free aux channels use.
        /// </summary>
        private void btnCircuitClear_Click(object sender, EventArgs e)
        {
            for (int iIndex = 0; iIndex < this.lstDisplayedCircuits.Length; iIndex++)
            {
                if (this.lstDisplayedCircuits[iIndex] != null &&
                    this.lstDisplayedCircuits[iIndex].Commit == true)
                {
                    foreach (int iChannel in lstDisplayedCircuits[iIndex])
                        this.lstChannels[iChannel].Status = BranchStatus.Available;
                    this.lstDisplayedCircuits[iIndex].Commit = false;
                }
            }
            foreach (clsBranch objBranch in this.lstChannels)
            {
                if (objBranch != null && objBranch.Status == BranchStatus.Selected)
                {
                    this.objManager.SubtractBranch(objBranch);
                    objBranch.Status = BranchStatus.Available;
                }
            }
            UpdateAuxBranchColumns(null);
        }
        /// <summary>
        /// The item's text picks the phase: C first, then B, else A. The right-clicked label is
        /// found through the menu's SourceControl and its Tag, and only a channel already showing a
        /// custom phase takes the change.
        /// </summary>
        private void mnuCustomPhase_Click(object sender, EventArgs e)
        {
            ContextMenuStrip mnuOwner = (ContextMenuStrip)((ToolStripMenuItem)sender).Owner;
            Label lblChannel = (Label)mnuOwner.SourceControl;
            int iChannel = (int)lblChannel.Tag;
            PHASE ePhase = PHASE.None;
            string strPhase = ((ToolStripMenuItem)sender).Text;
            if (strPhase.Contains("C"))
                ePhase = PHASE.C;
            else if (strPhase.Contains("B"))
                ePhase = PHASE.B;
            else
                ePhase = PHASE.A;
            if (this.lstChannels[iChannel].CustomPhase)
                this.lstChannels[iChannel].LatestCustomPhase = ePhase;
        }
        #endregion
        #region MULTI-CIRCLE MANAGEMENT
        /// <summary>
        /// Creates a meter button and a hidden circuit label for each meter number that matches a
        /// branch or aux channel. Buttons go into the meter panel and circuit labels into the
        /// circuit box; aux slots are created regardless of bNoAuxCircuit.
        /// </summary>
        void InitializeMeterCircuits()
        {
            this.lstDisplayedCircuits = new clsCktDisplay[this.objDevice.ChannelCount + 1];
            for (int iChannel = 0; iChannel < this.objDevice.ChannelCount; iChannel++)
            {
                int iMeterNumber = iChannel + 1;
                if (iMeterNumber <= this.objDevice.BranchCount ||
                    iMeterNumber >= this.objDevice.AuxChannel)
                {
                    Label lblButton = new Label();
                    this.lblMeterButtonRef.Parent.Controls.Add(lblButton);
                    lblButton.BorderStyle = this.lblMeterButtonRef.BorderStyle;
                    lblButton.Size = this.lblMeterButtonRef.Size;
                    lblButton.TextAlign = this.lblMeterButtonRef.TextAlign;
                    lblButton.ForeColor = this.lblMeterButtonRef.ForeColor;
                    lblButton.BackColor = this.lblMeterButtonRef.BackColor;
                    lblButton.Click += new EventHandler(lblMeterButton_Click);
                    Label lblCircuit = new Label();
                    this.lblCircuitRef.Parent.Controls.Add(lblCircuit);
                    lblCircuit.BorderStyle = this.lblCircuitRef.BorderStyle;
                    lblCircuit.Size = this.lblCircuitRef.Size;
                    lblCircuit.BackColor = this.lblCircuitRef.BackColor;
                    lblCircuit.Click += new EventHandler(lblCircuit_Click);
                    lblCircuit.DoubleClick += new EventHandler(lblCircuit_DoubleClick);
                    this.lstDisplayedCircuits[iMeterNumber] =
                        new clsCktDisplay(iMeterNumber, lblButton, lblCircuit);
                }
            }
            // Lays out the new buttons once; the commit controls stay disabled until a valid
            // selection exists.
            pnlMeterButtons_Resize(pnlMeterButtons, null);
            pnlMeterButtons.Enabled = btnCircuitAdd.Enabled = false;
        }
        /// <summary>
        /// Arranges meter buttons in a grid by meter number, skipping the untagged reference label.
        /// The pitch is the reference width plus its left edge: 24 + 4 = 28. With a client width of
        /// 111 there are (111 - 4) / 28 = 3 columns, so meter 5 (index 4) goes to column 1, row 1,
        /// at (32, 32).
        /// </summary>
        private void pnlMeterButtons_Resize(object sender, EventArgs e)
        {
            int iBorder = lblMeterButtonRef.Left;
            int iSpace = lblMeterButtonRef.Width + iBorder;
            int iMeter;
            int iColButtons, iRowButtons;
            Size cSize = pnlMeterButtons.ClientSize;
            iColButtons = (cSize.Width - iBorder) / iSpace;
            iRowButtons = (pnlMeterButtons.ClientSize.Height - iBorder) / iSpace;
            foreach (Control ctrlButton in pnlMeterButtons.Controls)
            {
                if (ctrlButton.Tag != null)
                {
                    iMeter = (int)ctrlButton.Tag - 1;
                    ctrlButton.Left = iBorder + (iMeter % iColButtons) * iSpace;
                    ctrlButton.Top = iBorder + (iMeter / iColButtons) * iSpace;
                }
            }
        }
        /// <summary>
        /// Commits the selection as a logical circuit numbered by the clicked button. Its branches
        /// become Committed with ParentID set to the meter number, and the circuit label runs from
        /// 3 px above the topmost channel to 3 px below the bottommost. iMinRow and iMaxRow hold
        /// pixel positions, not rows.
        /// </summary>
        private void lblMeterButton_Click(object sender, EventArgs e)
        {
            if (this.objManager.Count == 0)
                return;
            Label lblIn = (Label)sender;
            int iMeter = (int)lblIn.Tag;
            int iMinRow = int.MaxValue;
            int iMaxRow = int.MinValue;

            clsCircuit objCircuit = new clsCircuit(new int[0]);
            objCircuit.AuxNode = objDevice.AuxChannel;

            foreach (clsBranch objBranch in this.objManager)
            {
                objCircuit.AddTerminal(objBranch.Channel, objBranch.Phase);
                objBranch.Status = BranchStatus.Committed;
                objBranch.ParentID = iMeter;
                if (iMinRow > objBranch.Top)
                    iMinRow = objBranch.Top;
                if (iMaxRow < objBranch.Bottom)
                    iMaxRow = objBranch.Bottom;
            }
            clsCktDisplay objCircuitDisplay = this.lstDisplayedCircuits[iMeter];
            // If the new circuit's ID is 0, the setter replaces it with the meter number.
            objCircuitDisplay.Circuit = objCircuit;
            objCircuitDisplay.SetPosition(iMinRow - 3, iMaxRow + 3);
            objCircuitDisplay.Column = this.objManager.Column;
            objCircuitDisplay.Commit = true;
            // The manager is emptied so the next selection starts fresh.
            this.objManager.Reset();
            this.pnlMeterButtons.Enabled = this.btnCircuitAdd.Enabled = false;

            // determine whether left and right-hand phases are OK
            if (objCircuit.IsAux)
                this.UpdateAuxBranchColumns(objCircuitDisplay);
        }
        /// <summary>
        /// Toggling a circuit's selection works only while the editing controls are shown.
        /// </summary>
        private void lblCircuit_Click(object sender, EventArgs e)
        {
            Label lblIn = (Label)sender;
            int iMeter = (int)lblIn.Tag;
            if (pnlEditButtons.Visible == true)
                this.lstDisplayedCircuits[iMeter].Selected = 
                    !this.lstDisplayedCircuits[iMeter].Selected;
        }
        /// <summary>
        /// Removes one circuit: its channels return to Available, and uncommitting the slot
        /// re-enables its meter button.
        /// </summary>
        private void lblCircuit_DoubleClick(object sender, EventArgs e)
        {
            Label lblIn = (Label)sender;
            int iMeter = (int)lblIn.Tag;
            if (pnlEditButtons.Visible == true)
            {
                foreach (int iChannel in lstDisplayedCircuits[iMeter])
                    lstChannels[iChannel].Status = BranchStatus.Available;
                this.lstDisplayedCircuits[iMeter].Commit = false;

                // determine whether left and right-hand phases are OK
                if (this.lstDisplayedCircuits[iMeter].Circuit.IsAux)
                    this.UpdateAuxBranchColumns(null);
            }
        }
        /// <summary>
        /// Removes every selected circuit the same way, then recomputes the aux columns every time,
        /// since any removed circuit may have been aux.
        /// </summary>
        private void btnCircuitRemove_Click(object sender, EventArgs e)
        {
            for (int iIndex = 0; iIndex < this.lstDisplayedCircuits.Length; iIndex++)
            {
                if (this.lstDisplayedCircuits[iIndex] != null &&
                    this.lstDisplayedCircuits[iIndex].Selected == true)
                {
                    foreach (int iChannel in lstDisplayedCircuits[iIndex])
                        this.lstChannels[iChannel].Status = BranchStatus.Available;
                    this.lstDisplayedCircuits[iIndex].Commit = false;
                }
            }

            // determine whether left and right-hand phases are OK
            UpdateAuxBranchColumns(null);
        }
        /// <summary>
        /// Commits the selection as a legacy circuit, stored in the slot of its lowest-row channel
        /// with that channel number as ParentID. Its ID is the phase count times 100 plus a
        /// position number.
        /// </summary>
        private void btnCircuitAdd_Click(object sender, EventArgs e)
        {
            if (this.objManager.Count == 0)
                return;
            int iFirstChannel = 0;
            int iFirstRow = -1;
            int iFirstCol = -1;
            int iMinRow = int.MaxValue;
            int iMaxRow = int.MinValue;

            clsCircuit objCircuit = new clsCircuit(new int[0]);
            objCircuit.AuxNode = objDevice.AuxChannel;

            foreach (clsBranch objBranch in this.objManager)
            {
                if (iFirstChannel == 0)
                {
                    iFirstChannel = objBranch.Channel;
                    iFirstRow = objBranch.RowIndex;
                    iFirstCol = objBranch.Column;
                }
                objCircuit.AddTerminal(objBranch.Channel, objBranch.Phase);
                objBranch.Status = BranchStatus.Committed;
                // Every branch of a legacy circuit gets its first channel as ParentID, and
                // UpdateAuxBranchColumns compares these values.
                objBranch.ParentID = iFirstChannel;
                if (iMinRow > objBranch.Top)
                    iMinRow = objBranch.Top;
                if (iMaxRow < objBranch.Bottom)
                    iMaxRow = objBranch.Bottom;
            }
            clsCktDisplay objCircuitDisplay = this.lstDisplayedCircuits[iFirstChannel];
            objCircuitDisplay.SetPosition(iMinRow - 3, iMaxRow + 3);
            objCircuitDisplay.Column = this.objManager.Column;
            // A single channel gets 100 + channel, e.g. 107 for channel 7; an aux circuit gets
            // count * 100 + first channel. mbdual/ctdual give count * 100 + (firstRow / count) * 2
            // + column + 1, so a 3-phase circuit from row 3, column 1 gets 304. dual/mbsplit give
            // count * 100 + firstRow / count + 1, so a 2-phase circuit from row 4 gets 203. Other
            // configurations keep the new circuit's ID.
            if (this.objManager.Count == 1)
                objCircuit.ID = 100 + iFirstChannel;
            else if (objCircuit.IsAux == true)
                objCircuit.ID = this.objManager.Count * 100 + iFirstChannel;
            else switch (this.eBranchConfig)
            {
                case BranchConfig.mbdual:
                case BranchConfig.ctdual:
                    objCircuit.ID = (this.objManager.Count * 100) +
                        ((iFirstRow / this.objManager.Count) * 2 + iFirstCol + 1);
                    break;
                case BranchConfig.dual:
                case BranchConfig.mbsplit:
                    objCircuit.ID = (this.objManager.Count * 100) +
                        (iFirstRow / this.objManager.Count + 1);
                    break;
            }
            // Assigned after the ID is set so the label text follows it; IDs of 100 or more leave
            // the text blank.
            objCircuitDisplay.Circuit = objCircuit;
            objCircuitDisplay.Commit = true;            
            this.objManager.Reset();
            this.pnlMeterButtons.Enabled = this.btnCircuitAdd.Enabled = false;

            // determine whether left and right-hand phases are OK
            if (objCircuit.IsAux)
                this.UpdateAuxBranchColumns(objCircuitDisplay);
        }
        /// <summary>
        /// Keeps free aux channels in a column where a new aux circuit can be drawn without its
        /// label crossing another. Called with null after removals, it scans all aux rows and picks
        /// a column; called with a display after a commit, it checks that circuit and may move it
        /// or the free channels. Returns at once when the device has no aux circuit.
        /// </summary>
        void UpdateAuxBranchColumns(clsCktDisplay objCktDisplay)
        {
            if (this.bNoAuxCircuit == true)
                return;

            if (objCktDisplay == null)
            {
                // only do this if a deletion occurred.  Reset phase markers, then determine OK column
                // for the aux circuit.

                int[] iCircuits = new int[2] { 0, 0 };      // last circuit committed in each column
                int[] iRows = new int[2] { 0, 0 };          // last row committed in each column
                int iFoundCol = 0;
                // A committed branch is checked against the last committed branch of its column.
                // The same ParentID more than one channel below it marks a circuit straddling rows
                // of the other column, and free channels then go to the opposite column; otherwise
                // they go to column 0.
                for (int iRow = this.objDevice.AuxChannel; iRow <= this.objDevice.ChannelCount; iRow++)
                {
                    clsBranch objBranch = this.lstChannels[iRow];
                    if (objBranch.Status == BranchStatus.Committed)
                    {
                        if (objBranch.ParentID == iCircuits[objBranch.Column] &&
                            (iRow - iRows[objBranch.Column]) > 1)   // otherwise tirdn-phase circuits won't allow deletions
                        {
                            iFoundCol = 1 - objBranch.Column;
                            break;
                        }
                        iCircuits[objBranch.Column] = objBranch.ParentID;
                        iRows[objBranch.Column] = iRow;
                    }
                }
                for (int iRow = this.objDevice.AuxChannel; iRow <= this.objDevice.ChannelCount; iRow++)
                {
                    clsBranch objBranch = this.lstChannels[iRow];
                    if (objBranch.Status == BranchStatus.Available)
                        objBranch.Column = iFoundCol;
                }
                return;
            }
            else
            {
                // Walks the aux rows in the new circuit's column. A different circuit's branch
                // inside its span, or a circuit starting above it that continues below, means the
                // two overlap, and the new circuit moves to the other column. Otherwise a free
                // channel inside its span sends all free channels to the other column.
                int iSubjectID = -1;
                bool bTwoPhaseCircuitMove = false;
                bool bOpenRowFound = false;

                for (int iRow = this.objDevice.AuxChannel; iRow <= this.objDevice.ChannelCount; iRow++)
                {
                    clsBranch objBranch = this.lstChannels[iRow];
                    if (objBranch.Column == objCktDisplay.Column)
                    {
                        // if the iterator passes through the subject boundaries, check for sameness
                        if (iRow > objCktDisplay.Circuit.FirstNode &&
                            iRow < objCktDisplay.Circuit.LastNode)
                        {
                            if (objBranch.Status == BranchStatus.Committed &&
                                objBranch.ParentID != this.lstChannels[objCktDisplay.Circuit.FirstNode].ParentID)
                            {
                                bTwoPhaseCircuitMove = true;
                                break;
                            }
                            else if (objBranch.Status == BranchStatus.Available)
                                bOpenRowFound = true;
                        }
                        // if a committed branch precedes the subject, set the subjectID
                        if (iRow < objCktDisplay.Circuit.FirstNode &&
                            objBranch.Status == BranchStatus.Committed)
                            iSubjectID = lstChannels[iRow].ParentID;

                        if (objBranch.Status == BranchStatus.Committed &&
                            iRow > objCktDisplay.Circuit.LastNode &&
                            lstChannels[iRow].ParentID == iSubjectID)
                        {
                            bTwoPhaseCircuitMove = true;
                            break;
                        }
                    }
                }
                if (bTwoPhaseCircuitMove == true)
                {
                    // Moves the circuit label and each of its branch labels to the other column.
                    int iCol = 1 - objCktDisplay.Column;
                    objCktDisplay.Column = iCol;
                    foreach (int iBranch in objCktDisplay)
                        this.lstChannels[iBranch].Column = iCol;
                }
                else if (bOpenRowFound == true)
                {
                    int iCol = 1 - objCktDisplay.Column;
                    for (int iRow = this.objDevice.AuxChannel; iRow <= this.objDevice.ChannelCount; iRow++)
                    {
                        clsBranch objBranch = this.lstChannels[iRow];
                        if (objBranch.Status == BranchStatus.Available)
                            objBranch.Column = iCol;
                    }
                }
            }
        }
        #endregion
        #region LOAD/SAVE LOGIC
        /// <summary>
        /// Rebuilds the panel from the original input: the phase map state from iCustomPhase, a
        /// fresh layout, the circuits from the list box, and a new manager. Events stay suppressed
        /// throughout, so setting the check box and options triggers no relayout or phase rewrite;
        /// UpdateControlAccess runs after they are re-enabled.
        /// </summary>
        private void RestoreCircuitBox()
        {
            this.bSuppressEvent = true;
            if (this.iCustomPhase == 0)
            {
                this.chkPhaseMapEnable.Checked = false;
                this.grpPhaseMap.Enabled = false;
            }
            else
            {
                this.chkPhaseMapEnable.Checked = (this.iCustomPhase > 0);
                this.grpPhaseMap.Enabled = true;
            }
            // Starts from the legacy option; ReadCircuitList then sets the option from the device,
            // before the manager is created with the final flex state.
            this.optFlexCircuitsOff.Checked = true;
            LayoutCircuitBox();
            ReadCircuitList();
            this.objManager = new clsSelectionManager(this.optFlexCircuitsOn.Checked, objDevice.AuxChannel);
            this.mnuCustomPhase.Enabled = this.chkPhaseMapEnable.Checked;
            this.bSuppressEvent = false;
            UpdateControlAccess();
        }
        /// <summary>
        /// Sets the circuit type from the device's flex attribute, then commits each circuit from
        /// the list box. Its branches become Committed with ParentID set to the circuit ID, and its
        /// display goes in the slot named by the ID, or by its first node when the ID is over 100.
        /// A flex device whose circuit count reaches the branch count returns before loading any
        /// circuit.
        /// </summary>
        void ReadCircuitList()
        {
            // call instrument property to determine whether controller supports flex circuits,
            optFlexCircuitsOn.Enabled = optFlexCircuitsOn.Checked = 
                objDevice.GetAttribute(EnergyMeter.MeterAttribute.FlexCircuits);
            optFlexCircuitsOff.Checked = !optFlexCircuitsOn.Checked;

            // set the default option and add existing circuits to the list
            if (objDevice.GetAttribute(EnergyMeter.MeterAttribute.FlexCircuits) == true &&
                objDevice.CircuitCount >= objDevice.BranchCount) return;       // flex circuits already updated from device
            foreach (clsCircuit objCircuit in this.lstCircuitsIn.Items)
            {
                int iFirstRow = int.MaxValue;
                int iLastRow = int.MinValue;
                int iColumn = -1;
                // An ID over 100 is a legacy encoding, so the legacy option is selected.
                if (objCircuit.ID > 100)
                    optFlexCircuitsOff.Checked = true;                    // verify flex capability
                foreach (clsCircuit.xTerminal uTerminal in objCircuit)
                {
                    clsBranch objBranch = this.lstChannels[uTerminal.Node];
                    objBranch.Status = BranchStatus.Committed;
                    objBranch.ParentID = objCircuit.ID;
                    iColumn = objBranch.Column;
                    if (iFirstRow > objBranch.Top)
                        iFirstRow = objBranch.Top;
                    if (iLastRow < objBranch.Bottom)
                        iLastRow = objBranch.Bottom;
                }
                int iCommitPos = objCircuit.ID;
                if (iCommitPos > 100)
                    iCommitPos = objCircuit.FirstNode;
                clsCktDisplay objCircuitDisplay = this.lstDisplayedCircuits[iCommitPos];
                if (objCircuitDisplay != null)
                {
                    objCircuitDisplay.Circuit = objCircuit;
                    objCircuitDisplay.SetPosition(iFirstRow - 3, iLastRow + 3);
                    objCircuitDisplay.Column = iColumn;
                    objCircuitDisplay.Commit = true;

                    // determine whether left and right-hand phases are OK
                    if (objCircuit.IsAux)
                        this.UpdateAuxBranchColumns(objCircuitDisplay);
                }
            }
        }
        /// <summary>
        /// Builds the output from committed slots in meter-number order. With phase mapping on,
        /// each terminal takes its channel's current phase (None is skipped), and every free
        /// channel is added as a single-channel circuit with its phase; with mapping off, free
        /// channels are left out.
        /// </summary>
        void WriteCircuitList()
        {
            lstCircuitsOut = new List<clsCircuit>();
            foreach	(clsCktDisplay objDisplayedCircuit in this.lstDisplayedCircuits)
            {
                if (objDisplayedCircuit != null && objDisplayedCircuit.Commit == true)
                {
                    clsCircuit objCircuit = objDisplayedCircuit.Circuit;
                    if (chkPhaseMapEnable.Checked)
                    {
                        foreach (clsCircuit.xTerminal uTerminal in objCircuit)
                        {
                            if (this.lstChannels[uTerminal.Node].Phase != PHASE.None)
                                objCircuit.ChangePhase(uTerminal.Node, this.lstChannels[uTerminal.Node].Phase);
                        }
                    }
                    lstCircuitsOut.Add(objCircuit);
                }
            }
            if (chkPhaseMapEnable.Checked)
            {
                for (int iIndex = 1; iIndex < this.lstChannels.Length; iIndex++)
                {
                    if (this.lstChannels[iIndex] != null &&
                        this.lstChannels[iIndex].Status == BranchStatus.Available)
                        lstCircuitsOut.Add(new clsCircuit(iIndex, this.lstChannels[iIndex].Phase));
                }
            }
        }
        #endregion
        #region UTILITY FUNCTIONS
        /// <summary>
        /// Adds the new label to the source's parent first, so it lives in the same panel, then
        /// copies the look.
        /// </summary>
        void CopyLabelAttributes(Label lblTarget, Label lblSource)
        {
            lblSource.Parent.Controls.Add(lblTarget);
            lblTarget.BorderStyle = lblSource.BorderStyle;
            lblTarget.Size = lblSource.Size;
            lblTarget.TextAlign = lblSource.TextAlign;
            lblTarget.ForeColor = lblSource.ForeColor;
            lblTarget.BackColor = lblSource.BackColor;
        }
        /// <summary>
        /// Adapts layout and instructions to the device and settings. Flex devices get the editing
        /// panel with OK beside Cancel; other devices show editing only when legacy circuits are
        /// enabled in settings, stack OK above Cancel and narrow the form to 440. It then shows
        /// either the meter buttons or Add, depending on the circuit type, and writes numbered RTF
        /// instructions.
        /// </summary>
        void UpdateControlAccess()
        {
            string strSpecificInstructions;
            string strGeneralInstructions;
            string strStepInstructions;
            // apply current configurations to the panel
            if (objDevice.GetAttribute(EnergyMeter.MeterAttribute.FlexCircuits))
            {
                pnlEditButtons.Visible = true;
                btnCircuitOK.Left = btnCircuitCancel.Left - btnCircuitCancel.Margin.Left -
                    btnCircuitOK.Margin.Right - btnCircuitOK.Width;
                btnCircuitOK.Top = btnCircuitCancel.Top;
                MinimumSize = new Size(500, MinimumSize.Height);
            }
            else
            {
                pnlEditButtons.Visible = Config.Default.LegacyCircuits;
                btnCircuitOK.Top = btnCircuitCancel.Top - btnCircuitCancel.Margin.Top -
                    btnCircuitOK.Margin.Bottom - btnCircuitOK.Height;
                btnCircuitOK.Left = btnCircuitCancel.Left;
                MinimumSize = new Size(440, MinimumSize.Height);
                Size = new Size(440, Size.Height);
            }

            // The circuit type choice is offered only when the settings allow legacy circuits and
            // the device supports flex circuits; otherwise the phase map group moves up into its
            // place.
            if (Config.Default.LegacyCircuits && objDevice.GetAttribute(EnergyMeter.MeterAttribute.FlexCircuits))
            {
                grpCircuitType.Visible = true;
                grpPhaseMap.Top = grpCircuitType.Bottom + grpCircuitType.Margin.Bottom + grpPhaseMap.Margin.Top;
                strSpecificInstructions = "Choose the appropriate circuit type for this panel.  Logical Meters are saved in " +
                    "the main board; custom Legacy Circuits are stored in a file on this computer.";
            }
            else
            {
                grpCircuitType.Visible = false;
                grpPhaseMap.Top = grpCircuitType.Top;
                strSpecificInstructions = "Choose whether to use Custom CT Phase Mapping; preloads will pre-populate the " +
                    "branches with 2 or 3 phase designations.";
            }
            // The circuit view stops above the editing panel when that panel is shown, and takes
            // its space when it is hidden.
            if (pnlEditButtons.Visible)
            {
                pnlCircuitView.Height = pnlEditButtons.Top - pnlCircuitView.Top - pnlCircuitView.Margin.Bottom;
                strGeneralInstructions = "Create a " + (this.optFlexCircuitsOn.Checked ?
                    "Logical Meter" : "Legacy Circuit") +
                    " by selecting 1 to 3 adjacent channels in the Circuit Panel.  Right-click to change any " +
                    "custom phase if applicable.";
            }
            else
            {
                pnlCircuitView.Height = pnlEditButtons.Bottom - pnlCircuitView.Top;
                strGeneralInstructions = "You cannot define circuits with this hardware.  " +
                    "Right-click to change custom phase if applicable.";
            }
            if (this.optFlexCircuitsOn.Checked)
            {
                pnlMeterButtons.Visible = true;
                btnCircuitAdd.Visible = false;
                strStepInstructions = "Assign the new meter a number by clicking one of the buttons to the right of the panel.";
            }
            else if (Config.Default.LegacyCircuits)
            {
                pnlMeterButtons.Visible = false;
                btnCircuitAdd.Visible = true;
                strStepInstructions = "Click the [Add] button to define the new meter.";
            }
            else
            {
                pnlMeterButtons.Visible = btnCircuitAdd.Visible = false;
                strStepInstructions = "Click [OK].";
            }
            // Items 1 and 2 form a numbered RTF list; the instruction texts are plain strings
            // spliced into the markup.
            string strRTF = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fnil\fcharset0 Calibri;}}" +
                @"{\viewkind4\uc1\pard{\pntext\f0 1.\tab}{\*\pn\pnlvlbody\pnf0\pnindent0\pnstart1\pndec{\pntxta.}}" +
                @"\fi-360\li360\sl276\slmult1\cf1\lang9\f0\fs20 " + strSpecificInstructions + @"\par" +
                @"{\pntext\f0 2.\tab}" + strGeneralInstructions + @"\par";
            // The bracketed names are read from the buttons' Text, so the help follows their
            // current captions.
            if (pnlEditButtons.Visible)
                strRTF += @"\pard{\pntext\f0 3.\tab}{\*\pn\pnlvlbody\pnf0\pnindent0\pnstart1\pndec{\pntxta.}}" +
                    @"\fi-360\li360\sa200\sl276\slmult1 " + strStepInstructions +
                    @"\par\pard\sl276\slmult1 Other editing controls include:\par\pard\fi-1080\li1440\sl276\slmult1 " +
                    @"[" + btnCircuitRemove.Text + @"]\tab Removes all " +
                    @"selected meters (double-clicking a single meter removes it as well).\par" +
                    @"[" + this.btnCircuitClear.Text + @"]\tab Erases all meters.  " +
                    @"If [OK] is clicked immediately afterwards, all channels will be assigned legacy single-phase circuits.\par" +
                    @"[1][2][3]\tab Populates the remainder of the panel with 1-, 2-, or 3-phase meters.\par[" + 
                    btnCircuitRevert.Text + @"]\tab Restores the circuit panel to its original state.\par}";
            else
                strRTF += @"{\pntext\f0 3.\tab}" + strStepInstructions + @"\par\pard\sl276\slmult1\par}";
            this.txtInstructions.Rtf = strRTF;
        }
        #endregion
    }
}
