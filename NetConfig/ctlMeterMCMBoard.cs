using System;
using System.Windows.Forms;
using Instrument;

namespace NetConfig
{
    /// <summary>
    /// Board Settings tab of a multi-circuit board: its branch configuration and the circuits
    /// defined on it, each changed through its own dialog.
    /// </summary>
    public partial class ctlMeterMCMBoard : ctlMeterBase
    {
        /// <summary>
        /// Raised after the board's circuits were defined anew.
        /// </summary>
        public event EventHandler NewCircuitPanel;

        /// <summary>
        /// Raised after the branch configuration was changed.
        /// </summary>
        public event ctlMeterBase.SettingsChangedHandler ConfigurationChanged;

        public ctlMeterMCMBoard()
        {
            InitializeComponent();
        }

        public override void UpdateSettings()
        {
            if (eChangedSettings == ChangedSettings.None) { return; }

            ReadBranchConfig();
            ReadCircuits();

            eChangedSettings = ChangedSettings.None;
        }

        public override void PasteSettings()
        {
            objNewSettings = objMainForm.objSavedSettings;
            if (objNewSettings.BranchConfiguration != null)
                WriteBranchConfig(objNewSettings.BranchConfiguration.Value);
        }

        #region Branch Configuration

        private void ReadBranchConfig()
        {
            btnBranchConfig.Enabled = false;
            try
            {
                BranchConfig eBranchConfig = objDevice.BranchConfiguration;
                lblBranchConfig.Text = eBranchConfig.ToString();
                objSettings.BranchConfiguration = eBranchConfig;
                btnBranchConfig.Enabled = true;
            }
            catch (NotSupportedException)
            {
                lblBranchConfig.Text = "n/a";
            }
            catch (Exception ex)
            {
                objMainForm.DisplayErrorMsg(ex.Message);
                lblBranchConfig.Text = "<err>";
            }
        }

        private void WriteBranchConfig(BranchConfig eBranchConfig)
        {
            try
            {
                // A new configuration makes the board drop its circuits for one per channel.
                bool bNewCircuits = (objDevice.BranchConfiguration != eBranchConfig);
                objDevice.BranchConfiguration = eBranchConfig;
                objSettings.BranchConfiguration = eBranchConfig;
                if (ConfigurationChanged != null)
                    ConfigurationChanged(this, objDevice);
                if (bNewCircuits && NewCircuitPanel != null)
                    NewCircuitPanel(this, new EventArgs());
            }
            catch (Exception ex)
            {
                objMainForm.DisplayErrorMsg(ex.Message);
            }
            // The display shows what the board holds after the write.
            ReadBranchConfig();
            ReadCircuits();
        }

        private void btnBranchConfig_Click(object sender, EventArgs e)
        {
            bool bSplitCore = objDevice.GetAttribute(EnergyMeter.MeterAttribute.SplitCore);
            bool bVoltageCTs = objDevice.GetAttribute(EnergyMeter.MeterAttribute.VoltageCT);
            // The layouts offered are those that ctlBranchConfiguration shows as valid for the
            // board's sensors.
            BranchConfig[] lstConfigs;
            if (bVoltageCTs)
                lstConfigs = new BranchConfig[] { BranchConfig.Sequential };
            else if (bSplitCore)
                lstConfigs = new BranchConfig[] { BranchConfig.SplitOddEven, BranchConfig.SplitSeq };
            else
                lstConfigs = new BranchConfig[] { BranchConfig.TopFeed, BranchConfig.BottomFeed, BranchConfig.Sequential, BranchConfig.OddEven };

            frmBranchConfig dlgBranchConfig = new frmBranchConfig(bSplitCore, bVoltageCTs, lstConfigs);
            if (dlgBranchConfig.ShowDialog(this) == DialogResult.OK)
                WriteBranchConfig(dlgBranchConfig.Configuration);
        }

        #endregion

        #region Circuits

        private void ReadCircuits()
        {
            lstCircuits.Items.Clear();
            foreach (clsCircuit objCircuit in objDevice)
            {
                if (objCircuit != null)
                    lstCircuits.Items.Add(objCircuit);
            }

            // frmCircuitPanel reads the phase map state from the list's Tag: 0 when the board
            // cannot map phases, otherwise positive when mapping is on and negative when off.
            int iCustomPhase = 0;
            try
            {
                for (int iChannel = 1; iChannel <= objDevice.ChannelCount && iCustomPhase == 0; iChannel++)
                {
                    if (objDevice.PhaseMapAvailable(iChannel))
                        iCustomPhase = objDevice.GetSwitchState(Switch.CTPhaseAssignment) ? 1 : -1;
                }
            }
            catch (NotSupportedException)
            {
                iCustomPhase = 0;
            }
            catch (Exception ex)
            {
                objMainForm.DisplayErrorMsg(ex.Message);
                iCustomPhase = 0;
            }
            lstCircuits.Tag = iCustomPhase;
            btnCircuitPanel.Enabled = (objDevice.ChannelCount > 0);
        }

        private void btnCircuitPanel_Click(object sender, EventArgs e)
        {
            BranchConfig eBranchConfig;
            try
            {
                eBranchConfig = objDevice.BranchConfiguration;
            }
            catch (Exception ex)
            {
                objMainForm.DisplayErrorMsg(ex.Message);
                return;
            }

            frmCircuitPanel dlgCircuitPanel = new frmCircuitPanel(objDevice, eBranchConfig, lstCircuits);
            if (dlgCircuitPanel.ShowDialog(this) != DialogResult.OK)
                return;

            try
            {
                if (dlgCircuitPanel.CustomPhase != 0 && dlgCircuitPanel.CustomPhase != (int)lstCircuits.Tag)
                    objDevice.SetSwitchState(Switch.CTPhaseAssignment, dlgCircuitPanel.CustomPhase > 0);
                // Circuits that are not flex circuits are kept by this program only, so the
                // board's own circuit table is emptied first.
                if (!dlgCircuitPanel.FlexCircuit)
                    objDevice.RemoveAllCircuits();
                objDevice.DefineCircuits(dlgCircuitPanel.CircuitList.ToArray());
                objMainForm.DisplayMessage("Circuits have been defined.");
            }
            catch (Exception ex)
            {
                objMainForm.DisplayErrorMsg(ex.Message);
            }

            ReadCircuits();
            if (NewCircuitPanel != null)
                NewCircuitPanel(this, new EventArgs());
        }

        #endregion
    }
}
