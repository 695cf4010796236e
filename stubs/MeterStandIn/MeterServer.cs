// Stand-in for an energy meter (no real device here): it answers the program's Modbus requests,
// Modbus TCP on one port and RTU frames with CRC over TCP on another, from per-unit register
// banks loaded from a plain text data file (units.txt).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MeterStandIn
{
    /// <summary>
    /// One unit address: identity strings, a bank of 16-bit registers, file records (FC 0x14) and
    /// an optional channel-select log window.
    /// </summary>
    class clsUnit
    {
        public byte iSlaveIDByte;
        public string strSlaveID;
        public string[] lstDeviceID;
        public Dictionary<int, ushort> lstRegisters = new Dictionary<int, ushort>();
        public Dictionary<int, ushort[]> lstRecords = new Dictionary<int, ushort[]>();   // key = file << 16 | record
        public int iLogSelect = -1;
        public int iLogData = -1;
        public List<ushort[]> lstLogRows = new List<ushort[]>();                         // newest first
        public HashSet<int> lstNoReply = new HashSet<int>();                             // command registers the device acts on without replying

        public ushort Read(int iRegister)
        {
            ushort iValue;

            // Inside the log window a register returns the selected slot (1-based) of one row
            if (iLogData >= 0 && iRegister >= iLogData && iRegister < iLogData + lstLogRows.Count)
            {
                ushort[] lstRow = lstLogRows[iRegister - iLogData];
                lstRegisters.TryGetValue(iLogSelect, out iValue);
                return (iValue >= 1 && iValue <= lstRow.Length) ? lstRow[iValue - 1] : (ushort)0;
            }

            lstRegisters.TryGetValue(iRegister, out iValue);
            return iValue;
        }
    }

    public class MeterServer : IDisposable
    {
        Dictionary<byte, clsUnit> lstUnits = new Dictionary<byte, clsUnit>();
        List<TcpListener> lstListeners = new List<TcpListener>();
        List<TcpClient> lstClients = new List<TcpClient>();
        volatile bool bRunning;

        public int TcpPort { get; private set; }
        public int RtuPort { get; private set; }

        public MeterServer(string strDataFile)
        {
            LoadUnits(strDataFile);
        }

        public void Start(int iTcpPort, int iRtuPort)
        {
            bRunning = true;
            TcpPort = Listen(iTcpPort, false);
            RtuPort = Listen(iRtuPort, true);
        }

        public void Dispose()
        {
            bRunning = false;

            foreach (TcpListener objListener in lstListeners)
                objListener.Stop();
            lstListeners.Clear();

            lock (lstClients)
            {
                foreach (TcpClient objClient in lstClients)
                    objClient.Close();
                lstClients.Clear();
            }
        }

        /******************** Connections ********************/
        int Listen(int iPort, bool bRtu)
        {
            // Binds to the loopback address only, so only programs on the same machine can
            // connect, while a meter on a network answers on its own address.
            TcpListener objListener = new TcpListener(IPAddress.Loopback, iPort);
            objListener.Start();
            lstListeners.Add(objListener);

            Thread objThread = new Thread(() => AcceptClients(objListener, bRtu));
            objThread.IsBackground = true;
            objThread.Start();

            return ((IPEndPoint)objListener.LocalEndpoint).Port;
        }

        void AcceptClients(TcpListener objListener, bool bRtu)
        {
            while (bRunning)
            {
                TcpClient objClient;
                try
                {
                    objClient = objListener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;     // listener stopped
                }

                objClient.NoDelay = true;
                lock (lstClients)
                {
                    if (!bRunning)
                    {
                        objClient.Close();
                        return;
                    }
                    lstClients.Add(objClient);
                }

                Thread objThread = new Thread(() => Serve(objClient, bRtu));
                objThread.IsBackground = true;
                objThread.Start();
            }
        }

        void Serve(TcpClient objClient, bool bRtu)
        {
            try
            {
                NetworkStream objStream = objClient.GetStream();

                while (bRunning)
                {
                    if (bRtu)
                        ServeRtu(objStream);
                    else
                        ServeTcp(objStream);
                }
            }
            catch (Exception)
            {
                // the client closed the connection, or the server was disposed
            }
            finally
            {
                lock (lstClients)
                    lstClients.Remove(objClient);
                objClient.Close();
            }
        }

        static void ReadExact(NetworkStream objStream, byte[] lstBuffer, int iOffset, int iCount)
        {
            while (iCount > 0)
            {
                int iRead = objStream.Read(lstBuffer, iOffset, iCount);
                if (iRead <= 0)
                    throw new EndOfStreamException();
                iOffset += iRead;
                iCount -= iRead;
            }
        }

        // MBAP header [TID][protocol 0][length] + [unit][PDU]; the reply echoes TID and unit
        void ServeTcp(NetworkStream objStream)
        {
            byte[] lstHeader = new byte[6];
            ReadExact(objStream, lstHeader, 0, 6);

            // The protocol identifier in bytes 2 and 3 is not checked, and the reply always
            // carries 0 there, while Modbus TCP has the server copy it from the request. The
            // length bound of 260 is also looser than Modbus allows: the unit byte plus a PDU of
            // at most 253 bytes gives 254.
            int iLength = (lstHeader[4] << 8) | lstHeader[5];
            if (iLength < 2 || iLength > 260)
                throw new InvalidDataException("MBAP length " + iLength);

            byte[] lstFrame = new byte[iLength];
            ReadExact(objStream, lstFrame, 0, iLength);

            byte[] lstPdu = new byte[iLength - 1];
            Array.Copy(lstFrame, 1, lstPdu, 0, lstPdu.Length);

            clsUnit objUnit;
            byte[] lstReply = lstUnits.TryGetValue(lstFrame[0], out objUnit)
                ? Process(objUnit, lstPdu)
                : ExceptionReply(lstPdu[0], 0x0B);     // gateway target failed to respond
            if (lstReply == null)
                return;

            byte[] lstOut = new byte[7 + lstReply.Length];
            lstOut[0] = lstHeader[0];
            lstOut[1] = lstHeader[1];
            lstOut[4] = (byte)((lstReply.Length + 1) >> 8);
            lstOut[5] = (byte)(lstReply.Length + 1);
            lstOut[6] = lstFrame[0];
            Array.Copy(lstReply, 0, lstOut, 7, lstReply.Length);
            objStream.Write(lstOut, 0, lstOut.Length);
        }

        // RTU frame [unit][PDU][CRC lo][CRC hi]; bad CRC or no such unit: no reply
        void ServeRtu(NetworkStream objStream)
        {
            byte[] lstFrame = new byte[262];
            int iHave = 2, iLength;

            // The length follows from the function code, or from a byte count in the request
            ReadExact(objStream, lstFrame, 0, 2);
            // RTU frames are cut at the length each known function code implies, not at the silent
            // gap of 3.5 character times that Modbus RTU uses. For example, 0x10 with a byte count
            // of 4 gives 9 + 4 = 13 bytes. Only unknown codes fall back to a 20 ms quiet gap.
            switch (lstFrame[1])
            {
                case 0x03: iLength = 8; break;
                case 0x11: iLength = 4; break;
                case 0x2B: iLength = 7; break;
                case 0x10:
                    ReadExact(objStream, lstFrame, 2, 5);
                    iHave = 7;
                    iLength = 9 + lstFrame[6];
                    break;
                case 0x14:
                case 0x64:
                    ReadExact(objStream, lstFrame, 2, 1);
                    iHave = 3;
                    iLength = 5 + lstFrame[2];
                    break;
                default:
                    // Other function codes: the frame ends where the line goes quiet
                    while (iHave < lstFrame.Length && WaitForData(objStream, 20))
                        iHave += objStream.Read(lstFrame, iHave, lstFrame.Length - iHave);
                    iLength = iHave;
                    break;
            }
            if (iLength > iHave && iLength <= lstFrame.Length)
                ReadExact(objStream, lstFrame, iHave, iLength - iHave);

            if (iLength < 4 || iLength > lstFrame.Length || Crc(lstFrame, iLength - 2) != (lstFrame[iLength - 2] | (lstFrame[iLength - 1] << 8)))
            {
                // Drop the rest of a garbled frame
                while (WaitForData(objStream, 20))
                    objStream.Read(lstFrame, 0, lstFrame.Length);
                return;
            }

            clsUnit objUnit;
            // Address 0 is not treated as a broadcast. A unit loaded at 0 answers, whereas Modbus
            // RTU slaves act on a broadcast without replying.
            if (!lstUnits.TryGetValue(lstFrame[0], out objUnit))
                return;

            byte[] lstPdu = new byte[iLength - 3];
            Array.Copy(lstFrame, 1, lstPdu, 0, lstPdu.Length);
            byte[] lstReply = Process(objUnit, lstPdu);
            if (lstReply == null)
                return;

            byte[] lstOut = new byte[lstReply.Length + 3];
            lstOut[0] = lstFrame[0];
            Array.Copy(lstReply, 0, lstOut, 1, lstReply.Length);
            ushort iCrc = Crc(lstOut, lstOut.Length - 2);
            lstOut[lstOut.Length - 2] = (byte)iCrc;
            lstOut[lstOut.Length - 1] = (byte)(iCrc >> 8);
            objStream.Write(lstOut, 0, lstOut.Length);
        }

        static bool WaitForData(NetworkStream objStream, int iTimeout)
        {
            for (; iTimeout > 0 && !objStream.DataAvailable; iTimeout -= 5)
                Thread.Sleep(5);
            return objStream.DataAvailable;
        }

        // CRC-16/MODBUS: init 0xFFFF, reflected polynomial 0xA001
        static ushort Crc(byte[] lstBytes, int iCount)
        {
            ushort iCrc = 0xFFFF;
            for (int i = 0; i < iCount; i++)
            {
                iCrc ^= lstBytes[i];
                for (int iBit = 0; iBit < 8; iBit++)
                    iCrc = (iCrc & 1) != 0 ? (ushort)((iCrc >> 1) ^ 0xA001) : (ushort)(iCrc >> 1);
            }
            return iCrc;
        }

        /******************** Function codes ********************/
        static byte[] ExceptionReply(byte iFunction, byte iCode)
        {
            return new byte[] { (byte)(iFunction | 0x80), iCode };
        }

        static int Word(byte[] lstPdu, int iIndex)
        {
            return (lstPdu[iIndex] << 8) | lstPdu[iIndex + 1];
        }

        static void PutWord(List<byte> lstReply, int iValue)
        {
            lstReply.Add((byte)(iValue >> 8));
            lstReply.Add((byte)iValue);
        }

        byte[] Process(clsUnit objUnit, byte[] lstPdu)
        {
            byte iFunction = lstPdu[0];
            List<byte> lstReply = new List<byte>();
            lstReply.Add(iFunction);

            lock (objUnit)
            {
                try
                {
                    switch (iFunction)
                    {
                        case 0x03:      // read holding registers
                        {
                            int iAddress = Word(lstPdu, 1), iQuantity = Word(lstPdu, 3);
                            if (iQuantity < 1 || iQuantity > 125)
                                return ExceptionReply(iFunction, 3);
                            if (iAddress + iQuantity > 0x10000)
                                return ExceptionReply(iFunction, 2);

                            lstReply.Add((byte)(2 * iQuantity));
                            for (int i = 0; i < iQuantity; i++)
                                PutWord(lstReply, objUnit.Read(iAddress + i));
                            break;
                        }
                        case 0x10:      // write multiple registers (the program sends up to 125)
                        {
                            int iAddress = Word(lstPdu, 1), iQuantity = Word(lstPdu, 3);
                            if (iQuantity < 1 || iQuantity > 125 || lstPdu[5] != 2 * iQuantity || lstPdu.Length < 6 + 2 * iQuantity)
                                return ExceptionReply(iFunction, 3);
                            if (iAddress + iQuantity > 0x10000)
                                return ExceptionReply(iFunction, 2);

                            for (int i = 0; i < iQuantity; i++)
                                objUnit.lstRegisters[iAddress + i] = (ushort)Word(lstPdu, 6 + 2 * i);
                            for (int i = 0; i < iQuantity; i++)
                                if (objUnit.lstNoReply.Contains(iAddress + i))
                                    return null;
                            PutWord(lstReply, iAddress);
                            PutWord(lstReply, iQuantity);
                            break;
                        }
                        case 0x11:      // report slave ID: [ID byte][run indicator][text]
                        {
                            if (objUnit.strSlaveID == null)
                                return ExceptionReply(iFunction, 1);

                            byte[] lstText = Encoding.ASCII.GetBytes(objUnit.strSlaveID);
                            lstReply.Add((byte)(lstText.Length + 2));
                            lstReply.Add(objUnit.iSlaveIDByte);
                            // The run indicator is fixed at 0xFF, which is ON in Modbus coding,
                            // whatever the unit's state.
                            lstReply.Add(0xFF);
                            lstReply.AddRange(lstText);
                            break;
                        }
                        case 0x2B:      // read device identification (MEI 0x0E), objects 0..2 in one reply
                        {
                            if (lstPdu[1] != 0x0E || objUnit.lstDeviceID == null)
                                return ExceptionReply(iFunction, 1);

                            byte iCode = lstPdu[2], iObject = lstPdu[3];
                            if (iCode < 1 || iCode > 4)
                                return ExceptionReply(iFunction, 3);
                            if (iObject >= objUnit.lstDeviceID.Length)
                                return ExceptionReply(iFunction, 2);

                            // Read codes 1 to 3 all return every listed object from the requested
                            // one to the end, in one reply with "more follows" fixed at 0. Modbus
                            // instead splits the objects by conformity category (basic objects 0
                            // to 2, then regular, then extended) and lets a long answer span
                            // several replies.
                            int iLast = iCode == 4 ? iObject : objUnit.lstDeviceID.Length - 1;
                            lstReply.Add(0x0E);
                            lstReply.Add(iCode);
                            lstReply.Add(0x81);                         // basic level, stream and individual access
                            lstReply.Add(0);                            // no more follows
                            lstReply.Add(0);                            // next object ID
                            lstReply.Add((byte)(iLast - iObject + 1));
                            for (int i = iObject; i <= iLast; i++)
                            {
                                byte[] lstText = Encoding.ASCII.GetBytes(objUnit.lstDeviceID[i]);
                                lstReply.Add((byte)i);
                                lstReply.Add((byte)lstText.Length);
                                lstReply.AddRange(lstText);
                            }
                            break;
                        }
                        case 0x14:      // read file record: {06 file record length} per sub-request
                        {
                            int iCount = lstPdu[1];
                            if (iCount < 7 || iCount % 7 != 0 || lstPdu.Length < 2 + iCount)
                                return ExceptionReply(iFunction, 3);

                            lstReply.Add(0);
                            for (int i = 2; i < 2 + iCount; i += 7)
                            {
                                int iFile = Word(lstPdu, i + 1), iRecord = Word(lstPdu, i + 3), iSize = Word(lstPdu, i + 5);
                                ushort[] lstRecord;
                                if (lstPdu[i] != 6 || !objUnit.lstRecords.TryGetValue((iFile << 16) | iRecord, out lstRecord))
                                    return ExceptionReply(iFunction, 2);
                                if (lstReply.Count + 2 + 2 * iSize > 252)
                                    return ExceptionReply(iFunction, 3);

                                lstReply.Add((byte)(1 + 2 * iSize));
                                lstReply.Add(6);
                                for (int j = 0; j < iSize; j++)
                                    PutWord(lstReply, j < lstRecord.Length ? lstRecord[j] : 0);
                            }
                            lstReply[1] = (byte)(lstReply.Count - 2);
                            break;
                        }
                        case 0x64:      // read scattered: [byte count][04][reference][address]... -> values in the same order
                        {
                            int iCount = lstPdu[1];
                            if (lstPdu[2] != 4 || iCount < 4 || iCount % 2 != 0 || lstPdu.Length < 2 + iCount)
                                return ExceptionReply(iFunction, 3);

                            lstReply.Add((byte)iCount);
                            lstReply.Add(4);
                            lstReply.Add(lstPdu[3]);
                            for (int i = 4; i < 2 + iCount; i += 2)
                                PutWord(lstReply, objUnit.Read(Word(lstPdu, i)));
                            break;
                        }
                        default:
                            return ExceptionReply(iFunction, 1);
                    }
                }
                catch (IndexOutOfRangeException)
                {
                    return ExceptionReply(iFunction, 3);     // request too short
                }
            }

            return lstReply.ToArray();
        }

        /******************** Data file ********************/
        // One directive a line, '#' starts a comment; addresses are wire (PDU) addresses:
        //   unit <address>                          starts a unit
        //   slaveid <ID byte> <text>                FC 0x11 data: [ID byte][0xFF][text]
        //   deviceid <vendor>|<product>|<revision>  FC 0x2B objects 0, 1, 2
        //   <type> <address> <value> ...            values written one after the other
        //   string <address> <registers> <text>     text high byte first, padded with NUL
        //   window <select register> <first data register>   log window: a read of the data
        //                                           register k returns slot n (the value at the
        //                                           select register) of row k
        //   row <token> ...                         one log-window row, newest first
        //   record <file> <record> <token> ...      one FC 0x14 record
        //   noreply <register>                      a write to this register is kept but gets no reply
        // Types: u16 s16 u32 s32 u32le (low word first) s64 float (IEEE, high word first),
        // pdate (3 words: day<<8|month, hour<<8|year-2000, second<<8|minute) and
        // zdate (4 words: year-2000, month<<8|day, hour<<8|minute, second*1000+ms), dates as
        // 2024-05-01T10:15:00. A token is <type>:<value>, or a plain number for u16.
        void LoadUnits(string strDataFile)
        {
            clsUnit objUnit = null;
            int iLine = 0;

            foreach (string strRaw in File.ReadAllLines(strDataFile))
            {
                iLine++;
                int iComment = strRaw.IndexOf('#');
                string strLine = (iComment >= 0 ? strRaw.Substring(0, iComment) : strRaw).Trim();
                if (strLine == "")
                    continue;

                string[] lstTokens = strLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (lstTokens[0] == "unit")
                    {
                        objUnit = new clsUnit();
                        lstUnits.Add(Convert.ToByte(ParseInteger(lstTokens[1])), objUnit);
                        continue;
                    }
                    if (objUnit == null)
                        throw new FormatException("'unit' expected first");

                    switch (lstTokens[0])
                    {
                        case "slaveid":
                            objUnit.iSlaveIDByte = Convert.ToByte(ParseInteger(lstTokens[1]));
                            objUnit.strSlaveID = RestOfLine(strLine, 2);
                            break;
                        case "deviceid":
                            objUnit.lstDeviceID = RestOfLine(strLine, 1).Split('|');
                            break;
                        case "string":
                        {
                            int iAddress = (int)ParseInteger(lstTokens[1]), iCount = (int)ParseInteger(lstTokens[2]);
                            byte[] lstText = Encoding.ASCII.GetBytes(RestOfLine(strLine, 3));
                            if (lstText.Length > 2 * iCount)
                                throw new FormatException("text longer than " + iCount + " registers");
                            for (int i = 0; i < iCount; i++)
                            {
                                int iHigh = 2 * i < lstText.Length ? lstText[2 * i] : 0;
                                int iLow = 2 * i + 1 < lstText.Length ? lstText[2 * i + 1] : 0;
                                objUnit.lstRegisters[iAddress + i] = (ushort)((iHigh << 8) | iLow);
                            }
                            break;
                        }
                        case "window":
                            objUnit.iLogSelect = (int)ParseInteger(lstTokens[1]);
                            objUnit.iLogData = (int)ParseInteger(lstTokens[2]);
                            break;
                        case "row":
                            objUnit.lstLogRows.Add(ParseTokens(lstTokens, 1));
                            break;
                        case "noreply":
                            objUnit.lstNoReply.Add((int)ParseInteger(lstTokens[1]));
                            break;
                        case "record":
                            objUnit.lstRecords[((int)ParseInteger(lstTokens[1]) << 16) | (int)ParseInteger(lstTokens[2])] = ParseTokens(lstTokens, 3);
                            break;
                        default:
                        {
                            int iAddress = (int)ParseInteger(lstTokens[1]);
                            for (int i = 2; i < lstTokens.Length; i++)
                            {
                                foreach (ushort iWord in Encode(lstTokens[0], lstTokens[i]))
                                    objUnit.lstRegisters[iAddress++] = iWord;
                            }
                            break;
                        }
                    }
                }
                catch (Exception xp)
                {
                    throw new FormatException(string.Format("{0} line {1}: {2}", strDataFile, iLine, xp.Message), xp);
                }
            }
        }

        static string RestOfLine(string strLine, int iSkip)
        {
            int iIndex = 0;
            for (int i = 0; i < iSkip; i++)
            {
                while (iIndex < strLine.Length && char.IsWhiteSpace(strLine[iIndex])) iIndex++;
                while (iIndex < strLine.Length && !char.IsWhiteSpace(strLine[iIndex])) iIndex++;
            }
            return strLine.Substring(iIndex).Trim();
        }

        static ushort[] ParseTokens(string[] lstTokens, int iFirst)
        {
            List<ushort> lstWords = new List<ushort>();
            for (int i = iFirst; i < lstTokens.Length; i++)
            {
                int iColon = lstTokens[i].IndexOf(':');
                if (iColon < 0)
                    lstWords.AddRange(Encode("u16", lstTokens[i]));
                else
                    lstWords.AddRange(Encode(lstTokens[i].Substring(0, iColon), lstTokens[i].Substring(iColon + 1)));
            }
            return lstWords.ToArray();
        }

        static long ParseInteger(string strValue)
        {
            if (strValue.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return Convert.ToInt64(strValue.Substring(2), 16);
            return long.Parse(strValue, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
        }

        // A value in its register encoding, highest word first unless the type says otherwise
        static ushort[] Encode(string strType, string strValue)
        {
            switch (strType)
            {
                case "u16": return Words(checked((ushort)ParseInteger(strValue)), 1);
                case "s16": return Words((ushort)checked((short)ParseInteger(strValue)), 1);
                case "u32": return Words(checked((uint)ParseInteger(strValue)), 2);
                case "s32": return Words((uint)checked((int)ParseInteger(strValue)), 2);
                case "u32le":
                {
                    ushort[] lstWords = Words(checked((uint)ParseInteger(strValue)), 2);
                    Array.Reverse(lstWords);
                    return lstWords;
                }
                case "s64": return Words((ulong)ParseInteger(strValue), 4);
                case "float":
                {
                    float fValue = float.Parse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture);
                    return Words(BitConverter.ToUInt32(BitConverter.GetBytes(fValue), 0), 2);
                }
                case "pdate":
                {
                    DateTime dtValue = DateTime.ParseExact(strValue, "s", CultureInfo.InvariantCulture);
                    return new ushort[] {
                        (ushort)((dtValue.Day << 8) | dtValue.Month),
                        (ushort)((dtValue.Hour << 8) | (dtValue.Year - 2000)),
                        (ushort)((dtValue.Second << 8) | dtValue.Minute) };
                }
                case "zdate":
                {
                    DateTime dtValue = DateTime.ParseExact(strValue, "s", CultureInfo.InvariantCulture);
                    return new ushort[] {
                        (ushort)(dtValue.Year - 2000),
                        (ushort)((dtValue.Month << 8) | dtValue.Day),
                        (ushort)((dtValue.Hour << 8) | dtValue.Minute),
                        (ushort)(dtValue.Second * 1000 + dtValue.Millisecond) };
                }
                default:
                    throw new FormatException("unknown type '" + strType + "'");
            }
        }

        static ushort[] Words(ulong iValue, int iCount)
        {
            ushort[] lstWords = new ushort[iCount];
            for (int i = 0; i < iCount; i++)
                lstWords[i] = (ushort)(iValue >> (16 * (iCount - 1 - i)));
            return lstWords;
        }
    }
}
