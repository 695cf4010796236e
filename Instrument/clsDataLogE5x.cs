/*
 * Implements the data log for one meter family through single registers: configuration, enable and
 * alert bits sit in fixed registers. Records are read one channel at a time by writing a channel
 * number to a select register and reading a block from the log data register. InitDownload decides
 * how many records to fetch. The background worker then re-reads the log definition, pulls every
 * register word of every logged quantity, and converts them to clock values or scaled decimals.
 * The channel select goes back to zero when a download finishes or turns out to be empty.
 */
using System;
using System.ComponentModel;

namespace Instrument
{
    public class clsDataLogE5x : clsDataLog
    {
        /// <summary>
        /// Written with a one-based channel number before log data is read, and set to zero when
        /// done.
        /// </summary>
        private const int REG_CHANNEL_SELECT = 157;

        /// <summary>
        /// Start of the record block for the currently selected channel.
        /// </summary>
        private const int REG_LOG_DATA = 7999;

        public clsDataLogE5x(EnergyMeter objDevice)
            : base(objDevice)
        {
        }

        /// <summary>
        /// Bit 0 of register 158 maps to IsFlatBuffer; the setter reads the register first so the
        /// other bits are written back unchanged.
        /// </summary>
        public override clsLogSetup Setup
        {
            get
            {
                clsLogSetup objSetup = new clsLogSetup();

                ushort uiConfigRegister = objDevice.objLink.ReadValue(158);
                objSetup.IsFlatBuffer = ((uiConfigRegister & 0x0001) != 0);

                return objSetup;
            }
            set
            {
                ushort uiConfigRegister = objDevice.objLink.ReadValue(158);
                if (value.IsFlatBuffer)
                {
                    objDevice.objLink.WriteValue(158, (ushort)(uiConfigRegister | 0x0001), false);
                }
                else
                {
                    objDevice.objLink.WriteValue(158, (ushort)(uiConfigRegister & 0xFFFE), false);
                }
            }
        }

        public override void Reset()
        {
            objDevice.objLink.WriteValue(128, (ushort)0x4100, false);
        }

        /// <summary>
        /// Bit 1 is inverted: set means disabled, so enabling clears it with 0xFFFD.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                ushort uiConfigRegister = objDevice.objLink.ReadValue(158);

                return ((uiConfigRegister & 0x0002) == 0);
            }
            set
            {
                ushort uiConfigRegister = objDevice.objLink.ReadValue(158);
                if (value)
                {
                    objDevice.objLink.WriteValue(158, (ushort)(uiConfigRegister & 0xFFFD), false);
                }
                else
                {
                    objDevice.objLink.WriteValue(158, (ushort)(uiConfigRegister | 0x0002), false);
                }
            }
        }

        /// <summary>
        /// Besides returning the count from register 162, sets the record index range as a side
        /// effect; e.g. a count of 5 gives first 8003 and last 7999.
        /// </summary>
        public override int RecordCount
        {
            get
            {
                int iCount = System.Convert.ToInt32(objDevice.objLink.ReadValue(162));

                iRecordIndexFirst = REG_LOG_DATA + iCount - 1;
                iRecordIndexLast = REG_LOG_DATA;

                return iCount;
            }
        }

        /// <summary>
        /// Picks how many records to download: negative means only those added since the previous
        /// call, zero means all, and positive is capped at the count. E.g. last 100, now 130,
        /// negative gives 30; if the count fell to 20 the difference is negative and all 20 are
        /// fetched. While the worker is busy nothing changes and the previous total is returned.
        /// </summary>
        public override int InitDownload(int iQuantity)
        {
            objLogException = null;

            if (!bgLogRetrieval.IsBusy)
            {
                // Channel 1 is selected before the count is read and stays selected for the
                // worker; when nothing is fetched it is cleared below because no completion
                // handler will run.
                objDevice.objLink.WriteValue(REG_CHANNEL_SELECT, (ushort)1, false);

                int iCount = this.RecordCount;

                if (iQuantity < 0)
                {
                    this.iTotalRecordCount = iCount - this.iLastRecordCount;
                    if (this.iTotalRecordCount < 0)
                    {
                        this.iTotalRecordCount = iCount;	// Lost data...	Start over.
                    }
                }
                else if (iQuantity == 0)
                {
                    this.iTotalRecordCount = iCount;
                }
                else
                {
                    this.iTotalRecordCount = Math.Min(iQuantity, iCount);
                }

                // Stored even when no download starts, so a later incremental call measures from
                // this count.
                this.iLastRecordCount = iCount;

                if (this.iTotalRecordCount > 0)
                {
                    bgLogRetrieval.RunWorkerAsync();
                }
                else
                {
                    this.objDevice.objLink.WriteValue(REG_CHANNEL_SELECT, (ushort)0, false);
                }
            }

            return this.iTotalRecordCount;
        }

        public override int WrapCounter
        {
            get
            {
                return objDevice.objLink.ReadValue(160);
            }
        }

        public override int Capacity
        {
            get
            {
                return objDevice.objLink.ReadValue(161);
            }
        }

        public override DateTime LatestEntry
        {
            get
            {
                ushort[] lstData = objDevice.objLink.ReadBlock(165, 3);

                DateTime dtLatestEntry = PelraroMeter.ConvertToDateTime(lstData, 0);

                return dtLatestEntry;
            }
        }

        public override xAlertStatus AlertStatus
        {
            get
            {
                xAlertStatus xAlert = new xAlertStatus();

                ushort uiAlert = objDevice.objLink.ReadValue(159);

                xAlert.BufferFull = ((uiAlert & 0x0001) != 0);
                // ReadConflict here and ClockChanged below each test two bits, so either bit sets
                // the flag.
                xAlert.ReadConflict = ((uiAlert & 0x0006) != 0);
                xAlert.Reset = ((uiAlert & 0x0008) != 0);
                xAlert.Interruption = ((uiAlert & 0x0010) != 0);
                xAlert.ClockChanged = ((uiAlert & 0x0060) != 0);
                xAlert.RecordShift = ((uiAlert & 0x0080) != 0);

                return xAlert;
            }
        }

        /// <summary>
        /// Fixed layout: a 10-word record, so channels 1 to 10, with the definition block at 168
        /// and a 3-word clock at 155.
        /// </summary>
        protected override void FetchFileParameters()
        {
            this.iMaxRecords = 5760;
            this.iRecordSize = 10;

            this.iLogDefinitionAddress = 168;
            this.iLogClockAddress = 155;
            this.iLogClockSize = 3;
        }

        protected override DateTime ConvertToDateTime(ushort[] lstData, int iOffset)
        {
            DateTime dtTimeVal = PelraroMeter.ConvertToDateTime(lstData, iOffset);

            return dtTimeVal;
        }

        /// <summary>
        /// Re-reads the definition so the lists match the meter's current layout, then reads each
        /// register word of each quantity as its own channel and decodes record by record. A read
        /// error is stored in objLogException and ends the run as cancelled, which makes the base
        /// completion discard the records.
        /// </summary>
        protected override void bgLogRetrieval_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            BackgroundWorker objWorker = sender as BackgroundWorker;

            // One buffer per word of a quantity, up to four words; each read replaces the buffer
            // for word j.
            ushort[][] lstData = new ushort[4][];
            for (int i = 0; i < 4; i++)
            {
                lstData[i] = new ushort[iTotalRecordCount];
            }

            this.GetParameterList();

            this.lstLogRecords = new object[iTotalRecordCount, this.lstReadingKeys.Count];
            for (int i = 0; i < this.lstReadingKeys.Count; i++)
            {
                // Read data block to local list...
                for (int j = 0; j < this.lstRegisters[i].Count; j++)
                {
                    if (objWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    try
                    {
                        // Channels are one-based while lstChannels holds zero-based word
                        // positions, hence the +1.
                        objDevice.objLink.WriteValue(REG_CHANNEL_SELECT, (ushort)(this.lstChannels[i] + j + 1), false);
                        lstData[j] = this.objDevice.objLink.ReadBlock(REG_LOG_DATA, iTotalRecordCount);
                    }
                    catch (Exception ex)
                    {
                        objLogException = ex;
                        e.Cancel = true;
                        return;
                    }

                    // With 10 channels this maps channels 1 to 10 onto 10 to 100 percent; e.g.
                    // position 4, second word, reports 60.
                    objWorker.ReportProgress((this.lstChannels[i] + j + 1) * 10);
                }

                // Process list into Values...
                for (int j = 0; j < iTotalRecordCount; j++)
                {
                    // Rows are filled in reverse: with 5 records, block word 0 lands in row 4 and
                    // word 4 in row 0.
                    int iIndex = iTotalRecordCount - j - 1;

                    if (objWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (this.lstReadingKeys[i].Parameter == PARAMETER.Clock)
                    {
                        ushort[] lstTemp = new ushort[] { lstData[0][j], lstData[1][j], lstData[2][j] };
                        this.lstLogRecords[iIndex, i] = PelraroMeter.ConvertToDateTime(lstTemp, 0);
                    }
                    else if (this.lstRegisters[i].ValueType != null)
                    {
                        Object objValue = null;
                        if (this.lstRegisters[i].ValueType == typeof(float))
                        {
                            objValue = ConvertToSingle(lstData[0][j], lstData[1][j]);
                        }
                        else if (this.lstRegisters[i].ValueType == typeof(int))
                        {
                            objValue = ConvertToS32(lstData[0][j], lstData[1][j]);
                        }
                        else if (this.lstRegisters[i].ValueType == typeof(uint))
                        {
                            objValue = ConvertToU32(lstData[0][j], lstData[1][j]);
                        }
                        else if (this.lstRegisters[i].ValueType == typeof(ulong))
                        {
                            objValue = ConvertToU64(lstData[0][j], lstData[1][j], lstData[2][j], lstData[3][j]);
                        }
                        else if (this.lstRegisters[i].ValueType == typeof(ushort))
                        {
                            objValue = lstData[0][j];
                        }
                        else if (this.lstRegisters[i].ValueType == typeof(short))
                        {
                            objValue = (short)lstData[0][j];
                        }

                        // Keys with a null ValueType, and types not listed above, leave the cell
                        // null. Values for which Instrument.IsNaN is true are stored unscaled; all
                        // others become a decimal times 10^(FixedScale + ConstantScale), e.g. raw
                        // 1234 with scales summing to -2 gives 12.34.
                        if (objValue == null)
                        {
                            this.lstLogRecords[iIndex, i] = null;
                        }
                        else if (Instrument.IsNaN(objValue))
                        {
                            this.lstLogRecords[iIndex, i] = objValue;
                        }
                        else
                        {
                            this.lstLogRecords[iIndex, i] = System.Convert.ToDecimal(objValue) * System.Convert.ToDecimal(Math.Pow(10, this.lstRegisters[i].FixedScale + this.lstRegisters[i].ConstantScale));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the channel select before listeners hear of completion, whether the run
        /// succeeded, was cancelled or failed.
        /// </summary>
        protected override void bgLogRetrieval_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            objDevice.objLink.WriteValue(REG_CHANNEL_SELECT, (ushort)0, false);
            base.bgLogRetrieval_RunWorkerCompleted(sender, e);
        }
    }
}
