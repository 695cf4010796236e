/*
 * Shows and edits a meter's tariff setup: one overall configuration panel, four schedule panels
 * (one per rate tab), an active-rate selector and a grid of accumulated energy per rate and flow
 * direction. UpdateSettings pulls the configuration, the four schedules and the active rate from
 * objDevice, pushes each into its panel and copies it into objSettings. Every write goes to the
 * device first, then to the panel and objSettings; if the write throws, the panel refuses the edit
 * and the value is read back so the panel matches the device again. The shared flag bSuppressEvent
 * stops code-driven combo changes from being written back to the device.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Instrument;

namespace NetConfig
{
	public partial class ctlMeterTariffs : ctlMeterBase
	{
		/// <summary>
		/// Position i holds the panel for schedule number i+1, in the same order as the tabs, so
		/// tabTariffSchedules.SelectedIndex can index it directly.
		/// </summary>
		private ctlConfigPanelSchedule[] lstConfigPanels;

		#region " Constructor(s), Destructor(s) and Disposer(s) "

		public ctlMeterTariffs():
			base()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because the schedule panels are null until it has
			// run.
			this.lstConfigPanels = new ctlConfigPanelSchedule[] {
				this.modConfigPanelSchedule1,
				this.modConfigPanelSchedule2,
				this.modConfigPanelSchedule3,
				this.modConfigPanelSchedule4,
			};
			InitializeControls();
		}

		#endregion

		#region " Overrides "

		public override void UpdateSettings()
		{
			if (this.eChangedSettings == ChangedSettings.None)
				return;
			// The grid is rebuilt before reading because the export rows depend on a device
			// attribute and the labels depend on the current view rate.
			InitializeEnergyTable();
			AdjustTable();
			// Both the normal end and the cancel exit switch CacheReadings off again.
			objDevice.CacheReadings = true;
			ReadTariffConfig();
			// Progress goes 0, 25, 50, 75 across the four schedules and reaches 100 only after the
			// active rate is read. A cancel returns early with CacheReadings switched off and
			// eChangedSettings unchanged.
			for (int i = 0; i < lstConfigPanels.Length; i++) {
				this.OnProgressUpdate(i * 25);
				if (objMainForm.IsPollCanceled) { objDevice.CacheReadings = false; return; }
				ReadTariffSchedule(i);
			}
			ReadActiveRate();
			this.OnProgressUpdate(100);
			objDevice.CacheReadings = false;
			this.eChangedSettings = ChangedSettings.None;
		}

		public override void PasteSettings()
		{
			// Schedules are numbered 1 to 4 on the settings object, hence i+1; any null schedule
			// or configuration is skipped, and schedules are written before the overall
			// configuration.
			objNewSettings = objMainForm.objSavedSettings;
			for (int i = 0; i < this.lstConfigPanels.Length; i++) {
				if (objNewSettings.GetTariffSchedule(i+1) != null)
					WriteTariffSchedule(i, objNewSettings.GetTariffSchedule(i+1));
			}
			if (objNewSettings.GetTariffConfiguration() != null)
				WriteTariffConfig(objNewSettings.GetTariffConfiguration());
		}

		public override void UpdateReadings()
		{
			int iProcessed = 0;
			// Only visible rows and value columns are counted, without the label column; e.g. 8
			// rows in the All view give 8 × 3 = 24 cells, and the first cell reports 1 * 100 / 24
			// = 4 percent.
			int iTotal = this.gridEnergyTable.Rows.GetRowCount(DataGridViewElementStates.Visible) * (this.gridEnergyTable.Columns.Count - 1);
			foreach (DataGridViewRow r in this.gridEnergyTable.Rows) {
				xRowMarker rm = (xRowMarker) r.Tag;
				Instrument.PhaseReadings objReadings = null;
				// The cancel check runs once per row, so a row that has started is always
				// finished.
				if (objMainForm.IsPollCanceled) break;
				if (r.Visible) {
					for (int iCol = 1; iCol < this.gridEnergyTable.Columns.Count; iCol++) {
						DataGridViewColumn c = this.gridEnergyTable.Columns[iCol];
						PARAMETER eParam = (PARAMETER) c.Tag;
						DataGridViewCell cell = r.Cells[c.Index];
						try {
							// Each cell is read for its column's parameter and its row's flow and
							// rate, then scaled by 0.001 to match the kWh, kVARh and kVAh headers.
							this.objDevice.ReadAccumulated(eParam, rm.EnergyFlow, rm.RateNumber);
							objReadings = this.objDevice.Readings;
							objReadings.Scale(0.001m);
							cell.ToolTipText = null;
						} catch (Exception ex) {
							// A failed read is formatted as a null reading and its error text goes
							// into the cell tooltip.
							objReadings = null;
							cell.ToolTipText = ex.Message;
						}
						cell.Value = this.objMainForm.FormatDecimal(objReadings, PHASE.All, -1);
						OnProgressUpdate(++iProcessed * 100 / iTotal);
						// Lets the form repaint and handle input, including a cancel, between
						// device reads.
						Application.DoEvents();
					}
				}
			}
		}

		#endregion

		#region " Control Helpers "

		/// <summary>
		/// Kept in each grid row's Tag so AdjustTable and UpdateReadings know which rate and flow
		/// the row holds.
		/// </summary>
		private struct xRowMarker {
			public int RateNumber;
			public EnergyFlow EnergyFlow;
			public xRowMarker(int iRateNumber, EnergyFlow eEnergyFlow) {
				RateNumber = iRateNumber;
				EnergyFlow = eEnergyFlow;
			}
		}

		private void InitializeControls()
		{
			bSuppressEvent = true;
			// UpdateReadings casts these tags back to PARAMETER; the label column has no tag,
			// which is why the column loops start at 1.
			gridEnergyTable.Columns["colEnergyActive"].Tag = PARAMETER.ActivePower;
			gridEnergyTable.Columns["colEnergyReactive"].Tag = PARAMETER.ReactivePower;
			gridEnergyTable.Columns["colEnergyApparent"].Tag = PARAMETER.ApparentPower;
			cboActiveRate.Items.Clear();
			// Items 0 to 4 sit at the same index as their value, so the handler can pass
			// SelectedIndex as the rate. In cboViewRate, index 0 means All and indexes 1 to 4
			// equal the rate number.
			cboActiveRate.Items.AddRange(new object[]{0, 1, 2, 3, 4});
			cboViewRate.Items.Clear();
			cboViewRate.Items.AddRange(new object[]{"All", 1, 2, 3, 4});
			cboViewRate.SelectedIndex = 0;
			bSuppressEvent = false;
		}

		private void InitializeEnergyTable()
		{
			// Each rate gets an Import row, plus an Export row when the kbXExport attribute is
			// set, giving 4 or 8 rows; in the All view labels carry the rate, e.g. "2: Export".
			gridEnergyTable.Rows.Clear();
			int iRow;
			for (int i = 1; i <= 4; i++) {
				iRow = gridEnergyTable.Rows.Add();
				gridEnergyTable.Rows[iRow].Tag = new xRowMarker(i, EnergyFlow.Import);
				gridEnergyTable.Rows[iRow].Cells["colEnergyLabel"].Value = (
					this.cboViewRate.SelectedIndex == 0 ? i.ToString("0") + ": Import" : "Import");
				if (this.objDevice.GetAttribute(Instrument.EnergyMeter.MeterAttribute.kbXExport)) {
					iRow = gridEnergyTable.Rows.Add();
					gridEnergyTable.Rows[iRow].Tag = new xRowMarker(i, EnergyFlow.Export);
					gridEnergyTable.Rows[iRow].Cells["colEnergyLabel"].Value = (
						this.cboViewRate.SelectedIndex == 0 ? i.ToString("0") + ": Export" : "Export");
				}
			}
		}

		private void AdjustTable()
		{
			foreach (DataGridViewRow row in this.gridEnergyTable.Rows) {
				int iRate = ((xRowMarker) row.Tag).RateNumber;
				// E.g. view index 3 leaves only the rate 3 rows visible, while index 0 shows every
				// row.
				row.Visible = (cboViewRate.SelectedIndex == 0 || iRate == cboViewRate.SelectedIndex);
			}
		}

		#endregion

		#region " Active Tariff Configuration "

		private void ReadTariffConfig()
		{
			// Enabled before the read, so a NotSupportedException leaves the combo usable; after a
			// good read it stays enabled only for internal tariff control.
			this.cboActiveRate.Enabled = true;
			clsTariffConfig objConfig;
			try {
				objConfig = objDevice.GetTariffConfiguration();
				this.cboActiveRate.Enabled = (objConfig.TariffMode == TariffControl.Internal);
			} catch (NotSupportedException) {
				objConfig = null;
			} catch (Exception ex) {
				objMainForm.DisplayErrorMsg(ex.Message);
				modConfigPanelTariff.SetErrorCondition(ex.Message);
				return;
			}
			modConfigPanelTariff.SetConfiguration(objConfig);
			this.objSettings.SetTariffConfiguration(objConfig);
		}

		private void WriteTariffConfig(clsTariffConfig objConfig)
		{
			try {
				objDevice.SetTariffConfiguration(objConfig);
				modConfigPanelTariff.SetConfiguration(objConfig);
				this.objSettings.SetTariffConfiguration(objConfig);
				this.cboActiveRate.Enabled = (objConfig.TariffMode == TariffControl.Internal);
			} catch (Exception ex) {
				modConfigPanelTariff.RefuseConfiguration();
				objMainForm.DisplayErrorMsg(ex.Message);
				ReadTariffConfig();
			}
		}

		private void modTariffConfig_Accept(object sender, System.EventArgs e)
		{
			WriteTariffConfig((clsTariffConfig)modConfigPanelTariff.GetConfiguration());
		}

		private void modTariffConfig_Cancel(object sender, System.EventArgs e)
		{
			ReadTariffConfig();
		}

		private void modTariffConfig_Engage(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region " Tariff Schedule Configuration "

		private void ReadTariffSchedule(int iIndex)
		{
			clsTariffSchedule objConfig;
			try {
				objConfig = this.objDevice.GetTariffSchedule(iIndex+1);
			} catch (NotSupportedException) {
				objConfig = null;
			} catch (Exception ex) {
				objMainForm.DisplayErrorMsg(ex.Message);
				this.lstConfigPanels[iIndex].SetErrorCondition(ex.Message);
				return;
			}
			this.lstConfigPanels[iIndex].SetConfiguration(objConfig);
			this.objSettings.SetTariffSchedule(iIndex+1, objConfig);
		}

		private void WriteTariffSchedule(int iIndex, clsTariffSchedule objConfig)
		{
			try {
				objDevice.SetTariffSchedule(iIndex+1, objConfig);
				this.lstConfigPanels[iIndex].SetConfiguration(objConfig);
				this.objSettings.SetTariffSchedule(iIndex+1, objConfig);
			} catch (Exception ex) {
				this.lstConfigPanels[iIndex].RefuseConfiguration();
				objMainForm.DisplayErrorMsg(ex.Message);
				ReadTariffSchedule(iIndex);
			}
		}

		private void modTariffSchedule_Accept(object sender, System.EventArgs e)
		{
			// The sender is ignored; the selected tab picks both the panel and the schedule
			// number.
			WriteTariffSchedule(this.tabTariffSchedules.SelectedIndex, (clsTariffSchedule)lstConfigPanels[this.tabTariffSchedules.SelectedIndex].GetConfiguration());
		}

		private void modTariffSchedule_Cancel(object sender, System.EventArgs e)
		{
			ReadTariffSchedule(this.tabTariffSchedules.SelectedIndex);
		}

		private void modTariffSchedule_Engage(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region " Active Rate Control "

		private void ReadActiveRate()
		{
			this.pnlActiveRate.Enabled = true;
			// Stops the SelectedItem assignment below from firing WriteActiveRate; each exit path
			// clears the flag again.
			bSuppressEvent = true;
			try {
				this.cboActiveRate.SelectedItem = (object)objDevice.TariffRate;
			} catch (NotSupportedException) {
				// A device without a readable tariff rate gets the whole active-rate panel
				// disabled.
				this.pnlActiveRate.Enabled = false;
			} catch (Exception ex) {
				objMainForm.DisplayErrorMsg(ex.Message);
				this.cboActiveRate.SelectedIndex = -1;
				bSuppressEvent = false;
				return;
			}
			bSuppressEvent = false;
		}

		private void WriteActiveRate(int iRate)
		{
			try {
				objDevice.TariffRate = iRate;
				this.cboActiveRate.SelectedItem = (object)iRate;
			} catch (Exception ex) {
				objMainForm.DisplayErrorMsg(ex.Message);
				ReadActiveRate();
			}
		}

		private void cboActiveRate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!bSuppressEvent)
				WriteActiveRate(this.cboActiveRate.SelectedIndex);
		}

		#endregion

		#region " Button Event Handlers "

		private void btnResetEnergy_Click(object sender, System.EventArgs e)
		{
			try {
				// The re-read is only scheduled after a successful reset.
				objDevice.ResetEnergy(PARAMETER.ActivePower, EnergyType.Tariff);
				objMainForm.DisplayMessage("TOU Energy Accumulators have been reset.");
			} catch (Exception ex) {
				objMainForm.DisplayErrorMsg(ex.Message);
				return;
			}
			this.OnReadAfterChange(2f);
		}

		#endregion

		#region " Other Control Events "

		private void cboViewRate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Re-hides rows for the chosen rate and refreshes the readings at once, without
			// rebuilding the grid.
			if (bSuppressEvent) return;
			AdjustTable();
			this.UpdateReadings();
		}

		private void ctlMeterTariffs_Resize(object sender, System.EventArgs e)
		{
			// Keep Energy List height reasonable
			gridEnergyTable.Height = pnlFooter.Top - gridEnergyTable.Top - 3;
		}

		#endregion

	}
}
