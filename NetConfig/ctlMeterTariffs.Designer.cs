namespace NetConfig
{
	partial class ctlMeterTariffs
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
			if (disposing && (components != null)) {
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
			this.pnlActiveRate = new System.Windows.Forms.Panel();
			this.cboActiveRate = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.modConfigPanelTariff = new NetConfig.ctlConfigPanelTariff();
			this.tabTariffSchedules = new System.Windows.Forms.TabControl();
			this.tabTariffRate1 = new System.Windows.Forms.TabPage();
			this.modConfigPanelSchedule1 = new NetConfig.ctlConfigPanelSchedule();
			this.tabTariffRate2 = new System.Windows.Forms.TabPage();
			this.modConfigPanelSchedule2 = new NetConfig.ctlConfigPanelSchedule();
			this.tabTariffRate3 = new System.Windows.Forms.TabPage();
			this.modConfigPanelSchedule3 = new NetConfig.ctlConfigPanelSchedule();
			this.tabTariffRate4 = new System.Windows.Forms.TabPage();
			this.modConfigPanelSchedule4 = new NetConfig.ctlConfigPanelSchedule();
			this.pnlFooter = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.cboViewRate = new System.Windows.Forms.ComboBox();
			this.btnResetEnergy = new System.Windows.Forms.Button();
			this.gridEnergyTable = new System.Windows.Forms.DataGridView();
			this.colEnergyLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colEnergyActive = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colEnergyReactive = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colEnergyApparent = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.grpSchedule = new System.Windows.Forms.GroupBox();
			this.pnlActiveRate.SuspendLayout();
			this.tabTariffSchedules.SuspendLayout();
			this.tabTariffRate1.SuspendLayout();
			this.tabTariffRate2.SuspendLayout();
			this.tabTariffRate3.SuspendLayout();
			this.tabTariffRate4.SuspendLayout();
			this.pnlFooter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridEnergyTable)).BeginInit();
			this.grpSchedule.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlActiveRate
			// 
			this.pnlActiveRate.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.pnlActiveRate.Controls.Add(this.cboActiveRate);
			this.pnlActiveRate.Controls.Add(this.label2);
			this.pnlActiveRate.Location = new System.Drawing.Point(561, 112);
			this.pnlActiveRate.Name = "pnlActiveRate";
			this.pnlActiveRate.Size = new System.Drawing.Size(70, 51);
			this.pnlActiveRate.TabIndex = 2;
			// 
			// cboActiveRate
			// 
			this.cboActiveRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboActiveRate.FormattingEnabled = true;
			this.cboActiveRate.Location = new System.Drawing.Point(5, 23);
			this.cboActiveRate.Name = "cboActiveRate";
			this.cboActiveRate.Size = new System.Drawing.Size(60, 23);
			this.cboActiveRate.TabIndex = 0;
			this.cboActiveRate.SelectedIndexChanged += new System.EventHandler(this.cboActiveRate_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(0, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 15);
			this.label2.TabIndex = 4;
			this.label2.Text = "Active Rate";
			// 
			// modConfigPanelTariff
			// 
			this.modConfigPanelTariff.BackColor = System.Drawing.SystemColors.Control;
			this.modConfigPanelTariff.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.modConfigPanelTariff.Location = new System.Drawing.Point(3, 3);
			this.modConfigPanelTariff.Name = "modConfigPanelTariff";
			this.modConfigPanelTariff.Size = new System.Drawing.Size(175, 161);
			this.modConfigPanelTariff.TabIndex = 0;
			this.modConfigPanelTariff.Engage += new System.EventHandler(this.modTariffConfig_Engage);
			this.modConfigPanelTariff.Accept += new System.EventHandler(this.modTariffConfig_Accept);
			this.modConfigPanelTariff.Cancel += new System.EventHandler(this.modTariffConfig_Cancel);
			// 
			// tabTariffSchedules
			// 
			this.tabTariffSchedules.Appearance = System.Windows.Forms.TabAppearance.Buttons;
			this.tabTariffSchedules.Controls.Add(this.tabTariffRate1);
			this.tabTariffSchedules.Controls.Add(this.tabTariffRate2);
			this.tabTariffSchedules.Controls.Add(this.tabTariffRate3);
			this.tabTariffSchedules.Controls.Add(this.tabTariffRate4);
			this.tabTariffSchedules.Location = new System.Drawing.Point(7, 18);
			this.tabTariffSchedules.Name = "tabTariffSchedules";
			this.tabTariffSchedules.SelectedIndex = 0;
			this.tabTariffSchedules.Size = new System.Drawing.Size(368, 146);
			this.tabTariffSchedules.TabIndex = 0;
			// 
			// tabTariffRate1
			// 
			this.tabTariffRate1.Controls.Add(this.modConfigPanelSchedule1);
			this.tabTariffRate1.Location = new System.Drawing.Point(4, 27);
			this.tabTariffRate1.Name = "tabTariffRate1";
			this.tabTariffRate1.Padding = new System.Windows.Forms.Padding(3);
			this.tabTariffRate1.Size = new System.Drawing.Size(360, 115);
			this.tabTariffRate1.TabIndex = 0;
			this.tabTariffRate1.Text = "Rate 1";
			this.tabTariffRate1.UseVisualStyleBackColor = true;
			// 
			// modConfigPanelSchedule1
			// 
			this.modConfigPanelSchedule1.BackColor = System.Drawing.SystemColors.Control;
			this.modConfigPanelSchedule1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.modConfigPanelSchedule1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.modConfigPanelSchedule1.Location = new System.Drawing.Point(3, 3);
			this.modConfigPanelSchedule1.Name = "modConfigPanelSchedule1";
			this.modConfigPanelSchedule1.Size = new System.Drawing.Size(354, 109);
			this.modConfigPanelSchedule1.TabIndex = 0;
			this.modConfigPanelSchedule1.Engage += new System.EventHandler(this.modTariffSchedule_Engage);
			this.modConfigPanelSchedule1.Accept += new System.EventHandler(this.modTariffSchedule_Accept);
			this.modConfigPanelSchedule1.Cancel += new System.EventHandler(this.modTariffSchedule_Cancel);
			// 
			// tabTariffRate2
			// 
			this.tabTariffRate2.Controls.Add(this.modConfigPanelSchedule2);
			this.tabTariffRate2.Location = new System.Drawing.Point(4, 27);
			this.tabTariffRate2.Name = "tabTariffRate2";
			this.tabTariffRate2.Padding = new System.Windows.Forms.Padding(3);
			this.tabTariffRate2.Size = new System.Drawing.Size(360, 115);
			this.tabTariffRate2.TabIndex = 1;
			this.tabTariffRate2.Text = "Rate 2";
			this.tabTariffRate2.UseVisualStyleBackColor = true;
			// 
			// modConfigPanelSchedule2
			// 
			this.modConfigPanelSchedule2.BackColor = System.Drawing.SystemColors.Control;
			this.modConfigPanelSchedule2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.modConfigPanelSchedule2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.modConfigPanelSchedule2.Location = new System.Drawing.Point(3, 3);
			this.modConfigPanelSchedule2.Name = "modConfigPanelSchedule2";
			this.modConfigPanelSchedule2.Size = new System.Drawing.Size(354, 109);
			this.modConfigPanelSchedule2.TabIndex = 0;
			this.modConfigPanelSchedule2.Engage += new System.EventHandler(this.modTariffSchedule_Engage);
			this.modConfigPanelSchedule2.Accept += new System.EventHandler(this.modTariffSchedule_Accept);
			this.modConfigPanelSchedule2.Cancel += new System.EventHandler(this.modTariffSchedule_Cancel);
			// 
			// tabTariffRate3
			// 
			this.tabTariffRate3.Controls.Add(this.modConfigPanelSchedule3);
			this.tabTariffRate3.Location = new System.Drawing.Point(4, 27);
			this.tabTariffRate3.Name = "tabTariffRate3";
			this.tabTariffRate3.Size = new System.Drawing.Size(360, 115);
			this.tabTariffRate3.TabIndex = 2;
			this.tabTariffRate3.Text = "Rate 3";
			this.tabTariffRate3.UseVisualStyleBackColor = true;
			// 
			// modConfigPanelSchedule3
			// 
			this.modConfigPanelSchedule3.BackColor = System.Drawing.SystemColors.Control;
			this.modConfigPanelSchedule3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.modConfigPanelSchedule3.Location = new System.Drawing.Point(3, 3);
			this.modConfigPanelSchedule3.Name = "modConfigPanelSchedule3";
			this.modConfigPanelSchedule3.Size = new System.Drawing.Size(402, 117);
			this.modConfigPanelSchedule3.TabIndex = 0;
			this.modConfigPanelSchedule3.Engage += new System.EventHandler(this.modTariffSchedule_Engage);
			this.modConfigPanelSchedule3.Accept += new System.EventHandler(this.modTariffSchedule_Accept);
			this.modConfigPanelSchedule3.Cancel += new System.EventHandler(this.modTariffSchedule_Cancel);
			// 
			// tabTariffRate4
			// 
			this.tabTariffRate4.Controls.Add(this.modConfigPanelSchedule4);
			this.tabTariffRate4.Location = new System.Drawing.Point(4, 27);
			this.tabTariffRate4.Name = "tabTariffRate4";
			this.tabTariffRate4.Size = new System.Drawing.Size(360, 115);
			this.tabTariffRate4.TabIndex = 3;
			this.tabTariffRate4.Text = "Rate 4";
			this.tabTariffRate4.UseVisualStyleBackColor = true;
			// 
			// modConfigPanelSchedule4
			// 
			this.modConfigPanelSchedule4.BackColor = System.Drawing.SystemColors.Control;
			this.modConfigPanelSchedule4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.modConfigPanelSchedule4.Location = new System.Drawing.Point(3, 3);
			this.modConfigPanelSchedule4.Name = "modConfigPanelSchedule4";
			this.modConfigPanelSchedule4.Size = new System.Drawing.Size(402, 117);
			this.modConfigPanelSchedule4.TabIndex = 0;
			this.modConfigPanelSchedule4.Engage += new System.EventHandler(this.modTariffSchedule_Engage);
			this.modConfigPanelSchedule4.Accept += new System.EventHandler(this.modTariffSchedule_Accept);
			this.modConfigPanelSchedule4.Cancel += new System.EventHandler(this.modTariffSchedule_Cancel);
			// 
			// pnlFooter
			// 
			this.pnlFooter.Controls.Add(this.label1);
			this.pnlFooter.Controls.Add(this.cboViewRate);
			this.pnlFooter.Controls.Add(this.btnResetEnergy);
			this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlFooter.Location = new System.Drawing.Point(0, 340);
			this.pnlFooter.Name = "pnlFooter";
			this.pnlFooter.Size = new System.Drawing.Size(635, 32);
			this.pnlFooter.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(499, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(58, 15);
			this.label1.TabIndex = 8;
			this.label1.Text = "View Rate";
			// 
			// cboViewRate
			// 
			this.cboViewRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cboViewRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboViewRate.FormattingEnabled = true;
			this.cboViewRate.Location = new System.Drawing.Point(571, 3);
			this.cboViewRate.Name = "cboViewRate";
			this.cboViewRate.Size = new System.Drawing.Size(60, 23);
			this.cboViewRate.TabIndex = 1;
			this.cboViewRate.SelectedIndexChanged += new System.EventHandler(this.cboViewRate_SelectedIndexChanged);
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
            this.colEnergyApparent});
			this.gridEnergyTable.Location = new System.Drawing.Point(3, 173);
			this.gridEnergyTable.Name = "gridEnergyTable";
			this.gridEnergyTable.RowHeadersVisible = false;
			this.gridEnergyTable.Size = new System.Drawing.Size(628, 157);
			this.gridEnergyTable.TabIndex = 3;
			this.gridEnergyTable.TabStop = false;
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
			// grpSchedule
			// 
			this.grpSchedule.Controls.Add(this.tabTariffSchedules);
			this.grpSchedule.Location = new System.Drawing.Point(184, 3);
			this.grpSchedule.Name = "grpSchedule";
			this.grpSchedule.Size = new System.Drawing.Size(373, 161);
			this.grpSchedule.TabIndex = 1;
			this.grpSchedule.TabStop = false;
			this.grpSchedule.Text = "Schedule";
			// 
			// ctlMeterTariffs
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.grpSchedule);
			this.Controls.Add(this.pnlActiveRate);
			this.Controls.Add(this.pnlFooter);
			this.Controls.Add(this.modConfigPanelTariff);
			this.Controls.Add(this.gridEnergyTable);
			this.Name = "ctlMeterTariffs";
			this.Size = new System.Drawing.Size(635, 372);
			this.Resize += new System.EventHandler(this.ctlMeterTariffs_Resize);
			this.pnlActiveRate.ResumeLayout(false);
			this.pnlActiveRate.PerformLayout();
			this.tabTariffSchedules.ResumeLayout(false);
			this.tabTariffRate1.ResumeLayout(false);
			this.tabTariffRate2.ResumeLayout(false);
			this.tabTariffRate3.ResumeLayout(false);
			this.tabTariffRate4.ResumeLayout(false);
			this.pnlFooter.ResumeLayout(false);
			this.pnlFooter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridEnergyTable)).EndInit();
			this.grpSchedule.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel pnlActiveRate;
		private System.Windows.Forms.ComboBox cboActiveRate;
		private System.Windows.Forms.Label label2;
		private ctlConfigPanelTariff modConfigPanelTariff;
		private System.Windows.Forms.TabControl tabTariffSchedules;
		private System.Windows.Forms.TabPage tabTariffRate1;
		private ctlConfigPanelSchedule modConfigPanelSchedule1;
		private System.Windows.Forms.TabPage tabTariffRate2;
		private ctlConfigPanelSchedule modConfigPanelSchedule2;
		private System.Windows.Forms.TabPage tabTariffRate3;
		private ctlConfigPanelSchedule modConfigPanelSchedule3;
		private System.Windows.Forms.TabPage tabTariffRate4;
		private ctlConfigPanelSchedule modConfigPanelSchedule4;
		private System.Windows.Forms.Panel pnlFooter;
		private System.Windows.Forms.Button btnResetEnergy;
		private System.Windows.Forms.DataGridView gridEnergyTable;
		private System.Windows.Forms.DataGridViewTextBoxColumn colEnergyLabel;
		private System.Windows.Forms.DataGridViewTextBoxColumn colEnergyActive;
		private System.Windows.Forms.DataGridViewTextBoxColumn colEnergyReactive;
		private System.Windows.Forms.DataGridViewTextBoxColumn colEnergyApparent;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboViewRate;
		private System.Windows.Forms.GroupBox grpSchedule;
	}
}
