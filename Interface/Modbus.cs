/*
 * Talks Modbus to one slave device by building each request frame in a shared byte buffer, passing
 * it to an abstract exchange step, and decoding the reply that the exchange leaves in that same
 * buffer. The abstract Modbus class supplies typed register, string, block, scattered, file-record
 * and identification operations, and splits large transfers into frames whose data stays within
 * 250 bytes. ModbusSerial supplies the exchange over another Interface: it appends a CRC-16,
 * sends, reads the reply in stages, checks address, function, exception bit and CRC, and throws
 * InterfaceException on failure. Values pass through a shared MultiType scratch object, so every
 * call overwrites both it and the buffer. ModbusSerial also has two fast paths that call
 * SerialLink directly and return an error code instead of throwing.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace Interface
{
    /// <summary>
    /// Subclasses supply WriteReadBytes and WriteReadMEIBytes, which send the first bytes of
    /// lstBuffer and leave the reply at the start of lstBuffer, beginning with the address byte.
    /// The register methods read their results from fixed offsets in that reply.
    /// </summary>
    public abstract class Modbus : Interface
    {
        /// <summary>
        /// Function codes stored at lstBuffer[1] of each request; the exchange step compares the
        /// reply's function byte, without its top bit, against the code that was sent.
        /// </summary>
        const byte READ_COILS = 0x01;
        const byte READ_DISCRETE_IN = 0x02;
        const byte READ_HOLDING_REG = 0x03;
        const byte READ_INPUT_REG = 0x04;
        const byte WRITE_SINGLE_COIL = 0x05;
        const byte WRITE_SINGLE_REG = 0x06;
        const byte WRITE_MULTI_COILS = 0x0F;
        const byte WRITE_MULTI_REG = 0x10;
        const byte REPORT_SLAVE_ID = 0x11;
        const byte READ_FILE_RECORD = 0x14;
        const byte RW_MULTI_REG = 0x17;
        const byte READ_DEVICE_ID = 0x2B;
        const byte READ_SCATTERED = 0x64;

        /// <summary>
        /// Holds one frame at a time: each request is built from index 0 and the exchange
        /// overwrites it with the reply, so a method must take what it needs before the next
        /// exchange. Register read data starts at index 3, after address, function and byte count.
        /// </summary>
        protected byte[] lstBuffer = new byte[260];
        /// <summary>
        /// Scratch value shared by the methods: writes load it before the request is built, and
        /// reads fill it from the reply and convert it, so its contents only last until the next
        /// call.
        /// </summary>
        MultiType objRegData = new MultiType();
        /// <summary>
        /// Slave address put in byte 0 of every request; when it is 0, the write methods ask for no
        /// reply and skip the echo check.
        /// </summary>
        protected byte iDeviceAddr;

        protected Modbus() : base()
        {
        }

        /******************** Utilities ********************/
        public override int FetchAddress()
        {
            return Convert.ToInt32(iDeviceAddr);
        }

        // Append two LSB bytes with a modified MODBUS CRC-16 value
        protected bool ComputeCRC(uint iLocation)
        {
            // CRC-16 over lstBuffer[0] to lstBuffer[iLocation - 1]: starts at 0xFFFF, XORs in each
            // byte, then for each of its 8 bits shifts right and XORs 0xA001 when the dropped bit
            // was 1. The result goes through FetchLittleEndian at iLocation. Requests are sent as
            // iLocation + 2 bytes right after this call, and when checking a reply the callers
            // treat a false result as a CRC mismatch.
            MultiType objCRC = new MultiType(ushort.MaxValue);
            int iByte, iBit;

            for (iByte = 0; iByte < iLocation; iByte++)
            {
                objCRC.U16 ^= lstBuffer[iByte];

                for (iBit = 0; iBit < 8; iBit++)
                {
                    // Do a right-shift if the LSB set (it was just copied)
                    if ((objCRC.U16 & 0x0001) != 0)
                    {
                        // Shift first, then XOR; the test above looked at the bit that this shift
                        // drops.
                        objCRC.U16 >>= 1;
                        objCRC.U16 ^= 0xA001;
                    }
                    else
                        objCRC.U16 >>= 1;
                }
            }

            return objCRC.FetchLittleEndian(lstBuffer, (int)iLocation);
        }

        /// <summary>
        /// Sends iCountOut bytes and reads the reply into lstBuffer. In ModbusSerial, iCountIn is
        /// the reply length without the CRC. A value of 0 reads nothing. A negative value -n takes
        /// the length from the reply byte at index n plus n + 1; -2 is used for replies whose byte
        /// count sits at index 2.
        /// </summary>
        protected abstract void WriteReadBytes(uint iCountOut, int iCountIn);
        /// <summary>
        /// Exchange for the Read Device Identification request, whose reply length is found by
        /// walking the objects in the reply; ModbusSerial returns that length without the CRC.
        /// </summary>
        protected abstract uint WriteReadMEIBytes(uint iCountOut);

        /******************** Write Registers ********************/
        void WriteData(ushort iRegAddr)
        {
            // Function 0x06 frame: the register address goes big-endian at 2–3 and the two bytes
            // of objRegData at 4–5, six bytes before the CRC. objRegData must already hold a
            // 2-byte value, and WriteValue takes this path only in that case.
            MultiType objModReg = new MultiType(iRegAddr);
            lstBuffer[0] = iDeviceAddr;
            lstBuffer[1] = WRITE_SINGLE_REG;
            objModReg.FetchBigEndian(lstBuffer, 2);
            objRegData.FetchBigEndian(lstBuffer, 4);

            // Write to the Device
            WriteReadBytes(6, iDeviceAddr > 0 ? 6 : 0);

            // The reply to a single write echoes the request, so bytes 2–5 are checked against the
            // register address and the value. A false FetchBigEndian result is taken as a
            // mismatch.
            if (iDeviceAddr > 0)
            {
                // Verify the slave response matches the request
                if (
                    !objModReg.FetchBigEndian(lstBuffer, 2)
                    || !objRegData.FetchBigEndian(lstBuffer, 4)
                    )
                    throw new InterfaceException(IO_EXC.IOEXC_REPLY);
            }
        }

        void WriteData(ushort iRegAddr, int iDataSize, bool bSwap)
        {
            // Function 0x10 frame: the register address goes at 2–3, the register count (iDataSize
            // / 2) at 4–5, the byte count at 6 and the data from 7, so 7 + iDataSize bytes go out.
            // For example, iDataSize 4 sends a count of 2, a byte count of 4 and an 11-byte frame.
            MultiType objModReg = new MultiType(iRegAddr);
            lstBuffer[0] = iDeviceAddr;
            lstBuffer[1] = WRITE_MULTI_REG;
            objModReg.FetchBigEndian(lstBuffer, 2);
            lstBuffer[4] = 0;
            lstBuffer[5] = (byte)(iDataSize / 2);
            lstBuffer[6] = (byte)iDataSize;
            objRegData.FetchBigEndian(lstBuffer, 7);

            // Swap bytes if necessary
            if (bSwap)
            {
                // Exchanges the two bytes inside each 16-bit word of the data after objRegData has
                // written it big-endian; WriteString asks for this when its length is negative.
                for (int i = 0; i < iDataSize; i += 2)
                {
                    // Swap the LSB and MSB
                    byte byTemp = lstBuffer[7 + i];
                    lstBuffer[7 + i] = lstBuffer[8 + i];
                    lstBuffer[8 + i] = byTemp;
                }
            }

            // Write to the Device
            WriteReadBytes((uint)(7 + iDataSize), iDeviceAddr > 0 ? 6 : 0);

            // The reply to 0x10 is address, function, start register and register count; only the
            // register and the count are compared.
            if (iDeviceAddr > 0)
            {
                // Verify the slave response matches the request
                if (
                    !objModReg.FetchBigEndian(lstBuffer, 2)
                    || lstBuffer[4] != 0 || lstBuffer[5] != (byte)(iDataSize / 2)
                    )
                    throw new InterfaceException(IO_EXC.IOEXC_REPLY);
            }
        }

        void WriteReadData(ushort iRegAddr, int iDataSize)
        {
            // Function 0x17 reads and writes the same register range in one exchange. The read
            // start goes at 2–3 and its count at 4–5, the write start at 6–7, its count at 8–9,
            // the byte count at 10 and the data from 11. The reply holds a byte count at index 2
            // followed by the read data, hence 3 + iDataSize bytes expected.
            MultiType objModReg = new MultiType(iRegAddr);
            lstBuffer[0] = iDeviceAddr;
            lstBuffer[1] = RW_MULTI_REG;
            objModReg.FetchBigEndian(lstBuffer, 2);
            lstBuffer[4] = 0;
            lstBuffer[5] = (byte)(iDataSize / 2);
            objModReg.FetchBigEndian(lstBuffer, 6);
            lstBuffer[8] = 0;
            lstBuffer[9] = (byte)(iDataSize / 2);
            lstBuffer[10] = (byte)(iDataSize);
            objRegData.FetchBigEndian(lstBuffer, 11);

            WriteReadBytes((uint)(11 + iDataSize), 3 + iDataSize);
            if (lstBuffer[2] != iDataSize)
                throw new InterfaceException(IO_EXC.IOEXC_REPLY);

            objRegData.StoreBigEndian(lstBuffer, 3, iDataSize);
        }

        /******************** Read Registers ********************/
        void ReadData(ushort iRegAddr, int iDataSize, bool bSwap)
        {
            // Function 0x03 request for iDataSize / 2 holding registers; the reply is address,
            // function, byte count and data, 3 + iDataSize bytes in all.
            MultiType objModReg = new MultiType(iRegAddr);
            lstBuffer[0] = iDeviceAddr;
            lstBuffer[1] = READ_HOLDING_REG;
            objModReg.FetchBigEndian(lstBuffer, 2);
            lstBuffer[4] = 0;
            lstBuffer[5] = (byte)(iDataSize / 2);

            //  Write to the Device
            WriteReadBytes(6, 3 + iDataSize);

            // Swap bytes if necessary
            if (bSwap)
            {
                // Swaps the bytes within each word of the reply data in place, before the data is
                // copied into objRegData.
                for (int i = 0; i < iDataSize; i += 2)
                {
                    // Swap the LSB and MSB
                    byte byTemp = lstBuffer[3 + i];
                    lstBuffer[3 + i] = lstBuffer[4 + i];
                    lstBuffer[4 + i] = byTemp;
                }
            }

            // Verify length of the data
            if (lstBuffer[2] != iDataSize)
                throw new InterfaceException(IO_EXC.IOEXC_REPLY);

            // Copies iDataSize reply bytes from index 3 into objRegData for the caller to convert.
            objRegData.StoreBigEndian(lstBuffer, 3, iDataSize);
        }

        string RetrieveID()
        {
            // Obtain ID String from MODBUS device
            string strID = "";
            // The 0x11 request is just the address and the function. -2 tells the exchange that
            // the byte at index 2 holds the data length, so it reads lstBuffer[2] + 3 bytes before
            // the CRC.
            uint j = 0;
            lstBuffer[j++] = iDeviceAddr;
            lstBuffer[j++] = REPORT_SLAVE_ID;
            WriteReadBytes(j, -2);

            // Each byte becomes one char with no text decoding, so byte values map straight to
            // code points 0–255.
            for (j = 0; j < lstBuffer[2]; j++)
                strID += (char)lstBuffer[j + 3];

            return strID;
        }

        string[] RetrieveID(byte iCategory)
        {
            // Category 1 keeps object ids 0 to 2 and any other category keeps 0 to 6. Objects with
            // higher ids are read past but dropped, and slots for ids the device never returned
            // stay null.
            int iQuantity = (iCategory == 1 ? 3 : 7);
            string[] array = new string[iQuantity];
            uint j, iNumObjs, len;
            byte iNextID = 0;
            bool bRepeat;

            do
            {
                // Each request is function 0x2B with MEI type 14, the category and the object id
                // to start from. The reply has MEI type, category and conformity at 2–4,
                // more-follows at 5, next object id at 6, object count at 7, and objects from 8,
                // each as an id, a length and the bytes.
                j = 0;
                lstBuffer[j++] = iDeviceAddr;
                lstBuffer[j++] = READ_DEVICE_ID;
                lstBuffer[j++] = 14;
                lstBuffer[j++] = iCategory;
                lstBuffer[j++] = iNextID;
                WriteReadMEIBytes(j);

                j = 5;
                bRepeat = (lstBuffer[j++] == 0xFF);     // More follows = 0x00 or 0xFF
                // Becomes the start id of the next request when the device reports that more
                // follows.
                iNextID = lstBuffer[j++];
                iNumObjs = lstBuffer[j++];

                for (int idx = 0; idx < iNumObjs; idx++)
                {
                    string strValue = "";
                    byte ctrIndex = lstBuffer[j++];
                    len = lstBuffer[j++];
                    for (int n = 0; n < len; n++)
                        strValue += (char)lstBuffer[j++];

                    if (ctrIndex < iQuantity)
                        array[ctrIndex] = strValue;

                } // go again, if bRepeat is true
            } while (bRepeat);

            return array;
        }

        Dictionary<byte, string> RetrieveInfo(byte iCategory)
        {
            // Uses the same paging as RetrieveID(byte), but keeps every returned object under its
            // id instead of a fixed slot.
            Dictionary<byte, string> objInfo = new Dictionary<byte, string>();
            uint j, iNumObjs, len;
            byte iNextID = 0;
            bool bRepeat;

            do
            {
                j = 0;
                lstBuffer[j++] = iDeviceAddr;
                lstBuffer[j++] = READ_DEVICE_ID;
                lstBuffer[j++] = 14;
                lstBuffer[j++] = iCategory;
                lstBuffer[j++] = iNextID;
                WriteReadMEIBytes(j);

                j = 5;
                bRepeat = (lstBuffer[j++] == 0xFF);     // More follows = 0x00 or 0xFF
                iNextID = lstBuffer[j++];
                iNumObjs = lstBuffer[j++];

                for (int n = 0; n < iNumObjs; n++)
                {
                    string strValue = "";
                    byte ctrIndex = lstBuffer[j++];
                    len = lstBuffer[j++];
                    for (int i = 0; i < len; i++)
                        strValue += (char)lstBuffer[j++];

                    // Dictionary.Add throws ArgumentException if the device returns the same id
                    // twice, including across pages.
                    objInfo.Add(ctrIndex, strValue);

                } // go again, if bRepeat is true
            }
            while (bRepeat);

            return objInfo;
        }

        /******************** Decoding ********************/
        public override string SlaveID()
        {
            // Logs the raw identification string under the label ID before returning it.
            string strID = RetrieveID();
            PortRxHandler("ID", strID);
            return strID;
        }

        public override string[] DeviceID()
        {
            // Category 1 asks for the basic identification objects; only ids the device actually
            // returned are logged.
            string[] array = RetrieveID(1);

            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] != null)
                    PortRxHandler(string.Format("ID {0} = \"{1}\"", i, array[i]));
            }

            return array;
        }

        public override Dictionary<byte, string> DeviceInformation()
        {
            // Category 3 requests the extended object set; each returned id is logged in hex with
            // its text.
            Dictionary<byte, string> objInfo = RetrieveInfo(3);

            foreach (byte iCode in objInfo.Keys)
                PortRxHandler(string.Format("ID 0x{0:X2} = \"{1}\"", iCode, objInfo[iCode]));

            return objInfo;
        }

        public override void WriteValue(int iRegAddr, object objValue, bool bUseSingleWrite = false)
        {
            // Loads the value first so that its DataSize picks the function: a 2-byte value with
            // bUseSingleWrite goes out as 0x06, and anything else as 0x10 with DataSize bytes. The
            // register address is cast to ushort.
            objRegData.SetValue(objValue);
            PortTxHandler(iRegAddr.ToString("00000"), objValue.ToString());

            if (
                objRegData.DataSize == 2
                && bUseSingleWrite
                )
            {
                // Use the special single 16-bit register write function
                WriteData((ushort)iRegAddr);
            }
            else
                WriteData((ushort)iRegAddr, (int)objRegData.DataSize, false);
        }

        public override object ReadValue(int iRegAddr, Type typValue)
        {
            // Strings are refused because their size can't come from Marshal.SizeOf; ReadString
            // takes an explicit length instead.
            if (typValue == typeof(string))
                throw new Exception("ReadValue() cannot read string; use ReadString() instead.");

            // The read size is the marshalled size of the type, for example 4 bytes (2 registers)
            // for float or int. The reply bytes are converted back by objRegData.GetValue.
            ReadData((ushort)iRegAddr, Marshal.SizeOf(typValue), false);
            object objValue = objRegData.GetValue(typValue);
            PortRxHandler(iRegAddr.ToString("00000"), objValue.ToString());

            return objValue;
        }

        public override ushort ReadValue(int iRegAddr)
        {
            // Reads one register and returns it as an unsigned 16-bit value.
            ReadData((ushort)iRegAddr, 2, false);
            PortRxHandler(iRegAddr.ToString("00000"), objRegData.U16.ToString());

            return objRegData.U16;
        }

        public override void WriteString(int iRegAddr, string strText, int iMaxLength)
        {
            // A negative iMaxLength asks for byte-swapped words, and its magnitude is the byte
            // limit. The text is padded with one NUL when its length is odd and two when even, so
            // the data is always whole words: "ABCDE" and "ABCD" both become 6 chars. The limit is
            // then clamped to objRegData.DataSize.
            bool bSwap = (iMaxLength < 0);
            objRegData.Text = strText + new string('\x00', 2 - (strText.Length % 2));
            iMaxLength = Math.Min(Math.Abs(iMaxLength), (int)objRegData.DataSize);
            PortTxHandler(iRegAddr.ToString("00000"), strText);
            WriteData((ushort)iRegAddr, iMaxLength, bSwap);
        }

        public override string ReadString(int iRegAddr, int iMaxLength)
        {
            // As in WriteString, the sign of iMaxLength selects swapping and its magnitude is the
            // number of bytes read; the text comes back through objRegData.Text.
            ReadData((ushort)iRegAddr, Math.Abs(iMaxLength), (iMaxLength < 0));
            PortRxHandler(iRegAddr.ToString("00000"), objRegData.Text);

            return objRegData.Text;
        }

        public override void WriteBlock(int iRegAddr, params object[] lstObjects)
        {
            // Writes mixed values to consecutive registers with 0x10, using several frames if
            // needed. Each pass packs values big-endian from index 7 until the next one would push
            // the data past 250 bytes, and only then writes the header, whose counts depend on the
            // packed size. A null entry is written as a 16-bit zero.
            MultiType objValue = new MultiType();
            object objSource;
            int iCount = lstObjects.Length;
            int iRegister = iRegAddr;
            int iIndex = 0;
            
            while (iCount > 0)
            {
                // Load the data bytes first
                int iStep = 0;
                int iMaxSize = 0;

                for (; iCount > 0; iCount--)
                {
                    objSource = lstObjects[iIndex + iStep];

                    if (objSource == null)
                        objSource = (ushort)0;

                    objValue.SetValue(objSource);

                    // The break comes before iCount is decremented, so the value that did not fit
                    // is packed again at the start of the next frame. Example: sixty-two 4-byte
                    // values fill 248 bytes; the 63rd would make 252, so it moves to the next
                    // frame.
                    if (iMaxSize + objValue.DataSize > 250)
                        break;

                    objValue.FetchBigEndian(lstBuffer, 7 + iMaxSize);
                    iMaxSize += (int)objValue.DataSize;

                    iStep++;
                }

                PortTxHandler(iRegister.ToString("00000"), iStep.ToString() + " count Block Elements");

                // Load the header second
                MultiType objModReg = new MultiType((ushort)iRegister);
                // The header covers bytes 0–6 only, leaving the packed data from index 7 intact.
                lstBuffer[0] = iDeviceAddr;
                lstBuffer[1] = WRITE_MULTI_REG;
                objModReg.FetchBigEndian(lstBuffer, 2);
                lstBuffer[4] = 0;
                lstBuffer[5] = (byte)(iMaxSize / 2);
                lstBuffer[6] = (byte)iMaxSize;

                // Write to the Device
                WriteReadBytes((uint)(7 + iMaxSize), iDeviceAddr > 0 ? 6 : 0);

                if (iDeviceAddr > 0)
                {
                    // Verify the slave response matches the request
                    if (
                        !objModReg.FetchBigEndian(lstBuffer, 2)
                        || lstBuffer[4] != 0 || lstBuffer[5] != (byte)(iMaxSize / 2)
                        )
                        throw new InterfaceException(IO_EXC.IOEXC_REPLY);
                }

                // Updated for next iteration
                iIndex += iStep;
                // The register moves on by bytes / 2, so the next frame starts right after the
                // last register written.
                iRegister += iMaxSize / 2;
            }
        }

        public override void WriteBlock(int iRegAddr, ushort[] lstValues)
        {
            // Writes raw 16-bit words with 0x10 in frames of at most 125 registers (250 data
            // bytes). For example, 300 values go out as 125, 125 and 50, each frame starting after
            // the previous one's registers. An empty array sends nothing.
            int iCount = lstValues.Length;
            int iRegister = iRegAddr;
            int iIndex = 0;
            
            while (iCount > 0)
            {
                // Load the data elements first
                ushort iSize;

                iSize = (ushort)Math.Min(iCount, 125);
                ushort iDataSize = (ushort)(iSize * 2);

                PortTxHandler(iRegister.ToString("00000"), iSize.ToString() + " count Block Integers");

                // Insert writing header

                MultiType objModReg = new MultiType((ushort)iRegister);
                lstBuffer[0] = iDeviceAddr;
                lstBuffer[1] = WRITE_MULTI_REG;
                objModReg.FetchBigEndian(lstBuffer, 2);
                lstBuffer[4] = 0;    // two byte count of reg. to write
                lstBuffer[5] = (byte)(iDataSize / 2); // two byte count of reg. to write
                lstBuffer[6] = (byte)(iDataSize); // one byte count of data bytes

                for (int i = 0; i < iSize; i++)
                {
                    objRegData.U16 = lstValues[iIndex + i];
                    // Each word passes through objRegData so it lands big-endian at 7 + 2i;
                    // objRegData is left holding the last word.
                    objRegData.FetchBigEndian(lstBuffer, 7 + i * 2);
                }

                // Write to the Device
                WriteReadBytes((uint)(7 + iDataSize), iDeviceAddr > 0 ? 6 : 0);

                if (iDeviceAddr > 0)
                {
                    // Verify the slave response matches the request
                    if (
                        !objModReg.FetchBigEndian(lstBuffer, 2)
                        || lstBuffer[4] != 0 || lstBuffer[5] != iDataSize / 2
                        )
                        throw new InterfaceException(IO_EXC.IOEXC_REPLY);
                }

                iCount -= iSize;
                iIndex += iSize;
                iRegister += iDataSize / 2;
            }
        }

        public override void ReadBlock(int iRegAddr, ref object[] lstObjects)
        {
            // Reads consecutive registers into an array whose elements act as type templates. Each
            // non-null element is replaced by a value of its own type, decoded from its DataSize
            // bytes. A null element reserves one register, which is read but skipped, and the
            // element stays null. Example: elements of DataSize 4, null and 2 read 8 bytes, 4
            // registers.
            MultiType objValue = new MultiType();
            object objTarget;
            int iCount = lstObjects.Length;
            int iRegister = iRegAddr;
            int iIndex = 0;

            while (iCount > 0)
            {
                // Calculate number of valid elements
                int iStep = 0;
                int iMaxSize = 0;

                // As in WriteBlock, breaking before the decrement leaves the element that did not
                // fit for the next frame.
                for (; iCount > 0; iCount--)
                {
                    // If the element is null then count it as a word skip
                    objTarget = lstObjects[iIndex + iStep];

                    if (objTarget == null)
                    {
                        // Check that the skip will fit in our buffer
                        if ((iMaxSize + 2) > 250)
                            break;

                        // Add the word to the buffer size
                        iMaxSize += 2;
                    }
                    else
                    {
                        // Load the value into the Multi-type
                        objValue.SetValue(objTarget);

                        // Check that the element will fit in our buffer
                        if (iMaxSize + objValue.DataSize > 250)
                            break;

                        // Add the size of the element to the buffer size
                        iMaxSize += (int)objValue.DataSize;
                    }

                    iStep++;
                }

                // Load the header first
                MultiType objModReg = new MultiType(Convert.ToUInt16(iRegister));
                lstBuffer[0] = iDeviceAddr;
                lstBuffer[1] = READ_HOLDING_REG;
                objModReg.FetchBigEndian(lstBuffer, 2);
                lstBuffer[4] = 0;
                lstBuffer[5] = (byte)(iMaxSize / 2);

                //  Write to the Device
                WriteReadBytes(6, 3 + iMaxSize);
                // The byte count must match the planned size exactly. On a mismatch the call
                // throws, and elements filled by earlier frames keep their new values.
                if (lstBuffer[2] != iMaxSize)
                    throw new InterfaceException(IO_EXC.IOEXC_REPLY);

                // Load the data bytes second
                int iBufferIndex = 0;
                // This second pass walks the elements in the same order and with the same sizes as
                // the planning pass, so iBufferIndex tracks each element's offset in the reply
                // data.
                for (int i = 0; i < iStep; i++)
                {
                    objTarget = lstObjects[iIndex + i];

                    // Skip over null values
                    if (objTarget == null)
                    {
                        iBufferIndex += 2;
                        continue;
                    }

                    // Load the Mutli-Type with the bytes
                    objValue.SetValue(objTarget);
                    // objValue was reloaded only to learn the element's size; the bytes go into
                    // objRegData and are converted back to the element's runtime type.
                    objRegData.StoreBigEndian(lstBuffer, 3 + iBufferIndex, (int)objValue.DataSize);

                    lstObjects[iIndex + i] = objRegData.GetValue(objTarget.GetType());
                    iBufferIndex += (int)objValue.DataSize;
                }

                PortRxHandler(iRegister.ToString("00000"), iStep.ToString("0") + " count Block Elements");

                // Updated for next iteration
                iIndex += iStep;
                iRegister += iMaxSize / 2;
            }
        }

        public override object[] ReadBlock(int iRegAddr, int iQuantity, Type typValue)
        {
            // Reads iQuantity values of one type from consecutive registers, with each frame
            // carrying as many whole values as fit in 250 bytes. For a 4-byte type that is 62
            // values (248 bytes, 124 registers), so 100 values take frames of 62 and 38. An
            // iQuantity of 0 returns an empty array with no exchange.
            object[] array = new object[iQuantity];
            int iBlock = 0;
            int iSize = Marshal.SizeOf(typValue);
            int iMaxSize;

            while (iQuantity > 0)
            {
                // Calculate block size using spec of 125 registers per read
                int iStep = Math.Min(iQuantity, 250 / iSize);

                iMaxSize = iStep * iSize;

                // Load the header
                MultiType objModReg = new MultiType(Convert.ToUInt16(iRegAddr));
                lstBuffer[0] = iDeviceAddr;
                lstBuffer[1] = READ_HOLDING_REG;
                objModReg.FetchBigEndian(lstBuffer, 2);
                lstBuffer[4] = 0;
                lstBuffer[5] = (byte)(iMaxSize / 2);

                //  Write to the Device
                WriteReadBytes(6, 3 + iMaxSize);
                if (lstBuffer[2] != iMaxSize)
                    throw new InterfaceException(IO_EXC.IOEXC_REPLY);

                // Load the data bytes
                for (int i = 0; i < iStep; i++)
                {
                    objRegData.StoreBigEndian(lstBuffer, 3 + i * iSize, iSize);
                    array[i + iBlock] = objRegData.GetValue(typValue);
                }

                PortRxHandler(iRegAddr.ToString("00000"), iStep.ToString("0") + " count Block " + typValue.Name);

                // Updated for next iteration
                iQuantity -= iStep;
                iBlock += iStep;
                // The start address moves past the registers just read, and iBlock indexes the
                // next value in the result.
                iRegAddr += iMaxSize / 2;
            }

            // Return the result
            return array;
        }

        public override ushort[] ReadBlock(int iRegAddr, int iQuantity)
        {
            // Reads iQuantity raw registers in frames of at most 125. Each frame starts at
            // register iRegAddr + iBlock, because one value is one register, and each word is
            // decoded big-endian through objRegData.
            ushort[] array = new ushort[iQuantity];
            int iBlock = 0;
            int iSize;
            int iMaxSize;

            while (iQuantity > 0)
            {
                // Calculate block size
                iSize = Math.Min(iQuantity, 125);
                iMaxSize = iSize * 2;

                // Load the header
                MultiType objModReg = new MultiType(Convert.ToUInt16(iRegAddr + iBlock));
                lstBuffer[0] = iDeviceAddr;
                lstBuffer[1] = READ_HOLDING_REG;
                objModReg.FetchBigEndian(lstBuffer, 2);
                lstBuffer[4] = 0;
                // iSize is at most 125, so the register count fits the low byte.
                lstBuffer[5] = (byte)(iSize);

                //  Write to the Device
                WriteReadBytes(6, 3 + iMaxSize);
                if (lstBuffer[2] != iMaxSize)
                    throw new InterfaceException(IO_EXC.IOEXC_REPLY);

                // Load the data bytes
                for (int i = 0; i < iSize; i++)
                {
                    objRegData.StoreBigEndian(lstBuffer, 3 + (i * 2), 2);
                    array[i + iBlock] = objRegData.U16;
                }

                PortRxHandler((iRegAddr + iBlock).ToString("00000"), iSize.ToString("0") + " count Block Integers");

                // Updated for next iteration
                iQuantity -= iSize;
                iBlock += iSize;
            }

            // Return the result
            return array;
        }

        public override object[] ReadScattered(Type typValue, params int[] lstAddresses)
        {
            // Reads values at unrelated addresses with function 0x64. Each value of iRegSize bytes
            // is requested as iRegSize / 2 consecutive register addresses starting at its listed
            // address. At most 200 / iRegSize values go in one frame, so a 4-byte type takes 50
            // values and 100 addresses per frame.
            int iRegSize = Marshal.SizeOf(typValue);
            int iCount = lstAddresses.Length;
            object[] lstResults = new object[iCount];
            int iIndex = 0;
            MultiType objValue;
            // Reference number sent in the request and required back in the reply at index 4.
            byte iReferenceNum = 0x12;

            while (iCount > 0)
            {
                int iStep = Math.Min(iCount, 200 / iRegSize);
                // Byte count at index 2 of both request and reply: the two bytes at 3–4, plus
                // iRegSize bytes per value. These are the address bytes in the request and the
                // data bytes in the reply. For 50 four-byte values it is 202, and the request is
                // 205 bytes.
                int iMaxSize = (iStep * iRegSize) + 2;

                int j = 0;
                lstBuffer[j++] = iDeviceAddr;
                lstBuffer[j++] = READ_SCATTERED;
                lstBuffer[j++] = (byte)iMaxSize;
                lstBuffer[j++] = 4;                 // 16-bit requests only
                lstBuffer[j++] = iReferenceNum;

                for (int i = 0; i < iStep; i++)
                {
                    // Convert register size to word size
                    for (int k = 0; k < (iRegSize / 2); k++)
                    {
                        objValue = new MultiType(Convert.ToUInt16(lstAddresses[iIndex + i] + k));
                        objValue.FetchBigEndian(lstBuffer, j);
                        j += 2;
                    }
                }

                //  Write to the Device
                WriteReadBytes((uint)j, 3 + iMaxSize);
                // The reply must repeat the byte count, the 4 and the reference number; values
                // then start at index 5, iRegSize bytes each, in request order.
                if (lstBuffer[2] != iMaxSize || lstBuffer[3] != 4 || lstBuffer[4] != iReferenceNum)
                    throw new InterfaceException(IO_EXC.IOEXC_REPLY);

                for (int i = 0; i < iStep; i++)
                {
                    // Pack the data bytes
                    objRegData.StoreBigEndian(lstBuffer, 5 + i * iRegSize, iRegSize);
                    lstResults[i + iIndex] = objRegData.GetValue(typValue);
                }

                PortRxHandler(iStep.ToString("0") + " count Scattered " + typValue.Name);
                iCount -= iStep;
                iIndex += iStep;
            }

            return lstResults;
        }

        public override ushort[][] ReadFileRecords(int iFile, int iFirstRecord, int iRecordCount, int iRegistersPerRecord)
        {
            // Reads iRecordCount records of iRegistersPerRecord registers from one file with
            // function 0x14, one 7-byte sub-request per record. Each frame holds at most 35
            // sub-requests, and only as many as keep the reply data within 250 bytes, at 2 bytes
            // plus 2 per register for each record. Example: 10 registers per record gives 250 / 22
            // = 11 records per frame.
            MultiType objValue = new MultiType(Convert.ToUInt16(iFile));
            ushort[][] records = new ushort[iRecordCount][];
            int iStep, iIndex;
            int iByteCount;
            MultiType objModReg, objRecord;
            int ReferenceType = 6;  // Allways make this 6 for modbus

            int iRecord = iFirstRecord;

            while (iRecordCount > 0)
            {
                // Calculate block size using spec of 125 registers per read
                iStep = Math.Min(Math.Min(iRecordCount, 250 / ((iRegistersPerRecord * 2) + 2)), 250 / 7);

                objRecord = new MultiType(Convert.ToUInt16(iRegistersPerRecord));

                // Load the header
                lstBuffer[0] = iDeviceAddr;
                lstBuffer[1] = READ_FILE_RECORD;
                // Byte count is 7 bytes for each record
                lstBuffer[2] = (byte)(7 * iStep);
                iIndex = 3;

                // One group of 7 bytes sent per record
                for (int i = 0; i < iStep; i++)
                {
                    objModReg = new MultiType(Convert.ToUInt16(iRecord + i));

                    lstBuffer[iIndex] = (byte)ReferenceType;
                    objValue.FetchBigEndian(lstBuffer, iIndex + 1);         // File number
                    objModReg.FetchBigEndian(lstBuffer, iIndex + 3);        // Record Number
                    objRecord.FetchBigEndian(lstBuffer, iIndex + 5);        // Register count
                    iIndex += 7;
                }

                //  Write to the Device
                WriteReadBytes((uint)iIndex, -2);

                // Load the data bytes
                iIndex = 3;
                // The -2 above makes the exchange read lstBuffer[2] + 3 bytes. idxRecord is where
                // this frame's first record goes in the result, counted from iFirstRecord.
                int idxRecord = iRecord - iFirstRecord;

                // Walks the sub-responses: each is a length byte followed by that many bytes, a
                // reference type byte then the register data. A sub-response that runs past the
                // reply data, or more sub-responses than records requested, fails the call.
                while (iIndex < lstBuffer[2] + 3)
                {
                    // Not sure what to do with file type in response
                    iByteCount = lstBuffer[iIndex++];
                    if (iIndex + iByteCount > lstBuffer[2] + 3 || idxRecord >= records.Length)
                        throw new InterfaceException(IO_EXC.IOEXC_REPLY);

                    // A length of 2 or less carries no whole register, so that record stays null.
                    // Otherwise (length - 1) / 2 registers are decoded big-endian after the
                    // reference type byte; for example, a length of 21 gives 10 registers.
                    if (iByteCount > 2)
                    {
                        byte byFileType = lstBuffer[iIndex];

                        records[idxRecord] = new ushort[(iByteCount - 1) / 2];

                        for (int i = 0; i < records[idxRecord].Length; i++)
                        {
                            objRegData.StoreBigEndian(lstBuffer, iIndex + 1 + (i * 2), 2);
                            records[idxRecord][i] = objRegData.U16;
                        }
                    }

                    // Skip to next record set
                    iIndex += iByteCount;
                    idxRecord++;
                }

                PortRxHandler(
                    string.Format("File {0:0}, First Rec = {1:0000}, Count = {2:0}", iFile, iRecord, iStep)
                    );

                // Updated for next iteration
                iRecordCount -= iStep;
                iRecord += iStep;
            }

            // Return the result
            return records;
        }
    }

    /// <summary>
    /// Modbus framing with a CRC-16 over another Interface used as the byte link; disposing this
    /// object disposes that link too.
    /// </summary>
    public class ModbusSerial : Modbus, IDisposable
    {
        Interface objDataLink;

        public ModbusSerial(Interface objDataLink, int iAddress) 
            : base()
        {
            // Convert.ToByte throws OverflowException if iAddress is outside 0–255. PortID is the
            // link's PortID followed by a dash and the address.
            this.objDataLink = objDataLink;

            iDeviceAddr = Convert.ToByte(iAddress);
            PortID = objDataLink.PortID + "-" + iAddress.ToString("0");

            PortOpenHandler("Modbus");
            eInterface = INTERFACE.InterfaceModbus;
        }

        public override void Dispose()
        {
            // Disposes the link passed to the constructor, then reports the close through
            // PortCloseHandler.
            if (objDataLink != null)
            {
                objDataLink.Dispose();
                PortCloseHandler();
            }
        }

        public override void SetEventHandler(EventHandler eventHandler)
        {
            // Registers the handler on both the link and this object, so events from both layers
            // reach it.
            objDataLink.SetEventHandler(eventHandler);
            base.SetEventHandler(eventHandler);
        }

        public override void BoostReadTimeout(float fSeconds)
        {
            // Timeout boosting is handed straight to the link.
            objDataLink.BoostReadTimeout(fSeconds);
        }

        protected override void WriteReadBytes(uint iCountOut, int iCountIn)
        {
            byte iSentFunc;
            uint iSize;
            IO_EXC eError;

            // The link's Lock is held for the whole request and reply, so other code locking the
            // same object can't interleave its traffic with this exchange.
            lock (objDataLink.Lock)
            {
                // Saved now because the reply read below overwrites lstBuffer[1].
                iSentFunc = lstBuffer[1];
                ComputeCRC(iCountOut);

                objDataLink.WriteBytes(lstBuffer, 0, iCountOut + 2);

                // An iCountIn of 0 means no reply is read; the write methods pass it for address
                // 0.
                if (iCountIn == 0)
                    return;

                // Reads 5 bytes first, which is enough to check address and function, and is the
                // whole of an exception reply (address, function with 0x80 set, code, CRC).
                iSize = objDataLink.ReadBytes(lstBuffer, 0, 5, 0);
                eError = IO_EXC.NoError;

                if (iSize < 5)
                    eError = IO_EXC.IOEXC_NORESPONSE;
                else if (lstBuffer[0] != iDeviceAddr)
                    eError = IO_EXC.IOEXC_BADADDRESS;
                else if ((lstBuffer[1] & 0x7F) != iSentFunc)
                    eError = IO_EXC.IOEXC_BADFUNCT;
                else if ((lstBuffer[1] & 0x80) != 0)
                {
                    // For an exception reply, the CRC covers the first 3 bytes. A matching CRC
                    // throws the device's code cast to IO_EXC; a mismatch throws IOEXC_CHKSUM.
                    if (ComputeCRC(3))
                        eError = (IO_EXC)lstBuffer[2];
                    else
                        eError = IO_EXC.IOEXC_CHKSUM;
                }

                if (eError != IO_EXC.NoError)
                    throw new InterfaceException(eError);

                // The length comes from the reply byte at index -iCountIn. With -2 and a byte
                // count of 10 at index 2, iCountIn becomes 10 + 3 = 13.
                if (iCountIn < 0)
                    iCountIn = lstBuffer[-iCountIn] + (-iCountIn + 1);

                // Five bytes are already in, so iCountIn - 3 more bring the total to iCountIn + 2,
                // the frame plus its CRC, which is then checked over iCountIn bytes. Example: 13
                // reads 10 more bytes, 15 in all.
                if (iCountIn > 3)
                {
                    iSize = objDataLink.ReadBytes(lstBuffer, 5, (uint)(iCountIn - 3), 0);

                    if (iSize < (iCountIn - 3))
                        throw new InterfaceException(IO_EXC.IOEXC_NORESPONSE);

                    if (!ComputeCRC((uint)iCountIn))
                        throw new InterfaceException(IO_EXC.IOEXC_CHKSUM);
                }
            }
        }

        protected override uint WriteReadMEIBytes(uint iCountOut)
        {
            // Exchange for the 0x2B reply, whose length is known only by walking its object list.
            // It uses the same lock and address and function checks as WriteReadBytes, but throws
            // an exception reply's code without a CRC check.
            byte iSentFunc;
            uint iSize;
            IO_EXC eError;
            uint iCount;
            int iMore, i;
            uint iLen;

            lock (objDataLink.Lock)
            {
                iSentFunc = lstBuffer[1];
                ComputeCRC(iCountOut);

                objDataLink.WriteBytes(lstBuffer, 0, iCountOut + 2);

                // The first 5 bytes are address, function, MEI type, category and conformity; 3
                // are enough to recognise an exception reply.
                iSize = objDataLink.ReadBytes(lstBuffer, 0, 5, 0);
                eError = IO_EXC.NoError;

                if (iSize < 3)
                    eError = IO_EXC.IOEXC_NORESPONSE;
                else if (lstBuffer[0] != iDeviceAddr)
                    eError = IO_EXC.IOEXC_BADADDRESS;
                else if ((lstBuffer[1] & 0x7F) != iSentFunc)
                    eError = IO_EXC.IOEXC_BADFUNCT;
                else if ((lstBuffer[1] & 0x80) != 0)
                    eError = (IO_EXC)lstBuffer[2];

                if (eError != IO_EXC.NoError)
                    throw new InterfaceException(eError);

                // The next 3 bytes are more-follows, next object id and object count, at 5–7.
                iSize = objDataLink.ReadBytes(lstBuffer, 5, 3, 0);

                if (iSize < 3)
                    throw new InterfaceException(IO_EXC.IOEXC_NORESPONSE);

                iCount = 7;

                // iMore takes the object count at index 7. Each object is an id byte and a length
                // byte, then that many bytes, read piece by piece after bounds checks against the
                // 260-byte buffer. Example: one 4-byte object fills 8–13, leaving iCount at 14,
                // where the CRC is read.
                for (iMore = lstBuffer[iCount++], i = 0; i < iMore; i++)
                {
                    if (iCount + 2 > (uint)lstBuffer.Length)
                        throw new InterfaceException(IO_EXC.IOEXC_REPLY);

                    // iCount++ in the argument steps past the id byte, leaving iCount on the
                    // length byte.
                    iSize = objDataLink.ReadBytes(lstBuffer, iCount++, 2, 0);
                    if (iSize < 2)
                        throw new InterfaceException(IO_EXC.IOEXC_NORESPONSE);

                    iLen = lstBuffer[iCount++];

                    // Object data plus the trailing CRC must fit in the buffer
                    if (iCount + iLen + 2 > (uint)lstBuffer.Length)
                        throw new InterfaceException(IO_EXC.IOEXC_REPLY);

                    iSize = objDataLink.ReadBytes(lstBuffer, iCount, iLen, 0);
                    if (iSize < iLen)
                        throw new InterfaceException(IO_EXC.IOEXC_NORESPONSE);
                    iCount += iLen;
                }
                // The CRC follows the last object; iCount, returned below, is the frame length
                // without it.
                iSize = objDataLink.ReadBytes(lstBuffer, iCount, 2, 0);
                if (iSize < 2)
                    throw new InterfaceException(IO_EXC.IOEXC_NORESPONSE);

                if (!ComputeCRC(iCount)) 
                    throw new InterfaceException(IO_EXC.IOEXC_CHKSUM);
            }
            return iCount;
        }

        /******************** Express modbus support ********************/
        public IO_EXC ReadBlockFast(
            ushort iRegAddr,
            byte iSize,
            out ushort[] lstData
        )
        {
            // Reads iSize holding registers through SerialLink's fast send and receive, and
            // returns an error code instead of throwing. objDataLink must be a SerialLink, since
            // each as cast yields null otherwise. On failure lstData has one element, the number
            // of bytes received.
            IO_EXC eError = IO_EXC.NoError;
            lstData = null;
            int iSent = 0;

            lstBuffer[0] = iDeviceAddr;
            lstBuffer[1] = 0x03;    // Read holding registers
            lstBuffer[2] = (byte)(iRegAddr >> 8);
            lstBuffer[3] = (byte)(iRegAddr & 0xFF);
            lstBuffer[4] = 0;
            // The reply's one-byte count must equal iSize * 2, so asking for more than 127
            // registers always ends in IOEXC_REPLY.
            lstBuffer[5] = iSize;

            lock ((objDataLink as SerialLink).Lock)
            {
                // The request is 6 bytes plus the CRC placed at 6–7, hence 8 bytes sent.
                ComputeCRC(6);
                (objDataLink as SerialLink).SendBytesFast(lstBuffer, 8);

                // The first 5 bytes cover an exception reply. This path checks the exception bit
                // but not the function code, and does no CRC check on exceptions.
                iSent = (objDataLink as SerialLink).ReceiveBytesFast(lstBuffer, 0, 5);

                if (iSent < 5)
                    eError = IO_EXC.IOEXC_NORESPONSE;
                else if (lstBuffer[0] != iDeviceAddr)
                    eError = IO_EXC.IOEXC_BADADDRESS;
                else if ((lstBuffer[1] & 0x80) != 0)
                    eError = (IO_EXC)lstBuffer[2];
                else if (lstBuffer[2] != (iSize * 2))
                    eError = IO_EXC.IOEXC_REPLY;
                else
                {
                    // Read data + 2 CRC bytes
                    int iEnd = 5 + (iSize * 2);
                    // iEnd counts address, function, byte count, data and CRC, 5 + 2 * iSize, for
                    // example 25 for 10 registers. iSent totals every byte read, and the CRC
                    // covers iEnd - 2 bytes.
                    iSent += (objDataLink as SerialLink).ReceiveBytesFast(lstBuffer, 5, iEnd - 5);

                    if (iSent < iEnd)
                        eError = IO_EXC.IOEXC_NORESPONSE;
                    else if (!ComputeCRC((uint)(iEnd - 2)))
                        eError = IO_EXC.IOEXC_CHKSUM;
                }
            }

            if (eError == IO_EXC.NoError)
            {
                lstData = new ushort[iSize];

                for (int i = 0; i < iSize; i++)
                {
                    int j = 3 + (i * 2);
                    // Registers are big-endian from index 3.
                    lstData[i] = (ushort)((lstBuffer[j] << 8) + lstBuffer[j + 1]);
                }
            }
            else
            {
                lstData = new ushort[1];
                lstData[0] = (ushort)iSent;
            }

            return eError;
        }

        public IO_EXC WriteSingleRegisterFast(
            ushort iRegAddr, 
            ushort iRegValue
        )
        {
            // Writes one register with 0x06 through SerialLink's fast calls and returns an error
            // code; the reply is expected to be an 8-byte echo.
            int iRecvSize;
            int iExpectedSize = 8;

            lstBuffer[0] = iDeviceAddr;
            lstBuffer[1] = 0x06;    // Write single register
            lstBuffer[2] = (byte)(iRegAddr >> 8);
            lstBuffer[3] = (byte)(iRegAddr & 0xFF);
            lstBuffer[4] = (byte)(iRegValue >> 8);
            lstBuffer[5] = (byte)(iRegValue & 0xFF);

            lock ((objDataLink as SerialLink).Lock)
            {
                // Eight bytes go out: the 6-byte request and its CRC.
                ComputeCRC(6);
                (objDataLink as SerialLink).SendBytesFast(lstBuffer, 8);

                // Clear buffer before reading
                for (int i = 0; i < iExpectedSize; i++)
                    lstBuffer[i] = 0;

                // The reply is accepted on the address, no exception bit, eight bytes received and
                // a matching CRC; returning from inside the lock still releases it.
                iRecvSize = (objDataLink as SerialLink).ReceiveBytesFast(lstBuffer, 0, 5);

                if (iRecvSize < 5)
                    return IO_EXC.IOEXC_NORESPONSE;
                if (lstBuffer[0] != iDeviceAddr)
                    return IO_EXC.IOEXC_BADADDRESS;
                if ((lstBuffer[1] & 0x80) != 0)
                    return (IO_EXC)lstBuffer[2];

                // Receive the remaining bytes
                iRecvSize += (objDataLink as SerialLink).ReceiveBytesFast(lstBuffer, 5, iExpectedSize - 5);
                if (iRecvSize < iExpectedSize)
                    return IO_EXC.IOEXC_NORESPONSE;

                if (!ComputeCRC((uint)(iExpectedSize - 2)))
                    return IO_EXC.IOEXC_CHKSUM;
            }

            return IO_EXC.NoError;
        }
    }
}
