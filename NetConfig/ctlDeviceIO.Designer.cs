namespace NetConfig
{
    partial class ctlDeviceIO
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
            this.tabMeterTieredAlarms = new System.Windows.Forms.TabPage();
            this.modMeterTieredAlarms = new NetConfig.ctlMeterTieredAlarms();
            this.tabMeterAlarm = new System.Windows.Forms.TabPage();
            this.modMeterAlarms = new NetConfig.ctlMeterAlarm();
            this.tabMeterVoltage = new System.Windows.Forms.TabPage();
            this.modMeterVoltage = new NetConfig.ctlMeterVoltage();
            this.tabMeterPower = new System.Windows.Forms.TabPage();
            this.modMeterPower = new NetConfig.ctlMeterPower();
            this.tabMeterEnergy = new System.Windows.Forms.TabPage();
            this.modMeterEnergy = new NetConfig.ctlMeterEnergy();
            this.tabMeterTariffs = new System.Windows.Forms.TabPage();
            this.modMeterTariffs = new NetConfig.ctlMeterTariffs();
            this.tabMeterCircuitSettings = new System.Windows.Forms.TabPage();
            this.modMeterCircuitSettings = new NetConfig.ctlMeterCircuitSettings();
            this.tabMeterCircuitReadings = new System.Windows.Forms.TabPage();
            this.modMeterCircuitReadings = new NetConfig.ctlMeterCircuitReadings();
            this.tabMeterLogging = new System.Windows.Forms.TabPage();
            this.modMeterLogging = new NetConfig.ctlMeterLogging();
            this.tabMeter.SuspendLayout();
            this.tabMeterOverview.SuspendLayout();
            this.tabMeterMCMBoard.SuspendLayout();
            this.tabMeterSettings.SuspendLayout();
            this.tabMeterDemand.SuspendLayout();
            this.tabMeterTieredAlarms.SuspendLayout();
            this.tabMeterAlarm.SuspendLayout();
            this.tabMeterVoltage.SuspendLayout();
            this.tabMeterPower.SuspendLayout();
            this.tabMeterEnergy.SuspendLayout();
            this.tabMeterTariffs.SuspendLayout();
            this.tabMeterCircuitSettings.SuspendLayout();
            this.tabMeterCircuitReadings.SuspendLayout();
            this.tabMeterLogging.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMeter
            // 
            this.tabMeter.Controls.Add(this.tabMeterOverview);
            this.tabMeter.Controls.Add(this.tabMeterMCMBoard);
            this.tabMeter.Controls.Add(this.tabMeterSettings);
            this.tabMeter.Controls.Add(this.tabMeterDemand);
            this.tabMeter.Controls.Add(this.tabMeterTieredAlarms);
            this.tabMeter.Controls.Add(this.tabMeterAlarm);
            this.tabMeter.Controls.Add(this.tabMeterVoltage);
            this.tabMeter.Controls.Add(this.tabMeterPower);
            this.tabMeter.Controls.Add(this.tabMeterEnergy);
            this.tabMeter.Controls.Add(this.tabMeterTariffs);
            this.tabMeter.Controls.Add(this.tabMeterCircuitSettings);
            this.tabMeter.Controls.Add(this.tabMeterCircuitReadings);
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
            this.tabMeterOverview.Location = new System.Drawing.Point(4, 24);
            this.tabMeterOverview.Name = "tabMeterOverview";
            this.tabMeterOverview.Size = new System.Drawing.Size(589, 376);
            this.tabMeterOverview.TabIndex = 16;
            this.tabMeterOverview.Text = "Overview";
            this.tabMeterOverview.Leave += new System.EventHandler(this.tabMeter_Leave);
            // 
            // modMeterOverview
            // 
            this.modMeterOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modMeterOverview.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modMeterOverview.Location = new System.Drawing.Point(0, 0);
            this.modMeterOverview.Name = "modMeterOverview";
            this.modMeterOverview.Size = new System.Drawing.Size(589, 376);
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
            this.modMeterMCMBoard.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.modMeterSettings.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modMeterSettings.Location = new System.Drawing.Point(0, 0);
            this.modMeterSettings.Name = "modMeterSettings";
            this.modMeterSettings.Size = new System.Drawing.Size(589, 378);
            this.modMeterSettings.TabIndex = 0;
            this.modMeterSettings.Tag = "3";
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
            this.modMeterDemand.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modMeterDemand.Location = new System.Drawing.Point(0, 0);
            this.modMeterDemand.Name = "modMeterDemand";
            this.modMeterDemand.Size = new System.Drawing.Size(589, 378);
            this.modMeterDemand.TabIndex = 0;
            // 
            // tabMeterTieredAlarms
            // 
            this.tabMeterTieredAlarms.BackColor = System.Drawing.SystemColors.Control;
            this.tabMeterTieredAlarms.Controls.Add(this.modMeterTieredAlarms);
            this.tabMeterTieredAlarms.Location = new System.Drawing.Point(4, 22);
            this.tabMeterTieredAlarms.Name = "tabMeterTieredAlarms";
            this.tabMeterTieredAlarms.Size = new System.Drawing.Size(589, 378);
            this.tabMeterTieredAlarms.TabIndex = 4;
            this.tabMeterTieredAlarms.Text = "Alarms";
            this.tabMeterTieredAlarms.Leave += new System.EventHandler(this.tabMeter_Leave);
            // 
            // modMeterTieredAlarms
            // 
            this.modMeterTieredAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modMeterTieredAlarms.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modMeterTieredAlarms.Location = new System.Drawing.Point(0, 0);
            this.modMeterTieredAlarms.Name = "modMeterTieredAlarms";
            this.modMeterTieredAlarms.Size = new System.Drawing.Size(589, 378);
            this.modMeterTieredAlarms.TabIndex = 0;
            // 
            // tabMeterAlarm
            // 
            this.tabMeterAlarm.BackColor = System.Drawing.SystemColors.Control;
            this.tabMeterAlarm.Controls.Add(this.modMeterAlarms);
            this.tabMeterAlarm.Location = new System.Drawing.Point(4, 22);
            this.tabMeterAlarm.Name = "tabMeterAlarm";
            this.tabMeterAlarm.Size = new System.Drawing.Size(589, 378);
            this.tabMeterAlarm.TabIndex = 18;
            this.tabMeterAlarm.Text = "Alarms";
            // 
            // modMeterAlarms
            // 
            this.modMeterAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modMeterAlarms.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modMeterAlarms.Location = new System.Drawing.Point(0, 0);
            this.modMeterAlarms.Name = "modMeterAlarms";
            this.modMeterAlarms.Size = new System.Drawing.Size(589, 378);
            this.modMeterAlarms.TabIndex = 0;
            // 
            // tabMeterVoltage
            // 
            this.tabMeterVoltage.BackColor = System.Drawing.SystemColors.Control;
            this.tabMeterVoltage.Controls.Add(this.modMeterVoltage);
            this.tabMeterVoltage.Location = new System.Drawing.Point(4, 24);
            this.tabMeterVoltage.Name = "tabMeterVoltage";
            this.tabMeterVoltage.Size = new System.Drawing.Size(589, 376);
            this.tabMeterVoltage.TabIndex = 15;
            this.tabMeterVoltage.Text = "Voltage";
            this.tabMeterVoltage.Leave += new System.EventHandler(this.tabMeter_Leave);
            // 
            // modMeterVoltage
            // 
            this.modMeterVoltage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modMeterVoltage.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modMeterVoltage.Location = new System.Drawing.Point(0, 0);
            this.modMeterVoltage.Name = "modMeterVoltage";
            this.modMeterVoltage.Size = new System.Drawing.Size(589, 376);
            this.modMeterVoltage.TabIndex = 0;
            // 
            // tabMeterPower
            // 
            this.tabMeterPower.BackColor = System.Drawing.SystemColors.Control;
            this.tabMeterPower.Controls.Add(this.modMeterPower);
            this.tabMeterPower.Location = new System.Drawing.Point(4, 22);
            this.tabMeterPower.Name = "tabMeterPower";
            this.tabMeterPower.Size = new System.Drawing.Size(589, 378);
            this.tabMeterPower.TabIndex = 14;
            this.tabMeterPower.Text = "Power";
            this.tabMeterPower.Leave += new System.EventHandler(this.tabMeter_Leave);
            // 
            // modMeterPower
            // 
            this.modMeterPower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modMeterPower.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modMeterPower.Location = new System.Drawing.Point(0, 0);
            this.modMeterPower.Name = "modMeterPower";
            this.modMeterPower.Size = new System.Drawing.Size(589, 378);
            this.modMeterPower.TabIndex = 0;
            // 
            // tabMeterEnergy
            // 
            this.tabMeterEnergy.BackColor = System.Drawing.SystemColors.Control;
            this.tabMeterEnergy.Controls.Add(this.modMeterEnergy);
            this.tabMeterEnergy.Location = new System.Drawing.Point(4, 22);
            this.tabMeterEnergy.Name = "tabMeterEnergy";
            this.tabMeterEnergy.Size = new System.Drawing.Size(589, 378);
            this.tabMeterEnergy.TabIndex = 17;
            this.tabMeterEnergy.Text = "Energy";
            // 
            // modMeterEnergy
            // 
            this.modMeterEnergy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modMeterEnergy.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modMeterEnergy.Location = new System.Drawing.Point(0, 0);
            this.modMeterEnergy.Name = "modMeterEnergy";
            this.modMeterEnergy.Size = new System.Drawing.Size(589, 378);
            this.modMeterEnergy.TabIndex = 0;
            // 
            // tabMeterTariffs
            // 
            this.tabMeterTariffs.BackColor = System.Drawing.SystemColors.Control;
            this.tabMeterTariffs.Controls.Add(this.modMeterTariffs);
            this.tabMeterTariffs.Location = new System.Drawing.Point(4, 22);
            this.tabMeterTariffs.Name = "tabMeterTariffs";
            this.tabMeterTariffs.Size = new System.Drawing.Size(589, 378);
            this.tabMeterTariffs.TabIndex = 19;
            this.tabMeterTariffs.Text = "Tariffs";
            // 
            // modMeterTariffs
            // 
            this.modMeterTariffs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modMeterTariffs.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modMeterTariffs.Location = new System.Drawing.Point(0, 0);
            this.modMeterTariffs.Name = "modMeterTariffs";
            this.modMeterTariffs.Size = new System.Drawing.Size(589, 378);
            this.modMeterTariffs.TabIndex = 0;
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
            this.modMeterCircuitSettings.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.modMeterCircuitReadings.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modMeterCircuitReadings.Location = new System.Drawing.Point(0, 0);
            this.modMeterCircuitReadings.Name = "modMeterCircuitReadings";
            this.modMeterCircuitReadings.Size = new System.Drawing.Size(589, 378);
            this.modMeterCircuitReadings.TabIndex = 0;
            this.modMeterCircuitReadings.CircuitSelected += new NetConfig.ctlMeterBase.CircuitSelectedHandler(this.modMeterMCMCircuit_CircuitSelected);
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
            this.modMeterLogging.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modMeterLogging.Location = new System.Drawing.Point(0, 0);
            this.modMeterLogging.Name = "modMeterLogging";
            this.modMeterLogging.Size = new System.Drawing.Size(589, 378);
            this.modMeterLogging.TabIndex = 0;
            // 
            // ctlDeviceIO
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tabMeter);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlDeviceIO";
            this.Size = new System.Drawing.Size(597, 404);
            this.tabMeter.ResumeLayout(false);
            this.tabMeterOverview.ResumeLayout(false);
            this.tabMeterMCMBoard.ResumeLayout(false);
            this.tabMeterSettings.ResumeLayout(false);
            this.tabMeterDemand.ResumeLayout(false);
            this.tabMeterTieredAlarms.ResumeLayout(false);
            this.tabMeterAlarm.ResumeLayout(false);
            this.tabMeterVoltage.ResumeLayout(false);
            this.tabMeterPower.ResumeLayout(false);
            this.tabMeterEnergy.ResumeLayout(false);
            this.tabMeterTariffs.ResumeLayout(false);
            this.tabMeterCircuitSettings.ResumeLayout(false);
            this.tabMeterCircuitReadings.ResumeLayout(false);
            this.tabMeterLogging.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabMeter;
        private System.Windows.Forms.TabPage tabMeterTieredAlarms;
        private ctlMeterTieredAlarms modMeterTieredAlarms;
        private System.Windows.Forms.TabPage tabMeterLogging;
        private ctlMeterLogging modMeterLogging;
        private System.Windows.Forms.TabPage tabMeterMCMBoard;
        private System.Windows.Forms.TabPage tabMeterCircuitSettings;
        private System.Windows.Forms.TabPage tabMeterCircuitReadings;
        private System.Windows.Forms.TabPage tabMeterSettings;
        private System.Windows.Forms.TabPage tabMeterPower;
        private ctlMeterMCMBoard modMeterMCMBoard;
        private ctlMeterCircuitSettings modMeterCircuitSettings;
        private ctlMeterCircuitReadings modMeterCircuitReadings;
        private ctlMeterSettings modMeterSettings;
        private System.Windows.Forms.TabPage tabMeterDemand;
        private ctlMeterDemand modMeterDemand;
        private System.Windows.Forms.TabPage tabMeterVoltage;
        private ctlMeterVoltage modMeterVoltage;
        private System.Windows.Forms.TabPage tabMeterOverview;
        private ctlMeterOverview modMeterOverview;
        private System.Windows.Forms.TabPage tabMeterEnergy;
        private ctlMeterEnergy modMeterEnergy;
        private ctlMeterPower modMeterPower;
        private System.Windows.Forms.TabPage tabMeterAlarm;
        private System.Windows.Forms.TabPage tabMeterTariffs;
        private ctlMeterTariffs modMeterTariffs;
        private ctlMeterAlarm modMeterAlarms;
    }
}
