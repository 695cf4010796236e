/*
 * Shows a dialog for editing the communication settings, serial or TCP, and an ordered table of
 * networks, where each grid row keeps its network object in its Tag and the cells only mirror it.
 * Construction fills the combo lists; Load restores the saved window bounds and then fills the
 * controls and the grid from the saved settings. The user builds a network from the active tab's
 * controls and adds, inserts or replaces it in the grid, and edits to the First, Last and Sync
 * cells are written back into the tagged object. Accept saves the control values and rebuilds the
 * network list from the rows in display order. FormClosing saves the window bounds on every close,
 * and bSuppressEvent mutes the port and IP handlers while the port list is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Interface;

namespace NetConfig
{
    public partial class frmNetwork : Form
    {
        public frmNetwork()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it needs the controls. Setting the tab index
            // there can already raise tabCommType_SelectedIndexChanged, whose handler is wired by
            // then.
            LoadControlLists();
        }

        private void frmNetwork_Load(object sender, EventArgs e)
        {
            // Any failure while reading the saved bounds is swallowed, which leaves the designer
            // position and size in place.
            try
            {
                // A negative coordinate on either axis resets the window to the origin, so a saved
                // (-5, 200) becomes (0, 0).
                if (Properties.Network.Default.FormLocation == null ||
                    Properties.Network.Default.FormLocation.X < 0 ||
                    Properties.Network.Default.FormLocation.Y < 0)
                {
                    this.Location = new Point(0, 0);
                }
                else
                {
                    this.Location = Properties.Network.Default.FormLocation;
                }
                // An empty saved size, 0 by 0, keeps the designer size.
                if (!Properties.Network.Default.FormSize.IsEmpty)
                {
                    this.Size = Properties.Network.Default.FormSize;
                }
            }
            catch
            {
            }

            // Must follow InitControls, because control access depends on the port selection and
            // IP text that InitControls fills in.
            InitControls();
            UpdateControlAccess();
        }
        private void frmNetwork_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the window is maximized or minimized, Size and Location describe that state, so
            // RestoreBounds is saved to reopen at the normal bounds.
            if (this.WindowState == FormWindowState.Normal)
            {
                Properties.Network.Default.FormSize = this.Size;
                Properties.Network.Default.FormLocation = this.Location;
            }
            else
            {
                Properties.Network.Default.FormSize = this.RestoreBounds.Size;
                Properties.Network.Default.FormLocation = this.RestoreBounds.Location;
            }
            // This runs for Cancel as well as OK, since both close the form.
            Properties.Network.Default.Save();
        }

        /// <summary>
        /// Set only by UpdatePortsList. It stops cboPortName_SelectedIndexChanged from re-entering
        /// the rebuild or recomputing access while items are cleared and re-added.
        /// </summary>
        private bool bSuppressEvent = false;
        private void LoadControlLists()
        {
            this.tabCommType.SelectedIndex = Properties.Config.Default.CommType;

            UpdatePortsList();

            cboPortBaud.Items.Clear();
            // The items are boxed ints, so the saved int baud in InitControls matches by value,
            // and btnAccept and AddNetwork can cast SelectedItem back to int.
            cboPortBaud.Items.AddRange(new object[] { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 });

            cboPortProtocol.Items.Clear();
            cboPortProtocol.Items.AddRange(new object[] { "8N1", "8E1", "8O1", "8N2" });
        }

        /// <summary>
        /// Puts the default SerialPortID first, then the system ports, then a trailing "&lt;refresh
        /// list&gt;" string. Sorted is on only while the ports are added and off before the refresh
        /// entry, so that entry stays last, which cboPortName_SelectedIndexChanged relies on.
        /// </summary>
        private void UpdatePortsList()
        {
            bSuppressEvent = true;
            cboPortName.Items.Clear();
            cboPortName.Items.Add(new SerialPortID());    // <none>
            cboPortName.Sorted = true;
            cboPortName.Items.AddRange(SerialLink.PortsList());
            cboPortName.Sorted = false;
            cboPortName.Items.Add("<refresh list>");

            // Whether the saved port is found depends on how SerialPortID compares. If nothing
            // matches, SelectedIndex stays negative and the first entry is chosen, so a
            // SerialPortID is always selected afterwards.
            cboPortName.SelectedItem = new SerialPortID(Properties.Config.Default.SerialPort);
            if (cboPortName.SelectedIndex < 0)
                cboPortName.SelectedIndex = 0;
            bSuppressEvent = false;
        }

        private void InitControls()
        {
            this.cboPortBaud.SelectedItem = Properties.Config.Default.SerialBaud;
            this.cboPortProtocol.SelectedItem = Properties.Config.Default.SerialProtocol;
            // Timeouts are stored in milliseconds and shown in seconds, so 500 becomes 0.5. The
            // control only accepts 0.1 to 20 seconds.
            this.updTimeoutSerial.Value = Convert.ToDecimal(Properties.Config.Default.ReadTimeoutSerial) / 1000;

            this.optSerialDeviceServer.Checked = Properties.Config.Default.SerialDeviceServer;
            // Both radio buttons are set explicitly so that exactly one is checked, whichever way
            // the saved flag goes.
            this.optModbusGateway.Checked = !this.optSerialDeviceServer.Checked;
            this.numTCPPort.Value = Properties.Config.Default.TCPPort;
            this.txtIPAddress.Text = Properties.Config.Default.IPAddress;
            this.updTimeoutTCP.Value = Convert.ToDecimal(Properties.Config.Default.ReadTimeoutTCP) / 1000;

            // Load TABLE of networks, indexed into same order as NetworkList

            this.gridNetworks.Rows.Clear();
            if (Properties.Network.Default.NetworkList != null)
            {
                int Index;
                foreach (clsNetwork SingleNet in Properties.Network.Default.NetworkList)
                {
                    Index = this.gridNetworks.Rows.Add();
                    this.AddNetworkToTable(Index, SingleNet);
                }
            }

            // Starts with no row selected, so the list buttons and Replace stay disabled and Add
            // appends.
            this.gridNetworks.ClearSelection();
            this.pnlListActions.Enabled = this.btnNetworkReplace.Enabled = false;

            // The instructions label covers the grid area and shows only while the table is empty.
            this.lblInstructions.Visible = this.gridNetworks.Rows.Count == 0;
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            Properties.Config.Default.CommType = this.tabCommType.SelectedIndex;
            // The cast holds because UpdatePortsList always leaves a SerialPortID selected;
            // picking the refresh entry rebuilds the list before it can stay selected.
            Properties.Config.Default.SerialPort = ((SerialPortID)this.cboPortName.SelectedItem).Name;
            Properties.Config.Default.SerialBaud = (int)this.cboPortBaud.SelectedItem;
            Properties.Config.Default.SerialProtocol = (string)this.cboPortProtocol.SelectedItem;
            // Converts seconds back to milliseconds, so 0.5 becomes 500.
            Properties.Config.Default.ReadTimeoutSerial = Convert.ToInt32(this.updTimeoutSerial.Value * 1000);
            Properties.Config.Default.SerialDeviceServer = this.optSerialDeviceServer.Checked;
            Properties.Config.Default.TCPPort = Convert.ToInt32(this.numTCPPort.Value);
            Properties.Config.Default.IPAddress = this.txtIPAddress.Text;
            Properties.Config.Default.ReadTimeoutTCP = Convert.ToInt32(this.updTimeoutTCP.Value * 1000);
            Properties.Config.Default.Save();

            // The list is rebuilt from the row Tags in their current order, so reordering with Up
            // and Down is what gets saved.
            clsNetworkList NewNets = new clsNetworkList();
            foreach (DataGridViewRow SingleRow in this.gridNetworks.Rows)
            {
                NewNets.Add((clsNetwork)SingleRow.Tag);
            }
            Properties.Network.Default.NetworkList = NewNets;
            Properties.Network.Default.Save();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Builds a connection from the active tab's controls on the UI thread and disposes it
        /// straight away. Any exception counts as a failure. The actions panel and cursor are
        /// restored after the switch.
        /// </summary>
        private void btnNetworkTest_Click(object sender, EventArgs e)
        {
            this.pnlNetworkActions.Enabled = false;
            this.Cursor = Cursors.WaitCursor;

            switch ((CommType)this.tabCommType.SelectedIndex)   // Check in on whichever protocol is active
            {
                case CommType.ModbusSerial:
                    string NewPort = ((SerialPortID)this.cboPortName.SelectedItem).Name;
                    // An empty port name skips the test without any message.
                    if (NewPort != "")
                    {
                        SerialPortParameters SettingParameters = SerialLink.GenerateParameters((int)this.cboPortBaud.SelectedItem, (string)this.cboPortProtocol.SelectedItem);
                        SettingParameters.ReadTimeout = Convert.ToInt32(this.updTimeoutSerial.Value * 1000);
                        try
                        {
                            // Constructing and then disposing the link is the whole test; an
                            // exception from either step is reported as a failure.
                            Interface.Interface NewInterface = new SerialLink(NewPort, SettingParameters, false);
                            NewInterface.Dispose();
                            MessageBox.Show(NewPort + " tested OK.",
                                "Serial Port Test", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(NewPort + " Failure:\n" + ex.Message,
                                "Serial Port Test", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    break;

                case CommType.ModbusTCP:
                    if (this.txtIPAddress.Text != "")
                    {
                        TCPSocketParameters SingleParameters = new TCPSocketParameters();

                        SingleParameters.IPAddress = this.txtIPAddress.Text;
                        SingleParameters.Port = Convert.ToInt32(this.numTCPPort.Value);
                        SingleParameters.ReadTimeout = Convert.ToInt32(this.updTimeoutTCP.Value * 1000);

                        TCP_Socket NewTCP;
                        try
                        {
                            // The socket is built in its own try block so that parameter errors
                            // are reported separately. The break leaves the switch, and the cursor
                            // and panel are still restored.
                            NewTCP = new TCP_Socket(SingleParameters);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("TCP Format Error:\n" + ex.Message,
                                "TCP Port Test", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }

                        try
                        {
                            Interface.Interface NewInterface;
                            // The transport is the same in both cases; only the wrapper over the
                            // socket differs, ModbusSerial for a device server and ModbusTCP
                            // otherwise.
                            if (this.optSerialDeviceServer.Checked)     // Serial Device Server.
                            {
                                NewInterface = new ModbusSerial(NewTCP, 0);
                            }
                            else // Modbus TCP device or gateway.
                            {
                                NewInterface = new ModbusTCP(NewTCP, 0);
                            }
                            NewInterface.Dispose();
                            MessageBox.Show(this.txtIPAddress.Text + " tested OK.",
                                "TCP Port Test", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this.txtIPAddress.Text + " Failure:\n" + ex.Message,
                                "TCP Port Test", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    break;
            }

            this.Cursor = Cursors.Default;
            this.pnlNetworkActions.Enabled = true;
        }

        #region Port/IP Address controls

        private void cboPortName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.bSuppressEvent)
            {
                // The last item is the refresh entry. Choosing it rebuilds the list, which
                // reselects the saved port rather than the user's previous pick.
                if (this.cboPortName.SelectedIndex == this.cboPortName.Items.Count - 1)
                {
                    UpdatePortsList();
                }
                UpdateControlAccess();
            }
        }

        private void txtIPAddress_TextChanged(object sender, EventArgs e)
        {
            if (!this.bSuppressEvent)
            {
                UpdateControlAccess();
            }
        }

        #endregion

        #region List controls

        private void btnNetworkAdd_Click(object sender, EventArgs e)
        {
            this.AddNetwork(false);
        }

        private void btnNetworkReplace_Click(object sender, EventArgs e)
        {
            this.AddNetwork(true);
        }

        /// <summary>
        /// bOverwrite is true for Replace and false for Add or Insert. The new network takes its
        /// settings from the active tab. Rows that conflict with it can be overwritten, and it is
        /// then placed at the selected row or appended.
        /// </summary>
        private void AddNetwork(bool bOverwrite)
        {
            clsNetwork NewNet = null;

            CommType CommProtocol = (CommType)this.tabCommType.SelectedIndex;

            switch (CommProtocol)
            {
                case CommType.ModbusSerial:
                    SerialPortParameters SerialParams = SerialLink.GenerateParameters((int)cboPortBaud.SelectedItem, (string)cboPortProtocol.SelectedItem);
                    SerialParams.ReadTimeout = Convert.ToInt32(updTimeoutSerial.Value * 1000);
                    NewNet = new clsNetwork((SerialPortID)cboPortName.SelectedItem, SerialParams);
                    break;

                case CommType.ModbusTCP:
                    TCPSocketParameters TCPParams = new TCPSocketParameters();
                    TCPParams.IPAddress = txtIPAddress.Text;
                    TCPParams.Port = Convert.ToInt32(numTCPPort.Value);
                    TCPParams.ReadTimeout = Convert.ToInt32(updTimeoutTCP.Value * 1000);
                    NewNet = new clsNetwork(this.optModbusGateway.Checked, TCPParams);
                    break;
            }
            // Null when the tab index matches neither CommType case.
            if (NewNet == null) return;

            bool bOverrideYesToAll = false;
            int SelectedRow = this.GetSelectedRowIndex();
            foreach (DataGridViewRow SingleRow in this.gridNetworks.Rows)
            {
                clsNetwork ExistingNet = (clsNetwork)SingleRow.Tag;
                // In replace mode the selected row is not checked for a conflict. Instead, the new
                // network takes over that row's address range.
                if (SingleRow.Index == SelectedRow && bOverwrite != false)
                {
                    NewNet.CopyRange(ExistingNet);
                }
                else if (NewNet.Conflicts(ExistingNet))
                {
                    // There is a single prompt for all conflicts. Answering No on the first
                    // conflict returns before any row has changed, and Yes overwrites every later
                    // conflict without asking again.
                    if (!bOverrideYesToAll)
                    {
                        DialogResult Result = MessageBox.Show(
                            "This setting conflicts with at least one existing network.  Do you want to replace all conflicting networks with this one?",
                            "Network Conflict", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (Result != DialogResult.Yes) return;
                        bOverrideYesToAll = true;
                    }
                    // Each conflicting row gets its own copy of the new network carrying that
                    // row's range, so the rows do not share one object.
                    clsNetwork TempNet = new clsNetwork(NewNet);
                    TempNet.CopyRange(ExistingNet);
                    this.AddNetworkToTable(SingleRow.Index, TempNet);
                }
            }
            if (SelectedRow >= 0)
            {
                // Insert pushes the selected row down, so with row 2 selected the new network
                // lands at 2 and the old row moves to 3. Replace writes over row 2 instead.
                if (!bOverwrite) this.gridNetworks.Rows.Insert(SelectedRow, 1);
                this.AddNetworkToTable(SelectedRow, NewNet);
            }
            else
            {
                int NewRow = this.gridNetworks.Rows.Add();
                this.AddNetworkToTable(NewRow, NewNet);

                // Hidden only here, because when a row is selected the grid is already non-empty.
                this.lblInstructions.Visible = false;
            }
        }

        private void btnNetworkUp_Click(object sender, EventArgs e)
        {
            // pnlListActions is disabled without a selection, so this handler only runs with a row
            // selected.
            int CurrentRow = GetSelectedRowIndex();
            if (
                CurrentRow > 0
               )
            {
                // Moves the row above to just below the selection. For rows A, B, C with C
                // selected, B is removed and reinserted at 2, giving A, C, B.
                DataGridViewRow OriginalRow = this.gridNetworks.Rows[CurrentRow - 1];
                this.gridNetworks.Rows.RemoveAt(CurrentRow - 1);
                this.gridNetworks.Rows.Insert(CurrentRow, OriginalRow);
            }
            else this.gridNetworks.ClearSelection();
        }

        private void btnNetworkDown_Click(object sender, EventArgs e)
        {
            // Only reachable with a selected row, for the same reason as Up. On the last row,
            // selection is cleared instead.
            int CurrentRow = GetSelectedRowIndex();
            if (CurrentRow < this.gridNetworks.Rows.Count - 1)
            {
                // Moves the row below to just above the selection. For rows A, B, C with A
                // selected, B is reinserted at 0, giving B, A, C.
                DataGridViewRow OriginalRow = this.gridNetworks.Rows[CurrentRow + 1];
                this.gridNetworks.Rows.RemoveAt(CurrentRow + 1);
                this.gridNetworks.Rows.Insert(CurrentRow, OriginalRow);
            }
            else this.gridNetworks.ClearSelection();
        }

        private void btnNetworkDelete_Click(object sender, EventArgs e)
        {
            // Reachable only with a selected row, because the list buttons are disabled otherwise.
            this.gridNetworks.Rows.RemoveAt(GetSelectedRowIndex());

            this.lblInstructions.Visible = this.gridNetworks.Rows.Count == 0;
        }

        #region Grid events

        private void gridNetworks_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Allow single-click on list section column to deselect

            if (e.ColumnIndex == this.gridNetworks.Columns["colNetworkLabel"].Index && e.RowIndex == -1)
            {
                // A header click has RowIndex -1. Clearing the selection sends SelectionChanged,
                // which turns Insert back into Add.
                this.gridNetworks.ClearSelection();
            }
        }

        private void gridNetworks_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Copy selected network to controls

            if (e.ColumnIndex == this.gridNetworks.Columns["colNetworkLabel"].Index && e.RowIndex >= 0)
            {
                // Double-clicking a label cell loads that network into the editing controls.
                UpdateNetworkControls((clsNetwork)this.gridNetworks.Rows[e.RowIndex].Tag);
            }
        }

        private void gridNetworks_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Row is already selected, need to update network address

            clsNetwork SelectedNetwork = (clsNetwork)gridNetworks.Rows[e.RowIndex].Tag;
            int value = 0;

            try
            {
                // A text that will not convert leaves the tagged object unchanged.
                value = Convert.ToInt32(this.gridNetworks[e.ColumnIndex, e.RowIndex].Value);
                if (e.ColumnIndex == this.gridNetworks.Columns["colNetworkRangeFirst"].Index)
                {
                    SelectedNetwork.FirstAddress = value;
                }
                else if (e.ColumnIndex == this.gridNetworks.Columns["colNetworkRangeLast"].Index)
                {
                    SelectedNetwork.LastAddress = value;
                }
                else if (e.ColumnIndex == this.gridNetworks.Columns["colNetworkRangeSyncAttempts"].Index)
                {
                    SelectedNetwork.SyncAttempts = value;
                }
            }
            catch { /* Invalid Integer, reject entry and replace with the previous value*/ }

            // Whatever the object holds after the assignment is written back to the cell. If "abc"
            // is typed over a First of 5, the cell shows 5 again.
            if (e.ColumnIndex == this.gridNetworks.Columns["colNetworkRangeFirst"].Index)
            {
                value = SelectedNetwork.FirstAddress;
            }
            else if (e.ColumnIndex == this.gridNetworks.Columns["colNetworkRangeLast"].Index)
            {
                value = SelectedNetwork.LastAddress;
            }
            else if (e.ColumnIndex == this.gridNetworks.Columns["colNetworkRangeSyncAttempts"].Index)
            {
                value = SelectedNetwork.SyncAttempts;
            }
            gridNetworks[e.ColumnIndex, e.RowIndex].Value = value;
        }

        private void gridNetworks_SelectionChanged(object sender, EventArgs e)
        {
            // Insert replaces Add while a row is selected, and Up, Down, Del and Replace are
            // enabled only then.
            if (this.GetSelectedRowIndex() < 0)
            {
                this.pnlListActions.Enabled = this.btnNetworkReplace.Enabled = false;
                this.btnNetworkAdd.Text = "Add";
            }
            else
            {
                this.pnlListActions.Enabled = this.btnNetworkReplace.Enabled = true;
                this.btnNetworkAdd.Text = "Insert";
            }
        }

        #endregion

        private int GetSelectedRowIndex()
        {
            // Only a selected cell in column 0, the label column, counts as a row selection. With
            // a First, Last or Sync cell selected this returns -1, so the list buttons stay
            // disabled and Add appends.
            if (this.gridNetworks.SelectedCells.Count > 0 && this.gridNetworks.SelectedCells[0].ColumnIndex == 0)
            {
                return (this.gridNetworks.SelectedCells[0].RowIndex);
            }
            return -1;
        }

        #endregion        

        #region Protocol-specific controls

        private void tabCommType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControlAccess();
        }

        #endregion

        // Helpers

        private void AddNetworkToTable(int iIndex, clsNetwork objNetwork)
        {
            // Network goes onto the row like so: [Description] [First] [Last] [Sync]

            DataGridViewRow SingleRow = this.gridNetworks.Rows[iIndex];
            // The Tag object is the authoritative data; btnAccept reads it back, and the cells are
            // only a display.
            SingleRow.Tag = objNetwork;

            SingleRow.Cells["colNetworkLabel"].Value = objNetwork.Description;
            SingleRow.Cells["colNetworkRangeFirst"].Value = objNetwork.FirstAddress;
            SingleRow.Cells["colNetworkRangeLast"].Value = objNetwork.LastAddress;
            SingleRow.Cells["colNetworkRangeSyncAttempts"].Value = objNetwork.SyncAttempts;
        }

        private void UpdateNetworkControls(clsNetwork objNetwork)
        {
            // The tab is switched first, so that UpdateControlAccess at the end evaluates the
            // right protocol.
            this.tabCommType.SelectedIndex = (int)objNetwork.CommType;
            switch (objNetwork.CommType)
            {
                case CommType.ModbusSerial:
                    this.cboPortName.SelectedItem = objNetwork.SerialPort;
                    this.cboPortBaud.SelectedItem = objNetwork.SerialBaud;
                    this.cboPortProtocol.SelectedItem = objNetwork.SerialProtocol;
                    this.updTimeoutSerial.Value = objNetwork.ReadTimeout;
                    break;

                case CommType.ModbusTCP:
                    this.optModbusGateway.Checked = objNetwork.IsModbusGateway;
                    // Set explicitly so that exactly one radio button is checked.
                    this.optSerialDeviceServer.Checked = !this.optModbusGateway.Checked;
                    this.txtIPAddress.Text = objNetwork.SocketAddress;
                    this.numTCPPort.Value = objNetwork.SocketPort;
                    this.updTimeoutTCP.Value = objNetwork.ReadTimeout;
                    break;
            }
            UpdateControlAccess();
        }

        private void UpdateControlAccess()
        {
            switch ((CommType)this.tabCommType.SelectedIndex)
            {
                case CommType.ModbusSerial:
                    // The first port entry counts as no port, so Test, Add and Replace need a
                    // later entry.
                    this.pnlNetworkActions.Enabled = this.cboPortName.SelectedIndex > 0;
                    break;

                case CommType.ModbusTCP:
                    // An IP text made only of spaces counts as empty and keeps the actions
                    // disabled.
                    this.pnlNetworkActions.Enabled = this.txtIPAddress.Text != null && this.txtIPAddress.Text.Trim() != "";
                    break;
            }
        }
    }
}
