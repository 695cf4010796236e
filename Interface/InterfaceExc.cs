/*
 * Defines an exception that carries an IO_EXC code, plus an optional numeric detail and optional
 * extra text, so communication failures can be thrown and caught with both a machine-readable code
 * and a readable message. Each constructor sets all three fields and fills unused ones with the
 * defaults -1 and an empty string. The Message property builds its text on each read from a fixed
 * table keyed by the code, then appends the extra text. The file also declares the delegate type
 * for handlers of events raised when a unit communicates with the PC.
 */
using System;

namespace Interface
{
    // ===================================
    // EXCEPTION HANDLER CLASS
    // ===================================
    public class InterfaceExc : SystemException
    {
        private IO_EXC eErrorCode;
        /// <summary>
        /// Extra numeric detail; -1 means none was given. Message uses it only for the two timeout
        /// codes, where it is the count of missing bytes.
        /// </summary>
        private int iErrorValue;
        /// <summary>
        /// Extra text shown after the fixed message; the empty string means there is nothing to
        /// add.
        /// </summary>
        private string strMessage;
        
        public InterfaceExc(IO_EXC eErrorCode) {
            this.eErrorCode = eErrorCode;
            this.iErrorValue = -1;
            this.strMessage = "";
        }

        public InterfaceExc(int iErrorCode) {
            // The integer is cast with no range check, so a value with no matching case in Message
            // yields "Unknown error", while ErrorNum still returns the raw number.
            this.eErrorCode = (IO_EXC)iErrorCode;
            this.iErrorValue = -1;
            this.strMessage = "";
        }

        public InterfaceExc(IO_EXC eErrorCode, int iErrorValue) {
            this.eErrorCode = eErrorCode;
            this.iErrorValue = iErrorValue;
            this.strMessage = "";
        }

        public InterfaceExc(IO_EXC eErrorCode, string strMessage) {
            this.eErrorCode = eErrorCode;
            this.iErrorValue = -1;
            this.strMessage = strMessage;
        }

        /// <summary>
        /// Returns the same code as ErrorCode, as an integer, for callers that compare raw numbers.
        /// </summary>
        public int ErrorNum { get { return (int)eErrorCode; } }

        public IO_EXC ErrorCode { get { return eErrorCode; } }

        public int ErrorValue { get { return iErrorValue; } }

        /// <summary>
        /// Replaces the base exception text entirely; nothing from SystemException's own message is
        /// used.
        /// </summary>
        public override string Message
        {
            get
            {
                string strMsg;

                switch (eErrorCode) {
                    // Comm status
                    case (IO_EXC.NoError): strMsg = "No Error"; break;
                    case (IO_EXC.Offline): strMsg = "Comm, Port Offline"; break;
                    case (IO_EXC.TxFailure): strMsg = "Comm, Tx Failure"; break;
                    case (IO_EXC.RxOverflow): strMsg = "Comm, Rx Buffer Overflow"; break;
                    case (IO_EXC.PortFailure): strMsg = "Comm, Port Failure"; break;
                    // Signal Status
                    case (IO_EXC.ParityError): strMsg = "Signal, Parity Error"; break;
                    case (IO_EXC.FramingError): strMsg = "Signal, Framing Error"; break;
                    case (IO_EXC.CRCError): strMsg = "Signal, CRC Error"; break;
                    // Data Status
                    case (IO_EXC.Timeout):
                    case (IO_EXC.BACnetTimeout):
                            // With a value of 3 the result is "Data, Rx Timeout (3 bytes
                            // missing)"; with 1 it is "(1 byte missing)". The plural is chosen
                            // only when the value is above 1.
                            if (iErrorValue < 0)
                                strMsg = "Data, Rx Timeout";
                            else
                                strMsg = "Data, Rx Timeout (" + iErrorValue.ToString("0 ") + (iErrorValue > 1 ? "bytes" : "byte") + " missing)";
                        break;
                        case (IO_EXC.WrongAddr): strMsg = "Data, Wrong Addr Returned"; break;
                        case (IO_EXC.WrongFuncCode): strMsg = "Data, Wrong Func Code Returned"; break;
                        case (IO_EXC.CorruptData): strMsg = "Data, Unexpected Reply"; break;
                        case (IO_EXC.ExcessBytes): strMsg = "Data, Excessive Bytes"; break;
                        case (IO_EXC.WrongTcpID): strMsg = "Data, Wrong TCP Transaction ID Returned"; break;
                    // Unit status
                        case (IO_EXC.NotANumber): strMsg = "Unit, Not a Number returned"; break;
                    // Specified Modbus Codes
                    case (IO_EXC.ModbusBadFunc): strMsg = "Modbus, Illegal Function"; break;
                    case (IO_EXC.ModbusBadAddr): strMsg = "Modbus, Illegal Data Address"; break;
                    case (IO_EXC.ModbusBadValue): strMsg = "Modbus, Illegal Data Value"; break;
                    case (IO_EXC.ModbusDevFail): strMsg = "Modbus, Slave Device Failure"; break;
                    case (IO_EXC.ModbusTCPAck): strMsg = "Modbus, Server Acknowledge Only"; break;
                    case (IO_EXC.ModbusTCPBusy): strMsg = "Modbus, Server Busy"; break;
                    case (IO_EXC.ModbusTCPNoGW): strMsg = "Modbus, Gateway Paths Not Available"; break;
                    case (IO_EXC.ModbusTCPFail): strMsg = "Modbus, Gateway Reports No Response"; break;
                    // Specified BACnet Codes
                    case (IO_EXC.NotInitialized): strMsg = "BACnet, Not Initialized"; break;
                    // These BACnet codes reuse the generic Comm and Data texts, so callers that
                    // must tell them apart from the matching Modbus-side codes should check
                    // ErrorCode rather than the text.
                    case (IO_EXC.InvalidPort): strMsg = "Comm, Port Failure"; break;
                    case (IO_EXC.RejectReceived): strMsg = "BACnet, Reject Received"; break;
                    case (IO_EXC.ErrorReceived): strMsg = "BACnet, Error Received"; break;
                    case (IO_EXC.BACnetTxFailure): strMsg = "Comm, Tx Failure"; break;
                    case (IO_EXC.BACnetWrongAddr): strMsg = "Data, Wrong Addr Returned"; break;
                    case (IO_EXC.InvalidResponse): strMsg = "Data, Unexpected Reply"; break;
                    case (IO_EXC.NotReady): strMsg = "BACnet, Not Ready"; break;
                    // Catches any code that has no case above, including integers passed to the
                    // int constructor that match no defined code.
                    default: strMsg = "Unknown error"; break;
                }

                // Extra text goes on its own line after the fixed text, so a caller that shows
                // only the first line still sees the error category.
                if (strMessage != "")
                    strMsg += "\n" + strMessage;

                return strMsg;
            }
        }
    }

    // ============================================================
    // EVENT HANDLER : Fires when unit communicates with PC
    // ============================================================
    public delegate void IOEventHandler(
                    object sender, string strPort, int iDirection,
                    string strRegister, string strData);
}
