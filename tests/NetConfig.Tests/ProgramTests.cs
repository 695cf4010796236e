/*
 * Drives the main window from end to end. Two TCP networks aimed at the fixture's meter server are
 * written into the program's settings. Then frmMain is created on an STA thread, and its private
 * scan handler is invoked through reflection under different tree selections and address ranges.
 * The results are copied out of the tree and the device grid before the window closes, and they
 * are asserted only after the UI thread has finished.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Instrument;
using Interface;
using Xunit;

namespace NetConfig.Tests
{
    /// <summary>
    /// The program's main window as Program.Main creates it, scanning TCP networks that point at
    /// the stand-in.
    /// </summary>
    [Collection("StandIn")]
    public class ProgramTests
    {
        readonly StandInFixture objStandIn;

        public ProgramTests(StandInFixture objStandIn)
        {
            this.objStandIn = objStandIn;
        }

        [Fact]
        public void ScanListsEachMeterOfEachNetworkUnderItsClassWithItsDriver()
        {
            // A Modbus TCP gateway: addresses 1..9 hold the stand-in's meters, 10 holds none;
            // a Serial Device Server (RTU frames) beside it in the same list
            clsNetwork objGateway = new clsNetwork(true, objStandIn.Socket(false));
            // The scan covers 1..10, but address 10 has no unit, so nine meters are expected and
            // the last one listed is 009.
            objGateway.FirstAddress = 1;
            objGateway.LastAddress = 10;
            // This network, created with false, uses the RTU socket, and its range 3..6 should
            // give four meters.
            clsNetwork objServer = new clsNetwork(false, objStandIn.Socket(true));
            objServer.FirstAddress = 3;
            objServer.LastAddress = 6;
            clsNetworkList lstNetworks = new clsNetworkList();
            lstNetworks.Add(objGateway);
            lstNetworks.Add(objServer);
            // The settings are written before frmMain is constructed, so the window created below
            // starts from this list and this meters file.
            Setting("Network", "NetworkList", lstNetworks);
            Setting("Config", "MetersListFilename", PathFromStartup(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Meters.xml")));

            string[] lstClasses = null, lstServerClasses = null;
            Type[] lstDrivers = null, lstServerDrivers = null;
            string strLastDevice = null;
            string[] lstRangeDevices = null;
            int iServerDevices = 0;
            string[] lstRescanDevices = null;
            int[] lstListedAddresses = null;
            RunOnUiThread(() =>
            {
                frmMain objMain = new frmMain();
                objMain.Show();
                TreeView treeDevices = DriverTests.Field<TreeView>(objMain, "treeDevices");
                // With the root selected, the scan covers every network.
                treeDevices.SelectedNode = treeDevices.Nodes[0];
                typeof(frmMain).GetMethod("btnScan_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(objMain, new object[] { null, EventArgs.Empty });
                // The tree is emptied when the window closes
                TreeNode nodeNetwork = treeDevices.Nodes[0].Nodes[0];
                lstClasses = nodeNetwork.Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
                // Each device node's Tag is its driver object, so the Tag's type names the driver
                // chosen for that meter.
                lstDrivers = nodeNetwork.FirstNode.Nodes.Cast<TreeNode>().Select(node => node.Tag.GetType()).ToArray();
                strLastDevice = nodeNetwork.FirstNode.LastNode.Text;
                TreeNode nodeServer = treeDevices.Nodes[0].Nodes[1];
                lstServerClasses = nodeServer.Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
                lstServerDrivers = nodeServer.FirstNode.Nodes.Cast<TreeNode>().Select(node => node.Tag.GetType()).ToArray();

                // Address Range Scan of 3..6 with meter 005 of the gateway selected
                treeDevices.SelectedNode = nodeNetwork.FirstNode.Nodes[4];
                // Nodes[4] is the fifth meter, address 005. With a meter selected, the scan covers
                // only updAddrBegin..updAddrEnd of that meter's network.
                DriverTests.Field<NumericUpDown>(objMain, "updAddrBegin").Value = 3;
                DriverTests.Field<NumericUpDown>(objMain, "updAddrEnd").Value = 6;
                typeof(frmMain).GetMethod("btnScan_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(objMain, new object[] { null, EventArgs.Empty });
                // A device label starts with its three-digit address, so "009: ..." gives "009".
                lstRangeDevices = nodeNetwork.FirstNode.Nodes.Cast<TreeNode>().Select(node => node.Text.Substring(0, 3)).ToArray();
                // This count shows that the gateway's range scan left the server network with its
                // four meters.
                iServerDevices = nodeServer.FirstNode.Nodes.Count;

                // Root, then the server's network: Address Range Scan of 4..5; root again: Scan All
                treeDevices.SelectedNode = treeDevices.Nodes[0];
                treeDevices.SelectedNode = nodeServer;
                DriverTests.Field<NumericUpDown>(objMain, "updAddrBegin").Value = 4;
                DriverTests.Field<NumericUpDown>(objMain, "updAddrEnd").Value = 5;
                typeof(frmMain).GetMethod("btnScan_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(objMain, new object[] { null, EventArgs.Empty });
                treeDevices.SelectedNode = treeDevices.Nodes[0];
                typeof(frmMain).GetMethod("btnScan_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(objMain, new object[] { null, EventArgs.Empty });
                // Flattens the first class node of each network in tree order, gateway first, so
                // the server's 004 and 005 come after the gateway's 003..006.
                lstRescanDevices = treeDevices.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(node => node.FirstNode.Nodes.Cast<TreeNode>()).Select(node => node.Text.Substring(0, 3)).ToArray();
                lstListedAddresses = DriverTests.Field<DataGridView>(DriverTests.Field<ctlDeviceList>(objMain, "modDeviceList"), "gridDeviceList").Rows.Cast<DataGridViewRow>().Select(row => (int)row.Cells["colAddress"].Value).ToArray();
                objMain.Close();
            });

            Assert.Equal(new[] { "Pelraro" }, lstClasses);
            Assert.Equal(
                new[] { typeof(PelraroE3x), typeof(PelraroE3xCircuit), typeof(PelraroE50), typeof(PelraroE51), typeof(PelraroE20_Bi),
                    typeof(PelraroE20_Uni), typeof(PelraroE60), typeof(PelraroH80xx), typeof(PelraroE54) },
                lstDrivers);
            Assert.StartsWith("009: ", strLastDevice);
            Assert.Equal(new[] { "Pelraro" }, lstServerClasses);
            Assert.Equal(new[] { typeof(PelraroE50), typeof(PelraroE51), typeof(PelraroE20_Bi), typeof(PelraroE20_Uni) }, lstServerDrivers);
            Assert.Equal(new[] { "003", "004", "005", "006" }, lstRangeDevices);
            Assert.Equal(4, iServerDevices);
            // Scan All after both range scans: each network keeps the range its last scan saved
            Assert.Equal(new[] { "003", "004", "005", "006", "004", "005" }, lstRescanDevices);
            Assert.Equal(new[] { 3, 4, 5, 6, 4, 5 }, lstListedAddresses);
        }

        /// <summary>
        /// The program reads its meters list at Application.StartupPath + "\\" + file; under the
        /// test host that is the host's folder, so the file is named relative to it.
        /// </summary>
        static string PathFromStartup(string strFile)
        {
            // Adds exactly one trailing slash so MakeRelativeUri treats the folder as a directory.
            // Without it, /a/host/Meters.xml relative to /a/host would come back as
            // host/Meters.xml instead of Meters.xml.
            Uri uriStartup = new Uri(Application.StartupPath.TrimEnd('/') + "/");
            // MakeRelativeUri escapes characters such as spaces (%20), and unescaping turns the
            // result back into a plain path.
            return Uri.UnescapeDataString(uriStartup.MakeRelativeUri(new Uri(strFile)).ToString());
        }

        static void Setting(string strClass, string strName, object objValue)
        {
            // The settings class is found by name in the program's assembly and written through
            // its static Default instance.
            Type typSettings = typeof(frmMain).Assembly.GetType("NetConfig.Properties." + strClass);
            object objDefault = typSettings.GetProperty("Default").GetValue(null);
            typSettings.GetProperty(strName).SetValue(objDefault, objValue);
        }

        internal static void RunOnUiThread(Action delAction)
        {
            Exception xcpThrown = null;
            // The action runs on a new STA thread because Windows Forms controls need one, and
            // Join blocks until the action ends.
            Thread thdUi = new Thread(() =>
            {
                try { delAction(); }
                catch (Exception xcp) { xcpThrown = xcp; }
            });
            thdUi.SetApartmentState(ApartmentState.STA);
            thdUi.Start();
            thdUi.Join();
            // Rethrows on the calling thread with the original stack trace, so a failure inside
            // the window code fails the test instead of being lost on the worker thread.
            if (xcpThrown != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(xcpThrown).Throw();
        }
    }
}
