/*
 * Provides a byte link over a TCP connection, opened in the constructor and closed by Dispose.
 * Writes drop any unread input before sending. Reads poll the stream in 50 ms steps until the
 * requested count arrives or the wait runs out. Traffic events are raised in both directions.
 * TCPSocketParameters bundles the connection settings and can be copied.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace Interface
{
	[Serializable]
	public class TCPSocketParameters
	{
		public string IPAddress = "";
		public int Port;
		public string EOL = "\n";
		public int WriteTimeout = 500;
		public int ReadTimeout = 1000;

		public TCPSocketParameters() { }
		/// <summary>
		/// Copies every field, so the copy can be changed without affecting the source.
		/// </summary>
		public TCPSocketParameters(TCPSocketParameters objParams)
		{
			IPAddress = objParams.IPAddress;
			Port = objParams.Port;
			EOL = objParams.EOL;
			WriteTimeout = objParams.WriteTimeout;
			ReadTimeout = objParams.ReadTimeout;
		}
	}

    public class TCP_Socket : Interface, IDisposable
    {
        private const int TIME_DECREMENT = 50;

        TcpClient tcpGateway;
        NetworkStream strmNetwork;

        int iReadTimeout = 0;

        public TCP_Socket(string strIPAddress, int iPort, int iReadTimeout)
        {
            // The TcpClient constructor connects at once, so an unreachable host throws before
            // PortID is set or the open event is raised.
            tcpGateway = new TcpClient(strIPAddress, iPort);
            strmNetwork = tcpGateway.GetStream();

            this.iReadTimeout = iReadTimeout;

            PortID = "TCP";
            PortOpenHandler("Socket");

            eInterface = INTERFACE.Socket;
        }
        public TCP_Socket(TCPSocketParameters objParameters)
        {
            tcpGateway = new TcpClient(objParameters.IPAddress, objParameters.Port);
            strmNetwork = tcpGateway.GetStream();

            this.iReadTimeout = objParameters.ReadTimeout;

            PortID = "TCP";
            PortOpenHandler("Socket");

            eInterface = INTERFACE.Socket;
        }
        public override void Dispose()
        {
            if (strmNetwork != null)
            {
                strmNetwork.Close();
                strmNetwork.Dispose();
            }
            if (tcpGateway != null)
            {
                tcpGateway.Close();

                PortCloseHandler();
            }
        }

        public override void WriteBytes(params byte[] lstDataBytes)
        {
            uint iCount = (uint)lstDataBytes.Length;
            if (WriteBytes(lstDataBytes, 0, iCount) < iCount)
            {
                throw new InterfaceException(IO_EXC.TxFailure);
            }
        }
        public override uint WriteBytes(byte[] lstDataBytes, uint iOffset, uint iCount)
        {
            PortTxHandler(lstDataBytes, iOffset, iCount);
            strmNetwork.Flush();
            // Unread input is a late reply to an earlier request; it is dropped as SerialLink does.
            while (strmNetwork.DataAvailable) strmNetwork.Read(new byte[256], 0, 256);
            //Write enquiry
            strmNetwork.Write(lstDataBytes, (int)iOffset, (int)iCount);

            return iCount;
        }

        public override byte[] ReadBytes(uint iCount, int iTimeout = 0)
        {
            byte[] lstDataBytes = new byte[iCount];
            if (ReadBytes(lstDataBytes, 0, iCount, iTimeout) < iCount)
            {
                throw new InterfaceException(IO_EXC.Timeout);
            }
            return lstDataBytes;
        }
        public override uint ReadBytes(byte[] lstDataBytes, uint iOffset, uint iCount, int iTimeoutIn = 0)
        {
            uint iReceivedBytes;
            int iTimeout;
            bool bTimedOut = false;
            //Incremental timeouts utilized since keep alive
            //cannot be guaranteed.
            if (iTimeoutIn > 0) { iTimeout = iTimeoutIn; }
            else { iTimeout = iReadTimeout + TimeoutBoost; }
            byte[] lstBytes = new byte[iCount];
            
            iReceivedBytes = 0;

            while (!bTimedOut && iReceivedBytes < iCount)
            {
                // Each wait restarts from the full timeout and sleeps 50 ms per step: 1000 gives
                // 20 sleeps, and 120 rounds up to 150 ms, because the steps stop only once the
                // countdown reaches zero or below.
                for (int iOut = iTimeout; !strmNetwork.DataAvailable; iOut -= TIME_DECREMENT)
                {
                    if (iOut <= 0)
                    {
                        bTimedOut = true;
                        break;
                    }
                    Thread.Sleep(TIME_DECREMENT);
                }

                if (!bTimedOut)
                {
                    // Read may return fewer bytes than asked, so the outer loop keeps going until
                    // the count is reached or a wait times out.
                    iReceivedBytes += (uint)strmNetwork.Read(lstBytes, (int)iReceivedBytes, (int)(iCount - iReceivedBytes));
                }
            }

            // Data goes through a scratch buffer sized to the request and is then copied to the
            // caller's offset. A partial read returns the short count, which the two-argument
            // overload turns into a Timeout exception.
            PortRxHandler(lstBytes, 0, iReceivedBytes);
            Array.Copy(lstBytes, 0, lstDataBytes, iOffset, iReceivedBytes);
            return iReceivedBytes;
        }
    }
}
