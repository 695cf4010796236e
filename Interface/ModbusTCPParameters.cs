namespace Interface
{
	public class ModbusTCPParameters
	{
		public string IPAddress = "";
		public int    Port = 502;
		public int    ReadTimeout = 1000;
		public bool EcapsulatedRTU;

		/// <summary>
		/// Leaves Port at its default of 502 and EcapsulatedRTU false, the standard Modbus TCP
		/// port.
		/// </summary>
		public ModbusTCPParameters(string strIPAddress, int iReadTimeout)
		{
			this.IPAddress = strIPAddress;
			this.ReadTimeout = iReadTimeout;
		}
		/// <summary>
		/// The only constructor that sets Port and EcapsulatedRTU.
		/// </summary>
		public ModbusTCPParameters(string strIPAddress, int iPort, int iReadTimeout, bool bEncapsulatedRTU)
		{
			this.IPAddress = strIPAddress;
			this.Port = iPort;
			this.ReadTimeout = iReadTimeout;
			this.EcapsulatedRTU = bEncapsulatedRTU;
		}
	}
}
