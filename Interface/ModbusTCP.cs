using System;
using System.Security;
using System.Text;
using System.Net;

namespace Interface
{
	public class ModbusTCP : Modbus, IDisposable
	{
		/// <summary>
		/// Covers transaction ID, protocol ID and length only; the unit address is counted in the
		/// payload, which starts with the device address in lstBuffer[0].
		/// </summary>
		private const uint HEADER_SIZE = 6;					// Transaction ID + Protocol ID + MB length (2 each)

		private TCP_Socket objSocket;						// embedded Socket Interface object
		private UInt16 iTransactionID;						// per-device unique transaction ID

		public ModbusTCP( TCP_Socket objSocket, int iSlaveAddress)
		{
			this.objSocket = objSocket;
			// Narrowed to a byte, so addresses above 255 wrap.
			iDeviceAddr = (byte) iSlaveAddress;				// for Modbus/TCP, device address == slave address
			PortID = objSocket.PortID + "-" + iDeviceAddr.ToString( "0");
			PortOpenHandler( "Modbus");
			eInterface = INTERFACE.TCP;						// add Modbus mode attribute
		}
		public override void Dispose()
		{
			// close embedded Socket Interface if it is open

			if ( objSocket != null) objSocket.Dispose();
		}
		public override void SetEventHandler( EventHandler eventHandler)
		{
			// pass event handler to underlying Socket interface and then
			// call inherited method to pass our copy of it onto the command layer and itself

			objSocket.SetEventHandler( eventHandler);
			base.SetEventHandler( eventHandler);
		}
		public override void BoostReadTimeout( float fSeconds)
		{
			objSocket.BoostReadTimeout( fSeconds);
		}
		private void SendBytes( uint iCount)
		{
			// add Modbus/TCP header to packet payload prior to sending

			byte[] bBytes = new byte[ HEADER_SIZE + iCount];
			byte[] bTemp = new byte[ 2];

			GetNewTransactionID();
			// The cast to Int16 keeps the bit pattern, so IDs above 32767 still go out as the
			// correct two bytes in big-endian order.
			bTemp = BitConverter.GetBytes( IPAddress.HostToNetworkOrder( (Int16) iTransactionID));	// MB bytes have to be in network order when they go out
			bBytes[ 0] = bTemp[ 0];															// so stuff them as such into TX packet
			bBytes[ 1] = bTemp[ 1];
			bBytes[ 2] = bBytes[ 3] = 0;													// Modbus Protocol ID = zero
			// The length field counts only the payload after this six-byte header, and it includes
			// the unit address byte.
			bTemp = BitConverter.GetBytes( IPAddress.HostToNetworkOrder( (Int16) iCount));
			bBytes[ 4] = bTemp[ 0];
			bBytes[ 5] = bTemp[ 1];

			// The payload must already be in lstBuffer, starting at index 0 with the device
			// address.
			Array.Copy( lstBuffer, 0, bBytes, HEADER_SIZE, iCount);

			objSocket.WriteBytes( bBytes);
		}
		protected override void WriteReadBytes( uint iCountOut, int iCountIn)
		{
			byte[] bTemp;
			uint iTotalRead;

			// Captured before sending, since the reply overwrites lstBuffer.
			byte bFuncID = lstBuffer[ 1];					// save this so we can compare it to incoming packet

			SendBytes( iCountOut);
			if ( iCountIn == 0) return;						// don't bother reading if we don't need to

			Int16 iResponseID;
			UInt16 iCount;
			for ( ;;)
			{
				bTemp = objSocket.ReadBytes( HEADER_SIZE);		// read fixed-size header - reads MB-packet-length into array
				// Compared with the ID that was sent; replies with any other ID are read and dropped.
				iResponseID = IPAddress.NetworkToHostOrder(
					BitConverter.ToInt16( bTemp, 0));			// transaction ID is for request-response matching
				iCount = (UInt16) IPAddress.NetworkToHostOrder(
					BitConverter.ToInt16( bTemp, 4));			// packet length is for variable-length payload extraction
				// Checked before reading so the reply cannot overrun lstBuffer.
				if ( iCount > lstBuffer.Length) throw new InterfaceException( IO_EXC.EXC_SMALL);	// packet length must fit receive buffer
				if ( iResponseID == (Int16) iTransactionID) break;
				objSocket.ReadBytes( lstBuffer, 0, iCount);		// drop payload of a reply to an earlier request
			}
		
			iTotalRead = objSocket.ReadBytes( lstBuffer, 0, iCount);

			IO_EXC iResult = IO_EXC.NoError;								// default indicates no IO error

			// all possible error displayed in the code below should in reality be processed and corrected at a
			// lower layer so an EXC_ packet should not actually ever arrive here - but they might still somehow

			if ( iTotalRead < 3) iResult = IO_EXC.EXC_SMALL;				// response is too small to be valid
			else if ( lstBuffer[ 0] != iDeviceAddr)							// device ID (or slave address for Modbus/TCP) must match
				iResult = IO_EXC.EXC_ID;
			else if ( (lstBuffer[ 1] & ~0x80) != bFuncID)					// function ID must match
				iResult = IO_EXC.EXC_CMD;
			else if ( (lstBuffer[ 1] & 0x80) != 0)							// error detected: MSB of func ID is non-zero
				iResult = (IO_EXC) lstBuffer[ 2];							//             actual error code supplied

			if ( iResult != IO_EXC.NoError) throw new InterfaceException( iResult);

			// Only the length of a well-formed reply is checked against the count expected by the
			// caller.
			if ( iTotalRead < iCountIn) throw new InterfaceException( IO_EXC.EXC_SMALL);	// not enough data returned
		}
		/// <summary>
		/// Returns the number of bytes in lstBuffer that the device-identification reply actually
		/// uses; parsing starts at index 7, where the object count sits.
		/// </summary>
		protected override uint WriteReadMEIBytes( uint iCountOut)
		{
			byte[] bTemp;
			uint iTotalRead;

			byte bFuncID = lstBuffer[ 1];					// save this so we can compare it to incoming packet

			SendBytes( iCountOut);

			Int16 iResponseID;
			UInt16 iCount;
			for ( ;;)
			{
				bTemp = objSocket.ReadBytes( HEADER_SIZE);		// read fixed-size header - reads MB-packet-length into array
				iResponseID = IPAddress.NetworkToHostOrder(
					BitConverter.ToInt16( bTemp, 0));			// transaction ID is for request-response matching
				iCount = (UInt16) IPAddress.NetworkToHostOrder(
					BitConverter.ToInt16( bTemp, 4));			// packet length is for variable-length payload extraction
				if ( iCount > lstBuffer.Length) throw new InterfaceException( IO_EXC.EXC_SMALL);	// packet length must fit receive buffer
				if ( iResponseID == (Int16) iTransactionID) break;
				objSocket.ReadBytes( lstBuffer, 0, iCount);		// drop payload of a reply to an earlier request
			}
		
			iTotalRead = objSocket.ReadBytes( lstBuffer, 0, iCount);

			IO_EXC iResult = IO_EXC.NoError;								// default indicates no IO error

			// all possible error displayed in the code below should in reality be processed and corrected at a
			// lower layer so an EXC_ packet should not actually ever arrive here - but they might still somehow

			if ( iTotalRead < 8) iResult = IO_EXC.EXC_SMALL;				// response is too small to be valid
			else if ( lstBuffer[ 0] != iDeviceAddr)							// device ID (or slave address for Modbus/TCP) must match
				iResult = IO_EXC.EXC_ID;
			else if ( (lstBuffer[ 1] & ~0x80) != bFuncID)					// function ID must match
				iResult = IO_EXC.EXC_CMD;
			else if ( (lstBuffer[ 1] & 0x80) != 0)							// error detected: MSB of func ID is non-zero
				iResult = (IO_EXC) lstBuffer[ 2];							//             actual error code supplied

			if ( iResult != IO_EXC.NoError) throw new InterfaceException( iResult);

			// this function always completes in one pass so we return the length of the complete packet
			// so individual parameter extraction can skip over any unnecessary data if necessary

			uint iResponseCount = 7;						// skip over fixed-length header

			int iCountDataLists = lstBuffer[ iResponseCount++];

			for ( int i = 0; i < iCountDataLists; i++)
			{
				// Each object starts with an ID byte, followed by a length byte and then that many
				// value bytes; for example, an object of length 5 advances the index by 7.
				++iResponseCount;
				// Stops the length byte from being read past the received data.
				if ( iResponseCount >= iTotalRead) throw new InterfaceException( IO_EXC.EXC_SMALL);	// not enough data returned
				uint iByteCount = lstBuffer[ iResponseCount++];
				iResponseCount += iByteCount;
				if ( iResponseCount > iTotalRead) throw new InterfaceException( IO_EXC.EXC_SMALL);	// not enough data returned
			}

			return iResponseCount;							// length in bytes of response that was actually used
		}
		private void GetNewTransactionID()
		{
			// Locking on the instance does not serialize access to the static counter across
			// separate ModbusTCP objects.
			lock ( this)
			{
				// Wraps from 65535 back to 1, so 0 is never issued.
				iGlobalTransactionID = (iGlobalTransactionID != UInt16.MaxValue) ? (UInt16) (iGlobalTransactionID + 1) : (UInt16) 1;
				iTransactionID = iGlobalTransactionID;
			}
		}
		/// <summary>
		/// Shared by every instance, so IDs are unique across all open interfaces rather than per
		/// device.
		/// </summary>
		static private UInt16 iGlobalTransactionID = 1;		// ID's are global in application (so user can open multiple MB interfaces)
	}
}
