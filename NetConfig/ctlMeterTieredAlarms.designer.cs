namespace NetConfig
{
    partial class ctlMeterTieredAlarms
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridAlarmsTable = new System.Windows.Forms.DataGridView();
            this.colPhase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAlarmLLow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAlarmLow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAlarmHigh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAlarmHHigh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAlarmOff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnReset = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblReset = new System.Windows.Forms.Label();
            this.pnlCountOption = new System.Windows.Forms.Panel();
            this.optResetsCount = new System.Windows.Forms.RadioButton();
            this.optSetsCount = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.lblRecentChannel = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lblAlarmCount = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.tabAlarmConfig = new System.Windows.Forms.TabControl();
            this.tabAlarmLatch = new System.Windows.Forms.TabPage();
            this.modConfigAlarmLatchVoltage = new NetConfig.ctlConfigPanelAlarmLatch();
            this.modConfigAlarmLatchCurrent = new NetConfig.ctlConfigPanelAlarmLatch();
            this.tabAlarmLevel = new System.Windows.Forms.TabPage();
            this.modConfigAlarmLevelVoltage = new NetConfig.ctlConfigPanelAlarmLevel();
            this.modConfigAlarmLevelCurrent = new NetConfig.ctlConfigPanelAlarmLevel();
            this.numBreakerSize = new NetConfig.NumericBox();
            this.label19 = new System.Windows.Forms.Label();
            this.grpBreakerSize = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridAlarmsTable)).BeginInit();
            this.pnlCountOption.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.tabAlarmConfig.SuspendLayout();
            this.tabAlarmLatch.SuspendLayout();
            this.tabAlarmLevel.SuspendLayout();
            this.grpBreakerSize.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridAlarmsTable
            // 
            this.gridAlarmsTable.AllowUserToAddRows = false;
            this.gridAlarmsTable.AllowUserToDeleteRows = false;
            this.gridAlarmsTable.AllowUserToResizeRows = false;
            this.gridAlarmsTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridAlarmsTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridAlarmsTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPhase,
            this.colParameter,
            this.colAlarmLLow,
            this.colAlarmLow,
            this.colAlarmHigh,
            this.colAlarmHHigh,
            this.colAlarmOff});
            this.gridAlarmsTable.Location = new System.Drawing.Point(3, 192);
            this.gridAlarmsTable.Name = "gridAlarmsTable";
            this.gridAlarmsTable.RowHeadersVisible = false;
            this.gridAlarmsTable.Size = new System.Drawing.Size(521, 83);
            this.gridAlarmsTable.TabIndex = 2;
            // 
            // colPhase
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colPhase.DefaultCellStyle = dataGridViewCellStyle1;
            this.colPhase.Frozen = true;
            this.colPhase.HeaderText = "Chan";
            this.colPhase.Name = "colPhase";
            this.colPhase.ReadOnly = true;
            this.colPhase.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPhase.Width = 40;
            // 
            // colParameter
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colParameter.DefaultCellStyle = dataGridViewCellStyle2;
            this.colParameter.Frozen = true;
            this.colParameter.HeaderText = "I/V";
            this.colParameter.Name = "colParameter";
            this.colParameter.ReadOnly = true;
            this.colParameter.Width = 30;
            // 
            // colAlarmLLow
            // 
            this.colAlarmLLow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAlarmLLow.DefaultCellStyle = dataGridViewCellStyle3;
            this.colAlarmLLow.HeaderText = "L-Low";
            this.colAlarmLLow.Name = "colAlarmLLow";
            this.colAlarmLLow.ReadOnly = true;
            this.colAlarmLLow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colAlarmLow
            // 
            this.colAlarmLow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAlarmLow.DefaultCellStyle = dataGridViewCellStyle4;
            this.colAlarmLow.HeaderText = "Low";
            this.colAlarmLow.Name = "colAlarmLow";
            this.colAlarmLow.ReadOnly = true;
            this.colAlarmLow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colAlarmHigh
            // 
            this.colAlarmHigh.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAlarmHigh.DefaultCellStyle = dataGridViewCellStyle5;
            this.colAlarmHigh.HeaderText = "High";
            this.colAlarmHigh.Name = "colAlarmHigh";
            this.colAlarmHigh.ReadOnly = true;
            this.colAlarmHigh.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colAlarmHHigh
            // 
            this.colAlarmHHigh.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAlarmHHigh.DefaultCellStyle = dataGridViewCellStyle6;
            this.colAlarmHHigh.HeaderText = "H-High";
            this.colAlarmHHigh.Name = "colAlarmHHigh";
            this.colAlarmHHigh.ReadOnly = true;
            this.colAlarmHHigh.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colAlarmOff
            // 
            this.colAlarmOff.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colAlarmOff.DefaultCellStyle = dataGridViewCellStyle7;
            this.colAlarmOff.HeaderText = "OFF";
            this.colAlarmOff.Name = "colAlarmOff";
            this.colAlarmOff.ReadOnly = true;
            this.colAlarmOff.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(3, 4);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(53, 23);
            this.btnReset.TabIndex = 0;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lblReset
            // 
            this.lblReset.Location = new System.Drawing.Point(62, 0);
            this.lblReset.Name = "lblReset";
            this.lblReset.Size = new System.Drawing.Size(86, 32);
            this.lblReset.TabIndex = 129;
            this.lblReset.Text = "all selected latched alarms";
            this.lblReset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlCountOption
            // 
            this.pnlCountOption.Controls.Add(this.optResetsCount);
            this.pnlCountOption.Controls.Add(this.optSetsCount);
            this.pnlCountOption.Controls.Add(this.label10);
            this.pnlCountOption.Location = new System.Drawing.Point(155, 6);
            this.pnlCountOption.Name = "pnlCountOption";
            this.pnlCountOption.Size = new System.Drawing.Size(165, 20);
            this.pnlCountOption.TabIndex = 2;
            this.pnlCountOption.Visible = false;
            // 
            // optResetsCount
            // 
            this.optResetsCount.AutoSize = true;
            this.optResetsCount.Location = new System.Drawing.Point(101, 1);
            this.optResetsCount.Name = "optResetsCount";
            this.optResetsCount.Size = new System.Drawing.Size(58, 19);
            this.optResetsCount.TabIndex = 2;
            this.optResetsCount.Text = "Resets";
            this.optResetsCount.UseVisualStyleBackColor = true;
            // 
            // optSetsCount
            // 
            this.optSetsCount.AutoSize = true;
            this.optSetsCount.Checked = true;
            this.optSetsCount.Location = new System.Drawing.Point(51, 1);
            this.optSetsCount.Name = "optSetsCount";
            this.optSetsCount.Size = new System.Drawing.Size(46, 19);
            this.optSetsCount.TabIndex = 1;
            this.optSetsCount.TabStop = true;
            this.optSetsCount.Text = "Sets";
            this.optSetsCount.UseVisualStyleBackColor = true;
            this.optSetsCount.CheckedChanged += new System.EventHandler(this.optSetsCount_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(4, 3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(43, 15);
            this.label10.TabIndex = 0;
            this.label10.Text = "Count:";
            // 
            // lblRecentChannel
            // 
            this.lblRecentChannel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecentChannel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRecentChannel.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecentChannel.Location = new System.Drawing.Point(494, 3);
            this.lblRecentChannel.Name = "lblRecentChannel";
            this.lblRecentChannel.Size = new System.Drawing.Size(30, 26);
            this.lblRecentChannel.TabIndex = 141;
            this.lblRecentChannel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label23.Location = new System.Drawing.Point(412, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(76, 32);
            this.label23.TabIndex = 140;
            this.label23.Text = "Most Recent Channel";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAlarmCount
            // 
            this.lblAlarmCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAlarmCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAlarmCount.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlarmCount.Location = new System.Drawing.Point(376, 3);
            this.lblAlarmCount.Name = "lblAlarmCount";
            this.lblAlarmCount.Size = new System.Drawing.Size(30, 26);
            this.lblAlarmCount.TabIndex = 139;
            this.lblAlarmCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label20
            // 
            this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label20.Location = new System.Drawing.Point(326, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(44, 32);
            this.label20.TabIndex = 138;
            this.label20.Text = "Alarm Count";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.label20);
            this.pnlFooter.Controls.Add(this.label23);
            this.pnlFooter.Controls.Add(this.lblRecentChannel);
            this.pnlFooter.Controls.Add(this.pnlCountOption);
            this.pnlFooter.Controls.Add(this.lblAlarmCount);
            this.pnlFooter.Controls.Add(this.lblReset);
            this.pnlFooter.Controls.Add(this.btnReset);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 284);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(527, 32);
            this.pnlFooter.TabIndex = 3;
            // 
            // tabAlarmConfig
            // 
            this.tabAlarmConfig.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tabAlarmConfig.Controls.Add(this.tabAlarmLatch);
            this.tabAlarmConfig.Controls.Add(this.tabAlarmLevel);
            this.tabAlarmConfig.Location = new System.Drawing.Point(0, 0);
            this.tabAlarmConfig.Multiline = true;
            this.tabAlarmConfig.Name = "tabAlarmConfig";
            this.tabAlarmConfig.SelectedIndex = 0;
            this.tabAlarmConfig.Size = new System.Drawing.Size(370, 186);
            this.tabAlarmConfig.TabIndex = 0;
            this.tabAlarmConfig.SelectedIndexChanged += new System.EventHandler(this.tabAlarmConfig_SelectedIndexChanged);
            // 
            // tabAlarmLatch
            // 
            this.tabAlarmLatch.BackColor = System.Drawing.SystemColors.Control;
            this.tabAlarmLatch.Controls.Add(this.modConfigAlarmLatchVoltage);
            this.tabAlarmLatch.Controls.Add(this.modConfigAlarmLatchCurrent);
            this.tabAlarmLatch.Location = new System.Drawing.Point(27, 4);
            this.tabAlarmLatch.Name = "tabAlarmLatch";
            this.tabAlarmLatch.Padding = new System.Windows.Forms.Padding(3);
            this.tabAlarmLatch.Size = new System.Drawing.Size(339, 178);
            this.tabAlarmLatch.TabIndex = 0;
            this.tabAlarmLatch.Tag = "";
            this.tabAlarmLatch.Text = "Latching";
            // 
            // modConfigAlarmLatchVoltage
            // 
            this.modConfigAlarmLatchVoltage.BackColor = System.Drawing.SystemColors.Control;
            this.modConfigAlarmLatchVoltage.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modConfigAlarmLatchVoltage.Header = "Voltage";
            this.modConfigAlarmLatchVoltage.Location = new System.Drawing.Point(177, 2);
            this.modConfigAlarmLatchVoltage.Name = "modConfigAlarmLatchVoltage";
            this.modConfigAlarmLatchVoltage.Relative = false;
            this.modConfigAlarmLatchVoltage.Size = new System.Drawing.Size(164, 172);
            this.modConfigAlarmLatchVoltage.TabIndex = 1;
            this.modConfigAlarmLatchVoltage.Tag = 1;
            this.modConfigAlarmLatchVoltage.Unit = "V";
            this.modConfigAlarmLatchVoltage.Engage += new System.EventHandler(this.modAlarmPanel_Engage);
            this.modConfigAlarmLatchVoltage.Accept += new System.EventHandler(this.modAlarmPanel_Accept);
            this.modConfigAlarmLatchVoltage.Cancel += new System.EventHandler(this.modAlarmPanel_Cancel);
            // 
            // modConfigAlarmLatchCurrent
            // 
            this.modConfigAlarmLatchCurrent.BackColor = System.Drawing.SystemColors.Control;
            this.modConfigAlarmLatchCurrent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modConfigAlarmLatchCurrent.Header = "Current";
            this.modConfigAlarmLatchCurrent.Location = new System.Drawing.Point(2, 2);
            this.modConfigAlarmLatchCurrent.Name = "modConfigAlarmLatchCurrent";
            this.modConfigAlarmLatchCurrent.Relative = true;
            this.modConfigAlarmLatchCurrent.Size = new System.Drawing.Size(164, 172);
            this.modConfigAlarmLatchCurrent.TabIndex = 0;
            this.modConfigAlarmLatchCurrent.Tag = 0;
            this.modConfigAlarmLatchCurrent.Unit = "A";
            this.modConfigAlarmLatchCurrent.Engage += new System.EventHandler(this.modAlarmPanel_Engage);
            this.modConfigAlarmLatchCurrent.Accept += new System.EventHandler(this.modAlarmPanel_Accept);
            this.modConfigAlarmLatchCurrent.Cancel += new System.EventHandler(this.modAlarmPanel_Cancel);
            // 
            // tabAlarmLevel
            // 
            this.tabAlarmLevel.BackColor = System.Drawing.SystemColors.Control;
            this.tabAlarmLevel.Controls.Add(this.modConfigAlarmLevelVoltage);
            this.tabAlarmLevel.Controls.Add(this.modConfigAlarmLevelCurrent);
            this.tabAlarmLevel.Location = new System.Drawing.Point(27, 4);
            this.tabAlarmLevel.Name = "tabAlarmLevel";
            this.tabAlarmLevel.Padding = new System.Windows.Forms.Padding(3);
            this.tabAlarmLevel.Size = new System.Drawing.Size(339, 178);
            this.tabAlarmLevel.TabIndex = 1;
            this.tabAlarmLevel.Text = "Non-Latching";
            // 
            // modConfigAlarmLevelVoltage
            // 
            this.modConfigAlarmLevelVoltage.BackColor = System.Drawing.SystemColors.Control;
            this.modConfigAlarmLevelVoltage.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modConfigAlarmLevelVoltage.Header = "Voltage";
            this.modConfigAlarmLevelVoltage.Location = new System.Drawing.Point(177, 2);
            this.modConfigAlarmLevelVoltage.Name = "modConfigAlarmLevelVoltage";
            this.modConfigAlarmLevelVoltage.Relative = false;
            this.modConfigAlarmLevelVoltage.Size = new System.Drawing.Size(130, 172);
            this.modConfigAlarmLevelVoltage.TabIndex = 1;
            this.modConfigAlarmLevelVoltage.Tag = 3;
            this.modConfigAlarmLevelVoltage.Unit = "V";
            this.modConfigAlarmLevelVoltage.Engage += new System.EventHandler(this.modAlarmPanel_Engage);
            this.modConfigAlarmLevelVoltage.Accept += new System.EventHandler(this.modAlarmPanel_Accept);
            this.modConfigAlarmLevelVoltage.Cancel += new System.EventHandler(this.modAlarmPanel_Cancel);
            // 
            // modConfigAlarmLevelCurrent
            // 
            this.modConfigAlarmLevelCurrent.BackColor = System.Drawing.SystemColors.Control;
            this.modConfigAlarmLevelCurrent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modConfigAlarmLevelCurrent.Header = "Current";
            this.modConfigAlarmLevelCurrent.Location = new System.Drawing.Point(2, 2);
            this.modConfigAlarmLevelCurrent.Name = "modConfigAlarmLevelCurrent";
            this.modConfigAlarmLevelCurrent.Relative = true;
            this.modConfigAlarmLevelCurrent.Size = new System.Drawing.Size(130, 172);
            this.modConfigAlarmLevelCurrent.TabIndex = 0;
            this.modConfigAlarmLevelCurrent.Tag = 2;
            this.modConfigAlarmLevelCurrent.Unit = "A";
            this.modConfigAlarmLevelCurrent.Engage += new System.EventHandler(this.modAlarmPanel_Engage);
            this.modConfigAlarmLevelCurrent.Accept += new System.EventHandler(this.modAlarmPanel_Accept);
            this.modConfigAlarmLevelCurrent.Cancel += new System.EventHandler(this.modAlarmPanel_Cancel);
            // 
            // numBreakerSize
            // 
            this.numBreakerSize.BackColor = System.Drawing.SystemColors.Window;
            this.numBreakerSize.BackColorHigh = System.Drawing.Color.Gold;
            this.numBreakerSize.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numBreakerSize.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numBreakerSize.Decimals = 0;
            this.numBreakerSize.IsZeroOk = false;
            this.numBreakerSize.Location = new System.Drawing.Point(6, 19);
            this.numBreakerSize.LowerLimit = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numBreakerSize.MaxLength = 5;
            this.numBreakerSize.Name = "numBreakerSize";
            this.numBreakerSize.Size = new System.Drawing.Size(44, 23);
            this.numBreakerSize.TabIndex = 0;
            this.numBreakerSize.Text = "0";
            this.numBreakerSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numBreakerSize.UpperLimit = new decimal(new int[] {
            32000,
            0,
            0,
            0});
            this.numBreakerSize.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numBreakerSize.ValueChanged += new System.EventHandler(this.numBreakerSize_ValueChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(52, 23);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(15, 15);
            this.label19.TabIndex = 148;
            this.label19.Text = "A";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpBreakerSize
            // 
            this.grpBreakerSize.Controls.Add(this.numBreakerSize);
            this.grpBreakerSize.Controls.Add(this.label19);
            this.grpBreakerSize.Location = new System.Drawing.Point(376, 3);
            this.grpBreakerSize.Name = "grpBreakerSize";
            this.grpBreakerSize.Size = new System.Drawing.Size(94, 50);
            this.grpBreakerSize.TabIndex = 1;
            this.grpBreakerSize.TabStop = false;
            this.grpBreakerSize.Text = "Breaker Size";
            // 
            // ctlMeterTieredAlarms
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.grpBreakerSize);
            this.Controls.Add(this.tabAlarmConfig);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.gridAlarmsTable);
            this.Name = "ctlMeterTieredAlarms";
            this.Size = new System.Drawing.Size(527, 316);
            this.Resize += new System.EventHandler(this.ctlMeterTieredAlarms_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.gridAlarmsTable)).EndInit();
            this.pnlCountOption.ResumeLayout(false);
            this.pnlCountOption.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.tabAlarmConfig.ResumeLayout(false);
            this.tabAlarmLatch.ResumeLayout(false);
            this.tabAlarmLevel.ResumeLayout(false);
            this.grpBreakerSize.ResumeLayout(false);
            this.grpBreakerSize.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private NetConfig.ctlConfigPanelAlarmLatch modConfigAlarmLatchVoltage;
        private NetConfig.ctlConfigPanelAlarmLatch modConfigAlarmLatchCurrent;
        private NetConfig.ctlConfigPanelAlarmLevel modConfigAlarmLevelVoltage;
        private NetConfig.ctlConfigPanelAlarmLevel modConfigAlarmLevelCurrent;
        private System.Windows.Forms.DataGridView gridAlarmsTable;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblReset;
        private System.Windows.Forms.Panel pnlCountOption;
        private System.Windows.Forms.RadioButton optResetsCount;
        private System.Windows.Forms.RadioButton optSetsCount;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblRecentChannel;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lblAlarmCount;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.TabControl tabAlarmConfig;
        private System.Windows.Forms.TabPage tabAlarmLatch;
        private System.Windows.Forms.TabPage tabAlarmLevel;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.GroupBox grpBreakerSize;
        private NumericBox numBreakerSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhase;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlarmLLow;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlarmLow;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlarmHigh;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlarmHHigh;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlarmOff;
    }
}
