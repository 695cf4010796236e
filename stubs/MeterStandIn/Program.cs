// Stand-in for an energy meter (no real device here): the console entry point.
// mono MeterStandIn.exe <tcpPort> <rtuPort> [dataFile]   (0 = pick a free port)
using System;
using System.IO;
using System.Threading;

namespace MeterStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: mono MeterStandIn.exe <tcpPort> <rtuPort> [dataFile]");
                return 1;
            }

            string strDataFile = args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "units.txt");
            MeterServer objServer = new MeterServer(strDataFile);
            objServer.Start(int.Parse(args[0]), int.Parse(args[1]));

            Console.WriteLine("Meter stand-in: Modbus TCP on 127.0.0.1:{0}, RTU over TCP on 127.0.0.1:{1}, units from {2}",
                objServer.TcpPort, objServer.RtuPort, strDataFile);

            // Runs until the process is killed
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
