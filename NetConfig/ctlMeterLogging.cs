/*
 * Shows and edits a meter's data log: whether logging is on, the log setup, which readings are
 * logged, and downloaded records in a grid that can be saved as tab-separated text. UpdateSettings
 * reads the enabled flag, the setup and the parameter list from objDevice.DataLog into the
 * controls and into objSettings. Each Write method pushes one of them back and reads it again
 * after a failure. The reading list is edited locally in lstSelections, validated after every
 * change, and written only when the edit key is accepted. UpdateLogSelectionControls ties the list
 * colour, the edit key and the grid columns to that edit state. A download runs inside a modal
 * wait dialog that LogDownloadComplete closes before the grid is filled from DataLog.Records.
 */
using System;
using System.Windows.Forms;

using Instrument;
using MeterAttribute = Instrument.EnergyMeter.MeterAttribute;
using System.Drawing;
using System.Collections.Generic;
using System.IO;

namespace NetConfig
    {
    /// <summary>
    /// A meter page that overrides UpdateSettings, PasteSettings, UpdateReadings and
    /// SkipSettingsPoll, and works on the inherited objDevice, objSettings and objMainForm.
    /// </summary>
    public class ctlMeterLogging : ctlMeterBase
        {

    #region " DESIGNER "

    /// <summary>
    /// Designer container. Dispose releases it only when it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.ListBox lstSelections;
    private System.Windows.Forms.Button btnLogReset;
    private System.Windows.Forms.GroupBox grpStatus;
    private System.Windows.Forms.Label label54;
    private System.Windows.Forms.Label lblCounterLabel;
    private System.Windows.Forms.Label lblCounter;
    private System.Windows.Forms.Label label53;
    private System.Windows.Forms.Label lblQuantity;
    private System.Windows.Forms.Button btnRetrieve;
    private System.Windows.Forms.NumericUpDown updRecordCount;
    private System.Windows.Forms.DataGridView gridLogTable;
    private System.Windows.Forms.RadioButton optFileOverwrite;
    private System.Windows.Forms.RadioButton optFileAppend;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.CheckBox chkEnabled;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lblCapacity;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label lblLatest;
    private System.Windows.Forms.ComboBox cboPhase;
    private System.Windows.Forms.ComboBox cboMeasurement;
    private System.Windows.Forms.ComboBox cboParameter;
    private System.Windows.Forms.ListBox lstAlerts;
    private System.Windows.Forms.ComboBox cboMiscellaneous;
    private System.Windows.Forms.ComboBox cboOrigin;
    private System.Windows.Forms.Button btnListDelete;
    private System.Windows.Forms.Button btnListDown;
    private System.Windows.Forms.Button btnListUp;
    private System.Windows.Forms.Panel pnlSelection;
    private System.Windows.Forms.SaveFileDialog saveLogFile;
    private System.Windows.Forms.Panel pnlQuantity;
    private System.Windows.Forms.RadioButton optRecordsSince;
    private System.Windows.Forms.RadioButton optRecordsAll;
    private System.Windows.Forms.RadioButton optRecordsLatest;
    private System.Windows.Forms.TabControl tabDataLog;
    private System.Windows.Forms.TabPage tabLogSettings;
    private System.Windows.Forms.TabPage tabLogResults;
    private System.Windows.Forms.Panel pnlLogTable;
    private ctlEditKey modEditKey;
    private ctlConfigPanelLog modConfigPanelLog;
    private System.Windows.Forms.GroupBox grpFile;
    private System.Windows.Forms.NumericUpDown updRegister;
    private System.Windows.Forms.Label lblRegister;

    /// <summary>
    /// Working list of reading keys passed to the DataLog calls. It is refilled from lstSelections
    /// before each validation or write, so its order is always the on-screen order.
    /// </summary>
    private List<clsReadingKey> lstParameters = new List<clsReadingKey>();

    /// <summary>
    /// Standard disposal: the container's components are released only on an explicit dispose, then
    /// the base control is disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
        {
        if (disposing && (components != null))
            {
            components.Dispose();
            }
        base.Dispose(disposing);
        }

    /// <summary>
    /// Designer layout and event wiring. updRegister runs from 1 to 65536 and starts at 100.
    /// updRecordCount has a minimum of 1 and keeps the NumericUpDown default maximum of 100 until
    /// UpdateSettings raises it. cboMeasurement and cboParameter share a single
    /// SelectedIndexChanged handler.
    /// </summary>
    private void InitializeComponent()
        {
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        this.pnlSelection = new System.Windows.Forms.Panel();
        this.lblRegister = new System.Windows.Forms.Label();
        this.updRegister = new System.Windows.Forms.NumericUpDown();
        this.cboMeasurement = new System.Windows.Forms.ComboBox();
        this.btnAdd = new System.Windows.Forms.Button();
        this.cboParameter = new System.Windows.Forms.ComboBox();
        this.cboPhase = new System.Windows.Forms.ComboBox();
        this.cboMiscellaneous = new System.Windows.Forms.ComboBox();
        this.cboOrigin = new System.Windows.Forms.ComboBox();
        this.btnLogReset = new System.Windows.Forms.Button();
        this.btnListDelete = new System.Windows.Forms.Button();
        this.btnListDown = new System.Windows.Forms.Button();
        this.btnListUp = new System.Windows.Forms.Button();
        this.chkEnabled = new System.Windows.Forms.CheckBox();
        this.lstSelections = new System.Windows.Forms.ListBox();
        this.grpStatus = new System.Windows.Forms.GroupBox();
        this.lstAlerts = new System.Windows.Forms.ListBox();
        this.label2 = new System.Windows.Forms.Label();
        this.lblLatest = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.lblCapacity = new System.Windows.Forms.Label();
        this.label54 = new System.Windows.Forms.Label();
        this.lblCounterLabel = new System.Windows.Forms.Label();
        this.lblCounter = new System.Windows.Forms.Label();
        this.label53 = new System.Windows.Forms.Label();
        this.lblQuantity = new System.Windows.Forms.Label();
        this.btnSave = new System.Windows.Forms.Button();
        this.optFileOverwrite = new System.Windows.Forms.RadioButton();
        this.optFileAppend = new System.Windows.Forms.RadioButton();
        this.pnlQuantity = new System.Windows.Forms.Panel();
        this.optRecordsSince = new System.Windows.Forms.RadioButton();
        this.optRecordsAll = new System.Windows.Forms.RadioButton();
        this.optRecordsLatest = new System.Windows.Forms.RadioButton();
        this.updRecordCount = new System.Windows.Forms.NumericUpDown();
        this.btnRetrieve = new System.Windows.Forms.Button();
        this.gridLogTable = new System.Windows.Forms.DataGridView();
        this.saveLogFile = new System.Windows.Forms.SaveFileDialog();
        this.tabDataLog = new System.Windows.Forms.TabControl();
        this.tabLogSettings = new System.Windows.Forms.TabPage();
        this.modConfigPanelLog = new ctlConfigPanelLog();
        this.modEditKey = new ctlEditKey();
        this.tabLogResults = new System.Windows.Forms.TabPage();
        this.pnlLogTable = new System.Windows.Forms.Panel();
        this.grpFile = new System.Windows.Forms.GroupBox();
        this.pnlSelection.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.updRegister)).BeginInit();
        this.grpStatus.SuspendLayout();
        this.pnlQuantity.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.updRecordCount)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridLogTable)).BeginInit();
        this.tabDataLog.SuspendLayout();
        this.tabLogSettings.SuspendLayout();
        this.tabLogResults.SuspendLayout();
        this.pnlLogTable.SuspendLayout();
        this.grpFile.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlSelection
        // 
        this.pnlSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.pnlSelection.BackColor = System.Drawing.SystemColors.ControlLight;
        this.pnlSelection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pnlSelection.Controls.Add(this.lblRegister);
        this.pnlSelection.Controls.Add(this.updRegister);
        this.pnlSelection.Controls.Add(this.cboMeasurement);
        this.pnlSelection.Controls.Add(this.btnAdd);
        this.pnlSelection.Controls.Add(this.cboParameter);
        this.pnlSelection.Controls.Add(this.cboPhase);
        this.pnlSelection.Controls.Add(this.cboMiscellaneous);
        this.pnlSelection.Controls.Add(this.cboOrigin);
        this.pnlSelection.Location = new System.Drawing.Point(6, 187);
        this.pnlSelection.Name = "pnlSelection";
        this.pnlSelection.Size = new System.Drawing.Size(251, 54);
        this.pnlSelection.TabIndex = 7;
        // 
        // lblRegister
        // 
        this.lblRegister.Location = new System.Drawing.Point(109, 3);
        this.lblRegister.Name = "lblRegister";
        this.lblRegister.Size = new System.Drawing.Size(73, 21);
        this.lblRegister.TabIndex = 11;
        this.lblRegister.Text = "Register";
        this.lblRegister.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // updRegister
        // 
        this.updRegister.BackColor = System.Drawing.SystemColors.Control;
        this.updRegister.Location = new System.Drawing.Point(188, 4);
        this.updRegister.Maximum = new decimal(new int[] { 65536, 0, 0, 0 });
        this.updRegister.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.updRegister.Name = "updRegister";
        this.updRegister.Size = new System.Drawing.Size(58, 23);
        this.updRegister.TabIndex = 4;
        this.updRegister.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.updRegister.Value = new decimal(new int[] { 100, 0, 0, 0 });
        // 
        // cboMeasurement
        // 
        this.cboMeasurement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboMeasurement.FormattingEnabled = true;
        this.cboMeasurement.Location = new System.Drawing.Point(3, 3);
        this.cboMeasurement.Name = "cboMeasurement";
        this.cboMeasurement.Size = new System.Drawing.Size(100, 23);
        this.cboMeasurement.TabIndex = 0;
        this.cboMeasurement.SelectedIndexChanged += new System.EventHandler(this.cboParameter_SelectedIndexChanged);
        // 
        // btnAdd
        // 
        this.btnAdd.Location = new System.Drawing.Point(188, 27);
        this.btnAdd.Name = "btnAdd";
        this.btnAdd.Size = new System.Drawing.Size(58, 23);
        this.btnAdd.TabIndex = 5;
        this.btnAdd.Text = "Add";
        this.btnAdd.UseVisualStyleBackColor = true;
        this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
        // 
        // cboParameter
        // 
        this.cboParameter.BackColor = System.Drawing.SystemColors.Window;
        this.cboParameter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboParameter.ForeColor = System.Drawing.SystemColors.WindowText;
        this.cboParameter.FormattingEnabled = true;
        this.cboParameter.Location = new System.Drawing.Point(3, 28);
        this.cboParameter.Name = "cboParameter";
        this.cboParameter.Size = new System.Drawing.Size(100, 23);
        this.cboParameter.TabIndex = 1;
        this.cboParameter.SelectedIndexChanged += new System.EventHandler(this.cboParameter_SelectedIndexChanged);
        // 
        // cboPhase
        // 
        this.cboPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboPhase.FormattingEnabled = true;
        this.cboPhase.Location = new System.Drawing.Point(109, 28);
        this.cboPhase.Name = "cboPhase";
        this.cboPhase.Size = new System.Drawing.Size(73, 23);
        this.cboPhase.TabIndex = 3;
        // 
        // cboMiscellaneous
        // 
        this.cboMiscellaneous.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboMiscellaneous.FormattingEnabled = true;
        this.cboMiscellaneous.Location = new System.Drawing.Point(109, 3);
        this.cboMiscellaneous.Name = "cboMiscellaneous";
        this.cboMiscellaneous.Size = new System.Drawing.Size(73, 23);
        this.cboMiscellaneous.TabIndex = 2;
        // 
        // cboOrigin
        // 
        this.cboOrigin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboOrigin.FormattingEnabled = true;
        this.cboOrigin.Location = new System.Drawing.Point(188, 3);
        this.cboOrigin.Name = "cboOrigin";
        this.cboOrigin.Size = new System.Drawing.Size(58, 23);
        this.cboOrigin.TabIndex = 4;
        // 
        // btnLogReset
        // 
        this.btnLogReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnLogReset.Location = new System.Drawing.Point(401, 340);
        this.btnLogReset.Name = "btnLogReset";
        this.btnLogReset.Size = new System.Drawing.Size(53, 23);
        this.btnLogReset.TabIndex = 3;
        this.btnLogReset.Text = "Reset";
        this.btnLogReset.UseVisualStyleBackColor = true;
        this.btnLogReset.Click += new System.EventHandler(this.btnLogReset_Click);
        // 
        // btnListDelete
        // 
        this.btnListDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnListDelete.Location = new System.Drawing.Point(397, 158);
        this.btnListDelete.Name = "btnListDelete";
        this.btnListDelete.Size = new System.Drawing.Size(53, 23);
        this.btnListDelete.TabIndex = 6;
        this.btnListDelete.Text = "Delete";
        this.btnListDelete.UseVisualStyleBackColor = true;
        this.btnListDelete.Click += new System.EventHandler(this.btnListDelete_Click);
        // 
        // btnListDown
        // 
        this.btnListDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnListDown.Location = new System.Drawing.Point(397, 81);
        this.btnListDown.Name = "btnListDown";
        this.btnListDown.Size = new System.Drawing.Size(53, 23);
        this.btnListDown.TabIndex = 5;
        this.btnListDown.Text = "Down";
        this.btnListDown.UseVisualStyleBackColor = true;
        this.btnListDown.Click += new System.EventHandler(this.btnListDown_Click);
        // 
        // btnListUp
        // 
        this.btnListUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnListUp.Location = new System.Drawing.Point(397, 52);
        this.btnListUp.Name = "btnListUp";
        this.btnListUp.Size = new System.Drawing.Size(53, 23);
        this.btnListUp.TabIndex = 4;
        this.btnListUp.Text = "Up";
        this.btnListUp.UseVisualStyleBackColor = true;
        this.btnListUp.Click += new System.EventHandler(this.btnListUp_Click);
        // 
        // chkEnabled
        // 
        this.chkEnabled.AutoSize = true;
        this.chkEnabled.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.chkEnabled.Location = new System.Drawing.Point(5, 16);
        this.chkEnabled.Name = "chkEnabled";
        this.chkEnabled.Size = new System.Drawing.Size(68, 19);
        this.chkEnabled.TabIndex = 0;
        this.chkEnabled.Text = "Enabled";
        this.chkEnabled.UseVisualStyleBackColor = true;
        this.chkEnabled.CheckedChanged += new System.EventHandler(this.chkEnabled_CheckedChanged);
        // 
        // lstSelections
        // 
        this.lstSelections.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.lstSelections.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lstSelections.FormattingEnabled = true;
        this.lstSelections.IntegralHeight = false;
        this.lstSelections.ItemHeight = 15;
        this.lstSelections.Location = new System.Drawing.Point(6, 52);
        this.lstSelections.Name = "lstSelections";
        this.lstSelections.Size = new System.Drawing.Size(385, 129);
        this.lstSelections.TabIndex = 3;
        this.lstSelections.SelectedIndexChanged += new System.EventHandler(this.lstSelections_SelectedIndexChanged);
        // 
        // grpStatus
        // 
        this.grpStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.grpStatus.Controls.Add(this.lstAlerts);
        this.grpStatus.Controls.Add(this.label2);
        this.grpStatus.Controls.Add(this.lblLatest);
        this.grpStatus.Controls.Add(this.label1);
        this.grpStatus.Controls.Add(this.lblCapacity);
        this.grpStatus.Controls.Add(this.label54);
        this.grpStatus.Controls.Add(this.lblCounterLabel);
        this.grpStatus.Controls.Add(this.lblCounter);
        this.grpStatus.Controls.Add(this.label53);
        this.grpStatus.Controls.Add(this.lblQuantity);
        this.grpStatus.Location = new System.Drawing.Point(3, 278);
        this.grpStatus.Name = "grpStatus";
        this.grpStatus.Size = new System.Drawing.Size(327, 85);
        this.grpStatus.TabIndex = 1;
        this.grpStatus.TabStop = false;
        this.grpStatus.Text = "Status";
        // 
        // lstAlerts
        // 
        this.lstAlerts.BackColor = System.Drawing.SystemColors.Control;
        this.lstAlerts.ForeColor = System.Drawing.Color.Red;
        this.lstAlerts.FormattingEnabled = true;
        this.lstAlerts.ItemHeight = 15;
        this.lstAlerts.Location = new System.Drawing.Point(245, 14);
        this.lstAlerts.Name = "lstAlerts";
        this.lstAlerts.Size = new System.Drawing.Size(76, 34);
        this.lstAlerts.TabIndex = 78;
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(121, 50);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(41, 31);
        this.label2.TabIndex = 77;
        this.label2.Text = "Latest Entry";
        this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblLatest
        // 
        this.lblLatest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.lblLatest.Location = new System.Drawing.Point(164, 55);
        this.lblLatest.Name = "lblLatest";
        this.lblLatest.Size = new System.Drawing.Size(156, 20);
        this.lblLatest.TabIndex = 76;
        this.lblLatest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(108, 17);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(54, 31);
        this.label1.TabIndex = 75;
        this.label1.Text = "Capacity (days)";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblCapacity
        // 
        this.lblCapacity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.lblCapacity.Location = new System.Drawing.Point(164, 22);
        this.lblCapacity.Name = "lblCapacity";
        this.lblCapacity.Size = new System.Drawing.Size(32, 20);
        this.lblCapacity.TabIndex = 74;
        this.lblCapacity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // label54
        // 
        this.label54.Location = new System.Drawing.Point(204, 17);
        this.label54.Name = "label54";
        this.label54.Size = new System.Drawing.Size(39, 31);
        this.label54.TabIndex = 71;
        this.label54.Text = "Alerts";
        this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblCounterLabel
        // 
        this.lblCounterLabel.Location = new System.Drawing.Point(6, 17);
        this.lblCounterLabel.Name = "lblCounterLabel";
        this.lblCounterLabel.Size = new System.Drawing.Size(50, 31);
        this.lblCounterLabel.TabIndex = 20;
        this.lblCounterLabel.Text = "Wrap Counter";
        this.lblCounterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblCounter
        // 
        this.lblCounter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.lblCounter.Location = new System.Drawing.Point(58, 22);
        this.lblCounter.Name = "lblCounter";
        this.lblCounter.Size = new System.Drawing.Size(40, 20);
        this.lblCounter.TabIndex = 21;
        this.lblCounter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // label53
        // 
        this.label53.Location = new System.Drawing.Point(6, 50);
        this.label53.Name = "label53";
        this.label53.Size = new System.Drawing.Size(50, 31);
        this.label53.TabIndex = 70;
        this.label53.Text = "No. of Records";
        this.label53.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblQuantity
        // 
        this.lblQuantity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.lblQuantity.Location = new System.Drawing.Point(58, 55);
        this.lblQuantity.Name = "lblQuantity";
        this.lblQuantity.Size = new System.Drawing.Size(40, 20);
        this.lblQuantity.TabIndex = 68;
        this.lblQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // btnSave
        // 
        this.btnSave.Location = new System.Drawing.Point(6, 19);
        this.btnSave.Name = "btnSave";
        this.btnSave.Size = new System.Drawing.Size(53, 23);
        this.btnSave.TabIndex = 2;
        this.btnSave.Text = "Save...";
        this.btnSave.UseVisualStyleBackColor = true;
        this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
        // 
        // optFileOverwrite
        // 
        this.optFileOverwrite.AutoSize = true;
        this.optFileOverwrite.Location = new System.Drawing.Point(76, 30);
        this.optFileOverwrite.Name = "optFileOverwrite";
        this.optFileOverwrite.Size = new System.Drawing.Size(76, 19);
        this.optFileOverwrite.TabIndex = 1;
        this.optFileOverwrite.TabStop = true;
        this.optFileOverwrite.Text = "Overwrite";
        this.optFileOverwrite.UseVisualStyleBackColor = true;
        // 
        // optFileAppend
        // 
        this.optFileAppend.AutoSize = true;
        this.optFileAppend.Location = new System.Drawing.Point(76, 9);
        this.optFileAppend.Name = "optFileAppend";
        this.optFileAppend.Size = new System.Drawing.Size(67, 19);
        this.optFileAppend.TabIndex = 0;
        this.optFileAppend.TabStop = true;
        this.optFileAppend.Text = "Append";
        this.optFileAppend.UseVisualStyleBackColor = true;
        // 
        // pnlQuantity
        // 
        this.pnlQuantity.Controls.Add(this.optRecordsSince);
        this.pnlQuantity.Controls.Add(this.optRecordsAll);
        this.pnlQuantity.Controls.Add(this.optRecordsLatest);
        this.pnlQuantity.Controls.Add(this.updRecordCount);
        this.pnlQuantity.Controls.Add(this.btnRetrieve);
        this.pnlQuantity.Location = new System.Drawing.Point(3, 3);
        this.pnlQuantity.Name = "pnlQuantity";
        this.pnlQuantity.Size = new System.Drawing.Size(214, 46);
        this.pnlQuantity.TabIndex = 0;
        // 
        // optRecordsSince
        // 
        this.optRecordsSince.AutoSize = true;
        this.optRecordsSince.Location = new System.Drawing.Point(3, 24);
        this.optRecordsSince.Name = "optRecordsSince";
        this.optRecordsSince.Size = new System.Drawing.Size(125, 19);
        this.optRecordsSince.TabIndex = 3;
        this.optRecordsSince.TabStop = true;
        this.optRecordsSince.Text = "Since Last Retrieval";
        this.optRecordsSince.UseVisualStyleBackColor = true;
        // 
        // optRecordsAll
        // 
        this.optRecordsAll.AutoSize = true;
        this.optRecordsAll.Location = new System.Drawing.Point(130, 2);
        this.optRecordsAll.Name = "optRecordsAll";
        this.optRecordsAll.Size = new System.Drawing.Size(84, 19);
        this.optRecordsAll.TabIndex = 2;
        this.optRecordsAll.TabStop = true;
        this.optRecordsAll.Text = "All Records";
        this.optRecordsAll.UseVisualStyleBackColor = true;
        // 
        // optRecordsLatest
        // 
        this.optRecordsLatest.Location = new System.Drawing.Point(3, 2);
        this.optRecordsLatest.Name = "optRecordsLatest";
        this.optRecordsLatest.Size = new System.Drawing.Size(56, 20);
        this.optRecordsLatest.TabIndex = 0;
        this.optRecordsLatest.TabStop = true;
        this.optRecordsLatest.Text = "Latest";
        this.optRecordsLatest.UseVisualStyleBackColor = true;
        // 
        // updRecordCount
        // 
        this.updRecordCount.Location = new System.Drawing.Point(65, 2);
        this.updRecordCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.updRecordCount.Name = "updRecordCount";
        this.updRecordCount.Size = new System.Drawing.Size(48, 23);
        this.updRecordCount.TabIndex = 1;
        this.updRecordCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.updRecordCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
        this.updRecordCount.ValueChanged += new System.EventHandler(this.updRecordCount_ValueChanged);
        // 
        // btnRetrieve
        // 
        this.btnRetrieve.Location = new System.Drawing.Point(146, 23);
        this.btnRetrieve.Name = "btnRetrieve";
        this.btnRetrieve.Size = new System.Drawing.Size(58, 23);
        this.btnRetrieve.TabIndex = 4;
        this.btnRetrieve.Text = "Retrieve";
        this.btnRetrieve.UseVisualStyleBackColor = true;
        this.btnRetrieve.Click += new System.EventHandler(this.btnRetrieve_Click);
        // 
        // gridLogTable
        // 
        this.gridLogTable.AllowUserToAddRows = false;
        this.gridLogTable.AllowUserToDeleteRows = false;
        this.gridLogTable.AllowUserToResizeRows = false;
        this.gridLogTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.gridLogTable.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
        this.gridLogTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.gridLogTable.DefaultCellStyle = dataGridViewCellStyle1;
        this.gridLogTable.Location = new System.Drawing.Point(3, 58);
        this.gridLogTable.Name = "gridLogTable";
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.gridLogTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
        this.gridLogTable.RowHeadersVisible = false;
        this.gridLogTable.RowHeadersWidth = 60;
        this.gridLogTable.Size = new System.Drawing.Size(420, 186);
        this.gridLogTable.TabIndex = 2;
        // 
        // saveLogFile
        // 
        this.saveLogFile.Filter = "Tab Sep. Values *.tsv | *.tsv";
        // 
        // tabDataLog
        // 
        this.tabDataLog.Alignment = System.Windows.Forms.TabAlignment.Left;
        this.tabDataLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.tabDataLog.Controls.Add(this.tabLogSettings);
        this.tabDataLog.Controls.Add(this.tabLogResults);
        this.tabDataLog.Location = new System.Drawing.Point(0, 0);
        this.tabDataLog.Multiline = true;
        this.tabDataLog.Name = "tabDataLog";
        this.tabDataLog.SelectedIndex = 0;
        this.tabDataLog.Size = new System.Drawing.Size(457, 255);
        this.tabDataLog.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
        this.tabDataLog.TabIndex = 0;
        // 
        // tabLogSettings
        // 
        this.tabLogSettings.BackColor = System.Drawing.SystemColors.Control;
        this.tabLogSettings.Controls.Add(this.modConfigPanelLog);
        this.tabLogSettings.Controls.Add(this.modEditKey);
        this.tabLogSettings.Controls.Add(this.pnlSelection);
        this.tabLogSettings.Controls.Add(this.lstSelections);
        this.tabLogSettings.Controls.Add(this.chkEnabled);
        this.tabLogSettings.Controls.Add(this.btnListUp);
        this.tabLogSettings.Controls.Add(this.btnListDelete);
        this.tabLogSettings.Controls.Add(this.btnListDown);
        this.tabLogSettings.Location = new System.Drawing.Point(27, 4);
        this.tabLogSettings.Name = "tabLogSettings";
        this.tabLogSettings.Padding = new System.Windows.Forms.Padding(3);
        this.tabLogSettings.Size = new System.Drawing.Size(456, 247);
        this.tabLogSettings.TabIndex = 0;
        this.tabLogSettings.Text = "Settings";
        // 
        // modConfigPanelLog
        // 
        this.modConfigPanelLog.BackColor = System.Drawing.SystemColors.Control;
        this.modConfigPanelLog.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.modConfigPanelLog.Location = new System.Drawing.Point(87, 1);
        this.modConfigPanelLog.Name = "modConfigPanelLog";
        this.modConfigPanelLog.Size = new System.Drawing.Size(311, 50);
        this.modConfigPanelLog.TabIndex = 1;
        this.modConfigPanelLog.Engage += new System.EventHandler(this.modConfigPanelLog_Engage);
        this.modConfigPanelLog.Accept += new System.EventHandler(this.modConfigPanelLog_Accept);
        this.modConfigPanelLog.Cancel += new System.EventHandler(this.modConfigPanelLog_Cancel);
        // 
        // modEditKey
        // 
        this.modEditKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.modEditKey.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.modEditKey.DisableAccept = false;
        this.modEditKey.Engaged = true;
        this.modEditKey.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.modEditKey.Hidden = true;
        this.modEditKey.Label = "EDIT";
        this.modEditKey.Location = new System.Drawing.Point(387, 214);
        this.modEditKey.Name = "modEditKey";
        this.modEditKey.Size = new System.Drawing.Size(63, 27);
        this.modEditKey.TabIndex = 8;
        this.modEditKey.Accept += new System.EventHandler(this.modEditKey_Accept);
        this.modEditKey.Cancel += new System.EventHandler(this.modEditKey_Cancel);
        // 
        // tabLogResults
        // 
        this.tabLogResults.BackColor = System.Drawing.SystemColors.Control;
        this.tabLogResults.Controls.Add(this.pnlLogTable);
        this.tabLogResults.Controls.Add(this.gridLogTable);
        this.tabLogResults.Location = new System.Drawing.Point(27, 4);
        this.tabLogResults.Name = "tabLogResults";
        this.tabLogResults.Padding = new System.Windows.Forms.Padding(3);
        this.tabLogResults.Size = new System.Drawing.Size(426, 247);
        this.tabLogResults.TabIndex = 1;
        this.tabLogResults.Text = "Data";
        // 
        // pnlLogTable
        // 
        this.pnlLogTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.pnlLogTable.Controls.Add(this.grpFile);
        this.pnlLogTable.Controls.Add(this.pnlQuantity);
        this.pnlLogTable.Location = new System.Drawing.Point(0, 0);
        this.pnlLogTable.Name = "pnlLogTable";
        this.pnlLogTable.Size = new System.Drawing.Size(426, 52);
        this.pnlLogTable.TabIndex = 3;
        // 
        // grpFile
        // 
        this.grpFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.grpFile.Controls.Add(this.btnSave);
        this.grpFile.Controls.Add(this.optFileOverwrite);
        this.grpFile.Controls.Add(this.optFileAppend);
        this.grpFile.Location = new System.Drawing.Point(269, 0);
        this.grpFile.Name = "grpFile";
        this.grpFile.Size = new System.Drawing.Size(155, 52);
        this.grpFile.TabIndex = 1;
        this.grpFile.TabStop = false;
        this.grpFile.Text = "File";
        // 
        // ctlMeterLogging
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        this.Controls.Add(this.tabDataLog);
        this.Controls.Add(this.grpStatus);
        this.Controls.Add(this.btnLogReset);
        this.Name = "ctlMeterLogging";
        this.Size = new System.Drawing.Size(457, 366);
        this.Resize += new System.EventHandler(this.ctlMeterLogging_Resize);
        this.pnlSelection.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.updRegister)).EndInit();
        this.grpStatus.ResumeLayout(false);
        this.pnlQuantity.ResumeLayout(false);
        this.pnlQuantity.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.updRecordCount)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridLogTable)).EndInit();
        this.tabDataLog.ResumeLayout(false);
        this.tabLogSettings.ResumeLayout(false);
        this.tabLogSettings.PerformLayout();
        this.tabLogResults.ResumeLayout(false);
        this.pnlLogTable.ResumeLayout(false);
        this.grpFile.ResumeLayout(false);
        this.grpFile.PerformLayout();
        this.ResumeLayout(false);
        }

    #endregion

    #region " CONTROL EVENTS "

    public ctlMeterLogging()
        {
        // InitializeComponent has to run first, because InitializeControls fills the combo boxes
        // that it creates.
        InitializeComponent();

        // No device access happens here. The device-dependent lists are first built in
        // UpdateSettings.
        InitializeControls();

        }

    #endregion

    #region " I/O "

    /// <summary>
    /// Starts true so that the first UpdateReadings fills the grid. After that it is set only when
    /// UpdateSettings has pushed a change, and it is cleared once the grid is filled.
    /// </summary>
    private bool bUpdateLogTable = true ;

    override public void UpdateSettings()
        {

    // If there are no configuration changes to push, then exit. Otherwise, reset
    // the indicator and proceed push configuration changes to the meter.  ReadAfterChange() will 
    // set the indicator so that this function will be called after each sucessful
    // write operation to the meter.

        bUpdateLogTable = false;

        if (this.eChangedSettings == ChangedSettings.None) return;

        bUpdateLogTable = true;

        // UpdateLogChoices reads objDevice attributes, so it is rebuilt here after a change in the
        // connected meter, before the log settings are read.
        UpdateLogChoices();

        try
            {
            Int32 iValue = objDevice.DataLog.MaxRecords;
            // A MaxRecords of zero or less leaves the current maximum as it is. Any exception sets
            // a fixed maximum of 9999 instead.
            if (iValue > 0) updRecordCount.Maximum = iValue;
            }
        catch (Exception)
            {
            updRecordCount.Maximum = 9999;
            }

        // Each Read method stores what it reads in objSettings, so the settings object is pointed
        // at source 0 before any of them run.
        objSettings.SelectSource(0);
        ReadLogEnabled();
        // The setup is read before the parameter list. ReadParameterList then builds the grid
        // columns from the list it has just read.
        ReadLogSetup();
        ReadParameterList();
        // The flag is cleared only after all three reads. An exception that escapes one of them
        // leaves it set, so the next call tries again.
        eChangedSettings = ChangedSettings.None;
        }

    override public void PasteSettings()
        {
        // The pasted set is applied section by section. A null section is left out, so the meter
        // keeps its current value for it.
        objNewSettings = objMainForm.objSavedSettings;
        // Both settings objects select source 0, so the pasted values and the stored values refer
        // to the same source.
        objSettings.SelectSource(0);
        objNewSettings.SelectSource(0);

        // The enabled flag and the setup are written to the meter at once. Only the parameter list
        // waits for the user to accept.
        if (objNewSettings.LogEnabled != null) 
                WriteLogEnabled((bool)(objNewSettings.LogEnabled));

        if (objNewSettings.LogSetup != null) 
                WriteLogSetup(objNewSettings.LogSetup);

        if (objNewSettings.LogParameters != null)
            {
            // The pasted keys replace the on-screen list completely. lstParameters is refilled
            // from this list during validation.
            lstSelections.Items.Clear();
            foreach (clsReadingKey objKey in objNewSettings.LogParameters) lstSelections.Items.Add(objKey);

            // Pasted parameters are only validated and shown, not written. ValidateLogParameters
            // engages the edit key, and the user still has to accept to send the list to the
            // meter.
            ValidateLogParameters();
            }
        }


    // This functions updates the log status readings.
        
    override public void UpdateReadings()
        {

        // Each status value has its own try block, so one failed read does not blank the others.
        // "n/a" marks a feature the meter lacks, and "err" marks any other failure.
        try { lblCounter.Text = objDevice.DataLog.WrapCounter.ToString("0"); }
        catch(NotSupportedException) { lblCounter.Text = "n/a"; }
        catch(Exception) { lblCounter.Text = "err"; }
        
        try { lblQuantity.Text = objDevice.DataLog.RecordCount.ToString("0"); }
        catch(NotSupportedException) { lblQuantity.Text = "n/a"; }
        catch(Exception) { lblQuantity.Text = "err"; }

        try { lblCapacity.Text = objDevice.DataLog.Capacity.ToString("0"); }
        catch(NotSupportedException) { lblCapacity.Text = "n/a"; }
        catch(Exception) { lblCapacity.Text = "err"; }
        
        try { lblLatest.Text = objDevice.DataLog.LatestEntry.ToString("G"); }
        catch(NotSupportedException) { lblLatest.Text = "n/a"; }
        catch(Exception) { lblLatest.Text = "err"; }

        // The alert list is cleared first. If the status read fails, it stays empty rather than
        // showing stale alerts.
        lstAlerts.Items.Clear();
        try
            {
            // Each true flag adds one short tag. Example: BufferFull and ClockChanged both true
            // gives the two lines FULL and CLOCK, in that order.
            clsDataLog.xAlertStatus objStatus = objDevice.DataLog.AlertStatus;
            if(objStatus.BufferFull == true) lstAlerts.Items.Add("FULL");
            if(objStatus.ReadConflict == true) lstAlerts.Items.Add("CONFLICT");
            if(objStatus.Reset == true) lstAlerts.Items.Add("RESET");
            if(objStatus.Interruption == true) lstAlerts.Items.Add("BREAK");
            if(objStatus.ClockChanged == true) lstAlerts.Items.Add("CLOCK");
            if (objStatus.RecordShift == true) lstAlerts.Items.Add("SHIFT");
            }
        catch(Exception)
            {
            }


        // update the log table if there is new data to show. 

        if (bUpdateLogTable)
            {
            // The grid is refilled only once per settings change, not on every reading update.
            PopulateLogTable();
            bUpdateLogTable = false;
            }
        }

    override public bool SkipSettingsPoll { get { return true ; } }

    #endregion

    #region " CONTROL INITIALIZATION "

    /* Initializes controls with values/setting not specified in the Designer */

    private void InitializeControls()
        {
        // bSuppressEvent stops the SelectedIndexChanged handlers from calling UpdateLogChoices
        // while the lists are filled. That call reads objDevice, which may not be set yet while
        // the control is being built.
        bSuppressEvent = true;

        // Enum values are added as boxed objects. Later code casts SelectedItem straight back to
        // the enum type, so only these types may be put in these lists.
        cboOrigin.Items.Clear();
        cboOrigin.Items.AddRange(new object[] {
            Origin.TotalImport,
            Origin.TotalExport});

        cboMeasurement.Items.Clear();
        // Three of these measurements have a case in UpdateLogChoices. General has none, which
        // leaves cboMiscellaneous empty and hidden and shows the register spin box instead.
        cboMeasurement.Items.AddRange(new object[] {
            Measurement.PowerQuality,
            Measurement.EnergyFlow,
            Measurement.Demand,
            Measurement.General});

        cboParameter.Items.Clear();
        cboParameter.Items.AddRange(new object[] {
            PARAMETER.Internal,
            PARAMETER.ApparentPower,
            PARAMETER.Energy,
            PARAMETER.ReactivePower,
            PARAMETER.Frequency,
            PARAMETER.Power,
            PARAMETER.Voltage,
            PARAMETER.Current,
            PARAMETER.PowerFactor,
            PARAMETER.Register});

        // These defaults give every combo box a selection before UpdateLogChoices casts
        // SelectedItem; a null selection would make that cast throw.
        cboMeasurement.SelectedItem = Measurement.EnergyFlow;
        cboParameter.SelectedItem = PARAMETER.ApparentPower;
        cboOrigin.SelectedItem = Origin.TotalImport;

        // Default retrieval is all records, and by default a save appends to an existing file.
        optRecordsAll.Checked = true;
        optFileAppend.Checked = true;

        bSuppressEvent = false;
        }


    private void ClearLogTable()
        {
        // Disabling pnlLogTable blocks Retrieve and Save while the grid columns do not match a
        // list confirmed by the meter.
        pnlLogTable.Enabled = false;
        gridLogTable.Columns.Clear();
        }

    private void InitLogTable()
        {

        // Column 0 is the 1-based row index. Column n+1 belongs to the nth key, which is where
        // PopulateLogTable puts record value n. Example: keys Voltage, Current give the columns
        // Index, Voltage, Current.
        gridLogTable.Columns.Clear();

        gridLogTable.Columns.Add("", "Index");
        gridLogTable.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        gridLogTable.Columns[0].Width = 40;
        gridLogTable.Columns[0].DefaultCellStyle.BackColor = Color.LightGray;

        int iIndex;
        
        foreach (clsReadingKey objKey in lstSelections.Items)
            {
            // The header is the key's ToString text. btnSave_Click writes these headers as the
            // file header and compares them against it, so a change in the key text makes older
            // files fail the append check.
            iIndex = gridLogTable.Columns.Add("", objKey.ToString() );
            gridLogTable.Columns[iIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            if (objKey.Parameter == PARAMETER.Internal)
                {
                // Only Internal columns wrap their text. The designer's default cell style sets no
                // wrapping for the others.
                gridLogTable.Columns[iIndex].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                }
            }

        pnlLogTable.Enabled = true;
        }

    #endregion

    #region " CONFIGURATION DIALOG "



    /// <summary>
    /// Rebuilds the visibility of the selection controls and the entries of cboMiscellaneous and
    /// cboPhase from the current measurement and parameter. It reads objDevice attributes, so it
    /// needs a connected device. Example: Demand with Power shows the phase box with only
    /// "Average", plus Present and Peak, and Average as well when the meter has ImportExportDemand.
    /// </summary>
    private void UpdateLogChoices()
        {
        bSuppressEvent = true;

    // Update control visibility

        cboPhase.Visible = ((Measurement)cboMeasurement.SelectedItem != Measurement.General && 
                            (PARAMETER)cboParameter.SelectedItem != PARAMETER.Internal);

        cboOrigin.Visible = ((Measurement)cboMeasurement.SelectedItem != Measurement.General && 
                            (PARAMETER)cboParameter.SelectedItem != PARAMETER.Internal);

        // With General, only the register spin box and Add remain in use. btnAdd_Click then
        // ignores the parameter, phase and miscellaneous boxes.
        cboParameter.Visible = ((Measurement)cboMeasurement.SelectedItem != Measurement.General);

        cboMiscellaneous.Visible = ((Measurement)cboMeasurement.SelectedItem != Measurement.General);
        // The register spin box takes the place of cboMiscellaneous, so only one of the two is
        // shown at a time (the General measurement).
        lblRegister.Visible = updRegister.Visible = (cboMiscellaneous.Visible == false);

        // The previous choice is kept only when the rebuilt list has the same number of entries.
        // Example: after switching from Present, Peak to Present, Peak, Average the count changes
        // from 2 to 3, so index 0 is selected.
        int iIndex = Math.Max(cboMiscellaneous.SelectedIndex, 0);
        int iCount = cboMiscellaneous.Items.Count;

        cboMiscellaneous.Items.Clear();

        // Measurement.General has no case, so the list stays empty. That is harmless because the
        // box is hidden for General.
        switch ((Measurement)cboMeasurement.SelectedItem)
            {
            case Measurement.PowerQuality:
                // Frequency is always offered. THD, Fundamental and Harmonic are added only for
                // Current, Voltage and Power, giving four entries instead of one.
                cboMiscellaneous.Items.Add(Instrument.QUALITY.Frequency);
                if ((PARAMETER)cboParameter.SelectedItem == Instrument.PARAMETER.Current  ||
                    (PARAMETER)cboParameter.SelectedItem == Instrument.PARAMETER.Voltage  ||
                    (PARAMETER)cboParameter.SelectedItem == Instrument.PARAMETER.Power)
                        {
                        cboMiscellaneous.Items.AddRange(new object[]{
                            Instrument.QUALITY.THD,
                            Instrument.QUALITY.Fundamental,
                            Instrument.QUALITY.Harmonic});
                        }
                break;

            case Measurement.Demand:
                cboMiscellaneous.Items.AddRange(new object[]{
                    Instrument.Demand.Present,
                    Instrument.Demand.Peak});
                if (objDevice.GetAttribute(MeterAttribute.ImportExportDemand))
                    cboMiscellaneous.Items.Add(Instrument.Demand.Average);
                break;

            case Measurement.EnergyFlow:
                // The fundamental variants need both the Energy parameter and the meter's
                // HarmonicPowerFlow attribute. Otherwise Energy gets the plain four flow entries
                // below.
                if ((PARAMETER)cboParameter.SelectedItem == PARAMETER.Energy && objDevice.GetAttribute(MeterAttribute.HarmonicPowerFlow))
                    {
                    cboMiscellaneous.Items.AddRange(new object[]{
                        Instrument.EnergyFlow.FundamentalExport, 
                        Instrument.EnergyFlow.FundamentalImport,
                        Instrument.EnergyFlow.FundamentalLossExport,
                        Instrument.EnergyFlow.FundamentalLossImport});
                    }
                else if ((PARAMETER)cboParameter.SelectedItem == PARAMETER.Register)
                    {
                    // Register numbers are added as boxed ints. btnAdd_Click tells them apart from
                    // the enum items by their runtime type.
                    cboMiscellaneous.Items.AddRange(new object[]{
                        1, 2, 3, 4, 5, 6, 7, 8});
                    }
                else
                    {
                    cboMiscellaneous.Items.AddRange(new object[]{
                        Instrument.EnergyFlow.Export, 
                        Instrument.EnergyFlow.Import, 
                        Instrument.EnergyFlow.LossExport,
                        Instrument.EnergyFlow.LossImport});
                    }
                break;
            }

        // Example: moving from Voltage to Frequency under PowerQuality changes the count from 4 to
        // 1, so entry 0 is selected. Moving from Voltage to Current keeps 4 entries and keeps the
        // old index.
        if (cboMiscellaneous.Items.Count > 0)
            {
            cboMiscellaneous.SelectedIndex = (iCount == cboMiscellaneous.Items.Count) ? iIndex : 0;
            }



    // Update phase options

        if (cboPhase.Visible)
            {
            // Captured before Clear, which resets the selection to -1.
            iIndex = Math.Max(cboPhase.SelectedIndex, 0);

            cboPhase.Items.Clear();

            // Entry 0 is always the combined value ("Average" or "Total"). btnAdd_Click maps it to
            // PHASE.All and every later entry n to (PHASE)(n-1).
            if ((PARAMETER)cboParameter.SelectedItem == PARAMETER.Power || 
                (PARAMETER)cboParameter.SelectedItem == PARAMETER.Current ||
                (PARAMETER)cboParameter.SelectedItem == PARAMETER.Voltage)
                cboPhase.Items.Add("Average");
            else
                cboPhase.Items.Add("Total");

            // Voltage and Current get three line entries each. PowerFactor, Register and any
            // Demand choice get only the combined entry.
            if ((PARAMETER)cboParameter.SelectedItem == PARAMETER.Voltage)
                {
                cboPhase.Items.AddRange(new object[] {"A-B", "B-C", "C-A"});
                }
            else if ((PARAMETER)cboParameter.SelectedItem == PARAMETER.Current)
                {
                cboPhase.Items.AddRange(new object[] {"A-N", "B-N", "C-N"});
                }
            else if ((PARAMETER)cboParameter.SelectedItem != PARAMETER.PowerFactor && 
                     (PARAMETER)cboParameter.SelectedItem != PARAMETER.Register &&
                     (Measurement)cboMeasurement.SelectedItem != Measurement.Demand)
                {
                cboPhase.Items.AddRange(new object[] {"Phase A", "Phase B", "Phase C"});

                // Example: Power on a meter with a neutral conductor gives Average, Phase A, Phase
                // B, Phase C and Phase N, which is five entries.
                if ((PARAMETER)cboParameter.SelectedItem == PARAMETER.Power &&
                    objDevice.GetAttribute(MeterAttribute.NeutralConductor) == true)
                    cboPhase.Items.Add("Phase N");
                }

            // The phase index is kept whenever it is still in range, even if the labels behind it
            // have changed.
            cboPhase.SelectedIndex = (iIndex < cboPhase.Items.Count) ? iIndex : 0;
            }

        bSuppressEvent = false;
        }

    private void cboParameter_SelectedIndexChanged(object sender, EventArgs e)
        {
        // Raised by both cboMeasurement and cboParameter. It is ignored while InitializeControls
        // or UpdateLogChoices itself is setting selections.
        if (bSuppressEvent == false) UpdateLogChoices();
        }


    private void ReadLogEnabled()
        {
        // Suppression stops chkEnabled_CheckedChanged from writing the value just read straight
        // back to the meter.
        bSuppressEvent = true;

        try
            {
            // The checkbox and the stored settings both follow the value read back from the meter,
            // so a refused write shows the real state again.
            Boolean objEnabled = objDevice.DataLog.Enabled;
            objSettings.LogEnabled = objEnabled;
            chkEnabled.Checked = objEnabled;
            // The checkbox is enabled again only after a successful read, so a meter that later
            // supports the feature makes it usable.
            chkEnabled.Enabled = true;
            }

        catch(NotSupportedException)
            {
        // function is not supported by the connected device.

            chkEnabled.Checked = false;
            // A generic exception leaves the checkbox as it was. Only NotSupportedException
            // disables it.
            chkEnabled.Enabled = false;
            }

        catch(Exception)
            {
            }

        bSuppressEvent = false;
        }

    private void WriteLogEnabled(Boolean bValue)
        {
        try 
            {
            // objSettings is updated only after the meter accepts the write, so it never holds a
            // value the meter refused.
            objDevice.DataLog.Enabled = bValue;
            objSettings.LogEnabled = bValue;
            }

        catch(Exception e)
            {
            objMainForm.DisplayErrorMsg(e.Message);
            // Reading the value back unchecks or rechecks the box under bSuppressEvent, so there
            // is no second write.
            ReadLogEnabled();
            }
        }

    private void chkEnabled_CheckedChanged(object sender, EventArgs e)
        {
        // Only changes made by the user reach the meter. Read paths set the box under suppression.
        if (bSuppressEvent == false) WriteLogEnabled(chkEnabled.Checked);
        }



    private void ReadLogSetup()
        {
        clsLogSetup objSetup;
        try
            {
            objSetup = objDevice.DataLog.Setup;

            // The counter label depends on the buffer kind. In a flat buffer the counter counts
            // lost entries, and in a ring buffer it counts wraps.
            lblCounterLabel.Text = (objSetup.IsFlatBuffer)
                        ? "Lost Entries" : "Wrap Counter";

            }
        catch (NotSupportedException)
            {
            // A meter without log setup support still gets a null configuration passed to the
            // panel and stored in the settings. Other errors return before this and leave both
            // unchanged.
            objSetup = null;
            lblCounterLabel.Text = "Counter";
            }

        catch (Exception e)
            {
            objMainForm.DisplayErrorMsg(e.Message);
            modConfigPanelLog.SetErrorCondition(e.Message);
            return;
            }


        // Reached on success or on NotSupportedException. The panel and objSettings always get the
        // same object.
        modConfigPanelLog.SetConfiguration(objSetup);
        objSettings.LogSetup = objSetup;
        }

    private void WriteLogSetup(clsLogSetup objSetup)
        {
        // The cursor is restored after both paths, because the catch block handles the error
        // itself and does not rethrow.
        this.Cursor = Cursors.WaitCursor;
        // DoEvents lets the wait cursor show before the blocking device write starts.
        System.Windows.Forms.Application.DoEvents();

        try
            {
            objDevice.DataLog.Setup = objSetup;

            modConfigPanelLog.SetConfiguration(objSetup);

            objSettings.LogSetup = objSetup;

            lblCounterLabel.Text = (objSetup.IsFlatBuffer)
                        ? "Lost Entries" : "Wrap Counter";
            }
        catch (Exception e)
            {
            // The panel is told the write was refused before ReadLogSetup reloads it with the
            // meter's current values.
            modConfigPanelLog.RefuseConfiguration();

            objMainForm.DisplayErrorMsg(e.Message);
            ReadLogSetup();
            }

        this.Cursor = Cursors.Default;
        }
        
    private void modConfigPanelLog_Accept(object sender, EventArgs e)
        {
        // The panel returns a plain object, which is cast to the setup type expected by the write.
        WriteLogSetup((clsLogSetup)modConfigPanelLog.GetConfiguration());
        // Changing the setup may change the enabled state on the meter, so it is read again.
        ReadLogEnabled();
        }

    private void modConfigPanelLog_Cancel(object sender, EventArgs e)
        {
        // Rereading the meter discards any edits still shown in the panel.
        ReadLogSetup();
        }

    private void modConfigPanelLog_Engage(object sender, EventArgs e)
        {
        }




    // Selection List functions

    private void ReadParameterList()
        {
        // The list is cleared before the read. After a failure it stays empty, and after any error
        // other than NotSupportedException the grid and edit key are left unchanged.
        lstSelections.Items.Clear();

        try
            {
            lstParameters = objDevice.DataLog.GetParameterList();
            
            // lstParameters is the list object returned by the device and is stored in
            // objSettings. WriteParameterList and ValidateLogParameters later clear and refill
            // that same object.
            lstSelections.Items.  AddRange(lstParameters.ToArray());
            objSettings.LogParameters = lstParameters;

            // State 0 marks the list as matching the meter and builds the table columns from it.
            UpdateLogSelectionControls(0);
            }

        catch (NotSupportedException)
            {
            // A meter without a parameter list gets no grid columns and a disabled retrieval
            // panel.
            ClearLogTable();
            }

        catch (Exception)
            {
            }

        }

    private void WriteParameterList()
        {
        this.Cursor = Cursors.WaitCursor;
        System.Windows.Forms.Application.DoEvents();

        // lstParameters starts empty and is replaced by the list that ReadParameterList reads
        // from the meter.
        lstParameters.Clear();

        // The on-screen order becomes the order sent to the meter, which is also the column order
        // of later records.
        foreach (clsReadingKey objKey in lstSelections.Items) lstParameters.Add(objKey);

        try
            {
            objDevice.DataLog.SetParameterList(lstParameters);
            objSettings.LogParameters = lstParameters;
            UpdateLogSelectionControls(0);
            // Asks for a reread after the write. UpdateSettings then reloads the lists and sets
            // bUpdateLogTable.
            OnReadAfterChange(2f);
            }

        catch (ArgumentException e)
            {
            // Argument errors get a modal message box, while other errors go to the main form's
            // error display. Both then reload the meter's own list, which drops the rejected edit.
            MessageBox.Show(e.Message, "Log Parameters", MessageBoxButtons.OK, MessageBoxIcon.Error);
            ReadParameterList();
            }

        catch (Exception e)
            {
            objMainForm.DisplayErrorMsg(e.Message);
            ReadParameterList();
            }


        this.Cursor = Cursors.Default;
        }

    private void btnAdd_Click(object sender, EventArgs e)
        {
        // The origin always comes from the meter's point of origin, whatever is shown in
        // cboOrigin.
        Origin objOrigin = objDevice.PointOfOrigin;
        Measurement objMeasure = Measurement.General;
        PARAMETER objParameter;
        // These defaults stand in when cboMiscellaneous is hidden, or when its selected item
        // belongs to a different type than the chosen measurement uses.
        QUALITY objQuality = QUALITY.Frequency;
        RANGE objRange = 0;
        Demand objDemand = Demand.Present; 
        EnergyFlow objFlow = EnergyFlow.LossExport;
        EnergyType objType = 0;

        PHASE objPhase = PHASE.None;

        int iValue = 0 ;

        // These casts need a selection in both boxes. InitializeControls sets one at start-up, and
        // the drop-down-list style gives no way to clear it.
        objMeasure = (Measurement)cboMeasurement.SelectedItem;
        objParameter = (PARAMETER)cboParameter.SelectedItem;  

        // PHASE values are taken to run in the same order as the phase list entries after the
        // first one.
        if (cboPhase.Visible) objPhase = (cboPhase.SelectedIndex < 1) ? PHASE.All : (PHASE)cboPhase.SelectedIndex - 1;

        if (cboMiscellaneous.Visible) 
            {
            // SelectedItem is assumed to be non-null whenever the box is visible. UpdateLogChoices
            // selects an entry whenever the list has items.
            if (cboMiscellaneous.SelectedItem.GetType() == typeof(Instrument.QUALITY))
                objQuality = (Instrument.QUALITY)cboMiscellaneous.SelectedItem;

            else if (cboMiscellaneous.SelectedItem.GetType() == typeof(Instrument.EnergyFlow))
                objFlow = (Instrument.EnergyFlow)cboMiscellaneous.SelectedItem;

            else if (cboMiscellaneous.SelectedItem.GetType() == typeof(Instrument.Demand))
                objDemand = (Instrument.Demand)cboMiscellaneous.SelectedItem;

            else if (cboMiscellaneous.SelectedItem.GetType() == typeof(int))
                iValue = (int)cboMiscellaneous.SelectedItem;
            }




        clsReadingKey objKey = null;
        switch (objMeasure)
            {
            case Measurement.PowerQuality:
                // Each measurement uses its own constructor. Only the fields that matter for that
                // measurement come from the controls.
                objKey = new clsReadingKey(objOrigin, objParameter, objQuality, objRange);
                break;
            case Measurement.Demand:
                objKey = new clsReadingKey(objOrigin, objParameter, objDemand);
                break;
            case Measurement.EnergyFlow:
                if (objParameter == PARAMETER.Register)
                    {
                    // With the Register parameter, iValue is the register number 1 to 8 picked in
                    // cboMiscellaneous.
                    objKey = new clsReadingKey(objOrigin, objParameter, iValue);
                    }
                else
                    {
                    objKey = new clsReadingKey(objOrigin, objParameter, objFlow, objType);
                    }
                break;
            case Measurement.General:
                // With General, only the register number from updRegister is used. Any phase set
                // on the key afterwards stays PHASE.None, because the phase box is hidden.
                objKey = new clsReadingKey((int)updRegister.Value);
                break;
            }

        // objKey stays null for a Measurement value not handled above, and this line would then
        // throw.
        objKey.Phase = objPhase;

        // The meter checks the single key before it enters the list. A rejected key is reported
        // and the list is left untouched.
        if (objDevice.DataLog.ValidateReadingKey(objKey))
            {
            // A new key is put in front of the selected entry, or added to the end when nothing is
            // selected.
            if (lstSelections.SelectedIndex < 0)
                lstSelections.Items.Add(objKey);
            else
                lstSelections.Items.Insert(lstSelections.SelectedIndex, objKey);

            // Validation moves the list to the unsaved or invalid state, which disables retrieval
            // until the edit is accepted or cancelled.
            ValidateLogParameters();
            return;
            }

        objMainForm.DisplayErrorMsg("Invalid Log Parameter: " + objKey.ToString());
        }


    private void btnListUp_Click(object sender, EventArgs e)
        {
        // Example: with entry 3 selected, entries 2 and 3 swap and the selection follows the moved
        // key to index 2. At index 0, or with nothing selected, the selection is cleared instead.
        if (lstSelections.SelectedIndex > 0)
            {
            // Keys with a Position are fixed in place. They cannot be moved, moved past, deleted
            // or selected.
            if (((clsReadingKey)lstSelections.SelectedItem).Position != null) return;
            if (((clsReadingKey)lstSelections.Items[lstSelections.SelectedIndex - 1]).Position != null) return;

            object objItem = lstSelections.Items[lstSelections.SelectedIndex];
            lstSelections.Items[lstSelections.SelectedIndex] = lstSelections.Items[lstSelections.SelectedIndex - 1];
            lstSelections.Items[lstSelections.SelectedIndex - 1] = objItem;

            // Setting the index raises lstSelections_SelectedIndexChanged. The moved key has no
            // Position, since that was checked above, so it stays selected.
            lstSelections.SelectedIndex -= 1;

            ValidateLogParameters();
            }
        else
            {
            lstSelections.ClearSelected();
            }
        }

    private void btnListDown_Click(object sender, EventArgs e)
        {
        // The last entry cannot move down. Pressing Down there, or with nothing selected, clears
        // the selection.
        if ((lstSelections.SelectedIndex >= 0)
            && (lstSelections.SelectedIndex < (lstSelections.Items.Count - 1)))
            {

            if (((clsReadingKey)lstSelections.SelectedItem).Position != null) return;
            if (((clsReadingKey)lstSelections.Items[lstSelections.SelectedIndex + 1]).Position != null) return;

            object objItem = lstSelections.Items[lstSelections.SelectedIndex];
            lstSelections.Items[lstSelections.SelectedIndex] = lstSelections.Items[lstSelections.SelectedIndex + 1];
            lstSelections.Items[lstSelections.SelectedIndex + 1] = objItem;
            
            lstSelections.SelectedIndex += 1;

            ValidateLogParameters();
            }
        else
            {
            lstSelections.ClearSelected();
            }
        }

    private void btnListDelete_Click(object sender, EventArgs e)
        {
        int iIndex = lstSelections.SelectedIndex;
        if (iIndex >= 0)
            {
            // A fixed key cannot be deleted. In practice it is never selected, because selecting
            // it clears the selection.
            if (((clsReadingKey)lstSelections.SelectedItem).Position != null) return;

            lstSelections.Items.RemoveAt(lstSelections.SelectedIndex);
            // After a delete, the selection stays on the same index, which is now the next entry.
            // Nothing is selected when the last entry is removed.
            if (iIndex < lstSelections.Items.Count) lstSelections.SelectedIndex = iIndex;
            ValidateLogParameters();

            }
        }

    private void lstSelections_SelectedIndexChanged(object sender, EventArgs e)
        {
        // -1 means nothing is selected, which also happens after ClearSelected.
        if (lstSelections.SelectedIndex >= 0)
            {
            // Selecting a fixed key clears the selection, so the list buttons never act on it.
            if (((clsReadingKey)lstSelections.SelectedItem).Position != null) lstSelections.ClearSelected();
            }
        }




    private void ValidateLogParameters()
        {
        // The same list object is also held in objSettings.LogParameters, so refilling it here
        // changes the stored settings too.
        lstParameters.Clear();
        foreach (clsReadingKey objKey in lstSelections.Items) lstParameters.Add(objKey);

        try
            {
            // Any validation error marks the list pink, keeps the edit key engaged with Accept
            // disabled, and clears the table columns.
            objDevice.DataLog.ValidateParameterList(lstParameters);
            // A list that passes validation goes to the yellow unsaved state, even when it matches
            // the meter again.
            UpdateLogSelectionControls(1);
            }
        catch (Exception e)
            {
            objMainForm.DisplayErrorMsg(e.Message);
            UpdateLogSelectionControls(-1);
            }
        }

    /// <summary>
    /// iStatus -1 means invalid, 0 means in sync with the meter, and +1 means a valid but unsaved
    /// edit. Only 0 builds the log table columns; the other states disable the retrieval panel.
    /// </summary>
    private void UpdateLogSelectionControls(int iStatus)
            {
            // Any iStatus value other than -1, 0 and +1 matches no case and leaves the controls as
            // they are.
            switch (iStatus)
                {
                case -1:
                    lstSelections.BackColor = Color.Pink;
                    modEditKey.Engaged = true;
                    modEditKey.DisableAccept = true;
                    ClearLogTable();
                    break;
                case 0:
                    lstSelections.BackColor = System.Drawing.SystemColors.Window;
                    modEditKey.Engaged = false;
                    modEditKey.DisableAccept = false;
                    InitLogTable();
                    break;
                case +1:
                    lstSelections.BackColor = Color.LightYellow;
                    modEditKey.Engaged = true;
                    modEditKey.DisableAccept = false;
                    ClearLogTable();
                    break;
                }
            }



    // Edit Key Control 

    private void modEditKey_Accept(object sender, EventArgs e)
        {
        // The enabled state is read again after the write, because a new parameter list may change
        // it on the meter.
        WriteParameterList();
        ReadLogEnabled();
        }


    private void modEditKey_Cancel(object sender, EventArgs e)
        {
        // Rereading drops all local list edits. On success, the list returns to state 0 and the
        // grid columns are rebuilt.
        ReadParameterList();
        }


    public void LogDownloadComplete()
        {
        // Clearing the reference after Close lets btnRetrieve_Click see that the dialog is gone,
        // and makes a second completion call harmless.
        if (objWaitDialog != null) { objWaitDialog.Close(); objWaitDialog = null ; }
        // The grid is filled even when no wait dialog was open.
        PopulateLogTable();
        }

    /// <summary>
    /// Not null only while a download's wait dialog is open. LogDownloadComplete closes it and sets
    /// it back to null.
    /// </summary>
    private Form objWaitDialog;

    private void btnRetrieve_Click(object sender, EventArgs e)
        {

    // cancel communications polling

        objMainForm.CancelPoll(true);

        // The designer sets the minimum of updRecordCount to 1, so the zero branch only runs if
        // that minimum is lowered. The option buttons below then override iCount in every case
        // where one of them is checked.
        int iCount =  (int)updRecordCount.Value;
        if (iCount == 0) iCount = objDevice.DataLog.RecordCount;


        if (this.optRecordsSince.Checked)
            {
            // InitDownload takes -1 for records since the last retrieval, 0 for all records, and a
            // positive number for that many latest records.
            iCount = -1;
            }
        else if (this.optRecordsAll.Checked)
            {
            iCount = 0;
            }
        else if (this.optRecordsLatest.Checked)
            {
            // Example: with Latest checked and the spin box at 25, InitDownload(25) is asked for
            // the 25 newest records.
            iCount = (int)this.updRecordCount.Value;
            }



        // Old rows are cleared before the download starts, so a failed download leaves the grid
        // empty with its columns kept.
        gridLogTable.Rows.Clear();

        objMainForm.InitialzeProgressBar(0, 100);

        int iRemaining = 0;
        try
            {
            // If InitDownload throws, iRemaining stays 0 and the progress bar is terminated below
            // instead of opening the wait dialog.
            iRemaining = objDevice.DataLog.InitDownload(iCount) ;
            }

        catch (Exception ex)
            {
            objMainForm.DisplayErrorMsg(ex.Message);
            }

        // Zero means nothing to download or a failed InitDownload. The progress bar is ended
        // without opening the dialog.
        if (iRemaining > 0)
            {
            objWaitDialog = new frmWait(objMainForm, "Downloading " + iRemaining.ToString("0") + " Records from Meter...");
            // ShowDialog blocks until LogDownloadComplete closes the dialog, or until the user
            // closes it. CancelDownload then runs either way, after a finished download as well as
            // an abandoned one.
            objWaitDialog.ShowDialog();
            objDevice.DataLog.CancelDownload();
            }
        else
            {
            objMainForm.TerminateProgressBar();
            }
        }


    private void PopulateLogTable()
        {
        // Returns with the grid unchanged when the meter holds no downloaded records.
        if (objDevice.DataLog.Records == null) return;

        Object[,] objRecords = objDevice.DataLog.Records ;
        gridLogTable.Rows.Clear();
        System.Windows.Forms.Application.DoEvents();

        // Dimension 0 runs over records and dimension 1 over the values in each record, which
        // follow the parameter list order.
        for(int r = 0; r < objRecords.GetLength(0); r++)
            {
            int iRow = gridLogTable.Rows.Add();
            // The index column is 1-based, so record 0 shows as 1.
            gridLogTable[0, iRow].Value = iRow + 1;

            for(int c = 0; c < objRecords.GetLength(1); c++)
                {

            // avoid inserting more columns than are provided for by the UI

                if (c + 1 >= gridLogTable.Columns.Count) break;

                // A row cell that is neither null, decimal nor DateTime shows as "NaN"; null and
                // the two accepted types go into the grid unchanged. The row index iRow equals r
                // here because the grid is cleared first and rows are added one per record.
                if (objRecords[iRow,c] != null && !(objRecords[iRow,c] is decimal) && !(objRecords[iRow,c] is DateTime))
                    {
                    gridLogTable[c+1, iRow].Value = "NaN" ;
                    }
                else
                    {
                    gridLogTable[c+1, iRow].Value = objRecords[iRow,c];
                    }
                }
            }

        // Scrolls to the newest row when there is one.
        if (gridLogTable.Rows.Count > 0)
            gridLogTable.FirstDisplayedScrollingRowIndex = gridLogTable.Rows.Count-1;
        }



    private void btnSave_Click(object sender, EventArgs e)
        {
        // Holds the header line to write. A null value later means the header is skipped when
        // appending.
        string strBuffer = "";
        System.IO.StreamWriter objFile;
        
        // The overwrite prompt is only shown in overwrite mode. In append mode an existing file is
        // checked by its header instead.
        saveLogFile.OverwritePrompt = optFileOverwrite.Checked;

        // The last file chosen is remembered in the application settings. It is saved before any
        // write, so it is kept even if the write fails.
        if (NetConfig.Properties.Config.Default.LogFile != null)
            saveLogFile.FileName = NetConfig.Properties.Config.Default.LogFile;

        if (saveLogFile.ShowDialog() != DialogResult.OK) return;

        NetConfig.Properties.Config.Default.LogFile = saveLogFile.FileName;
        NetConfig.Properties.Config.Default.Save();

        // Example: the columns Index and Voltage give the header "Index", tab, "Voltage", tab.
        foreach (DataGridViewColumn objCol in gridLogTable.Columns)
            {
            // The header line ends with a trailing tab. It must match the first line of an
            // existing file exactly before appending is allowed.
            strBuffer += objCol.HeaderText + "\t";
            }

        // In overwrite mode, or when the file is new, the header is always written.
        if (optFileAppend.Checked && File.Exists(saveLogFile.FileName))
            {
            StreamReader objReader;
            try
                {
                objReader = new StreamReader(saveLogFile.FileName);
                }
            catch (Exception ex)
                {
                objMainForm.DisplayErrorMsg("Log File Access Error: " + ex.Message);
                return;
                }

            try
                {
                // For an empty existing file, ReadLine returns null. Null never equals the header
                // string, so appending to that file is refused.
                String strTest = objReader.ReadLine();
                // A header that matches means the file already has these columns, so strBuffer is
                // set to null and the header is not written again.
                if (strTest == strBuffer)
                    strBuffer = null;
                else
                    {
                    objMainForm.DisplayErrorMsg("Unable to append; existing Log File is incompatible.");
                    objReader.Close();
                    return;
                    }
                }
            catch
                {
                objMainForm.DisplayErrorMsg("Unable to append; existing Log File is invalid.");
                objReader.Close();
                return;
                }
            objReader.Close();
            }
        

        try
            {
            // The second argument chooses between appending to the file and replacing it.
            objFile = new System.IO.StreamWriter(saveLogFile.FileName, optFileAppend.Checked);
            }
        catch (Exception err)
            {
            objMainForm.DisplayErrorMsg("Log File Access Error: " + err.Message);
            return;
            }


        try
            {
            if (strBuffer != null) objFile.WriteLine(strBuffer);
            foreach(DataGridViewRow objRow in gridLogTable.Rows)
                {
                foreach (DataGridViewCell objCell in objRow.Cells)
                    objFile.Write((objCell.Value == null ? "" : objCell.Value.ToString()) + '\t');
                objFile.WriteLine();
                }
            objMainForm.DisplayMessage("Log File saved.");
            }

        catch (Exception err)
            {
            objMainForm.DisplayErrorMsg("Log File Write Error: " + err.Message);
            }

        // If Close throws, the exception is not caught here.
        objFile.Close();
        }

    private void updRecordCount_ValueChanged(object sender, EventArgs e)
        {
        // Changing the count selects Latest, so the number typed is the one used. This is skipped
        // while events are suppressed.
        if (bSuppressEvent == false) this.optRecordsLatest.Checked = true;
        }

    private void btnLogReset_Click(object sender, EventArgs e)
        {
        this.Cursor = Cursors.WaitCursor;
        System.Windows.Forms.Application.DoEvents();

        // The grid rows are cleared before the reset is attempted, so they are gone even if the
        // meter refuses the reset.
        this.gridLogTable.Rows.Clear();
        
        try 
            {
            objDevice.DataLog.Reset();
            }

        catch (Exception ex)
            {
            this.objMainForm.DisplayErrorMsg(ex.Message);
            // The finally block still restores the cursor on this early return. No reread is asked
            // for after a failed reset.
            return;
            }

        finally
            {
            this.Cursor = Cursors.Default;
            }
        // Runs only after a successful reset. It asks for a reread, after which UpdateSettings
        // reloads the log settings.
        OnReadAfterChange(2f);
        }

    private void ctlMeterLogging_Resize(object sender, EventArgs e)
        {
        // Keeps a 3-pixel gap between the tab control and the status group, which is anchored to
        // the bottom.
        this.tabDataLog.Height = this.grpStatus.Top - this.tabDataLog.Top - 3;
        }

    #endregion

        
    }
}
