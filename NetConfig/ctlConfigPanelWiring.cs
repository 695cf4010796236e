/*
 * Edits a meter's wiring setup (wiring type, neutral, grounding) and, when the loaded
 * configuration allows it, the CT and VT placement, CT reversal and line association, drawn as a
 * clickable grid. SetConfiguration copies a WiringConfig into the controls and the private arrays,
 * GetConfiguration builds a new WiringConfig from them, and ValidateSettings checks the CT and VT
 * counts. The arrays are the single state shared by the mouse handlers and the redraw code: clicks
 * change lstCTLocations, lstCTReversals, lstLineAssoc or lstVTLocations, then UpdateCTMatrix or
 * UpdateVTMatrix redraws from them. bSuppressEvent keeps the change handlers from rewriting the
 * controls while a configuration is being loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Instrument;

namespace NetConfig
{
    public partial class ctlConfigPanelWiring : ctlConfigPanel
    {
        public ctlConfigPanelWiring()
        {
            // InitializeControls builds its arrays from the designer-created controls, so it must
            // run after this call.
            InitializeComponent();
            InitializeControls();
        }

        /// <summary>
        /// Interface to the wiring config panel.
        /// </summary>
        /// <returns>A WiringConfig object that contains the panel config.</returns>
        public override object GetConfiguration()
        {
            // A disabled panel contributes no configuration.
            if (Enabled == false)
                return null;

            // Create WiringConfig
            GROUND ground = GROUND.UNGROUNDED;
            // If both boxes were checked, plain grounding would win; the check-box handlers
            // normally keep at most one checked.
            if (chkGround.Checked)
                ground = GROUND.GROUNDED;
            else if (chkResistanceGnd.Checked)
                ground = GROUND.RESISTANCE_GROUNDED;
            // Unboxing SelectedItem into WIRING requires the combo to have a selection.
            WiringConfig config = new WiringConfig((WIRING)cboWiring.SelectedItem, chkNeutral.Checked, ground);

            // Only phases A to C are copied for VT and CT locations; the neutral entry of
            // lstCTLocations is not written here.
            if (bVariableCTs)
            {
                for (int i = PHASE_A; i <= PHASE_C; i++)
                {
                    config.SetVTLocation((PHASE)i, lstVTLocations[i]);
                    config.SetCTLocation((PHASE)i, lstCTLocations[i]);
                }
            }

            if (bReversibleCTs)
            {
                for (int i = PHASE_A; i <= PHASE_C; i++)
                    config.SetCTReversal((PHASE)i, lstCTReversals[i]);
            }

            if (bLineAssoc)
            {
                // Line association covers all four columns, neutral included, because lstLineAssoc
                // holds one row index per line from A to N.
                for (int i = PHASE_A; i <= PHASE_N; i++)
                    config.SetLineAssociation((PHASE)i, (PHASE)lstLineAssoc[i]);
            }

            base.GetConfiguration();
            return config;
        }

        /// <summary>
        /// Interface from the segment info class to the config panel class.
        /// </summary>
        /// <param name="objConfiguration">The WiringConfig object that contains the config.</param>
        public override void SetConfiguration(object objConfiguration)
        {
            base.SetConfiguration(objConfiguration);

            // The base class still receives a null configuration; only the panel's own fields are
            // left unchanged.
            if (objConfiguration == null)
                return;

            WiringConfig config = (WiringConfig)objConfiguration;

            // Without this, setting the combo below would run cboWiring_SelectedIndexChanged,
            // which overwrites the neutral and ground boxes and iMeterPhaseCount with defaults for
            // that wiring.
            bSuppressEvent = true;

            cboWiring.SelectedItem = config.Wiring;
            chkNeutral.Checked = config.Neutral;
            // Both boxes come from one enum value, so at most one ends up checked even though the
            // exclusion handlers are suppressed.
            chkGround.Checked = config.Ground == GROUND.GROUNDED;
            chkResistanceGnd.Checked = config.Ground == GROUND.RESISTANCE_GROUNDED;
            iMeterPhaseCount = config.MeterPhaseCount;

            bVariableCTs = config.GetAttribute(WiringConfig.WiringAttribute.VariableCTs);
            bReversibleCTs = config.GetAttribute(WiringConfig.WiringAttribute.ReversibleCTs);
            bLineAssoc = config.GetAttribute(WiringConfig.WiringAttribute.LineAssoc);
            bNeutralCT = config.GetAttribute(WiringConfig.WiringAttribute.NeutralCT);

            // CT data has a neutral entry, but lstVTLocations has only three, so the loop breaks
            // at N before reading a VT location.
            for (int i = PHASE_A; i <= PHASE_N; i++)
            {
                lstLineAssoc[i] = (int)config.GetLineAssociation((PHASE)i);
                lstCTLocations[i] = config.GetCTLocation((PHASE)i);
                lstCTReversals[i] = config.GetCTReversal((PHASE)i);
                if (i == PHASE_N) break;
                lstVTLocations[i] = config.GetVTLocation((PHASE)i);
            }

            bSuppressEvent = false;

            // Redraws only after suppression is lifted, so the grid reflects the loaded arrays and
            // attribute flags.
            RefreshGraphics();
        }

        /// <summary>
        /// Checks if all required controls are setup correctly.
        /// </summary>
        /// <returns>True if all required controls are setup correctly, false otherwise.</returns>
        protected override bool ValidateSettings()
        {
            // With fixed CTs there is nothing the user can place, so only variable-CT setups are
            // checked.
            if (bVariableCTs)
            {
                int iCountCTs = 0;
                int iCountVTs = 0;
                for (int i = PHASE_A; i <= PHASE_C; i++)
                {
                    if (lstCTLocations[i]) iCountCTs++;
                    if (lstVTLocations[i]) iCountVTs++;
                }

                // At least one CT and no more CTs or VTs than meter phases; zero VTs is accepted.
                // With iMeterPhaseCount 2 and CTs on A, B and C, the count 3 fails.
                if (iCountCTs < 1 || iCountCTs > iMeterPhaseCount || iCountVTs > iMeterPhaseCount)
                    return false;
            }


            return true;
        }

        private void InitializeControls()
        {
            // Hide inherited EditKey since it's not used.
            modEditKey.Hidden = true;

            cboWiring.Items.AddRange(
                new object[]
                {
                    WIRING.PHASE_2ELEMENTS_3WIRE,
                    WIRING.PHASE_3ELEMENTS_3WIRE,
                    WIRING.PHASE_3ELEMENTS_4WIRE,
                    WIRING.PHASE_2ELEMENTS_4WIRE,
                    WIRING.PHASE_1ELEMENT,
                    WIRING.PHASE_2ELEMENTS_2WIRE
                });
            // These are added after the designer's handlers, so for each control the specific
            // handler runs first and ControlSetting_Changed second.
            cboWiring.SelectedIndexChanged += new EventHandler(this.ControlSetting_Changed);
            chkNeutral.CheckedChanged += new EventHandler(this.ControlSetting_Changed);
            chkGround.CheckedChanged += new EventHandler(this.ControlSetting_Changed);
            chkResistanceGnd.CheckedChanged += new EventHandler(this.ControlSetting_Changed);

            // Indexed [row, column]; each picture's Tag equals row * 4 + column, which the CT
            // mouse handlers split back with / 4 and % 4. Rows match the current labels and
            // columns the lines in lstLineAssoc.
            lstPictureBoxesCT = new PictureBox[,]
            { 
              {picImageCT00, picImageCT01, picImageCT02, picImageCT03}, 
              {picImageCT10, picImageCT11, picImageCT12, picImageCT13}, 
              {picImageCT20, picImageCT21, picImageCT22, picImageCT23}, 
              {picImageCT30, picImageCT31, picImageCT32, picImageCT33}
            };

            lstPictureBoxesVT = new PictureBox[]
            { 
              picImageVT0, 
              picImageVT1, 
              picImageVT2,
              picImageVT3
            };

            lstCurrentLabels = new Label[]
            { 
              lblPhaseA, 
              lblPhaseB, 
              lblPhaseC,
              lblPhaseN
            };

            lstVoltageLabels = new Label[]
            {
                lblLine1,
                lblLine2,
                lblLine3,
                lblLineN
            };

            // Shows the transformer behind the first VT slot until UpdateVTMatrix sets each
            // background from lstVTLocations.
            lstPictureBoxesVT[PHASE_A].BackgroundImage = lstGraphicsVT.Images[INDEX_VT_TRANSFORMER];
        }

        private void cboWiring_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selection is read before the suppression check, so a selection is needed even
            // while loading.
            WIRING wiring = (WIRING)cboWiring.SelectedItem;
            if (bSuppressEvent)
                return;

            switch (wiring)
            {
                case WIRING.PHASE_1ELEMENT:
                // Setting chkNeutral.Checked here can fire chkNeutral_CheckedChanged, which
                // redraws before this handler's own redraw.
                case WIRING.PHASE_2ELEMENTS_2WIRE:
                    // Force neutral to be checked whenever we set the combo this way,
                    // and force checkNeutral control not to be enabled.
                    chkNeutral.Checked = true;
                    chkNeutral.Enabled = false;
                    chkGround.Checked = chkResistanceGnd.Checked = false;
                    chkGround.Enabled = chkResistanceGnd.Enabled = false;
                    // One element counts as one meter phase, the two-element two-wire case as
                    // three.
                    iMeterPhaseCount = wiring == WIRING.PHASE_1ELEMENT ? 1 : 3;
                    break;
                case WIRING.PHASE_2ELEMENTS_4WIRE:
                    // Re-enable the neutral check; grounding stays disabled.
                    chkNeutral.Enabled = true;
                    chkGround.Checked = chkResistanceGnd.Checked = false;
                    chkGround.Enabled = chkResistanceGnd.Enabled = false;
                    // Two-element four-wire counts two phases with neutral and one without,
                    // matching chkNeutral_CheckedChanged.
                    iMeterPhaseCount = chkNeutral.Checked ? 2 : 1;
                    break;
                case WIRING.PHASE_2ELEMENTS_3WIRE:
                case WIRING.PHASE_3ELEMENTS_3WIRE:
                case WIRING.PHASE_3ELEMENTS_4WIRE:
                    // Re-enable the neutral check and the grounding check boxes.
                    chkNeutral.Enabled = true;
                    chkGround.Enabled = chkResistanceGnd.Enabled = true;
                    // Of the three-wire and four-wire types, only the two-element three-wire type
                    // turns the neutral on.
                    chkNeutral.Checked = wiring == WIRING.PHASE_2ELEMENTS_3WIRE;
                    iMeterPhaseCount = 3;
                    break;
                default:
                    break;
            }

            RefreshGraphics();
        }

        private void chkNeutral_CheckedChanged(object sender, EventArgs e)
        {
            if (bSuppressEvent)
                return;

            // Only this wiring type ties the phase count to the neutral box; the others set it in
            // cboWiring_SelectedIndexChanged.
            if ((WIRING)cboWiring.SelectedItem == WIRING.PHASE_2ELEMENTS_4WIRE)
                    iMeterPhaseCount = chkNeutral.Checked ? 2 : 1;

            RefreshGraphics();
        }

        private void chkGround_CheckedChanged(object sender, System.EventArgs e)
        {
            if (bSuppressEvent)
                return;

            // Unchecking the other box fires its handler, but that box is then unchecked, so the
            // exchange ends there.
            if (chkGround.Checked)
                chkResistanceGnd.Checked = false;
        }

        private void chkResistanceGnd_CheckedChanged(object sender, System.EventArgs e)
        {
            if (bSuppressEvent)
                return;

            if (chkResistanceGnd.Checked)
                chkGround.Checked = false;
        }

        private void RefreshGraphics()
        {
            // Display CT graphics to reflect what check boxes and combo box are set to.
            int iCountCTs = 3;

            // If the CTs are hard-wired, ignore all inputs and just hard-wire the graphics.
            if (!bVariableCTs)
            {
                // Fixed CTs follow the wiring type; the default count of 3 is kept when CTs are
                // variable.
                switch ((WIRING)cboWiring.SelectedItem)
                {
                    case WIRING.PHASE_1ELEMENT:
                        iCountCTs = 1;
                        break;
                    case WIRING.PHASE_2ELEMENTS_4WIRE:
                        iCountCTs = chkNeutral.Checked ? 2 : 1;
                        break;
                    case WIRING.PHASE_2ELEMENTS_3WIRE:
                    case WIRING.PHASE_3ELEMENTS_3WIRE:
                    case WIRING.PHASE_3ELEMENTS_4WIRE:
                    case WIRING.PHASE_2ELEMENTS_2WIRE:
                        iCountCTs = 3;
                        break;
                    default:
                        break;
                }
            }

            // A phase label shows only for i below the count; UpdateCTMatrix draws no CT in a row
            // whose label is hidden. For two-element four-wire without neutral, only phase A
            // shows.
            for (int i = PHASE_A; i <= PHASE_C; i++)
                lstCurrentLabels[i].Visible = (i < iCountCTs);

            lstCurrentLabels[PHASE_N].Visible = bNeutralCT;

            if (chkNeutral.Checked)
            {
                // Puts the phase labels just right of the neutral column (132 + 44 = 176); without
                // neutral they slide over the hidden column.
                pnlPhaseLabels.Left = pnlNeutral.Left + pnlNeutral.Width;
                lstPictureBoxesVT[PHASE_N].Visible = pnlNeutral.Visible = true;
                lstPictureBoxesVT[PHASE_N].Image = lstGraphicsVT.Images[INDEX_VT_NONE];
            }
            else
            {
                lstPictureBoxesVT[PHASE_N].Visible = pnlNeutral.Visible = false;
                pnlPhaseLabels.Left = pnlNeutral.Left;
            }

            // VT symbols are editable and shown only with variable CTs.
            pnlVTSymbols.Visible = bVariableCTs;

            UpdateCTMatrix();
            UpdateVTMatrix();
        }

        private void lblPhase_MouseEnter(object sender, System.EventArgs e)
        {
            // Tag holds the phase index set in the designer, 0 to 3.
            int iPhase = (int)((Control)sender).Tag;

            // Update Color display
            if (bVariableCTs)
                lstCurrentLabels[iPhase].BackColor = eColorHilite;
        }

        private void lblPhase_MouseLeave(object sender, System.EventArgs e)
        {
            int iPhase = (int)((Control)sender).Tag;

            // Update Color display
            lstCurrentLabels[iPhase].BackColor = eColorNormal;
        }

        private void lblPhase_Click(object sender, System.EventArgs e)
        {
            // The highlight color also acts as the enabled flag: MouseEnter sets it only with
            // variable CTs.
            int iPhase = (int)((Control)sender).Tag;

            // Do nothing if I haven't been hilited
            if (lstCurrentLabels[iPhase].BackColor != eColorHilite)
                return;

            lstCTLocations[iPhase] = !lstCTLocations[iPhase];

            UpdateCTMatrix();
            ControlSetting_Changed(sender, e);
        }

        private void picImageCT_MouseEnter(object sender, System.EventArgs e)
        {
            int iIndex = ((int)((Control)sender).Tag);
            // Example: Tag 9 gives row 2, column 1.
            int iRow = iIndex / 4;
            int iCol = iIndex % 4;

            // The cell lights in every case but one: its row is already associated with this
            // column, it has a CT, and CTs are not reversible. Its row label must be visible and
            // line association enabled.
            if (lstCurrentLabels[iRow].Visible && bLineAssoc && ((iRow != lstLineAssoc[iCol])    // Not special case 1.
                                                        || ((bReversibleCTs && lstCTLocations[iRow]) // Special case 2.
                                                        || (iRow == lstLineAssoc[iCol]               // Special case 3.
                                                        && !lstCTLocations[iRow]))))
                lstPictureBoxesCT[iRow, iCol].BackColor = eColorHilite;
        }

        private void picImageCT_MouseLeave(object sender, System.EventArgs e)
        {
            int iIndex = ((int)((Control)sender).Tag);
            int iRow = iIndex / 4;
            int iCol = iIndex % 4;

            lstPictureBoxesCT[iRow, iCol].BackColor = eColorNormal;
        }

        private void picImageCT_Click(object sender, System.EventArgs e)
        {
            int iIndex = (int)((Control)sender).Tag;
            int iRow = iIndex / 4;
            int iCol = iIndex % 4;

            // Do nothing if I haven't been hilited
            if (lstPictureBoxesCT[iRow, iCol].BackColor != eColorHilite)
                return;

            // Special case 1: add a CT location; line association remains unchanged.
            // Special case 2: if CTs are reversible, change reverse/normal CT.
            // Special case 3: clicked phase already has the association, but no CT.
            // General case: reassociate phase with CT.
            bool bHadCT = lstCTLocations[iRow];
            // Any accepted click places a CT on the row, whichever case applies.
            lstCTLocations[iRow] = true;
            if (iRow == lstLineAssoc[iCol])
            {
                // Clicking the cell that already holds this row's CT toggles normal and reverse
                // when CTs are reversible.
                if (bReversibleCTs && bHadCT)
                    lstCTReversals[iRow] = !lstCTReversals[iRow];
            }
            else
            {
                // Swaps associations so each row stays tied to one column. With associations
                // [0,1,2,3], clicking row 1, column 0 sets column 1 to 0, then column 0 to 1,
                // giving [1,0,2,3]. The neutral column joins the search only with a neutral CT.
                for (int i = PHASE_A; i <= (bNeutralCT ? PHASE_N : PHASE_C); i++)
                {
                    if (i != iCol && lstLineAssoc[i] == iRow)
                    {
                        lstLineAssoc[i] = lstLineAssoc[iCol];
                        break;
                    }
                }
                lstLineAssoc[iCol] = iRow;

                // Clears the highlight so a second click, before the pointer leaves and re-enters,
                // is ignored.
                picImageCT_MouseLeave(sender, e);
            }

            UpdateCTMatrix();
            ControlSetting_Changed(sender, e);
        }

        private void UpdateCTMatrix()
        {
            // Update Matrix display
            for (int i = PHASE_A; i <= PHASE_N; i++)
            {
                bool bCT = false;

                for (int j = PHASE_A; j <= PHASE_N; j++)
                {
                    // The first column associated with this visible row that has a CT gets the
                    // normal or reversed CT image; later columns in the row get pass-through and
                    // earlier ones none. With row 1 tied to column 2: none, none, CT,
                    // pass-through.
                    if (lstCurrentLabels[i].Visible && lstLineAssoc[j] == i && lstCTLocations[i])
                    // Special cases 1, 2 and 3.
                    {
                        lstPictureBoxesCT[i, j].Image = lstGraphicsCT.Images[lstCTReversals[i] ? INDEX_CT_REVERSE : INDEX_CT_NORMAL];
                        bCT = true;
                    }
                    else if (bCT)
                    {
                        lstPictureBoxesCT[i, j].Image = lstGraphicsCT.Images[INDEX_CT_PASSTHRU];
                    }
                    else
                    {
                        lstPictureBoxesCT[i, j].Image = lstGraphicsCT.Images[INDEX_CT_NONE];
                    }
                }
            }
        }

        private void picImageVT_MouseEnter(object sender, System.EventArgs e)
        {
            // Only VT slots 0 to 2 have these handlers wired; slot 3 is never highlighted.
            int iPhase = (int)((Control)sender).Tag;

            // Update Color display
            lstPictureBoxesVT[iPhase].BackColor = eColorHilite;
        }

        private void picImageVT_MouseLeave(object sender, System.EventArgs e)
        {
            int iPhase = (int)((Control)sender).Tag;

            // Update Color display
            lstPictureBoxesVT[iPhase].BackColor = eColorNormal;
        }

        private void picImageVT_Click(object sender, System.EventArgs e)
        {
            int iPhase = (int)((Control)sender).Tag;

            // Do nothing if I haven't been hilited
            if (lstPictureBoxesVT[iPhase].BackColor != eColorHilite)
                return;

            // Toggles the VT on that phase; ValidateSettings later limits how many may be set.
            lstVTLocations[iPhase] = !lstVTLocations[iPhase];

            UpdateVTMatrix();
            ControlSetting_Changed(sender, e);
        }

        private void lblLine_Click(object sender, System.EventArgs e)
        {
            // Follows the other click handlers: it acts only when the label carries the highlight
            // color.
            int iPhase = (int)((Control)sender).Tag;

            // Do nothing if I haven't been hilited
            if (lstVoltageLabels[iPhase].BackColor != eColorHilite)
                return;
            ControlSetting_Changed(sender, e);
        }

        private void UpdateVTMatrix()
        {
            // Packs the VT flags into a row index 0 to 7 for the lookup tables: A = 4, B = 2, C =
            // 1. VTs on A and C give 5.
            int iValue = (lstVTLocations[PHASE_A] ? 4 : 0) + (lstVTLocations[PHASE_B] ? 2 : 0) + (lstVTLocations[PHASE_C] ? 1 : 0);

            // Update Matrix display
            for (int i = PHASE_A; i <= PHASE_C; i++)
            {
                // N-line voltage references have a simplified VT set
                lstPictureBoxesVT[i].Image = lstGraphicsVT.Images[chkNeutral.Checked ? lstVTGraphicsLN[iValue, i] : lstVTGraphicsLL[iValue, i]];
                // The foreground comes from the neutral or line-to-line table; with index 5 and
                // neutral, the three slots get the A-or-B, B-bypass and C-with-A-or-B images. The
                // background shows a transformer only where a VT is placed.
                lstPictureBoxesVT[i].BackgroundImage = lstGraphicsVT.Images[lstVTLocations[i] ? INDEX_VT_TRANSFORMER : INDEX_VT_BACKGROUND];
            }

        }
    }
}
