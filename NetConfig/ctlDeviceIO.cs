/*
 * Hosts a tab control whose every page holds one ctlMeterBase-derived control, and shows a page
 * set chosen by the kind of tree node selected: a standalone meter, an MCM board, or a circuit
 * under a board. Each Show method records the device node, the meter taken from its Tag and the
 * circuit number, then ShowTabs rebuilds the pages, restores a fitting selection, assigns the node
 * to every shown control and polls settings and readings. Reading and writing run through
 * frmMain.Poll with RefreshSettings, WriteSettings or RefreshReadings, while the static
 * ctlMeterBase.AllSettings picks whole-set or selected-page work and is cleared after each pass.
 * Child events are forwarded upward or invalidate sibling pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Instrument;

namespace NetConfig
{
    public partial class ctlDeviceIO : UserControl
    {
        /// <summary>
        /// Main form, re-read from ParentForm by every Show method; polling, progress bar, messages
        /// and the cancel flag all go through it.
        /// </summary>
        private frmMain objMainForm;
        private EnergyMeter objDevice;
        /// <summary>
        /// nodeCircuit is set only for a circuit under a board and is null for meters and boards.
        /// </summary>
        private TreeNode nodeDevice, nodeCircuit;
        /// <summary>
        /// Built once from all designer pages before ShowTabs removes any, so it keeps the controls
        /// of hidden pages too; InvalidateSettings walks all of them.
        /// </summary>
        private ctlMeterBase[] lstMeterControls;
        /// <summary>
        /// Settings cache shared through the main form; it is cleared whenever a different device
        /// node is shown.
        /// </summary>
        private clsDeviceSettings objSettings;
        /// <summary>
        /// Starts at None so the first ShowTabs call always builds a page set.
        /// </summary>
        private Configuration eConfig = Configuration.None;
        /// <summary>
        /// True while ShowTabs rearranges pages, so selection changes caused by the rebuild start
        /// no poll.
        /// </summary>
        private bool bSuppressEvent;
        /// <summary>
        /// Circuit ID when a circuit node is shown, otherwise 0; copied to objDevice.CircuitNumber
        /// before every selection-driven poll.
        /// </summary>
        private int iCircuitNumber;

        private enum Configuration
        {
            None,
            Meter,
            MCMBoard,
            MCMSlave
        };

        public delegate void CircuitSelectedHandler(object sender, TreeNode nodeCircuit);
        public event CircuitSelectedHandler CircuitSelected;
        public event EventHandler NewCircuitPanel;
        public event EventHandler MeterLocationChanged;

        /// <summary>
        /// InitializeControls must run after InitializeComponent because it reads the designer's
        /// pages and their child controls.
        /// </summary>
        public ctlDeviceIO()
        {
            InitializeComponent();
            InitializeControls();
        }

        public void ShowMeterTabs(TreeNode nodeDevice)
        {
            // The cast requires this control to sit on a frmMain.
            objMainForm = (frmMain)ParentForm;
            objSettings = objMainForm.objSettings;
            // Reselecting the node already shown keeps the cached settings; only a new device
            // clears them.
            if (this.nodeDevice != nodeDevice) objSettings.ClearAll();

            this.nodeDevice = nodeDevice;
            nodeCircuit = null;
            objDevice = (EnergyMeter)nodeDevice.Tag;
            iCircuitNumber = 0;

            ShowTabs(Configuration.Meter);
        }

        public void ShowMCMBoardTabs(TreeNode nodeDevice)
        {
            objMainForm = (frmMain)ParentForm;
            objSettings = objMainForm.objSettings;
            if (this.nodeDevice != nodeDevice) objSettings.ClearAll();

            this.nodeDevice = nodeDevice;
            nodeCircuit = null;
            objDevice = (EnergyMeter)nodeDevice.Tag;
            iCircuitNumber = 0;

            ShowTabs(Configuration.MCMBoard);
        }

        public void ShowMCMSlaveTabs(TreeNode nodeCircuit)
        {
            objMainForm = (frmMain)ParentForm;
            objSettings = objMainForm.objSettings;
            // A circuit's device is its parent node, so switching between circuits of the same
            // board keeps the cache.
            if (this.nodeDevice != nodeCircuit.Parent) objSettings.ClearAll();

            this.nodeCircuit = nodeCircuit;
            nodeDevice = nodeCircuit.Parent;
            objDevice = (EnergyMeter)nodeDevice.Tag;
            // The circuit node's Tag must be a clsCircuit; its ID becomes the circuit number used
            // for polling.
            iCircuitNumber = ((clsCircuit)nodeCircuit.Tag).ID;

            ShowTabs(Configuration.MCMSlave);
        }

        /// <summary>
        /// Tells every child control, including those on hidden pages, to drop its settings for
        /// objDevice, then clears the shared cache so the next read goes to the meter.
        /// </summary>
        public void InvalidateSettings(bool bAllSettings)
        {
            foreach (ctlMeterBase modMeter in lstMeterControls)
            {
                modMeter.InvalidateSettings(objDevice);
            }

            objSettings.ClearAll();
        }

        /// <summary>
        /// Returns false only when the poll was canceled; the direct path below always returns
        /// true.
        /// </summary>
        public bool UpdateSettings(bool bAllSettings)
        {
            ctlMeterBase.AllSettings = bAllSettings;
            bool bSucceeded = true;

            // A page that declares SkipSettingsPoll refreshes itself without the polling wrapper,
            // but only when just the selected page is wanted.
            if (!bAllSettings && MeterControl(tabMeter.SelectedTab).SkipSettingsPoll)
            {
                MeterControl(tabMeter.SelectedTab).UpdateSettings();
            }
            else
            {
                objMainForm.Poll(new frmMain.delPollMethod(RefreshSettings), "Updating Settings from Meter...");
                bSucceeded = !(objMainForm.IsPollCanceled);

                // After a full pass, the selection handler reads the selected page again and polls
                // its readings; a canceled pass skips this.
                if (bAllSettings) if (bSucceeded) tabMeter_SelectedIndexChanged(null, null);
            }

            return bSucceeded;
        }

        /// <summary>
        /// Writes through Poll with WriteSettings, using the same success and follow-up rules as
        /// UpdateSettings.
        /// </summary>
        public bool PasteSettings(bool bAllSettings)
        {
            ctlMeterBase.AllSettings = bAllSettings;

            objMainForm.Poll(
                new frmMain.delPollMethod(WriteSettings),
                "Writing Settings to Meter...");

            bool bSucceeded = !(objMainForm.IsPollCanceled);

            if (bAllSettings) if (bSucceeded) tabMeter_SelectedIndexChanged(null, null);

            return bSucceeded;
        }

        public void UpdateReadings()
        {
            // Clearing the flag lets per-control progress reach the progress bar during the
            // readings poll.
            ctlMeterBase.AllSettings = false;
            // The register origin is reapplied from configuration on every readings update, so a
            // changed setting takes effect on the next poll.
            objDevice.PointOfOrigin = (Origin)Properties.Config.Default.RegisterOrigin;

            // Passes 0 where ReadAfterChange passes the delay its control asks for.
            objMainForm.Poll(new frmMain.delPollMethod(RefreshReadings), 0);
        }

        public void LogDownloadComplete()
        {
            modMeterLogging.LogDownloadComplete();
        }

        private void InitializeControls()
        {
            lstMeterControls = new ctlMeterBase[tabMeter.TabPages.Count];

            // MeterControl assumes every page's first child is a ctlMeterBase; progress and
            // read-after-change are wired for all pages, the remaining events only for the
            // controls that raise them.
            for (int i = 0; i < tabMeter.TabPages.Count; i++)
            {
                lstMeterControls[i] = MeterControl(tabMeter.TabPages[i]);
                lstMeterControls[i].ProgressUpdate += new ctlMeterBase.ProgressUpdateHandler(modMeter_ProgressUpdate);
                lstMeterControls[i].ReadAfterChange += new ctlMeterBase.ReadAfterChangeHandler(modMeterReadings_ReadAfterChange);
            }

            modMeterOverview.DeviceReset += new EventHandler(modMeterOverview_DeviceReset);
            modMeterOverview.MeterLocationChanged += new EventHandler(modMeterOverview_MeterLocationChanged);
            modMeterMCMBoard.NewCircuitPanel += new EventHandler(modMeterMCMBoard_NewCircuitPanel);
            modMeterMCMBoard.ConfigurationChanged += new ctlMeterBase.SettingsChangedHandler(modMeterSettings_ConfigurationChanged);
            modMeterSettings.ConfigurationChanged += new ctlMeterBase.SettingsChangedHandler(modMeterSettings_ConfigurationChanged);
            modMeterSettings.SettingsChanged += new ctlMeterBase.SettingsChangedHandler(modMeterSettings_SettingsChanged);
            modMeterCircuitSettings.CircuitSelected += new ctlMeterBase.CircuitSelectedHandler(modMeterMCMCircuit_CircuitSelected);
            modMeterCircuitReadings.CircuitSelected += new ctlMeterBase.CircuitSelectedHandler(modMeterMCMCircuit_CircuitSelected);
        }

        private void modMeterOverview_DeviceReset(object sender, EventArgs e)
        {
            // A device reset discards every page's settings and the shared cache.
            InvalidateSettings(true);
        }

        private void modMeterOverview_MeterLocationChanged(object sender, EventArgs e)
        {
            if (MeterLocationChanged != null) MeterLocationChanged(sender, e);
        }

        /// <summary>
        /// Raised by both the board and the meter settings controls; power and circuit readings are
        /// invalidated so they are read again with the new configuration.
        /// </summary>
        private void modMeterSettings_ConfigurationChanged(object sender, EnergyMeter objDevice)
        {
            modMeterPower.InvalidateSettings(objDevice);
            modMeterCircuitReadings.InvalidateSettings(objDevice);
        }

        /// <summary>
        /// Meter settings and circuit settings invalidate each other after a change; any other
        /// sender changes nothing.
        /// </summary>
        private void modMeterSettings_SettingsChanged(object sender, EnergyMeter objDevice)
        {
            if (sender.GetType() == typeof(ctlMeterSettings)) modMeterCircuitSettings.InvalidateSettings(objDevice);
            else if (sender.GetType() == typeof(ctlMeterCircuitSettings)) modMeterSettings.InvalidateSettings(objDevice);
        }

        private void modMeterMCMBoard_NewCircuitPanel(object sender, EventArgs e)
        {
            if (NewCircuitPanel != null) NewCircuitPanel(sender, e);
            // After forwarding, all settings are invalidated so they are reread with the new
            // circuit panel.
            InvalidateSettings(true);
        }

        private void modMeterMCMCircuit_CircuitSelected(object sender, TreeNode nodeCircuit)
        {
            if (CircuitSelected != null) CircuitSelected(sender, nodeCircuit);
        }

        /// <summary>
        /// During a whole-set pass RefreshSettings and WriteSettings step the bar per page, so
        /// per-control percentages are ignored then.
        /// </summary>
        private void modMeter_ProgressUpdate(object sender, int iPercentage)
        {
            if (!ctlMeterBase.AllSettings)
            {
                objMainForm.ProgressBarValue = iPercentage;
            }
        }

        private void modMeterReadings_ReadAfterChange(object sender, float fDelay)
        {
            // Polls readings again after the delay the control asks for following a change.
            objMainForm.Poll(new frmMain.delPollMethod(RefreshReadings), fDelay);
        }

        /// <summary>
        /// Pages are rebuilt only when the configuration kind changes, but the four
        /// attribute-driven pages are adjusted every time, so switching between two meters of the
        /// same kind still shows the right optional pages. ManageTab appends to the end, so a page
        /// it adds lands after the last page rather than in its fixed slot.
        /// </summary>
        private void ShowTabs(Configuration eNewConfig)
        {
            TabPage tabSelected = tabMeter.SelectedTab;
            bSuppressEvent = true;

            if (eNewConfig != eConfig)
            {
                eConfig = eNewConfig;

                // Mono moves the focus off a removed page that holds it by reading the tab control's
                // stale SelectedTab, which throws; so the tab control takes the focus first.
                tabMeter.Focus();
                tabMeter.TabPages.Clear();

                switch (eConfig)
                {
                    case Configuration.Meter:
                        tabMeter.TabPages.Add(tabMeterOverview);
                        tabMeter.TabPages.Add(tabMeterSettings);
                        tabMeter.TabPages.Add(tabMeterDemand);
                        tabMeter.TabPages.Add(tabMeterPower);
                        if (objDevice.GetAttribute(EnergyMeter.MeterAttribute.TieredAlarms)) tabMeter.TabPages.Add(tabMeterTieredAlarms);
                        if (objDevice.GetAttribute(EnergyMeter.MeterAttribute.ThresholdAlarms)) tabMeter.TabPages.Add(tabMeterAlarm);
                        tabMeter.TabPages.Add(tabMeterEnergy);
                        if (objDevice.GetAttribute(EnergyMeter.MeterAttribute.TariffCalendar)) tabMeter.TabPages.Add(tabMeterTariffs);
                        if (objDevice.GetAttribute(EnergyMeter.MeterAttribute.Logging)) tabMeter.TabPages.Add(tabMeterLogging);
                        break;
                    case Configuration.MCMBoard:
                        tabMeter.TabPages.Add(tabMeterOverview);
                        tabMeter.TabPages.Add(tabMeterMCMBoard);
                        tabMeter.TabPages.Add(tabMeterDemand);
                        // Added unconditionally, but the ManageTab call below removes it when the
                        // board lacks the tiered alarms attribute.
                        tabMeter.TabPages.Add(tabMeterTieredAlarms);
                        tabMeter.TabPages.Add(tabMeterVoltage);
                        tabMeter.TabPages.Add(tabMeterCircuitSettings);
                        tabMeter.TabPages.Add(tabMeterCircuitReadings);
                        break;
                    case Configuration.MCMSlave:
                        // A circuit has no Overview page, so the fallback below can leave the
                        // selection wherever the tab control puts it.
                        tabMeter.TabPages.Add(tabMeterDemand);
                        tabMeter.TabPages.Add(tabMeterTieredAlarms);
                        tabMeter.TabPages.Add(tabMeterVoltage);
                        tabMeter.TabPages.Add(tabMeterPower);
                        tabMeter.TabPages.Add(tabMeterEnergy);
                        break;
                }
            }
            ManageTab(tabMeterTariffs, objDevice.GetAttribute(EnergyMeter.MeterAttribute.TariffCalendar));
            ManageTab(tabMeterLogging, objDevice.GetAttribute(EnergyMeter.MeterAttribute.Logging));
            ManageTab(tabMeterTieredAlarms, objDevice.GetAttribute(EnergyMeter.MeterAttribute.TieredAlarms));
            ManageTab(tabMeterAlarm, objDevice.GetAttribute(EnergyMeter.MeterAttribute.ThresholdAlarms));

            // Keeps the old page if still shown, otherwise picks its counterpart in the new set,
            // otherwise Overview. Example: with Meter Settings selected on a meter, choosing a
            // board drops that page and selects Circuit Settings.
            if (tabSelected != null && tabMeter.TabPages.Contains(tabSelected))
                tabMeter.SelectedTab = tabSelected;
            else if (tabSelected == tabMeterSettings && tabMeter.TabPages.Contains(tabMeterCircuitSettings))
                tabMeter.SelectedTab = tabMeterCircuitSettings;
            else if (tabSelected == tabMeterCircuitSettings && tabMeter.TabPages.Contains(tabMeterSettings))
                tabMeter.SelectedTab = tabMeterSettings;
            else if (tabSelected == tabMeterPower && tabMeter.TabPages.Contains(tabMeterCircuitReadings))
                tabMeter.SelectedTab = tabMeterCircuitReadings;
            else if (tabSelected == tabMeterCircuitReadings && tabMeter.TabPages.Contains(tabMeterPower))
                tabMeter.SelectedTab = tabMeterPower;
            else if (tabSelected == tabMeterTariffs && tabMeter.TabPages.Contains(tabMeterEnergy))
                tabMeter.SelectedTab = tabMeterEnergy;
            else if (tabSelected == tabMeterTieredAlarms && tabMeter.TabPages.Contains(tabMeterAlarm))
                tabMeter.SelectedTab = tabMeterAlarm;
            else if (tabSelected == tabMeterAlarm && tabMeter.TabPages.Contains(tabMeterTieredAlarms))
                tabMeter.SelectedTab = tabMeterTieredAlarms;
            else if (tabMeter.TabPages.Contains(tabMeterOverview))
                tabMeter.SelectedTab = tabMeterOverview;

            // Events are re-enabled before the explicit call below so exactly one poll runs for
            // the final selection.
            bSuppressEvent = false;

            // Only shown pages get the new node; hidden pages keep whatever node they had.
            foreach (TabPage tabPage in tabMeter.TabPages)
                MeterControl(tabPage).AssignNode(nodeDevice);

            tabMeter_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Adds the page when bStyle is true and it is missing, removes it when false and present,
        /// and otherwise leaves the pages untouched.
        /// </summary>
        private void ManageTab(TabPage tabPage, bool bStyle)
        {
            if (bStyle && !tabMeter.TabPages.Contains(tabPage))
                tabMeter.TabPages.Add(tabPage);
            else if (!bStyle && tabMeter.TabPages.Contains(tabPage))
                tabMeter.TabPages.Remove(tabPage);
        }

        private ctlMeterBase MeterControl(TabPage tabMeterControl)
        {
            return (ctlMeterBase)tabMeterControl.Controls[0];
        }

        private void tabMeter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Does nothing during a rebuild or before any device has been shown; the circuit
            // number is set before settings are read and readings are polled.
            if (!bSuppressEvent && objDevice != null)
            {
                objDevice.CircuitNumber = iCircuitNumber;
                UpdateSettings(false);
                UpdateReadings();
            }
        }

        /// <summary>
        /// Wired in the designer for most pages; lets the page's control act as its page loses
        /// focus.
        /// </summary>
        private void tabMeter_Leave(object sender, EventArgs e)
        {
            TabPage tabPage = (TabPage)sender;
            MeterControl(tabPage).Leaving();
        }

        private delegate void SetMethodCallback();

        /// <summary>
        /// Invoked through Poll; when called off the UI thread it re-enters itself through Invoke
        /// and waits. A whole-set pass updates pages in tab order and checks cancel before each
        /// one; DoEvents lets the message repaint and a cancel request arrive. The step is integer
        /// 100 divided by the page count, so with 7 pages it adds 14 each and stops at 98.
        /// </summary>
        private void RefreshSettings()
        {
            if (this.InvokeRequired)
            {
                SetMethodCallback objCallback = new SetMethodCallback(RefreshSettings);
                this.Invoke(objCallback);
            }
            else
            {
                Application.DoEvents();
                objMainForm.InitialzeProgressBar(0, 100);

                if (ctlMeterBase.AllSettings)
                {
                    foreach (TabPage tabPage in tabMeter.TabPages)
                    {
                        objMainForm.DisplayMessage("Updating Settings in \"" + tabPage.Text + "\"...");
                        Application.DoEvents();

                        if (objMainForm.IsPollCanceled) break;

                        MeterControl(tabPage).UpdateSettings();
                        objMainForm.ProgressBarValue += 100 / tabMeter.TabPages.Count;
                    }
                }
                else
                {
                    MeterControl(tabMeter.SelectedTab).UpdateSettings();
                }

                objMainForm.TerminateProgressBar();
                // Clearing the flag makes later progress events and polls act on the selected page
                // only.
                ctlMeterBase.AllSettings = false;
            }
        }

        /// <summary>
        /// Mirrors RefreshSettings but pastes settings to the meter, page by page or for the
        /// selected page only.
        /// </summary>
        private void WriteSettings()
        {
            if (this.InvokeRequired)
            {
                SetMethodCallback objCallback = new SetMethodCallback(WriteSettings);
                this.Invoke(objCallback);
            }
            else
            {
                Application.DoEvents();
                objMainForm.InitialzeProgressBar(0, 100);

                if (ctlMeterBase.AllSettings)
                {
                    foreach (TabPage tabPage in tabMeter.TabPages)
                    {
                        objMainForm.DisplayMessage("Writing Settings to \"" + tabPage.Text + "\"...");
                        Application.DoEvents();

                        if (objMainForm.IsPollCanceled) break;

                        MeterControl(tabPage).PasteSettings();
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
        }

        /// <summary>
        /// Readings are always polled for the selected page only, whatever the AllSettings flag
        /// says.
        /// </summary>
        private void RefreshReadings()
        {
            if (this.InvokeRequired)
            {
                SetMethodCallback objCallback = new SetMethodCallback(RefreshReadings);
                this.Invoke(objCallback);
            }
            else
            {
                objMainForm.InitialzeProgressBar(0, 100);
                MeterControl(tabMeter.SelectedTab).UpdateReadings();
                objMainForm.TerminateProgressBar();
            }
        }
    }
}
