/*
 * Picks the time to set on a meter: the current local time, UTC plus a chosen hour offset, or a
 * custom value. The choice and the offset are loaded from Properties.Config.Default and saved back
 * on OK. In the local and UTC modes a one-second timer keeps the picker showing the live time.
 */
using System;
using System.Windows.Forms;

namespace NetConfig
{
	public partial class frmClockSet : Form
	{
		public frmClockSet()
		{
			InitializeComponent();

            InitControls();
		}

		public DateTime Setting
		{
			get
			{
				// The time is computed when the property is read, not when OK was pressed. The
				// local and UTC cases ignore the picker.
				if (optClockLocal.Checked)
					return DateTime.Now;

                if (optClockUTC.Checked)
                    return DateTime.UtcNow + TimeSpan.FromHours(Convert.ToDouble(updUTCOffset.Value));

				return ctlDateTime.Value;
			}
		}

		private void frmClockSet_Load(object sender, EventArgs e)
		{
			CenterToParent();
		}

		private void InitControls()
		{
			ctlDateTime.Format = DateTimePickerFormat.Custom;
			ctlDateTime.CustomFormat = "dd MMM yyyy   HH:mm:ss";

			// "UTC" is tested before "L", and any other text, including empty, selects Custom.
			// This matches the "UTC", "Local" or "" that btnOK_Click saves. Setting Checked here
			// fires optClock_CheckedChanged, which enables the matching controls and the timer.
			string bSelection = Properties.Config.Default.TimeSet.ToUpper();
			if (bSelection.Contains("UTC"))
				optClockUTC.Checked = true;
			else if (bSelection.Contains("L"))
				optClockLocal.Checked = true;
			else
				optClockCustom.Checked = true;

            updUTCOffset.Value = Properties.Config.Default.TimeOffset;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			tmrUpdate.Enabled = false;
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The timer is stopped before closing so that no further tick updates the picker.
			tmrUpdate.Enabled = false;
			if (optClockLocal.Checked)
				Properties.Config.Default.TimeSet = "Local";
			else if (optClockUTC.Checked)
				Properties.Config.Default.TimeSet = "UTC";
			else
				Properties.Config.Default.TimeSet = "";

			Properties.Config.Default.TimeOffset = updUTCOffset.Value;
			Properties.Config.Default.Save();

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void optClock_CheckedChanged(object sender, EventArgs e)
		{
            // CheckedChanged fires both for the button losing its check and for the one gaining
            // it, so only the newly checked button acts.
            if (!((RadioButton)sender).Checked)
                return;

            if (optClockLocal.Checked)
            {
                ctlDateTime.Enabled = false;
                updUTCOffset.Enabled = false;
                tmrUpdate.Enabled = true;
            }
            else if (optClockUTC.Checked)
            {
                ctlDateTime.Enabled = false;
                updUTCOffset.Enabled = true;
                tmrUpdate.Enabled = true;
            }
            else if (optClockCustom.Checked)
            {
                ctlDateTime.Enabled = true;
                updUTCOffset.Enabled = false;
                // Stopping the timer keeps ticks from overwriting the time the user is editing.
                tmrUpdate.Enabled = false;
            }
		}

		private void tmrUpdate_Tick(object sender, EventArgs e)
		{
            if (optClockLocal.Checked)
                ctlDateTime.Value = DateTime.Now;
            else if (optClockUTC.Checked)
                ctlDateTime.Value = DateTime.UtcNow + TimeSpan.FromHours(Convert.ToDouble(updUTCOffset.Value));
		}
	}
}
