namespace NetConfig
{
    partial class ctlMeterSettings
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuPulseWidth = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.numMaxPower = new NetConfig.NumericBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numSystemVoltage = new NetConfig.NumericBox();
            this.label90 = new System.Windows.Forms.Label();
            this.label101 = new System.Windows.Forms.Label();
            this.grpSystem = new System.Windows.Forms.GroupBox();
            this.modConfigPanelWiring = new NetConfig.ctlConfigPanelWiring();
            this.pnlVTSecondary = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.cboVTSecondary = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.numVTPrimary = new NetConfig.NumericBox();
            this.pnlNeutralCT = new System.Windows.Forms.Panel();
            this.numCTPrimaryN = new NetConfig.NumericBox();
            this.mnuCTSizes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCTSize50 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCTSize100 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCTSize200 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCTSize300 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCTSize400 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCTSize800 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCTSize1600 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCTSize2400 = new System.Windows.Forms.ToolStripMenuItem();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblCTUnitN = new System.Windows.Forms.Label();
            this.cboCTSecondaryN = new System.Windows.Forms.ComboBox();
            this.numCTPrimary = new NetConfig.NumericBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblVTPrimaryUnit = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.lblCTUnit = new System.Windows.Forms.Label();
            this.cboCTSecondary = new System.Windows.Forms.ComboBox();
            this.lblVTPrimary = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboNominalFreq = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grpNominalLevels = new System.Windows.Forms.GroupBox();
            this.grpTransformers = new System.Windows.Forms.GroupBox();
            this.mnuPulseWidth.SuspendLayout();
            this.grpSystem.SuspendLayout();
            this.pnlVTSecondary.SuspendLayout();
            this.pnlNeutralCT.SuspendLayout();
            this.mnuCTSizes.SuspendLayout();
            this.grpNominalLevels.SuspendLayout();
            this.grpTransformers.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuPulseWidth
            // 
            this.mnuPulseWidth.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5});
            this.mnuPulseWidth.Name = "mnuPulseWidth";
            this.mnuPulseWidth.Size = new System.Drawing.Size(93, 92);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(92, 22);
            this.toolStripMenuItem2.Text = "50";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(92, 22);
            this.toolStripMenuItem3.Text = "100";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(92, 22);
            this.toolStripMenuItem4.Text = "200";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(92, 22);
            this.toolStripMenuItem5.Text = "300";
            // 
            // numMaxPower
            // 
            this.numMaxPower.BackColor = System.Drawing.SystemColors.Window;
            this.numMaxPower.BackColorHigh = System.Drawing.Color.Gold;
            this.numMaxPower.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numMaxPower.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numMaxPower.Decimals = 1;
            this.numMaxPower.IsZeroOk = true;
            this.numMaxPower.Location = new System.Drawing.Point(11, 133);
            this.numMaxPower.LowerLimit = 0M;
            this.numMaxPower.MaxLength = 13;
            this.numMaxPower.Name = "numMaxPower";
            this.numMaxPower.Size = new System.Drawing.Size(55, 23);
            this.numMaxPower.TabIndex = 2;
            this.numMaxPower.Text = "0.0";
            this.numMaxPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numMaxPower.UpperLimit = 10000000000M;
            this.numMaxPower.Value = 0M;
            this.numMaxPower.ValueChanged += new System.EventHandler(this.numMaxPower_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(69, 137);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(24, 15);
            this.label8.TabIndex = 69;
            this.label8.Text = "kW";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 117);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 15);
            this.label9.TabIndex = 68;
            this.label9.Text = "Max Power";
            // 
            // numSystemVoltage
            // 
            this.numSystemVoltage.BackColor = System.Drawing.SystemColors.Window;
            this.numSystemVoltage.BackColorHigh = System.Drawing.Color.Gold;
            this.numSystemVoltage.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numSystemVoltage.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numSystemVoltage.Decimals = 0;
            this.numSystemVoltage.IsZeroOk = false;
            this.numSystemVoltage.Location = new System.Drawing.Point(11, 89);
            this.numSystemVoltage.LowerLimit = 82M;
            this.numSystemVoltage.MaxLength = 5;
            this.numSystemVoltage.Name = "numSystemVoltage";
            this.numSystemVoltage.Size = new System.Drawing.Size(44, 23);
            this.numSystemVoltage.TabIndex = 1;
            this.numSystemVoltage.Text = "82";
            this.numSystemVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numSystemVoltage.UpperLimit = 32000M;
            this.numSystemVoltage.Value = 82M;
            this.numSystemVoltage.ValueChanged += new System.EventHandler(this.numSystemVoltage_ValueChanged);
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(58, 92);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(14, 15);
            this.label90.TabIndex = 64;
            this.label90.Text = "V";
            this.label90.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label101
            // 
            this.label101.AutoSize = true;
            this.label101.Location = new System.Drawing.Point(8, 73);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(67, 15);
            this.label101.TabIndex = 13;
            this.label101.Text = "Sys Voltage";
            // 
            // grpSystem
            // 
            this.grpSystem.Controls.Add(this.modConfigPanelWiring);
            this.grpSystem.Location = new System.Drawing.Point(3, 3);
            this.grpSystem.Name = "grpSystem";
            this.grpSystem.Size = new System.Drawing.Size(223, 257);
            this.grpSystem.TabIndex = 0;
            this.grpSystem.TabStop = false;
            this.grpSystem.Text = "System Configuration";
            // 
            // modConfigPanelWiring
            // 
            this.modConfigPanelWiring.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.modConfigPanelWiring.BackColor = System.Drawing.SystemColors.Control;
            this.modConfigPanelWiring.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modConfigPanelWiring.Location = new System.Drawing.Point(6, 14);
            this.modConfigPanelWiring.MinimumSize = new System.Drawing.Size(212, 239);
            this.modConfigPanelWiring.Name = "modConfigPanelWiring";
            this.modConfigPanelWiring.Size = new System.Drawing.Size(212, 239);
            this.modConfigPanelWiring.TabIndex = 0;
            this.modConfigPanelWiring.Engage += new System.EventHandler(this.modConfigPanelWiring_Engage);
            this.modConfigPanelWiring.Accept += new System.EventHandler(this.modConfigPanelWiring_Accept);
            this.modConfigPanelWiring.Cancel += new System.EventHandler(this.modConfigPanelWiring_Cancel);
            // 
            // pnlVTSecondary
            // 
            this.pnlVTSecondary.Controls.Add(this.label12);
            this.pnlVTSecondary.Controls.Add(this.cboVTSecondary);
            this.pnlVTSecondary.Controls.Add(this.label13);
            this.pnlVTSecondary.Location = new System.Drawing.Point(85, 17);
            this.pnlVTSecondary.Name = "pnlVTSecondary";
            this.pnlVTSecondary.Size = new System.Drawing.Size(81, 40);
            this.pnlVTSecondary.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(61, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(14, 15);
            this.label12.TabIndex = 79;
            this.label12.Text = "V";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboVTSecondary
            // 
            this.cboVTSecondary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVTSecondary.FormattingEnabled = true;
            this.cboVTSecondary.Location = new System.Drawing.Point(3, 16);
            this.cboVTSecondary.Name = "cboVTSecondary";
            this.cboVTSecondary.Size = new System.Drawing.Size(56, 23);
            this.cboVTSecondary.TabIndex = 0;
            this.cboVTSecondary.SelectedIndexChanged += new System.EventHandler(this.cboVTSecondary_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(0, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(79, 15);
            this.label13.TabIndex = 78;
            this.label13.Text = "VT Secondary";
            // 
            // numVTPrimary
            // 
            this.numVTPrimary.BackColor = System.Drawing.SystemColors.Window;
            this.numVTPrimary.BackColorHigh = System.Drawing.Color.Gold;
            this.numVTPrimary.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numVTPrimary.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numVTPrimary.Decimals = 2;
            this.numVTPrimary.IsZeroOk = false;
            this.numVTPrimary.Location = new System.Drawing.Point(10, 35);
            this.numVTPrimary.LowerLimit = 1M;
            this.numVTPrimary.MaxLength = 6;
            this.numVTPrimary.Name = "numVTPrimary";
            this.numVTPrimary.Size = new System.Drawing.Size(44, 23);
            this.numVTPrimary.TabIndex = 0;
            this.numVTPrimary.Text = "1.00";
            this.numVTPrimary.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numVTPrimary.UpperLimit = 320M;
            this.numVTPrimary.Value = 1M;
            this.numVTPrimary.ValueChanged += new System.EventHandler(this.numPTRatio_ValueChanged);
            // 
            // pnlNeutralCT
            // 
            this.pnlNeutralCT.Controls.Add(this.numCTPrimaryN);
            this.pnlNeutralCT.Controls.Add(this.label4);
            this.pnlNeutralCT.Controls.Add(this.label5);
            this.pnlNeutralCT.Controls.Add(this.lblCTUnitN);
            this.pnlNeutralCT.Controls.Add(this.cboCTSecondaryN);
            this.pnlNeutralCT.Location = new System.Drawing.Point(6, 117);
            this.pnlNeutralCT.Name = "pnlNeutralCT";
            this.pnlNeutralCT.Size = new System.Drawing.Size(160, 39);
            this.pnlNeutralCT.TabIndex = 4;
            // 
            // numCTPrimaryN
            // 
            this.numCTPrimaryN.BackColor = System.Drawing.SystemColors.Window;
            this.numCTPrimaryN.BackColorHigh = System.Drawing.Color.Gold;
            this.numCTPrimaryN.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numCTPrimaryN.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numCTPrimaryN.ContextMenuStrip = this.mnuCTSizes;
            this.numCTPrimaryN.Decimals = 0;
            this.numCTPrimaryN.IsZeroOk = true;
            this.numCTPrimaryN.Location = new System.Drawing.Point(3, 16);
            this.numCTPrimaryN.LowerLimit = 5M;
            this.numCTPrimaryN.MaxLength = 5;
            this.numCTPrimaryN.Name = "numCTPrimaryN";
            this.numCTPrimaryN.Size = new System.Drawing.Size(44, 23);
            this.numCTPrimaryN.TabIndex = 0;
            this.numCTPrimaryN.Text = "5";
            this.numCTPrimaryN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCTPrimaryN.UpperLimit = 32000M;
            this.numCTPrimaryN.Value = 5M;
            this.numCTPrimaryN.ValueChanged += new System.EventHandler(this.numCTPrimaryN_ValueChanged);
            // 
            // mnuCTSizes
            // 
            this.mnuCTSizes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCTSize50,
            this.mnuCTSize100,
            this.mnuCTSize200,
            this.mnuCTSize300,
            this.mnuCTSize400,
            this.mnuCTSize800,
            this.mnuCTSize1600,
            this.mnuCTSize2400});
            this.mnuCTSizes.Name = "mnuMeterCTSizes";
            this.mnuCTSizes.Size = new System.Drawing.Size(99, 180);
            this.mnuCTSizes.Click += new System.EventHandler(this.mnuCTSize_Click);
            // 
            // mnuCTSize50
            // 
            this.mnuCTSize50.Name = "mnuCTSize50";
            this.mnuCTSize50.Size = new System.Drawing.Size(98, 22);
            this.mnuCTSize50.Text = "50";
            // 
            // mnuCTSize100
            // 
            this.mnuCTSize100.Name = "mnuCTSize100";
            this.mnuCTSize100.Size = new System.Drawing.Size(98, 22);
            this.mnuCTSize100.Text = "100";
            // 
            // mnuCTSize200
            // 
            this.mnuCTSize200.Name = "mnuCTSize200";
            this.mnuCTSize200.Size = new System.Drawing.Size(98, 22);
            this.mnuCTSize200.Text = "200";
            // 
            // mnuCTSize300
            // 
            this.mnuCTSize300.Name = "mnuCTSize300";
            this.mnuCTSize300.Size = new System.Drawing.Size(98, 22);
            this.mnuCTSize300.Text = "300";
            // 
            // mnuCTSize400
            // 
            this.mnuCTSize400.Name = "mnuCTSize400";
            this.mnuCTSize400.Size = new System.Drawing.Size(98, 22);
            this.mnuCTSize400.Text = "400";
            // 
            // mnuCTSize800
            // 
            this.mnuCTSize800.Name = "mnuCTSize800";
            this.mnuCTSize800.Size = new System.Drawing.Size(98, 22);
            this.mnuCTSize800.Text = "800";
            // 
            // mnuCTSize1600
            // 
            this.mnuCTSize1600.Name = "mnuCTSize1600";
            this.mnuCTSize1600.Size = new System.Drawing.Size(98, 22);
            this.mnuCTSize1600.Text = "1600";
            // 
            // mnuCTSize2400
            // 
            this.mnuCTSize2400.Name = "mnuCTSize2400";
            this.mnuCTSize2400.Size = new System.Drawing.Size(98, 22);
            this.mnuCTSize2400.Text = "2400";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 13);
            this.label4.TabIndex = 67;
            this.label4.Text = "Neutral CT";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(49, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 15);
            this.label5.TabIndex = 69;
            this.label5.Text = "A";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCTUnitN
            // 
            this.lblCTUnitN.AutoSize = true;
            this.lblCTUnitN.Location = new System.Drawing.Point(139, 19);
            this.lblCTUnitN.Name = "lblCTUnitN";
            this.lblCTUnitN.Size = new System.Drawing.Size(14, 15);
            this.lblCTUnitN.TabIndex = 70;
            this.lblCTUnitN.Text = "V";
            this.lblCTUnitN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboCTSecondaryN
            // 
            this.cboCTSecondaryN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCTSecondaryN.FormattingEnabled = true;
            this.cboCTSecondaryN.Location = new System.Drawing.Point(81, 15);
            this.cboCTSecondaryN.Name = "cboCTSecondaryN";
            this.cboCTSecondaryN.Size = new System.Drawing.Size(56, 23);
            this.cboCTSecondaryN.TabIndex = 1;
            this.cboCTSecondaryN.SelectedIndexChanged += new System.EventHandler(this.cboCTSecondaryN_SelectedIndexChanged);
            // 
            // numCTPrimary
            // 
            this.numCTPrimary.BackColor = System.Drawing.SystemColors.Window;
            this.numCTPrimary.BackColorHigh = System.Drawing.Color.Gold;
            this.numCTPrimary.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numCTPrimary.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numCTPrimary.ContextMenuStrip = this.mnuCTSizes;
            this.numCTPrimary.Decimals = 0;
            this.numCTPrimary.IsZeroOk = true;
            this.numCTPrimary.Location = new System.Drawing.Point(9, 89);
            this.numCTPrimary.LowerLimit = 5M;
            this.numCTPrimary.MaxLength = 5;
            this.numCTPrimary.Name = "numCTPrimary";
            this.numCTPrimary.Size = new System.Drawing.Size(44, 23);
            this.numCTPrimary.TabIndex = 2;
            this.numCTPrimary.Text = "5";
            this.numCTPrimary.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCTPrimary.UpperLimit = 32000M;
            this.numCTPrimary.Value = 5M;
            this.numCTPrimary.ValueChanged += new System.EventHandler(this.numCTPrimary_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(84, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 15);
            this.label7.TabIndex = 12;
            this.label7.Text = "CT Secondary";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 73);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 15);
            this.label6.TabIndex = 11;
            this.label6.Text = "CT Size";
            // 
            // lblVTPrimaryUnit
            // 
            this.lblVTPrimaryUnit.AutoSize = true;
            this.lblVTPrimaryUnit.Location = new System.Drawing.Point(56, 39);
            this.lblVTPrimaryUnit.Name = "lblVTPrimaryUnit";
            this.lblVTPrimaryUnit.Size = new System.Drawing.Size(16, 15);
            this.lblVTPrimaryUnit.TabIndex = 70;
            this.lblVTPrimaryUnit.Text = ":1";
            this.lblVTPrimaryUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(55, 93);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(15, 15);
            this.label37.TabIndex = 63;
            this.label37.Text = "A";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCTUnit
            // 
            this.lblCTUnit.AutoSize = true;
            this.lblCTUnit.Location = new System.Drawing.Point(145, 92);
            this.lblCTUnit.Name = "lblCTUnit";
            this.lblCTUnit.Size = new System.Drawing.Size(14, 15);
            this.lblCTUnit.TabIndex = 64;
            this.lblCTUnit.Text = "V";
            this.lblCTUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboCTSecondary
            // 
            this.cboCTSecondary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCTSecondary.FormattingEnabled = true;
            this.cboCTSecondary.Location = new System.Drawing.Point(87, 88);
            this.cboCTSecondary.Name = "cboCTSecondary";
            this.cboCTSecondary.Size = new System.Drawing.Size(56, 23);
            this.cboCTSecondary.TabIndex = 3;
            this.cboCTSecondary.SelectedIndexChanged += new System.EventHandler(this.cboCTSecondary_SelectedIndexChanged);
            // 
            // lblVTPrimary
            // 
            this.lblVTPrimary.AutoSize = true;
            this.lblVTPrimary.Location = new System.Drawing.Point(10, 19);
            this.lblVTPrimary.Name = "lblVTPrimary";
            this.lblVTPrimary.Size = new System.Drawing.Size(51, 15);
            this.lblVTPrimary.TabIndex = 10;
            this.lblVTPrimary.Text = "PT Ratio";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(59, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 15);
            this.label2.TabIndex = 73;
            this.label2.Text = "Hz";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboNominalFreq
            // 
            this.cboNominalFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNominalFreq.FormattingEnabled = true;
            this.cboNominalFreq.Location = new System.Drawing.Point(13, 34);
            this.cboNominalFreq.Name = "cboNominalFreq";
            this.cboNominalFreq.Size = new System.Drawing.Size(44, 23);
            this.cboNominalFreq.TabIndex = 0;
            this.cboNominalFreq.SelectedIndexChanged += new System.EventHandler(this.cboNominalFreq_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 15);
            this.label1.TabIndex = 72;
            this.label1.Text = "Frequency";
            // 
            // grpNominalLevels
            // 
            this.grpNominalLevels.Controls.Add(this.numSystemVoltage);
            this.grpNominalLevels.Controls.Add(this.numMaxPower);
            this.grpNominalLevels.Controls.Add(this.label8);
            this.grpNominalLevels.Controls.Add(this.cboNominalFreq);
            this.grpNominalLevels.Controls.Add(this.label9);
            this.grpNominalLevels.Controls.Add(this.label90);
            this.grpNominalLevels.Controls.Add(this.label1);
            this.grpNominalLevels.Controls.Add(this.label101);
            this.grpNominalLevels.Controls.Add(this.label2);
            this.grpNominalLevels.Location = new System.Drawing.Point(410, 3);
            this.grpNominalLevels.Name = "grpNominalLevels";
            this.grpNominalLevels.Size = new System.Drawing.Size(102, 164);
            this.grpNominalLevels.TabIndex = 2;
            this.grpNominalLevels.TabStop = false;
            this.grpNominalLevels.Text = "Nominal Levels";
            // 
            // grpTransformers
            // 
            this.grpTransformers.Controls.Add(this.pnlVTSecondary);
            this.grpTransformers.Controls.Add(this.numVTPrimary);
            this.grpTransformers.Controls.Add(this.lblVTPrimary);
            this.grpTransformers.Controls.Add(this.pnlNeutralCT);
            this.grpTransformers.Controls.Add(this.cboCTSecondary);
            this.grpTransformers.Controls.Add(this.lblCTUnit);
            this.grpTransformers.Controls.Add(this.numCTPrimary);
            this.grpTransformers.Controls.Add(this.label37);
            this.grpTransformers.Controls.Add(this.label7);
            this.grpTransformers.Controls.Add(this.lblVTPrimaryUnit);
            this.grpTransformers.Controls.Add(this.label6);
            this.grpTransformers.Location = new System.Drawing.Point(232, 3);
            this.grpTransformers.Name = "grpTransformers";
            this.grpTransformers.Size = new System.Drawing.Size(172, 164);
            this.grpTransformers.TabIndex = 1;
            this.grpTransformers.TabStop = false;
            this.grpTransformers.Text = "VTs and CTs";
            // 
            // ctlMeterSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.grpTransformers);
            this.Controls.Add(this.grpNominalLevels);
            this.Controls.Add(this.grpSystem);
            this.Name = "ctlMeterSettings";
            this.Size = new System.Drawing.Size(519, 267);
            this.Tag = "3";
            this.mnuPulseWidth.ResumeLayout(false);
            this.grpSystem.ResumeLayout(false);
            this.pnlVTSecondary.ResumeLayout(false);
            this.pnlVTSecondary.PerformLayout();
            this.pnlNeutralCT.ResumeLayout(false);
            this.pnlNeutralCT.PerformLayout();
            this.mnuCTSizes.ResumeLayout(false);
            this.grpNominalLevels.ResumeLayout(false);
            this.grpNominalLevels.PerformLayout();
            this.grpTransformers.ResumeLayout(false);
            this.grpTransformers.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private NetConfig.NumericBox numMaxPower;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private NetConfig.NumericBox numSystemVoltage;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.Label label101;
        private System.Windows.Forms.GroupBox grpSystem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboNominalFreq;
        private System.Windows.Forms.Label label1;
        private NetConfig.NumericBox numCTPrimary;
        private NetConfig.NumericBox numVTPrimary;
        private System.Windows.Forms.Label lblVTPrimaryUnit;
        private System.Windows.Forms.Label lblCTUnit;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox cboCTSecondary;
        private System.Windows.Forms.Label lblVTPrimary;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ContextMenuStrip mnuPulseWidth;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ContextMenuStrip mnuCTSizes;
        private System.Windows.Forms.ToolStripMenuItem mnuCTSize50;
        private System.Windows.Forms.ToolStripMenuItem mnuCTSize100;
        private System.Windows.Forms.ToolStripMenuItem mnuCTSize200;
        private System.Windows.Forms.ToolStripMenuItem mnuCTSize300;
        private System.Windows.Forms.ToolStripMenuItem mnuCTSize400;
        private System.Windows.Forms.ToolStripMenuItem mnuCTSize800;
        private System.Windows.Forms.ToolStripMenuItem mnuCTSize1600;
        private System.Windows.Forms.ToolStripMenuItem mnuCTSize2400;
        private NetConfig.ctlConfigPanelWiring modConfigPanelWiring;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cboVTSecondary;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox grpNominalLevels;
        private System.Windows.Forms.Panel pnlVTSecondary;
        private System.Windows.Forms.Panel pnlNeutralCT;
        private NetConfig.NumericBox numCTPrimaryN;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblCTUnitN;
        private System.Windows.Forms.ComboBox cboCTSecondaryN;
        private System.Windows.Forms.GroupBox grpTransformers;
    }
}
