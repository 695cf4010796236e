/*
 * Loads the communication settings from Config.Default into a serial tab and a TCP tab, lets the
 * user try a connection, and writes the settings back when OK is pressed. The serial and TCP read
 * timeouts are stored in milliseconds and shown in seconds. The Test button builds a SerialLink or
 * ModbusTCP from the current controls without saving anything. It disposes the object at once and
 * shows either success or the exception message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Instrument;
using Interface;
using EnergyMeter;
using System.IO.Ports;
using NetConfig.Properties;

namespace NetConfig {
    public partial class frmSetup : Form {

        public frmSetup() {
            InitializeComponent();
            // The lists must be filled before InitControls runs, because InitControls selects
            // saved values among the items they hold.
            LoadControlLists();
            InitControls();
        }

        private void frmSetup_Load(object sender, EventArgs e) {
            CenterToParent();
        }

        private void LoadControlLists() {
            // The saved CommType is used directly as the tab index, and btnPortTest_Click casts
            // the index back to CommType, so the tab order must match that enum's values.
            tabCommType.SelectedIndex = Config.Default.CommType;

            UpdatePortsList();

            cboPortBaud.Items.Clear();
            cboPortBaud.Items.AddRange(new Object[] {
                1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 });

            cboPortProtocol.Items.Clear();
            cboPortProtocol.Items.AddRange(new Object[] {
                "8N1",
                "8E1",
                "8O1",
                "8N2"
            });
        }

        /// <summary>
        /// Set while UpdatePortsList rebuilds the port list, so that the change handler ignores the
        /// index changes caused by clearing and refilling the list and does not rebuild it again.
        /// </summary>
        private bool bSuppressEvent;
        private void UpdatePortsList() {
            bSuppressEvent = true;

            cboPortName.Items.Clear();
            cboPortName.Items.Add(new SerialPortID());
            // Sorting is on only while the ports are added, then turned off so that <refresh list>
            // is appended as the last item, which is the index the change handler checks.
            cboPortName.Sorted = true;
            cboPortName.Items.AddRange((object[])SerialLink.PortsList());
            cboPortName.Sorted = false;
            cboPortName.Items.Add("<refresh list>");

            // Selects the saved port through a new SerialPortID object, so finding it depends on
            // how SerialPortID compares with the items in the list.
            cboPortName.SelectedItem = new SerialPortID(Config.Default.SerialPort);
            bSuppressEvent = false;
        }

        private void InitControls() {
            // SerialBaud is an int and is matched against the boxed ints added to the baud list.
            cboPortBaud.SelectedItem = Config.Default.SerialBaud;
            cboPortProtocol.SelectedItem = Config.Default.SerialProtocol;
            // The control holds 0.1 to 10 seconds, so a stored 500 ms shows as 0.5. A value
            // outside that range makes the Value setter throw.
            updTimeoutSerial.Value = Convert.ToDecimal(Config.Default.ReadTimeoutSerial) / 1000;

            optProtocolRTU.Checked = Config.Default.ProtocolRTU;
            // Std is set as the complement of RTU so that exactly one radio button is checked.
            optProtocolStd.Checked = !optProtocolRTU.Checked;

            numTCPPort.Value = Config.Default.TCPPort;
            txtIPAddress.Text = Config.Default.IPAddress;
            updTimeoutTCP.Value = Convert.ToDecimal(Config.Default.ReadTimeoutTCP) / 1000;
        }

        #region OK/Cancel

        private void btnSetupCancel_Click(object sender, EventArgs e) {
            // Cancel changes
            DialogResult = DialogResult.Cancel;
            Close();
        }

        // Save changes
        private void btnSetuupOK_Click(object sender, EventArgs e) {
            Config.Default.CommType = tabCommType.SelectedIndex;

            // The saved port is kept unless a SerialPortID is selected.
            if (cboPortName.SelectedItem is SerialPortID)
                Config.Default.SerialPort = ((SerialPortID)cboPortName.SelectedItem).Name;
            Config.Default.SerialBaud = (int)cboPortBaud.SelectedItem;
            Config.Default.SerialProtocol = (string)cboPortProtocol.SelectedItem;
            // Seconds back to milliseconds: 0.5 becomes 500.
            Config.Default.ReadTimeoutSerial = Convert.ToInt32(updTimeoutSerial.Value * 1000);

            Config.Default.ProtocolRTU = optProtocolRTU.Checked;
            Config.Default.TCPPort = Convert.ToInt32(numTCPPort.Value);
            Config.Default.IPAddress = txtIPAddress.Text;
            Config.Default.ReadTimeoutTCP = Convert.ToInt32(updTimeoutTCP.Value * 1000);

            // Settings are saved before the dialog closes with OK.
            Config.Default.Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion
        private void btnPortTest_Click(object sender, EventArgs e) {
            // Test specified port
            btnPortTest.Enabled = btnSetuupOK.Enabled = false;
            this.Cursor = Cursors.WaitCursor;

            Interface.Interface test;
            string sPort;
            SerialPortParameters serpar;
            ModbusTCPParameters tcppar;

            switch ((CommType)tabCommType.SelectedIndex) {
                case CommType.ModbusSerial:
                    // A selected item that is not a SerialPortID gives an empty name, so the test
                    // is skipped without a message.
                    sPort = cboPortName.SelectedItem is SerialPortID ? ((SerialPortID)cboPortName.SelectedItem).Name : "";
                    if (sPort != "") {
                        serpar = SerialLink.GenerateParameters((int)cboPortBaud.SelectedItem, (string)cboPortProtocol.SelectedItem);
                        serpar.ReadTimeout = Convert.ToInt32(updTimeoutSerial.Value * 1000);
                        try {
                            // Building the link is the test itself: if the constructor does not
                            // throw, the port counts as OK.
                            test = new SerialLink(sPort, serpar);
                            test.Dispose();
                            MessageBox.Show(sPort + " tested OK.", "Serial Port Test", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        } catch (Exception err) {
                            MessageBox.Show(sPort + " Failure:\n" + err.Message, "Serial Port Test", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }
                    break;
                case CommType.ModbusTCP:
                    if (txtIPAddress.Text != "") {
                        try {
                            // The parameters are built in their own try block, so a bad address or
                            // port is reported as a format error and the break skips the
                            // connection attempt.
                            tcppar = new ModbusTCPParameters(txtIPAddress.Text, Convert.ToInt32(numTCPPort.Value),
                                Convert.ToInt32(updTimeoutTCP.Value * 1000), optProtocolRTU.Checked);
                        } catch (Exception err) {
                            MessageBox.Show("TCP Format Error:\n" + err.Message, "TCP Port Test", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            break;
                        }
                        try {
                            test = new Interface.ModbusTCP(tcppar, 0);
                            test.Dispose();
                            MessageBox.Show(txtIPAddress.Text + " tested OK.", "TCP Port Test", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        } catch (Exception err) {
                            MessageBox.Show(txtIPAddress.Text + " Failure:\n" + err.Message
                                , "TCP Port Test", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    break;
            }
            this.Cursor = Cursors.Default;
            btnPortTest.Enabled = btnSetuupOK.Enabled = true;
        }

        #region Event Handlers

        // For the Serial Port Name list, catch <refresh list> and update
        private void cboPortName_SelectedIndexChanged(object sender, EventArgs e) {
            if (bSuppressEvent) return;

            // The last item is always <refresh list>, so choosing it rebuilds the list and selects
            // the saved port again.
            if (cboPortName.SelectedIndex == cboPortName.Items.Count - 1) {
                UpdatePortsList();
            }
        }
        #endregion
    }
}
