/*
 * Maps the log panel's controls to and from a clsLogSetup object: the single-shot/continuous radio
 * pair becomes IsFlatBuffer, and the interval panel's visibility decides whether Interval holds
 * the chosen minutes or zero. SetConfiguration raises bSuppressEvent while it writes the controls.
 */
#region "Imports"
using System.Windows.Forms;
using Instrument;
#endregion

namespace NetConfig
{
    public partial class ctlConfigPanelLog : ctlConfigPanel
    {

        public ctlConfigPanelLog()
        {
            InitializeComponent();
            InitializeControls();
        }

        public override object GetConfiguration()
        {

            // A disabled panel yields null, not a setup object.
            if (!this.Enabled)
            {
                return null;
            }

            var Logger = new clsLogSetup();
            Logger.IsFlatBuffer = optConfigSingle.Checked;

            if (pnlInterval.Visible)
            {
                Logger.Interval = modIntervalSet.Minutes;
            }
            else
            {
                // Zero marks "no interval"; SetConfiguration hides the panel for any Interval not
                // above zero, so a hidden panel stays hidden after a round trip.
                Logger.Interval = 0;
            }

            base.GetConfiguration();
            return Logger;
        }

        public override void SetConfiguration(object objConfiguration)
        {
            base.SetConfiguration(objConfiguration);

            if (objConfiguration == null)
            {
                return;
            }

            clsLogSetup Logger = (clsLogSetup)objConfiguration;

            bSuppressEvent = true;

            if (Logger.IsFlatBuffer)
            {
                optConfigSingle.Checked = true;
            }
            else
            {
                optConfigCircular.Checked = true;
            }

            // For example, Interval 15 shows the panel set to 15 minutes, while 0 hides it and
            // leaves the setter's value unchanged.
            if (Logger.Interval > 0)
            {
                modIntervalSet.Minutes = Logger.Interval;
                pnlInterval.Visible = true;
            }
            else
            {
                pnlInterval.Visible = false;
            }

            bSuppressEvent = false;
        }

        protected override bool ValidateSettings()
        {
            return true;
        }

        private void InitializeControls()
        {

            modEditKey.Hidden = true;

            modIntervalSet.AddRange(new object[] { 1m, 5m, 10m, 15m, 30m, 60m, 1440m });

            modIntervalSet.ValueChanged += ControlSetting_Changed;
            // The two radio buttons share one panel, so checking Continuous unchecks Single Shot
            // and fires this same handler.
            optConfigSingle.CheckedChanged += ControlSetting_Changed;

        }

    }

}
