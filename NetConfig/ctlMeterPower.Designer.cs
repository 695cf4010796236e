namespace NetConfig
{
    partial class ctlMeterPower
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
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
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnResetMax = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridPowerTable)).BeginInit();
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridPowerTable
            // 
            this.gridPowerTable.AllowUserToAddRows = false;
            this.gridPowerTable.AllowUserToDeleteRows = false;
            this.gridPowerTable.AllowUserToResizeRows = false;
            this.gridPowerTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.gridPowerTable.Location = new System.Drawing.Point(3, 3);
            this.gridPowerTable.Name = "gridPowerTable";
            this.gridPowerTable.ReadOnly = true;
            this.gridPowerTable.RowHeadersVisible = false;
            this.gridPowerTable.Size = new System.Drawing.Size(583, 337);
            this.gridPowerTable.TabIndex = 0;
            this.gridPowerTable.TabStop = false;
            // 
            // colPhase
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colPhase.DefaultCellStyle = dataGridViewCellStyle1;
            this.colPhase.HeaderText = "Chan";
            this.colPhase.Name = "colPhase";
            this.colPhase.ReadOnly = true;
            this.colPhase.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPhase.Width = 60;
            // 
            // colVoltageLN
            // 
            this.colVoltageLN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N1";
            dataGridViewCellStyle2.NullValue = null;
            this.colVoltageLN.DefaultCellStyle = dataGridViewCellStyle2;
            this.colVoltageLN.HeaderText = "V (L-N)";
            this.colVoltageLN.Name = "colVoltageLN";
            this.colVoltageLN.ReadOnly = true;
            this.colVoltageLN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colVoltageLL
            // 
            this.colVoltageLL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N1";
            dataGridViewCellStyle3.NullValue = null;
            this.colVoltageLL.DefaultCellStyle = dataGridViewCellStyle3;
            this.colVoltageLL.HeaderText = "V (L-L)";
            this.colVoltageLL.Name = "colVoltageLL";
            this.colVoltageLL.ReadOnly = true;
            this.colVoltageLL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colCurrent
            // 
            this.colCurrent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N2";
            dataGridViewCellStyle4.NullValue = null;
            this.colCurrent.DefaultCellStyle = dataGridViewCellStyle4;
            this.colCurrent.HeaderText = "A";
            this.colCurrent.Name = "colCurrent";
            this.colCurrent.ReadOnly = true;
            this.colCurrent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colCurrentMax
            // 
            this.colCurrentMax.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = null;
            this.colCurrentMax.DefaultCellStyle = dataGridViewCellStyle5;
            this.colCurrentMax.HeaderText = "A (max)";
            this.colCurrentMax.Name = "colCurrentMax";
            this.colCurrentMax.ReadOnly = true;
            this.colCurrentMax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colPhaseAngle
            // 
            this.colPhaseAngle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N1";
            dataGridViewCellStyle6.NullValue = null;
            this.colPhaseAngle.DefaultCellStyle = dataGridViewCellStyle6;
            this.colPhaseAngle.HeaderText = "Ph Angle";
            this.colPhaseAngle.Name = "colPhaseAngle";
            this.colPhaseAngle.ReadOnly = true;
            this.colPhaseAngle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colPowerFactor
            // 
            this.colPowerFactor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N3";
            dataGridViewCellStyle7.NullValue = null;
            this.colPowerFactor.DefaultCellStyle = dataGridViewCellStyle7;
            this.colPowerFactor.HeaderText = "Pwr Fac";
            this.colPowerFactor.Name = "colPowerFactor";
            this.colPowerFactor.ReadOnly = true;
            this.colPowerFactor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colPowerReal
            // 
            this.colPowerReal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N3";
            dataGridViewCellStyle8.NullValue = null;
            this.colPowerReal.DefaultCellStyle = dataGridViewCellStyle8;
            this.colPowerReal.HeaderText = "kW";
            this.colPowerReal.Name = "colPowerReal";
            this.colPowerReal.ReadOnly = true;
            this.colPowerReal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colPowerRealMax
            // 
            this.colPowerRealMax.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "N3";
            dataGridViewCellStyle9.NullValue = null;
            this.colPowerRealMax.DefaultCellStyle = dataGridViewCellStyle9;
            this.colPowerRealMax.HeaderText = "kW (max)";
            this.colPowerRealMax.Name = "colPowerRealMax";
            this.colPowerRealMax.ReadOnly = true;
            this.colPowerRealMax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colPowerReactive
            // 
            this.colPowerReactive.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "N3";
            dataGridViewCellStyle10.NullValue = null;
            this.colPowerReactive.DefaultCellStyle = dataGridViewCellStyle10;
            this.colPowerReactive.HeaderText = "kVAR";
            this.colPowerReactive.Name = "colPowerReactive";
            this.colPowerReactive.ReadOnly = true;
            this.colPowerReactive.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colPowerApparent
            // 
            this.colPowerApparent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "N3";
            dataGridViewCellStyle11.NullValue = null;
            this.colPowerApparent.DefaultCellStyle = dataGridViewCellStyle11;
            this.colPowerApparent.HeaderText = "kVA";
            this.colPowerApparent.Name = "colPowerApparent";
            this.colPowerApparent.ReadOnly = true;
            this.colPowerApparent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.label1);
            this.pnlFooter.Controls.Add(this.btnResetMax);
            this.pnlFooter.Controls.Add(this.label2);
            this.pnlFooter.Controls.Add(this.lblFrequency);
            this.pnlFooter.Controls.Add(this.label3);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 346);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(589, 32);
            this.pnlFooter.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Reset";
            // 
            // btnResetMax
            // 
            this.btnResetMax.Location = new System.Drawing.Point(45, 4);
            this.btnResetMax.Name = "btnResetMax";
            this.btnResetMax.Size = new System.Drawing.Size(55, 23);
            this.btnResetMax.TabIndex = 0;
            this.btnResetMax.Text = "Max";
            this.btnResetMax.UseVisualStyleBackColor = true;
            this.btnResetMax.Click += new System.EventHandler(this.btnResetMax_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(433, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Frequency";
            // 
            // lblFrequency
            // 
            this.lblFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFrequency.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFrequency.Location = new System.Drawing.Point(499, 5);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new System.Drawing.Size(60, 23);
            this.lblFrequency.TabIndex = 4;
            this.lblFrequency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(562, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "Hz";
            // 
            // ctlMeterPower
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.gridPowerTable);
            this.Controls.Add(this.pnlFooter);
            this.Name = "ctlMeterPower";
            this.Size = new System.Drawing.Size(589, 378);
            ((System.ComponentModel.ISupportInitialize)(this.gridPowerTable)).EndInit();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView gridPowerTable;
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
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnResetMax;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblFrequency;
        private System.Windows.Forms.Label label3;
    }
}
