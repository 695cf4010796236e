/*
 * Shows and edits the alarm settings of a connected meter for a fixed list of seven alarm keys,
 * listed both in a drop-down and as rows of a status grid. The drop-down's item index is the
 * shared key: lstAlarmConfigs, the grid rows and the config panel all use the same position, so
 * the items must be added before the array is sized and the rows are built. ReadAlarmConfig pulls
 * one configuration from the device and WriteAlarmConfig pushes one to it; each copies the result
 * into objSettings and, for the selected key, into the config panel. UpdateReadings polls the
 * counters first and then each flag column, checking for cancellation and reporting progress per
 * cell. The footer buttons reset counters, acknowledge or disable alarms on the device and then
 * ask for a fresh read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Instrument;

namespace NetConfig
{
  public class ctlMeterAlarm : ctlMeterBase
  {
    private ctlConfigPanelAlarm modConfigPanelAlarm;
    private ComboBox cboAlarmType;
    private DataGridView gridAlarmTable;
    private Panel pnlFooter;
    private Button btnCounterReset;
    private Button btnDisableAll;
    private Button btnAcknowledge;
    private Label lblReset;

    /// <summary>
    /// Cached configuration per alarm key, kept in step with cboAlarmType.Items by index; a slot is
    /// null until it is read, or when the device throws NotSupportedException for that key.
    /// </summary>
    private clsAlarmConfig[] lstAlarmConfigs;

    /// <summary>
    /// These styles are copied from the State column's default style in InitializeControls. None
    /// keeps the default colours, Off is light green, On is pink and Unknown (a read error) is
    /// light yellow.
    /// </summary>
    private DataGridViewCellStyle objStyleAlarmNone;
    private DataGridViewCellStyle objStyleAlarmOff;
    private DataGridViewCellStyle objStyleAlarmOn;
    private DataGridViewCellStyle objStyleAlarmUnknown;
    private DataGridViewTextBoxColumn colAlarmType;
    private DataGridViewTextBoxColumn colAlarmCount;
    private DataGridViewTextBoxColumn colAlarmEnabled;
    private DataGridViewTextBoxColumn colAlarmState;
    private DataGridViewTextBoxColumn colAlarmNoAck;
    private IContainer components;

  //-----------------------------------------------------------------------------
  public ctlMeterAlarm()
  {
    InitializeComponent();
    // Must run after InitializeComponent, since it looks up designer-created columns by name and
    // fills the designer-created controls.
    InitializeControls();
  }

  //-----------------------------------------------------------------------------
  public override void UpdateSettings()
  {
    // The device is read only when some settings change is flagged. A cancelled pass returns
    // before the flag is cleared, so the next call reads everything again.
    if (eChangedSettings == ChangedSettings.None)
      return;

    for (int i = 0; i < cboAlarmType.Items.Count; i++)
    {
      if (objMainForm.IsPollCanceled)
        return;

      ReadAlarmConfig(i);
      // Integer percentage: with seven items the first read reports 100*1/7 = 14, and the last
      // reports 100.
      OnProgressUpdate(100 * (i + 1) / cboAlarmType.Items.Count);
      // Pumps the message loop between device reads so the UI stays live and the cancel flag can
      // change mid-pass.
      Application.DoEvents();
    }

    eChangedSettings = ChangedSettings.None;
  }

  //-----------------------------------------------------------------------------
  public override void PasteSettings()
  {
    // Only keys for which the saved settings hold a configuration are written; keys that return
    // null are left as they are on the device.
    objNewSettings = objMainForm.objSavedSettings;

    int i;

    for (i = 0; i < cboAlarmType.Items.Count; i++)
      if (objNewSettings.GetAlarmConfiguration(
        (clsAlarmKey)cboAlarmType.Items[i]) != null)
        WriteAlarmConfig(i, objNewSettings.GetAlarmConfiguration(
          (clsAlarmKey)cboAlarmType.Items[i]));
  }

  //-----------------------------------------------------------------------------
  public override void UpdateReadings()
  {
    clsAlarmKey objKey, objKeyLooper;
    int i = 0, k;
    DataGridViewCell objCell;

    // k is the total number of cells polled: one counter per row plus one cell per flag column.
    // With 7 rows and 5 columns, k = 7*4 = 28. i keeps counting across both loops, so progress
    // reaches 100 on the last flag cell.
    k = (gridAlarmTable.Rows.Count * (gridAlarmTable.Columns.Count - 1));

    foreach (DataGridViewRow objRow in gridAlarmTable.Rows)
    {
      if (objMainForm.IsPollCanceled)
        return;

      objKey = (clsAlarmKey)objRow.Tag;
      objCell = objRow.Cells["colAlarmCount"];

      try
      {
        // The counter is read across all levels. When it is unavailable the cell is blanked, and
        // the tooltip is cleared so an earlier error text does not linger.
        objDevice.ReadAlarm(objKey, AlarmParam.Counter);

        if (objDevice.AlarmStatus.IsAvailable(objKey.Phase, AlarmLevel.All))
        {
          objCell.Value = objDevice.AlarmStatus.Count(objKey.Phase, AlarmLevel.All);
          objCell.ToolTipText = null;
        }
        else
        {
          objCell.Value = null;
          objCell.ToolTipText = null;
        }
      }
      catch (Exception ex)
      {
        objCell.Value = "<err>";
        objCell.ToolTipText = ex.Message;
      }

      OnProgressUpdate(100 * (++i) / k);
      Application.DoEvents();
    }

    // Set for the duration of the flag reads and cleared both on the cancel path and after the
    // loop.
    objDevice.AlertGrabAndHold = true;
    foreach (DataGridViewColumn objColumnParam in gridAlarmTable.Columns)
    {
      // Only columns tagged with an AlarmParam in InitializeControls are polled, so the type and
      // count columns are skipped here.
      if (!(objColumnParam.Tag is AlarmParam))
          continue;
      AlarmParam objParam = (AlarmParam)(objColumnParam.Tag);


      foreach (DataGridViewRow objRow in gridAlarmTable.Rows)
      {
        objKeyLooper = (clsAlarmKey)objRow.Tag;
        objCell = gridAlarmTable[objColumnParam.Index, objRow.Index];

        if (objMainForm.IsPollCanceled)
        {
          objDevice.AlertGrabAndHold = false;
          return;
        }

        try
        {
          objDevice.ReadAlarm(objKeyLooper, objParam);

          if (objDevice.AlarmStatus.IsAvailable(objKeyLooper.Phase))
          {
            // Enabled shows "Y" in green or "N" in the default style. State and Unack show "1" in
            // pink or "0" in green. Each cell gets its own copy of the style.
            if (objParam == AlarmParam.Enabled)
            {
              objCell.Style = objDevice.AlarmStatus.State(objKeyLooper.Phase) ? new DataGridViewCellStyle(objStyleAlarmOff) : new DataGridViewCellStyle(objStyleAlarmNone);
              objCell.Value = objDevice.AlarmStatus.State(objKeyLooper.Phase) ? "Y" : "N";
            }
            else
            {
              objCell.Style = objDevice.AlarmStatus.State(objKeyLooper.Phase) ? new DataGridViewCellStyle(objStyleAlarmOn) : new DataGridViewCellStyle(objStyleAlarmOff);
              objCell.Value = objDevice.AlarmStatus.State(objKeyLooper.Phase) ? "1" : "0";
            }
          }
          else
          {
            // The phase has no data, so the cell is blank with the default colours.
            objCell.Style = new DataGridViewCellStyle(objStyleAlarmNone);
            objCell.Value = null;
          }

          objCell.ToolTipText = null;
        }
        catch (Exception ex)
        {
          objCell.Style = new DataGridViewCellStyle(objStyleAlarmUnknown);
          objCell.Value = "err";
          objCell.ToolTipText = ex.Message;
        }

        OnProgressUpdate(100 * (++i) / k);
        Application.DoEvents();
      }
    }
    objDevice.AlertGrabAndHold = false;
  }

  //-----------------------------------------------------------------------------
  private void InitializeControls()
  {
    // Stops cboAlarmType_SelectedIndexChanged from running when SelectedIndex is set below. That
    // handler indexes lstAlarmConfigs, which is not allocated until after that point.
    bSuppressEvent = true;

    cboAlarmType.Items.Clear();
    cboAlarmType.Items.Add(new clsAlarmKey(
      PARAMETER.Current, AlarmTrigger.AverageDemand));
    cboAlarmType.Items.Add(new clsAlarmKey(PHASE.N,
      AlarmTrigger.AverageDemand));
    cboAlarmType.Items.Add(new clsAlarmKey(
      PARAMETER.Voltage, AlarmTrigger.AverageDemand));
    cboAlarmType.Items.Add(new clsAlarmKey(
      PARAMETER.Voltage, AlarmTrigger.RMS));
    cboAlarmType.Items.Add(new clsAlarmKey(
      PARAMETER.Frequency, AlarmTrigger.Present));
    cboAlarmType.Items.Add(new clsAlarmKey(1));
    cboAlarmType.Items.Add(new clsAlarmKey(2));
    cboAlarmType.SelectedIndex = 0;

    // One slot per drop-down item, all null until ReadAlarmConfig fills them.
    lstAlarmConfigs = new clsAlarmConfig[cboAlarmType.Items.Count];

    // The tags tell UpdateReadings which device parameter each flag column reads; the Unack column
    // reads AlarmParam.Present.
    gridAlarmTable.Columns["colAlarmEnabled"].Tag = AlarmParam.Enabled;
    gridAlarmTable.Columns["colAlarmState"].Tag = AlarmParam.State;
    gridAlarmTable.Columns["colAlarmNoAck"].Tag = AlarmParam.Present;
    gridAlarmTable.Rows.Clear();

    int i;

    // Each row's Tag and Type cell hold the key itself, added in drop-down order, so a row index
    // equals a drop-down index (CellDoubleClick relies on this).
    foreach (clsAlarmKey objKey in cboAlarmType.Items)
    {
      i = gridAlarmTable.Rows.Add();
      gridAlarmTable.Rows[i].Tag = objKey;
      gridAlarmTable.Rows[i].Cells["colAlarmType"].Value = objKey;
    }
    gridAlarmTable.ClearSelection();

    bSuppressEvent = false;

    this.objStyleAlarmNone = new DataGridViewCellStyle(
      gridAlarmTable.Columns["colAlarmState"].DefaultCellStyle);
    this.objStyleAlarmOff = new DataGridViewCellStyle(
      gridAlarmTable.Columns["colAlarmState"].DefaultCellStyle);
    this.objStyleAlarmOn = new DataGridViewCellStyle(
      gridAlarmTable.Columns["colAlarmState"].DefaultCellStyle);
    this.objStyleAlarmUnknown = new DataGridViewCellStyle(
      gridAlarmTable.Columns["colAlarmState"].DefaultCellStyle);
    objStyleAlarmOff.BackColor = Color.LightGreen;
    objStyleAlarmOn.BackColor = Color.Pink;
    objStyleAlarmUnknown.BackColor = Color.LightYellow;
  }

  //-----------------------------------------------------------------------------
  private void ReadAlarmConfig(int iIndex)
  {
    // NotSupportedException caches null, and that null is passed on to the panel and objSettings.
    // Any other error is reported and leaves both the cache and objSettings unchanged, and the
    // panel shows the error only when this key is selected.
    cboAlarmType.Enabled = true;

    try
    {
      lstAlarmConfigs[iIndex] = objDevice.GetAlarmConfiguration(
        (clsAlarmKey)cboAlarmType.Items[iIndex]);
    }
    catch (NotSupportedException)
    {
      lstAlarmConfigs[iIndex] = null;
    }
    catch (Exception ex)
    {
      objMainForm.DisplayErrorMsg(ex.Message);

      if (iIndex == cboAlarmType.SelectedIndex)
        modConfigPanelAlarm.SetErrorCondition(ex.Message);

      return;
    }

    if (iIndex == cboAlarmType.SelectedIndex)
    {
      modConfigPanelAlarm.SetConfiguration(lstAlarmConfigs[iIndex]);
      modConfigPanelAlarm.Unit =
        Instrument.Instrument.ParameterUnit(
        ((clsAlarmKey)cboAlarmType.SelectedItem).Parameter);
    }

    // The settings record gets whatever was read, null included.
    objSettings.SetAlarmConfiguration(
      (clsAlarmKey)cboAlarmType.Items[iIndex], lstAlarmConfigs[iIndex]);
  }

  //-----------------------------------------------------------------------------
  private void WriteAlarmConfig(int iIndex, clsAlarmConfig objConfig)
  {
    // The cache, panel and objSettings are updated only after the device accepts the write. On
    // failure the panel is told to refuse, and the device's current value is read back so the
    // cache and panel match the device again.
    try
    {
      objDevice.SetAlarmConfiguration(
        (clsAlarmKey)cboAlarmType.Items[iIndex], objConfig);

      lstAlarmConfigs[iIndex] = objConfig;
      if (iIndex == cboAlarmType.SelectedIndex)
        modConfigPanelAlarm.SetConfiguration(objConfig);
      objSettings.SetAlarmConfiguration(
        (clsAlarmKey)cboAlarmType.Items[iIndex], objConfig);
    }
    catch (Exception ex)
    {
      modConfigPanelAlarm.RefuseConfiguration();
      objMainForm.DisplayErrorMsg(ex.Message);

      ReadAlarmConfig(iIndex);
    }
  }

  //-----------------------------------------------------------------------------
  private void modConfigPanelAlarm_Accept(object sender, EventArgs e)
  {
    // The panel's values go into the cache before the write; if the write fails, ReadAlarmConfig
    // overwrites that slot with the device's value.
    cboAlarmType.Enabled = true;
    lstAlarmConfigs[cboAlarmType.SelectedIndex] =
      (clsAlarmConfig)modConfigPanelAlarm.GetConfiguration();
    WriteAlarmConfig(cboAlarmType.SelectedIndex,
      lstAlarmConfigs[cboAlarmType.SelectedIndex]);
  }

  //-----------------------------------------------------------------------------
  private void modConfigPanelAlarm_Cancel(object sender, EventArgs e)
  {
    // Discards the panel edits by reading the selected key back from the device.
    cboAlarmType.Enabled = true;
    ReadAlarmConfig(cboAlarmType.SelectedIndex);
  }

  //-----------------------------------------------------------------------------
  private void modConfigPanelAlarm_Engage(object sender, EventArgs e)
  {
    // Locks the drop-down while the panel is being edited, so the selected index cannot change
    // mid-edit. Accept, Cancel and ReadAlarmConfig re-enable it.
    cboAlarmType.Enabled = false;
  }

  //-----------------------------------------------------------------------------
  private void cboAlarmType_SelectedIndexChanged(object sender, EventArgs e)
  {
    if (bSuppressEvent)
      return;

    // Shows the cached configuration without touching the device; a slot never read shows as null.
    modConfigPanelAlarm.SetConfiguration(
      lstAlarmConfigs[cboAlarmType.SelectedIndex]);
    modConfigPanelAlarm.Unit =
      Instrument.Instrument.ParameterUnit(
      ((clsAlarmKey)cboAlarmType.SelectedItem).Parameter);
  }

  //-----------------------------------------------------------------------------
  private void btnCounterReset_Click(object sender, EventArgs e)
  {
    try
    {
      // With no rows selected, a null key is passed, and the message reports all counters reset.
      // Otherwise each selected row's key is reset in turn; the first error stops the loop. A
      // re-read is requested in either case.
      if (gridAlarmTable.SelectedRows.Count == 0)
      {
        objDevice.ResetAlarm(null, AlarmParam.Counter);
        objMainForm.DisplayMessage("All Alarm Counters have been reset.");
      }
      else
      {
        clsAlarmKey objKey;
        foreach (DataGridViewRow objRow in gridAlarmTable.SelectedRows)
        {
          objKey = (clsAlarmKey)objRow.Tag;
          objDevice.ResetAlarm(objKey, AlarmParam.Counter);
        }
        objMainForm.DisplayMessage("Selected Alarm Counters have been reset.");
      }
    }
    catch (Exception ex)
    {
      objMainForm.DisplayErrorMsg(ex.Message);
    }

    OnReadAfterChange(2);
  }

  //-----------------------------------------------------------------------------
  private void btnAcknowledge_Click(object sender, EventArgs e)
  {
    try
    {
      // Same selection rule as the counter reset, applied to AlarmParam.Present, the value shown
      // in the Unack column.
      if (gridAlarmTable.SelectedRows.Count == 0)
      {
        objDevice.ResetAlarm(null, AlarmParam.Present);
        objMainForm.DisplayMessage("All Alarms have been acknowledged.");
      }
      else
      {
        clsAlarmKey objKey;
        foreach (DataGridViewRow objRow in gridAlarmTable.SelectedRows)
        {
          objKey = (clsAlarmKey)objRow.Tag;
          objDevice.ResetAlarm(objKey, AlarmParam.Present);
        }
        objMainForm.DisplayMessage("Selected Alarms have been acknowledged.");
      }
    }
    catch (Exception ex)
    {
      objMainForm.DisplayErrorMsg(ex.Message);
    }

    OnReadAfterChange(2);
  }

  //-----------------------------------------------------------------------------
  private void btnDisableAll_Click(object sender, EventArgs e)
  {
    try
    {
      // If disabling fails, the method returns before any refresh is done.
      objDevice.ResetAlarm(null, AlarmParam.Enabled);
      objMainForm.DisplayMessage("All Alarms have been disabled.");
    }
    catch (Exception ex)
    {
      objMainForm.DisplayErrorMsg(ex.Message);
      return;
    }

    // Called before UpdateSettings, which skips reading whenever eChangedSettings is None, so the
    // panel and cache can reload the disabled configurations.
    InvalidateSettings(objDevice);

    UpdateSettings();
    OnReadAfterChange(2);
  }

  //-----------------------------------------------------------------------------
  private void ctlMeterAlarm_Resize(object sender, EventArgs e)
  {
    // The grid is anchored only top, left and right, so its height is set by hand to stop 3 pixels
    // above the bottom-docked footer.
    gridAlarmTable.Height = pnlFooter.Top - gridAlarmTable.Top - 3;
  }

  private void gridAlarmTable_SelectionChanged(object sender, EventArgs e)
  {
    // Tells the user which alarms the Reset and Acknowledge buttons will act on; no selection
    // means all of them.
    if (gridAlarmTable.SelectedRows.Count == 0)
      lblReset.Text = "All Alarms";
    else
      lblReset.Text = "Selected Alarms";
  }

  private void gridAlarmTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
  {
    // Header clicks have RowIndex -1 and are ignored. Setting SelectedIndex fires
    // SelectedIndexChanged, which loads that key into the config panel.
    if (e.RowIndex >= 0)
      cboAlarmType.SelectedIndex = e.RowIndex;
  }
  #region [Form Designer]
  /// <summary> 
  /// Clean up any resources being used.
  /// </summary>
  /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary> 
  /// Required method for Designer support - do not modify 
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      this.modConfigPanelAlarm = new NetConfig.ctlConfigPanelAlarm();
      this.cboAlarmType = new System.Windows.Forms.ComboBox();
      this.gridAlarmTable = new System.Windows.Forms.DataGridView();
      this.colAlarmType = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colAlarmCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colAlarmEnabled = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colAlarmState = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colAlarmNoAck = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.pnlFooter = new System.Windows.Forms.Panel();
      this.btnCounterReset = new System.Windows.Forms.Button();
      this.btnDisableAll = new System.Windows.Forms.Button();
      this.btnAcknowledge = new System.Windows.Forms.Button();
      this.lblReset = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.gridAlarmTable)).BeginInit();
      this.pnlFooter.SuspendLayout();
      this.SuspendLayout();
      // 
      // modConfigPanelAlarm
      // 
      this.modConfigPanelAlarm.BackColor = System.Drawing.SystemColors.Control;
      this.modConfigPanelAlarm.Digital = true;
      this.modConfigPanelAlarm.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.modConfigPanelAlarm.Location = new System.Drawing.Point(171, 0);
      this.modConfigPanelAlarm.Name = "modConfigPanelAlarm";
      this.modConfigPanelAlarm.Size = new System.Drawing.Size(322, 104);
      this.modConfigPanelAlarm.TabIndex = 1;
      this.modConfigPanelAlarm.Unit = "?";
      this.modConfigPanelAlarm.Engage += new System.EventHandler(this.modConfigPanelAlarm_Engage);
      this.modConfigPanelAlarm.Accept += new System.EventHandler(this.modConfigPanelAlarm_Accept);
      this.modConfigPanelAlarm.Cancel += new System.EventHandler(this.modConfigPanelAlarm_Cancel);
      // 
      // cboAlarmType
      // 
      this.cboAlarmType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboAlarmType.FormattingEnabled = true;
      this.cboAlarmType.Location = new System.Drawing.Point(3, 3);
      this.cboAlarmType.Name = "cboAlarmType";
      this.cboAlarmType.Size = new System.Drawing.Size(145, 23);
      this.cboAlarmType.TabIndex = 0;
      this.cboAlarmType.SelectedIndexChanged += new System.EventHandler(this.cboAlarmType_SelectedIndexChanged);
      // 
      // gridAlarmTable
      // 
      this.gridAlarmTable.AllowUserToAddRows = false;
      this.gridAlarmTable.AllowUserToDeleteRows = false;
      this.gridAlarmTable.AllowUserToResizeRows = false;
      this.gridAlarmTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.gridAlarmTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.gridAlarmTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAlarmType,
            this.colAlarmCount,
            this.colAlarmEnabled,
            this.colAlarmState,
            this.colAlarmNoAck});
      this.gridAlarmTable.Location = new System.Drawing.Point(3, 110);
      this.gridAlarmTable.Name = "gridAlarmTable";
      this.gridAlarmTable.ReadOnly = true;
      this.gridAlarmTable.RowHeadersVisible = false;
      this.gridAlarmTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.gridAlarmTable.Size = new System.Drawing.Size(493, 178);
      this.gridAlarmTable.TabIndex = 2;
      this.gridAlarmTable.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridAlarmTable_CellDoubleClick);
      this.gridAlarmTable.SelectionChanged += new System.EventHandler(this.gridAlarmTable_SelectionChanged);
      // 
      // colAlarmType
      // 
      this.colAlarmType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      this.colAlarmType.DefaultCellStyle = dataGridViewCellStyle1;
      this.colAlarmType.HeaderText = "Type";
      this.colAlarmType.Name = "colAlarmType";
      this.colAlarmType.ReadOnly = true;
      // 
      // colAlarmCount
      // 
      this.colAlarmCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
      dataGridViewCellStyle2.Format = "N0";
      this.colAlarmCount.DefaultCellStyle = dataGridViewCellStyle2;
      this.colAlarmCount.HeaderText = "Count";
      this.colAlarmCount.Name = "colAlarmCount";
      this.colAlarmCount.ReadOnly = true;
      // 
      // colAlarmEnabled
      // 
      this.colAlarmEnabled.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.colAlarmEnabled.DefaultCellStyle = dataGridViewCellStyle3;
      this.colAlarmEnabled.HeaderText = "Enabled";
      this.colAlarmEnabled.Name = "colAlarmEnabled";
      this.colAlarmEnabled.ReadOnly = true;
      this.colAlarmEnabled.Width = 50;
      // 
      // colAlarmState
      // 
      this.colAlarmState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.colAlarmState.DefaultCellStyle = dataGridViewCellStyle4;
      this.colAlarmState.HeaderText = "State";
      this.colAlarmState.Name = "colAlarmState";
      this.colAlarmState.ReadOnly = true;
      this.colAlarmState.Width = 50;
      // 
      // colAlarmNoAck
      // 
      this.colAlarmNoAck.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.colAlarmNoAck.DefaultCellStyle = dataGridViewCellStyle5;
      this.colAlarmNoAck.HeaderText = "Unack";
      this.colAlarmNoAck.Name = "colAlarmNoAck";
      this.colAlarmNoAck.ReadOnly = true;
      this.colAlarmNoAck.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.colAlarmNoAck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.colAlarmNoAck.Width = 50;
      // 
      // pnlFooter
      // 
      this.pnlFooter.Controls.Add(this.btnCounterReset);
      this.pnlFooter.Controls.Add(this.btnDisableAll);
      this.pnlFooter.Controls.Add(this.btnAcknowledge);
      this.pnlFooter.Controls.Add(this.lblReset);
      this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlFooter.Location = new System.Drawing.Point(0, 298);
      this.pnlFooter.Name = "pnlFooter";
      this.pnlFooter.Size = new System.Drawing.Size(500, 46);
      this.pnlFooter.TabIndex = 3;
      // 
      // btnCounterReset
      // 
      this.btnCounterReset.Location = new System.Drawing.Point(70, 3);
      this.btnCounterReset.Name = "btnCounterReset";
      this.btnCounterReset.Size = new System.Drawing.Size(78, 40);
      this.btnCounterReset.TabIndex = 0;
      this.btnCounterReset.Text = "Reset Counter";
      this.btnCounterReset.UseVisualStyleBackColor = true;
      this.btnCounterReset.Click += new System.EventHandler(this.btnCounterReset_Click);
      // 
      // btnDisableAll
      // 
      this.btnDisableAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnDisableAll.Location = new System.Drawing.Point(418, 3);
      this.btnDisableAll.Name = "btnDisableAll";
      this.btnDisableAll.Size = new System.Drawing.Size(78, 40);
      this.btnDisableAll.TabIndex = 2;
      this.btnDisableAll.Text = "Disable All Alarms";
      this.btnDisableAll.UseVisualStyleBackColor = true;
      this.btnDisableAll.Click += new System.EventHandler(this.btnDisableAll_Click);
      // 
      // btnAcknowledge
      // 
      this.btnAcknowledge.Location = new System.Drawing.Point(155, 3);
      this.btnAcknowledge.Name = "btnAcknowledge";
      this.btnAcknowledge.Size = new System.Drawing.Size(78, 40);
      this.btnAcknowledge.TabIndex = 1;
      this.btnAcknowledge.Text = "Acknow- ledge";
      this.btnAcknowledge.UseVisualStyleBackColor = true;
      this.btnAcknowledge.Click += new System.EventHandler(this.btnAcknowledge_Click);
      // 
      // lblReset
      // 
      this.lblReset.Location = new System.Drawing.Point(2, 2);
      this.lblReset.Name = "lblReset";
      this.lblReset.Size = new System.Drawing.Size(64, 42);
      this.lblReset.TabIndex = 150;
      this.lblReset.Text = "Selected Alarms";
      this.lblReset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ctlMeterAlarm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.pnlFooter);
      this.Controls.Add(this.gridAlarmTable);
      this.Controls.Add(this.cboAlarmType);
      this.Controls.Add(this.modConfigPanelAlarm);
      this.Name = "ctlMeterAlarm";
      this.Size = new System.Drawing.Size(500, 344);
      this.Resize += new System.EventHandler(this.ctlMeterAlarm_Resize);
      ((System.ComponentModel.ISupportInitialize)(this.gridAlarmTable)).EndInit();
      this.pnlFooter.ResumeLayout(false);
      this.ResumeLayout(false);

  }

  #endregion

}
}
