/*
 * Bundles the settings used to reach one instrument: which interface and instrument types to use,
 * the device address, serial port and socket settings, a sub-interface choice and a retry count.
 * The default constructor selects SerialLink at address 1 with no retries and no instrument type.
 */
using System;

using Interface;

namespace Instrument {

	// Equipment parameters class
	[Serializable]
	public class EquipmentParameters {
		// Variables
		public Type                 InterfaceType, InstrumentType;
		public int                  DeviceAddress;
		public SerialPortID         SerialPort;
		public SerialPortParameters SerialParameters;
		public TCPSocketParameters  SocketParameters;
		public INTERFACE            SubInterface;
		public int                  Retries;

		// Constructors
		public EquipmentParameters() {
			InterfaceType		= typeof(SerialLink);
			InstrumentType		= null;
			DeviceAddress		= 1;
			SerialPort			= new SerialPortID();
			SerialParameters	= new SerialPortParameters();
			SocketParameters	= new TCPSocketParameters();
			SubInterface		= INTERFACE.None;
			Retries				= 0;
		}
		public EquipmentParameters( EquipmentParameters objParams ) {
			InterfaceType		= objParams.InterfaceType;
			InstrumentType		= objParams.InstrumentType;
			DeviceAddress		= objParams.DeviceAddress;
			// The serial port is rebuilt through its own copy constructor, while the two parameter
			// objects are assigned as they are.
			SerialPort			= new SerialPortID( objParams.SerialPort );
			SerialParameters	= objParams.SerialParameters;
			SocketParameters	= objParams.SocketParameters;
			SubInterface		= objParams.SubInterface;
			Retries				= objParams.Retries;
		}
	}
}
