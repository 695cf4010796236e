namespace NetConfig
{
  partial class frmMain
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose( );
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
      this.mnuMain = new System.Windows.Forms.MenuStrip();
      this.mnuDevices = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuDeviceReadVisible = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuDeviceReadAll = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuInterfaceReset = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuNodeDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuCleanSettings = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuTreeClear = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuDeviceExit = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuClipboard = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSettingsCopyAll = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSettingsPasteAll = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuSettingsImport = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSettingsExport = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
      this.mnuSettingsShow = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuCommunications = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSetupComm = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSetupMsgLog = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSetupDivider = new System.Windows.Forms.ToolStripSeparator();
      this.mnuSetupOptions = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
      this.stsMessage = new System.Windows.Forms.StatusStrip();
      this.lblMessage = new System.Windows.Forms.ToolStripStatusLabel();
      this.barScanProgress = new System.Windows.Forms.ToolStripProgressBar();
      this.splitMainView = new System.Windows.Forms.SplitContainer();
      this.pnlScanAll = new System.Windows.Forms.Panel();
      this.label4 = new System.Windows.Forms.Label();
      this.btnScanAll = new System.Windows.Forms.Button();
      this.treeDevices = new System.Windows.Forms.TreeView();
      this.grpAddresses = new System.Windows.Forms.GroupBox();
      this.pnlSyncAttempts = new System.Windows.Forms.Panel();
      this.label3 = new System.Windows.Forms.Label();
      this.updSyncAttempts = new System.Windows.Forms.NumericUpDown();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.btnScan = new System.Windows.Forms.Button();
      this.updAddrEnd = new System.Windows.Forms.NumericUpDown();
      this.updAddrBegin = new System.Windows.Forms.NumericUpDown();
      this.pnlBottomRight = new System.Windows.Forms.Panel();
      this.modDataPoll = new NetConfig.ctlDataPoll();
      this.modMeter = new NetConfig.ctlDeviceIO();
      this.modDeviceList = new NetConfig.ctlDeviceList();
      this.tmrDataPoll = new System.Windows.Forms.Timer(this.components);
      this.tmrDelay = new System.Windows.Forms.Timer(this.components);
      this.bgPolling = new System.ComponentModel.BackgroundWorker();
      this.openSettings = new System.Windows.Forms.OpenFileDialog();
      this.saveSettings = new System.Windows.Forms.SaveFileDialog();
      this.tmrStatusDelay = new System.Windows.Forms.Timer(this.components);
      this.mnuMain.SuspendLayout();
      this.stsMessage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitMainView)).BeginInit();
      this.splitMainView.Panel1.SuspendLayout();
      this.splitMainView.Panel2.SuspendLayout();
      this.splitMainView.SuspendLayout();
      this.pnlScanAll.SuspendLayout();
      this.grpAddresses.SuspendLayout();
      this.pnlSyncAttempts.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.updSyncAttempts)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.updAddrEnd)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.updAddrBegin)).BeginInit();
      this.pnlBottomRight.SuspendLayout();
      this.SuspendLayout();
      // 
      // mnuMain
      // 
      this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDevices,
            this.mnuClipboard,
            this.mnuCommunications,
            this.mnuHelp});
      this.mnuMain.Location = new System.Drawing.Point(0, 0);
      this.mnuMain.Name = "mnuMain";
      this.mnuMain.Size = new System.Drawing.Size(663, 24);
      this.mnuMain.TabIndex = 0;
      this.mnuMain.Text = "menuStrip1";
      // 
      // mnuDevices
      // 
      this.mnuDevices.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDeviceReadVisible,
            this.mnuDeviceReadAll,
            this.toolStripMenuItem2,
            this.mnuInterfaceReset,
            this.mnuNodeDelete,
            this.toolStripMenuItem4,
            this.mnuCleanSettings,
            this.mnuTreeClear,
            this.toolStripMenuItem1,
            this.mnuDeviceExit});
      this.mnuDevices.Name = "mnuDevices";
      this.mnuDevices.Size = new System.Drawing.Size(54, 20);
      this.mnuDevices.Text = "Device";
      // 
      // mnuDeviceReadVisible
      // 
      this.mnuDeviceReadVisible.Name = "mnuDeviceReadVisible";
      this.mnuDeviceReadVisible.Size = new System.Drawing.Size(177, 22);
      this.mnuDeviceReadVisible.Text = "Re-read Settings";
      this.mnuDeviceReadVisible.Click += new System.EventHandler(this.mnuSettingsUpdate_Click);
      // 
      // mnuDeviceReadAll
      // 
      this.mnuDeviceReadAll.Name = "mnuDeviceReadAll";
      this.mnuDeviceReadAll.Size = new System.Drawing.Size(177, 22);
      this.mnuDeviceReadAll.Text = "Re-read All Settings";
      this.mnuDeviceReadAll.Click += new System.EventHandler(this.mnuSettingsUpdateAll_Click);
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      this.toolStripMenuItem2.Size = new System.Drawing.Size(174, 6);
      // 
      // mnuInterfaceReset
      // 
      this.mnuInterfaceReset.Name = "mnuInterfaceReset";
      this.mnuInterfaceReset.Size = new System.Drawing.Size(177, 22);
      this.mnuInterfaceReset.Text = "Reset Interface";
      this.mnuInterfaceReset.Click += new System.EventHandler(this.mnuInterfaceReset_Click);
      // 
      // mnuNodeDelete
      // 
      this.mnuNodeDelete.Name = "mnuNodeDelete";
      this.mnuNodeDelete.Size = new System.Drawing.Size(177, 22);
      this.mnuNodeDelete.Text = "Remove from List";
      this.mnuNodeDelete.Click += new System.EventHandler(this.mnuNodeDelete_Click);
      // 
      // toolStripMenuItem4
      // 
      this.toolStripMenuItem4.Name = "toolStripMenuItem4";
      this.toolStripMenuItem4.Size = new System.Drawing.Size(174, 6);
      // 
      // mnuCleanSettings
      // 
      this.mnuCleanSettings.CheckOnClick = true;
      this.mnuCleanSettings.Name = "mnuCleanSettings";
      this.mnuCleanSettings.Size = new System.Drawing.Size(177, 22);
      this.mnuCleanSettings.Text = "Clean Settings";
      this.mnuCleanSettings.CheckedChanged += new System.EventHandler(this.mnuCleanSettings_CheckedChanged);
      // 
      // mnuTreeClear
      // 
      this.mnuTreeClear.Name = "mnuTreeClear";
      this.mnuTreeClear.Size = new System.Drawing.Size(177, 22);
      this.mnuTreeClear.Text = "Clear List";
      this.mnuTreeClear.Click += new System.EventHandler(this.mnuTreeClear_Click);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(174, 6);
      // 
      // mnuDeviceExit
      // 
      this.mnuDeviceExit.Name = "mnuDeviceExit";
      this.mnuDeviceExit.Size = new System.Drawing.Size(177, 22);
      this.mnuDeviceExit.Text = "Exit";
      this.mnuDeviceExit.Click += new System.EventHandler(this.mnuDeviceExit_Click);
      // 
      // mnuClipboard
      // 
      this.mnuClipboard.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSettingsCopyAll,
            this.mnuSettingsPasteAll,
            this.toolStripMenuItem6,
            this.mnuSettingsImport,
            this.mnuSettingsExport,
            this.toolStripMenuItem7,
            this.mnuSettingsShow});
      this.mnuClipboard.Name = "mnuClipboard";
      this.mnuClipboard.Size = new System.Drawing.Size(71, 20);
      this.mnuClipboard.Text = "Clipboard";
      // 
      // mnuSettingsCopyAll
      // 
      this.mnuSettingsCopyAll.Name = "mnuSettingsCopyAll";
      this.mnuSettingsCopyAll.Size = new System.Drawing.Size(231, 22);
      this.mnuSettingsCopyAll.Text = "Copy Settings to Clipboard";
      this.mnuSettingsCopyAll.Click += new System.EventHandler(this.mnuSettingsCopyAll_Click);
      // 
      // mnuSettingsPasteAll
      // 
      this.mnuSettingsPasteAll.Name = "mnuSettingsPasteAll";
      this.mnuSettingsPasteAll.Size = new System.Drawing.Size(231, 22);
      this.mnuSettingsPasteAll.Text = "Paste Settings from Clipboard";
      this.mnuSettingsPasteAll.Click += new System.EventHandler(this.mnuSettingsPasteAll_Click);
      // 
      // toolStripMenuItem6
      // 
      this.toolStripMenuItem6.Name = "toolStripMenuItem6";
      this.toolStripMenuItem6.Size = new System.Drawing.Size(228, 6);
      // 
      // mnuSettingsImport
      // 
      this.mnuSettingsImport.Name = "mnuSettingsImport";
      this.mnuSettingsImport.Size = new System.Drawing.Size(231, 22);
      this.mnuSettingsImport.Text = "Load Clipboard from File...";
      this.mnuSettingsImport.Click += new System.EventHandler(this.mnuSettingsImport_Click);
      // 
      // mnuSettingsExport
      // 
      this.mnuSettingsExport.Name = "mnuSettingsExport";
      this.mnuSettingsExport.Size = new System.Drawing.Size(231, 22);
      this.mnuSettingsExport.Text = "Save Clipboard to File...";
      this.mnuSettingsExport.Click += new System.EventHandler(this.mnuSettingsExport_Click);
      // 
      // toolStripMenuItem7
      // 
      this.toolStripMenuItem7.Name = "toolStripMenuItem7";
      this.toolStripMenuItem7.Size = new System.Drawing.Size(228, 6);
      // 
      // mnuSettingsShow
      // 
      this.mnuSettingsShow.Name = "mnuSettingsShow";
      this.mnuSettingsShow.Size = new System.Drawing.Size(231, 22);
      this.mnuSettingsShow.Text = "Show Clipboard";
      this.mnuSettingsShow.Click += new System.EventHandler(this.mnuShowClipboard_Click);
      // 
      // mnuCommunications
      // 
      this.mnuCommunications.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSetupComm,
            this.mnuSetupMsgLog,
            this.mnuSetupDivider,
            this.mnuSetupOptions});
      this.mnuCommunications.Name = "mnuCommunications";
      this.mnuCommunications.Size = new System.Drawing.Size(49, 20);
      this.mnuCommunications.Text = "Setup";
      // 
      // mnuSetupComm
      // 
      this.mnuSetupComm.Name = "mnuSetupComm";
      this.mnuSetupComm.Size = new System.Drawing.Size(175, 22);
      this.mnuSetupComm.Text = "Communications...";
      this.mnuSetupComm.Click += new System.EventHandler(this.mnuSetupComm_Click);
      // 
      // mnuSetupMsgLog
      // 
      this.mnuSetupMsgLog.Name = "mnuSetupMsgLog";
      this.mnuSetupMsgLog.Size = new System.Drawing.Size(175, 22);
      this.mnuSetupMsgLog.Text = "Show Message Log";
      this.mnuSetupMsgLog.Click += new System.EventHandler(this.mnuSetupMsgLog_Click);
      // 
      // mnuSetupDivider
      // 
      this.mnuSetupDivider.Name = "mnuSetupDivider";
      this.mnuSetupDivider.Size = new System.Drawing.Size(172, 6);
      // 
      // mnuSetupOptions
      // 
      this.mnuSetupOptions.Name = "mnuSetupOptions";
      this.mnuSetupOptions.Size = new System.Drawing.Size(175, 22);
      this.mnuSetupOptions.Text = "Options...";
      this.mnuSetupOptions.Click += new System.EventHandler(this.mnuSetupOptions_Click);
      // 
      // mnuHelp
      // 
      this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAbout});
      this.mnuHelp.Name = "mnuHelp";
      this.mnuHelp.Size = new System.Drawing.Size(44, 20);
      this.mnuHelp.Text = "Help";
      // 
      // mnuAbout
      // 
      this.mnuAbout.Name = "mnuAbout";
      this.mnuAbout.Size = new System.Drawing.Size(116, 22);
      this.mnuAbout.Text = "About...";
      this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
      // 
      // stsMessage
      // 
      this.stsMessage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblMessage,
            this.barScanProgress});
      this.stsMessage.Location = new System.Drawing.Point(0, 404);
      this.stsMessage.Name = "stsMessage";
      this.stsMessage.Size = new System.Drawing.Size(663, 22);
      this.stsMessage.TabIndex = 1;
      this.stsMessage.Text = "statusStrip1";
      // 
      // lblMessage
      // 
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.Size = new System.Drawing.Size(648, 17);
      this.lblMessage.Spring = true;
      this.lblMessage.Text = "Ready.";
      this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // barScanProgress
      // 
      this.barScanProgress.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.barScanProgress.Name = "barScanProgress";
      this.barScanProgress.Size = new System.Drawing.Size(200, 16);
      this.barScanProgress.Visible = false;
      // 
      // splitMainView
      // 
      this.splitMainView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitMainView.Location = new System.Drawing.Point(0, 24);
      this.splitMainView.Name = "splitMainView";
      // 
      // splitMainView.Panel1
      // 
      this.splitMainView.Panel1.Controls.Add(this.pnlScanAll);
      this.splitMainView.Panel1.Controls.Add(this.treeDevices);
      this.splitMainView.Panel1.Controls.Add(this.grpAddresses);
      this.splitMainView.Panel1MinSize = 175;
      // 
      // splitMainView.Panel2
      // 
      this.splitMainView.Panel2.Controls.Add(this.pnlBottomRight);
      this.splitMainView.Panel2.Controls.Add(this.modMeter);
      this.splitMainView.Panel2.Controls.Add(this.modDeviceList);
      this.splitMainView.Panel2MinSize = 0;
      this.splitMainView.Size = new System.Drawing.Size(663, 380);
      this.splitMainView.SplitterDistance = 175;
      this.splitMainView.SplitterWidth = 6;
      this.splitMainView.TabIndex = 5;
      // 
      // pnlScanAll
      // 
      this.pnlScanAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.pnlScanAll.Controls.Add(this.label4);
      this.pnlScanAll.Controls.Add(this.btnScanAll);
      this.pnlScanAll.Location = new System.Drawing.Point(3, 304);
      this.pnlScanAll.Name = "pnlScanAll";
      this.pnlScanAll.Size = new System.Drawing.Size(169, 73);
      this.pnlScanAll.TabIndex = 6;
      // 
      // label4
      // 
      this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.label4.Location = new System.Drawing.Point(3, 44);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(163, 23);
      this.label4.TabIndex = 2;
      this.label4.Text = "Or select a single network.";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // btnScanAll
      // 
      this.btnScanAll.Location = new System.Drawing.Point(3, 3);
      this.btnScanAll.Name = "btnScanAll";
      this.btnScanAll.Size = new System.Drawing.Size(83, 40);
      this.btnScanAll.TabIndex = 1;
      this.btnScanAll.Text = "Scan All Networks";
      this.btnScanAll.UseVisualStyleBackColor = true;
      this.btnScanAll.Click += new System.EventHandler(this.btnScan_Click);
      // 
      // treeDevices
      // 
      this.treeDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.treeDevices.HideSelection = false;
      this.treeDevices.Location = new System.Drawing.Point(3, 3);
      this.treeDevices.Name = "treeDevices";
      this.treeDevices.Size = new System.Drawing.Size(169, 295);
      this.treeDevices.TabIndex = 0;
      this.treeDevices.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeDevices_AfterSelect);
      // 
      // grpAddresses
      // 
      this.grpAddresses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.grpAddresses.Controls.Add(this.pnlSyncAttempts);
      this.grpAddresses.Controls.Add(this.label2);
      this.grpAddresses.Controls.Add(this.label1);
      this.grpAddresses.Controls.Add(this.btnScan);
      this.grpAddresses.Controls.Add(this.updAddrEnd);
      this.grpAddresses.Controls.Add(this.updAddrBegin);
      this.grpAddresses.Location = new System.Drawing.Point(3, 304);
      this.grpAddresses.Name = "grpAddresses";
      this.grpAddresses.Size = new System.Drawing.Size(169, 73);
      this.grpAddresses.TabIndex = 1;
      this.grpAddresses.TabStop = false;
      this.grpAddresses.Text = "Address Range";
      this.grpAddresses.Visible = false;
      // 
      // pnlSyncAttempts
      // 
      this.pnlSyncAttempts.Controls.Add(this.label3);
      this.pnlSyncAttempts.Controls.Add(this.updSyncAttempts);
      this.pnlSyncAttempts.Location = new System.Drawing.Point(82, 15);
      this.pnlSyncAttempts.Name = "pnlSyncAttempts";
      this.pnlSyncAttempts.Size = new System.Drawing.Size(85, 28);
      this.pnlSyncAttempts.TabIndex = 2;
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(10, 0);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(34, 30);
      this.label3.TabIndex = 6;
      this.label3.Text = "Sync Tries";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // updSyncAttempts
      // 
      this.updSyncAttempts.Location = new System.Drawing.Point(47, 4);
      this.updSyncAttempts.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
      this.updSyncAttempts.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.updSyncAttempts.Name = "updSyncAttempts";
      this.updSyncAttempts.Size = new System.Drawing.Size(35, 23);
      this.updSyncAttempts.TabIndex = 2;
      this.updSyncAttempts.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.updSyncAttempts.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(0, 48);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(27, 15);
      this.label2.TabIndex = 4;
      this.label2.Text = "End";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(0, 21);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(37, 15);
      this.label1.TabIndex = 3;
      this.label1.Text = "Begin";
      // 
      // btnScan
      // 
      this.btnScan.Location = new System.Drawing.Point(110, 47);
      this.btnScan.Name = "btnScan";
      this.btnScan.Size = new System.Drawing.Size(53, 23);
      this.btnScan.TabIndex = 3;
      this.btnScan.Text = "Scan";
      this.btnScan.UseVisualStyleBackColor = true;
      this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
      // 
      // updAddrEnd
      // 
      this.updAddrEnd.Location = new System.Drawing.Point(37, 46);
      this.updAddrEnd.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.updAddrEnd.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.updAddrEnd.Name = "updAddrEnd";
      this.updAddrEnd.Size = new System.Drawing.Size(41, 23);
      this.updAddrEnd.TabIndex = 1;
      this.updAddrEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.updAddrEnd.Value = new decimal(new int[] {
            247,
            0,
            0,
            0});
      // 
      // updAddrBegin
      // 
      this.updAddrBegin.Location = new System.Drawing.Point(37, 19);
      this.updAddrBegin.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.updAddrBegin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.updAddrBegin.Name = "updAddrBegin";
      this.updAddrBegin.Size = new System.Drawing.Size(41, 23);
      this.updAddrBegin.TabIndex = 0;
      this.updAddrBegin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.updAddrBegin.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // pnlBottomRight
      // 
      this.pnlBottomRight.Controls.Add(this.modDataPoll);
      this.pnlBottomRight.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBottomRight.Location = new System.Drawing.Point(0, 319);
      this.pnlBottomRight.Name = "pnlBottomRight";
      this.pnlBottomRight.Size = new System.Drawing.Size(482, 61);
      this.pnlBottomRight.TabIndex = 19;
      // 
      // modDataPoll
      // 
      this.modDataPoll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.modDataPoll.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.modDataPoll.Location = new System.Drawing.Point(3, 1);
      this.modDataPoll.Name = "modDataPoll";
      this.modDataPoll.Size = new System.Drawing.Size(232, 57);
      this.modDataPoll.TabIndex = 3;
      this.modDataPoll.Go += new System.EventHandler(this.modDataPoll_Go);
      this.modDataPoll.Canceled += new System.EventHandler(this.modDataPoll_Canceled);
      // 
      // modMeter
      // 
      this.modMeter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.modMeter.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.modMeter.Location = new System.Drawing.Point(4, 3);
      this.modMeter.Name = "modMeter";
      this.modMeter.Size = new System.Drawing.Size(473, 311);
      this.modMeter.TabIndex = 2;
      this.modMeter.CircuitSelected += new NetConfig.ctlDeviceIO.CircuitSelectedHandler(this.modMeter_CircuitSelected);
      this.modMeter.NewCircuitPanel += new System.EventHandler(this.modMeter_NewCircuitPanel);
      this.modMeter.MeterLocationChanged += new System.EventHandler(this.modMeter_MeterLocationChanged);
      // 
      // modDeviceList
      // 
      this.modDeviceList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.modDeviceList.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.modDeviceList.Location = new System.Drawing.Point(3, 3);
      this.modDeviceList.Name = "modDeviceList";
      this.modDeviceList.Size = new System.Drawing.Size(470, 311);
      this.modDeviceList.TabIndex = 18;
      this.modDeviceList.DeviceSelected += new NetConfig.ctlDeviceList.DeviceSelectedHandler(this.modDeviceList_DeviceSelected);
      // 
      // tmrDelay
      // 
      this.tmrDelay.Interval = 2000;
      this.tmrDelay.Tick += new System.EventHandler(this.tmrDelay_Tick);
      // 
      // bgPolling
      // 
      this.bgPolling.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgPolling_DoWork);
      this.bgPolling.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgPolling_RunWorkerCompleted);
      // 
      // openSettings
      // 
      this.openSettings.Filter = "Meter Settings *.bin | *.bin";
      // 
      // saveSettings
      // 
      this.saveSettings.Filter = "Meter Settings *.bin | *.bin";
      // 
      // tmrStatusDelay
      // 
      this.tmrStatusDelay.Interval = 8000;
      this.tmrStatusDelay.Tick += new System.EventHandler(this.tmrStatusDelay_Tick);
      // 
      // frmMain
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(663, 426);
      this.Controls.Add(this.splitMainView);
      this.Controls.Add(this.stsMessage);
      this.Controls.Add(this.mnuMain);
      this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.mnuMain;
      this.MinimumSize = new System.Drawing.Size(400, 300);
      this.Name = "frmMain";
      this.Text = "Net Configuration";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
      this.Load += new System.EventHandler(this.frmMain_Load);
      this.mnuMain.ResumeLayout(false);
      this.mnuMain.PerformLayout();
      this.stsMessage.ResumeLayout(false);
      this.stsMessage.PerformLayout();
      this.splitMainView.Panel1.ResumeLayout(false);
      this.splitMainView.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitMainView)).EndInit();
      this.splitMainView.ResumeLayout(false);
      this.pnlScanAll.ResumeLayout(false);
      this.grpAddresses.ResumeLayout(false);
      this.grpAddresses.PerformLayout();
      this.pnlSyncAttempts.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.updSyncAttempts)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.updAddrEnd)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.updAddrBegin)).EndInit();
      this.pnlBottomRight.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.MenuStrip mnuMain;
    private System.Windows.Forms.ToolStripMenuItem mnuDevices;
    private System.Windows.Forms.ToolStripMenuItem mnuCommunications;
    private System.Windows.Forms.ToolStripMenuItem mnuSetupComm;
    private System.Windows.Forms.ToolStripMenuItem mnuHelp;
    private System.Windows.Forms.ToolStripMenuItem mnuAbout;
    private System.Windows.Forms.StatusStrip stsMessage;
    private System.Windows.Forms.ToolStripStatusLabel lblMessage;
    private System.Windows.Forms.TreeView treeDevices;
    private System.Windows.Forms.GroupBox grpAddresses;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnScan;
    private System.Windows.Forms.NumericUpDown updAddrEnd;
    private System.Windows.Forms.NumericUpDown updAddrBegin;
    private System.Windows.Forms.SplitContainer splitMainView;
    private System.Windows.Forms.ToolStripMenuItem mnuSetupMsgLog;
    private System.Windows.Forms.ToolStripMenuItem mnuTreeClear;
    private System.Windows.Forms.ToolStripMenuItem mnuNodeDelete;
    private System.Windows.Forms.ToolStripProgressBar barScanProgress;

    private System.Windows.Forms.Timer tmrDataPoll;
    private ctlDataPoll modDataPoll;
    private System.Windows.Forms.Timer tmrDelay;

    private System.ComponentModel.BackgroundWorker bgPolling;
    private System.Windows.Forms.OpenFileDialog openSettings;
    private System.Windows.Forms.SaveFileDialog saveSettings;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
    private ctlDeviceList modDeviceList;
    private System.Windows.Forms.ToolStripMenuItem mnuClipboard;
    private System.Windows.Forms.ToolStripMenuItem mnuSettingsCopyAll;
    private System.Windows.Forms.ToolStripMenuItem mnuSettingsPasteAll;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
    private System.Windows.Forms.ToolStripMenuItem mnuSettingsExport;
    private System.Windows.Forms.ToolStripMenuItem mnuSettingsImport;
    private System.Windows.Forms.ToolStripMenuItem mnuSettingsShow;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
    private System.Windows.Forms.ToolStripSeparator mnuSetupDivider;
    private System.Windows.Forms.ToolStripMenuItem mnuSetupOptions;
    private System.Windows.Forms.ToolStripMenuItem mnuDeviceReadAll;
    private System.Windows.Forms.ToolStripMenuItem mnuDeviceExit;
    private System.Windows.Forms.Timer tmrStatusDelay;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem mnuDeviceReadVisible;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem mnuInterfaceReset;
    private System.Windows.Forms.ToolStripMenuItem mnuCleanSettings;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.NumericUpDown updSyncAttempts;
    private System.Windows.Forms.Panel pnlSyncAttempts;
    private ctlDeviceIO modMeter;
    private System.Windows.Forms.Button btnScanAll;
    private System.Windows.Forms.Panel pnlScanAll;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Panel pnlBottomRight;

  }
}
