/*
 * Runs the main window. It builds a tree of networks, meter classes, devices and circuits from the
 * saved network list. It scans each network's address range by reading ID registers and matching
 * them against a meter list loaded from XML, and switches the side panels to fit the selected
 * node. Long jobs go through Poll, a four-slot ring of delegates run one at a time on bgPolling,
 * with a modal wait dialog for priority jobs and cancellation of low-priority ones through the
 * shared bPollCancel flag. Settings copy, paste, import and export pass through objSavedSettings,
 * and legacy circuit definitions persist in a file in the startup folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using Interface;
using Instrument;

namespace NetConfig
{
  public partial class frmMain : Form
  {
    /// <summary>
    /// One entry of the meter list. The class label, active flag and id byte come from the
    /// enclosing class element, while Make and the driver names come from the device element; ID
    /// stays 0 when the class has no id.
    /// </summary>
    private struct xMeter
    {
      public string Class;
      public string Make;
      public string[] Drivers;
      public bool Active;
      public byte ID;
    };
    /// <summary>
    /// Joins class label and model into lstMeters keys; GetDeviceDrivers recovers the model as the
    /// text after the first separator.
    /// </summary>
    char cKeySeparator = '.';
    /// <summary>
    /// Meter list keyed as class, separator, model, filled by GetMetersList and searched during a
    /// scan; an empty list leaves every scanned device unidentified.
    /// </summary>
    Dictionary<string, xMeter> lstMeters;
    /// <summary>
    /// Legacy circuit panels keyed by model, serial and panel number. It is loaded at start when
    /// legacy circuits are on, written back after each new circuit panel, and replaced by an empty
    /// one when Options deletes its file.
    /// </summary>
    clsCktPanelCollection objCktPanelCollection;

    /// <summary>
    /// Parameterless delegate used with Invoke to run a method on the UI thread.
    /// </summary>
    private delegate void SetMethodCallback();
    public delegate void delPollMethod();

    /// <summary>
    /// Settings clipboard: null means empty, which blocks paste and export; Copy All and Import
    /// replace it with a new object.
    /// </summary>
    public clsDeviceSettings objSavedSettings;
    frmMsgLog objMsgLog;
    /// <summary>
    /// Settings being read from devices; Copy All builds objSavedSettings from it.
    /// </summary>
    public clsDeviceSettings objSettings = new clsDeviceSettings( );
    frmClipboard objClipboard;
    /// <summary>
    /// While false, treeDevices_AfterSelect only updates the address controls and leaves the panels
    /// alone. It is cleared during rebuilds, scans and deletes so that selection changes made by
    /// code do not open devices.
    /// </summary>
    bool bTreeActive;
    /// <summary>
    /// Network node holding the last selection, or the root. It decides whether a scan covers one
    /// network or all, and which network GetInterface uses when none is passed.
    /// </summary>
    TreeNode nodeActiveNetwork;

    // Status bar
    string strDefaultTitle;
    CompanyBrand eCompanyBrand;

    /// <summary>
    /// Poll queue: a ring of four request slots where a null slot is free. iDelegateNext is the
    /// slot the next request goes to and iDelegateNow the one running or next to run; equal indices
    /// mean the worker is idle. Example: with both at 2, a request fills slot 2 and launches, and
    /// Next becomes 3. A second request fills slot 3 and waits until completion clears slot 2,
    /// moves Now to 3 and starts it.
    /// </summary>
    private const int iPollQueueSize = 4;
    private delPollMethod [ ] delPollReadings = new delPollMethod[iPollQueueSize];
    /// <summary>
    /// True for requests from the dialog form of Poll. These show a wait dialog and are not
    /// canceled by a newer request.
    /// </summary>
    private bool[] bPollPriority = new bool[iPollQueueSize];
    /// <summary>
    /// Set to stop the running job; the scan loops and the panels' reading loops check it, and
    /// DoWork and RunWorkerCompleted clear it.
    /// </summary>
    private bool bPollCancel = false;
    /// <summary>
    /// Message for the wait dialog of a priority request queued behind a running one, shown when
    /// that request starts.
    /// </summary>
    private string strPollMessage = null;
    private int iDelegateNext = 0, iDelegateNow = 0;
    /// <summary>
    /// Modal wait dialog of the running priority request; RunWorkerCompleted closes it once no
    /// further request is queued.
    /// </summary>
    private Form objWaitDialog = null;

    public frmMain()
    {
      InitializeComponent( );

      try
      {
        // The registry value is upper-cased so the tests below ignore case. A missing key anywhere
        // on the path makes OpenSubKey return null and the next call throw, which lands in the
        // catch.
        string strBrand = ( (string) ( Microsoft.Win32.Registry.LocalMachine.OpenSubKey( "Software" ).OpenSubKey( "Zallanex Electric" ).OpenSubKey( "NetConfig" ).GetValue( "Brand" ) ) ).ToUpper( );
        // A value that passes none of the tests leaves eCompanyBrand at the enum's zero value.
        if ( strBrand.Contains( "PELRARO" ) ) eCompanyBrand = CompanyBrand.Pelraro;
        else if ( strBrand.Contains( "ZALLANEX" ) || strBrand.Equals( "SE" ) ) eCompanyBrand = CompanyBrand.Zallanex;
        else if ( strBrand.Contains( "OBVAVAN" ) ) eCompanyBrand = CompanyBrand.Obvavan;
      }
      catch { eCompanyBrand = CompanyBrand.Pelraro; }

      // Created empty here so it exists whether or not the legacy file is loaded later.
      objCktPanelCollection = new clsCktPanelCollection( );

      // Must run before any scan, since GetDeviceDrivers matches devices only against lstMeters.
      GetMetersList( );
    }

    private void frmMain_Load( object sender, EventArgs e )
    {
      // The options menu is toggled from the About box and remembered in the config.
      mnuSetupOptions.Visible = mnuSetupDivider.Visible = Properties.Config.Default.ShowOptions;

      // Kept so TitleBarID(null) can restore the designer title.
      strDefaultTitle = this.Text;

      //Main Form Screen Size
      try
      {
        // Saved geometry is restored inside a try, so a bad stored value leaves the designer
        // default.
        if ( Properties.Config.Default.MainFormLocation != null )
          this.Location = Properties.Config.Default.MainFormLocation;
        if ( !Properties.Config.Default.MainFormSize.IsEmpty )
          this.Size = Properties.Config.Default.MainFormSize;
      }
      catch { }

      //Main Form Screen Item Separation
      if ( Properties.Config.Default.SplitterDistance > 0 )
        splitMainView.SplitterDistance = Properties.Config.Default.SplitterDistance;

      //Circuit Panels from legacy circuit definitions
      if ( Properties.Config.Default.LegacyCircuits )
      {
        // A load failure is reported on the status bar instead of stopping start-up.
        try
        {
          objCktPanelCollection.LoadFromFile( Application.StartupPath + "\\" + Properties.Config.Default.CktPanelsFilename );
          StatusMessage( "Legacy Circuits loaded from file.", false );
        }
        catch(Exception xcp)
        {
          StatusMessage(xcp.Message, true);
        }
      }

      ClearDeviceTree( );
      // ClearDeviceTree always leaves the root, so the second test decides. With no saved network,
      // the window is shown and pumped first so that it appears behind the communications dialog
      // opened next.
      if ( treeDevices.Nodes.Count == 0 || treeDevices.Nodes[0].Nodes.Count == 0 )
      {
        Show( );
        Application.DoEvents( );
        mnuSetupComm_Click( null, null );
      }
    }

    private void frmMain_FormClosing( object sender, FormClosingEventArgs e )
    {
      // Stops AfterSelect from reacting while nodes are removed below.
      bTreeActive = false;

      //If (closing occurr with a readout task allocated)
      CancelPoll( false );
      // CancelPoll(false) only asks the job to stop. While the worker is still busy the close is
      // refused and must be repeated.
      if ( bgPolling.IsBusy )
      {
        e.Cancel = true;
        return;
      }

      //Clean tree nodes
      foreach ( TreeNode nodeSelected in treeDevices.Nodes ) { DeleteNode( nodeSelected ); }
      //-----------------------------------------------

      if ( objMsgLog != null )
      {
        // The log is a separate window, so Close goes through Invoke when called from another
        // thread.
        if ( objMsgLog.InvokeRequired )
        {
          SetMethodCallback callback = new SetMethodCallback( objMsgLog.Close );
          this.Invoke( callback );
        }
        else
        {
          objMsgLog.Close( );
        }
        objMsgLog = null;
      }

      Properties.Config.Default.SplitterDistance = splitMainView.SplitterDistance;

      // When the window is maximized or minimized, RestoreBounds holds the normal-state geometry,
      // so the next start opens at normal size.
      if ( WindowState == FormWindowState.Normal )
      {
        Properties.Config.Default.MainFormSize = Size;
        Properties.Config.Default.MainFormLocation = Location;
      }
      else
      {
        Properties.Config.Default.MainFormSize = RestoreBounds.Size;
        Properties.Config.Default.MainFormLocation = RestoreBounds.Location;
      }

      Properties.Config.Default.Save( );
    }

    /// <summary>
    /// Empties the tree, shutting down every driver through DeleteNode, and hides all panels and
    /// menus. It then adds a root with one child per saved network in NetworkList order, so a
    /// network node's Index equals its list index. Returns the root.
    /// </summary>
    private TreeNode ClearDeviceTree( )
    {
      bTreeActive = false;

      while ( treeDevices.Nodes.Count > 0 ) { DeleteNode( treeDevices.Nodes[0] ); }
      modDeviceList.Clear( );
      modDeviceList.Visible = false;
      modMeter.Visible = false;
      mnuClipboard.Enabled = false;
      modDataPoll.Visible = false;
      mnuNodeDelete.Enabled = false;
      mnuDeviceReadAll.Enabled = false;
      mnuDeviceReadVisible.Enabled = false;

      // Create root node
      TreeNode nodeParent = treeDevices.Nodes.Add( "Networks" );

      // Create network nodes
      if ( Properties.Network.Default.NetworkList != null )
      {
        foreach ( clsNetwork objNetwork in Properties.Network.Default.NetworkList )
        {
          objNetwork.Listed = false;
          TreeNode nodeChild = nodeParent.Nodes.Add( objNetwork.Label );
          nodeChild.Tag = objNetwork;
        }
      }
      nodeParent.ExpandAll( );

      // Deselect nodes
      treeDevices.SelectedNode = null;

      return nodeParent;
    }

    private void mnuCleanSettings_CheckedChanged( object sender, EventArgs e )
    {
    }

    private void btnScan_Click( object sender, EventArgs e )
    {
      // Number of addresses the scan will visit, used as the progress bar maximum.
      int iSeekEnd = 0;

      //If ('Clean Settings' confirmation), no connection yet; node and segment selection 'aren't touched'
      //------------------------------------------------------------
      if ( mnuCleanSettings.Checked )
      {
        // Cancel also unchecks the option, so the next scan does not restore settings.
        DialogResult rsltCleanScan = MessageBox.Show( "Warning: The settings on all scanned devices will be restored to their original values." + Environment.NewLine + "All circuit and phase definitions will be lost.", "Settings Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning );
        if ( rsltCleanScan == DialogResult.Cancel )
        {
          mnuCleanSettings.Checked = false;
          return;
        }
      }
      //--------------------------------

      bTreeActive = false;

      //Define addresses of network to scan for devices
      //If (scanning address range in active network only)
      //------------------------------------------------------------
      if ( nodeActiveNetwork.Level == (int)TreeLevel.Network )
      {
        //Clear Address Range setting; align highlighted network to ones indicated in Address Range group
        //----
        Properties.Network.Default.NetworkList[nodeActiveNetwork.Index].Listed = false;

        //Clear flag indicating latest scan was range-limited
        Properties.Network.Default.NetworkList[nodeActiveNetwork.Index].RangeChanged = false;

        // The network node's Index doubles as its NetworkList index because ClearDeviceTree adds
        // network nodes in list order. The range and attempt fields are copied in from the
        // controls before scanning.
        Properties.Network.Default.NetworkList[nodeActiveNetwork.Index].FirstAddress = Convert.ToInt32( updAddrBegin.Value );
        Properties.Network.Default.NetworkList[nodeActiveNetwork.Index].LastAddress = Convert.ToInt32( updAddrEnd.Value );
        Properties.Network.Default.NetworkList[nodeActiveNetwork.Index].SyncAttempts = Convert.ToInt32( updSyncAttempts.Value );

        if ( Properties.Network.Default.NetworkList[nodeActiveNetwork.Index].RangeChanged )
          Properties.Network.Default.Save( );
        //----

        //Clean up nodes and accord logic with lists; the network holds the selection, so a deleted meter can't pass it on
        //----
        treeDevices.SelectedNode = nodeActiveNetwork;
        // The network node is selected first, so removing its devices cannot move the selection
        // onto one of them. Then the device list and the tree drop the old devices, whose drivers
        // are shut down.
        modDeviceList.DeleteNodes( nodeActiveNetwork );

        while ( nodeActiveNetwork.Nodes.Count > 0 ) { DeleteNode( nodeActiveNetwork.LastNode ); }

        //Estimate count of devices to poll
        clsNetwork netTemp = (clsNetwork) nodeActiveNetwork.Tag;
        // The count is inclusive and works for a descending range: first 10 and last 1 give |1 -
        // 10| + 1 = 10 addresses, which ScanNetwork walks downward.
        iSeekEnd += Math.Abs( netTemp.LastAddress - netTemp.FirstAddress ) + 1;
        //----
      }

      //Else (scanning full range in all networks)
      else
      {
        // Full scan: the tree is rebuilt and the root becomes the active node, which
        // ScanForDevices takes as a request to scan every network.
        nodeActiveNetwork = ClearDeviceTree( );

        //Estimate count of devices to poll
        foreach ( TreeNode nodeNetwork in nodeActiveNetwork.Nodes )
        {
          clsNetwork netTemp = (clsNetwork) nodeNetwork.Tag;
          iSeekEnd += Math.Abs( netTemp.LastAddress - netTemp.FirstAddress ) + 1;
        }
      }
      Application.DoEvents( );
      //------------------------------------
      if ( iSeekEnd == 0 )
      {
        // Each network adds at least one address, so zero here means no network exists.
        MessageBox.Show( "No communication networks are defined.  Go to\n   Communications --> Setup...\nto set up Serial and/or Ethernet ports.", "Undefined Networks", MessageBoxButtons.OK, MessageBoxIcon.Information );
        return;
      }

      //Establish progress bar max based on count of devices to scan for
      InitialzeProgressBar( 0, iSeekEnd );

      //Poll new panels
      //----
      Poll( new delPollMethod( ScanForDevices ), "Scanning for Energy Meters..." );
    }

    private void ScanForDevices()
    {
      //Marshal the scan to the UI thread
      if ( this.InvokeRequired )
      {
        // The job is started on the worker thread but touches controls throughout, so it reruns
        // itself on the UI thread through Invoke. The worker stays blocked, and bgPolling busy,
        // until the scan ends, while DoEvents in ScanNetwork keeps the window responsive.
        SetMethodCallback callback = new SetMethodCallback( ScanForDevices );
        this.Invoke( callback );
        return;
      }

      treeDevices.SelectedNode = null;
      grpAddresses.Enabled = pnlScanAll.Enabled = false;
      modDeviceList.Visible = false;
      modMeter.Visible = false;
      mnuClipboard.Enabled = false;


      //SCAN -------------------------------------------
      //Examine all networks or a single network
      foreach ( TreeNode nodeNetwork in treeDevices.Nodes[0].Nodes )
      {
        // Cancel is checked between networks as well as between addresses.
        if ( bPollCancel ) break;

        // A root active node scans all networks; otherwise only the matching one is scanned.
        if ( nodeActiveNetwork.Level == (int)TreeLevel.Root || nodeActiveNetwork == nodeNetwork )
          ScanNetwork( nodeNetwork );
      }
      //----------------------------------------

      mnuCleanSettings.Checked = false;
      StatusMessage( "Device Scan " + ( bPollCancel ? "Canceled." : "Completed." ), false );
      grpAddresses.Enabled = pnlScanAll.Enabled = true;
      TerminateProgressBar( );

      // Re-enabling the tree and reselecting the network lets AfterSelect show its device list.
      bTreeActive = true;
      treeDevices.SelectedNode = nodeActiveNetwork;
    }

    /// <summary>
    /// Visits each address from FirstAddress to LastAddress, both included and in either direction.
    /// It identifies the device at each address and adds it under a class node created on first
    /// use. Returns false when the scan was canceled.
    /// </summary>
    private bool ScanNetwork( TreeNode nodeParent )
    {
      // Class nodes of this network by class label, so devices of one class share a node.
      Dictionary<string, TreeNode> lstMakes = new Dictionary<string, TreeNode>();

      clsNetwork objNetwork = (clsNetwork) nodeParent.Tag;
      int iAddress = objNetwork.FirstAddress;
      while ( !bPollCancel )
      {
        //StatusMessage
        //----
        StatusMessage( "Scanning Address " + iAddress.ToString( "000" ), false );
        Application.DoEvents( );
        //----

        //Get device driver set
        //----
        Interface.Interface objInterface = GetInterface( iAddress, nodeParent );
        // A failed interface ends the scan of this network.
        if ( objInterface == null ) break;

        string strClass = "";
        EnergyMeter[] objDevices = GetDeviceDrivers( objInterface, objNetwork.SyncAttempts, out strClass );
        //----

        //If this device type is supported...
        if ( objDevices != null )
        {
          if ( ! lstMakes.ContainsKey( strClass ) )
          {
            lstMakes[ strClass ] = nodeParent.Nodes.Add( strClass );
            lstMakes[ strClass ].Tag = strClass;
            nodeParent.Expand( );
          }

          for ( int iDriver = 0; iDriver < objDevices.Length; iDriver++ )
          {
            EnergyMeter objDevice = objDevices[iDriver];

            // A driver is null when its name is unknown to SelectDriver, and is skipped. Each
            // driver after the first gets its own interface to the same address, so drivers do not
            // share one interface object.
            if ( objDevice != null )
            {
              // Clone the interface for additional drivers
              if ( iDriver > 0 ) objInterface = GetInterface( iAddress, nodeParent );

              // Initialize driver
              objDevice.SetInterface( objInterface );

              // Driver messages and data log progress are routed to the message log and the
              // progress bar.
              objDevice.SetEventHandler( new EventHandler( Instrument_OnNewMessage ) );
              if ( objDevice.DataLog != null )
              {
                objDevice.DataLog.LogProgress += new clsDataLog.LogProgressHandler( objDevice_LogProgress );
                objDevice.DataLog.LogCompleted += new clsDataLog.LogCompletedHandler( objDevice_LogCompleted );
              }

              objDevice.FlexibleOrigin = true;

              //----------------------------------
              // Start up the device, restoring its settings first if requested
              while ( true )
              {
                try
                {
                  if ( mnuCleanSettings.Checked == true )
                    objDevice.Restore( );
                  objDevice.Startup( );
                }
                catch ( Exception xcp )
                {
                  // With a restore already requested there is nothing else to try, so the user can
                  // only skip this device or cancel.
                  if ( mnuCleanSettings.Checked == true )
                  {
                    DialogResult rslt = MessageBox.Show( xcp.Message, objDevice.Model + " @ " + objDevice.objLink.FetchAddress( ).ToString( ) + " - Device Setup Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Error );
                    StatusMessage( xcp.Message, false );
                    objDevice.Dispose( );
                    objDevice = null;
                    if ( rslt == DialogResult.Cancel )
                      bPollCancel = true;
                  }
                  else
                  {
                    // Otherwise the user picks: Yes restores and retries, No skips this device,
                    // and Cancel skips it and stops the scan.
                    string strMsg = xcp.Message + Environment.NewLine + Environment.NewLine + "Do you want to restore the Device to its original settings and try again?";
                    DialogResult rslt = MessageBox.Show( strMsg, objDevice.Model + " @ " + objDevice.objLink.FetchAddress( ).ToString( "000" ) + " - Device Startup Error", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error );
                    StatusMessage( xcp.Message, false );
                    switch ( rslt )
                    {
                      case DialogResult.Yes:
                        try
                        {
                          objDevice.Restore( );
                          // continue applies to the enclosing while and retries Startup after the
                          // restore; the break below only leaves the switch.
                          continue;
                        }
                        catch ( Exception xcp2 )
                        {
                          strMsg = xcp2.Message + Environment.NewLine + Environment.NewLine + "Unable to restore Device.";
                          rslt = MessageBox.Show( strMsg, objDevice.Model + " @ " + objDevice.objLink.FetchAddress( ).ToString( "000" ) + " - Device Startup Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Error );
                          StatusMessage( xcp2.Message, false );
                          objDevice.Dispose( );
                          objDevice = null;
                          if ( rslt == DialogResult.Cancel )
                            bPollCancel = true;
                        }
                        break;
                      case DialogResult.No:
                        objDevice.Dispose( );
                        objDevice = null;
                        break;
                      case DialogResult.Cancel:
                        objDevice.Dispose( );
                        objDevice = null;
                        bPollCancel = true;
                        break;
                    }
                  }
                }
                break;
              }
              //----

              //Create device tree node of energy meter object
              //----
              if ( objDevice != null )
              {
                // The label is the three-digit address and model, plus the panel and circuit
                // numbers when positive. Address 7, panel 2 and circuit 3 give "007: <model> -
                // 2.03".
                TreeNode nodeDevice = lstMakes[ strClass ].Nodes.Add( iAddress.ToString( "000" ) + ": " + objDevice.Model + ( objDevice.PanelNumber > 0 ? objDevice.PanelNumber.ToString( " - 0" ) : "" ) + ( objDevice.CircuitNumber > 0 ? "." + objDevice.CircuitNumber.ToString( "00" ) : "" ) );
                nodeDevice.Tag = objDevice;

                // Multipoint device provisions
                if ( objDevice.GetAttribute( EnergyMeter.MeterAttribute.Multipoint ) )
                {
                  // A multi-circuit board reporting no circuits is given some: the stored legacy
                  // panel when one exists, otherwise DefineCircuits(null). Errors are ignored, and
                  // the tree shows whatever circuits the device then holds.
                  if ( objDevice.CircuitCount == 0 )
                  {
                    //Legacy circuit definitions
                    if ( Properties.Config.Default.LegacyCircuits )
                    {
                      //Is there data associated with the panel (serial and model number, as well as a panel number)
                      clsDeviceKey keyDevice = new clsDeviceKey( objDevice.Model, objDevice.SerialNumber, objDevice.PanelNumber );
                      clsCircuitPanel objCkts = objCktPanelCollection.Retrieve( keyDevice );

                      // No stored circuits for this panel: let the device define its own.
                      if ( objCkts == null || objCkts.Count == 0 )
                      {
                        try
                        {
                          objDevice.DefineCircuits( null );
                        }
                        catch { }
                      }

                      // Stored circuits found: hand them to the device.
                      else
                      {
                        //Pull circuit map into serializable array
                        clsCircuit[] objCktMap = new clsCircuit[objCkts.Count];
                        int iIndex = 0;
                        foreach ( clsCircuit objCkt in objCkts )
                          objCktMap[iIndex++] = objCkt;

                        try
                        {
                          objDevice.DefineCircuits( objCktMap );
                        }
                        catch { }
                      }
                    }

                    // Legacy circuits not in use: let the device define its own.
                    else
                    {
                      try
                      {
                        objDevice.DefineCircuits( null );
                      }
                      catch { }
                    }
                  }

                  RefreshMCMCircuitTree( nodeDevice );
                }

                lstMakes[ strClass ].Expand( );
              }
              //----
            }
          }

          // End of supported device types...
        }

        else
        {
          // No driver will use this interface, so it is released here.
          objInterface.Dispose( );

          //Make a list node for unsupported devices of some make
          if ( strClass != null )
          {
            // A device known only by its slave ID text, or by the label of an inactive class, is
            // listed under one Unsupported node with that text. When no ID could be read at all,
            // strClass is null and no node is made.
            string strTemp = strClass;
            strClass = "Unsupported";
            if ( !lstMakes.ContainsKey( strClass ) )
            {
              lstMakes[ strClass ] = nodeParent.Nodes.Add( strClass );
              lstMakes[ strClass ].Tag = null;
              lstMakes[ strClass ].ForeColor = SystemColors.HotTrack;
              nodeParent.Expand( );
            }

            //Add unsupported devices to the tree.  Flag each node by setting Tag to null.
            TreeNode nodeDevice = lstMakes[ strClass ].Nodes.Add( iAddress.ToString( "000" ) + @": """ + strTemp + @"""" );
            // A null Tag marks the node as unsupported. AfterSelect then offers only Delete, and
            // DeleteNode skips the driver shutdown.
            nodeDevice.Tag = null;
          }
        }

        //Update progress bar
        //----
        ProgressBarValue++;
        //----

        if ( iAddress == objNetwork.LastAddress )
          break;

        // The step follows the range direction: first 5 and last 3 visit 5, 4, 3. Equal bounds
        // visit one address, ended by the check above.
        iAddress += objNetwork.FirstAddress < objNetwork.LastAddress ? 1 : -1;
      }

      return ( !bPollCancel );
    }

    /// <summary>
    /// Rebuilds a board's circuit nodes from the circuits its driver enumerates. Null means the
    /// selected node, which must then be a board device.
    /// </summary>
    private void RefreshMCMCircuitTree( TreeNode nodeDevice )
    {
      if ( nodeDevice == null ) nodeDevice = treeDevices.SelectedNode;

      //Remove and retrieve all trailing nodes for selected device
      EnergyMeter objMeter = (EnergyMeter) nodeDevice.Tag;
      nodeDevice.Nodes.Clear( );

      //Loop through all circuits in the meter class, construct corresponding tree
      foreach ( clsCircuit objCircuit in objMeter )
      {
        // Circuits with an ID below 100 get a space after the prefix and others a colon and space,
        // so ID 5 gives "Ckt " followed by the circuit's own text.
        string strLabel = ( objCircuit.IsAux ? "Aux" : "Ckt" ) + ( objCircuit.ID < 100 ? " " : ": " ) + objCircuit.ToString( );
        TreeNode nodeCircuit = nodeDevice.Nodes.Add( strLabel );
        nodeCircuit.Tag = objCircuit;

        Application.DoEvents( );
      }
    }

    /// <summary>
    /// Removes a node after its children, last child first, so every device below is shut down and
    /// disposed before its node leaves the tree. Circuit nodes sit one level below devices, and
    /// their tags are left alone.
    /// </summary>
    private void DeleteNode( TreeNode nodeTarget )
    {
      if ( nodeTarget == null ) return;

      while ( nodeTarget.Nodes.Count > 0 )
        DeleteNode( nodeTarget.LastNode );

      //Extract the tag and if it's a device class, propagate down to the 'Shutdown' method to clean up serial port resource
      if ( nodeTarget.Level == (int)TreeLevel.Device && nodeTarget.Tag != null )
      {
        ( (EnergyMeter) nodeTarget.Tag ).Shutdown( );
        ( (EnergyMeter) nodeTarget.Tag ).Dispose( );
      }

      nodeTarget.Remove( );
    }

    /// <summary>
    /// Replaces the selected device's interface. The address is read from the old link before that
    /// link is disposed, and the new interface is opened on the active network.
    /// </summary>
    private void mnuInterfaceReset_Click( object sender, EventArgs e )
    {
      TreeNode nodeDevice = treeDevices.SelectedNode;
      if ( nodeDevice == null || nodeDevice.Level != (int)TreeLevel.Device ) return;

      EnergyMeter objMeter = (EnergyMeter) nodeDevice.Tag;

      int iAddress = objMeter.objLink.FetchAddress( );

      if ( objMeter.objLink != null ) objMeter.objLink.Dispose( );
      Interface.Interface objInterface = GetInterface( iAddress );
      if ( objInterface != null ) objMeter.SetInterface( objInterface );
      else StatusMessage( "Unable to establish new Interface", true );
    }

    /// <summary>
    /// With AfterSelect suppressed, the parent is selected before the node is removed, so the
    /// selection never rests on a disposed device. AfterSelect is then called by hand to show the
    /// parent's panel.
    /// </summary>
    private void mnuNodeDelete_Click( object sender, EventArgs e )
    {
      TreeNode nodeSelected = treeDevices.SelectedNode;

      bTreeActive = false;

      treeDevices.SelectedNode = nodeSelected.Parent;
      modDeviceList.DeletDevice( nodeSelected );
      DeleteNode( nodeSelected );

      bTreeActive = true;
      treeDevices_AfterSelect( sender, null );
    }

    private void mnuTreeClear_Click( object sender, EventArgs e )
    {
      ClearDeviceTree( );
    }

    /// <summary>
    /// Climbs from the selection to network level to set nodeActiveNetwork; the root stays the
    /// root. It shows the address controls for a network or the scan-all panel for the root, and,
    /// when bTreeActive is set, switches the panels to the node's level.
    /// </summary>
    private void treeDevices_AfterSelect( object sender, TreeViewEventArgs e )
    {
      //Decipher tree hierarchy from selected tree node
      //----
      TreeNode nodeSelected = treeDevices.SelectedNode;
      if ( nodeSelected != null )
      {
        nodeActiveNetwork = nodeSelected;
        while ( nodeActiveNetwork.Level > (int)TreeLevel.Network )
          nodeActiveNetwork = nodeActiveNetwork.Parent;
      }
      //----

      //Populate address range
      //----
      if ( nodeActiveNetwork.Level > (int)TreeLevel.Root )
      {
        clsNetwork objNetwork = (clsNetwork) nodeActiveNetwork.Tag;

        updAddrBegin.Value = objNetwork.FirstAddress;
        updAddrEnd.Value = objNetwork.LastAddress;
        // Stored attempts outside the control's range are clamped, since assigning an out-of-range
        // Value to a NumericUpDown throws.
        updSyncAttempts.Value = Math.Min( Math.Max( objNetwork.SyncAttempts, updSyncAttempts.Minimum ), updSyncAttempts.Maximum );

        //The two share one slot; under Mono a hidden control is not re-anchored, so it takes the shown one's place
        if ( pnlScanAll.Visible ) grpAddresses.Location = pnlScanAll.Location;
        pnlScanAll.Visible = false;
        grpAddresses.Visible = true;
      }
      else
      {
        if ( grpAddresses.Visible ) pnlScanAll.Location = grpAddresses.Location;
        grpAddresses.Visible = false;
        pnlScanAll.Visible = true;
      }
      //----

      if ( !bTreeActive ) return;

      // The title is reset here and set again below for device and circuit nodes.
      TitleBarID( null );

      //Show appropriate panel for node type
      //----
      if ( nodeSelected == null )
      {
        modDeviceList.Visible = false;
        modMeter.Visible = false;
        mnuClipboard.Enabled = false;
        modDataPoll.Visible = false;
        mnuNodeDelete.Enabled = false;
        mnuDeviceReadAll.Enabled = mnuDeviceReadVisible.Enabled = false;
        mnuInterfaceReset.Enabled = false;
        return;
      }

      switch ( (TreeLevel) nodeSelected.Level )
      {
        // Root, network and class nodes show the device list for the selected node.
        case TreeLevel.Root:
        case TreeLevel.Network:
        case TreeLevel.Class:
          modDataPoll.Visible = false;
          modMeter.Visible = false;
          mnuClipboard.Enabled = false;
          modDeviceList.Visible = true;
          mnuNodeDelete.Enabled = false;
          mnuDeviceReadAll.Enabled = mnuDeviceReadVisible.Enabled = false;
          mnuInterfaceReset.Enabled = false;
          modDeviceList.AssignNode( nodeSelected );
          break;

        case TreeLevel.Device:
          // A null Tag is an unsupported device, so only Delete is offered.
          if ( nodeSelected.Tag == null )
          {
            modDataPoll.Visible = false;
            modMeter.Visible = false;
            mnuClipboard.Enabled = false;
            modDeviceList.Visible = false;
            mnuNodeDelete.Enabled = true;
            mnuDeviceReadAll.Enabled = mnuDeviceReadVisible.Enabled = false;
            mnuInterfaceReset.Enabled = false;
          }
          else
          {
            EnergyMeter objMeter = (EnergyMeter) nodeSelected.Tag;
            // Clearing CircuitNumber undoes a circuit chosen on a slave node, so the device's own
            // tabs and title do not carry it.
            objMeter.CircuitNumber = 0;
            TitleBarID( objMeter );

            modDeviceList.Visible = false;
            modDataPoll.Visible = true;
            modMeter.Visible = true;
            mnuClipboard.Enabled = true;
            mnuNodeDelete.Enabled = true;
            mnuDeviceReadAll.Enabled = mnuDeviceReadVisible.Enabled = true;
            mnuInterfaceReset.Enabled = true;

            // Multi-circuit boards get the board tabs, and other meters the single-meter ones.
            if ( objMeter.GetAttribute( EnergyMeter.MeterAttribute.Multipoint ) )
              modMeter.ShowMCMBoardTabs( nodeSelected );
            else
              modMeter.ShowMeterTabs( nodeSelected );
          }
          break;

        case TreeLevel.Slave:
          // A circuit node shares its parent board's driver. Setting CircuitNumber to the circuit
          // ID aims that driver at the circuit, and clipboard, delete and read-all stay off for
          // it.
          EnergyMeter objMeterMCM = (EnergyMeter) nodeSelected.Parent.Tag;
          objMeterMCM.CircuitNumber = ( (clsCircuit) nodeSelected.Tag ).ID;
          TitleBarID( objMeterMCM );
          modDeviceList.Visible = false;
          modDataPoll.Visible = true;
          modMeter.Visible = true;
          mnuClipboard.Enabled = false;
          mnuNodeDelete.Enabled = false;
          mnuDeviceReadAll.Enabled = mnuDeviceReadVisible.Enabled = false;
          mnuInterfaceReset.Enabled = false;
          modMeter.ShowMCMSlaveTabs( nodeSelected );
          break;
      }
      //----
    }

    private void mnuDeviceExit_Click( object sender, EventArgs e )
    {
      Close( );
    }

    /// <summary>
    /// OK means networks may have changed, so the tree and its drivers are rebuilt and a new scan
    /// is needed.
    /// </summary>
    private void mnuSetupComm_Click( object sender, EventArgs e )
    {
      Form dlgNetwork = new frmNetwork( );

      //If a network has been added, removed or modified...
      if ( dlgNetwork.ShowDialog( this ) == DialogResult.OK )
          ClearDeviceTree( );
    }

    private void mnuSetupMsgLog_Click( object sender, EventArgs e )
    {
      //Create the MessageLog on this thread (one UI thread), but only once; a log closed by hand is made anew
      if ( objMsgLog == null || objMsgLog.IsDisposed )
      {
        // IsDisposed covers a log the user closed, which is then made anew.
        LaunchMessageLog( );
      }
      //If the log exists, make the existing window visible
      else
      {
        if ( objMsgLog.InvokeRequired )
        {
          SetMethodCallback callback = new SetMethodCallback( ShowMessageLog );
          this.Invoke( callback );
        }
        else
        {
          ShowMessageLog( );
        }
      }
    }
    //------------------------------------------------

    private void ShowMessageLog( )
    {
      //Restore the existing message log window
      objMsgLog.WindowState = FormWindowState.Normal;

      //Bring the message log to the front and give it focus
      objMsgLog.BringToFront( );
      objMsgLog.Focus( );
    }

    private void LaunchMessageLog( )
    {
      // Make a new message log from scratch
      objMsgLog = new frmMsgLog( );
      objMsgLog.WindowState = FormWindowState.Normal; //Force the log to display as normal

      //Show the log beside the main window (modeless)
      objMsgLog.Show( );
    }
    //-------------------------------------------------------

    private void mnuSetupOptions_Click( object sender, EventArgs e )
    {
      // Yes from the options dialog deletes the legacy circuit file and starts an empty
      // collection; Cancel and any other result change nothing here.
      frmOptions dlgOptions = new frmOptions();

      dlgOptions.ShowDialog( );
      if ( dlgOptions.DialogResult == DialogResult.Cancel ) return;

      if ( dlgOptions.DialogResult == DialogResult.Yes )
      {
        string strCktPanelFile = Application.StartupPath + "\\" + Properties.Config.Default.CktPanelsFilename;

        try
        {
          File.Delete( strCktPanelFile );
          objCktPanelCollection = new clsCktPanelCollection( );
        }
        catch(Exception xcp)
        {
          StatusMessage("File deletion error: " + xcp.Message, true);
        }
      }
    }

    private void mnuSettingsUpdate_Click( object sender, EventArgs e )
    {
      // Update All uses the same pair of calls with true; a false result from UpdateSettings is
      // reported as a canceled update.
      modMeter.InvalidateSettings( false );
      if ( modMeter.UpdateSettings( false ) )
      {
        StatusMessage( "Selected Meter Settings have been updated.", false );
      }
      else
      {
        StatusMessage( "Settings Update has been canceled.", false );
      }
    }

    private void mnuSettingsUpdateAll_Click( object sender, EventArgs e )
    {
      modMeter.InvalidateSettings( true );
      if ( modMeter.UpdateSettings( true ) )
      {
        StatusMessage( "All Meter Settings have been updated.", false );
      }
      else
      {
        StatusMessage( "Settings Update has been canceled.", false );
      }
    }

    private void mnuSettingsCopyAll_Click(object sender, EventArgs e)
    {
      // Copy All reads every setting without invalidating first. It then stores a new settings
      // object built from objSettings and refreshes the clipboard window if it is open. A canceled
      // read leaves the clipboard unchanged.
      if ( modMeter.UpdateSettings( true ) )
      {
        objSavedSettings = new clsDeviceSettings( objSettings );
        if ( objClipboard != null && !objClipboard.IsDisposed )
          objClipboard.Update( objSavedSettings );

        StatusMessage( "ALL Meter Settings have been copied to the Clipboard.", false );
      }

      else
      {
        StatusMessage( "Meter Settings have not been copied; update procedure has been canceled.", true );
      }
    }

    private void mnuSettingsPaste_Click( object sender, EventArgs e )
    {
      // Paste needs a filled clipboard, since the panels' PasteSettings read objSavedSettings.
      if ( objSavedSettings != null )
      {
        modMeter.InvalidateSettings( true );
        if ( modMeter.PasteSettings( true ) )
        {
          StatusMessage( "Selected Meter Settings have been overwritten by the Clipboard.", false );
        }
        else
        {
          StatusMessage( "Settings Overwrite has been canceled.", false );
        }
      }
      else
      {
        StatusMessage( "Clipboard is empty.", true );
      }
    }

    private void mnuSettingsPasteAll_Click( object sender, EventArgs e )
    {
      if ( objSavedSettings != null )
      {
        modMeter.InvalidateSettings( true );
        if ( modMeter.PasteSettings( true ) )
        {
          StatusMessage( "Selected Meter Settings have been overwritten by the Clipboard.", false );
        }
        else
        {
          StatusMessage( "Settings Overwrite has been canceled.", false );
        }
      }
      else
      {
        StatusMessage( "Clipboard is empty.", true );
      }
    }

    private void mnuSettingsExport_Click(object sender, EventArgs e)
    {
      SaveSettings( );
    }

    private void mnuSettingsImport_Click(object sender, EventArgs e)
    {
      LoadSettings( );
    }

    private void mnuShowClipboard_Click(object sender, EventArgs e)
    {
      // The clipboard window is made once and remade after being closed; focus returns to the main
      // window after it is shown.
      if ( objClipboard == null || objClipboard.IsDisposed )
      {
        objClipboard = new frmClipboard( );
      }

      objClipboard.WindowState = FormWindowState.Normal;
      objClipboard.Show( );
      objClipboard.Update( objSavedSettings );
      objClipboard.BringToFront( );
      this.Focus( );
    }

    /// <summary>
    /// Opens a Modbus interface to iAddress on the given network, or on the active network when
    /// none is given. Serial networks use serial framing. TCP networks use serial framing over a
    /// socket unless the network is a Modbus gateway, which uses Modbus TCP. Any exception is shown
    /// on the status bar and null is returned.
    /// </summary>
    Interface.Interface GetInterface( int iAddress, TreeNode nodeNetwork = null )
    {
      Interface.Interface objInterface = null;

      clsNetwork objNetwork;
      if ( nodeNetwork == null )
        objNetwork = (clsNetwork) nodeActiveNetwork.Tag;
      else
        objNetwork = (clsNetwork) nodeNetwork.Tag;

      try
      {
        switch ( objNetwork.CommType )
        {
          case CommType.ModbusSerial: objInterface = new ModbusSerial( new SerialLink( objNetwork.SerialPort.Name, objNetwork.SerialParameters, false ), iAddress ); break;
          case CommType.ModbusTCP:
            if ( ! objNetwork.IsModbusGateway )
            {
              objInterface = new ModbusSerial( new TCP_Socket( objNetwork.SocketParameters ), iAddress );
            }
            else
            {
              objInterface = new ModbusTCP( new TCP_Socket( objNetwork.SocketParameters ), iAddress );
            }
            break;
        }

        // Every register exchange is passed to Interface_OnNewIO for the message log.
        objInterface.SetEventHandler( new EventHandler( Interface_OnNewIO ) );
      }
      catch ( Exception xp )
      {
        StatusMessage( xp.Message, true );
      }
      return objInterface;
    }

    /// <summary>
    /// Identifies the device behind objInterface and returns one driver per name in its meter list
    /// entry, or null. strClass is set to the class label, to the slave ID text for an unknown
    /// device, or to null when nothing could be read.
    /// </summary>
    EnergyMeter [ ] GetDeviceDrivers( Interface.Interface objInterface, int iSyncAttempts, out string strClass )
    {
      string [ ] lstIDStrings = null;
      string strInfo = null;
      byte iMakeTarget = 0;

      strClass = null;
      EnergyMeter [ ] objDevices = null;
      bool bSynced = false;

      //Determine make and model by reading one or other ID register
      for ( int iTrial = 0; iTrial < 2 && ! bSynced; iTrial ++ )
      {
        // Trial 0 reads the slave ID and trial 1 the device ID registers, each up to iSyncAttempts
        // tries. bSynced is never set, so both trials run. A successful read drops iSyncAttempts
        // to 1, so after a slave ID answer the device ID read gets one try.
        for ( int iSync = 0; iSync < iSyncAttempts && ! bSynced; iSync ++ )
        {
          try
          {
            if ( iTrial == 0 )
            {
              strInfo = objInterface.SlaveID( );
              if ( strInfo == "" ) strInfo = null;
              // An empty answer counts as none and is retried.
              if ( strInfo == null ) continue;

              // The first character's code picks the make by the id byte of the meter list's
              // classes.
              iMakeTarget = (byte) strInfo[0];
              iSyncAttempts = 1;
              break;
            }

            lstIDStrings = objInterface.DeviceID( );

            if ( lstIDStrings != null && lstIDStrings.Length >= 2 && lstIDStrings[1] != null && lstIDStrings[1] != "" )
            {
              iSyncAttempts = 1;
              break;
            }

          }
          catch ( InterfaceException xp )
          {
            //If the device isn't there, break and try the next ID read
            if ( xp.ErrorCode == IO_EXC.EXC_INVALID_ADDRESS ) break;

            // Undefined function code
            // Or inappropriate register address
            if ( xp.ErrorCode == IO_EXC.EXC_FUNCTION_CODE || xp.ErrorCode == IO_EXC.EXC_ADDRESS_RANGE )
              continue;
            else
            {
              // Any other failure ends identification with no drivers and a null class, so the
              // scan makes no node for this address.
              return objDevices;
            }
          }
          catch
          {
            return objDevices;
          }
        }
      }

      //If couldn't get device ID string(s), nothing to do here
      if ( lstIDStrings == null && strInfo == null ) return objDevices;

      // With only a slave ID, a three-element ID array is built. The model is the text after
      // "Model" and one separator, up to the next comma or space, so "Model AB12, ..." gives
      // "AB12". Element 2 stays empty, and element 0 is filled by the match below.
      if ( lstIDStrings == null )
      {
        lstIDStrings = new string [ 3 ];
        lstIDStrings[2] = "";

        int iIndex = strInfo.IndexOf( "Model" );
        if ( iIndex >= 0 )
        {
          iIndex += 6;
          int iEnd = strInfo.IndexOfAny( new char [ ] { ',', ' ' }, iIndex );
          if ( iEnd < 0 ) iEnd = strInfo.Length;

          lstIDStrings[1] = strInfo.Substring( iIndex, iEnd - iIndex ).Trim( );
        }
      }

      //Determine make
      xMeter objType = new xMeter();

      // With a make byte, only entries of that id are tried, and the first one is kept as a
      // fallback. An unmatched model is therefore still listed under that class and given its
      // drivers when Active. With no make byte every entry is tried, and the first key that
      // matches in the dictionary's enumeration order wins.
      foreach ( string strName in lstMeters.Keys )
      {
        if ( iMakeTarget == 0 || lstMeters[strName].ID == iMakeTarget )
        {
          if ( iMakeTarget != 0 && objType.ID == 0 )
            objType = lstMeters[strName];

          string strModel = strName.Substring(strName.IndexOf(cKeySeparator) + 1);

          // Slave ID determined device
          if ( strInfo != null )
          {
            //Determine model
            if ( lstIDStrings[1] == null )
            {
              // A model found in the slave ID text is extended up to the next comma or space, so
              // key "AB" in "xAB12," yields "AB12". A match that is missing or at position 0 is
              // refused, since that character is the make byte.
              int iStart = strInfo.IndexOf( strModel );
              if ( iStart <= 0 ) continue;

              int iEnd = strInfo.IndexOfAny( new char [ ] { ',', ' ' }, iStart + strModel.Length );
              if ( iEnd < 0 ) iEnd = strInfo.Length;

              lstIDStrings[1] = strInfo.Substring( iStart, iEnd - iStart );

              objType = lstMeters[strName];
              lstIDStrings[0] = objType.Make;

              break;
            }

            // Once the model text is known, an entry matches when that text contains its key.
            if ( lstIDStrings[1].Contains( strModel ) )
            {
              objType = lstMeters[strName];
              lstIDStrings[0] = objType.Make;
              break;
            }
          }

          // ID register determined device
          else if ( lstIDStrings != null && lstIDStrings[1] != null )
          {
            // Device ID registers match by prefix on the model element.
            if (lstIDStrings[1].StartsWith(strModel))
            {
              objType = lstMeters[strName];
              break;
            }
          }
        }
      }

      // Drivers is null only when no entry was chosen. An inactive class yields a class label but
      // no drivers, so the scan lists the device as unsupported under that label.
      if ( objType.Drivers != null )
      {
        // Supported devices have valid driver(s)
        if ( objType.Active )
        {
          objDevices = new EnergyMeter[objType.Drivers.Length];
          for ( int iDriver = 0; iDriver < objType.Drivers.Length; iDriver ++ )
          {
            objDevices [ iDriver ] = SelectDriver( objType.Drivers [ iDriver ], lstIDStrings );
          }
        }

        // All identified devices are listed under their class
        strClass = objType.Class;
      }

      // Unsupported devices are identified by slave ID
      else strClass = strInfo;

      return objDevices;
    }
    //------------------------------------------------------------------------------------------

    EnergyMeter SelectDriver( string strLabel, string [ ] lstIDStrings )
    {
      // Maps a driver name from the meter list to a new driver built from the read ID strings; an
      // unknown name gives null, which ScanNetwork skips.
      switch ( strLabel )
      {
        case "PelraroE3x":           return new PelraroE3x( lstIDStrings );
        case "PelraroE3xCircuit":    return new PelraroE3xCircuit( lstIDStrings );
        case "PelraroE50":           return new PelraroE50( lstIDStrings );
        case "PelraroE51":           return new PelraroE51( lstIDStrings );
        case "PelraroE20_Bi":        return new PelraroE20_Bi( lstIDStrings );
        case "PelraroE20_Uni":       return new PelraroE20_Uni( lstIDStrings );
        case "PelraroE60":           return new PelraroE60( lstIDStrings );
        case "PelraroH80xx":         return new PelraroH80xx( lstIDStrings );
        case "PelraroE54":           return new PelraroE54( lstIDStrings );
        default:                   return null;
      }
    }

    // I.e., 'import'
    private bool LoadSettings( )
    {
      // The last file used is offered again, and the choice is remembered even if loading it
      // fails.
      if ( Properties.Config.Default.SettingsFile != null )
        openSettings.FileName = Properties.Config.Default.SettingsFile;

      if ( openSettings.ShowDialog( ) != DialogResult.OK ) return false;

      Properties.Config.Default.SettingsFile = openSettings.FileName;
      Properties.Config.Default.Save( );

      Stream srmInput = System.IO.File.OpenRead( openSettings.FileName );
      try
      {
        BinaryFormatter frmtBinary = new BinaryFormatter();
        // A file from elsewhere may name any type: only the settings' own types are built.
        frmtBinary.Binder = new clsCktPanelCollection.CircuitPanelBinder( );
        // A file holding another type fails the cast and leaves the clipboard as it was.
        objSavedSettings = (clsDeviceSettings) frmtBinary.Deserialize( srmInput );
        srmInput.Close( );

        if ( objClipboard != null && !objClipboard.IsDisposed )
          objClipboard.Update( objSavedSettings );

        return true;
      }
      catch ( Exception xp )
      {
        StatusMessage( "Settings Load Error: " + xp.Message, true );
      }

      finally
      {
        if ( srmInput != null ) srmInput.Close( );
      }

      return false;
    }

    // I.e., 'export'
    private bool SaveSettings( )
    {
      // Export writes the clipboard, so an empty one stops it before the file dialog.
      if ( objSavedSettings == null )
      {
        StatusMessage( "Clipboard is empty.", true );
        return false;
      }

      if ( Properties.Config.Default.SettingsFile != null )
        saveSettings.FileName = Properties.Config.Default.SettingsFile;

      if ( saveSettings.ShowDialog( ) != DialogResult.OK ) return false;

      Properties.Config.Default.SettingsFile = saveSettings.FileName;
      Properties.Config.Default.Save( );

      // File.Create replaces an existing file of that name.
      Stream wrmOutput = System.IO.File.Create( saveSettings.FileName );

      BinaryFormatter frmtBinary = new BinaryFormatter();
      try
      {
        frmtBinary.Serialize( wrmOutput, objSavedSettings );
        wrmOutput.Close( );
        return true;
      }
      catch ( Exception xp )
      {
        StatusMessage( "Settings Save Error: " + xp.Message, true );
      }

      finally
      {
        if ( wrmOutput != null ) wrmOutput.Close( );
      }

      return false;
    }

    /// <summary>
    /// Formats one phase of a reading for a grid cell: null readings give "&lt;err&gt;", then
    /// unavailable gives "n/a" and invalid "NaN". A non-negative dDecimals gives text with that
    /// many decimals, so 2 turns 59.987 into "59.99". A negative one returns the value itself for
    /// the grid to format.
    /// </summary>
    public Object FormatDecimal( PhaseReadings objReadings, PHASE ePhase, decimal dDecimals )
    {
      if ( objReadings == null ) return "<err>";
      if ( objReadings.IsUnavailable( ePhase ) ) return "n/a";
      if ( objReadings.IsInvalid( ePhase ) ) return "NaN";
      return dDecimals >= 0 ? (Object) objReadings.Value( ePhase ).ToString( "F" + dDecimals.ToString( "0" ) ) : objReadings.Value( ePhase );
    }

    public string PhaseToString( PHASE ePhase )
    {
      if ( Properties.Config.Default.PhaseABC )
        return ( ePhase ).ToString( );
      else return ePhase != PHASE.All ? "\u00D8" + ( (int) ePhase + 1 ).ToString( "0" ) : "N";
    }

    /// <summary>
    /// Driver and interface events reach the message log only while it is open.
    /// </summary>
    private void Instrument_OnNewMessage( object sender, EventArgs e )
    {
      InstrumentEventArgs objEvent = (InstrumentEventArgs) e;
      if ( objMsgLog != null && !objMsgLog.IsDisposed )
        objMsgLog.AddLine( objEvent.MakeModel, objEvent.IsError, objEvent.Message );
    }

    private void Interface_OnNewIO( object sender, EventArgs e )
    {
      InterfaceEventArgs objEvent = (InterfaceEventArgs) e;
      if ( objMsgLog != null && !objMsgLog.IsDisposed )
        objMsgLog.AddLine( objEvent.Port, objEvent.Direction, objEvent.Register, objEvent.Data );
    }

    /// <summary>
    /// Selecting the node runs AfterSelect, which switches the panels to it.
    /// </summary>
    private void modDeviceList_DeviceSelected( object sender, TreeNode nodeDevice )
    {
      treeDevices.SelectedNode = nodeDevice;
    }

    private void modMeter_MeterLocationChanged( object sender, EventArgs e )
    {
      modDeviceList.UpdateDeviceSettings( treeDevices.SelectedNode );
    }

    private void modMeter_CircuitSelected( object sender, TreeNode nodeCircuit )
    {
      treeDevices.SelectedNode = nodeCircuit;
    }

    /// <summary>
    /// Called after a board's circuits were redefined; the selected node must be that board. With
    /// legacy circuits on, its current circuits are stored under its model, serial and panel key
    /// and the file is rewritten; a negative CircuitCount stores an empty panel. The circuit nodes
    /// are rebuilt either way.
    /// </summary>
    private void modMeter_NewCircuitPanel( object sender, EventArgs e )
    {
      EnergyMeter objMeterMCM = (EnergyMeter) treeDevices.SelectedNode.Tag;

      //Store the device's circuit definitions when legacy circuits are in use
      if ( Properties.Config.Default.LegacyCircuits )
      {
        clsCircuitPanel objPanel;
        //MCM has a problem with its settings. Don't try to use the settings.
        if ( objMeterMCM.CircuitCount < 0 )
          objPanel = new clsCircuitPanel( 0 );

        //Downloaded circuit definitions correctly. Use the device definition to replicate the previous definition.
        else
        {
          objPanel = new clsCircuitPanel( objMeterMCM.CircuitCount );
          foreach ( clsCircuit objCircuit in objMeterMCM )
            objPanel.Add( objCircuit );
        }

        //Make (or update) the device's entry in the collection map
        objCktPanelCollection.Store( new clsDeviceKey( objMeterMCM.Model, objMeterMCM.SerialNumber, objMeterMCM.PanelNumber ), objPanel );
        try
        {
          objCktPanelCollection.SaveToFile( Application.StartupPath + "\\" + Properties.Config.Default.CktPanelsFilename );
          StatusMessage( "Legacy Circuits saved to file.", false );
        }
        catch (Exception xcp)
        {
          StatusMessage(xcp.Message, true);
        }
      }

      RefreshMCMCircuitTree( null );
    }

    private void objDevice_LogProgress( object sender, int iProgress )
    {
      // Only percentages from 0 to 100 reach the bar.
      if (iProgress >= 0 && iProgress <= 100)
        ProgressBarValue = iProgress;
    }

    private void objDevice_LogCompleted( object sender, Exception exception )
    {
      if ( exception != null ) { StatusMessage( "Log Download Failure: " + exception.Message, true ); }
      TerminateProgressBar( );

      modMeter.LogDownloadComplete( );
    }

    /// <summary>
    /// Queues a priority job. When the worker is idle the job starts at once, and the caller blocks
    /// in the modal wait dialog until RunWorkerCompleted closes it. Otherwise the job waits its
    /// turn, the running job is canceled if it is low priority, and strMessage is kept for the
    /// waiting job's dialog.
    /// </summary>
    public void Poll( delPollMethod delMethod, string strMessage )
    {
      Console.WriteLine( "A-Delegate # {0}", iDelegateNext );

      strPollMessage = null;

      //If the new delegate is overflowing the buffer, beep
      if ( delPollReadings[iDelegateNext] != null ) { Console.WriteLine( "*** POLL OVERRUN Dialog ***" ); Console.Beep( ); }

      //Store the next method to poll
      delPollReadings[iDelegateNext] = delMethod;
      // A filled slot at iDelegateNext means the ring has wrapped onto a request not yet cleared;
      // the beep above flags it, and that request is overwritten.
      bPollPriority[iDelegateNext] = true;

      //If the next call and the current call are the same, invoke the background worker
      bool bLaunch = ( iDelegateNow == iDelegateNext );

      //Done with the setup for this call, increment the call index
      iDelegateNext = ( iDelegateNext + 1 ) % iPollQueueSize;

      //So if the user canceled the read of a delayed set, don't leave the delay around to fire later...
      tmrDelay.Enabled = false;

      if ( bLaunch )
      {
        try
        {
          bgPolling.RunWorkerAsync( );

          //Poll priority dialog
          objWaitDialog = new frmWait(this, strMessage);
          // ShowDialog blocks here while its message loop lets RunWorkerCompleted run on this
          // thread.
          objWaitDialog.ShowDialog( );
        }
        catch ( Exception xp )
        {
          // If the worker cannot start, for example because it is still busy, the request is
          // dropped by clearing its slot and moving on.
          StatusMessage( xp.Message, true );
          delPollReadings[iDelegateNow] = null;
          iDelegateNow = ( iDelegateNow + 1 ) % iPollQueueSize;
        }
      }

      //Otherwise, the background poller is busy and is still servicing a prior command
      else
      {
        //If the servicing delegate is NOT critical, abort and allow the new command to occur
        bPollCancel = ( ! bPollPriority [ iDelegateNow ] );

        //Store the message for the deferred command and exit.
        strPollMessage = strMessage;
      }
    }

    //To be called by delayed interfaces:
    public void Poll( delPollMethod delMethod, float fDelay )
    {
      // Queues a low-priority job with no wait dialog. A delay of 0.1 s or more arms tmrDelay
      // instead, so 2f gives a 2000 ms interval. Only one delayed job is held, a newer one
      // replaces it, and a priority Poll discards it.
      Console.WriteLine( "B-Delegate # {0}", iDelegateNext );

      if ( fDelay >= 0.1 )
      {
        tmrDelay.Interval = Convert.ToInt32( fDelay * 1000 );
        tmrDelay.Tag = delMethod;
        tmrDelay.Enabled = true;
      }

      else
      {
        //If the new delegate is overflowing the buffer, beep
        if ( delPollReadings[iDelegateNext] != null ) { Console.WriteLine( "*** POLL OVERRUN ***" ); Console.Beep( ); }

        //Store the next method to poll
        delPollReadings[iDelegateNext] = delMethod;

        bPollPriority[iDelegateNext] = false;

        //If the next call and the current call are the same, invoke the background worker
        bool bLaunch = ( iDelegateNow == iDelegateNext );

        //Done with the setup for this call, increment the call index
        iDelegateNext = ( iDelegateNext + 1 ) % iPollQueueSize;

        if ( bLaunch )
        {
          try
          {
            bgPolling.RunWorkerAsync( );
          }
          catch ( Exception xp )
          {
            StatusMessage( xp.Message, true );
            delPollReadings[iDelegateNow] = null;
            iDelegateNow = ( iDelegateNow + 1 ) % iPollQueueSize;
          }

        }

        //Otherwise, if the poll being serviced is low-priority, cancel it.
        else if ( ! bPollPriority[iDelegateNow] )
        {
          // A running low-priority job is canceled so the newer one runs next; a running priority
          // job is left to finish.
          tmrDelay.Enabled = false;
          bPollCancel = true;
        }
      }
    }

    void tmrDelay_Tick(object sender, EventArgs e)
    {
      // The timer fires once: it is stopped and its job is queued with no delay.
      tmrDelay.Enabled = false;
      Poll((delPollMethod) tmrDelay.Tag, 0.0f);
      tmrDelay.Tag = null;
    }

    public bool IsPollCanceled
    {
      // Read by the panels' reading loops to stop between steps.
      get { return bPollCancel; }
    }

    public void CancelPoll( bool bWait )
    {
      modDataPoll.Cancel( );

      //If the background poller is busy, cancel it...
      if ( bgPolling.IsBusy )
      {
        bPollCancel = true;

        // With bWait, messages are pumped until the worker ends, since RunWorkerCompleted needs
        // this thread's message loop to run.
        if ( bWait )
          while ( bgPolling.IsBusy )
            Application.DoEvents( );
      }
    }

    private void bgPolling_DoWork(object sender, DoWorkEventArgs e)
    {
      // Cleared at start so a cancel aimed at the previous job does not stop this one.
      bPollCancel = false;
      delPollReadings[iDelegateNow]();
    }

    private void bgPolling_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Runs on the UI thread: it frees the finished slot, advances to the next and starts it if
      // filled. The wait dialog is closed only when no request follows.
      bPollCancel = false;
      delPollReadings[iDelegateNow] = null;
      iDelegateNow = (iDelegateNow + 1) % iPollQueueSize;
      modDataPoll.Done( );

      //------------------
      //If dialog box exists, close it...
      if ( objWaitDialog != null && delPollReadings[iDelegateNow] == null )
      {
        objWaitDialog.Close( );
        objWaitDialog = null;
      }

      //A delayed poll request has popped up...
      if ( delPollReadings[iDelegateNow] != null )
      {
        bgPolling.RunWorkerAsync( );

        //Poll priority dialog
        if ( bPollPriority[iDelegateNow] )
        {
          objWaitDialog = new frmWait(this, strPollMessage);
          objWaitDialog.ShowDialog( );
        }
      }
      //------------------
    }

    private void modDataPoll_Go(object sender, EventArgs e)
    {
      // Only a visible meter panel is read. When nothing left the worker busy, Done is signaled at
      // once; otherwise RunWorkerCompleted signals it.
      if ( modMeter.Visible )
        modMeter.UpdateReadings( );

      //If the background poller isn't busy, the poll is done
      if ( !bgPolling.IsBusy )
        modDataPoll.Done( );
    }

    private void modDataPoll_Canceled( object sender, EventArgs e )
    {
      // Stops the running job at its next check of IsPollCanceled.
      bPollCancel = true;
    }

    private void StatusMessage( string strText, bool bAlert )
    {
      // The clear timer is restarted so each message stays for a full interval. Alerts turn red,
      // beep and are logged like other messages.
      tmrStatusDelay.Enabled = false;

      lblMessage.Text = strText;
      lblMessage.ForeColor = bAlert ? Color.Red : SystemColors.ControlText;

      if ( bAlert )
        Console.Beep( );

      // Log message
      if ( objMsgLog != null && !objMsgLog.IsDisposed ) objMsgLog.AddLine( bAlert, strText );

      tmrStatusDelay.Enabled = true;
    }

    private void tmrStatusDelay_Tick( object sender, EventArgs e )
    {
      tmrStatusDelay.Enabled = false;

      //And clean up the status bar area
      lblMessage.Text = "";
    }

    private void mnuAbout_Click( object sender, EventArgs e )
    {
      Form dlgAbout = new frmAbout( eCompanyBrand );

      // Yes comes from double-clicking the version; it toggles the options menu and saves the
      // choice.
      if ( dlgAbout.ShowDialog( this ) == DialogResult.Yes )
      {
        Properties.Config.Default.ShowOptions = !Properties.Config.Default.ShowOptions;
        Properties.Config.Default.Save( );

        mnuSetupOptions.Visible = mnuSetupDivider.Visible = Properties.Config.Default.ShowOptions;
      }
    }

    /// <summary>
    /// Builds the title from the meter's address, model, panel and circuit, serial, location and
    /// selected circuit, or restores the saved default for null. Address 12, panel 3 and circuit 4
    /// give "012: &lt;model&gt; - 3.04". The circuit number shows only with a positive panel
    /// number.
    /// </summary>
    public void TitleBarID( EnergyMeter objMeter )
    {
      if ( objMeter == null ) { this.Text = strDefaultTitle; return; }

      string strTitle;

      int iAddress = objMeter.objLink.FetchAddress( );

      strTitle = iAddress.ToString("000") + ": " + objMeter.Model;

      if ( objMeter.PanelNumber > 0 )
      {
        strTitle += objMeter.PanelNumber.ToString( " - 0" );
        if ( objMeter.CircuitNumber > 0 )
          strTitle = strTitle + "." + objMeter.CircuitNumber.ToString( "00" );
      }

      if ( objMeter.SerialNumber != "" )
        strTitle = strTitle + " (s/n " + objMeter.SerialNumber + ")";

      try
      {
        // Location is read in a try, and a failure leaves it out.
        strTitle = strTitle + ", Loc: " + objMeter.Location;
      }
      catch { }

      if ( objMeter.Circuit != null )
        strTitle = strTitle + ", Ckt " + objMeter.Circuit.ToString( );

      this.Text = strTitle;
    }

    public void DisplayMessage( string strMessage )
    {
      StatusMessage( strMessage, false );
    }

    public void DisplayErrorMsg( string strMessage )
    {
      StatusMessage( strMessage, true );
    }

    public void InitialzeProgressBar( int iMinimum, int iMaximum )
    {
      try
      {
        // Bounds may come in either order; reversed ones are swapped, with the value starting at
        // the larger. Any failure hides the bar, and while hidden it ignores ProgressBarValue.
        if ( iMaximum < iMinimum )
        {
          barScanProgress.Minimum = iMaximum;
          barScanProgress.Value = iMinimum;
          barScanProgress.Maximum = iMinimum;
        }
        else
        {
          barScanProgress.Minimum = iMinimum;
          barScanProgress.Value = iMinimum;
          barScanProgress.Maximum = iMaximum;
        }
        barScanProgress.Visible = true;
      }
      catch { barScanProgress.Visible = false; }
    }

    public int ProgressBarValue
    {
      get
      {
        return barScanProgress.Value;
      }
      set
      {
        // Writes are ignored while the bar is hidden, and out-of-range values are dropped by the
        // catch, so an address past the estimate does not stop a scan.
        if (barScanProgress.Visible)
          try
          {
            barScanProgress.Value = value;
          }
          catch { }
      }
    }

    public void TerminateProgressBar( )
    {
      barScanProgress.Visible = false;
    }

    /// <summary>
    /// Fills lstMeters from the XML meter list in the startup folder. Each meters/class element
    /// gives active, label and id, and each of its device elements with a model becomes one entry
    /// keyed by label, separator and model. A missing or unreadable file leaves the list empty.
    /// Dictionary.Add throws on a repeated key, and Convert.ToByte needs an id from 0 to 255.
    /// </summary>
    public void GetMetersList()
    {
      if ( lstMeters == null )
        lstMeters = new Dictionary<string, xMeter>( );
      else
        lstMeters.Clear( );

      //Parse device constructor from XML resource
      //----
      System.Xml.XmlDocument objXML = new System.Xml.XmlDocument( );
      try { objXML.Load( Application.StartupPath + "\\" + Properties.Config.Default.MetersListFilename ); }
      catch { return; }

      foreach ( System.Xml.XmlNode nodClass in objXML.SelectNodes( "meters/class" ) )
      {
        bool bActive = ReadBoolean( nodClass, "active" );
        string strClass = ReadString( nodClass, "label" );
        string strID = ReadString( nodClass, "id" );

        // Enumerate devices
        foreach ( System.Xml.XmlNode nodType in nodClass.SelectNodes( "device" ) )
        {
          xMeter objType = new xMeter();
          objType.Class = strClass;
          objType.Active = bActive;
          objType.Make = ReadString( nodType, "make" );
          objType.ID = strID != null ? Convert.ToByte( strID ) : (byte) 0;
          // Driver names keep their document order.
          objType.Drivers = new string [ nodType.SelectNodes( "driver" ).Count ];

          int iIndex = 0;
          foreach ( System.Xml.XmlNode nodDriver in nodType.SelectNodes( "driver" ) )
          {
            objType.Drivers [ iIndex ++ ] = nodDriver.InnerText;
          }

          string strKeyName = ReadString( nodType, "model" );
          if ( strKeyName != null )
            lstMeters.Add(strClass + cKeySeparator + strKeyName, objType);
        }
      }
      //----
    }

    /// <summary>
    /// Returns the text of the first matching child, or null when it is absent.
    /// </summary>
    private string ReadString( System.Xml.XmlNode nodeParent, string strLabel )
    {
      System.Xml.XmlNode nodeValue = nodeParent.SelectSingleNode( strLabel );
      if ( nodeValue != null ) return nodeValue.InnerText;
      return null;
    }

    private bool ReadBoolean( System.Xml.XmlNode nodeParent, string strLabel )
    {
      bool bResult;
      System.Xml.XmlNode nodeValue = nodeParent.SelectSingleNode( strLabel );
      // Returns false when the element is missing or its text is not true or false in any letter
      // case.
      if ( nodeValue != null && bool.TryParse( nodeValue.InnerText, out bResult ) ) return bResult;
      return false;
    }
  }


}
