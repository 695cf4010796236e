/*
 * Downloads an energy meter's data log over its link and sets which registers the log records. The
 * abstract base sizes a request in InitDownload on the caller's thread. A background worker then
 * reads file records in blocks of up to 128. If the requested span wraps past the end of the
 * circular log, the worker splits the read in two, and it decodes each record into a row of
 * lstLogRecords. The E20 subclass supplies the device registers: RecordCount caches the record
 * indexes the worker needs, and GetParameterList builds the parallel key and register lists that
 * drive decoding.
 */
namespace Instrument
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;

  public abstract class clsDataLogModbus : clsDataLog
  {
    /// <summary>
    /// File number passed to ReadFileRecords, taken by FetchFileParameters from the first word read
    /// at 4227.
    /// </summary>
    protected int iFileNumber;
    
    public clsDataLogModbus( EnergyMeter objDevice ) : base( objDevice )
    {
    }

    /// <summary>
    /// Returns 0 and changes nothing while a download is already running; otherwise returns the
    /// number of records the worker will read.
    /// </summary>
    public override int InitDownload(int iQuantity)
    {
      objLogException = null;
      int iCountReturn = 0;
      if ( !bgLogRetrieval.IsBusy )
      {
        // Reading RecordCount also refreshes iRecordIndexFirst and iRecordIndexLast, which the
        // worker uses to find its starting address.
        int iRecordCount = RecordCount;
        if ( iQuantity < 0 )
        {
          // A negative quantity asks only for records added since the last call, e.g. 150 now and
          // 100 before gives 50; a drop in count, such as after Reset, falls back to the whole
          // log.
          iTotalRecordCount = iRecordCount - iLastRecordCount;
          if ( iTotalRecordCount < 0 )
          {
            iTotalRecordCount = iRecordCount;
          }
        }
        else if ( iQuantity == 0 )
        {
          iTotalRecordCount = iRecordCount;
        }
        else
        {
          iTotalRecordCount = System.Math.Min(iQuantity, iRecordCount);
        }
        iLastRecordCount = iRecordCount;
        iCountReturn = iTotalRecordCount;
        if ( iTotalRecordCount > 0 )
        {
          // No worker starts when there is nothing to read.
          bgLogRetrieval.RunWorkerAsync();
        }
      }
      return iCountReturn;
    }

    protected override void bgLogRetrieval_DoWork(object sender, DoWorkEventArgs e)
    {
      BackgroundWorker bgWorker = sender as BackgroundWorker;

      GetParameterList();
      // Rows are records and columns follow lstReadingKeys, which GetParameterList has just
      // rebuilt together with the index-aligned lstRegisters.
      lstLogRecords = new object[iTotalRecordCount, lstReadingKeys.Count];      
      int iLogRecord = 0;
      // Start of the span ending at the last index; e.g. last 49 and total 10 gives 40, one pass
      // over 40..49, while last 4, total 10 and 100 max records gives -5, so the first pass reads
      // 95..99 and the second 0..4.
      int iAddressOffset = iRecordIndexLast - iTotalRecordCount + 1;
      int iRemainingRecordCount = iTotalRecordCount;
      // Roll overflow?
      if (iAddressOffset < 0)
      {
        iRemainingRecordCount = -iAddressOffset;
        iAddressOffset = iMaxRecords + iAddressOffset;
      }
      // iTotalRecordCount is used up by each pass, so after the worker ends it no longer holds the
      // requested count.
      while (iTotalRecordCount > 0)
      {
        int iRecordAddress = iAddressOffset;
        int iRecordCount = iRemainingRecordCount;
        // Read up to 128 records at a time.
        objDevice.objLink.BoostReadTimeout(12f);
        while (iRecordCount > 0)
        {
            int iIncrementRead = Math.Min(iRecordCount, 128);
            ushort[][] lstData;          
              try
            {
                // A failed read ends the download as cancelled and leaves the exception in
                // objLogException for the caller.
                lstData = objDevice.objLink.ReadFileRecords(iFileNumber, iRecordAddress, iIncrementRead, iRecordSize);
            }
            catch(Exception E)
            {
              objLogException = E;
              e.Cancel = true;
              return;
            }
            for (int iRecord = 0; iRecord < iIncrementRead; iRecord++)
            {
              if ( bgWorker.CancellationPending )
              {
                e.Cancel = true;
                return;
              }
              // iOffset walks the words of one record in column order, so the device record layout
              // must match the list built by GetParameterList.
              int iOffset = 0;
              for (int iReading = 0; iReading < lstReadingKeys.Count; iReading++)
              {
                if (lstReadingKeys[iReading].Parameter == PARAMETER.LOG_TIME)
                {
                  lstLogRecords[iLogRecord, iReading] = ConvertToDateTime(lstData[iRecord], iOffset);
                  iOffset += iLogClockSize;
                }
                else if (lstRegisters[iReading].ValueType != null)
                {
                  object objReading = null;
                  ushort[] lstRecord = lstData[iRecord];
                  Type objValueType = lstRegisters[iReading].ValueType;
                  if (objValueType == typeof(float))
                  {
                    objReading = clsDataLog.ConvertToSingle(lstRecord[iOffset], lstRecord[iOffset + 1]);
                    iOffset += 2;
                  }
                  else if (objValueType == typeof(int))
                  {
                    objReading = clsDataLog.ConvertToS32(lstRecord[iOffset], lstRecord[iOffset + 1]);
                    iOffset += 2;
                  }
                  else if (objValueType == typeof(uint))
                  {
                    objReading = clsDataLog.ConvertToU32(lstRecord[iOffset], lstRecord[iOffset + 1]);
                    iOffset += 2;
                  }
                  else if (objValueType == typeof(ulong))
                  {
                    objReading = clsDataLog.ConvertToU64(new ushort[] { lstRecord[iOffset], lstRecord[iOffset + 1], lstRecord[iOffset + 2], lstRecord[iOffset + 3] });
                    iOffset += 4;
                  }
                  else if (objValueType == typeof(long))
                  {
                    objReading = clsDataLog.ConvertToS64(new ushort[] { lstRecord[iOffset], lstRecord[iOffset + 1], lstRecord[iOffset + 2], lstRecord[iOffset + 3] });
                    iOffset += 4;
                  }
                  else if (objValueType == typeof(ushort))
                  {
                    objReading = lstRecord[iOffset];
                    iOffset++;
                  }
                  else if (objValueType == typeof(short))
                  {
                    objReading = (short)lstRecord[iOffset];
                    iOffset++;
                  }

                  // A value type not matched above leaves objReading null, so the cell is stored
                  // as null.
                  if (objReading == null)
                  {
                    lstLogRecords[iLogRecord, iReading] = null;
                  }
                  else if (Instrument.IsNaN(objReading))
                  {
                    lstLogRecords[iLogRecord, iReading] = objReading;
                  }
                  else
                  {
                    // NaN readings are kept raw; others become decimal scaled by ten to the sum of
                    // both scales, e.g. raw 1234 with a total scale of -1 gives 123.4.
                    lstLogRecords[iLogRecord, iReading] = Convert.ToDecimal(objReading) * Convert.ToDecimal(Math.Pow(10, lstRegisters[iReading].FixedScale + lstRegisters[iReading].ConstantScale));
                  }
                }
              }
              // Progress is reported on every twentieth decoded record.
              if ((iLogRecord % 20) == 0)
              {
                bgWorker.ReportProgress((iRecord * 100) / iRemainingRecordCount);
              }
              iLogRecord++;
            }   // loop for 1 instance of block read
          iRecordAddress += iIncrementRead;
          iRecordCount -= iIncrementRead;
        }   // loop for block read
        // Update for any remaining records at the beginning.
        iTotalRecordCount -= iRemainingRecordCount;
        // The second pass, if any, starts at address 0 for the records left after the wrap.
        iAddressOffset = 0;
        iRemainingRecordCount = iTotalRecordCount;
      }   // loop for roll over
    }
    /* End of background thread execution */
  }

  public class clsDataLogE20 : clsDataLogModbus
  {
    #region Constant

    /// <summary>
    /// Number of configurable log channels; ValidateParameterList rejects more new keys than this
    /// and pads fewer.
    /// </summary>
    private const int LOG_CHANNELS_FLEX_COUNT = 6;

    #endregion
    #region constructor

      public clsDataLogE20(EnergyMeter objDevice)
      : base(objDevice)
	    {
	    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets/Sets Data Log Setup
    /// </summary>
    public override clsLogSetup Setup
    {
      get
      {
        clsLogSetup objReturn = new clsLogSetup();
        // Word 0 is the flat-buffer flag, true when nonzero, and word 1 is the logging interval.
        ushort[] lstData = objDevice.objLink.ReadBlock(4237, 2);
        objReturn.IsFlatBuffer = (lstData[0] != 0);
        objReturn.Interval = (decimal)lstData[1];
        return objReturn;
      }

      set
      {
        // Both settings are written together in one block, in the same order the getter reads
        // them.
        objDevice.objLink.WriteBlock(4237,
              (UInt16)((value.IsFlatBuffer ? 1 : 0)),
              Convert.ToUInt16(value.Interval));
      }
    }
            
    /// <summary>
    /// Clears the data log storage.
    /// </summary>
    public override void Reset()
    {
      objDevice.objLink.WriteValue(4178, (ushort)0x4100, false);
    }


    /// <summary>
    /// Gets or sets the enabled register for Data Logging
    /// </summary>
    public override Boolean Enabled
    {
      get
      {
        // Any nonzero register value counts as enabled.
        ushort ivalue = objDevice.objLink.ReadValue(4239);
        return (ivalue != 0);       
      }
      set
      {        
        objDevice.objLink.WriteValue(4239, (ushort)(value ? 1 : 0), false);
      }
  }
    
    /// <summary>
    /// Gets/Sets Data Log Record Count
    /// </summary>
    public override int RecordCount
    {
      get
      {
        // The words are count, first index and last index; the two indexes are cached on every
        // read as a side effect.
        ushort[] lstData = objDevice.objLink.ReadBlock(4231, 3);
        iRecordIndexFirst = lstData[1];
        iRecordIndexLast = lstData[2];
        return lstData[0];
      }
    }
    
    /// <summary>
    /// Get Form Parameters for Header Files.
    /// </summary>
    public override List<clsReadingKey> GetParameterList()
    {
      // All three lists are cleared and refilled on each call, which keeps their entries
      // index-aligned for the worker.
      lstReadingKeys.Clear();
      lstRegisters.Clear();
      lstChannels.Clear();

      clsReadingKey objReadingKey = new clsReadingKey(Origin.External, PARAMETER.LOG_TIME, QUALITY.INST, RANGE.VSMALL);
      objReadingKey.Position = 0;
      lstReadingKeys.Add(objReadingKey);
      // The time column has no value type, so the worker decodes it through ConvertToDateTime and
      // iLogClockSize instead.
      lstRegisters.Add(new clsRegisterMap.clsRegisters(-1, iLogClockSize, null));

      objReadingKey = new clsReadingKey(Origin.Integer, PARAMETER._DIGITAL, QUALITY.INST, RANGE.VSMALL);
      objReadingKey.Position = 3;
      lstReadingKeys.Add(objReadingKey);
      lstRegisters.Add(new clsRegisterMap.clsRegisters(-1, 1, typeof(ushort)));

      // Channel registers are read from iLogDefinitionAddress, which FetchFileParameters sets.
      ushort[] lstLogChannels = objDevice.objLink.ReadBlock(iLogDefinitionAddress, LOG_CHANNELS_FLEX_COUNT);
      for (int iChannel = 0; iChannel < lstLogChannels.Length; iChannel++)
      {
        // The 0x0401 null that ValidateParameterList puts in unused slots holds no reading, even
        // where the map knows 1025 as a register.
        if (lstLogChannels[iChannel] == 0x0401) continue;
        objReadingKey = objDevice.objRegisterMap.GetReadingKey(lstLogChannels[iChannel]);
        clsRegisterMap.clsRegisters objRegisters = objDevice.objRegisterMap.GetRegisters(objReadingKey);
        // The key records the raw channel register it came from.
        objReadingKey.Register = lstLogChannels[iChannel];
        lstReadingKeys.Add(objReadingKey);
        lstRegisters.Add(objRegisters);
      }
      return lstReadingKeys;
    }
    
    /// <summary>
    /// Set Form Parameters for Header Files.
    /// </summary>
    public override void SetParameterList(List<clsReadingKey> lstParameters)
    {
      ushort[] lstLogChannels = new ushort[LOG_CHANNELS_FLEX_COUNT];
      // Writes the channel list prepared by ValidateParameterList, so that method must run first.
      Array.Copy(lstLogRegisters, lstLogChannels, LOG_CHANNELS_FLEX_COUNT);
      objDevice.objLink.WriteBlock(iLogDefinitionAddress, lstLogChannels);
    }
    
    /// <summary>
    /// Validates the reading keys for valid logging registers.
    /// </summary>
    /// <param name="lstReadingKeysIn"></param>
    public override void ValidateParameterList(List<clsReadingKey> lstReadingKeysIn)
    {
      int iLogRegister;
      int iChannel = 0;
      clsRegisterMap.clsRegisters objRegisters;

      foreach (clsReadingKey objReadingKey in lstReadingKeysIn)
      {
        if (!objReadingKey.Position.HasValue)  // Don't need to delete duplicates that already exist on file.
        {
          // Each key without a position is mapped to the log register for its phase and put in the
          // next free channel.
          objRegisters = objDevice.objRegisterMap.GetRegisters(objReadingKey);
          iLogRegister = objRegisters.LogRegister(objReadingKey.Phase);
          // Throws once a seventh new key arrives, after the first six channels have already been
          // stored in lstLogRegisters.
          if (iChannel >= LOG_CHANNELS_FLEX_COUNT)
          {
            throw new ArgumentException("Log Parameters exceed register allocation.");
          }
          lstLogRegisters[iChannel++] = (ushort)iLogRegister;
        }
      }
      // Unused channels are filled with the same null marker that GetParameterList skips.
      for (int iCount = iChannel; iCount < LOG_CHANNELS_FLEX_COUNT; iCount++)
      {
        lstLogRegisters[iCount] = (ushort)0x0401;  // null
      }
    }

    #endregion

    #region Protected

    protected override void FetchFileParameters()
    {
      // The three words give the file number, the record capacity used for wraparound, and the
      // words per record.
      ushort[] lstData = objDevice.objLink.ReadBlock(4227, 3);
      iFileNumber = Convert.ToInt32(lstData[0]);
      iMaxRecords = Convert.ToInt32(lstData[1]);
      iRecordSize = Convert.ToInt32(lstData[2]);
      
      iLogDefinitionAddress = 4245;
      iLogClockAddress = 4205;
      // Three words per timestamp; DoWork advances iOffset by this much after each time column.
      iLogClockSize = 3;
    }

    protected override DateTime ConvertToDateTime(ushort[] lstData, int iOffset)
    {
      // Timestamp decoding is delegated to a shared static converter working from the given
      // offset.
      return PelraroMeter.ConvertToDateTime(lstData, iOffset);
    }

    #endregion
 
  }
}
