/*
 * Shows a meter's demand readings in a grid and edits its demand configuration for active power
 * and current, plus the demand sync time of day. The base class drives it: AssignNode rebuilds the
 * grid rows when the circuit changes, UpdateSettings reads both configuration panels and the sync
 * time from the device into objSettings, PasteSettings writes a saved copy back, and
 * UpdateReadings polls every visible cell. lstParameters, lstConfigPanels and the tab pages share
 * one index. A failed device write is followed by a fresh read, so the controls show what the
 * device holds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Instrument;

namespace NetConfig
{
  public class ctlMeterDemand: ctlMeterBase
  {
    /// <summary>
    /// Tag stored on each data column, giving the parameter and phase that UpdateReadings reads and
    /// formats for that column.
    /// </summary>
    private struct xColumnMarker
    {
      public PARAMETER Parameter;
      public PHASE Phase;

      public xColumnMarker(PARAMETER eParameter, PHASE ePhase)
      {
        Parameter = eParameter;
        Phase = ePhase;
      }
    }

    /// <summary>
    /// Both config loops run over TabCount and index into this array, so it needs at least one
    /// entry per tab page.
    /// </summary>
    private PARAMETER[] lstParameters = {PARAMETER.POWER_ACTIVE, PARAMETER.CURRENT};
    private ctlConfigPanelDemand[] lstConfigPanels;
    /// <summary>
    /// Set from the selected tab; the three reset buttons act on this parameter.
    /// </summary>
    private PARAMETER eSelectedParameter;
    /// <summary>
    /// False when InitializeTable hides the grid; UpdateReadings and the reset buttons then skip
    /// any reading.
    /// </summary>
    private bool bHasReadings;

    private IContainer components;
    private ContextMenuStrip mnuInterval;
    private ToolStripMenuItem mnuIntervalSync;
    private ToolStripMenuItem mnuInterval10sec;
    private ToolStripMenuItem mnuInterval1min;
    private ToolStripMenuItem mnuInterval15min;
    private ToolStripMenuItem mnuInterval60min;
    private DataGridView gridDemandTable;
    private Button btnResetPresent;
    private Button btnResetInterval;
    private Button btnResetMax;
    private ctlConfigPanelDemand modConfigPower;
    private TabControl tabDemandConfigs;
    private TabPage tabConfigPower;
    private TabPage tabConfigCurrent;
    private ctlConfigPanelDemand modConfigCurrent;
    private Panel pnlFooter;
    private Label label1;
    private Panel pnlSyncTime;
    private Label label2;
    private ctlTimeOfDay modSyncTime;
    private DataGridViewTextBoxColumn colDemandLabel;
    private DataGridViewTextBoxColumn colPowerActive;
    private DataGridViewTextBoxColumn colPowerReactive;
    private DataGridViewTextBoxColumn colPowerApparent;
    private DataGridViewTextBoxColumn colCurrentAll;
    private DataGridViewTextBoxColumn colCurrentA;
    private DataGridViewTextBoxColumn colCurrentB;
    private DataGridViewTextBoxColumn colCurrentC;

    public ctlMeterDemand()
    {
      // Must run first, because the panels placed in lstConfigPanels and the columns tagged by
      // InitializeControls are created here.
      InitializeComponent();
      // Panel order must match lstParameters and the tab order, since one index selects all three.
      lstConfigPanels = new [] {modConfigPower, modConfigCurrent};
      // The tab event does not fire for the initial selection, so eSelectedParameter is set here
      // before any reset button can use it.
      tabConfiguration_SelectedIndexChanged(null, null);
      InitializeControls();
    }

    public override void AssignNode(TreeNode nodeDeviceIn)
    {
      base.AssignNode(nodeDeviceIn);
      // The table layout depends on the circuit, so other changes do not rebuild it.
      if (eChangedSettings != ChangedSettings.Circuit)
        return;
      InitializeTable();
    }

    /// <summary>
    /// Any pending change kind rebuilds the rows, reads every tab's configuration and reads the
    /// sync time.
    /// </summary>
    public override void UpdateSettings()
    {
      if (eChangedSettings == ChangedSettings.None)
        return;
      InitializeTable();
      // Selects source 0 on objSettings before ReadDemandConfig and ReadSyncTime store values into
      // it.
      objSettings.SelectSource(0);
      for (var i=0; i<tabDemandConfigs.TabCount; i++)
        ReadDemandConfig(i);
      ReadSyncTime();
      // Cleared only after all reads, so every change kind rebuilds the whole panel.
      eChangedSettings = ChangedSettings.None;
    }

    public override void PasteSettings()
    {
      // The saved copy comes from the main form; both settings objects select source 0 before
      // values are read from or written to them.
      objNewSettings = objMainForm.objSavedSettings;
      objSettings.SelectSource(0);
      objNewSettings.SelectSource(0);
      for (var i=0; i<tabDemandConfigs.TabCount; i++)
      {
        // Settings missing from the copy are skipped and keep the device value.
        if (objNewSettings.GetDemandConfiguration(lstParameters[i]) != null)
          WriteDemandConfig(i, objNewSettings.GetDemandConfiguration(lstParameters[i]));
      }
      if (objNewSettings.DemandSyncTime != null)
        WriteSyncTime(objNewSettings.DemandSyncTime);
    }

    public override void UpdateReadings()
    {
      if (!bHasReadings)
        return;
      var iCount = 0;
      // Progress counts every data column, hidden or not, so it reaches 100 at the end, e.g. 5
      // rows times 7 columns gives 35 steps.
      var iMax = gridDemandTable.Rows.Count * (gridDemandTable.Columns.Count - 1);
      foreach (DataGridViewRow objRow in gridDemandTable.Rows)
      {
        if (objMainForm.IsPollCanceled)
          break;
        // Set by InitializeTable to the Demand kind shown in this row.
        var eDemand = (Demand) objRow.Tag;
        PhaseReadings objReadings = null;
        // B and C columns reuse the readings and alarm status fetched for the A column of the same
        // row, so the A column must stay before B and C in column order.
        clsAlarmStatus objStatus = null;
        // Starts at 1 to skip the label column, whose tag is not an xColumnMarker.
        for (var i=1; i<gridDemandTable.Columns.Count; i++)
        {
          var objCol = gridDemandTable.Columns[i];
          var objMarker = (xColumnMarker) objCol.Tag;
          if (objCol.Visible)
          {
            DataGridViewCell objCell = objRow.Cells[objCol.Index];
            // Only TOTAL and A columns trigger a device read; a failed read leaves objReadings
            // null so the B and C cells of that row show no value.
            if (objMarker.Phase == PHASE.All || objMarker.Phase == PHASE.A)
            {
              try
              {
                objDevice.ReadDemand(objMarker.Parameter, eDemand);
                objReadings = objDevice.Readings;
                // Power values are scaled by 0.001 to suit the kW, kVAR and kVA columns, which use
                // format N3; current columns use N1 and are left unscaled.
                if (objMarker.Parameter != PARAMETER.CURRENT)
                  objReadings.Scale(new decimal(0.001));
                objCell.ToolTipText = null;
              }
              catch (Exception e)
              {
                objReadings = null;
                objCell.ToolTipText = e.Message;
              }
              try
              {
                // A failed alarm read only drops the cell coloring; the value read above is still
                // shown.
                objDevice.ReadAlarm(new clsAlarmKey(objMarker.Parameter, eDemand), AlarmParam.STATE);
                objStatus = objDevice.AlarmStatus;
              }
              catch
              {
                objStatus = null;
              }
            }
            // The coloring below is pink when the phase alarm state is set, light green when it is
            // clear, and the column default when no status is available.
            objCell.Value = objMainForm.FormatDecimal(objReadings, objMarker.Phase, (decimal)-1);
            // The first row decides availability: a phase the meter reports as unavailable hides
            // the whole column for every later poll until InitializeTable makes columns visible
            // again.
            if (objRow.Index == 0 && objReadings != null && objReadings.IsUnavailable(objMarker.Phase))
              objCol.Visible = false;
            else if (objStatus != null && objStatus.IsAvailable(objMarker.Phase))
              objCell.Style.BackColor = objStatus.State(objMarker.Phase) ? Color.Pink : Color.LightGreen;
            else
              objCell.Style.BackColor = objCol.DefaultCellStyle.BackColor;
          }
          // Integer division: with 35 steps the 7th cell reports 7 * 100 / 35 = 20.
          OnProgressUpdate((++iCount) * 100 / iMax);
          // Keeps the form responsive during slow device reads and lets the cancel flag checked
          // per row take effect.
          Application.DoEvents();
        }
      }
    }

    /// <summary>
    /// Every data column needs a marker, since UpdateReadings casts the tag of each column after
    /// the first. Lookup is by column name, so renaming a column in InitializeComponent breaks
    /// this.
    /// </summary>
    private void InitializeControls()
    {
      bSuppressEvent = true;
      gridDemandTable.Columns["colPowerActive"].Tag = new xColumnMarker(PARAMETER.POWER_ACTIVE, PHASE.All);
      gridDemandTable.Columns["colPowerReactive"].Tag = new xColumnMarker(PARAMETER.POWER_REACTIVE, PHASE.All);
      gridDemandTable.Columns["colPowerApparent"].Tag = new xColumnMarker(PARAMETER.POWER_APPARENT, PHASE.All);
      gridDemandTable.Columns["colCurrentAll"].Tag = new xColumnMarker(PARAMETER.CURRENT, PHASE.All);
      gridDemandTable.Columns["colCurrentA"].Tag = new xColumnMarker(PARAMETER.CURRENT, PHASE.A);
      gridDemandTable.Columns["colCurrentB"].Tag = new xColumnMarker(PARAMETER.CURRENT, PHASE.B);
      gridDemandTable.Columns["colCurrentC"].Tag = new xColumnMarker(PARAMETER.CURRENT, PHASE.C);
      bSuppressEvent = false;
    }

    /// <summary>
    /// Builds 4 rows (Present, Max, Predicted, Last), or 5 with Max Export when the meter has
    /// MAX_IMPORT. In that case the Max row is labelled Max Import.
    /// </summary>
    private void InitializeTable()
    {
      // Column names are built from the PHASE names, so they must read colCurrentA to colCurrentC.
      for (var p = PHASE.A; (int) p <= (int) PHASE.C; p++)
        gridDemandTable.Columns["colCurrent" + p.ToString()].HeaderText = "Current " + objMainForm.PhaseToString(p);
      gridDemandTable.Rows.Clear();
      // The table is hidden only when the meter has the DEMAND_INTERVAL attribute and circuit
      // number 0.
      bHasReadings = !objDevice.GetAttribute(EnergyMeter.MeterAttribute.DEMAND_INTERVAL) ||
                     (objDevice.CircuitNumber != 0);
      gridDemandTable.Visible = bHasReadings;
      if (!bHasReadings)
        return;
      // Undoes columns hidden by an earlier poll.
      foreach (DataGridViewColumn objCol in gridDemandTable.Columns)
        objCol.Visible = true;
      int iRow;
      // Rows.Add returns the new row index, which is used to set that row's tag and label.
      iRow = gridDemandTable.Rows.Add();
      // Row tags give the Demand kind that UpdateReadings reads for each row.
      gridDemandTable.Rows[iRow].Tag = Demand.PRESENT;
      gridDemandTable.Rows[iRow].Cells["colDemandLabel"].Value = "Present";
      iRow = gridDemandTable.Rows.Add();
      gridDemandTable.Rows[iRow].Tag = Demand.MAX;
      gridDemandTable.Rows[iRow].Cells["colDemandLabel"].Value =
      objDevice.GetAttribute(EnergyMeter.MeterAttribute.MAX_IMPORT) ? "Max Import" : "Maximum";
      if (objDevice.GetAttribute(EnergyMeter.MeterAttribute.MAX_IMPORT))
      {
        iRow = gridDemandTable.Rows.Add();
        gridDemandTable.Rows[iRow].Tag = Demand.MAX_EXPORT;
        gridDemandTable.Rows[iRow].Cells["colDemandLabel"].Value = "Max Export";
      }
      iRow = gridDemandTable.Rows.Add();
      gridDemandTable.Rows[iRow].Tag = Demand.PREDICTED;
      gridDemandTable.Rows[iRow].Cells["colDemandLabel"].Value = "Predicted";
      iRow = gridDemandTable.Rows.Add();
      gridDemandTable.Rows[iRow].Tag = Demand.LAST;
      gridDemandTable.Rows[iRow].Cells["colDemandLabel"].Value = "Last";
    }

    /// <summary>
    /// Reads one parameter's configuration into its panel and into objSettings. Cancel calls it to
    /// discard edits, and WriteDemandConfig calls it after a write. Because UpdateSettings reads
    /// the tabs in order, the New Interval button ends up matching the last tab read.
    /// </summary>
    private void ReadDemandConfig(int iIndex)
    {
      clsDemandConfig objDemandConfig;
      try
      {
        objDemandConfig = objDevice.GetDemandConfiguration(lstParameters[iIndex]);
        // The New Interval button only applies to thermal demand.
        btnResetInterval.Enabled = objDemandConfig.Control == DemandControl.THERMAL;
      }
      catch (NotSupportedException)
      {
        // An unsupported parameter stores a null configuration in both the panel and the settings.
        objDemandConfig = null;
      }
      catch (Exception e)
      {
        // The message is shown both globally and on the panel for the failing tab.
        objMainForm.DisplayErrorMsg(e.Message);
        lstConfigPanels[iIndex].SetErrorCondition(e.Message);
        // Other read errors leave the stored settings unchanged.
        return;
      }
      lstConfigPanels[iIndex].SetConfiguration(objDemandConfig);
      objSettings.SetDemandConfiguration(lstParameters[iIndex], objDemandConfig);
    }

    /// <summary>
    /// Writes to the device first and updates the panel and objSettings only if that write
    /// succeeds. The config comes from a panel via Accept, or from a pasted copy that PasteSettings
    /// has already checked for null.
    /// </summary>
    private void WriteDemandConfig(int iIndex, clsDemandConfig objConfig)
    {
      try
      {
        objDevice.SetDemandConfiguration(lstParameters[iIndex], objConfig);
        lstConfigPanels[iIndex].SetConfiguration(objConfig);
        objSettings.SetDemandConfiguration(lstParameters[iIndex], objConfig);
        btnResetInterval.Enabled = objConfig.Control == DemandControl.THERMAL;
        // Meters with this attribute may change values on apply, so the device values are read
        // back for display.
        if (objDevice.GetAttribute(EnergyMeter.MeterAttribute.APPLY_ON_RESET))
          ReadDemandConfig(iIndex);
      }
      catch (Exception e)
      {
        lstConfigPanels[iIndex].RefuseConfiguration();
        objMainForm.DisplayErrorMsg(e.Message);
        // Re-reading restores the panel to what the device actually holds after a refused write.
        ReadDemandConfig(iIndex);
      }
    }

    /// <summary>
    /// Both panels share this handler; the target is taken from the selected tab index rather than
    /// from sender.
    /// </summary>
    private void modConfigPanel_Accept(object sender, EventArgs e)
    {
      WriteDemandConfig(tabDemandConfigs.SelectedIndex,
                        (clsDemandConfig) lstConfigPanels[tabDemandConfigs.SelectedIndex].GetConfiguration());
    }

    /// <summary>
    /// Discards the panel's edits by reloading the configuration of the selected tab from the
    /// device.
    /// </summary>
    private void modConfigPanel_Cancel(object sender, EventArgs e)
    {
      ReadDemandConfig(tabDemandConfigs.SelectedIndex);
    }

    private void modConfigPanel_Engage(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Also called from the constructor with null arguments; it uses neither.
    /// </summary>
    private void tabConfiguration_SelectedIndexChanged(object sender, EventArgs e)
    {
      eSelectedParameter = lstParameters[tabDemandConfigs.SelectedIndex];
    }

    private void ReadSyncTime()
    {
      // Made visible first, so a later successful read shows the panel again after an earlier
      // NotSupportedException hid it.
      pnlSyncTime.Visible = true;
      // Stops setting Time here from raising ValueChanged and writing the value straight back to
      // the device.
      bSuppressEvent = true;
      try
      {
        modSyncTime.Time = objDevice.DemandSyncTime;
        objSettings.DemandSyncTime = modSyncTime.Time;
      }
      catch (NotSupportedException)
      {
        // The sync time control is hidden on meters that do not support it; other errors keep it
        // visible with its old value.
        pnlSyncTime.Visible = false;
      }
      catch
      {
      }
      bSuppressEvent = false;
    }

    /// <summary>
    /// Called for user edits through modSyncTime_ValueChanged and for pasted settings; objSettings
    /// changes only after the device accepts the value.
    /// </summary>
    private void WriteSyncTime(clsTimeOfDay objTimeOfDay)
    {
      try
      {
        objDevice.DemandSyncTime = objTimeOfDay;
        objSettings.DemandSyncTime = objTimeOfDay;
      }
      catch (Exception e)
      {
        objMainForm.DisplayErrorMsg(e.Message);
        // Restores the control to the device value after a failed write.
        ReadSyncTime();
      }
    }

    /// <summary>
    /// Writes only for user edits; ReadSyncTime sets bSuppressEvent while it loads the control.
    /// </summary>
    private void modSyncTime_ValueChanged(object sender, EventArgs e)
    {
      if (!bSuppressEvent)
        WriteSyncTime(modSyncTime.Time);
    }

    /// <summary>
    /// A failed reset shows the error and returns, so no follow-up read is requested. A successful
    /// reset asks for a new read through OnReadAfterChange, but only when the grid is shown.
    /// </summary>
    private void btnResetPresent_Click(object sender, EventArgs e)
    {
      try
      {
        // Resets act on the parameter of the selected configuration tab, not the table.
        objDevice.ResetDemand(eSelectedParameter, Demand.PRESENT);
        objMainForm.DisplayMessage("Present Demand Reset.");
      }
      catch (Exception ex)
      {
        objMainForm.DisplayErrorMsg(ex.Message);
        return;
      }
      if (bHasReadings)
        OnReadAfterChange(2.0f);
    }

    /// <summary>
    /// Same flow as btnResetPresent_Click, resetting the Max demand of the selected parameter.
    /// </summary>
    private void btnResetMax_Click(object sender, EventArgs e)
    {
      try
      {
        objDevice.ResetDemand(eSelectedParameter, Demand.MAX);
        objMainForm.DisplayMessage("Max. Demand Reset.");
      }
      catch (Exception ex)
      {
        objMainForm.DisplayErrorMsg(ex.Message);
        return;
      }
      if (bHasReadings)
        OnReadAfterChange(2.0f);
    }

    /// <summary>
    /// Same flow, resetting the demand interval; the button is enabled only for thermal demand
    /// control.
    /// </summary>
    private void btnResetInterval_Click(object sender, EventArgs e)
    {
      try
      {
        objDevice.ResetDemand(eSelectedParameter, Demand.INTERVAL);
        objMainForm.DisplayMessage("Demand Interval Reset.");
      }
      catch (Exception ex)
      {
        objMainForm.DisplayErrorMsg(ex.Message);
        return;
      }
      if (bHasReadings)
        OnReadAfterChange(2.0f);
    }

    /// <summary>
    /// dIntervalSetting is in minutes. It returns OK when no change is needed, otherwise the Yes or
    /// No chosen by the user, replacing the value on Yes. For 15 minutes: 60/15 = 4 and 3600/4 =
    /// 900 = 15 * 60, so there is no prompt. Math.Round rounds halves to even, so for 8 minutes 7.5
    /// becomes 8, giving 450 seconds and an offer of 7.50 minutes.
    /// </summary>
    private DialogResult VerifyDemandInterval(ref decimal dIntervalSetting)
    {
      var eResult = DialogResult.OK;
      int lCycles;
      // Works in seconds: the interval is rounded so that a whole number of intervals fits in an
      // hour. E.g. 7 minutes gives 60/7 = 8.57, rounded to 9, 3600/9 = 400 seconds, which differs
      // from 420 and so offers 6.67 minutes. Anything above 60 minutes becomes 3600 seconds.
      if (dIntervalSetting > (decimal)60)
        lCycles = 60 * 60;
      else
        lCycles = Convert.ToInt32((decimal)60 * 60 / Math.Round((decimal)60 / dIntervalSetting));
      // Comparison is on whole seconds, so the 10 sec menu value 0.17 passes: 10.2 and the 10 from
      // 3600/353 both round to 10.
      if (lCycles != Convert.ToInt32(dIntervalSetting * (decimal)60))
      {
        // Converts the adjusted seconds back to minutes, e.g. 400 / 60 shown as 6.67.
        var dInterval = (decimal)lCycles / 60;
        eResult = MessageBox.Show("To synchronize demand with the real-time clock, the Sub-interval Duration must be an integral divisor of 60 minutes.  Do you want to adjust the Duration to " + dInterval.ToString("0.00") + " minutes?", "Demand Clock Sync", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
        if (eResult == DialogResult.Yes)
          dIntervalSetting = dInterval;
      }
      return eResult;
    }

    /// <summary>
    /// The grid is anchored only at the top, left and right, so its height is set here to follow
    /// the docked footer.
    /// </summary>
    private void ctlMeterDemand_Resize(object sender, EventArgs e)
    {
      // Keeps the grid 3 pixels above the footer as the control resizes.
      gridDemandTable.Height = pnlFooter.Top - gridDemandTable.Top - 3;
    }

    /// <summary>
    /// components owns the interval context menu; the other controls are disposed through the
    /// Controls collection by the base class.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. The column order is label, three power totals, current total, then
    /// current A, B and C, and UpdateReadings depends on A coming before B and C. Menu item tags
    /// hold interval lengths in minutes as doubles, with 0.17 for 10 seconds and 0 for comm sync.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      var styleDemandLabel = new DataGridViewCellStyle();
      var stylePowerActive = new DataGridViewCellStyle();
      var stylePowerReactive = new DataGridViewCellStyle();
      var stylePowerApparent = new DataGridViewCellStyle();
      var styleCurrentAll = new DataGridViewCellStyle();
      var styleCurrentA = new DataGridViewCellStyle();
      var styleCurrentB = new DataGridViewCellStyle();
      var styleCurrentC = new DataGridViewCellStyle();
      mnuInterval = new ContextMenuStrip(components);
      mnuIntervalSync = new ToolStripMenuItem();
      mnuInterval10sec = new ToolStripMenuItem();
      mnuInterval1min = new ToolStripMenuItem();
      mnuInterval15min = new ToolStripMenuItem();
      mnuInterval60min = new ToolStripMenuItem();
      btnResetInterval = new Button();
      gridDemandTable = new DataGridView();
      colDemandLabel = new DataGridViewTextBoxColumn();
      colPowerActive = new DataGridViewTextBoxColumn();
      colPowerReactive = new DataGridViewTextBoxColumn();
      colPowerApparent = new DataGridViewTextBoxColumn();
      colCurrentAll = new DataGridViewTextBoxColumn();
      colCurrentA = new DataGridViewTextBoxColumn();
      colCurrentB = new DataGridViewTextBoxColumn();
      colCurrentC = new DataGridViewTextBoxColumn();
      btnResetPresent = new Button();
      btnResetMax = new Button();
      modConfigPower = new ctlConfigPanelDemand();
      tabDemandConfigs = new TabControl();
      tabConfigPower = new TabPage();
      tabConfigCurrent = new TabPage();
      modConfigCurrent = new ctlConfigPanelDemand();
      pnlFooter = new Panel();
      label1 = new Label();
      pnlSyncTime = new Panel();
      modSyncTime = new ctlTimeOfDay();
      label2 = new Label();
      mnuInterval.SuspendLayout();
      ((ISupportInitialize) gridDemandTable).BeginInit();
      tabDemandConfigs.SuspendLayout();
      tabConfigPower.SuspendLayout();
      tabConfigCurrent.SuspendLayout();
      pnlFooter.SuspendLayout();
      pnlSyncTime.SuspendLayout();
      SuspendLayout();
      //
      // mnuInterval
      //
      mnuInterval.Items.AddRange(new ToolStripItem[] {
        mnuIntervalSync, mnuInterval10sec, mnuInterval1min, mnuInterval15min, mnuInterval60min});
      mnuInterval.Name = "mnuInterval";
      mnuInterval.Size = new Size(154, 114);
      mnuIntervalSync.Name = "mnuIntervalSync";
      mnuIntervalSync.Size = new Size(153, 22);
      mnuIntervalSync.Tag = 0D;
      mnuIntervalSync.Text = "Sync to Comm";
      mnuInterval10sec.Name = "mnuInterval10sec";
      mnuInterval10sec.Size = new Size(153, 22);
      mnuInterval10sec.Tag = 0.17D;
      mnuInterval10sec.Text = "10 sec";
      mnuInterval1min.Name = "mnuInterval1min";
      mnuInterval1min.Size = new Size(153, 22);
      mnuInterval1min.Tag = 1D;
      mnuInterval1min.Text = "1 min";
      mnuInterval15min.Name = "mnuInterval15min";
      mnuInterval15min.Size = new Size(153, 22);
      mnuInterval15min.Tag = 15D;
      mnuInterval15min.Text = "15 min";
      mnuInterval60min.Name = "mnuInterval60min";
      mnuInterval60min.Size = new Size(153, 22);
      mnuInterval60min.Tag = 60D;
      mnuInterval60min.Text = "60 min";
      //
      // btnResetInterval
      //
      btnResetInterval.Location = new Point(382, 72);
      btnResetInterval.Name = "btnResetInterval";
      btnResetInterval.Size = new Size(67, 40);
      btnResetInterval.TabIndex = 2;
      btnResetInterval.Text = "New Interval";
      btnResetInterval.UseVisualStyleBackColor = true;
      btnResetInterval.Click += btnResetInterval_Click;
      //
      // gridDemandTable
      //
      gridDemandTable.AllowUserToAddRows = false;
      gridDemandTable.AllowUserToDeleteRows = false;
      gridDemandTable.AllowUserToResizeRows = false;
      gridDemandTable.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      gridDemandTable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      gridDemandTable.Columns.AddRange(new DataGridViewColumn[] {
        colDemandLabel, colPowerActive, colPowerReactive, colPowerApparent,
        colCurrentAll, colCurrentA, colCurrentB, colCurrentC});
      gridDemandTable.Location = new Point(3, 118);
      gridDemandTable.Name = "gridDemandTable";
      gridDemandTable.RowHeadersVisible = false;
      gridDemandTable.Size = new Size(521, 143);
      gridDemandTable.TabIndex = 3;
      //
      // colDemandLabel
      //
      styleDemandLabel.BackColor = Color.FromArgb(224, 224, 224);
      colDemandLabel.DefaultCellStyle = styleDemandLabel;
      colDemandLabel.HeaderText = "";
      colDemandLabel.Name = "colDemandLabel";
      colDemandLabel.ReadOnly = true;
      colDemandLabel.SortMode = DataGridViewColumnSortMode.NotSortable;
      colDemandLabel.Width = 65;
      //
      // colPowerActive
      //
      colPowerActive.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      stylePowerActive.Alignment = DataGridViewContentAlignment.MiddleRight;
      stylePowerActive.Format = "N3";
      stylePowerActive.NullValue = null;
      colPowerActive.DefaultCellStyle = stylePowerActive;
      colPowerActive.HeaderText = "kW";
      colPowerActive.Name = "colPowerActive";
      colPowerActive.ReadOnly = true;
      colPowerActive.SortMode = DataGridViewColumnSortMode.NotSortable;
      //
      // colPowerReactive
      //
      colPowerReactive.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      stylePowerReactive.Alignment = DataGridViewContentAlignment.MiddleRight;
      stylePowerReactive.Format = "N3";
      colPowerReactive.DefaultCellStyle = stylePowerReactive;
      colPowerReactive.HeaderText = "kVAR";
      colPowerReactive.Name = "colPowerReactive";
      colPowerReactive.ReadOnly = true;
      colPowerReactive.SortMode = DataGridViewColumnSortMode.NotSortable;
      //
      // colPowerApparent
      //
      colPowerApparent.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      stylePowerApparent.Alignment = DataGridViewContentAlignment.MiddleRight;
      stylePowerApparent.Format = "N3";
      colPowerApparent.DefaultCellStyle = stylePowerApparent;
      colPowerApparent.HeaderText = "kVA";
      colPowerApparent.Name = "colPowerApparent";
      colPowerApparent.ReadOnly = true;
      colPowerApparent.SortMode = DataGridViewColumnSortMode.NotSortable;
      //
      // colCurrentAll
      //
      colCurrentAll.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      styleCurrentAll.Alignment = DataGridViewContentAlignment.MiddleRight;
      styleCurrentAll.Format = "N1";
      colCurrentAll.DefaultCellStyle = styleCurrentAll;
      colCurrentAll.HeaderText = "Current";
      colCurrentAll.Name = "colCurrentAll";
      colCurrentAll.ReadOnly = true;
      colCurrentAll.SortMode = DataGridViewColumnSortMode.NotSortable;
      //
      // colCurrentA
      //
      colCurrentA.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      styleCurrentA.Alignment = DataGridViewContentAlignment.MiddleRight;
      styleCurrentA.Format = "N1";
      colCurrentA.DefaultCellStyle = styleCurrentA;
      colCurrentA.HeaderText = "Current A";
      colCurrentA.Name = "colCurrentA";
      colCurrentA.ReadOnly = true;
      colCurrentA.SortMode = DataGridViewColumnSortMode.NotSortable;
      //
      // colCurrentB
      //
      colCurrentB.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      styleCurrentB.Alignment = DataGridViewContentAlignment.MiddleRight;
      styleCurrentB.Format = "N1";
      colCurrentB.DefaultCellStyle = styleCurrentB;
      colCurrentB.HeaderText = "Current B";
      colCurrentB.Name = "colCurrentB";
      colCurrentB.ReadOnly = true;
      colCurrentB.SortMode = DataGridViewColumnSortMode.NotSortable;
      //
      // colCurrentC
      //
      colCurrentC.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      styleCurrentC.Alignment = DataGridViewContentAlignment.MiddleRight;
      styleCurrentC.Format = "N1";
      colCurrentC.DefaultCellStyle = styleCurrentC;
      colCurrentC.HeaderText = "Current C";
      colCurrentC.Name = "colCurrentC";
      colCurrentC.ReadOnly = true;
      colCurrentC.SortMode = DataGridViewColumnSortMode.NotSortable;
      //
      // btnResetPresent
      //
      btnResetPresent.Location = new Point(45, 3);
      btnResetPresent.Name = "btnResetPresent";
      btnResetPresent.Size = new Size(55, 23);
      btnResetPresent.TabIndex = 0;
      btnResetPresent.Text = "Present";
      btnResetPresent.UseVisualStyleBackColor = true;
      btnResetPresent.Click += btnResetPresent_Click;
      //
      // btnResetMax
      //
      btnResetMax.Location = new Point(106, 3);
      btnResetMax.Name = "btnResetMax";
      btnResetMax.Size = new Size(53, 23);
      btnResetMax.TabIndex = 1;
      btnResetMax.Text = "Max";
      btnResetMax.UseVisualStyleBackColor = true;
      btnResetMax.Click += btnResetMax_Click;
      //
      // modConfigPower
      //
      modConfigPower.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      modConfigPower.BackColor = SystemColors.Control;
      modConfigPower.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
      modConfigPower.Location = new Point(3, 3);
      modConfigPower.Name = "modConfigPower";
      modConfigPower.Size = new Size(336, 101);
      modConfigPower.TabIndex = 37;
      modConfigPower.Engage += modConfigPanel_Engage;
      modConfigPower.Accept += modConfigPanel_Accept;
      modConfigPower.Cancel += modConfigPanel_Cancel;
      //
      // tabDemandConfigs
      //
      tabDemandConfigs.Alignment = TabAlignment.Left;
      tabDemandConfigs.Controls.Add(tabConfigPower);
      tabDemandConfigs.Controls.Add(tabConfigCurrent);
      tabDemandConfigs.Location = new Point(3, 0);
      tabDemandConfigs.Multiline = true;
      tabDemandConfigs.Name = "tabDemandConfigs";
      tabDemandConfigs.SelectedIndex = 0;
      tabDemandConfigs.Size = new Size(373, 112);
      tabDemandConfigs.TabIndex = 0;
      tabDemandConfigs.SelectedIndexChanged += tabConfiguration_SelectedIndexChanged;
      //
      // tabConfigPower
      //
      tabConfigPower.BackColor = SystemColors.Control;
      tabConfigPower.Controls.Add(modConfigPower);
      tabConfigPower.Location = new Point(27, 4);
      tabConfigPower.Name = "tabConfigPower";
      tabConfigPower.Padding = new Padding(3);
      tabConfigPower.Size = new Size(342, 104);
      tabConfigPower.TabIndex = 0;
      tabConfigPower.Text = "Power";
      //
      // tabConfigCurrent
      //
      tabConfigCurrent.BackColor = SystemColors.Control;
      tabConfigCurrent.Controls.Add(modConfigCurrent);
      tabConfigCurrent.Location = new Point(27, 4);
      tabConfigCurrent.Name = "tabConfigCurrent";
      tabConfigCurrent.Padding = new Padding(3);
      tabConfigCurrent.Size = new Size(342, 104);
      tabConfigCurrent.TabIndex = 1;
      tabConfigCurrent.Text = "Current";
      //
      // modConfigCurrent
      //
      modConfigCurrent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      modConfigCurrent.BackColor = SystemColors.Control;
      modConfigCurrent.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
      modConfigCurrent.Location = new Point(3, 3);
      modConfigCurrent.Name = "modConfigCurrent";
      modConfigCurrent.Size = new Size(336, 101);
      modConfigCurrent.TabIndex = 0;
      modConfigCurrent.Engage += modConfigPanel_Engage;
      modConfigCurrent.Accept += modConfigPanel_Accept;
      modConfigCurrent.Cancel += modConfigPanel_Cancel;
      //
      // pnlFooter
      //
      pnlFooter.Controls.Add(label1);
      pnlFooter.Controls.Add(btnResetPresent);
      pnlFooter.Controls.Add(btnResetMax);
      pnlFooter.Dock = DockStyle.Bottom;
      pnlFooter.Location = new Point(0, 267);
      pnlFooter.Name = "pnlFooter";
      pnlFooter.Size = new Size(527, 28);
      pnlFooter.TabIndex = 4;
      //
      // label1
      //
      label1.AutoSize = true;
      label1.Location = new Point(3, 8);
      label1.Name = "label1";
      label1.Size = new Size(35, 15);
      label1.TabIndex = 36;
      label1.Text = "Reset";
      //
      // pnlSyncTime
      //
      pnlSyncTime.Controls.Add(modSyncTime);
      pnlSyncTime.Controls.Add(label2);
      pnlSyncTime.Location = new Point(382, 3);
      pnlSyncTime.Name = "pnlSyncTime";
      pnlSyncTime.Size = new Size(137, 41);
      pnlSyncTime.TabIndex = 1;
      //
      // modSyncTime
      //
      modSyncTime.EndTime = false;
      modSyncTime.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
      modSyncTime.Location = new Point(3, 16);
      modSyncTime.Name = "modSyncTime";
      modSyncTime.Size = new Size(132, 22);
      modSyncTime.TabIndex = 0;
      modSyncTime.ValueChanged += modSyncTime_ValueChanged;
      //
      // label2
      //
      label2.AutoSize = true;
      label2.Location = new Point(0, 0);
      label2.Name = "label2";
      label2.Size = new Size(99, 15);
      label2.TabIndex = 0;
      label2.Text = "Sync Time of Day";
      //
      // ctlMeterDemand
      //
      AutoScaleMode = AutoScaleMode.Inherit;
      Controls.Add(pnlSyncTime);
      Controls.Add(btnResetInterval);
      Controls.Add(pnlFooter);
      Controls.Add(tabDemandConfigs);
      Controls.Add(gridDemandTable);
      Name = "ctlMeterDemand";
      Size = new Size(527, 295);
      Resize += ctlMeterDemand_Resize;
      mnuInterval.ResumeLayout(false);
      ((ISupportInitialize) gridDemandTable).EndInit();
      tabDemandConfigs.ResumeLayout(false);
      tabConfigPower.ResumeLayout(false);
      tabConfigCurrent.ResumeLayout(false);
      pnlFooter.ResumeLayout(false);
      pnlFooter.PerformLayout();
      pnlSyncTime.ResumeLayout(false);
      pnlSyncTime.PerformLayout();
      ResumeLayout(false);
    }
  }
}
