/*
 * Shows one chosen reading for every circuit of a meter in a circuit panel grid, optionally
 * overlaid with a current reference or alarm states, and resets min/max, demand or energy values.
 * AssignNode refills the parameter and reference lists; InvalidateSettings and UpdateSettings
 * rebuild the panel layout from the device's branch setup, using the eChangedSettings flag to
 * track when that is due. UpdateReadings makes one pass over the circuit tree nodes reading the
 * selected key, then a second pass for the reference when one is chosen. Both the reading loop and
 * cell selection move the device's shared CircuitNumber, which the reset buttons then act on.
 */
namespace NetConfig {
	using System;
	using System.Windows.Forms;
	using Instrument;

	public partial class ctlMeterCircuitReadings : ctlMeterBase {
		/// <summary>
		/// Choices for cboReference, added in declaration order so None is index 0 and the default;
		/// None gives a single reading pass, any other value adds a second pass.
		/// </summary>
		private enum Reference {
			None,
			Alarms_Non_Latch,
			Alarms_Latching,
			Current_Ref

		}

		/// <summary>
		/// Phase of the last clicked panel cell, used by the branch reset: None with no selection,
		/// All for a row label.
		/// </summary>
		private PHASE eSelectedPhase = PHASE.None;

		public ctlMeterCircuitReadings () {
			InitializeComponent();
		}

		public override void AssignNode (TreeNode nodeDeviceIn) {
			base.AssignNode(nodeDeviceIn);
			// The lists are refilled only when the flag is Device after the base call; otherwise
			// the user's current selections stay.
			if (this.eChangedSettings == ChangedSettings.Device) {
				this.InitializeControls();
			}
		}

		public override void InvalidateSettings (EnergyMeter objDeviceIn) {
			// Calls for other devices are ignored; the flag stays Device until UpdateSettings
			// clears it.
			if (this.objDevice == objDeviceIn) {
				this.eChangedSettings = ChangedSettings.Device;
				this.InitializeCircuitPanel();
			}
		}

		/// <summary>
		/// If the settings are out of date, the circuit panel is reinitialized.
		/// </summary>
		public override void UpdateSettings () {
			if (this.eChangedSettings == ChangedSettings.None) {
				return;
			}

			this.InitializeCircuitPanel();

			// Cleared only after the rebuild, so a failing rebuild leaves the settings marked out
			// of date.
			this.eChangedSettings = ChangedSettings.None;
		}

		public override void UpdateReadings () {
			// Cleared before the early return, so with no parameter selected the panel stays
			// empty.
			this.modCircuitPanel.ClearDisplay();
			if (this.cboParameters.SelectedIndex < 0) {
				return;
			}

			// Column caption for the reference pass; stays null when the reference is None.
			string eReference = null;
			string eDigitStyle;

			if ((Reference)this.cboReference.SelectedItem == Reference.Current_Ref) {
				eReference = "Current (A)";
			} else if ((Reference)this.cboReference.SelectedItem == Reference.Alarms_Latching || (Reference)this.cboReference.SelectedItem == Reference.Alarms_Non_Latch) {
				eReference = "Alarm";
			}

			clsReadingKey eSelectedReading = (clsReadingKey)this.cboParameters.SelectedItem;

			// Default to no buttons to reset
			this.lblResetParameter.Text = null;
			// Determine the type of reading that has been selected and initialize
			// the reset button opening text.
			if (eSelectedReading.Range == RANGE.Min || eSelectedReading.Range == RANGE.Max) {
				this.lblResetParameter.Text = "Min/Max Values";
			} else if (eSelectedReading.Measurement == Measurement.Demand) {
				if (eSelectedReading.Demand == Demand.Peak || eSelectedReading.Demand == Demand.PeakAtDemand) {
					this.lblResetParameter.Text = "Peak Demand";
				} else if (eSelectedReading.Demand == Demand.Present) {
					this.lblResetParameter.Text = "Present Demand";
				}

			} else if (eSelectedReading.Measurement == Measurement.Energy && eSelectedReading.EnergyType != EnergyType.AccumulatedCost) {
				// Accumulated cost is excluded here, so it gets the timestamp panel instead of a
				// reset footer.
				this.lblResetParameter.Text = "Energy";
			}

			// Show or hide panel and buttons based on the available options
			this.pnlFooter.Visible = !string.IsNullOrEmpty(this.lblResetParameter.Text);
			this.pnlTimeStamp.Visible = (eSelectedReading.EnergyType == EnergyType.AccumulatedCost);


			// Display timestamp of most recent
			if (this.pnlTimeStamp.Visible) {
				try {
					DateTime dtTran = this.objDevice.GetEventTimeStamp(PARAMETER.EComWatts, Demand.PeakCumulative);
					// The format string puts the date and the time on separate lines;
					// NotSupportedException shows "n/a", any other failure "<err>".
					this.lblTimeStamp.Text = dtTran.ToString("dd MMM yyyy" + Environment.NewLine + "HH:mm:ss");
				} catch (NotSupportedException) {
					this.lblTimeStamp.Text = "n/a";
				} catch {
					this.lblTimeStamp.Text = "<err>";
				}
			}


			string eHeading = eSelectedReading.ToString();
			if (eSelectedReading.IsPower) {
				// Power readings are shown in kilo units: the heading gets a "k" and the values
				// are scaled by 0.001 below, so 2500 W displays as 2.5.
				eHeading = "k" + eHeading;
			}

			string eSubHeading;
			if (eSelectedReading.IsPower) {
				eSubHeading = "Total";
			} else if (eSelectedReading.Quality != QUALITY.Instantaneous) {
				eSubHeading = "Average";
			} else {
				eSubHeading = null;
			}

			// Checks run in order, so amps always get N2 even when averaged, watt-hours N4, then
			// volts or average/maximum quality N1, and everything else N3.
			if (eSelectedReading.Parameter == PARAMETER.EComAmps) {
				eDigitStyle = "N2";
			} else if (eSelectedReading.Parameter == PARAMETER.EComWattHours) {
				eDigitStyle = "N4";
			} else if (eSelectedReading.Parameter == PARAMETER.EComVolts ||
				eSelectedReading.Quality == QUALITY.Average ||
				eSelectedReading.Quality == QUALITY.Maximum) {
				eDigitStyle = "N1";
			} else {
				eDigitStyle = "N3";
			}
			this.modCircuitPanel.SetDisplay(eHeading, eSubHeading, eDigitStyle, eReference, "N2");

			// Stretches the grid down to the footer's top when the footer shows, or to its bottom
			// to reclaim that space when it is hidden.
			this.modCircuitPanel.Height = ((this.pnlFooter.Visible ? this.pnlFooter.Top : this.pnlFooter.Bottom) - this.modCircuitPanel.Top - this.modCircuitPanel.Margin.Bottom);

			int iIterations = ((Reference)this.cboReference.SelectedItem) == Reference.None ? 1 : 2;
			int iIteration = 0;
			// Total progress steps: e.g. 12 circuits with a reference give 24 steps, and after 6
			// steps progress is 600 / 24 = 25 percent. With no circuit nodes the loop body never
			// runs, so no division by zero occurs.
			int iMaxProgress = (this.nodeDevice.Nodes.Count * iIterations);
			// Saved because each circuit read changes CircuitNumber; restored after both passes.
			int iIndex = this.objDevice.CircuitNumber;
			for (int jj = 0; jj < iIterations; jj++) {
				if (this.objMainForm.IsPollCanceled) {
					break;
				}
				// Set for the length of each pass and cleared after its inner loop, including when
				// the loop exits on cancel.
				this.objDevice.CacheReadings = true;
				foreach (TreeNode nodeCircuit in this.nodeDevice.Nodes) {
					if (this.objMainForm.IsPollCanceled) {
						break;
					}

					clsCircuit objCircuit = (clsCircuit)nodeCircuit.Tag;
					// The device reads whichever circuit CircuitNumber names, so it must be set
					// before each read.
					this.objDevice.CircuitNumber = objCircuit.ID;
					string eErr = null;
					if (jj == 0) {
						PhaseReadings objReading = null;
						// At most two attempts: an InterfaceException with ErrorNum 12 on the
						// first attempt retries once; any other error, or a second failure, keeps
						// the message and stops.
						for (int ii = 0; ii < 2; ++ii) {
							try {
								this.objDevice.Read(eSelectedReading);

								objReading = this.objDevice.Readings;
								if (eSelectedReading.IsPower) {
									objReading.Scale(0.001M);
								}
								break;
							} catch (Interface.InterfaceException exIntf) {
								if (exIntf.ErrorNum == 12 && ii == 0) {
									continue;
								} else {
									eErr = exIntf.Message;
									break;
								}
							} catch (Exception ex) {
								eErr = ex.Message;
								break;
							}
						}

						// On failure the error text fills every terminal cell of that circuit
						// instead of values.
						foreach (clsCircuit.xTerminal eTerm in objCircuit) {
							if (eErr != null) {
								this.modCircuitPanel.SetValue(objCircuit.ID, eTerm.Index, eErr);
							} else {
								this.modCircuitPanel.SetValue(objCircuit.ID, eTerm.Index, objReading.EnhancedValue(eTerm.Phase));
							}
						}
						// Index -1 addresses the totals cell, filled from the all-phase value.
						if (this.modCircuitPanel.IncludesTotals) {
							if (eErr != null) {
								this.modCircuitPanel.SetValue(objCircuit.ID, -1, eErr);
							} else {
								this.modCircuitPanel.SetValue(objCircuit.ID, -1, objReading.EnhancedValue(PHASE.All));
							}
						}
					} else {
						// Second pass: reads the reference or alarm status for this circuit and
						// overlays it on the values from the first pass.
						PhaseReadings objReference = null;
						clsAlarmStatus objAlarmStatus = null;

						try {
							switch ((Reference)this.cboReference.SelectedItem) {
								case Reference.Alarms_Non_Latch:
									this.objDevice.ReadAlarm(new clsAlarmKey(PARAMETER.EComAmps, AlarmTrigger.HighIrms), AlarmParam.Status);
									objAlarmStatus = this.objDevice.AlarmStatus;
									break;
								case Reference.Alarms_Latching:
									this.objDevice.ReadAlarm(new clsAlarmKey(PARAMETER.EComAmps, AlarmTrigger.HighIrmsLatched), AlarmParam.Status);
									objAlarmStatus = this.objDevice.AlarmStatus;
									break;
								case Reference.Current_Ref:
									this.objDevice.ReadInstant(PARAMETER.EComAmps, QUALITY.Instantaneous, RANGE.Present);
									objReference = this.objDevice.Readings;
									break;

							}
						} catch (Exception ex) {
							eErr = ex.Message;
						}

						// Assumes that if one read failed, then they all will.
						if (eErr == null) {
							foreach (clsCircuit.xTerminal eTerm in objCircuit) {
								switch ((Reference)this.cboReference.SelectedItem) {
									case Reference.Alarms_Non_Latch:
										// Only terminals whose phase reports availability get an
										// alarm mark; non-latching alarms show Level, latching
										// alarms show States.
										if (objAlarmStatus.IsAvailable(eTerm.Phase)) {
											this.modCircuitPanel.SetAlarm(objCircuit.ID, eTerm.Index,
												objAlarmStatus.Level(eTerm.Phase));
										}
										break;
									case Reference.Alarms_Latching:
										if (objAlarmStatus.IsAvailable(eTerm.Phase)) {
											this.modCircuitPanel.SetAlarm(objCircuit.ID, eTerm.Index,
												objAlarmStatus.States(eTerm.Phase));
										}
										break;
									case Reference.Current_Ref:
										this.modCircuitPanel.SetRefValue(objCircuit.ID, eTerm.Index,
											objReference.EnhancedValue(eTerm.Phase));
										break;
								}
							}
						}
					}


					// DoEvents lets the UI repaint and lets IsPollCanceled change between
					// circuits.
					OnProgressUpdate(++iIteration * 100 / iMaxProgress);
					System.Windows.Forms.Application.DoEvents();
				}

				this.objDevice.CacheReadings = false;
			}
			this.modCircuitPanel.Invalidate();
			this.objDevice.CircuitNumber = iIndex;
		}

		#region Protected Properties

		/// <summary>
		/// Always true for this control.
		/// </summary>
		public override bool SkipSettingsPoll {
			get { return true; }
		}

		#endregion

		#region Private Support Methods

		/// <summary>
		/// Sets up the available control selections for this class.
		/// </summary>
		private void InitializeControls () {
			// Stops the SelectedIndexChanged handlers from running UpdateReadings while the lists
			// are refilled and their indexes reset.
			bSuppressEvent = true;

			Origin eOrigin = objDevice.PointOfOrigin;

			this.cboParameters.Items.Clear();

			// Index 0, present instantaneous amps, becomes the default selection below.
			this.cboParameters.Items.Add(new clsReadingKey(eOrigin, PARAMETER.EComAmps, QUALITY.Instantaneous, RANGE.Present));
			this.cboParameters.Items.Add(new clsReadingKey(eOrigin, PARAMETER.EComAmps, QUALITY.Instantaneous, RANGE.Max));
			this.cboParameters.Items.Add(new clsReadingKey(eOrigin, PARAMETER.EComAmps, QUALITY.Average, RANGE.Present));
			this.cboParameters.Items.Add(new clsReadingKey(eOrigin, PARAMETER.EComVolts, QUALITY.Instantaneous, RANGE.Present));
			this.cboParameters.Items.Add(new clsReadingKey(eOrigin, PARAMETER.EComWatts, QUALITY.Instantaneous, RANGE.Present));
			this.cboParameters.Items.Add(new clsReadingKey(eOrigin, PARAMETER.EComWatts, QUALITY.Instantaneous, RANGE.Max));
			this.cboParameters.Items.Add(new clsReadingKey(eOrigin, PARAMETER.EComPF, QUALITY.Instantaneous, RANGE.Present));
			this.cboParameters.Items.Add(new clsReadingKey(eOrigin, PARAMETER.EComWattHours, QUALITY.Instantaneous, RANGE.Present));
			this.cboParameters.Items.Add(new clsReadingKey(eOrigin, PARAMETER.EComAmps, Demand.Present));
			this.cboParameters.Items.Add(new clsReadingKey(eOrigin, PARAMETER.EComAmps, Demand.Peak));
			this.cboParameters.Items.Add(new clsReadingKey(eOrigin, PARAMETER.EComWatts, Demand.Present));
			this.cboParameters.Items.Add(new clsReadingKey(eOrigin, PARAMETER.EComWatts, Demand.Peak));
			this.cboParameters.Items.Add(new clsReadingKey(eOrigin, PARAMETER.EComWatts, EnergyFlow.Delivered, EnergyType.Delivered));
			this.cboParameters.Items.Add(new clsReadingKey(eOrigin, PARAMETER.EComWatts, EnergyFlow.Delivered, EnergyType.AccumulatedCost));
			this.cboParameters.SelectedIndex = 0;

			this.cboReference.Items.Clear();
			foreach (Reference eVal in Enum.GetValues(typeof(Reference))) {
				this.cboReference.Items.Add(eVal);
			}
			this.cboReference.SelectedIndex = 0;

			bSuppressEvent = false;
		}

		/// <summary>
		/// Gets the updated array of circuit panel interface values.
		/// </summary>
		private void InitializeCircuitPanel () {
			BranchConfig iCircuitType;
			// If the branch configuration cannot be read, the panel is still initialized with
			// BranchConfig.None.
			try {
				iCircuitType = this.objDevice.BranchConfiguration;
			} catch {
				iCircuitType = BranchConfig.None;
			}
			int iCircuitCount = this.objDevice.BranchCount;
			int iAuxChannel = this.objDevice.AuxChannel;

			this.modCircuitPanel.Initialize(3, iCircuitType, iCircuitCount, this.objDevice.PanelNumber, this.nodeDevice, true);
		}

		private void btnResetAll_Click (object sender, EventArgs e) {
			// Resets every circuit; the circuit and branch resets below use local scope on the
			// circuit that the last panel selection put in CircuitNumber.
			this.objDevice.ScopeSetting = Scope.All;
			if (this.ResetParameter()) {
				this.objMainForm.DisplayMessage("All readings have been reset.");
			}
		}

		private void btnResetCircuit_Click (object sender, EventArgs e) {
			this.objDevice.ScopeSetting = Scope.LocalOnly;
			this.objDevice.PhaseSetting = PHASE.All;
			if (this.ResetParameter()) {
				this.objMainForm.DisplayMessage("Selected Circuit has been reset.");
			}
		}

		private void btnResetBranch_Click (object sender, EventArgs e) {
			this.objDevice.ScopeSetting = Scope.LocalOnly;
			// Uses the phase of the clicked cell, so the branch reset applies to just that
			// terminal.
			this.objDevice.PhaseSetting = this.eSelectedPhase;
			if (this.ResetParameter()) {
				this.objMainForm.DisplayMessage("Selected Branch has been reset.");
			}
		}

		/// <summary>
		/// Requests the instrument resets the specified parameter
		/// </summary>
		private bool ResetParameter () {
			bool bOK = false;
			clsReadingKey eReading = (clsReadingKey)this.cboParameters.SelectedItem;

			try {
				// Determine the type of reading that has been selected
				switch (eReading.Measurement) {
					case Measurement.MinMax:
					case Measurement.MaxReference:
						this.objDevice.ResetMinMax();
						break;
					case Measurement.Demand:
						this.objDevice.ResetDemand(eReading.Parameter, eReading.Demand);
						break;
					case Measurement.Energy:
						this.objDevice.ResetEnergy();
						break;
				}
				this.OnReadAfterChange(2f);
				bOK = true;
			} catch (Exception exErr) {
				// The error is shown and false is returned, so the callers skip their success
				// message.
				this.objMainForm.DisplayErrorMsg(exErr.Message);
			}

			return bOK;
		}

		#endregion

		#region Event Handlers

		private void cboParameters_SelectedIndexChanged (object sender, EventArgs e) {
			// Suppressed while InitializeControls refills the lists.
			if (this.bSuppressEvent) {
				return;
			}

			this.UpdateReadings();
		}

		private void cboReference_SelectedIndexChanged (object sender, EventArgs e) {
			if (this.bSuppressEvent) {
				return;
			}

			this.UpdateReadings();
		}

		private void modCircuitPanel_CircuitSelected (object sender, TreeNode nodeCircuit, int iIndex) {
			// Forwards a cell click from the panel to subscribers of this control's
			// CircuitSelected event.
			if (CircuitSelected != null) {
				CircuitSelected(sender, nodeCircuit);
			}
		}

		private void modCircuitPanel_SelectionChanged (object sender, TreeNode nodeCircuit, int iIndex, decimal dValue) {
			clsCircuit objCircuit = null;

			// With nothing selected, both selection-based reset buttons are disabled and
			// CircuitNumber is set to 0.
			if (nodeCircuit == null) {
				this.eSelectedPhase = PHASE.None;
				this.btnResetCircuit.Enabled = this.btnResetBranch.Enabled = false;
				this.objDevice.CircuitNumber = 0;
				return;
			}

			objCircuit = (clsCircuit)nodeCircuit.Tag;

			// For row label
			if (iIndex < 0) {
				this.eSelectedPhase = PHASE.All;
				// The circuit reset is only enabled when the panel shows a totals column.
				this.btnResetCircuit.Enabled = this.modCircuitPanel.IncludesTotals;
				this.btnResetBranch.Enabled = false;
			} else {
				this.eSelectedPhase = objCircuit.Phase(iIndex);

				this.btnResetCircuit.Enabled = this.modCircuitPanel.IncludesTotals;
				this.btnResetBranch.Enabled = true;
			}

			// UpdateReadings restores this value after polling, so the selection still targets the
			// same circuit after a refresh.
			this.objDevice.CircuitNumber = objCircuit.ID;
		}
		#endregion


		/// <summary>
		/// Event that is fired when any circuit cell is clicked.
		/// </summary>
		public event CircuitSelectedHandler CircuitSelected;
	}
}
