using System;
using System.IO;
using Interface;
using MeterStandIn;
using Xunit;

namespace NetConfig.Tests
{
    /// <summary>
    /// Starts the meter stand-in once for all tests, with the data file that ships beside it,
    /// and opens links to it the way frmMain.GetInterface does.
    /// </summary>
    public class StandInFixture : IDisposable
    {
        public readonly MeterServer Server;

        public StandInFixture()
        {
            Server = new MeterServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "units.txt"));
            Server.Start(0, 0);
        }

        public TCPSocketParameters Socket(bool bSerialDeviceServer)
        {
            return new TCPSocketParameters
            {
                IPAddress = "127.0.0.1",
                Port = bSerialDeviceServer ? Server.RtuPort : Server.TcpPort,
                ReadTimeout = 1000
            };
        }

        public Interface.Interface Link(int iAddress, bool bSerialDeviceServer = false)
        {
            if (bSerialDeviceServer)
                return new ModbusSerial(new TCP_Socket(Socket(true)), iAddress);
            return new ModbusTCP(new TCP_Socket(Socket(false)), iAddress);
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandInFixture> { }
}
