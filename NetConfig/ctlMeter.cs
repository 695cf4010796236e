/*
 * Shows the tab pages for one energy meter tree node and picks which pages appear by the node
 * kind: a plain meter, a board, or a circuit under a board. The Show…Tabs methods record the form,
 * node, device and circuit number, then ShowTabs rebuilds the page list, gives each page's control
 * the device node and refreshes the selected page. Refreshes run through objMainForm.Poll, which
 * calls RefreshSettings, WriteSettings or RefreshReadings; these move onto the UI thread and call
 * the single ctlMeterBase control in each page. The static ctlMeterBase.AllSettings flag says
 * whether one page or all pages take part. One of the Show…Tabs methods must run before the other
 * public methods, because it sets objMainForm and objSettings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Instrument;

namespace NetConfig
{
    public partial class ctlMeter : UserControl
    {
        public delegate void CircuitSelectedHandler(object sender, TreeNode nodeCircuit);

        /// <summary>
        /// Raised when the circuit settings or circuit readings page reports a circuit; the child's
        /// sender and node are passed on unchanged.
        /// </summary>
        public event CircuitSelectedHandler CircuitSelected;                // Public event declaration.
        public event EventHandler NewCircuitPanel;                          // Public event declaration.
        public event EventHandler MeterLocationChanged;                     // Public event declaration.

        /// <summary>
        /// None is only the starting value, so the first ShowTabs call always differs from eConfig
        /// and builds the page list.
        /// </summary>
        private enum Configuration { None, Meter, MCMBoard, MCMSlave };
        /// <summary>
        /// Parameterless delegate used to re-run RefreshSettings, WriteSettings or RefreshReadings
        /// on the UI thread through Invoke.
        /// </summary>
        private delegate void SetMethodCallback();                          // This is a required declaration

        private frmMain objMainForm;                                        // Calling form

        private EnergyMeter objDevice = null;                               // Current energy meter
        private TreeNode nodeDevice = null;                                 // Current node
        private TreeNode nodeCircuit = null;                                // Current circuit

        /// <summary>
        /// Filled once in the constructor from all ten designer pages, before ShowTabs removes any,
        /// so it still reaches controls whose pages are hidden.
        /// </summary>
        private ctlMeterBase[] lstMeterControls;                            // List of all meter control objects
        private clsDeviceSettings objSettings;                              // Save/Restore info for meter configuration

        /// <summary>
        /// ShowTabs rebuilds the page list only when the requested configuration differs from this
        /// value.
        /// </summary>
        private Configuration eConfig = Configuration.None;                // Meter type requiring different tabs
        /// <summary>
        /// True while ShowTabs clears and re-adds pages, so the SelectedIndexChanged events raised
        /// by that rebuild do not poll the meter.
        /// </summary>
        private bool bSuppressEvent = false;                                // Avoid polling meter repeatedly
        /// <summary>
        /// 0 for meter and board nodes, the circuit's ID for a circuit node; copied to the device's
        /// CircuitNumber before each refresh.
        /// </summary>
        private int iCircuitNumber = 0;                                     // Selected circuit

        public ctlMeter()
        {
            // Must come first, because InitializeControls reads the pages and child controls that
            // this creates.
            InitializeComponent();

            InitializeControls();
        }

        #region Assign current node
        public void ShowMeterTabs(TreeNode nodeDevice)
        {
            // Throws if the control is not hosted on a frmMain. A different node clears the saved
            // settings, while reselecting the same node keeps them.
            objMainForm = (frmMain)this.ParentForm;
            objSettings = objMainForm.objSettings;

            if (this.nodeDevice != nodeDevice)
            {
                objSettings.ClearAll();
            }

            this.nodeDevice = nodeDevice;
            this.nodeCircuit = null;
            // The node's Tag must hold an EnergyMeter, or the cast throws.
            objDevice = (EnergyMeter)nodeDevice.Tag;
            iCircuitNumber = 0;
            ShowTabs(Configuration.Meter);          // (Show meter tabs)
        }

        public void ShowMCMBoardTabs(TreeNode nodeDevice)
        {
            objMainForm = (frmMain)this.ParentForm;
            objSettings = objMainForm.objSettings;

            if (this.nodeDevice != nodeDevice)
            {
                objSettings.ClearAll();
            }

            this.nodeDevice = nodeDevice;
            this.nodeCircuit = null;
            // Same steps as ShowMeterTabs, except that the board set of pages is shown.
            objDevice = (EnergyMeter)nodeDevice.Tag;
            iCircuitNumber = 0;
            ShowTabs(Configuration.MCMBoard);       // (Show MCM tabs)
        }

        public void ShowMCMSlaveTabs(TreeNode nodeCircuit)
        {
            objMainForm = (frmMain)this.ParentForm;
            objSettings = objMainForm.objSettings;

            // The circuit's parent is the device, so moving between circuits of the same board
            // keeps the saved settings.
            if (nodeDevice != nodeCircuit.Parent)
            {
                objSettings.ClearAll();
            }

            this.nodeCircuit = nodeCircuit;
            nodeDevice = nodeCircuit.Parent;
            objDevice = (EnergyMeter)nodeDevice.Tag;
            // The Tag must hold a clsCircuit; its ID picks the circuit that later polls address.
            iCircuitNumber = ((clsCircuit)nodeCircuit.Tag).ID;
            ShowTabs(Configuration.MCMSlave);       // (Show MCM Slave tabs)
        }

        public void InvalidateSettings()
        {
            // Goes through every control, including those on pages the current configuration
            // hides.
            foreach (ctlMeterBase modMeter in lstMeterControls)
            {
                modMeter.InvalidateSettings(objDevice);
            }
            objSettings.ClearAll();
        }

        /// <summary>Update current control with values polled from device and return true if successful</summary>
        /// <param name="bAllSettings">True if all settings are to be updated</param>
        public bool UpdateSettings(bool bAllSettings)
        {
            ctlMeterBase.AllSettings = bAllSettings;
            bool bSuccess = true;

            // When only the current page is wanted and its control sets SkipSettingsPoll, that
            // control updates itself directly, without Poll or a progress bar.
            if (!bAllSettings && MeterControl(tabMeter.SelectedTab).SkipSettingsPoll)
            {
                MeterControl(tabMeter.SelectedTab).UpdateSettings();
            }
            else
            {
                objMainForm.Poll(this.RefreshSettings, "Updating Settings from Meter...");

                // Success means Poll ended without being canceled.
                bSuccess = !objMainForm.IsPollCanceled;

                if (bAllSettings)           // Update selected tab
                {
                    if (bSuccess == true)
                    {
                        // After an all-pages read, re-runs the selection handler, which refreshes
                        // the current page's settings on their own and restarts readings.
                        tabMeter_SelectedIndexChanged(null, null);
                    }
                }
            }
            return bSuccess;
        }

        /// <summary>Update all selected controls with values on clipboard</summary>
        public bool PasteSettings(bool bAllSettings)
        {
            ctlMeterBase.AllSettings = bAllSettings;

            // Same flow as UpdateSettings, but the controls write their values out through
            // WriteSettings and no page can skip the poll.
            objMainForm.Poll(this.WriteSettings, "Writing Settings to Meter...");

            bool bSuccess = !objMainForm.IsPollCanceled;

            if (bAllSettings)               // Paste Settings displayed after all settings read
            {
                if (bSuccess == true)
                {
                    tabMeter_SelectedIndexChanged(null, null);
                }
            }
            return bSuccess;
        }

        /// <summary>Repeatedly poll device for current control's values until canceled</summary>
        public void UpdateReadings()
        {
            // False here lets the controls' progress events drive the main form's progress bar.
            ctlMeterBase.AllSettings = false;
            // The origin is read from the configuration each time, so a change applies the next
            // time readings start.
            objDevice.PointOfOrigin = (Origin)Properties.Config.Default.RegisterOrigin;
            objMainForm.Poll(this.RefreshReadings, 0); // No need for initial wait to reset alarm register

        }

        /// <summary>Update log download status for user</summary>
        public void LogDownloadComplete()
        {
            modMeterLogging.LogDownloadComplete();
        }
        #endregion

        #region Event handlers
        /// <summary>Load array for controlling all options in the control</summary>
        /// <summary>Each control has it's own refresh method</summary>
        private void InitializeControls()
        {
            // Sized and ordered by the designer's page list; each page's only control must derive
            // from ctlMeterBase.
            lstMeterControls = new ctlMeterBase[tabMeter.TabPages.Count];
            for (int iTab = 0; iTab < tabMeter.TabPages.Count; iTab++)
            {
                lstMeterControls[iTab] = this.MeterControl(tabMeter.TabPages[iTab]);
                // These two events are hooked on every control; the ones below exist only on
                // particular controls.
                lstMeterControls[iTab].ProgressUpdate += new ctlMeterBase.ProgressUpdateHandler(modMeter_ProgressUpdate);
                lstMeterControls[iTab].ReadAfterReset += new EventHandler(modMeterReadings_ReadAfterReset);
            }
            modMeterOverview.DeviceReset += new EventHandler(modMeterOverview_DeviceReset);
            modMeterOverview.MeterLocationChanged += new EventHandler(modMeterOverview_MeterLocationChanged);
            modMeterMCMBoard.NewCircuitPanel += new EventHandler(modMeterMCMBoard_NewCircuitPanel);
            // The board page and the meter settings page share one handler: a configuration change
            // makes both readings pages reload.
            modMeterMCMBoard.ConfigurationChanged += new ctlMeterBase.ConfigurationChangedHandler(modMeterSettings_ConfigurationChanged);
            modMeterSettings.ConfigurationChanged += new ctlMeterBase.ConfigurationChangedHandler(modMeterSettings_ConfigurationChanged);
            modMeterSettings.SettingsChanged += new ctlMeterBase.SettingsChangedHandler(modMeterSettings_SettingsChanged);
            modMeterCircuitSettings.CircuitSelected += new ctlMeterBase.CircuitSelectedHandler(modMeterMCMCircuit_CircuitSelected);
            modMeterCircuitReadings.CircuitSelected += new ctlMeterBase.CircuitSelectedHandler(modMeterMCMCircuit_CircuitSelected);
        }

        private void modMeterOverview_DeviceReset(object sender, EventArgs e)
        {
            // A device reset makes every control reload and clears the saved settings.
            InvalidateSettings();
        }

        private void modMeterOverview_MeterLocationChanged(object sender, EventArgs e)
        {
            if (MeterLocationChanged != null)
            {
                MeterLocationChanged(sender, e);
            }
        }

        private void modMeterSettings_ConfigurationChanged(object sender, EnergyMeter objDevice)
        {
            modMeterReadings.InvalidateSettings(objDevice);
            modMeterCircuitReadings.InvalidateSettings(objDevice);
        }

        private void modMeterSettings_SettingsChanged(object sender, EnergyMeter objDevice)
        {
            // The sender's exact type picks the other settings page to invalidate, so meter-level
            // and circuit-level settings do not show each other's stale values; a subclass or any
            // other sender does nothing.
            if (sender.GetType() == typeof(ctlMeterSettings))
            {
                modMeterCircuitSettings.InvalidateSettings(objDevice);
            }
            else if (sender.GetType() == typeof(ctlMeterCircuitSettings))
            {
                modMeterSettings.InvalidateSettings(objDevice);
            }
        }

        private void modMeterMCMBoard_NewCircuitPanel(object sender, EventArgs e)
        {
            // After forwarding the event, every page is invalidated and the saved settings are
            // cleared.
            if(NewCircuitPanel != null)
            {
                NewCircuitPanel(sender, e);
            }
            InvalidateSettings();
        }

        private void modMeterMCMCircuit_CircuitSelected(object sender, TreeNode nodeCircuit)
        {
            if (CircuitSelected != null)
            {
                CircuitSelected(sender, nodeCircuit);
            }
        }

        private void modMeter_ProgressUpdate(object sender, int iPercentage)
        {
            // During an all-pages pass RefreshSettings and WriteSettings move the bar per page, so
            // per-control progress is ignored then.
            if (!ctlMeterBase.AllSettings)
            {
                objMainForm.ProgressBarValue = iPercentage;
            }
        }

        private void modMeterReadings_ReadAfterReset(object sender, EventArgs e)
        {
            // Restarts readings polling through RefreshReadings, with 2 where UpdateReadings
            // passes 0.
            objMainForm.Poll(this.RefreshReadings, 2);
        }
        #endregion

        #region Update tab configurations depending on meter type
        private void ShowTabs(Configuration eNewConfig)
        {
            // When the configuration is unchanged the pages stay as they are, but the node is
            // still reassigned and the page refreshed below.
            if (eNewConfig != eConfig)
            {
                TabPage tabSelectedPage = tabMeter.SelectedTab;
                eConfig = eNewConfig;
                bSuppressEvent = true;
                tabMeter.TabPages.Clear();
                switch(eConfig)
                {
                    case Configuration.Meter:
                        {
                            tabMeter.TabPages.Add(tabMeterOverview);
                            tabMeter.TabPages.Add(tabMeterSettings);
                            tabMeter.TabPages.Add(tabMeterDemand);
                            tabMeter.TabPages.Add(tabMeterReadings);
                            tabMeter.TabPages.Add(tabMeterLogging);
                            break;
                        }
                    case Configuration.MCMBoard:
                        {
                            tabMeter.TabPages.Add(tabMeterOverview);
                            tabMeter.TabPages.Add(tabMeterMCMBoard);
                            tabMeter.TabPages.Add(tabMeterDemand);
                            tabMeter.TabPages.Add(tabMeterAlarms);
                            tabMeter.TabPages.Add(tabMeterVoltage);
                            tabMeter.TabPages.Add(tabMeterCircuitSettings);
                            tabMeter.TabPages.Add(tabMeterCircuitReadings);
                            break;
                        }
                    case Configuration.MCMSlave:
                        {
                            tabMeter.TabPages.Add(tabMeterDemand);
                            tabMeter.TabPages.Add(tabMeterAlarms);
                            tabMeter.TabPages.Add(tabMeterVoltage);
                            tabMeter.TabPages.Add(tabMeterReadings);
                            break;
                        }
                }
                // The same page is kept if it is still present; otherwise the matching meter or
                // circuit page is chosen, then Overview. For example, a meter on Readings moved to
                // a board lands on Circuit Readings. A circuit node has none of these pages, so
                // its selection is left to the TabControl.
                if (tabSelectedPage != null && tabMeter.TabPages.Contains(tabSelectedPage))
                {
                    tabMeter.SelectedTab = tabSelectedPage;
                }
                else if (tabSelectedPage == tabMeterSettings && tabMeter.TabPages.Contains(tabMeterCircuitSettings))
                {
                    tabMeter.SelectedTab = tabMeterCircuitSettings;
                }
                else if (tabSelectedPage == tabMeterCircuitSettings && tabMeter.TabPages.Contains(tabMeterSettings))
                {
                    tabMeter.SelectedTab = tabMeterSettings;
                }
                else if (tabSelectedPage == tabMeterReadings && tabMeter.TabPages.Contains(tabMeterCircuitReadings))
                {
                    tabMeter.SelectedTab = tabMeterCircuitReadings;
                }
                else if (tabSelectedPage == tabMeterCircuitReadings && tabMeter.TabPages.Contains(tabMeterReadings))
                {
                    tabMeter.SelectedTab = tabMeterReadings;
                }
                else if (tabMeter.TabPages.Contains(tabMeterOverview))
                {
                    tabMeter.SelectedTab = tabMeterOverview;
                }
                bSuppressEvent = false;
            }
            foreach (TabPage tabMeterControl in tabMeter.TabPages)
            {
                // Every visible control gets the device node, even for a circuit node; the circuit
                // travels through iCircuitNumber instead.
                MeterControl(tabMeterControl).AssignNode(nodeDevice);
            }
            // Called directly, because the rebuild's events were suppressed and an unchanged page
            // raises no event.
            tabMeter_SelectedIndexChanged(null, null);
        }

        /// <summary>Obtain reference object of control in tab page specified</summary>
        private ctlMeterBase MeterControl(TabPage tabMeterControl)
        {
            // The designer docks exactly one control in each page at index 0; any other control
            // there makes this cast throw.
            ctlMeterBase modMeter = (ctlMeterBase)tabMeterControl.Controls[0]; // Only the one control in each page
            return modMeter;
        }
        #endregion
        #region Meter communication methods

        /// <summary>Update values of current tab after setting the meter's circuit number</summary>
        /// <summary>If circuit selected, calling method will update value in clsCircuit object after this call</summary>
        private void tabMeter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips rebuilds in progress and the state before any device is assigned. The circuit
            // number is set first so that both polls address the chosen circuit.
            if (bSuppressEvent == false && objDevice != null)
            {
                objDevice.CircuitNumber = iCircuitNumber;
                this.UpdateSettings(false);
                this.UpdateReadings();
            }
        }

        private void tabMeter_Leave(object sender, EventArgs e)
        {
            // The designer wires each page's Leave event here, so the sender is the page being
            // left.
            TabPage tabMeterControl = (TabPage)sender;
            MeterControl(tabMeterControl).Leaving();
        }

        /// <summary>Poll device and update settings display(s) with responses</summary>
        private void RefreshSettings()
        {
            // Poll may call this from another thread; Invoke runs it on the UI thread and waits
            // for it to finish.
            if (this.InvokeRequired)
            {            // We were not called from the main thread so need to invoke
                SetMethodCallback d = new SetMethodCallback(RefreshSettings);
                this.Invoke(d, new object[] { });
                return;
            }
            // Lets pending UI messages, such as a cancel click, be handled before the pass starts.
            Application.DoEvents();
            objMainForm.InitialzeProgressBar(0, 100);

            if (ctlMeterBase.AllSettings)
            {
                foreach (TabPage tabMeterControl in tabMeter.TabPages)
                {
                    objMainForm.DisplayMessage(string.Format("Updating Settings in \"{0}\"...", tabMeterControl.Text));
                    Application.DoEvents();

                    // Checked before each page, so a cancel stops the remaining pages and the
                    // progress bar still ends.
                    if (objMainForm.IsPollCanceled)
                    {
                        break;
                    }
                    MeterControl(tabMeterControl).UpdateSettings();

                    // Integer division: seven board pages add 14 each and reach 98, while five
                    // meter pages add 20 each and reach 100.
                    objMainForm.ProgressBarValue += 100 / tabMeter.TabPages.Count;
                }
            }
            else
            {
                MeterControl(tabMeter.SelectedTab).UpdateSettings();
            }
            objMainForm.TerminateProgressBar();
            // Reset so that later refreshes and progress events treat the work as single-page
            // again.
            ctlMeterBase.AllSettings = false;
        }

        /// <summary>Write settings of the selected or all tab controls to device</summary>
        private void WriteSettings()
        {
            // Mirrors RefreshSettings, but each control writes its values to the meter through
            // PasteSettings.
            if (this.InvokeRequired)
            {            // We were not called from the main thread so need to invoke
                SetMethodCallback d = new SetMethodCallback(WriteSettings);
                this.Invoke(d, new object[] { });
                return;
            }
            Application.DoEvents();
            objMainForm.InitialzeProgressBar(0, 100);

            if (ctlMeterBase.AllSettings)
            {
                foreach (TabPage tabMeterControl in tabMeter.TabPages)
                {
                    objMainForm.DisplayMessage(string.Format("Writing Settings to \"{0}\"...", tabMeterControl.Text));
                    Application.DoEvents();

                    if (objMainForm.IsPollCanceled)
                    {
                        break;
                    }
                    MeterControl(tabMeterControl).PasteSettings();

                    objMainForm.ProgressBarValue += 100 / tabMeter.TabPages.Count;
                }
            }
            else
            {
                MeterControl(tabMeter.SelectedTab).PasteSettings();
            }
            objMainForm.TerminateProgressBar();
            ctlMeterBase.AllSettings = false;
        }

        /// <summary>
        /// Reads only the selected page; AllSettings plays no part here.
        /// </summary>
        private void RefreshReadings()
        {
            if (this.InvokeRequired)
            {            // We were not called from the main thread so need to invoke
                SetMethodCallback d = new SetMethodCallback(RefreshReadings);
                this.Invoke(d, new object[] { });
                return;
            }
            objMainForm.InitialzeProgressBar(0, 100);
            MeterControl(tabMeter.SelectedTab).UpdateReadings();
            objMainForm.TerminateProgressBar();
        }
        #endregion
    }
}
