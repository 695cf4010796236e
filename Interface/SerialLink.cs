/*
 * Drives a serial port as a link for line-based queries and raw byte exchange, and shares one
 * underlying port object among every link opened on the same port number. A static table holds
 * those objects, keyed by the digits after the first three characters of the port name. Each link
 * adds its own error handler, and Lock hands out the shared object so that queries on one port are
 * serialized. Port errors arrive through the error event into a field that ReadBytes checks after
 * short pauses.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
//USED FOR SERIAL DEVICE INFORMATION
using System.Management;

namespace Interface
{
	/// <summary>
	/// API for PC communications with Serial device
	/// </summary>
	public class SerialLink : Interface, IDisposable
	{
		/// <summary>
		/// Entries are added only by the constructor, and are removed by a failed constructor or by
		/// Dispose once the port reports closed.
		/// </summary>
		private static Dictionary<byte, SerialPort2> lstPorts =
			new Dictionary<byte, SerialPort2>(2);
		//A certain set of attributes describes a port (eg 9600N81)
		//Two ports with ~ sets of attributes cannot use the same hardware
		//port. So we used the portname as the key.

		private SerialPort2 objPort;
		private byte iPortNum;
		private bool bAsync;
		/// <summary>
		/// Set from the port's error event, which can fire on another thread, and cleared at the
		/// start of each read.
		/// </summary>
		private IO_EXC ePortError;

        public static string FormatProtocol(SerialPortParameters objParameters)
        {
            // Eight data bits, even parity and one stop bit give "8E1"; the parity letter is the
            // first character of the enum name.
            return (objParameters.DataBits7 ? "7" : "8") +
                objParameters.Parity.ToString().Substring(0, 1) +
                (objParameters.StopBits2 ? "2" : "1");
        }
        /// <summary>
        /// Parses the form FormatProtocol writes, optionally followed by an end-of-line string:
        /// "7o2\r" gives 7 data bits, odd parity, 2 stop bits and an EOL of "\r". The parity letter
        /// may be either case, and anything else in the first three characters throws.
        /// </summary>
        public static SerialPortParameters GenerateParameters(int iBaud, string strProtocol)
        {
            SerialPortParameters objRet = new SerialPortParameters();
            if (strProtocol.Length < 3)
            {
                throw new Exception("Invalid Serial Protocol string: " + strProtocol);
            }

            objRet.BitRate = iBaud;
            //Data Bits
            switch (strProtocol[0])
            {
                case '7':
                    objRet.DataBits7 = true;
                    break;
                case '8':
                    objRet.DataBits7 = false;
                    break;
                default:
                    throw new Exception("Invalid Serial Protocol string: " + strProtocol);
            }
            //Parity
            switch (strProtocol[1])
            {
                case 'E':
                case 'e':
                    objRet.Parity = PARITY.Even;
                    break;
                case 'O':
                case 'o':
                    objRet.Parity = PARITY.Odd;
                    break;
                case 'N':
                case 'n':
                    objRet.Parity = PARITY.None;
                    break;
                default:
                    throw new Exception("Invalid Serial Protocol string: " + strProtocol);
            }
            //Stop Bits
            switch (strProtocol[2])
            {
                case '2':
                    objRet.StopBits2 = true;
                    break;
                case '1':
                    objRet.StopBits2 = false;
                    break;
                default:
                    throw new Exception("Invalid Serial Protocol string: " + strProtocol);
            }
            if (strProtocol.Length > 3)
            {
                objRet.EOL = strProtocol.Substring(3);
            }

            return objRet;
        }

        public static string[] AvailablePorts()
        {
            return SerialPort.GetPortNames();
        }

        public static SerialPortID[] PortsList()
        {
            string strDesc, strName;
            string[] serialPortNames = SerialPort.GetPortNames();
            //Create base array
            SerialPortID[] objPorts = new SerialPortID[serialPortNames.Length];
            for (int i = 0; i < serialPortNames.Length; i++)
            {
                objPorts[i] = new SerialPortID(serialPortNames[i]);
            }
            // Descriptions are best effort: any failure of the device query ends the scan, and
            // ports not yet matched keep only their names.
            try
            {
                // A caption like "USB Serial Port (COM3)" yields the name "COM3" from inside the
                // brackets and the description "USB Serial Port" from the text before them.
                ManagementObjectSearcher dev_list =
                    new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPEntity");
                foreach (ManagementObject device in dev_list.Get())
                {	//Find name
                    strName = device["Caption"].ToString();
                    int iIndex = strName.IndexOf("(COM");
                    if (iIndex >= 0)
                    {
                        strDesc = strName.Substring(iIndex + 1, strName.Length - iIndex - 2);
                        //Set description
                        strName = strName.Substring(0, iIndex - 1).Trim();
                        //match COM port
                        for (int i = 0; i < objPorts.Length; i++)
                        {
                            if (strDesc == objPorts[i].Name)
                            {
                                objPorts[i].Description = strName;
                                break;
                            }
                        }
                    }
                }
            }
            catch { }

            return objPorts;
        }

		/// <summary>
		/// Create a Link to a serial port.
		/// </summary>
		/// <param name="strComPort">Case sensitive COM port name</param>
		/// <param name="objParameters">Port State to Equipment configuration</param>
		/// <param name="bAsync">Whether to use assync transfer</param>
		public SerialLink(string strComPort, SerialPortParameters objParameters, bool bAsync = false)
		{
			bool bNew;
			bool bOpened = false;

            if (strComPort == null || strComPort.Length == 0)
            {
                throw new ArgumentNullException("Serial Port name.");
            }

			PortID = strComPort;

			// "COM12" gives the key 12; a name whose tail is not a number from 0 to 255 throws
			// here, before anything is registered.
			iPortNum = Convert.ToByte(strComPort.Substring(3));
			this.bAsync = bAsync;

			//Create new port
			if (lstPorts.ContainsKey(iPortNum))
			{
				// A reused port already has its data handler from the first link, so only this
				// link's error handler is added.
				objPort = lstPorts[iPortNum];
				objPort.ErrorReceived += objPort_ErrorReceived;
				bNew = false;
			}
			else
			{
				objPort = new SerialPort2(strComPort);
				objPort.ErrorReceived += objPort_ErrorReceived;
				objPort.DataReceived += objPort_DataReceived;
				lstPorts[iPortNum] = objPort;
				bNew = true;
			}

			try
			{
				// Runs for reused ports too, but only the first opening raises the open event,
				// with a label such as "9600-8N1".
				objPort.OpenChannel(objParameters);

				if (bNew)
				{
					PortOpenHandler(objParameters.BitRate.ToString("0") + "-" +
                                    FormatProtocol(objParameters));
				}
				bOpened = true;
			}
			catch (System.IO.IOException)
			{
				throw new ApplicationException(strComPort + " does not exist.");
			}
			catch (UnauthorizedAccessException) //Port in use
			{
				throw new ApplicationException(strComPort + " is unavailable.");
			}
			catch (Exception err)
			{
				throw new ApplicationException(strComPort + " OpenChannel() Error: " + err.Message);
			}
			finally
			{
				// On any failure this link's handler is detached, and a port created here is also
				// unregistered and disposed so that later links start fresh.
				if (!bOpened)
				{
					objPort.ErrorReceived -= objPort_ErrorReceived;
					if (bNew)
					{
						lstPorts.Remove(iPortNum);
						objPort.Dispose();
					}
				}
			}

			eInterface = INTERFACE.Serial;
		}

		public override void Dispose()
		{
			if (objPort != null)
			{
				objPort.ErrorReceived -= objPort_ErrorReceived;
				objPort.CloseChannel();

				// The port object is torn down only when it is no longer open after this link's
				// close; otherwise it stays in the table for the remaining links.
				if (!objPort.IsOpen)
				{
					//Kill Port
					objPort.Dispose();
					objPort = null;
					lstPorts.Remove(iPortNum);

					PortCloseHandler();
				}
			}
		}

		public override void Reset(params string[] lstMessages)
		{
			objPort.Close();
			objPort.Open();
		}

		public override string ToString()
		{
			return objPort.PortName;
		}

		public override object Lock
		{
			get
			{
				// Looked up through the table rather than through objPort, which gives every link
				// on the same port number one lock object.
				return lstPorts[iPortNum];
			}
		}

		public override void SendCommand(string strCommand)
		{
			PortTxHandler(strCommand);

			objPort.WriteLine(strCommand);
		}

		public override string SendQuery(string strQuery)
		{
			lock (Lock)
			{
				// Stale input is discarded before sending, so the line read back is the reply to
				// this query.
				objPort.DiscardInBuffer();
				PortTxHandler(strQuery);
				objPort.WriteLine(strQuery);
				string strIn = objPort.ReadLine();
				PortRxHandler(strIn);
				return strIn;
			}
		}
		public override string[] SendQuery(string strQuery, int iReplyCount)
		{
			lock (Lock)
			{
				objPort.DiscardInBuffer();
				PortTxHandler(strQuery);
				objPort.WriteLine(strQuery);
				string[] strIn = new string[iReplyCount];
				for (int i = 0; i < iReplyCount; i++)
				{
					strIn[i] = objPort.ReadLine();
					PortRxHandler(strIn[i]);
				}
				return strIn;
			}
		}

		public override void WriteBytes(params byte[] lstBytes)
		{
			uint iCount = (uint)lstBytes.Length;
			if (WriteBytes(lstBytes, 0, iCount) < iCount)
			{
				throw new InterfaceException(IO_EXC.TxFailure);
			}
		}
		public override uint WriteBytes(byte[] lstBytes, uint iOffset, uint iCount)
		{
			uint iOut = 0;
			// In synchronous mode, pending input is dropped before each write so a later read sees
			// only the new reply; async mode keeps it.
			if (!this.bAsync)
			{
				objPort.DiscardInBuffer();
			}

			PortTxHandler(lstBytes, iOffset, iCount);
			objPort.Write(lstBytes, (int)iOffset, (int)iCount);
			iOut = iCount;

			return iOut;
		}

		public override byte[] ReadBytes(uint iCount, int iTimeout = 0)
		{
			byte[] Bytes = new byte[iCount];
			if (ReadBytes(Bytes, 0, iCount, iTimeout) < iCount)
			{
				throw new InterfaceException(IO_EXC.Timeout);
			}

			return Bytes;
		}
		public override uint ReadBytes(byte[] lstBytes, uint iOffset, uint iCount, int iTimeout = 0)
		{
			uint iOut = 0;

			// The error flag is cleared first; the check then sleeps 10 ms and throws if the error
			// event set the flag in the meantime.
			ePortError = IO_EXC.NoError;
			CheckPortError(iOffset + iOut);

			if (iOffset + iCount > lstBytes.Length)
			{
				throw new InterfaceException(IO_EXC.RxOverflow);
			}
			//store default
			int iDefault = objPort.ReadTimeout;
			// A positive timeout replaces the port's read timeout for this call; otherwise
			// TimeoutBoost is added to it. The finally block puts the old value back either way.
			if (iTimeout > 0)
			{
				objPort.ReadTimeout = iTimeout;
			}
			else
			{
				objPort.ReadTimeout += TimeoutBoost;
			}

			try
			{
				// A read timeout is caught and ends the loop early, leaving iOut at the count
				// received. Asking for 8 bytes when 5 arrive returns 5, and the two-argument
				// overload turns that into a Timeout exception.
				for (iOut = 0; iOut < iCount; iOut++)
				{
					lstBytes[iOffset + iOut] = (byte)objPort.ReadByte();
				}
				// Runs only after a full read; an error thrown here leaves the method without the
				// receive event being raised.
				CheckPortError(iOffset + iOut);
			}
			catch (TimeoutException)
			{
			}
			finally
			{
				//restore previous timeout
				objPort.ReadTimeout = iDefault;
			}
			PortRxHandler(lstBytes, iOffset, iOut);
			return iOut;
		}

		public void SendBytesFast(byte[] iBuffer, int iCount)
		{
			objPort.DiscardInBuffer();
			objPort.Write(iBuffer, 0, iCount);
		}
		/// <summary>
		/// Reads with the port's current timeout and raises no events. It clears the error flag
		/// without checking it, and the result is the count read before any timeout.
		/// </summary>
		public int ReceiveBytesFast(byte[] iBuffer, int iOffset, int iCount)
		{
			int iC = 0;

			ePortError = IO_EXC.NoError;

			try {
				for (iC = 0; iC < iCount; iC++) {
					iBuffer[iOffset + iC] = (byte)objPort.ReadByte();
				}
			}
			catch (TimeoutException) { }

			return iC;
		}

		/// <summary>
		/// Check registered port errors, also delay allow
		/// time for the error to occur
		/// </summary>
		/// <param name="iCount">Estimated missing bytes</param>
		private void CheckPortError(uint iCount) {
			// The pause gives a pending error event time to arrive before the flag is tested.
			System.Threading.Thread.Sleep(10);
			if (ePortError != IO_EXC.NoError)
			{
				throw new InterfaceException(ePortError);
			}	
		}

		private void objPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
		}

		private void objPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
		{
			// The code is kept for the next CheckPortError on this link; every link sharing the
			// port receives it, since each link added its own handler.
			switch (e.EventType)
			{
				case SerialError.RXParity:
					ePortError = IO_EXC.ParityError;
					break;
				case SerialError.Frame:
					ePortError = IO_EXC.FramingError;
					break;
				case SerialError.Overrun:
					ePortError = IO_EXC.PortFailure;
					break;
				case SerialError.RXOver:
					ePortError = IO_EXC.RxOverflow;
					break;
				case SerialError.TXFull:
					ePortError = IO_EXC.TxFailure;
					break;
				default:
					ePortError = IO_EXC.PortFailure;
					break;
			}
		}
	}
}
