/*
 * Checks the Interface library's Modbus links against the meter server that StandInFixture
 * provides. Most tests are theories that run once with Modbus TCP framing (false) and once with
 * RTU frames over a socket (true). Each link comes from objStandIn.Link with a unit address and
 * lives in a using block, so its connection closes after the checks. The last test opens its own
 * loopback listener so it can choose the transaction IDs of the replies.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Interface;
using Xunit;

namespace NetConfig.Tests
{
    /// <summary>
    /// The Modbus links of the Interface library against the meter stand-in: ModbusTCP, and
    /// ModbusSerial over a socket (the "Serial Device Server" setting).
    /// </summary>
    [Collection("StandIn")]
    public class InterfaceTests
    {
        /// <summary>
        /// Unit address that every theory talks to.
        /// </summary>
        const int UNIT_E60 = 7;
        readonly StandInFixture objStandIn;

        /// <summary>
        /// xUnit injects the fixture shared by the "StandIn" collection, and tests in one
        /// collection run one at a time, so they never use the shared server together.
        /// </summary>
        public InterfaceTests(StandInFixture objStandIn)
        {
            this.objStandIn = objStandIn;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ReadsRegistersOfTheUnit(bool bSerialDeviceServer)
        {
            using (Interface.Interface objLink = objStandIn.Link(UNIT_E60, bSerialDeviceServer))
            {
                // The E60's device-ID register, the one its Startup checks
                Assert.Equal(15285, objLink.ReadValue(89));
                Assert.Equal(new ushort[] { 15285 }, objLink.ReadBlock(89, 1));
                Assert.Equal(INTERFACE.Modbus, objLink.Type);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void WritesAreReadBack(bool bSerialDeviceServer)
        {
            using (Interface.Interface objLink = objStandIn.Link(UNIT_E60, bSerialDeviceServer))
            {
                // 123.25 is exact in binary floating point, so an exact Assert.Equal holds. As a
                // float it fills registers 40000 and 40001, which is why the next value starts at
                // 40002.
                objLink.WriteValue(40000, 123.25f);
                Assert.Equal(123.25f, (float)objLink.ReadValue(40000, typeof(float)));

                objLink.WriteValue(40002, -70000);
                // -70000 as a 32-bit int is 0xFFFEEE90, and the block holds the high word 0xFFFE
                // first, then the low word 0xEE90.
                Assert.Equal(new ushort[] { 0xFFFE, 0xEE90 }, objLink.ReadBlock(40002, 2));

                objLink.WriteString(40010, "Panel 4", 16);
                Assert.Equal("Panel 4", objLink.ReadString(40010, 16));
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void IdentifiesTheUnit(bool bSerialDeviceServer)
        {
            using (Interface.Interface objLink = objStandIn.Link(UNIT_E60, bSerialDeviceServer))
            {
                string strInfo = objLink.SlaveID();
                Assert.Equal(0x50, strInfo[0]);
                Assert.Contains("Model E60", strInfo);

                string[] lstID = objLink.DeviceID();
                Assert.Equal("Pelraro", lstID[0]);
                Assert.Equal("E60", lstID[1]);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ExceptionReplyCarriesTheDeviceCode(bool bSerialDeviceServer)
        {
            using (Interface.Interface objLink = objStandIn.Link(UNIT_E60, bSerialDeviceServer))
            {
                // A single-register write (0x06) is a function the meter does not serve
                InterfaceException xp = Assert.Throws<InterfaceException>(() => objLink.WriteValue(40000, (ushort)1, true));
                // The meter's exception reply comes back as ModbusBadFunc, not as a generic I/O
                // error, on both framings.
                Assert.Equal(IO_EXC.ModbusBadFunc, xp.ErrorCode);
            }
        }

        [Fact]
        public void AddressWithNoUnitIsNoDevice()
        {
            // An empty address fails differently by framing: Modbus TCP gives EXC_INVALID_ADDRESS,
            // while RTU frames through the socket end in IOEXC_NORESPONSE.
            using (Interface.Interface objLink = objStandIn.Link(200))
            {
                InterfaceException xp = Assert.Throws<InterfaceException>(() => objLink.SlaveID());
                Assert.Equal(IO_EXC.EXC_INVALID_ADDRESS, xp.ErrorCode);
            }
            using (Interface.Interface objLink = objStandIn.Link(200, true))
            {
                InterfaceException xp = Assert.Throws<InterfaceException>(() => objLink.SlaveID());
                Assert.Equal(IO_EXC.IOEXC_NORESPONSE, xp.ErrorCode);
            }
        }

        [Fact]
        public void ALateReplyToAnEarlierRequestIsNotTakenForTheAnswer()
        {
            // A gateway that answers the request first with a late reply to the one before it (111), then with its own (222)
            TcpListener objGateway = new TcpListener(IPAddress.Loopback, 0);
            objGateway.Start();
            Task tskGateway = Task.Run(() =>
            {
                using (TcpClient objClient = objGateway.AcceptTcpClient())
                {
                    NetworkStream strmGateway = objClient.GetStream();
                    // A read-registers request over Modbus TCP is 12 bytes (a 7-byte header plus a
                    // 5-byte PDU). The loop keeps reading because one Read may return fewer bytes.
                    byte[] lstRequest = new byte[12];
                    for (int i = 0; i < lstRequest.Length; )
                        i += strmGateway.Read(lstRequest, i, lstRequest.Length - i);
                    int iID = lstRequest[0] << 8 | lstRequest[1];
                    foreach (int iValue in new[] { 111, 222 })
                    {
                        // The first reply carries the previous transaction ID (iID - 1) and the
                        // value 111. The second carries the request's own ID and the value 222.
                        int iReplyID = iValue == 111 ? iID - 1 : iID;
                        // Each reply is 11 bytes: transaction ID, protocol 0, length 5 (unit,
                        // function, byte count and two data bytes), unit 1, function 3, byte count
                        // 2, then 0 and iValue.
                        strmGateway.Write(new byte[] { (byte)(iReplyID >> 8), (byte)iReplyID, 0, 0, 0, 5, 1, 3, 2, 0, (byte)iValue }, 0, 11);
                    }
                    // Blocks until the client sends more or closes, so the connection stays open
                    // while the link reads both replies.
                    strmGateway.Read(lstRequest, 0, 1);
                }
            });
            using (Interface.Interface objLink = new ModbusTCP(new TCP_Socket("127.0.0.1", ((IPEndPoint)objGateway.LocalEndpoint).Port, 1000), 1))
                Assert.Equal(222, objLink.ReadValue(0));
            tskGateway.Wait();
            objGateway.Stop();
        }
    }
}
