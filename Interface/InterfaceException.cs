/*
 * Wraps a communications error code, with an optional count and optional extra text, and builds a
 * readable message from them when Message is read. The code comes from the IO_EXC enum, or from a
 * raw integer that may match no member. ErrorValue stays -1 unless a constructor is given one, and
 * Message reads it only in the two timeout cases.
 */
using System;

namespace Interface
{
	/// <summary>
	/// Interface Exception Handler
	/// </summary>
	public class InterfaceException : SystemException
	{
		private IO_EXC eErrorCode;

		private int iErrorValue;

		private string strMessage;

		public InterfaceException(IO_EXC eErrorCode)
		{
			this.eErrorCode = eErrorCode;
			iErrorValue = -1;
			strMessage = "";
		}
		/// <summary>
		/// Any integer is accepted, and a value that names no IO_EXC member reaches the default
		/// branch of Message; for example, 7 gives "Unknown Modbus error no. 7".
		/// </summary>
		public InterfaceException(int iErrorCode)
		{
			eErrorCode = (IO_EXC)iErrorCode;
			iErrorValue = -1;
			strMessage = "";
		}
		/// <summary>
		/// The value is read only by the two timeout cases of Message, as a count of missing bytes.
		/// </summary>
		public InterfaceException(IO_EXC eErrorCode, int iErrorValue)
		{
			this.eErrorCode = eErrorCode;
			this.iErrorValue = iErrorValue;
			strMessage = "";
		}
		public InterfaceException(IO_EXC eErrorCode, string strMessage)
		{
			this.eErrorCode = eErrorCode;
			this.iErrorValue = -1;
			this.strMessage = strMessage;
		}

		/// <summary>
		/// Numeric form of the code, the same kind of value the int constructor accepts, so a code
		/// can be passed on as an int and rebuilt.
		/// </summary>
		public int ErrorNum
		{
			get { return (int)eErrorCode; }
		}
		public IO_EXC ErrorCode
		{
			get { return eErrorCode; }
		}
		public int ErrorValue
		{
			get { return iErrorValue; }
		}

		public override string Message
		{
			get
			{
				string strMsg;

				switch (this.eErrorCode)
				{
					case IO_EXC.NoError:
						strMsg = "No Error";
						break;
					case IO_EXC.Offline:
						strMsg = "Comm, Port Offline";
						break;
					case IO_EXC.TxFailure:
						strMsg = "Comm, Tx Failure";
						break;
					case IO_EXC.RxOverflow:
						strMsg = "Comm, Rx Buffer Overflow";
						break;
					case IO_EXC.ParityError:
						strMsg = "Signal, Parity Error";
						break;
					case IO_EXC.FramingError:
						strMsg = "Signal, Framing Error";
						break;
					case IO_EXC.CRCError:
						strMsg = "Signal, CRC Error";
						break;
					case IO_EXC.Timeout:
						if (iErrorValue < 0)
						{
							strMsg = "Data, Rx Timeout";
						}
						else
						{
							// With a value of 3 this gives "Data, Rx Timeout (3 bytes missing)".
							// The "0 " format supplies the space, and a value of 0 or 1 takes the
							// singular "byte".
							strMsg = "Data, Rx Timeout (" +
							                 iErrorValue.ToString("0 ") +
							                 (iErrorValue > 1 ? "bytes" : "byte") + " missing)";
						}
						break;
					case IO_EXC.WrongAddr:
						strMsg = "Data, Wrong Addr Returned";
						break;
					case IO_EXC.WrongFuncCode:
						strMsg = "Data, Wrong Func Code Returned";
						break;
					case IO_EXC.CorruptData:
						strMsg = "Data, Unexpected Reply";
						break;
					case IO_EXC.ExcessBytes:
						strMsg = "Data, Excessive Bytes";
						break;
					case IO_EXC.WrongTcpID:
						strMsg = "Data, Wrong TCP Transaction ID Returned";
						break;
					case IO_EXC.NotANumber:
						strMsg = "Unit, Not a Number returned";
						break;
					case IO_EXC.ModbusBadFunc:
						strMsg = "Modbus, Illegal Function";
						break;
					case IO_EXC.ModbusBadAddr:
						strMsg = "Modbus, Illegal Data Address";
						break;
					case IO_EXC.ModbusBadValue:
						strMsg = "Modbus, Illegal Data Value";
						break;
					case IO_EXC.ModbusDevFail:
						strMsg = "Modbus, Slave Device Failure";
						break;
					case IO_EXC.ModbusTCPAck:
						strMsg = "Modbus, Server Acknowledge Only";
						break;
					case IO_EXC.ModbusTCPBusy:
						strMsg = "Modbus, Server Busy";
						break;
					case IO_EXC.ModbusTCPNoGW:
						strMsg = "Modbus, Gateway Paths Not Available";
						break;
					case IO_EXC.ModbusTCPFail:
						strMsg = "Modbus, Gateway Reports No Response";
						break;
					// Both codes share one message, so the text alone cannot tell them apart, but
					// ErrorCode can.
					case IO_EXC.InvalidPort:
				    case IO_EXC.PortFailure:
						strMsg = "Comm, Port Failure";
						break;
					case IO_EXC.NotInitialized:
						strMsg = "BACnet, Not Initialized";
						break;
					case IO_EXC.BACnetTimeout:
						if (iErrorValue < 0) { strMsg = "Data, Rx Timeout"; }
						else { strMsg = "Data, Rx Timeout (" + iErrorValue.ToString("0 ") + (iErrorValue > 1 ? "bytes" : "byte") + " missing)"; }
						break;
					case IO_EXC.BACnetTxFailure:
						strMsg = "Comm, Tx Failure";
						break;
					case IO_EXC.BACnetWrongAddr:
						strMsg = "Data, Wrong Addr Returned";
						break;
					case IO_EXC.InvalidResponse:
						strMsg = "Data, Unexpected Reply";
						break;
					case IO_EXC.RejectReceived: 
						strMsg = "BACnet, Reject Received";
						break;
					case IO_EXC.ErrorReceived:
						strMsg = "BACnet, Error Received";
						break;
					case IO_EXC.NotReady:
						strMsg = "BACnet, Not Ready";
						break;
					default:
						// Any unlisted code below 100 is labelled as Modbus, and that includes
						// unlisted negatives; -5 gives "Unknown Modbus error no. -5".
						if ((int)this.eErrorCode < 100)
						{
							strMsg = "Unknown Modbus error no. " + ((int)this.eErrorCode).ToString();
						}
						else
						{
							strMsg = "Unknown error no. " + ((int)this.eErrorCode).ToString();
						}
						break;
				}
				// Extra text from the string constructor goes on its own line after the coded
				// message, and the other constructors leave it empty so nothing is added.
				if (strMessage != "")
				{
					strMsg += Environment.NewLine + strMessage;
				}

				return strMsg;
			}
		}
	}
}
