namespace NetConfig
{
    partial class ctlMeterReadings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle51 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle52 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle53 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle54 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle55 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle56 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle57 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle59 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label36 = new System.Windows.Forms.Label();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblPulseCounter1 = new System.Windows.Forms.Label();
            this.btnPulseCountersReset = new System.Windows.Forms.Button();
            this.lblPulseCounter2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnResetMax = new System.Windows.Forms.Button();
            this.grpTableView = new System.Windows.Forms.GroupBox();
            this.chkPhaseAngle = new System.Windows.Forms.CheckBox();
            this.chkPowerApparent = new System.Windows.Forms.CheckBox();
            this.chkPowerReactive = new System.Windows.Forms.CheckBox();
            this.chkVoltageLN = new System.Windows.Forms.CheckBox();
            this.chkPowerRealMax = new System.Windows.Forms.CheckBox();
            this.chkVoltageLL = new System.Windows.Forms.CheckBox();
            this.chkPowerReal = new System.Windows.Forms.CheckBox();
            this.chkCurrent = new System.Windows.Forms.CheckBox();
            this.chkPowerFactor = new System.Windows.Forms.CheckBox();
            this.chkCurrentMax = new System.Windows.Forms.CheckBox();
            this.btnTableView = new System.Windows.Forms.Button();
            this.gridPowerTable = new System.Windows.Forms.DataGridView();
            this.colPhase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVoltageLN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVoltageLL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurrent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurrentMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhaseAngle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPowerFactor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPowerReal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPowerRealMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPowerReactive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPowerApparent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label21 = new System.Windows.Forms.Label();
            this.chkReactiveQuads = new System.Windows.Forms.CheckBox();
            this.gridEnergyTable = new System.Windows.Forms.DataGridView();
            this.colEnergyLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnergyReal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnergyReactive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnergyApparent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnResetEnergy = new System.Windows.Forms.Button();
            this.lblResetTime = new System.Windows.Forms.Label();
            this.grpPulseCounters = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblResetCount = new System.Windows.Forms.Label();
            this.lblTimeLabel = new System.Windows.Forms.Label();
            this.pnlPower = new System.Windows.Forms.Panel();
            this.pnlEnergy = new System.Windows.Forms.Panel();
            this.grpTableView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPowerTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEnergyTable)).BeginInit();
            this.grpPulseCounters.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlPower.SuspendLayout();
            this.pnlEnergy.SuspendLayout();
            this.SuspendLayout();
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(59, 20);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(22, 13);
            this.label36.TabIndex = 64;
            this.label36.Text = "Hz";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFrequency
            // 
            this.lblFrequency.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFrequency.Location = new System.Drawing.Point(6, 16);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new System.Drawing.Size(50, 20);
            this.lblFrequency.TabIndex = 63;
            this.lblFrequency.Tag = "0";
            this.lblFrequency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(116, 20);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(16, 13);
            this.label20.TabIndex = 70;
            this.label20.Text = "2:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 20);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(16, 13);
            this.label15.TabIndex = 69;
            this.label15.Text = "1:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPulseCounter1
            // 
            this.lblPulseCounter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPulseCounter1.Location = new System.Drawing.Point(28, 16);
            this.lblPulseCounter1.Name = "lblPulseCounter1";
            this.lblPulseCounter1.Size = new System.Drawing.Size(79, 20);
            this.lblPulseCounter1.TabIndex = 67;
            this.lblPulseCounter1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPulseCountersReset
            // 
            this.btnPulseCountersReset.Location = new System.Drawing.Point(232, 14);
            this.btnPulseCountersReset.Name = "btnPulseCountersReset";
            this.btnPulseCountersReset.Size = new System.Drawing.Size(58, 23);
            this.btnPulseCountersReset.TabIndex = 0;
            this.btnPulseCountersReset.Text = "Reset";
            this.btnPulseCountersReset.UseVisualStyleBackColor = true;
            this.btnPulseCountersReset.Click += new System.EventHandler(this.btnPulseCountersReset_Click);
            // 
            // lblPulseCounter2
            // 
            this.lblPulseCounter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPulseCounter2.Location = new System.Drawing.Point(136, 16);
            this.lblPulseCounter2.Name = "lblPulseCounter2";
            this.lblPulseCounter2.Size = new System.Drawing.Size(79, 20);
            this.lblPulseCounter2.TabIndex = 68;
            this.lblPulseCounter2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(62, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 34);
            this.label1.TabIndex = 75;
            this.label1.Text = "Max Current and Power";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnResetMax
            // 
            this.btnResetMax.Location = new System.Drawing.Point(3, 7);
            this.btnResetMax.Name = "btnResetMax";
            this.btnResetMax.Size = new System.Drawing.Size(53, 23);
            this.btnResetMax.TabIndex = 2;
            this.btnResetMax.Text = "Reset";
            this.btnResetMax.UseVisualStyleBackColor = true;
            this.btnResetMax.Click += new System.EventHandler(this.btnResetMax_Click);
            // 
            // grpTableView
            // 
            this.grpTableView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpTableView.BackColor = System.Drawing.SystemColors.ControlLight;
            this.grpTableView.Controls.Add(this.chkPhaseAngle);
            this.grpTableView.Controls.Add(this.chkPowerApparent);
            this.grpTableView.Controls.Add(this.chkPowerReactive);
            this.grpTableView.Controls.Add(this.chkVoltageLN);
            this.grpTableView.Controls.Add(this.chkPowerRealMax);
            this.grpTableView.Controls.Add(this.chkVoltageLL);
            this.grpTableView.Controls.Add(this.chkPowerReal);
            this.grpTableView.Controls.Add(this.chkCurrent);
            this.grpTableView.Controls.Add(this.chkPowerFactor);
            this.grpTableView.Controls.Add(this.chkCurrentMax);
            this.grpTableView.Location = new System.Drawing.Point(401, 20);
            this.grpTableView.Name = "grpTableView";
            this.grpTableView.Size = new System.Drawing.Size(200, 170);
            this.grpTableView.TabIndex = 4;
            this.grpTableView.TabStop = false;
            this.grpTableView.Text = "Show";
            // 
            // chkPhaseAngle
            // 
            this.chkPhaseAngle.AutoSize = true;
            this.chkPhaseAngle.Location = new System.Drawing.Point(9, 59);
            this.chkPhaseAngle.Name = "chkPhaseAngle";
            this.chkPhaseAngle.Size = new System.Drawing.Size(86, 17);
            this.chkPhaseAngle.TabIndex = 4;
            this.chkPhaseAngle.Tag = "colPhaseAngle";
            this.chkPhaseAngle.Text = "Phase Angle";
            this.chkPhaseAngle.UseVisualStyleBackColor = true;
            this.chkPhaseAngle.CheckedChanged += new System.EventHandler(this.chkMeterParameter_CheckedChanged);
            // 
            // chkPowerApparent
            // 
            this.chkPowerApparent.AutoSize = true;
            this.chkPowerApparent.Location = new System.Drawing.Point(9, 145);
            this.chkPowerApparent.Name = "chkPowerApparent";
            this.chkPowerApparent.Size = new System.Drawing.Size(90, 17);
            this.chkPowerApparent.TabIndex = 8;
            this.chkPowerApparent.Tag = "colPowerApparent";
            this.chkPowerApparent.Text = "Apparent Pwr";
            this.chkPowerApparent.UseVisualStyleBackColor = true;
            this.chkPowerApparent.CheckedChanged += new System.EventHandler(this.chkMeterParameter_CheckedChanged);
            // 
            // chkPowerReactive
            // 
            this.chkPowerReactive.AutoSize = true;
            this.chkPowerReactive.Location = new System.Drawing.Point(9, 125);
            this.chkPowerReactive.Name = "chkPowerReactive";
            this.chkPowerReactive.Size = new System.Drawing.Size(90, 17);
            this.chkPowerReactive.TabIndex = 8;
            this.chkPowerReactive.Tag = "colPowerReactive";
            this.chkPowerReactive.Text = "Reactive Pwr";
            this.chkPowerReactive.UseVisualStyleBackColor = true;
            this.chkPowerReactive.CheckedChanged += new System.EventHandler(this.chkMeterParameter_CheckedChanged);
            // 
            // chkVoltageLN
            // 
            this.chkVoltageLN.AutoSize = true;
            this.chkVoltageLN.Location = new System.Drawing.Point(9, 19);
            this.chkVoltageLN.Name = "chkVoltageLN";
            this.chkVoltageLN.Size = new System.Drawing.Size(82, 17);
            this.chkVoltageLN.TabIndex = 0;
            this.chkVoltageLN.Tag = "colVoltageLN";
            this.chkVoltageLN.Text = "Voltage L-N";
            this.chkVoltageLN.UseVisualStyleBackColor = true;
            this.chkVoltageLN.CheckedChanged += new System.EventHandler(this.chkMeterParameter_CheckedChanged);
            // 
            // chkPowerRealMax
            // 
            this.chkPowerRealMax.AutoSize = true;
            this.chkPowerRealMax.Location = new System.Drawing.Point(107, 105);
            this.chkPowerRealMax.Name = "chkPowerRealMax";
            this.chkPowerRealMax.Size = new System.Drawing.Size(92, 17);
            this.chkPowerRealMax.TabIndex = 7;
            this.chkPowerRealMax.Tag = "colPowerRealMax";
            this.chkPowerRealMax.Text = "Max Real Pwr";
            this.chkPowerRealMax.UseVisualStyleBackColor = true;
            this.chkPowerRealMax.CheckedChanged += new System.EventHandler(this.chkMeterParameter_CheckedChanged);
            // 
            // chkVoltageLL
            // 
            this.chkVoltageLL.AutoSize = true;
            this.chkVoltageLL.Location = new System.Drawing.Point(107, 19);
            this.chkVoltageLL.Name = "chkVoltageLL";
            this.chkVoltageLL.Size = new System.Drawing.Size(80, 17);
            this.chkVoltageLL.TabIndex = 1;
            this.chkVoltageLL.Tag = "colVoltageLL";
            this.chkVoltageLL.Text = "Voltage L-L";
            this.chkVoltageLL.UseVisualStyleBackColor = true;
            this.chkVoltageLL.CheckedChanged += new System.EventHandler(this.chkMeterParameter_CheckedChanged);
            // 
            // chkPowerReal
            // 
            this.chkPowerReal.AutoSize = true;
            this.chkPowerReal.Location = new System.Drawing.Point(9, 105);
            this.chkPowerReal.Name = "chkPowerReal";
            this.chkPowerReal.Size = new System.Drawing.Size(81, 17);
            this.chkPowerReal.TabIndex = 6;
            this.chkPowerReal.Tag = "colPowerReal";
            this.chkPowerReal.Text = "Real Power";
            this.chkPowerReal.UseVisualStyleBackColor = true;
            this.chkPowerReal.CheckedChanged += new System.EventHandler(this.chkMeterParameter_CheckedChanged);
            // 
            // chkCurrent
            // 
            this.chkCurrent.AutoSize = true;
            this.chkCurrent.Location = new System.Drawing.Point(9, 39);
            this.chkCurrent.Name = "chkCurrent";
            this.chkCurrent.Size = new System.Drawing.Size(60, 17);
            this.chkCurrent.TabIndex = 2;
            this.chkCurrent.Tag = "colCurrent";
            this.chkCurrent.Text = "Current";
            this.chkCurrent.UseVisualStyleBackColor = true;
            this.chkCurrent.CheckedChanged += new System.EventHandler(this.chkMeterParameter_CheckedChanged);
            // 
            // chkPowerFactor
            // 
            this.chkPowerFactor.AutoSize = true;
            this.chkPowerFactor.Location = new System.Drawing.Point(9, 79);
            this.chkPowerFactor.Name = "chkPowerFactor";
            this.chkPowerFactor.Size = new System.Drawing.Size(89, 17);
            this.chkPowerFactor.TabIndex = 5;
            this.chkPowerFactor.Tag = "colPowerFactor";
            this.chkPowerFactor.Text = "Power Factor";
            this.chkPowerFactor.UseVisualStyleBackColor = true;
            this.chkPowerFactor.CheckedChanged += new System.EventHandler(this.chkMeterParameter_CheckedChanged);
            // 
            // chkCurrentMax
            // 
            this.chkCurrentMax.AutoSize = true;
            this.chkCurrentMax.Location = new System.Drawing.Point(107, 39);
            this.chkCurrentMax.Name = "chkCurrentMax";
            this.chkCurrentMax.Size = new System.Drawing.Size(83, 17);
            this.chkCurrentMax.TabIndex = 3;
            this.chkCurrentMax.Tag = "colCurrentMax";
            this.chkCurrentMax.Text = "Max Current";
            this.chkCurrentMax.UseVisualStyleBackColor = true;
            this.chkCurrentMax.CheckedChanged += new System.EventHandler(this.chkMeterParameter_CheckedChanged);
            // 
            // btnTableView
            // 
            this.btnTableView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTableView.Location = new System.Drawing.Point(601, 7);
            this.btnTableView.Name = "btnTableView";
            this.btnTableView.Size = new System.Drawing.Size(53, 23);
            this.btnTableView.TabIndex = 3;
            this.btnTableView.Text = "<< Filter";
            this.btnTableView.UseVisualStyleBackColor = true;
            this.btnTableView.Click += new System.EventHandler(this.btnTableView_Click);
            // 
            // gridPowerTable
            // 
            this.gridPowerTable.AllowUserToAddRows = false;
            this.gridPowerTable.AllowUserToDeleteRows = false;
            this.gridPowerTable.AllowUserToResizeRows = false;
            this.gridPowerTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPowerTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPowerTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPhase,
            this.colVoltageLN,
            this.colVoltageLL,
            this.colCurrent,
            this.colCurrentMax,
            this.colPhaseAngle,
            this.colPowerFactor,
            this.colPowerReal,
            this.colPowerRealMax,
            this.colPowerReactive,
            this.colPowerApparent});
            this.gridPowerTable.Location = new System.Drawing.Point(3, 53);
            this.gridPowerTable.Name = "gridPowerTable";
            this.gridPowerTable.RowHeadersVisible = false;
            this.gridPowerTable.Size = new System.Drawing.Size(657, 108);
            this.gridPowerTable.TabIndex = 1;
            this.gridPowerTable.TabStop = false;
            this.gridPowerTable.ColumnHeadersHeightChanged += new System.EventHandler(this.gridPowerTable_ColumnHeadersHeightChanged);
            // 
            // colPhase
            // 
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colPhase.DefaultCellStyle = dataGridViewCellStyle25;
            this.colPhase.HeaderText = "Chan";
            this.colPhase.Name = "colPhase";
            this.colPhase.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPhase.Width = 40;
            // 
            // colVoltageLN
            // 
            this.colVoltageLN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.Format = "F1";
            dataGridViewCellStyle26.NullValue = null;
            this.colVoltageLN.DefaultCellStyle = dataGridViewCellStyle26;
            this.colVoltageLN.HeaderText = "V (L-N)";
            this.colVoltageLN.Name = "colVoltageLN";
            this.colVoltageLN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colVoltageLL
            // 
            this.colVoltageLL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle27.Format = "F1";
            this.colVoltageLL.DefaultCellStyle = dataGridViewCellStyle27;
            this.colVoltageLL.HeaderText = "V (L-L)";
            this.colVoltageLL.Name = "colVoltageLL";
            this.colVoltageLL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colCurrent
            // 
            this.colCurrent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle28.Format = "F2";
            this.colCurrent.DefaultCellStyle = dataGridViewCellStyle28;
            this.colCurrent.HeaderText = "A";
            this.colCurrent.Name = "colCurrent";
            this.colCurrent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colCurrentMax
            // 
            this.colCurrentMax.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle29.Format = "F2";
            this.colCurrentMax.DefaultCellStyle = dataGridViewCellStyle29;
            this.colCurrentMax.HeaderText = "A (max)";
            this.colCurrentMax.Name = "colCurrentMax";
            this.colCurrentMax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colPhaseAngle
            // 
            this.colPhaseAngle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle30.Format = "F3";
            this.colPhaseAngle.DefaultCellStyle = dataGridViewCellStyle30;
            this.colPhaseAngle.HeaderText = "Ph Angle";
            this.colPhaseAngle.Name = "colPhaseAngle";
            this.colPhaseAngle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colPowerFactor
            // 
            this.colPowerFactor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle31.Format = "F3";
            this.colPowerFactor.DefaultCellStyle = dataGridViewCellStyle31;
            this.colPowerFactor.HeaderText = "Pwr Fac";
            this.colPowerFactor.Name = "colPowerFactor";
            this.colPowerFactor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colPowerReal
            // 
            this.colPowerReal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle51.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle51.Format = "F3";
            this.colPowerReal.DefaultCellStyle = dataGridViewCellStyle51;
            this.colPowerReal.HeaderText = "kW";
            this.colPowerReal.Name = "colPowerReal";
            this.colPowerReal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colPowerRealMax
            // 
            this.colPowerRealMax.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle52.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle52.Format = "F3";
            this.colPowerRealMax.DefaultCellStyle = dataGridViewCellStyle52;
            this.colPowerRealMax.HeaderText = "kW (max)";
            this.colPowerRealMax.Name = "colPowerRealMax";
            this.colPowerRealMax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colPowerReactive
            // 
            this.colPowerReactive.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle53.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle53.Format = "F3";
            this.colPowerReactive.DefaultCellStyle = dataGridViewCellStyle53;
            this.colPowerReactive.HeaderText = "kVAR";
            this.colPowerReactive.Name = "colPowerReactive";
            this.colPowerReactive.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colPowerApparent
            // 
            this.colPowerApparent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle54.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle54.Format = "F3";
            this.colPowerApparent.DefaultCellStyle = dataGridViewCellStyle54;
            this.colPowerApparent.HeaderText = "kVA";
            this.colPowerApparent.Name = "colPowerApparent";
            this.colPowerApparent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(65, 4);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(42, 30);
            this.label21.TabIndex = 80;
            this.label21.Text = "Count";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkReactiveQuads
            // 
            this.chkReactiveQuads.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkReactiveQuads.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkReactiveQuads.Location = new System.Drawing.Point(550, 4);
            this.chkReactiveQuads.Name = "chkReactiveQuads";
            this.chkReactiveQuads.Size = new System.Drawing.Size(104, 30);
            this.chkReactiveQuads.TabIndex = 7;
            this.chkReactiveQuads.Text = "Show Reactive Quadrants";
            this.chkReactiveQuads.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkReactiveQuads.UseVisualStyleBackColor = true;
            this.chkReactiveQuads.CheckedChanged += new System.EventHandler(this.chkReactiveQuads_CheckedChanged);
            // 
            // gridEnergyTable
            // 
            this.gridEnergyTable.AllowUserToAddRows = false;
            this.gridEnergyTable.AllowUserToDeleteRows = false;
            this.gridEnergyTable.AllowUserToResizeRows = false;
            this.gridEnergyTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gridEnergyTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEnergyTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colEnergyLabel,
            this.colEnergyReal,
            this.colEnergyReactive,
            this.colEnergyApparent});
            this.gridEnergyTable.Location = new System.Drawing.Point(3, 207);
            this.gridEnergyTable.Name = "gridEnergyTable";
            this.gridEnergyTable.RowHeadersVisible = false;
            this.gridEnergyTable.Size = new System.Drawing.Size(657, 109);
            this.gridEnergyTable.TabIndex = 5;
            this.gridEnergyTable.TabStop = false;
            // 
            // colEnergyLabel
            // 
            dataGridViewCellStyle55.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle55.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colEnergyLabel.DefaultCellStyle = dataGridViewCellStyle55;
            this.colEnergyLabel.HeaderText = "Energy";
            this.colEnergyLabel.Name = "colEnergyLabel";
            this.colEnergyLabel.ReadOnly = true;
            this.colEnergyLabel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colEnergyLabel.Width = 60;
            // 
            // colEnergyReal
            // 
            this.colEnergyReal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle56.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle56.Format = "N3";
            dataGridViewCellStyle56.NullValue = null;
            this.colEnergyReal.DefaultCellStyle = dataGridViewCellStyle56;
            this.colEnergyReal.HeaderText = "kWh";
            this.colEnergyReal.Name = "colEnergyReal";
            this.colEnergyReal.ReadOnly = true;
            this.colEnergyReal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colEnergyReactive
            // 
            this.colEnergyReactive.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle57.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle57.Format = "N3";
            dataGridViewCellStyle57.NullValue = null;
            this.colEnergyReactive.DefaultCellStyle = dataGridViewCellStyle57;
            this.colEnergyReactive.HeaderText = "kVARh";
            this.colEnergyReactive.Name = "colEnergyReactive";
            this.colEnergyReactive.ReadOnly = true;
            this.colEnergyReactive.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colEnergyApparent
            // 
            this.colEnergyApparent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle59.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle59.Format = "N3";
            dataGridViewCellStyle59.NullValue = null;
            this.colEnergyApparent.DefaultCellStyle = dataGridViewCellStyle59;
            this.colEnergyApparent.HeaderText = "kVAh";
            this.colEnergyApparent.Name = "colEnergyApparent";
            this.colEnergyApparent.ReadOnly = true;
            this.colEnergyApparent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnResetEnergy
            // 
            this.btnResetEnergy.Location = new System.Drawing.Point(3, 7);
            this.btnResetEnergy.Name = "btnResetEnergy";
            this.btnResetEnergy.Size = new System.Drawing.Size(53, 23);
            this.btnResetEnergy.TabIndex = 6;
            this.btnResetEnergy.Text = "Reset";
            this.btnResetEnergy.UseVisualStyleBackColor = true;
            this.btnResetEnergy.Click += new System.EventHandler(this.btnResetEnergy_Click);
            // 
            // lblResetTime
            // 
            this.lblResetTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblResetTime.Location = new System.Drawing.Point(246, 3);
            this.lblResetTime.Name = "lblResetTime";
            this.lblResetTime.Size = new System.Drawing.Size(74, 32);
            this.lblResetTime.TabIndex = 78;
            this.lblResetTime.Text = "30 Apr 2013 23:55:02";
            this.lblResetTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpPulseCounters
            // 
            this.grpPulseCounters.Controls.Add(this.lblPulseCounter1);
            this.grpPulseCounters.Controls.Add(this.label15);
            this.grpPulseCounters.Controls.Add(this.lblPulseCounter2);
            this.grpPulseCounters.Controls.Add(this.label20);
            this.grpPulseCounters.Controls.Add(this.btnPulseCountersReset);
            this.grpPulseCounters.Location = new System.Drawing.Point(97, 4);
            this.grpPulseCounters.Name = "grpPulseCounters";
            this.grpPulseCounters.Size = new System.Drawing.Size(299, 43);
            this.grpPulseCounters.TabIndex = 81;
            this.grpPulseCounters.TabStop = false;
            this.grpPulseCounters.Text = "Pulse Counters";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblFrequency);
            this.groupBox1.Controls.Add(this.label36);
            this.groupBox1.Location = new System.Drawing.Point(3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(88, 43);
            this.groupBox1.TabIndex = 82;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Frequency";
            // 
            // lblResetCount
            // 
            this.lblResetCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblResetCount.Location = new System.Drawing.Point(111, 10);
            this.lblResetCount.Name = "lblResetCount";
            this.lblResetCount.Size = new System.Drawing.Size(79, 20);
            this.lblResetCount.TabIndex = 83;
            this.lblResetCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTimeLabel
            // 
            this.lblTimeLabel.Location = new System.Drawing.Point(203, 5);
            this.lblTimeLabel.Name = "lblTimeLabel";
            this.lblTimeLabel.Size = new System.Drawing.Size(39, 29);
            this.lblTimeLabel.TabIndex = 0;
            this.lblTimeLabel.Text = "Time- stamp";
            this.lblTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlPower
            // 
            this.pnlPower.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPower.Controls.Add(this.btnResetMax);
            this.pnlPower.Controls.Add(this.label1);
            this.pnlPower.Controls.Add(this.btnTableView);
            this.pnlPower.Location = new System.Drawing.Point(3, 163);
            this.pnlPower.Name = "pnlPower";
            this.pnlPower.Size = new System.Drawing.Size(657, 38);
            this.pnlPower.TabIndex = 86;
            // 
            // pnlEnergy
            // 
            this.pnlEnergy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlEnergy.Controls.Add(this.lblTimeLabel);
            this.pnlEnergy.Controls.Add(this.chkReactiveQuads);
            this.pnlEnergy.Controls.Add(this.lblResetCount);
            this.pnlEnergy.Controls.Add(this.btnResetEnergy);
            this.pnlEnergy.Controls.Add(this.lblResetTime);
            this.pnlEnergy.Controls.Add(this.label21);
            this.pnlEnergy.Location = new System.Drawing.Point(3, 319);
            this.pnlEnergy.Name = "pnlEnergy";
            this.pnlEnergy.Size = new System.Drawing.Size(657, 38);
            this.pnlEnergy.TabIndex = 87;
            // 
            // ctlMeterReadings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlEnergy);
            this.Controls.Add(this.pnlPower);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpPulseCounters);
            this.Controls.Add(this.gridEnergyTable);
            this.Controls.Add(this.grpTableView);
            this.Controls.Add(this.gridPowerTable);
            this.Name = "ctlMeterReadings";
            this.Size = new System.Drawing.Size(663, 363);
            this.grpTableView.ResumeLayout(false);
            this.grpTableView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPowerTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEnergyTable)).EndInit();
            this.grpPulseCounters.ResumeLayout(false);
            this.grpPulseCounters.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.pnlPower.ResumeLayout(false);
            this.pnlEnergy.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label lblFrequency;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblPulseCounter1;
        private System.Windows.Forms.Button btnPulseCountersReset;
        private System.Windows.Forms.Label lblPulseCounter2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnResetMax;
        private System.Windows.Forms.GroupBox grpTableView;
        private System.Windows.Forms.CheckBox chkPhaseAngle;
        private System.Windows.Forms.CheckBox chkPowerApparent;
        private System.Windows.Forms.CheckBox chkPowerReactive;
        private System.Windows.Forms.CheckBox chkVoltageLN;
        private System.Windows.Forms.CheckBox chkPowerRealMax;
        private System.Windows.Forms.CheckBox chkVoltageLL;
        private System.Windows.Forms.CheckBox chkPowerReal;
        private System.Windows.Forms.CheckBox chkCurrent;
        private System.Windows.Forms.CheckBox chkPowerFactor;
        private System.Windows.Forms.CheckBox chkCurrentMax;
        private System.Windows.Forms.Button btnTableView;
        private System.Windows.Forms.DataGridView gridPowerTable;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.CheckBox chkReactiveQuads;
        private System.Windows.Forms.DataGridView gridEnergyTable;
        private System.Windows.Forms.Button btnResetEnergy;
        private System.Windows.Forms.Label lblResetTime;
        private System.Windows.Forms.GroupBox grpPulseCounters;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblResetCount;
        private System.Windows.Forms.Label lblTimeLabel;
        private System.Windows.Forms.Panel pnlPower;
        private System.Windows.Forms.Panel pnlEnergy;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEnergyLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEnergyReal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEnergyReactive;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEnergyApparent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhase;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVoltageLN;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVoltageLL;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurrent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurrentMax;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhaseAngle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPowerFactor;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPowerReal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPowerRealMax;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPowerReactive;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPowerApparent;
    }
}
