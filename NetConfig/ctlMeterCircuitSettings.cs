/*
 * Lets the user view and edit one circuit-level meter setting at a time, picked in a combo box,
 * for every circuit node under the assigned device node, shown in a ctlCircuitPanel grid.
 * AssignNode rebuilds the parameter list and the panel when the device changes. UpdateSettings
 * then reads either the selected parameter, filling the grid, or all parameters, which only fills
 * the objSettings buffer. Every read and write goes through ReadParameter and WriteParameter,
 * which need objDevice.CircuitNumber and objSettings.SelectSource set for the circuit and terminal
 * first. lstValidSettings records which parameters are already buffered, so later reads can skip
 * the device; grid edits, paste and copy-to-all write back through the same path.
 */
using System;
using System.Windows.Forms;
using Instrument;
using Interface;

namespace NetConfig
{
    public partial class ctlMeterCircuitSettings : ctlMeterBase
    {
        /// <summary>
        /// Raised by OnSettingsChanged with this control and the current device as arguments.
        /// </summary>
        public event SettingsChangedHandler SettingsChanged;
        /// <summary>
        /// Re-raised from the panel's CircuitSelected event with the sender and the circuit node;
        /// the panel's index argument is dropped.
        /// </summary>
        public event CircuitSelectedHandler CircuitSelected;

        /// <summary>
        /// The order here sets the order of the combo box items. Each item is stored as the enum
        /// value itself, which the code casts back when reading SelectedItem.
        /// </summary>
        private enum Settings
        {
            CT_Size,
            Breaker_Size,
            Alarm_LLow_Threshold,
            Alarm_LLow_Delay,
            Alarm_Low_Threshold,
            Alarm_Low_Delay,
            Alarm_High_Threshold,
            Alarm_High_Delay,
            Alarm_HHigh_Level,
            Alarm_HHigh_Delay
        }

        /// <summary>
        /// The value of the grid cell last selected, kept by modCircuitPanel_SelectionChanged so
        /// that CopySettings can write it to every matching circuit.
        /// </summary>
        private decimal dCopyValue;
        /// <summary>
        /// Whether the last selected circuit is an aux circuit; copy-to-all writes only to circuits
        /// whose IsAux equals this flag.
        /// </summary>
        private bool bCopyAuxCircuits;

        /// <summary>
        /// One flag for each combo box item, in the same order. A true flag means a full pass has
        /// put that parameter into objSettings for all circuits, so reads can be buffered instead
        /// of going to the device.
        /// </summary>
        private bool[] lstValidSettings;

        /// <summary>
        /// The combo box stays empty until AssignNode runs with a device change.
        /// </summary>
        public ctlMeterCircuitSettings()
        {
            InitializeComponent();
        }

        public override void AssignNode(TreeNode nodeDeviceIn)
        {
            base.AssignNode(nodeDeviceIn);

            // The parameter list depends on the device's attributes, so the combo and the panel
            // are rebuilt only when the device itself changed.
            if (eChangedSettings == ChangedSettings.Device)
            {
                InitializeControls();
                InitializeCircuitPanel();
            }
        }

        /// <summary>
        /// Calls for any other device are ignored. For this device, every buffered parameter is
        /// marked stale so the next poll reads from the device again, and the grid is rebuilt.
        /// </summary>
        public override void InvalidateSettings(EnergyMeter objDeviceIn)
        {
            if (objDevice == objDeviceIn)
            {
                for (int i = 0; i < lstValidSettings.Length; i++)
                    lstValidSettings[i] = false;

                InitializeCircuitPanel();
            }
        }

        /// <summary>
        /// In AllSettings mode values are only cached and nothing is displayed. Otherwise the grid
        /// is cleared and filled for the selected parameter, if one is selected.
        /// </summary>
        public override void UpdateSettings()
        {
            if (AllSettings)
            {
                RefreshAllSettings();
            }
            else
            {
                modCircuitPanel.ClearDisplay();
                if (cboParameters.SelectedIndex >= 0)
                    RefreshSettings();
            }
        }

        /// <summary>
        /// Writes the saved settings object from the main form to every terminal of every circuit,
        /// either for the selected parameter only or for all of them. A failed write marks that
        /// parameter stale. A successful write leaves its flag as it was.
        /// </summary>
        public override void PasteSettings()
        {

            objNewSettings = objMainForm.objSavedSettings;

            for (int i = 0; i < cboParameters.Items.Count; i++)
            {
                if (objMainForm.IsPollCanceled)
                    break;

                if (i == cboParameters.SelectedIndex || AllSettings == true)
                {
                    foreach (TreeNode nodeCircuit in nodeDevice.Nodes)
                    {
                        if (objMainForm.IsPollCanceled)
                            break;

                        clsCircuit objCircuit = (clsCircuit)nodeCircuit.Tag;
                        objDevice.CircuitNumber = objCircuit.ID;
                        foreach (clsCircuit.xTerminal xTerminal in objCircuit)
                        {
                            // Both settings objects must point at the same terminal, so that the
                            // value taken from the saved settings belongs to the terminal being
                            // written.
                            objSettings.SelectSource(xTerminal.Node);
                            objNewSettings.SelectSource(xTerminal.Node);
                            if (!WriteParameter((Settings) cboParameters.Items[i], xTerminal.Phase, objNewSettings, false))
                                lstValidSettings[i] = false;
                        }

                        Application.DoEvents();
                    }
                }
            }

            InitializeCircuitPanel();
        }

        /// <summary>
        /// True when no device read is needed. In AllSettings mode every parameter must be
        /// buffered; otherwise only the selected one must be. With no selection the result is
        /// false.
        /// </summary>
        public override bool SkipSettingsPoll
        {
            get
            {
                if (AllSettings)
                {
                    for (int i = 0; i < cboParameters.Items.Count; i++)
                    {
                        if (!lstValidSettings[i])
                            return false;
                    }

                    return true;
                }
                else
                {
                    return (cboParameters.SelectedIndex >= 0 && lstValidSettings[cboParameters.SelectedIndex]);
                }
            }
        }

        #region Local Methods

        /// <summary>
        /// Rebuilds the parameter list for the current device and keeps the previous choice when it
        /// is still offered. bSuppressEvent stops SelectedIndexChanged from starting a poll while
        /// the items change.
        /// </summary>
        private void InitializeControls()
        {
            bSuppressEvent = true;
            // The selection is saved as the enum's integer value, not as an index, because indexes
            // shift when the item set changes between devices.
            int iSaveSelected = (cboParameters.SelectedIndex < 0 ? -1 : (int)cboParameters.SelectedItem);

            cboParameters.Items.Clear();
            foreach (Settings eValue in Enum.GetValues(typeof(Settings)))
            {
                // Big_Endian devices list only CT_Size and Breaker_Size. Other devices list
                // everything except Breaker_Size: CT_Size plus the eight alarm entries.
                if (objDevice.GetAttribute(EnergyMeter.MeterAttribute.Big_Endian))
                {
                    if (eValue.ToString().Contains("Alarm"))
                        continue;
                }
                else if (eValue == Settings.Breaker_Size)
                {
                    continue;
                }

                cboParameters.Items.Add(eValue);
            }
            // The array is reallocated all false, so every parameter must be read from the device
            // after a rebuild.
            lstValidSettings = new bool[cboParameters.Items.Count];

            if (iSaveSelected >= 0)
                cboParameters.SelectedItem = (Settings)iSaveSelected;
            // If the saved value is not in the new list, SelectedItem leaves nothing selected, so
            // the first item is chosen instead.
            if (cboParameters.SelectedIndex < 0 && cboParameters.Items.Count > 0)
                cboParameters.SelectedIndex = 0;
            bSuppressEvent = false;
        }

        /// <summary>
        /// Sizes the grid from the device's branch count and panel number, with nodeDevice's
        /// circuits as rows.
        /// </summary>
        private void InitializeCircuitPanel()
        {
            BranchConfig eBranchConfig;
            // When reading BranchConfiguration throws, the panel is still built, using
            // BranchConfig.None.
            try
            {
                eBranchConfig = objDevice.BranchConfiguration;
            }
            catch
            {
                eBranchConfig = BranchConfig.None;
            }
            int iBranchCount = objDevice.BranchCount;
            int iAuxCount = objDevice.AuxChannel;

            modCircuitPanel.Initialize(3, eBranchConfig, iBranchCount, objDevice.PanelNumber, nodeDevice, false);
        }

        /// <summary>
        /// Sets the grid's caption and number format for the selected parameter, then reads it for
        /// every terminal and every circuit total. CT and breaker sizes pass "Combined" as the
        /// second display argument; the alarm entries pass null. Thresholds use one decimal place
        /// and the rest use none.
        /// </summary>
        private void RefreshSettings()
        {
            switch ((Settings)cboParameters.SelectedItem)
            {
                case Settings.CT_Size:
                    modCircuitPanel.SetDisplay("CT Size (A)", "Combined", "N0");
                    break;
                case Settings.Breaker_Size:
                    modCircuitPanel.SetDisplay("Breaker (A)", "Combined", "N0");
                    break;
                case Settings.Alarm_LLow_Threshold:
                    modCircuitPanel.SetDisplay("L-Low Thresh (A)", null, "N1");
                    break;
                case Settings.Alarm_LLow_Delay:
                    modCircuitPanel.SetDisplay("L-Low Delay (sec)", null, "N0");
                    break;
                case Settings.Alarm_Low_Threshold:
                    modCircuitPanel.SetDisplay("Low Thresh (A)", null, "N1");
                    break;
                case Settings.Alarm_Low_Delay:
                    modCircuitPanel.SetDisplay("Low Delay (sec)", null, "N0");
                    break;
                case Settings.Alarm_High_Threshold:
                    modCircuitPanel.SetDisplay("High Thresh (A)", null, "N1");
                    break;
                case Settings.Alarm_High_Delay:
                    modCircuitPanel.SetDisplay("High Delay (sec)", null, "N0");
                    break;
                case Settings.Alarm_HHigh_Level:
                    modCircuitPanel.SetDisplay("H-High Thresh (A)", null, "N1");
                    break;
                case Settings.Alarm_HHigh_Delay:
                    modCircuitPanel.SetDisplay("H-High Delay (sec)", null, "N0");
                    break;
                default:
                    break;
            }

            // The device is asked to cache readings only for the length of this pass, and the flag
            // is cleared after the loop, including when the loop ends early on cancel.
            objDevice.CacheReadings = true;
            int iJob = 0;
            int nJobTotal = nodeDevice.Nodes.Count;
            foreach (TreeNode nodeCircuit in nodeDevice.Nodes)
            {
                if (objMainForm.IsPollCanceled)
                    break;

                clsCircuit objCircuit = (clsCircuit)nodeCircuit.Tag;
                objDevice.CircuitNumber = objCircuit.ID;

                foreach (clsCircuit.xTerminal xTerminal in objCircuit)
                {
                    objSettings.SelectSource(xTerminal.Node);
                    // Reads from the buffer when the parameter is already valid, otherwise from
                    // the device, which also stores the value in objSettings.
                    object objValue = ReadParameter((Settings) cboParameters.SelectedItem, xTerminal.Phase,
                                                    lstValidSettings[cboParameters.SelectedIndex]);

                    modCircuitPanel.SetValue(objCircuit.ID, xTerminal.Index, objValue);
                }

                if (modCircuitPanel.IncludesTotals)
                {
                    // When this parameter is already valid the totals source is selected with
                    // PHASE.None, otherwise with phase -1, matching whether ReadParameter reads
                    // buffered or from the device.
                    objSettings.SelectSource(objCircuit,
                                                lstValidSettings[cboParameters.SelectedIndex]
                                                    ? PHASE.None
                                                    : (PHASE) (-1));
                    object objValue = ReadParameter((Settings) cboParameters.SelectedItem, PHASE.None,
                                                    lstValidSettings[cboParameters.SelectedIndex]);

                    // Index -1 is the circuit's totals cell in the panel.
                    modCircuitPanel.SetValue(objCircuit.ID, -1, objValue);
                }

                // Progress as a percentage of circuits done. For example, with 4 circuits the
                // second one reports (2*100)/4 = 50. With no circuits the loop body never runs, so
                // there is no division by zero.
                OnProgressUpdate((++iJob*100)/nJobTotal);
                Application.DoEvents();
            }
            objDevice.CacheReadings = false;
            modCircuitPanel.Invalidate();

            // Marked valid only after a full pass; a canceled poll leaves this parameter to be
            // read again from the device.
            if (!objMainForm.IsPollCanceled)
                lstValidSettings[cboParameters.SelectedIndex] = true;
        }

        /// <summary>
        /// Polls each parameter that is not yet buffered, for every terminal, only to fill
        /// objSettings. The values read are discarded and nothing is shown. Already valid
        /// parameters are skipped.
        /// </summary>
        private void RefreshAllSettings()
        {
            int iJob = 0;
            // Progress counts one job for each circuit of each parameter. For example, 10 circuits
            // and 3 parameters give 30 jobs, so the 15th job reports 50 percent.
            int nJobTotal = nodeDevice.Nodes.Count*cboParameters.Items.Count;

            for (int i = 0; i < cboParameters.Items.Count; i++)
            {
                if (objMainForm.IsPollCanceled)
                    return;

                if (!lstValidSettings[i])
                {
                    objDevice.CacheReadings = true;
                    foreach (TreeNode nodeCircuit in nodeDevice.Nodes)
                    {
                        if (objMainForm.IsPollCanceled)
                            break;

                        clsCircuit objCircuit = (clsCircuit)nodeCircuit.Tag;
                        objDevice.CircuitNumber = objCircuit.ID;

                        foreach (clsCircuit.xTerminal xTerminal in objCircuit)
                        {
                            objSettings.SelectSource(xTerminal.Node);
                            object objValue = ReadParameter((Settings) cboParameters.Items[i], xTerminal.Phase,
                                                            lstValidSettings[i]);
                        }

                        OnProgressUpdate((++iJob*100)/nJobTotal);
                        Application.DoEvents();
                    }
                    objDevice.CacheReadings = false;

                    // As in RefreshSettings, only a pass that was not canceled marks the parameter
                    // valid.
                    if (!objMainForm.IsPollCanceled)
                        lstValidSettings[i] = true;
                }
            }
        }

        /// <summary>
        /// Writes dCopyValue to every terminal of each circuit whose aux flag matches
        /// bCopyAuxCircuits, and updates the grid as it goes. When called off the UI thread it
        /// re-invokes itself on the control's thread and returns, because it touches controls and
        /// the main form's progress bar.
        /// </summary>
        private void CopySettings()
        {
            if (this.InvokeRequired)
            {
                SetMethodCallback d = new SetMethodCallback(CopySettings);
                this.Invoke(d);
                return;
            }

            Application.DoEvents();
            objMainForm.InitialzeProgressBar(0, nodeDevice.Nodes.Count);

            foreach (TreeNode nodeCircuit in nodeDevice.Nodes)
            {
                if (objMainForm.IsPollCanceled)
                    break;

                clsCircuit objCircuit = (clsCircuit)nodeCircuit.Tag;
                // Aux and branch circuits are never mixed: only circuits of the same kind as the
                // selected one are written.
                if (objCircuit.IsAux != bCopyAuxCircuits)
                    continue;

                objDevice.CircuitNumber = objCircuit.ID;

                foreach (clsCircuit.xTerminal xTerminal in objCircuit)
                {
                    objSettings.SelectSource(xTerminal.Node);
                    // On success the grid shows the copied value. On failure the terminal is read
                    // back from the device, so the cell shows what the meter actually holds or an
                    // error text.
                    if (WriteParameter((Settings) cboParameters.SelectedItem,
                                                xTerminal.Phase, dCopyValue, false))
                    {
                        modCircuitPanel.SetValue(objCircuit.ID, xTerminal.Index, dCopyValue);
                    }
                    else
                    {
                        object objValue = ReadParameter((Settings)cboParameters.SelectedItem, xTerminal.Phase, false);
                        modCircuitPanel.SetValue(objCircuit.ID, xTerminal.Index, objValue);
                    }
                }

                if (modCircuitPanel.IncludesTotals)
                {
                    // Circuit totals are always re-read from the device after the terminals
                    // change.
                    objSettings.SelectSource(objCircuit, PHASE.None);
                    object objValue = ReadParameter((Settings) cboParameters.SelectedItem, PHASE.None, false);
                    modCircuitPanel.SetValue(objCircuit.ID, -1, objValue);
                }

                objMainForm.ProgressBarValue++;
                Application.DoEvents();
            }

            modCircuitPanel.Invalidate();
            objMainForm.TerminateProgressBar();
        }

        /// <summary>
        /// Returns a decimal value, -1 when the value is unsupported or missing, or an exception
        /// message string that the panel shows in place of a number. Only CT_Size and Breaker_Size
        /// have cases here; other settings leave dResult at -1. The loop allows one retry, for an
        /// InterfaceException with ErrorNum 12 on the first attempt.
        /// </summary>
        private object ReadParameter(Settings eSetting, PHASE ePhase, bool bBuffered)
        {
            decimal dResult = -1;
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    switch (eSetting)
                    {
                        case Settings.CT_Size:
                            // A buffered read takes the value under PHASE.None from the source
                            // last chosen with objSettings.SelectSource, not the value for ePhase.
                            if (bBuffered)
                                dResult = objSettings.GetCTPrimary(PHASE.None).Value;
                            else
                            {
                                dResult = objDevice.GetCTPrimary(ePhase);
                                // A device read also stores the value into the buffer for the
                                // selected source, which is what lets later buffered reads skip
                                // the device.
                                objSettings.SetCTPrimary(PHASE.None, dResult);
                            }
                            break;
                        case Settings.Breaker_Size:
                            if (bBuffered)
                                dResult = objSettings.GetBreakerSize(PHASE.None).Value;
                            else
                            {
                                dResult = objDevice.GetBreakerSize(ePhase);
                                objSettings.SetBreakerSize(PHASE.None, dResult);
                            }
                            break;
                        default:
                            break;
                    }

                    return dResult;
                }
                catch (NotSupportedException)
                {
                    return -1m;
                }
                catch (NullReferenceException ex)
                {
                    // A missing buffered value shows as -1, while a failing device read shows the
                    // exception text.
                    if (bBuffered)
                        return -1m;
                    else
                        return ex.Message;
                }
                catch (InterfaceException ex)
                {
                    // Error 12 on the first attempt falls out of the catch and the loop tries
                    // again. Any other code, or a second error 12, returns the message.
                    if (ex.ErrorNum != 12 || i > 0)
                        return ex.Message;
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }

            return null;
        }

        /// <summary>
        /// Accepts a boxed decimal, or a clsDeviceSettings whose value for the parameter is copied.
        /// A null value counts as success with nothing written. Any other type, matched by exact
        /// GetType, fails. Returns false when the write throws.
        /// </summary>
        private bool WriteParameter(Settings eSetting, PHASE ePhase, object objValue, bool bWarning)
        {
            // This local shadows the objSettings field. Code below uses this.objSettings when it
            // means the buffer.
            clsDeviceSettings objSettings = null;
            decimal dPrimary = 0;
            if (objValue == null)
                return true;
            else if (objValue.GetType() == typeof(clsDeviceSettings))
                objSettings = (clsDeviceSettings)objValue;
            else if (objValue.GetType() == typeof(decimal))
                dPrimary = (decimal)objValue;
            else
                return false;

            try
            {
                switch (eSetting)
                {
                    case Settings.CT_Size:
                        if (objSettings == null)
                        {
                            objDevice.SetCTPrimary(ePhase, dPrimary);
                            // Keeps the buffer in step with the device after a successful write,
                            // so a later buffered read sees the new value.
                            this.objSettings.SetCTPrimary(PHASE.None, dPrimary);
                        }
                        else
                            WriteParameter(eSetting, ePhase, objSettings.GetCTPrimary(PHASE.None), false);
                        break;
                    case Settings.Breaker_Size:
                        if (objSettings == null)
                        {
                            objDevice.SetBreakerSize(ePhase, dPrimary);
                            this.objSettings.SetBreakerSize(PHASE.None, dPrimary);
                        }
                        else
                            WriteParameter(eSetting, ePhase, objSettings.GetBreakerSize(PHASE.None), false);
                        break;
                    default:
                        break;
                }
            }
            catch (NotSupportedException)
            {
                // The read-only notice appears only for edits made directly in the grid; paste and
                // copy-to-all pass false and fail quietly.
                if (bWarning)
                    MessageBox.Show("These settings are Read-Only.",
                                 "NetConfig Circuit Settings",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Exclamation);
                return false;
            }
            catch
            {
                return false;
            }

            return true;
        }

        private void OnSettingsChanged()
        {
            if (SettingsChanged != null)
                SettingsChanged(this, objDevice);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Skipped while InitializeControls refills the list, so rebuilding the items does not
        /// start a device poll.
        /// </summary>
        private void cboParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bSuppressEvent) UpdateSettings();
        }

        private void modCircuitPanel_CircuitSelected(Object sender, TreeNode nodeCircuit, int iIndex)
        {
            if (CircuitSelected != null)
                CircuitSelected(sender, nodeCircuit);
        }

        /// <summary>
        /// Writes an edited cell to the device. iIndex -1 is the circuit's totals cell and any
        /// other value is a terminal index. Cells are always re-read from the device afterwards, so
        /// the grid shows what was actually stored.
        /// </summary>
        private void modCircuitPanel_ValueChanged(Object sender, TreeNode nodeCircuit, int iIndex, decimal dValue)
        {
            clsCircuit objSelectedCircuit = (clsCircuit)nodeCircuit.Tag;
            objDevice.CircuitNumber = objSelectedCircuit.ID;
            // A write to the totals cell goes to the whole circuit with PHASE.None. On success
            // each terminal is re-read to show the values it received; on failure only the total
            // is re-read, which puts the old value back.
            if (iIndex < 0)
            {
                objSettings.SelectSource(objSelectedCircuit);
                if (WriteParameter((Settings)cboParameters.SelectedItem, PHASE.None, dValue, true))
                {
                    foreach (clsCircuit.xTerminal xTerminal in objSelectedCircuit)
                    {
                        objSettings.SelectSource(xTerminal.Node);
                        object objNewValue = ReadParameter((Settings) cboParameters.SelectedItem, xTerminal.Phase, false);
                        modCircuitPanel.SetValue(objSelectedCircuit.ID, xTerminal.Index, objNewValue);
                    }
                }
                else
                {
                    object objNewValue = ReadParameter((Settings)cboParameters.SelectedItem, PHASE.None, false);
                    modCircuitPanel.SetValue(objSelectedCircuit.ID, -1, objNewValue);
                }
            }
            else
            {
                objSettings.SelectSource(objSelectedCircuit.Node(iIndex));
                // A terminal write changes the circuit total, so the total is re-read on success.
                // On failure the terminal cell is re-read to undo the edit shown.
                if (WriteParameter((Settings) cboParameters.SelectedItem,
                                    objSelectedCircuit.Phase(iIndex), dValue, true))
                {
                    if (modCircuitPanel.IncludesTotals)
                    {
                        objSettings.SelectSource(objSelectedCircuit);
                        object objNewValue = ReadParameter((Settings)cboParameters.SelectedItem, PHASE.None, false);
                        modCircuitPanel.SetValue(objSelectedCircuit.ID, -1, objNewValue);
                    }
                }
                else
                {
                    object objNewValue = ReadParameter((Settings)cboParameters.SelectedItem,
                                    objSelectedCircuit.Phase(iIndex), false);
                    modCircuitPanel.SetValue(objSelectedCircuit.ID, iIndex, objNewValue);
                }
            }
        }

        /// <summary>
        /// Shows the copy-to-all panel only for a real circuit cell holding a usable number. A
        /// missing circuit, the -1 that ReadParameter returns for an unsupported value, and
        /// decimal.MaxValue all hide it.
        /// </summary>
        private void modCircuitPanel_SelectionChanged(Object sender, TreeNode nodeCircuit, int iIndex,
                                                        decimal dValue)
        {
            if (nodeCircuit == null || dValue == -1 || dValue == decimal.MaxValue)
            {
                pnlCopy.Visible = false;
                return;
            }

            clsCircuit objSelectedCircuit = (clsCircuit)nodeCircuit.Tag;
            dCopyValue = dValue;
            bCopyAuxCircuits = objSelectedCircuit.IsAux;
            // The button caption tells which kind of circuit the copy will reach, matching the
            // filter in CopySettings.
            btnCopy.Text = bCopyAuxCircuits ? "Aux Ckts" : "Branches";
            pnlCopy.Visible = true;
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // The copy runs through the main form's Poll with a status text such as "Copying
            // setting to all Aux Circuits...".
            objMainForm.Poll(CopySettings, "Copying setting to all " + (bCopyAuxCircuits ? "Aux" : "Branch") + " Circuits...");
        }
        #endregion
    }
}
