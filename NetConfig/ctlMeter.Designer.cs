namespace NetConfig
{
    partial class ctlMeter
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
            this.tabMeter = new System.Windows.Forms.TabControl();
            this.tabMeterOverview = new System.Windows.Forms.TabPage();
            this.modMeterOverview = new NetConfig.ctlMeterOverview();
            this.tabMeterMCMBoard = new System.Windows.Forms.TabPage();
            this.modMeterMCMBoard = new NetConfig.ctlMeterMCMBoard();
            this.tabMeterSettings = new System.Windows.Forms.TabPage();
            this.modMeterSettings = new NetConfig.ctlMeterSettings();
            this.tabMeterDemand = new System.Windows.Forms.TabPage();
            this.modMeterDemand = new NetConfig.ctlMeterDemand();
            this.tabMeterAlarms = new System.Windows.Forms.TabPage();
            this.modMeterAlarms = new NetConfig.ctlMeterAlarms();
            this.tabMeterVoltage = new System.Windows.Forms.TabPage();
            this.modMeterVoltage = new NetConfig.ctlMeterVoltage();
            this.tabMeterCircuitSettings = new System.Windows.Forms.TabPage();
            this.modMeterCircuitSettings = new NetConfig.ctlMeterCircuitSettings();
            this.tabMeterCircuitReadings = new System.Windows.Forms.TabPage();
            this.modMeterCircuitReadings = new NetConfig.ctlMeterCircuitReadings();
            this.tabMeterReadings = new System.Windows.Forms.TabPage();
            this.modMeterReadings = new NetConfig.ctlMeterReadings();
            this.tabMeterLogging = new System.Windows.Forms.TabPage();
            this.modMeterLogging = new NetConfig.ctlMeterLogging();
            this.tabMeter.SuspendLayout();
            this.tabMeterOverview.SuspendLayout();
            this.tabMeterMCMBoard.SuspendLayout();
            this.tabMeterSettings.SuspendLayout();
            this.tabMeterDemand.SuspendLayout();
            this.tabMeterAlarms.SuspendLayout();
            this.tabMeterVoltage.SuspendLayout();
            this.tabMeterCircuitSettings.SuspendLayout();
            this.tabMeterCircuitReadings.SuspendLayout();
            this.tabMeterReadings.SuspendLayout();
            this.tabMeterLogging.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMeter
            // 
            this.tabMeter.Controls.Add(this.tabMeterOverview);
            this.tabMeter.Controls.Add(this.tabMeterMCMBoard);
            this.tabMeter.Controls.Add(this.tabMeterSettings);
            this.tabMeter.Controls.Add(this.tabMeterDemand);
            this.tabMeter.Controls.Add(this.tabMeterAlarms);
            this.tabMeter.Controls.Add(this.tabMeterVoltage);
            this.tabMeter.Controls.Add(this.tabMeterCircuitSettings);
            this.tabMeter.Controls.Add(this.tabMeterCircuitReadings);
            this.tabMeter.Controls.Add(this.tabMeterReadings);
            this.tabMeter.Controls.Add(this.tabMeterLogging);
            this.tabMeter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMeter.Location = new System.Drawing.Point(0, 0);
            this.tabMeter.Name = "tabMeter";
            this.tabMeter.SelectedIndex = 0;
            this.tabMeter.Size = new System.Drawing.Size(597, 404);
            this.tabMeter.TabIndex = 8;
            this.tabMeter.SelectedIndexChanged += new System.EventHandler(this.tabMeter_SelectedIndexChanged);
            // 
            // tabMeterOverview
            // 
            this.tabMeterOverview.BackColor = System.Drawing.SystemColors.Control;
            this.tabMeterOverview.Controls.Add(this.modMeterOverview);
            this.tabMeterOverview.Location = new System.Drawing.Point(4, 22);
            this.tabMeterOverview.Name = "tabMeterOverview";
            this.tabMeterOverview.Size = new System.Drawing.Size(589, 378);
            this.tabMeterOverview.TabIndex = 16;
            this.tabMeterOverview.Text = "Overview";
            this.tabMeterOverview.Leave += new System.EventHandler(this.tabMeter_Leave);
            // 
            // modMeterOverview
            // 
            this.modMeterOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modMeterOverview.Location = new System.Drawing.Point(0, 0);
            this.modMeterOverview.Name = "modMeterOverview";
            this.modMeterOverview.Size = new System.Drawing.Size(589, 378);
            this.modMeterOverview.TabIndex = 0;
            // 
            // tabMeterMCMBoard
            // 
            this.tabMeterMCMBoard.BackColor = System.Drawing.SystemColors.Control;
            this.tabMeterMCMBoard.Controls.Add(this.modMeterMCMBoard);
            this.tabMeterMCMBoard.Location = new System.Drawing.Point(4, 22);
            this.tabMeterMCMBoard.Name = "tabMeterMCMBoard";
            this.tabMeterMCMBoard.Size = new System.Drawing.Size(589, 378);
            this.tabMeterMCMBoard.TabIndex = 10;
            this.tabMeterMCMBoard.Text = "Board Settings";
            this.tabMeterMCMBoard.Leave += new System.EventHandler(this.tabMeter_Leave);
            // 
            // modMeterMCMBoard
            // 
            this.modMeterMCMBoard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modMeterMCMBoard.Location = new System.Drawing.Point(0, 0);
            this.modMeterMCMBoard.Name = "modMeterMCMBoard";
            this.modMeterMCMBoard.Size = new System.Drawing.Size(589, 378);
            this.modMeterMCMBoard.TabIndex = 0;
            // 
            // tabMeterSettings
            // 
            this.tabMeterSettings.BackColor = System.Drawing.SystemColors.Control;
            this.tabMeterSettings.Controls.Add(this.modMeterSettings);
            this.tabMeterSettings.Location = new System.Drawing.Point(4, 22);
            this.tabMeterSettings.Name = "tabMeterSettings";
            this.tabMeterSettings.Size = new System.Drawing.Size(589, 378);
            this.tabMeterSettings.TabIndex = 13;
            this.tabMeterSettings.Text = "Meter Settings";
            this.tabMeterSettings.Leave += new System.EventHandler(this.tabMeter_Leave);
            // 
            // modMeterSettings
            // 
            this.modMeterSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modMeterSettings.Location = new System.Drawing.Point(0, 0);
            this.modMeterSettings.Name = "modMeterSettings";
            this.modMeterSettings.Size = new System.Drawing.Size(589, 378);
            this.modMeterSettings.TabIndex = 0;
            // 
            // tabMeterDemand
            // 
            this.tabMeterDemand.BackColor = System.Drawing.SystemColors.Control;
            this.tabMeterDemand.Controls.Add(this.modMeterDemand);
            this.tabMeterDemand.Location = new System.Drawing.Point(4, 22);
            this.tabMeterDemand.Name = "tabMeterDemand";
            this.tabMeterDemand.Size = new System.Drawing.Size(589, 378);
            this.tabMeterDemand.TabIndex = 5;
            this.tabMeterDemand.Text = "Demand";
            this.tabMeterDemand.Leave += new System.EventHandler(this.tabMeter_Leave);
            // 
            // modMeterDemand
            // 
            this.modMeterDemand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modMeterDemand.Location = new System.Drawing.Point(0, 0);
            this.modMeterDemand.Name = "modMeterDemand";
            this.modMeterDemand.Size = new System.Drawing.Size(589, 378);
            this.modMeterDemand.TabIndex = 0;
            // 
            // tabMeterAlarms
            // 
            this.tabMeterAlarms.BackColor = System.Drawing.SystemColors.Control;
            this.tabMeterAlarms.Controls.Add(this.modMeterAlarms);
            this.tabMeterAlarms.Location = new System.Drawing.Point(4, 22);
            this.tabMeterAlarms.Name = "tabMeterAlarms";
            this.tabMeterAlarms.Size = new System.Drawing.Size(589, 378);
            this.tabMeterAlarms.TabIndex = 4;
            this.tabMeterAlarms.Text = "Alarms";
            this.tabMeterAlarms.Leave += new System.EventHandler(this.tabMeter_Leave);
            // 
            // modMeterAlarms
            // 
            this.modMeterAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modMeterAlarms.Location = new System.Drawing.Point(0, 0);
            this.modMeterAlarms.Name = "modMeterAlarms";
            this.modMeterAlarms.Size = new System.Drawing.Size(589, 378);
            this.modMeterAlarms.TabIndex = 0;
            // 
            // tabMeterVoltage
            // 
            this.tabMeterVoltage.BackColor = System.Drawing.SystemColors.Control;
            this.tabMeterVoltage.Controls.Add(this.modMeterVoltage);
            this.tabMeterVoltage.Location = new System.Drawing.Point(4, 22);
            this.tabMeterVoltage.Name = "tabMeterVoltage";
            this.tabMeterVoltage.Size = new System.Drawing.Size(589, 378);
            this.tabMeterVoltage.TabIndex = 15;
            this.tabMeterVoltage.Text = "Voltage";
            this.tabMeterVoltage.Leave += new System.EventHandler(this.tabMeter_Leave);
            // 
            // modMeterVoltage
            // 
            this.modMeterVoltage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modMeterVoltage.Location = new System.Drawing.Point(0, 0);
            this.modMeterVoltage.Name = "modMeterVoltage";
            this.modMeterVoltage.Size = new System.Drawing.Size(589, 378);
            this.modMeterVoltage.TabIndex = 0;
            // 
            // tabMeterCircuitSettings
            // 
            this.tabMeterCircuitSettings.BackColor = System.Drawing.SystemColors.Control;
            this.tabMeterCircuitSettings.Controls.Add(this.modMeterCircuitSettings);
            this.tabMeterCircuitSettings.Location = new System.Drawing.Point(4, 22);
            this.tabMeterCircuitSettings.Name = "tabMeterCircuitSettings";
            this.tabMeterCircuitSettings.Size = new System.Drawing.Size(589, 378);
            this.tabMeterCircuitSettings.TabIndex = 11;
            this.tabMeterCircuitSettings.Text = "Circuit Settings";
            this.tabMeterCircuitSettings.Leave += new System.EventHandler(this.tabMeter_Leave);
            // 
            // modMeterCircuitSettings
            // 
            this.modMeterCircuitSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modMeterCircuitSettings.Location = new System.Drawing.Point(0, 0);
            this.modMeterCircuitSettings.Name = "modMeterCircuitSettings";
            this.modMeterCircuitSettings.Size = new System.Drawing.Size(589, 378);
            this.modMeterCircuitSettings.TabIndex = 0;
            this.modMeterCircuitSettings.CircuitSelected += new NetConfig.ctlMeterBase.CircuitSelectedHandler(this.modMeterMCMCircuit_CircuitSelected);
            // 
            // tabMeterCircuitReadings
            // 
            this.tabMeterCircuitReadings.BackColor = System.Drawing.SystemColors.Control;
            this.tabMeterCircuitReadings.Controls.Add(this.modMeterCircuitReadings);
            this.tabMeterCircuitReadings.Location = new System.Drawing.Point(4, 22);
            this.tabMeterCircuitReadings.Name = "tabMeterCircuitReadings";
            this.tabMeterCircuitReadings.Size = new System.Drawing.Size(589, 378);
            this.tabMeterCircuitReadings.TabIndex = 12;
            this.tabMeterCircuitReadings.Text = "Circuit Readings";
            this.tabMeterCircuitReadings.Leave += new System.EventHandler(this.tabMeter_Leave);
            // 
            // modMeterCircuitReadings
            // 
            this.modMeterCircuitReadings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modMeterCircuitReadings.Location = new System.Drawing.Point(0, 0);
            this.modMeterCircuitReadings.Name = "modMeterCircuitReadings";
            this.modMeterCircuitReadings.Size = new System.Drawing.Size(589, 378);
            this.modMeterCircuitReadings.TabIndex = 0;
            this.modMeterCircuitReadings.CircuitSelected += new NetConfig.ctlMeterBase.CircuitSelectedHandler(this.modMeterMCMCircuit_CircuitSelected);
            // 
            // tabMeterReadings
            // 
            this.tabMeterReadings.BackColor = System.Drawing.SystemColors.Control;
            this.tabMeterReadings.Controls.Add(this.modMeterReadings);
            this.tabMeterReadings.Location = new System.Drawing.Point(4, 22);
            this.tabMeterReadings.Name = "tabMeterReadings";
            this.tabMeterReadings.Size = new System.Drawing.Size(589, 378);
            this.tabMeterReadings.TabIndex = 14;
            this.tabMeterReadings.Text = "Circuit Readings";
            this.tabMeterReadings.Leave += new System.EventHandler(this.tabMeter_Leave);
            // 
            // modMeterReadings
            // 
            this.modMeterReadings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modMeterReadings.Location = new System.Drawing.Point(0, 0);
            this.modMeterReadings.Name = "modMeterReadings";
            this.modMeterReadings.Size = new System.Drawing.Size(589, 378);
            this.modMeterReadings.TabIndex = 0;
            // 
            // tabMeterLogging
            // 
            this.tabMeterLogging.BackColor = System.Drawing.SystemColors.Control;
            this.tabMeterLogging.Controls.Add(this.modMeterLogging);
            this.tabMeterLogging.Location = new System.Drawing.Point(4, 22);
            this.tabMeterLogging.Name = "tabMeterLogging";
            this.tabMeterLogging.Size = new System.Drawing.Size(589, 378);
            this.tabMeterLogging.TabIndex = 9;
            this.tabMeterLogging.Text = "Logging";
            this.tabMeterLogging.Leave += new System.EventHandler(this.tabMeter_Leave);
            // 
            // modMeterLogging
            // 
            this.modMeterLogging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modMeterLogging.Location = new System.Drawing.Point(0, 0);
            this.modMeterLogging.Name = "modMeterLogging";
            this.modMeterLogging.Size = new System.Drawing.Size(589, 378);
            this.modMeterLogging.TabIndex = 0;
            // 
            // ctlMeter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tabMeter);
            this.Name = "ctlMeter";
            this.Size = new System.Drawing.Size(597, 404);
            this.tabMeter.ResumeLayout(false);
            this.tabMeterOverview.ResumeLayout(false);
            this.tabMeterMCMBoard.ResumeLayout(false);
            this.tabMeterSettings.ResumeLayout(false);
            this.tabMeterDemand.ResumeLayout(false);
            this.tabMeterAlarms.ResumeLayout(false);
            this.tabMeterVoltage.ResumeLayout(false);
            this.tabMeterCircuitSettings.ResumeLayout(false);
            this.tabMeterCircuitReadings.ResumeLayout(false);
            this.tabMeterReadings.ResumeLayout(false);
            this.tabMeterLogging.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabMeter;
        private System.Windows.Forms.TabPage tabMeterAlarms;
        private ctlMeterAlarms modMeterAlarms;
        private System.Windows.Forms.TabPage tabMeterLogging;
        private ctlMeterLogging modMeterLogging;
        private System.Windows.Forms.TabPage tabMeterMCMBoard;
        private System.Windows.Forms.TabPage tabMeterCircuitSettings;
        private System.Windows.Forms.TabPage tabMeterCircuitReadings;
        private System.Windows.Forms.TabPage tabMeterSettings;
        private System.Windows.Forms.TabPage tabMeterReadings;
        private ctlMeterMCMBoard modMeterMCMBoard;
        private ctlMeterCircuitSettings modMeterCircuitSettings;
        private ctlMeterCircuitReadings modMeterCircuitReadings;
        private ctlMeterSettings modMeterSettings;
        private ctlMeterReadings modMeterReadings;
        private System.Windows.Forms.TabPage tabMeterDemand;
        private ctlMeterDemand modMeterDemand;
        private System.Windows.Forms.TabPage tabMeterVoltage;
        private ctlMeterVoltage modMeterVoltage;
        private System.Windows.Forms.TabPage tabMeterOverview;
        private ctlMeterOverview modMeterOverview;
    }
}
