#pragma warning disable 1591


namespace NetConfig
{
    partial class ctlMeterEnergy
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
            // Releases components only when disposing explicitly, not from a finalizer.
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grpEnergyPulse = new System.Windows.Forms.GroupBox();
            this.tabPulseConfigs = new System.Windows.Forms.TabControl();
            this.tabPulseOutput1 = new System.Windows.Forms.TabPage();
            this.modConfigPulse1 = new NetConfig.ctlConfigPanelPulse();
            this.tabPulseOutput2 = new System.Windows.Forms.TabPage();
            this.modConfigPulse2 = new NetConfig.ctlConfigPanelPulse();
            this.tabPulseOutput3 = new System.Windows.Forms.TabPage();
            this.modConfigPulse3 = new NetConfig.ctlConfigPanelPulse();
            this.tabPulseOutput4 = new System.Windows.Forms.TabPage();
            this.modConfigPulse4 = new NetConfig.ctlConfigPanelPulse();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.lblTimeLabel = new System.Windows.Forms.Label();
            this.lblResetCount = new System.Windows.Forms.Label();
            this.btnResetEnergy = new System.Windows.Forms.Button();
            this.lblResetTime = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.gridEnergyTable = new System.Windows.Forms.DataGridView();
            this.colEnergyLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnergyActive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnergyReactive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnergyApparent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnergyPhaseA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnergyPhaseB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnergyPhaseC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpPulseCounters = new System.Windows.Forms.GroupBox();
            this.lblPulseCounter4 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblPulseCounter3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblPulseCounter1 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblPulseCounter2 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.btnPulseCountersReset = new System.Windows.Forms.Button();
            this.lblTableMessage = new System.Windows.Forms.Label();
            this.grpEnergyPulse.SuspendLayout();
            this.tabPulseConfigs.SuspendLayout();
            this.tabPulseOutput1.SuspendLayout();
            this.tabPulseOutput2.SuspendLayout();
            this.tabPulseOutput3.SuspendLayout();
            this.tabPulseOutput4.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEnergyTable)).BeginInit();
            this.grpPulseCounters.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpEnergyPulse
            // 
            this.grpEnergyPulse.Controls.Add(this.tabPulseConfigs);
            this.grpEnergyPulse.Location = new System.Drawing.Point(3, 3);
            this.grpEnergyPulse.Name = "grpEnergyPulse";
            this.grpEnergyPulse.Size = new System.Drawing.Size(219, 170);
            this.grpEnergyPulse.TabIndex = 0;
            this.grpEnergyPulse.TabStop = false;
            this.grpEnergyPulse.Text = "Energy Pulse Output";
            // 
            // tabPulseConfigs
            // 
            this.tabPulseConfigs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabPulseConfigs.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabPulseConfigs.Controls.Add(this.tabPulseOutput1);
            this.tabPulseConfigs.Controls.Add(this.tabPulseOutput2);
            this.tabPulseConfigs.Controls.Add(this.tabPulseOutput3);
            this.tabPulseConfigs.Controls.Add(this.tabPulseOutput4);
            this.tabPulseConfigs.Location = new System.Drawing.Point(7, 22);
            this.tabPulseConfigs.Multiline = true;
            this.tabPulseConfigs.Name = "tabPulseConfigs";
            this.tabPulseConfigs.SelectedIndex = 0;
            this.tabPulseConfigs.Size = new System.Drawing.Size(206, 148);
            this.tabPulseConfigs.TabIndex = 5;
            // 
            // tabPulseOutput1
            // 
            this.tabPulseOutput1.Controls.Add(this.modConfigPulse1);
            this.tabPulseOutput1.Location = new System.Drawing.Point(4, 27);
            this.tabPulseOutput1.Name = "tabPulseOutput1";
            this.tabPulseOutput1.Size = new System.Drawing.Size(198, 117);
            this.tabPulseOutput1.TabIndex = 0;
            this.tabPulseOutput1.Text = "1";
            this.tabPulseOutput1.UseVisualStyleBackColor = true;
            // 
            // modConfigPulse1
            // 
            this.modConfigPulse1.BackColor = System.Drawing.SystemColors.Control;
            this.modConfigPulse1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modConfigPulse1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modConfigPulse1.Location = new System.Drawing.Point(0, 0);
            this.modConfigPulse1.Name = "modConfigPulse1";
            this.modConfigPulse1.Size = new System.Drawing.Size(198, 117);
            this.modConfigPulse1.TabIndex = 0;
            this.modConfigPulse1.Tag = (object)0;
            this.modConfigPulse1.Engage += new System.EventHandler(this.modConfigPanel_Engage);
            this.modConfigPulse1.Accept += new System.EventHandler(this.modConfigPanel_Accept);
            this.modConfigPulse1.Cancel += new System.EventHandler(this.modConfigPanel_Cancel);
            // 
            // tabPulseOutput2
            // 
            this.tabPulseOutput2.Controls.Add(this.modConfigPulse2);
            this.tabPulseOutput2.Location = new System.Drawing.Point(4, 27);
            this.tabPulseOutput2.Name = "tabPulseOutput2";
            this.tabPulseOutput2.Size = new System.Drawing.Size(198, 117);
            this.tabPulseOutput2.TabIndex = 1;
            this.tabPulseOutput2.Text = "2";
            this.tabPulseOutput2.UseVisualStyleBackColor = true;
            // 
            // modConfigPulse2
            // 
            this.modConfigPulse2.BackColor = System.Drawing.SystemColors.Control;
            this.modConfigPulse2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modConfigPulse2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modConfigPulse2.Location = new System.Drawing.Point(0, 0);
            this.modConfigPulse2.Name = "modConfigPulse2";
            this.modConfigPulse2.Size = new System.Drawing.Size(198, 117);
            this.modConfigPulse2.TabIndex = 0;
            this.modConfigPulse2.Tag = (object)1;
            this.modConfigPulse2.Engage += new System.EventHandler(this.modConfigPanel_Engage);
            this.modConfigPulse2.Accept += new System.EventHandler(this.modConfigPanel_Accept);
            this.modConfigPulse2.Cancel += new System.EventHandler(this.modConfigPanel_Cancel);
            // 
            // tabPulseOutput3
            // 
            this.tabPulseOutput3.Controls.Add(this.modConfigPulse3);
            this.tabPulseOutput3.Location = new System.Drawing.Point(4, 27);
            this.tabPulseOutput3.Name = "tabPulseOutput3";
            this.tabPulseOutput3.Size = new System.Drawing.Size(198, 117);
            this.tabPulseOutput3.TabIndex = 2;
            this.tabPulseOutput3.Text = "3";
            this.tabPulseOutput3.UseVisualStyleBackColor = true;
            // 
            // modConfigPulse3
            // 
            this.modConfigPulse3.BackColor = System.Drawing.SystemColors.Control;
            this.modConfigPulse3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modConfigPulse3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modConfigPulse3.Location = new System.Drawing.Point(0, 0);
            this.modConfigPulse3.Name = "modConfigPulse3";
            this.modConfigPulse3.Size = new System.Drawing.Size(198, 117);
            this.modConfigPulse3.TabIndex = 0;
            this.modConfigPulse3.Tag = (object)2;
            this.modConfigPulse3.Engage += new System.EventHandler(this.modConfigPanel_Engage);
            this.modConfigPulse3.Accept += new System.EventHandler(this.modConfigPanel_Accept);
            this.modConfigPulse3.Cancel += new System.EventHandler(this.modConfigPanel_Cancel);
            // 
            // tabPulseOutput4
            // 
            this.tabPulseOutput4.Controls.Add(this.modConfigPulse4);
            this.tabPulseOutput4.Location = new System.Drawing.Point(4, 27);
            this.tabPulseOutput4.Name = "tabPulseOutput4";
            this.tabPulseOutput4.Size = new System.Drawing.Size(198, 117);
            this.tabPulseOutput4.TabIndex = 3;
            this.tabPulseOutput4.Text = "4";
            this.tabPulseOutput4.UseVisualStyleBackColor = true;
            // 
            // modConfigPulse4
            // 
            this.modConfigPulse4.BackColor = System.Drawing.SystemColors.Control;
            this.modConfigPulse4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modConfigPulse4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modConfigPulse4.Location = new System.Drawing.Point(0, 0);
            this.modConfigPulse4.Name = "modConfigPulse4";
            this.modConfigPulse4.Size = new System.Drawing.Size(198, 117);
            this.modConfigPulse4.TabIndex = 0;
            this.modConfigPulse4.Tag = (object)3;
            this.modConfigPulse4.Engage += new System.EventHandler(this.modConfigPanel_Engage);
            this.modConfigPulse4.Accept += new System.EventHandler(this.modConfigPanel_Accept);
            this.modConfigPulse4.Cancel += new System.EventHandler(this.modConfigPanel_Cancel);
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.lblTimeLabel);
            this.pnlFooter.Controls.Add(this.lblResetCount);
            this.pnlFooter.Controls.Add(this.btnResetEnergy);
            this.pnlFooter.Controls.Add(this.lblResetTime);
            this.pnlFooter.Controls.Add(this.label21);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 314);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(479, 32);
            this.pnlFooter.TabIndex = 3;
            // 
            // lblTimeLabel
            // 
            this.lblTimeLabel.Location = new System.Drawing.Point(237, 0);
            this.lblTimeLabel.Name = "lblTimeLabel";
            this.lblTimeLabel.Size = new System.Drawing.Size(45, 32);
            this.lblTimeLabel.TabIndex = 0;
            this.lblTimeLabel.Text = "Time- stamp";
            this.lblTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblResetCount
            // 
            this.lblResetCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblResetCount.Location = new System.Drawing.Point(129, 5);
            this.lblResetCount.Name = "lblResetCount";
            this.lblResetCount.Size = new System.Drawing.Size(92, 23);
            this.lblResetCount.TabIndex = 83;
            this.lblResetCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnResetEnergy
            // 
            this.btnResetEnergy.Location = new System.Drawing.Point(3, 3);
            this.btnResetEnergy.Name = "btnResetEnergy";
            this.btnResetEnergy.Size = new System.Drawing.Size(62, 27);
            this.btnResetEnergy.TabIndex = 0;
            this.btnResetEnergy.Text = "Reset";
            this.btnResetEnergy.UseVisualStyleBackColor = true;
            this.btnResetEnergy.Click += new System.EventHandler(this.btnResetEnergy_Click);
            // 
            // lblResetTime
            // 
            this.lblResetTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblResetTime.Location = new System.Drawing.Point(287, 0);
            this.lblResetTime.Name = "lblResetTime";
            this.lblResetTime.Size = new System.Drawing.Size(151, 32);
            this.lblResetTime.TabIndex = 78;
            this.lblResetTime.Text = "30 Apr 2013  23:55:02";
            this.lblResetTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(76, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(49, 32);
            this.label21.TabIndex = 80;
            this.label21.Text = "Count";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gridEnergyTable
            // 
            this.gridEnergyTable.AllowUserToAddRows = false;
            this.gridEnergyTable.AllowUserToDeleteRows = false;
            this.gridEnergyTable.AllowUserToResizeRows = false;
            this.gridEnergyTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridEnergyTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEnergyTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colEnergyLabel,
            this.colEnergyActive,
            this.colEnergyReactive,
            this.colEnergyApparent,
            this.colEnergyPhaseA,
            this.colEnergyPhaseB,
            this.colEnergyPhaseC});
            this.gridEnergyTable.Location = new System.Drawing.Point(3, 179);
            this.gridEnergyTable.Name = "gridEnergyTable";
            this.gridEnergyTable.RowHeadersVisible = false;
            this.gridEnergyTable.Size = new System.Drawing.Size(472, 129);
            this.gridEnergyTable.TabIndex = 2;
            this.gridEnergyTable.TabStop = false;
            this.gridEnergyTable.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridEnergyTable_ColumnHeaderMouseClick);
            // 
            // colEnergyLabel
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colEnergyLabel.DefaultCellStyle = dataGridViewCellStyle1;
            this.colEnergyLabel.HeaderText = "Energy";
            this.colEnergyLabel.Name = "colEnergyLabel";
            this.colEnergyLabel.ReadOnly = true;
            this.colEnergyLabel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colEnergyLabel.Width = 60;
            // 
            // colEnergyActive
            // 
            this.colEnergyActive.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N3";
            dataGridViewCellStyle2.NullValue = null;
            this.colEnergyActive.DefaultCellStyle = dataGridViewCellStyle2;
            this.colEnergyActive.HeaderText = "kWh";
            this.colEnergyActive.Name = "colEnergyActive";
            this.colEnergyActive.ReadOnly = true;
            this.colEnergyActive.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colEnergyReactive
            // 
            this.colEnergyReactive.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N3";
            dataGridViewCellStyle3.NullValue = null;
            this.colEnergyReactive.DefaultCellStyle = dataGridViewCellStyle3;
            this.colEnergyReactive.HeaderText = "kVARh";
            this.colEnergyReactive.Name = "colEnergyReactive";
            this.colEnergyReactive.ReadOnly = true;
            this.colEnergyReactive.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colEnergyApparent
            // 
            this.colEnergyApparent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N3";
            dataGridViewCellStyle4.NullValue = null;
            this.colEnergyApparent.DefaultCellStyle = dataGridViewCellStyle4;
            this.colEnergyApparent.HeaderText = "kVAh";
            this.colEnergyApparent.Name = "colEnergyApparent";
            this.colEnergyApparent.ReadOnly = true;
            this.colEnergyApparent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colEnergyPhaseA
            // 
            this.colEnergyPhaseA.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N3";
            this.colEnergyPhaseA.DefaultCellStyle = dataGridViewCellStyle5;
            this.colEnergyPhaseA.HeaderText = "Phase A";
            this.colEnergyPhaseA.Name = "colEnergyPhaseA";
            this.colEnergyPhaseA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colEnergyPhaseB
            // 
            this.colEnergyPhaseB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N3";
            this.colEnergyPhaseB.DefaultCellStyle = dataGridViewCellStyle6;
            this.colEnergyPhaseB.HeaderText = "Phase B";
            this.colEnergyPhaseB.Name = "colEnergyPhaseB";
            this.colEnergyPhaseB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colEnergyPhaseC
            // 
            this.colEnergyPhaseC.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N3";
            this.colEnergyPhaseC.DefaultCellStyle = dataGridViewCellStyle7;
            this.colEnergyPhaseC.HeaderText = "Phase C";
            this.colEnergyPhaseC.Name = "colEnergyPhaseC";
            this.colEnergyPhaseC.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // grpPulseCounters
            // 
            this.grpPulseCounters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPulseCounters.Controls.Add(this.lblPulseCounter4);
            this.grpPulseCounters.Controls.Add(this.label4);
            this.grpPulseCounters.Controls.Add(this.lblPulseCounter3);
            this.grpPulseCounters.Controls.Add(this.label2);
            this.grpPulseCounters.Controls.Add(this.lblPulseCounter1);
            this.grpPulseCounters.Controls.Add(this.label15);
            this.grpPulseCounters.Controls.Add(this.lblPulseCounter2);
            this.grpPulseCounters.Controls.Add(this.label20);
            this.grpPulseCounters.Controls.Add(this.btnPulseCountersReset);
            this.grpPulseCounters.Location = new System.Drawing.Point(337, 3);
            this.grpPulseCounters.Name = "grpPulseCounters";
            this.grpPulseCounters.Size = new System.Drawing.Size(138, 170);
            this.grpPulseCounters.TabIndex = 1;
            this.grpPulseCounters.TabStop = false;
            this.grpPulseCounters.Text = "Pulse Counters";
            // 
            // lblPulseCounter4
            // 
            this.lblPulseCounter4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPulseCounter4.Location = new System.Drawing.Point(33, 104);
            this.lblPulseCounter4.Name = "lblPulseCounter4";
            this.lblPulseCounter4.Size = new System.Drawing.Size(92, 23);
            this.lblPulseCounter4.TabIndex = 73;
            this.lblPulseCounter4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(16, 15);
            this.label4.TabIndex = 74;
            this.label4.Text = "4:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPulseCounter3
            // 
            this.lblPulseCounter3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPulseCounter3.Location = new System.Drawing.Point(33, 76);
            this.lblPulseCounter3.Name = "lblPulseCounter3";
            this.lblPulseCounter3.Size = new System.Drawing.Size(92, 23);
            this.lblPulseCounter3.TabIndex = 71;
            this.lblPulseCounter3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 15);
            this.label2.TabIndex = 72;
            this.label2.Text = "3:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPulseCounter1
            // 
            this.lblPulseCounter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPulseCounter1.Location = new System.Drawing.Point(33, 21);
            this.lblPulseCounter1.Name = "lblPulseCounter1";
            this.lblPulseCounter1.Size = new System.Drawing.Size(92, 23);
            this.lblPulseCounter1.TabIndex = 67;
            this.lblPulseCounter1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(9, 25);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(16, 15);
            this.label15.TabIndex = 69;
            this.label15.Text = "1:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPulseCounter2
            // 
            this.lblPulseCounter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPulseCounter2.Location = new System.Drawing.Point(33, 48);
            this.lblPulseCounter2.Name = "lblPulseCounter2";
            this.lblPulseCounter2.Size = new System.Drawing.Size(92, 23);
            this.lblPulseCounter2.TabIndex = 68;
            this.lblPulseCounter2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(9, 53);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(16, 15);
            this.label20.TabIndex = 70;
            this.label20.Text = "2:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPulseCountersReset
            // 
            this.btnPulseCountersReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPulseCountersReset.Location = new System.Drawing.Point(46, 137);
            this.btnPulseCountersReset.Name = "btnPulseCountersReset";
            this.btnPulseCountersReset.Size = new System.Drawing.Size(68, 27);
            this.btnPulseCountersReset.TabIndex = 0;
            this.btnPulseCountersReset.Text = "Reset";
            this.btnPulseCountersReset.UseVisualStyleBackColor = true;
            this.btnPulseCountersReset.Click += new System.EventHandler(this.btnPulseCountersReset_Click);
            // 
            // lblTableMessage
            // 
            this.lblTableMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTableMessage.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTableMessage.Location = new System.Drawing.Point(228, 15);
            this.lblTableMessage.Name = "lblTableMessage";
            this.lblTableMessage.Size = new System.Drawing.Size(102, 158);
            this.lblTableMessage.TabIndex = 91;
            this.lblTableMessage.Text = "Message goes here";
            this.lblTableMessage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctlMeterEnergy
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblTableMessage);
            this.Controls.Add(this.grpPulseCounters);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.gridEnergyTable);
            this.Controls.Add(this.grpEnergyPulse);
            this.Name = "ctlMeterEnergy";
            this.Size = new System.Drawing.Size(479, 346);
            this.Resize += new System.EventHandler(this.ctlMeterEnergy_Resize);
            this.grpEnergyPulse.ResumeLayout(false);
            this.tabPulseConfigs.ResumeLayout(false);
            this.tabPulseOutput1.ResumeLayout(false);
            this.tabPulseOutput2.ResumeLayout(false);
            this.tabPulseOutput3.ResumeLayout(false);
            this.tabPulseOutput4.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEnergyTable)).EndInit();
            this.grpPulseCounters.ResumeLayout(false);
            this.grpPulseCounters.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpEnergyPulse;
        private System.Windows.Forms.TabControl tabPulseConfigs;
        private System.Windows.Forms.TabPage tabPulseOutput1;
        /// <summary>
        /// These four panels are collected in lstConfigPanels in this order. Their Tag values 0 to
        /// 3 match their tab positions.
        /// </summary>
        private ctlConfigPanelPulse modConfigPulse1;
        private System.Windows.Forms.TabPage tabPulseOutput2;
        private ctlConfigPanelPulse modConfigPulse2;
        private System.Windows.Forms.TabPage tabPulseOutput3;
        private ctlConfigPanelPulse modConfigPulse3;
        private System.Windows.Forms.TabPage tabPulseOutput4;
        private ctlConfigPanelPulse modConfigPulse4;
        private System.Windows.Forms.Panel pnlFooter;
        /// <summary>
        /// Its text switches between reset timestamp and snapshot at run time, so the designer text
        /// is only a placeholder.
        /// </summary>
        private System.Windows.Forms.Label lblTimeLabel;
        private System.Windows.Forms.Label lblResetCount;
        private System.Windows.Forms.Button btnResetEnergy;
        /// <summary>
        /// Filled at run time with the reset or snapshot time. Its design-time text is a sample
        /// only.
        /// </summary>
        private System.Windows.Forms.Label lblResetTime;
        private System.Windows.Forms.Label label21;
        /// <summary>
        /// Column order matters: the label column must be first, and the summary columns must come
        /// before the phase columns.
        /// </summary>
        private System.Windows.Forms.DataGridView gridEnergyTable;
        private System.Windows.Forms.GroupBox grpPulseCounters;
        private System.Windows.Forms.Label lblPulseCounter1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblPulseCounter2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button btnPulseCountersReset;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEnergyLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEnergyActive;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEnergyReactive;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEnergyApparent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEnergyPhaseA;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEnergyPhaseB;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEnergyPhaseC;
        private System.Windows.Forms.Label lblPulseCounter4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblPulseCounter3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTableMessage;
    }
}
#pragma warning restore 1591
