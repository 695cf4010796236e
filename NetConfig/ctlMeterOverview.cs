/*
 * A user control that shows a meter's address, model, serial number, firmware, startup count and
 * clock, and lets the user edit its location, display units, clock, second-panel disable and
 * per-circuit addressing, or restart it. It builds on ctlMeterBase and uses its objDevice,
 * objSettings, objMainForm, eChangedSettings and bSuppressEvent. AssignNode sets which
 * panel-specific controls are visible, and UpdateSettings then reads values from the device only
 * while eChangedSettings is not None. Most settings use a Read/Write pair: Read fills the control
 * with bSuppressEvent set, so its change handler does not write the value back. Write sends the
 * value to the device and, on failure, shows the error and reads the value again.
 */
using Instrument;

namespace NetConfig
{
	using System;
	using System.Windows.Forms;

	public partial class ctlMeterOverview : ctlMeterBase
	{
		public event EventHandler DeviceReset;
		public event EventHandler MeterLocationChanged;

		/// <summary>
		/// Set by TextChanged only for edits the user makes, and cleared by every read or write, so
		/// leaving the box without typing sends nothing to the device.
		/// </summary>
		private bool bLocationEdited = false;

		public ctlMeterOverview()
		{
			InitializeComponent();
			InitializeControls();
		}

		public override void AssignNode(TreeNode nodeDeviceIn)
		{
			base.AssignNode(nodeDeviceIn);

			// Visibility changes only for a Device change, and Read2ndChannelDisable and
			// ReadCircuitAddress do nothing while their controls are hidden, so AssignNode must
			// run before UpdateSettings.
			if (eChangedSettings == ChangedSettings.Device)
			{
				btnResetDevice.Visible = (objDevice.PanelNumber != 2);
				chkDisable2ndPanel.Visible = (objDevice.PanelNumber != 2);
				pnlCircuitAddress.Visible = objDevice.GetAttribute(Instrument.EnergyMeter.MeterAttribute.IndividualCircuitAddress);
			}
		}

		public override void UpdateSettings()
		{
			if (eChangedSettings == ChangedSettings.None)
				return;

			// Three digits, so address 7 shows "007", and a dual-panel device appends the panel
			// number, giving "007 - 2".
			lblDeviceAddr.Text = objDevice.objLink.FetchAddress().ToString("000");
			lblDeviceModel.Text = objDevice.Model;
			lblDeviceSerial.Text = objDevice.SerialNumber;
			if (string.IsNullOrEmpty(objDevice.FirmwareBuild))
				lblDeviceVersion.Text = objDevice.FirmwareVersion;
			else
				lblDeviceVersion.Text = objDevice.FirmwareVersion + "; Build " + objDevice.FirmwareBuild;
			if (objDevice.GetAttribute(Instrument.EnergyMeter.MeterAttribute.DualPanel))
			{
				lblDeviceAddr.Text += " - " + objDevice.PanelNumber.ToString("0");
				pnlMCMPanel.Visible = true;
				Read2ndChannelDisable();
				ReadCircuitAddress();
			}
			else
			{
				pnlMCMPanel.Visible = false;
			}

			// Circuit 0 and source 0 are selected so that the reads below run against them.
			objDevice.CircuitNumber = 0;
			objSettings.SelectSource(0);
			ReadStartupCounter();
			ReadDeviceLocation();
			ReadDisplayUnits();

			// Cleared last, so later calls return early without touching the device until the
			// settings change again.
			eChangedSettings = ChangedSettings.None;
		}

		public override void PasteSettings()
		{
			// Only display units are pasted, and a null value writes nothing.
			objNewSettings = objMainForm.objSavedSettings;

			if (objNewSettings.DisplayUnits != null)
				WriteDisplayUnits(objNewSettings.DisplayUnits.Value);
		}

		public override void UpdateReadings()
		{
			// With ClockRefresh on, each readings pass writes the time from CurrentTime first, so
			// the label shows the value just written.
			if (NetConfig.Properties.Config.Default.ClockRefresh)
				WriteClock(CurrentTime);

			ReadClock();
		}

		private void InitializeControls()
		{
			cboDisplayUnits.Items.Clear();
			cboDisplayUnits.Items.AddRange(new object[] {
				DispUnits.Metric,
				DispUnits.English
			});
		}

		#region Startup Counter
		private void ReadStartupCounter()
		{
			try
			{
				int iCount = objDevice.Count(MeterCounter.Startup);
				lblStartupCount.Text = iCount.ToString("0");
			}
			catch (NotSupportedException)
			{
				lblStartupCount.Text = "n/a";
			}
			catch
			{
				lblStartupCount.Text = "<err>";
			}
		}
		#endregion

		#region Device Location
		private void ReadDeviceLocation()
		{
			txtDeviceLocation.Enabled = true;
			// Stops the text assignment below from marking the location as edited.
			bSuppressEvent = true;
			try
			{
				txtDeviceLocation.Text = objDevice.Location;
				objSettings.Location = txtDeviceLocation.Text;
			}
			catch (NotSupportedException)
			{
				txtDeviceLocation.Text = "n/a";
				txtDeviceLocation.Enabled = false;
			}
			catch
			{
				txtDeviceLocation.Text = "<error>";
			}
			// Cleared even after an error, so text set by a failed read is never written back.
			bLocationEdited = false;
			bSuppressEvent = false;
		}

		private void WriteDeviceLocation(string strText)
		{
			try
			{
				// The device is written first; if this throws, the box, objSettings and the title
				// bar are left alone, and ReadDeviceLocation replaces the edit with the device's
				// value.
				objDevice.Location = strText;
				txtDeviceLocation.Text = strText;
				objSettings.Location = strText;
				bLocationEdited = false;
				objMainForm.TitleBarID(objDevice);

				if (MeterLocationChanged != null)
					MeterLocationChanged(this, null);
			}
			catch (Exception e)
			{
				objMainForm.DisplayErrorMsg(e.Message);
				ReadDeviceLocation();
			}
		}

		private void txtDeviceLocation_Leave(object sender, System.EventArgs e)
		{
			if (bLocationEdited)
				WriteDeviceLocation(txtDeviceLocation.Text);
		}

		private void txtDeviceLocation_TextChanged(object sender, System.EventArgs e)
		{
			if (bSuppressEvent == false)
				bLocationEdited = true;
		}
		#endregion

		#region Disable 2nd Panel
		private void Read2ndChannelDisable()
		{
			// Hidden on panel 2, in which case the checkbox keeps its state.
			if (!chkDisable2ndPanel.Visible)
				return;
			chkDisable2ndPanel.Enabled = true;
			bSuppressEvent = true;
			try
			{
				chkDisable2ndPanel.Checked = objDevice.GetSwitchState(Switch.MCM300_Disable2ndPanel);
			}
			catch (NotSupportedException)
			{
				chkDisable2ndPanel.Checked = false;
				chkDisable2ndPanel.Enabled = false;
			}
			catch
			{
				// Any other failure leaves the box indeterminate rather than guessing a state.
				chkDisable2ndPanel.CheckState  = CheckState.Indeterminate;
			}
			bSuppressEvent = false;
		}

		private void Write2ndChannelDisable(bool bState)
		{
			try
			{
				objDevice.SetSwitchState(Switch.MCM300_Disable2ndPanel, bState);
			}
			catch (Exception e)
			{
				objMainForm.DisplayErrorMsg(e.Message);
				Read2ndChannelDisable();
			}
		}
		private void chkDisable2ndPanel_CheckedChanged(object sender, EventArgs e)
		{
			if (bSuppressEvent)
				return;

			string strTmp;
			// Panel 2 uses the address after this device's own, so address 10 shows "011" in the
			// message; the write follows whatever the user answers.
			int iMBaddr = objDevice.objLink.FetchAddress() + 1;

			if (chkDisable2ndPanel.Checked)
				strTmp = "This will disable Panel #2 and free up Modbus address " + iMBaddr.ToString("000") + ".";
			else
				strTmp = "This will enable Panel #2, occupying Modbus address " + iMBaddr.ToString("000") + ".";
			MessageBox.Show(strTmp + "  You must restart the device for this to take effect.", "2nd Panel Disable", MessageBoxButtons.OK, MessageBoxIcon.Information);
			Write2ndChannelDisable(chkDisable2ndPanel.Checked);
		}
		#endregion

		#region Individual Circuit Address
		private void ReadCircuitAddress()
		{
			if (!pnlCircuitAddress.Visible)
				return;
			pnlCircuitAddress.Enabled = true;
			bSuppressEvent = true;
			try
			{
				chkAddressPerCircuit.Checked = objDevice.GetSwitchState(Switch.IndividualCircuitAddress);
				// iMbBase is the panel 1 address: for panel 2 at address 11 it is 10, so Minimum
				// becomes 12 and an offset of 3 shows 13. Minimum is set before Value, because a
				// Value below Minimum throws.
				int iMbBase = objDevice.objLink.FetchAddress() - (objDevice.PanelNumber - 1);
				updCircuitAddress.Minimum = (decimal)(iMbBase + 2);
				updCircuitAddress.Value = (decimal)(iMbBase + objDevice.CircuitAddressOffset);
			}
			catch (NotSupportedException)
			{
				chkAddressPerCircuit.Checked = false;
				pnlCircuitAddress.Enabled = false;
			}
			catch
			{
				chkAddressPerCircuit.CheckState  = CheckState.Indeterminate;
			}
			bSuppressEvent = false;
		}

		private void WriteCircuitAddress(bool bState)
		{
			try
			{
				objDevice.SetSwitchState(Switch.IndividualCircuitAddress, bState);
			}
			catch (Exception e)
			{
				objMainForm.DisplayErrorMsg(e.Message);
				ReadCircuitAddress();
			}
		}
		
		private void WriteCircuitAddress(int iOffset)
		{
				try
			{
				objDevice.CircuitAddressOffset = iOffset;
			}
				catch (Exception e)
			{
				objMainForm.DisplayErrorMsg(e.Message);
				ReadCircuitAddress();
			}
		}
		
		private void chkAddressPerCircuit_CheckedChanged(object sender, EventArgs e)
		{
			if (bSuppressEvent)
				return;

			string strTmp;
			if (chkAddressPerCircuit.Checked)
				strTmp = "You must perform a re-scan for the circuit addresses to appear in the list.";
			else
				strTmp = "You must perform a re-scan for the circuit addresses to be removed from the list.";
			MessageBox.Show(strTmp, "Address per Circuit", MessageBoxButtons.OK, MessageBoxIcon.Information);
			WriteCircuitAddress(chkAddressPerCircuit.Checked);
		}

		private void updCircuitAddress_ValueChanged(object sender, EventArgs e)
		{
			if (bSuppressEvent)
				return;
			// This reverses the read: value 13 with base 10 writes an offset of 3.
			WriteCircuitAddress((int)updCircuitAddress.Value - (objDevice.objLink.FetchAddress() - (objDevice.PanelNumber - 1)));
		}
		#endregion

		#region Device Clock
		private void ReadClock()
		{
			pnlClock.Enabled = true;
			try
			{
				DateTime dtTmp = objDevice.Clock;
				// Day, short month and year on the first line and 24-hour time on the second.
				lblClock.Text = dtTmp.ToString("dd MMM yyyy\nHH:mm:ss");
			}
			catch (NotSupportedException)
			{
				lblClock.Text = "n/a";
				pnlClock.Enabled = false;
			}
			catch
			{
				lblClock.Text = "<err>";
			}
		}
		
		private void WriteClock(DateTime dtValue)
		{
			try
			{
				objDevice.Clock = dtValue;
			}
			catch (Exception e)
			{
				objMainForm.DisplayErrorMsg(e.Message);
			}
		}
		
		private void btnClockSet_Click(object sender, EventArgs e)
		{
			frmClockSet frmTmp = new frmClockSet();
			frmTmp.ShowDialog();
			// Any result except Cancel writes the chosen time, and the clock is read back either
			// way.
			if (frmTmp.DialogResult != DialogResult.Cancel)
				WriteClock(frmTmp.Setting);
			ReadClock();
		}
		
		private DateTime CurrentTime
		{
			get
			{
				// ToUpper makes the "UTC" test ignore case; in that mode TimeOffset is added as
				// hours, so "-5" gives UTC minus five hours. Every other setting returns local
				// time.
				string strTmp = NetConfig.Properties.Config.Default.TimeSet.ToUpper();
				if (strTmp.Contains("UTC"))
				{
					return DateTime.UtcNow + TimeSpan.FromHours(Convert.ToDouble(NetConfig.Properties.Config.Default.TimeOffset));
				}
				else if (strTmp.Contains("L"))
				{
					return DateTime.Now;
				}
				return DateTime.Now;
			}
		}
		#endregion

		#region Display Units
		private void ReadDisplayUnits()
		{
			cboDisplayUnits.Enabled = true;
			bSuppressEvent = true;
			try
			{
				DispUnits eUnit = objDevice.DisplayUnits;
				objSettings.DisplayUnits = eUnit;
				cboDisplayUnits.SelectedItem = eUnit;
			}
			catch (NotSupportedException)
			{
				// Clears the selection; other failures leave the combo box as it was, with no
				// message.
				cboDisplayUnits.SelectedIndex = -1;
				cboDisplayUnits.Enabled = false;
			}
			catch
			{
			}
			bSuppressEvent = false;
		}

		private void WriteDisplayUnits(DispUnits eUnit)
		{
			try
			{
				objDevice.DisplayUnits = eUnit;
				objSettings.DisplayUnits = eUnit;
			}
			catch (Exception e)
			{
				objMainForm.DisplayErrorMsg(e.Message);
				ReadDisplayUnits();
			}
		}

		private void cboDisplayUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!bSuppressEvent)
			{
				// Skipped while suppressed, including when the read clears the selection to -1, so
				// the cast here sees a listed unit.
				WriteDisplayUnits((DispUnits)cboDisplayUnits.SelectedItem);
			}
		}
		#endregion

		#region Device Reset
		private void btnResetDevice_Click(object sender, EventArgs e)
		{
			// Poll runs RestartDevice with the status text; RestartDevice moves itself onto the UI
			// thread if needed.
			objMainForm.Poll(RestartDevice, "Restarting Device...");
		}

		private void RestartDevice()
		{
            // Called off the UI thread, the method invokes itself on the UI thread and returns, so
            // the steps below always run there.
            SetMethodCallback deviceRestartDelegate = RestartDevice;
			if (InvokeRequired)
			{
				Invoke(deviceRestartDelegate);
				return;
			}

			Application.DoEvents();
			try { objDevice.Reset(); }
			catch (Exception e) { objMainForm.DisplayErrorMsg(e.Message); return; }
			// Waits up to 8 × 500 ms = 4 s, pumping messages so the UI stays responsive and a
			// cancel can be seen; a cancel returns before the link is restarted.
			for (int iCount = 0; iCount < 8; iCount++)
			{
				if (objMainForm.IsPollCanceled)
					return;
				System.Threading.Thread.Sleep(500);  // Wait for device restart
				Application.DoEvents();
			}

			// The link is rebuilt after the reboot. If startup fails, the device is disposed and
			// cleared, and the steps below are skipped.
			objDevice.Shutdown();
			try {objDevice.Startup();}
			catch(Exception e)
			{
				objDevice.Dispose();
				objDevice = null;
				objMainForm.DisplayErrorMsg(e.Message);
				return;
			}

			// Raised with null EventArgs only after Startup succeeds. UpdateSettings then reads
			// the settings again only if eChangedSettings is no longer None.
			if (DeviceReset != null)
				DeviceReset(this, null);

			UpdateSettings();
			objMainForm.DisplayMessage("Device Restarted.");
		}

		#endregion
	}
}
