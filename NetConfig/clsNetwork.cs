using Interface;

namespace NetConfig
{
    /// <summary>
    /// Class to hold a description of a serial network
    /// </summary>
    [System.Serializable]
    public class clsNetwork
    {
        #region Properties

        const int iADDRESS_FIRST_DEFAULT        = 1;
        const int iADDRESS_LAST_DEFAULT         = 16;
        const int iSYNC_ATTEMPTS_DEFAULT        = 1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objComPort">Serial communications port</param>
        /// <param name="objParameters">Serial port parameters</param>
        public clsNetwork(SerialPortID objComPort, SerialPortParameters objParameters)
        {
            // Set defaults
            ResetRange();

            // Set parameters
            this.objComPort = objComPort;
            this.objSerialParams = objParameters;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bModbusGateway">True if network is a Modbus gateway</param>
        /// <param name="objParameters">Socket parameters</param>
        public clsNetwork(bool bModbusGateway, TCPSocketParameters objParameters)
        {
            // Set defaults
            ResetRange();

            // Set parameters
            this.bModbusGateway = bModbusGateway;
            this.objSocketParams = objParameters;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objNetwork">Parent network</param>
        public clsNetwork(clsNetwork objNetwork)
        {
            // Each present part is copied through its own copy constructor, so the new network
            // does not share them with the parent. RangeChanged and Listed start false rather than
            // copied.
            if (objNetwork.objComPort != null) objComPort = new SerialPortID(objNetwork.objComPort);
            if (objNetwork.objSerialParams != null) objSerialParams = new SerialPortParameters(objNetwork.objSerialParams);
            if (objNetwork.objSocketParams != null) objSocketParams = new TCPSocketParameters(objNetwork.objSocketParams);
            bModbusGateway = objNetwork.bModbusGateway;
            iAddressFirst = objNetwork.iAddressFirst;
            iAddressLast = objNetwork.iAddressLast;
            iSyncAttempts = objNetwork.iSyncAttempts;
        }

        /// <summary>
        /// Set defaults for range and sync attempts
        /// </summary>
        public void ResetRange()
        {
            // Direct field writes, so resetting does not raise RangeChanged.
            iAddressFirst = iADDRESS_FIRST_DEFAULT;
            iAddressLast = iADDRESS_LAST_DEFAULT;
            iSyncAttempts = iSYNC_ATTEMPTS_DEFAULT;
        }

        /// <summary>
        /// Copies range, sync fields from other network
        /// </summary>
        /// <param name="objNetwork">Parameters to be mirrored</param>
        public void CopyRange(clsNetwork objNetwork)
        {
            if (objNetwork != null)
            {
                // A null source leaves the range unchanged; copying also does not raise
                // RangeChanged.
                iAddressFirst = objNetwork.iAddressFirst;
                iAddressLast = objNetwork.iAddressLast;
                iSyncAttempts = objNetwork.iSyncAttempts;
            }
        }

        /// <summary>
        /// Tests a network config for conflicts with this network
        /// </summary>
        /// <param name="objNetwork">Candidate network</param>
        /// <returns>True if there is a conflict</returns>
        public bool Conflicts(clsNetwork objNetwork)
        {
            // A serial network and a TCP network never conflict with each other.
            if (((objSerialParams != null) && (objNetwork.objSocketParams != null)
                || ((objSocketParams != null) && (objNetwork.objSerialParams != null))))
                return false;

            if (objSerialParams != null)
            {
                // Two serial networks conflict only on the same port with different parameters;
                // identical settings on one port are not a conflict.
                if (!objComPort.Equals(objNetwork.objComPort) || objSerialParams.Equals(objNetwork.objSerialParams))
                    return false;
            }

            // TCP networks are never reported as conflicting with each other.
            if (objSocketParams != null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares two networks for matching port ID and serial parameters
        /// </summary>
        /// <param name="obj">Other network to be compared</param>
        /// <returns>True if match found</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is clsNetwork)) return false;

            clsNetwork objNetwork = (clsNetwork)obj;

            // Serial networks match on port alone, regardless of their parameters; TCP networks
            // match on address and port. GetHashCode is not overridden to match.
            if ((objSerialParams != null) && (objNetwork.objSerialParams != null) && (objComPort.Equals(objNetwork.objComPort)))
                return true;

            if ((objSocketParams != null) && (objNetwork.objSocketParams != null) && (objSocketParams.IPAddress == objNetwork.objSocketParams.IPAddress) && (objSocketParams.Port == objNetwork.objSocketParams.Port))
                return true;

            return false;
        }

        /// <summary>
        /// Gets simple description of network suitable for labeling a UI control
        /// </summary>
        public string Label
        {
            get 
            {
                string strLabel = null;

                // A network with neither parameter set reports serial type and then fails on the
                // null port here.
                switch (CommType)
                {
                    case CommType.ModbusSerial:
                        // Com1: 38400bps No Parity
                         strLabel = objComPort.Name + ": " + objSerialParams.BitRate.ToString() + "bps " + objSerialParams.Protocol;
                         break;

                    case CommType.ModbusTCP:

                         strLabel = (bModbusGateway? "Gateway ": "SDS ") + objSocketParams.IPAddress + ":" + objSocketParams.Port.ToString();
                         break;
                }
                 
                    return(strLabel);
            }
        }

        public string Description
        {
            // Timeout in seconds with one decimal, e.g. a 2500 ms timeout shows "2.5".
            get { return Label + ", TO = " + ReadTimeout.ToString("0.0") + " sec"; }
        }

        /// <summary>
        /// Creates a readable summary
        /// </summary>
        /// <returns>A readable summary of network parameters</returns>
        public override string ToString()
        {
            return Label + string.Format(", TO {0:0.0} sec, Range {1}-{2}, {3} Attempts", ReadTimeout, FirstAddress, LastAddress, SyncAttempts);
        }

        /// <summary>
        /// Gets the type of communications network
        /// </summary>
        public CommType CommType
        {
            get
            {
                // Serial parameters take precedence if both kinds are somehow set.
                if (objSerialParams != null) return CommType.ModbusSerial;
                if (objSocketParams != null) return CommType.ModbusTCP;
                return CommType.ModbusSerial;
            }
        }

        /// <summary>
        /// Gets the physical port
        /// </summary>
        public SerialPortID SerialPort
        {
            get { return objComPort; }
        }

        /// <summary>
        /// Gets the data rate at which the network is configured
        /// </summary>
        public int SerialBaud
        {
            get
            {
                if (objSerialParams != null) return objSerialParams.BitRate;
                return 0;
            }
        }

        /// <summary>
        /// Gets the protocol with which the network is configured
        /// </summary>
        public string SerialProtocol
        {
            get 
            {
                if (objSerialParams != null) return objSerialParams.Protocol;
                return "";
            }
        }

        /// <summary>
        /// True if network is a Modbus gateway
        /// </summary>
        public bool IsModbusGateway
        {
            get { return (bModbusGateway); }
        }

        /// <summary>
        /// Gets the IP address of the gateway
        /// </summary>
        public string SocketAddress
        {
            get 
            {
                if (objSocketParams != null) return objSocketParams.IPAddress;
                return "";
            }
        }

        /// <summary>
        /// Gets the port in use with the IP address
        /// </summary>
        public int SocketPort
        {
            get 
            {
                if (objSocketParams != null) return objSocketParams.Port;
                return 0;
            }
        }

        /// <summary>
        /// Gets the number of seconds to wait before declaring a transaction lost
        /// </summary>
        public decimal ReadTimeout
        { 
            get 
            {
                // Stored in milliseconds and returned in seconds, e.g. 1500 gives 1.5.
                if (objSerialParams != null) return (decimal)objSerialParams.ReadTimeout / 1000M;
                if (objSocketParams != null) return (decimal)objSocketParams.ReadTimeout / 1000M;
                return 0M;
            }
        }

        /// <summary>
        /// Gets the serial port parameters
        /// </summary>
        public SerialPortParameters SerialParameters { get { return objSerialParams;} }

        /// <summary>
        /// Gets the socket parameters
        /// </summary>
        public TCPSocketParameters SocketParameters { get { return objSocketParams; } }

        /// <summary>
        /// Lower limit for SDS address when scanning
        /// </summary>
        public int FirstAddress
        {
            get { return (iAddressFirst); }
            set
            { 
                // Validate new setting
                if (value < 1) value = 1;
                if (value > 255) value = 255;

                // Make setting, check for change
                if (value != iAddressFirst)
                {
                    iAddressFirst = value;
                    bRangeChanged = true;
                }
            }
        }

        /// <summary>
        /// Upper limit for SDS address when scanning
        /// </summary>
        public int LastAddress
        {
            get { return (iAddressLast); }
            set
            { 
                // Validate new setting
                if (value < 1) value = 1;
                if (value > 255) value = 255;

                // Make setting, check for change
                if (value != iAddressLast)
                {
                    iAddressLast = value;
                    bRangeChanged = true;
                }
            }
        }

        /// <summary>
        /// Number of attempts allowable when synchronizing with fresh device
        /// </summary>
        public int SyncAttempts
        {
            get { return (iSyncAttempts); }
            set
            {
                // Validate new setting
                if (value < 1) value = 1;
                // Sync attempts are clamped to 1..16.
                if (value > 16) value = 16;

                // Make setting, check for change
                if (value != iSyncAttempts)
                {
                    iSyncAttempts = value;
                    bRangeChanged = true;
                }
            }
        }

        /// <summary>
        /// Never cleared inside this class; whoever acts on the change must reset it.
        /// </summary>
        public bool RangeChanged { get { return bRangeChanged; } set { bRangeChanged = value; } }
        public bool Listed { get { return bScanned; } set { bScanned = value; } }

        SerialPortID objComPort;            // Serial communications port
        SerialPortParameters objSerialParams;   // Com port parameters

        bool bModbusGateway;                // True if network is Modbus gateway
        TCPSocketParameters objSocketParams;// Gateway IP parameters        
        int iAddressFirst;                  // First SDS logical address
        int iAddressLast;                   // Last SDS logical address
        int iSyncAttempts;                  // Sync attempts
        bool bRangeChanged;                 // True if any network parameter has been changed          
        bool bScanned;                      // Flag used while enumerating networks - only networks with this flag set true are checked
        #endregion
    }    
}
