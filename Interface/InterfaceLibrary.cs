namespace Interface
{
	/// <summary>
	/// Values are the property numbers named in the trailing comments, not positions in a list.
	/// </summary>
	public enum DEVICE_PROPERTY
	{
		Manufacturer = 121, //IEEE_MANUFACTURER
		Model = 70, //IEEE_MODEL
		SerialNumber = 1, //IEEE_SERIAL_NUMBER
		Firmware = 44, //IEEE_FIRMWARE_REV
		Description = 28, //IEEE_DESCRIPTION
		Location = 58, //IEEE_LOCATION
		// names used by the drivers
		FirmVersion = Firmware, Version = Firmware, VERSION = Firmware, IDN = Description, PROTOCOL_POLL_DEVICE = Description, Other = Location
	}
	/// <summary>
	/// List of Communication modes
	/// </summary>
	public enum INTERFACE
	{
		Unknown = 0,
		GPIB,
		Serial,
		Modbus,
		BACnet,
		Socket,
		I2C,
		InterfaceModbus = Modbus,
		TCP = Modbus,
		// names used by the drivers: the Modbus link, and the links read object by object
		MODBUS_RTU = Modbus, tcp_modbus = Modbus,
		BACnetIP = BACnet, tcp_eip = BACnet, Ethernet = BACnet, Modbus_TCP = BACnet, ZIGBEE = BACnet, MultiKEY = BACnet, VERISYS = BACnet,
		None = Unknown,
	}
	/// <summary>
	/// Serial Port Handshaking / Flow Control
	/// </summary>
	public enum HANDSHAKE
	{
		None = 0,
		XonXoff,
		RtsCts,
		DtrDsr
	};
	/// <summary>
	/// Serial Port Parity
	/// </summary>
	public enum PARITY
	{
		None = 0,
		Odd = 1,
		Even = 2
	}
	/// <summary>
	/// Communications Error Codes
	/// </summary>
	public enum IO_EXC
	{
		/// <summary>
		/// Zero means success, negative values are link, signal, data and BACnet errors, and small
		/// positive values are Modbus exception codes returned by the device.
		/// </summary>
		NoError = 0, //No Error

		Offline = -1, //Port is Closed

		TxFailure = -2, //Transmit / Receive error
		RxOverflow = -3, //Too many bytes to read. Pre-empted by timeout error
		PortFailure = -4, //Port aberration

		ParityError = -10, //Serial Port. Bit Parity failure
		FramingError = -11, //Serial Port. Bit Stop failure
		CRCError = -12, //Serial Port. Packet Checksum failure

		Timeout = -20, //Rx timeout
		WrongAddr = -21, //Device addressed incorrect
		WrongFuncCode = -22, //Modbus. Function Code incorrect
		CorruptData = -23, //Protocol error. Packet content unexpected
		ExcessBytes = -24, //Packet too large. May still be valid.
		WrongTcpID = -25, //Modbus TCP. Wrong Transaction ID (was last package?).
		NotANumber = -30, //Computation error

		ModbusBadFunc = 1, //Receiving device does not support reception of this request.
		ModbusBadAddr = 2, //Receiving device has no registers at this address.
		ModbusBadValue = 3, //Receiving device cannot handle data stored in these registers.
		ModbusDevFail = 4, //Fatal protocol error occurred.
        ModbusTCPAck = 5,
        ModbusTCPBusy = 6,
        ModbusTCPNoGW = 10,
        ModbusTCPFail = 11,

		// Names used by the Modbus links and by the device scan
		IOEXC_NORESPONSE = Timeout,
		IOEXC_REPLY = CorruptData,
		IOEXC_BADADDRESS = WrongAddr,
		IOEXC_BADFUNCT = WrongFuncCode,
		IOEXC_CHKSUM = CRCError,
		EXC_SMALL = Timeout,
		EXC_ID = WrongAddr,
		EXC_CMD = WrongFuncCode,
		EXC_INVALID_ADDRESS = ModbusTCPFail,
		EXC_FUNCTION_CODE = ModbusBadFunc,
		EXC_ADDRESS_RANGE = ModbusBadAddr,

		/// <summary>
		/// The Message property gives this the same text as PortFailure.
		/// </summary>
		InvalidPort = -1002,
		NotInitialized = -1009,

        BACnetTimeout = -1111,
        BACnetTxFailure = -1113,
		BACnetWrongAddr = -1114,
		InvalidResponse = -1115,
		RejectReceived = -1117,
		ErrorReceived = -1118,
		NotReady = -1999
	}
}
