/*
 * Reads and writes a data log's settings through objDevice.objLink at fixed registers. Setup
 * occupies 53560 to 53564, the two channel definitions sit at 53565 and 53566, and the enable flag
 * is at 53567. GetParameterList reports three fixed entries, then one entry per definition
 * register, mapped through the device's register map. ValidateParameterList must run before
 * SetParameterList, because it fills the lstLogRegisters that SetParameterList writes.
 */
using System;
using System.Collections.Generic;
using Interface;

namespace Instrument
{
    public class clsDataLogE60 : clsDataLogModbus
    {
        /// <summary>
        /// Number of definition registers read, validated and written. ValidateParameterList throws
        /// when more keys need a slot.
        /// </summary>
        private const int LOG_CHANNELS_FLEX_COUNT = 2;

        public clsDataLogE60(EnergyMeter objDevice) : base(objDevice) { }

        public override clsLogSetup Setup
        {
            get
            {
                // The first of the five registers becomes the flat-buffer flag, true for any
                // nonzero value. The fifth becomes the interval.
                clsLogSetup objLogSetup = new clsLogSetup();
                ushort[] lstData = objDevice.objLink.ReadBlock(53560, 5);
                objLogSetup.IsFlatBuffer = (lstData[0] != 0);
                objLogSetup.Interval = (decimal)lstData[4];
                return objLogSetup;
            }
            set
            {
                // Convert.ToUInt16 rounds a fractional Interval to the nearest even number (2.5
                // becomes 2). It throws OverflowException when the rounded value falls outside 0
                // to 65535.
                objDevice.objLink.BoostReadTimeout(12f);
                objDevice.objLink.WriteBlock(
                    53560,
                    (ushort)(value.IsFlatBuffer ? 1 : 0),
                    null,
                    null,
                    null,
                    Convert.ToUInt16(value.Interval)
                );
            }
        }

        public override void Reset()
        {
            objDevice.objLink.BoostReadTimeout(12f);

            // Writes 24 to 52999, with the read timeout boosted first as for the other writes.
            objDevice.objLink.WriteValue(
                52999,
                (ushort)24,
                false
            );
        }

        public override bool Enabled
        {
            get
            {
                return (objDevice.objLink.ReadValue(53567) != 0);
            }
            set
            {
                objDevice.objLink.WriteValue(
                    53567,
                    (ushort)(value ? 1 : 0),
                    false
                );
            }
        }

        public override int RecordCount
        {
            get
            {
                // One read fills three values. Index 0 is returned, and indices 1 and 2 refresh
                // iRecordIndexFirst and iRecordIndexLast as a side effect.
                ushort[] lstData = objDevice.objLink.ReadBlock(19004, 3);
                iRecordIndexFirst = lstData[1];
                iRecordIndexLast = lstData[2];
                return lstData[0];
            }
        }

        public override List<clsReadingKey> GetParameterList()
        {
            // The lists are cleared and rebuilt together, so that lstReadingKeys and lstRegisters
            // stay index-aligned.
            lstReadingKeys.Clear();
            lstRegisters.Clear();
            lstChannels.Clear();

            // log status
            clsReadingKey objReadingKey = new clsReadingKey(Origin.Integer, PARAMETER.Context, QUALITY.Present, RANGE.Total);
            // Positions 0 to 2 mark the fixed entries. ValidateParameterList skips keys that have
            // a Position, so these never take a channel slot.
            objReadingKey.Position = 0;
            lstReadingKeys.Add(objReadingKey);
            lstRegisters.Add(new clsRegisterMap.clsRegisters(-1, 1, typeof(ushort)));

            // record count:
            objReadingKey = new clsReadingKey(Origin.Integer, PARAMETER.Context, QUALITY.Present, RANGE.Total);
            objReadingKey.Position = 1;
            lstReadingKeys.Add(objReadingKey);
            lstRegisters.Add(new clsRegisterMap.clsRegisters(-1, 1, typeof(ushort)));

            // clock
            objReadingKey = new clsReadingKey(Origin.External, PARAMETER.DateAndTime, QUALITY.Present, RANGE.Total);
            objReadingKey.Position = 2;
            lstReadingKeys.Add(objReadingKey);
            // Uses iLogClockSize, which FetchFileParameters sets to 4.
            lstRegisters.Add(new clsRegisterMap.clsRegisters(-1, iLogClockSize, null));

            ushort[] lstParameters = objDevice.objLink.ReadBlock(
                iLogDefinitionAddress,
                LOG_CHANNELS_FLEX_COUNT
            );
            for (int i = 0; i < lstParameters.Length; i++)
            {
                objReadingKey = objDevice.objRegisterMap.GetReadingKey(lstParameters[i]);
                clsRegisterMap.clsRegisters lstModbusRegisters = objDevice.objRegisterMap.GetRegisters(objReadingKey);
                // The raw definition value is kept on the key as its Register.
                objReadingKey.Register = (int)lstParameters[i];
                lstReadingKeys.Add(objReadingKey);
                lstRegisters.Add(lstModbusRegisters);
            }
            return lstReadingKeys;
        }

        public override void SetParameterList(List<clsReadingKey> lstParameters)
        {
            ushort[] lstDefinition = new ushort[LOG_CHANNELS_FLEX_COUNT];
            // Copies what ValidateParameterList stored. The lstParameters argument is not read.
            Array.Copy(lstLogRegisters, lstDefinition, LOG_CHANNELS_FLEX_COUNT);
            objDevice.objLink.BoostReadTimeout(12f);
            objDevice.objLink.WriteBlock(iLogDefinitionAddress, lstDefinition);
        }

        public override void ValidateParameterList(List<clsReadingKey> lstReadingKeysIn)
        {
            int iRegister;
            int iRegisterCount = 0;
            foreach (clsReadingKey objReadingKey in lstReadingKeysIn)
            {
                if (!objReadingKey.Position.HasValue)
                {
                    clsRegisterMap.clsRegisters lstModbusRegisters = objDevice.objRegisterMap.GetRegisters(objReadingKey);
                    iRegister = lstModbusRegisters.LogRegister(objReadingKey.Phase);
                    // With three unpositioned keys the third throws, because iRegisterCount is
                    // already 2.
                    if (iRegisterCount >= LOG_CHANNELS_FLEX_COUNT)
                        throw (new ArgumentException("Log Parameters exceed register allocation."));
                    lstLogRegisters[iRegisterCount++] = (ushort)iRegister;
                }

            }
            // Empty slots are filled with 3204. For example, a single key gives slot 0 its
            // register and slot 1 the value 3204.
            for (int i = iRegisterCount; i < LOG_CHANNELS_FLEX_COUNT; i++)
                lstLogRegisters[i] = (ushort)3204;
        }

        protected override void FetchFileParameters()
        {
            // Reads the maximum record count and the record size. The other values are fixed here.
            ushort[] logFileParams = objDevice.objLink.ReadBlock(19000, 2);
            iFileNumber = 1;
            iMaxRecords = logFileParams[0];
            iRecordSize = logFileParams[1];
            iLogDefinitionAddress = 53565;
            iLogClockAddress = -1;
            iLogClockSize = 4;
        }

        protected override DateTime ConvertToDateTime(ushort[] lstData, int iOffset)
        {
            return (Zallanex.ConvertToDateTime(lstData, iOffset));
        }
    }
}
