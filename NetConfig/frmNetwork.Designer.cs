using Interface;

namespace NetConfig
{
    partial class frmNetwork
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNetwork));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnNetworkTest = new System.Windows.Forms.Button();
            this.tabCommType = new System.Windows.Forms.TabControl();
            this.tabModbusSerial = new System.Windows.Forms.TabPage();
            this.cboPortProtocol = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboPortBaud = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.updTimeoutSerial = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.cboPortName = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabModbusTCP = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.updTimeoutTCP = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.optSerialDeviceServer = new System.Windows.Forms.RadioButton();
            this.optModbusGateway = new System.Windows.Forms.RadioButton();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnNetworkDelete = new System.Windows.Forms.Button();
            this.btnNetworkUp = new System.Windows.Forms.Button();
            this.btnNetworkDown = new System.Windows.Forms.Button();
            this.btnNetworkAdd = new System.Windows.Forms.Button();
            this.pnlNetworkActions = new System.Windows.Forms.Panel();
            this.pnlListActions = new System.Windows.Forms.Panel();
            this.gridNetworks = new System.Windows.Forms.DataGridView();
            this.colNetworkLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNetworkRangeFirst = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNetworkRangeLast = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNetworkRangeSyncAttempts = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.btnNetworkReplace = new System.Windows.Forms.Button();
            this.numTCPPort = new NumericBox();
            this.tabCommType.SuspendLayout();
            this.tabModbusSerial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updTimeoutSerial)).BeginInit();
            this.tabModbusTCP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updTimeoutTCP)).BeginInit();
            this.pnlNetworkActions.SuspendLayout();
            this.pnlListActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridNetworks)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(464, 185);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(53, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccept.Location = new System.Drawing.Point(405, 185);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(53, 23);
            this.btnAccept.TabIndex = 7;
            this.btnAccept.Text = "OK";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnNetworkTest
            // 
            this.btnNetworkTest.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnNetworkTest.Location = new System.Drawing.Point(0, 0);
            this.btnNetworkTest.Name = "btnNetworkTest";
            this.btnNetworkTest.Size = new System.Drawing.Size(53, 23);
            this.btnNetworkTest.TabIndex = 0;
            this.btnNetworkTest.Text = "Test";
            this.btnNetworkTest.UseVisualStyleBackColor = true;
            this.btnNetworkTest.Click += new System.EventHandler(this.btnNetworkTest_Click);
            // 
            // tabCommType
            // 
            this.tabCommType.Controls.Add(this.tabModbusSerial);
            this.tabCommType.Controls.Add(this.tabModbusTCP);
            this.tabCommType.Location = new System.Drawing.Point(12, 12);
            this.tabCommType.Name = "tabCommType";
            this.tabCommType.SelectedIndex = 0;
            this.tabCommType.Size = new System.Drawing.Size(207, 169);
            this.tabCommType.TabIndex = 0;
            this.tabCommType.SelectedIndexChanged += new System.EventHandler(this.tabCommType_SelectedIndexChanged);
            // 
            // tabModbusSerial
            // 
            this.tabModbusSerial.Controls.Add(this.cboPortProtocol);
            this.tabModbusSerial.Controls.Add(this.label3);
            this.tabModbusSerial.Controls.Add(this.cboPortBaud);
            this.tabModbusSerial.Controls.Add(this.label8);
            this.tabModbusSerial.Controls.Add(this.label2);
            this.tabModbusSerial.Controls.Add(this.updTimeoutSerial);
            this.tabModbusSerial.Controls.Add(this.label7);
            this.tabModbusSerial.Controls.Add(this.cboPortName);
            this.tabModbusSerial.Controls.Add(this.label1);
            this.tabModbusSerial.Location = new System.Drawing.Point(4, 24);
            this.tabModbusSerial.Name = "tabModbusSerial";
            this.tabModbusSerial.Padding = new System.Windows.Forms.Padding(3);
            this.tabModbusSerial.Size = new System.Drawing.Size(199, 141);
            this.tabModbusSerial.TabIndex = 0;
            this.tabModbusSerial.Text = "Modbus Serial";
            this.tabModbusSerial.UseVisualStyleBackColor = true;
            // 
            // cboPortProtocol
            // 
            this.cboPortProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortProtocol.FormattingEnabled = true;
            this.cboPortProtocol.Location = new System.Drawing.Point(95, 71);
            this.cboPortProtocol.Name = "cboPortProtocol";
            this.cboPortProtocol.Size = new System.Drawing.Size(53, 23);
            this.cboPortProtocol.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(92, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "Protocol";
            // 
            // cboPortBaud
            // 
            this.cboPortBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortBaud.FormattingEnabled = true;
            this.cboPortBaud.Location = new System.Drawing.Point(11, 71);
            this.cboPortBaud.Name = "cboPortBaud";
            this.cboPortBaud.Size = new System.Drawing.Size(78, 23);
            this.cboPortBaud.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(148, 112);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(24, 15);
            this.label8.TabIndex = 3;
            this.label8.Text = "sec";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Baud";
            // 
            // updTimeoutSerial
            // 
            this.updTimeoutSerial.DecimalPlaces = 1;
            this.updTimeoutSerial.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.updTimeoutSerial.Location = new System.Drawing.Point(98, 109);
            this.updTimeoutSerial.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.updTimeoutSerial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.updTimeoutSerial.Name = "updTimeoutSerial";
            this.updTimeoutSerial.Size = new System.Drawing.Size(44, 23);
            this.updTimeoutSerial.TabIndex = 3;
            this.updTimeoutSerial.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.updTimeoutSerial.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 112);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 15);
            this.label7.TabIndex = 1;
            this.label7.Text = "Read Timeout:";
            // 
            // cboPortName
            // 
            this.cboPortName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortName.FormattingEnabled = true;
            this.cboPortName.Location = new System.Drawing.Point(11, 25);
            this.cboPortName.Name = "cboPortName";
            this.cboPortName.Size = new System.Drawing.Size(178, 23);
            this.cboPortName.Sorted = true;
            this.cboPortName.TabIndex = 0;
            this.cboPortName.SelectedIndexChanged += new System.EventHandler(this.cboPortName_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Port";
            // 
            // tabModbusTCP
            // 
            this.tabModbusTCP.Controls.Add(this.label4);
            this.tabModbusTCP.Controls.Add(this.updTimeoutTCP);
            this.tabModbusTCP.Controls.Add(this.label9);
            this.tabModbusTCP.Controls.Add(this.optSerialDeviceServer);
            this.tabModbusTCP.Controls.Add(this.optModbusGateway);
            this.tabModbusTCP.Controls.Add(this.txtIPAddress);
            this.tabModbusTCP.Controls.Add(this.label6);
            this.tabModbusTCP.Controls.Add(this.label5);
            this.tabModbusTCP.Controls.Add(this.numTCPPort);
            this.tabModbusTCP.Location = new System.Drawing.Point(4, 22);
            this.tabModbusTCP.Name = "tabModbusTCP";
            this.tabModbusTCP.Padding = new System.Windows.Forms.Padding(3);
            this.tabModbusTCP.Size = new System.Drawing.Size(199, 143);
            this.tabModbusTCP.TabIndex = 1;
            this.tabModbusTCP.Text = "Modbus TCP";
            this.tabModbusTCP.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(148, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 15);
            this.label4.TabIndex = 11;
            this.label4.Text = "sec";
            // 
            // updTimeoutTCP
            // 
            this.updTimeoutTCP.DecimalPlaces = 1;
            this.updTimeoutTCP.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.updTimeoutTCP.Location = new System.Drawing.Point(98, 109);
            this.updTimeoutTCP.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.updTimeoutTCP.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.updTimeoutTCP.Name = "updTimeoutTCP";
            this.updTimeoutTCP.Size = new System.Drawing.Size(44, 23);
            this.updTimeoutTCP.TabIndex = 4;
            this.updTimeoutTCP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.updTimeoutTCP.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 112);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 15);
            this.label9.TabIndex = 9;
            this.label9.Text = "Read Timeout:";
            // 
            // optSerialDeviceServer
            // 
            this.optSerialDeviceServer.AutoSize = true;
            this.optSerialDeviceServer.Location = new System.Drawing.Point(8, 29);
            this.optSerialDeviceServer.Name = "optSerialDeviceServer";
            this.optSerialDeviceServer.Size = new System.Drawing.Size(126, 19);
            this.optSerialDeviceServer.TabIndex = 1;
            this.optSerialDeviceServer.TabStop = true;
            this.optSerialDeviceServer.Text = "Serial Device Server";
            this.optSerialDeviceServer.UseVisualStyleBackColor = true;
            // 
            // optModbusGateway
            // 
            this.optModbusGateway.AutoSize = true;
            this.optModbusGateway.Location = new System.Drawing.Point(8, 6);
            this.optModbusGateway.Name = "optModbusGateway";
            this.optModbusGateway.Size = new System.Drawing.Size(142, 19);
            this.optModbusGateway.TabIndex = 0;
            this.optModbusGateway.TabStop = true;
            this.optModbusGateway.Text = "Modbus TCP Gateway";
            this.optModbusGateway.UseVisualStyleBackColor = true;
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIPAddress.Location = new System.Drawing.Point(9, 77);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(120, 23);
            this.txtIPAddress.TabIndex = 2;
            this.txtIPAddress.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 15);
            this.label6.TabIndex = 4;
            this.label6.Text = "IP Address:";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(138, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 15);
            this.label5.TabIndex = 2;
            this.label5.Text = "TCP Port:";
            // 
            // btnNetworkDelete
            // 
            this.btnNetworkDelete.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnNetworkDelete.Location = new System.Drawing.Point(118, 0);
            this.btnNetworkDelete.Name = "btnNetworkDelete";
            this.btnNetworkDelete.Size = new System.Drawing.Size(53, 23);
            this.btnNetworkDelete.TabIndex = 2;
            this.btnNetworkDelete.Text = "Del";
            this.btnNetworkDelete.UseVisualStyleBackColor = false;
            this.btnNetworkDelete.Click += new System.EventHandler(this.btnNetworkDelete_Click);
            // 
            // btnNetworkUp
            // 
            this.btnNetworkUp.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnNetworkUp.Location = new System.Drawing.Point(0, 0);
            this.btnNetworkUp.Name = "btnNetworkUp";
            this.btnNetworkUp.Size = new System.Drawing.Size(53, 23);
            this.btnNetworkUp.TabIndex = 0;
            this.btnNetworkUp.Text = "Up";
            this.btnNetworkUp.UseVisualStyleBackColor = false;
            this.btnNetworkUp.Click += new System.EventHandler(this.btnNetworkUp_Click);
            // 
            // btnNetworkDown
            // 
            this.btnNetworkDown.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnNetworkDown.Location = new System.Drawing.Point(59, 0);
            this.btnNetworkDown.Name = "btnNetworkDown";
            this.btnNetworkDown.Size = new System.Drawing.Size(53, 23);
            this.btnNetworkDown.TabIndex = 1;
            this.btnNetworkDown.Text = "Down";
            this.btnNetworkDown.UseVisualStyleBackColor = false;
            this.btnNetworkDown.Click += new System.EventHandler(this.btnNetworkDown_Click);
            // 
            // btnNetworkAdd
            // 
            this.btnNetworkAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNetworkAdd.Location = new System.Drawing.Point(144, 0);
            this.btnNetworkAdd.Name = "btnNetworkAdd";
            this.btnNetworkAdd.Size = new System.Drawing.Size(57, 23);
            this.btnNetworkAdd.TabIndex = 2;
            this.btnNetworkAdd.Text = "Add";
            this.btnNetworkAdd.UseVisualStyleBackColor = true;
            this.btnNetworkAdd.Click += new System.EventHandler(this.btnNetworkAdd_Click);
            // 
            // pnlNetworkActions
            // 
            this.pnlNetworkActions.Controls.Add(this.btnNetworkReplace);
            this.pnlNetworkActions.Controls.Add(this.btnNetworkTest);
            this.pnlNetworkActions.Controls.Add(this.btnNetworkAdd);
            this.pnlNetworkActions.Location = new System.Drawing.Point(15, 185);
            this.pnlNetworkActions.Name = "pnlNetworkActions";
            this.pnlNetworkActions.Size = new System.Drawing.Size(201, 23);
            this.pnlNetworkActions.TabIndex = 1;
            // 
            // pnlListActions
            // 
            this.pnlListActions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlListActions.Controls.Add(this.btnNetworkUp);
            this.pnlListActions.Controls.Add(this.btnNetworkDown);
            this.pnlListActions.Controls.Add(this.btnNetworkDelete);
            this.pnlListActions.Location = new System.Drawing.Point(225, 185);
            this.pnlListActions.Name = "pnlListActions";
            this.pnlListActions.Size = new System.Drawing.Size(171, 23);
            this.pnlListActions.TabIndex = 4;
            // 
            // gridNetworks
            // 
            this.gridNetworks.AllowUserToAddRows = false;
            this.gridNetworks.AllowUserToDeleteRows = false;
            this.gridNetworks.AllowUserToResizeRows = false;
            this.gridNetworks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridNetworks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridNetworks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNetworkLabel,
            this.colNetworkRangeFirst,
            this.colNetworkRangeLast,
            this.colNetworkRangeSyncAttempts});
            this.gridNetworks.Location = new System.Drawing.Point(225, 12);
            this.gridNetworks.MultiSelect = false;
            this.gridNetworks.Name = "gridNetworks";
            this.gridNetworks.RowHeadersVisible = false;
            this.gridNetworks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridNetworks.Size = new System.Drawing.Size(292, 167);
            this.gridNetworks.TabIndex = 3;
            this.gridNetworks.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridNetworks_CellClick);
            this.gridNetworks.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridNetworks_CellDoubleClick);
            this.gridNetworks.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridNetworks_CellEndEdit);
            this.gridNetworks.SelectionChanged += new System.EventHandler(this.gridNetworks_SelectionChanged);
            // 
            // colNetworkLabel
            // 
            this.colNetworkLabel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colNetworkLabel.DefaultCellStyle = dataGridViewCellStyle1;
            this.colNetworkLabel.HeaderText = "Network";
            this.colNetworkLabel.Name = "colNetworkLabel";
            this.colNetworkLabel.ReadOnly = true;
            this.colNetworkLabel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colNetworkRangeFirst
            // 
            this.colNetworkRangeFirst.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colNetworkRangeFirst.DefaultCellStyle = dataGridViewCellStyle2;
            this.colNetworkRangeFirst.HeaderText = "First";
            this.colNetworkRangeFirst.Name = "colNetworkRangeFirst";
            this.colNetworkRangeFirst.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNetworkRangeFirst.Width = 35;
            // 
            // colNetworkRangeLast
            // 
            this.colNetworkRangeLast.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colNetworkRangeLast.DefaultCellStyle = dataGridViewCellStyle3;
            this.colNetworkRangeLast.HeaderText = "Last";
            this.colNetworkRangeLast.Name = "colNetworkRangeLast";
            this.colNetworkRangeLast.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNetworkRangeLast.Width = 35;
            // 
            // colNetworkRangeSyncAttempts
            // 
            this.colNetworkRangeSyncAttempts.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colNetworkRangeSyncAttempts.DefaultCellStyle = dataGridViewCellStyle4;
            this.colNetworkRangeSyncAttempts.HeaderText = "Sync";
            this.colNetworkRangeSyncAttempts.Name = "colNetworkRangeSyncAttempts";
            this.colNetworkRangeSyncAttempts.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNetworkRangeSyncAttempts.Width = 35;
            // 
            // lblInstructions
            // 
            this.lblInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInstructions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblInstructions.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstructions.Location = new System.Drawing.Point(238, 44);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(268, 124);
            this.lblInstructions.TabIndex = 9;
            this.lblInstructions.Text = resources.GetString("lblInstructions.Text");
            this.lblInstructions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnNetworkReplace
            // 
            this.btnNetworkReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNetworkReplace.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNetworkReplace.Location = new System.Drawing.Point(81, 0);
            this.btnNetworkReplace.Name = "btnNetworkReplace";
            this.btnNetworkReplace.Size = new System.Drawing.Size(57, 23);
            this.btnNetworkReplace.TabIndex = 1;
            this.btnNetworkReplace.Text = "Replace";
            this.btnNetworkReplace.UseVisualStyleBackColor = true;
            this.btnNetworkReplace.Click += new System.EventHandler(this.btnNetworkReplace_Click);
            // 
            // numTCPPort
            // 
            this.numTCPPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numTCPPort.BackColor = System.Drawing.SystemColors.Window;
            this.numTCPPort.BackColorHigh = System.Drawing.Color.Gold;
            this.numTCPPort.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numTCPPort.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numTCPPort.Decimals = 0;
            this.numTCPPort.IsZeroOk = false;
            this.numTCPPort.Location = new System.Drawing.Point(141, 77);
            this.numTCPPort.LowerLimit = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numTCPPort.MaxLength = 5;
            this.numTCPPort.Name = "numTCPPort";
            this.numTCPPort.Size = new System.Drawing.Size(44, 23);
            this.numTCPPort.TabIndex = 3;
            this.numTCPPort.Text = "0";
            this.numTCPPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numTCPPort.UpperLimit = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numTCPPort.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // frmNetwork
            // 
            this.AcceptButton = this.btnAccept;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(529, 219);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.gridNetworks);
            this.Controls.Add(this.pnlListActions);
            this.Controls.Add(this.pnlNetworkActions);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.tabCommType);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(545, 253);
            this.Name = "frmNetwork";
            this.Text = "Network Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmNetwork_FormClosing);
            this.Load += new System.EventHandler(this.frmNetwork_Load);
            this.tabCommType.ResumeLayout(false);
            this.tabModbusSerial.ResumeLayout(false);
            this.tabModbusSerial.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updTimeoutSerial)).EndInit();
            this.tabModbusTCP.ResumeLayout(false);
            this.tabModbusTCP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updTimeoutTCP)).EndInit();
            this.pnlNetworkActions.ResumeLayout(false);
            this.pnlListActions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridNetworks)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.Button btnNetworkTest;
        private System.Windows.Forms.TabControl tabCommType;
        private System.Windows.Forms.TabPage tabModbusSerial;
        private System.Windows.Forms.ComboBox cboPortProtocol;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboPortBaud;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown updTimeoutSerial;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cboPortName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabModbusTCP;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown updTimeoutTCP;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RadioButton optSerialDeviceServer;
        private System.Windows.Forms.RadioButton optModbusGateway;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private NumericBox numTCPPort;
        private System.Windows.Forms.Button btnNetworkDelete;
        private System.Windows.Forms.Button btnNetworkUp;
        private System.Windows.Forms.Button btnNetworkDown;
        private System.Windows.Forms.Button btnNetworkAdd;
        private System.Windows.Forms.Panel pnlNetworkActions;
        private System.Windows.Forms.Panel pnlListActions;
        private System.Windows.Forms.DataGridView gridNetworks;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNetworkLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNetworkRangeFirst;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNetworkRangeLast;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNetworkRangeSyncAttempts;
        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.Button btnNetworkReplace;
    }
}
