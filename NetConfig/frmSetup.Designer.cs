namespace NetConfig
{
    partial class frmSetup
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetup));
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
            this.numTCPPort = new NumericBox();
            this.optProtocolRTU = new System.Windows.Forms.RadioButton();
            this.optProtocolStd = new System.Windows.Forms.RadioButton();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnPortTest = new System.Windows.Forms.Button();
            this.btnSetuupOK = new System.Windows.Forms.Button();
            this.btnSetupCancel = new System.Windows.Forms.Button();
            this.tabCommType.SuspendLayout();
            this.tabModbusSerial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updTimeoutSerial)).BeginInit();
            this.tabModbusTCP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updTimeoutTCP)).BeginInit();
            this.SuspendLayout();
            // 
            // tabCommType
            // 
            this.tabCommType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabCommType.Controls.Add(this.tabModbusSerial);
            this.tabCommType.Controls.Add(this.tabModbusTCP);
            this.tabCommType.Location = new System.Drawing.Point(12, 12);
            this.tabCommType.Name = "tabCommType";
            this.tabCommType.SelectedIndex = 0;
            this.tabCommType.Size = new System.Drawing.Size(212, 179);
            this.tabCommType.TabIndex = 0;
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
            this.tabModbusSerial.Location = new System.Drawing.Point(4, 22);
            this.tabModbusSerial.Name = "tabModbusSerial";
            this.tabModbusSerial.Padding = new System.Windows.Forms.Padding(3);
            this.tabModbusSerial.Size = new System.Drawing.Size(204, 153);
            this.tabModbusSerial.TabIndex = 0;
            this.tabModbusSerial.Text = "Modbus Serial";
            this.tabModbusSerial.UseVisualStyleBackColor = true;
            // 
            // cboPortProtocol
            // 
            this.cboPortProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortProtocol.FormattingEnabled = true;
            this.cboPortProtocol.Location = new System.Drawing.Point(95, 75);
            this.cboPortProtocol.Name = "cboPortProtocol";
            this.cboPortProtocol.Size = new System.Drawing.Size(53, 21);
            this.cboPortProtocol.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(92, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Protocol";
            // 
            // cboPortBaud
            // 
            this.cboPortBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortBaud.FormattingEnabled = true;
            this.cboPortBaud.Location = new System.Drawing.Point(11, 75);
            this.cboPortBaud.Name = "cboPortBaud";
            this.cboPortBaud.Size = new System.Drawing.Size(78, 21);
            this.cboPortBaud.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(144, 118);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(24, 13);
            this.label8.TabIndex = 3;
            this.label8.Text = "sec";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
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
            this.updTimeoutSerial.Location = new System.Drawing.Point(94, 115);
            this.updTimeoutSerial.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.updTimeoutSerial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.updTimeoutSerial.Name = "updTimeoutSerial";
            this.updTimeoutSerial.Size = new System.Drawing.Size(44, 20);
            this.updTimeoutSerial.TabIndex = 2;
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
            this.label7.Location = new System.Drawing.Point(12, 118);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Read Timeout:";
            // 
            // cboPortName
            // 
            this.cboPortName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortName.FormattingEnabled = true;
            this.cboPortName.Location = new System.Drawing.Point(11, 29);
            this.cboPortName.Name = "cboPortName";
            this.cboPortName.Size = new System.Drawing.Size(183, 21);
            this.cboPortName.Sorted = true;
            this.cboPortName.TabIndex = 1;
            this.cboPortName.SelectedIndexChanged += new System.EventHandler(this.cboPortName_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Port";
            // 
            // tabModbusTCP
            // 
            this.tabModbusTCP.Controls.Add(this.label4);
            this.tabModbusTCP.Controls.Add(this.updTimeoutTCP);
            this.tabModbusTCP.Controls.Add(this.label9);
            this.tabModbusTCP.Controls.Add(this.numTCPPort);
            this.tabModbusTCP.Controls.Add(this.optProtocolRTU);
            this.tabModbusTCP.Controls.Add(this.optProtocolStd);
            this.tabModbusTCP.Controls.Add(this.txtIPAddress);
            this.tabModbusTCP.Controls.Add(this.label6);
            this.tabModbusTCP.Controls.Add(this.label5);
            this.tabModbusTCP.Location = new System.Drawing.Point(4, 22);
            this.tabModbusTCP.Name = "tabModbusTCP";
            this.tabModbusTCP.Padding = new System.Windows.Forms.Padding(3);
            this.tabModbusTCP.Size = new System.Drawing.Size(204, 153);
            this.tabModbusTCP.TabIndex = 1;
            this.tabModbusTCP.Text = "Modbus TCP";
            this.tabModbusTCP.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(144, 118);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 13);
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
            this.updTimeoutTCP.Location = new System.Drawing.Point(94, 115);
            this.updTimeoutTCP.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.updTimeoutTCP.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.updTimeoutTCP.Name = "updTimeoutTCP";
            this.updTimeoutTCP.Size = new System.Drawing.Size(44, 20);
            this.updTimeoutTCP.TabIndex = 10;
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
            this.label9.Location = new System.Drawing.Point(12, 118);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 13);
            this.label9.TabIndex = 9;
            this.label9.Text = "Read Timeout:";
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
            this.numTCPPort.Location = new System.Drawing.Point(146, 83);
            this.numTCPPort.LowerLimit = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numTCPPort.MaxLength = 5;
            this.numTCPPort.Name = "numTCPPort";
            this.numTCPPort.Size = new System.Drawing.Size(44, 20);
            this.numTCPPort.TabIndex = 8;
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
            // optProtocolRTU
            // 
            this.optProtocolRTU.AutoSize = true;
            this.optProtocolRTU.Enabled = false;
            this.optProtocolRTU.Location = new System.Drawing.Point(8, 33);
            this.optProtocolRTU.Name = "optProtocolRTU";
            this.optProtocolRTU.Size = new System.Drawing.Size(116, 17);
            this.optProtocolRTU.TabIndex = 7;
            this.optProtocolRTU.TabStop = true;
            this.optProtocolRTU.Text = "Encapsulated RTU";
            this.optProtocolRTU.UseVisualStyleBackColor = true;
            // 
            // optProtocolStd
            // 
            this.optProtocolStd.AutoSize = true;
            this.optProtocolStd.Location = new System.Drawing.Point(8, 10);
            this.optProtocolStd.Name = "optProtocolStd";
            this.optProtocolStd.Size = new System.Drawing.Size(102, 17);
            this.optProtocolStd.TabIndex = 6;
            this.optProtocolStd.TabStop = true;
            this.optProtocolStd.Text = "Modbus TCP/IP";
            this.optProtocolStd.UseVisualStyleBackColor = true;
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIPAddress.Location = new System.Drawing.Point(9, 83);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(125, 20);
            this.txtIPAddress.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 67);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "IP Address:";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(143, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "TCP Port:";
            // 
            // btnPortTest
            // 
            this.btnPortTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPortTest.Location = new System.Drawing.Point(12, 209);
            this.btnPortTest.Name = "btnPortTest";
            this.btnPortTest.Size = new System.Drawing.Size(53, 23);
            this.btnPortTest.TabIndex = 6;
            this.btnPortTest.Text = "Test";
            this.btnPortTest.UseVisualStyleBackColor = true;
            this.btnPortTest.Click += new System.EventHandler(this.btnPortTest_Click);
            // 
            // btnSetuupOK
            // 
            this.btnSetuupOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetuupOK.Location = new System.Drawing.Point(113, 209);
            this.btnSetuupOK.Name = "btnSetuupOK";
            this.btnSetuupOK.Size = new System.Drawing.Size(53, 23);
            this.btnSetuupOK.TabIndex = 7;
            this.btnSetuupOK.Text = "OK";
            this.btnSetuupOK.UseVisualStyleBackColor = true;
            this.btnSetuupOK.Click += new System.EventHandler(this.btnSetuupOK_Click);
            // 
            // btnSetupCancel
            // 
            this.btnSetupCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetupCancel.Location = new System.Drawing.Point(172, 209);
            this.btnSetupCancel.Name = "btnSetupCancel";
            this.btnSetupCancel.Size = new System.Drawing.Size(53, 23);
            this.btnSetupCancel.TabIndex = 8;
            this.btnSetupCancel.Text = "Cancel";
            this.btnSetupCancel.UseVisualStyleBackColor = true;
            this.btnSetupCancel.Click += new System.EventHandler(this.btnSetupCancel_Click);
            // 
            // frmSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(237, 244);
            this.ControlBox = false;
            this.Controls.Add(this.btnSetupCancel);
            this.Controls.Add(this.btnSetuupOK);
            this.Controls.Add(this.btnPortTest);
            this.Controls.Add(this.tabCommType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSetup";
            this.Text = "Communications Setup";
            this.Load += new System.EventHandler(this.frmSetup_Load);
            this.tabCommType.ResumeLayout(false);
            this.tabModbusSerial.ResumeLayout(false);
            this.tabModbusSerial.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updTimeoutSerial)).EndInit();
            this.tabModbusTCP.ResumeLayout(false);
            this.tabModbusTCP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updTimeoutTCP)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabCommType;
        private System.Windows.Forms.TabPage tabModbusSerial;
        private System.Windows.Forms.ComboBox cboPortName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabModbusTCP;
        private System.Windows.Forms.ComboBox cboPortProtocol;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboPortBaud;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown updTimeoutSerial;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnPortTest;
        private System.Windows.Forms.Button btnSetuupOK;
        private System.Windows.Forms.Button btnSetupCancel;
        private System.Windows.Forms.RadioButton optProtocolRTU;
        private System.Windows.Forms.RadioButton optProtocolStd;
        private NumericBox numTCPPort;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown updTimeoutTCP;
        private System.Windows.Forms.Label label9;
    }
}
