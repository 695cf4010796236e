/*
 * Defines the shared machinery for reading a meter's data log. A subclass supplies the register
 * layout through FetchFileParameters and the record fetching through bgLogRetrieval_DoWork. This
 * class maps the log definition block to reading keys, builds and writes new definitions, and
 * reports download progress and completion through events. Startup must run first, since it loads
 * the layout and sizes the definition buffer. GetParameterList fills three parallel lists that the
 * download worker reads by the same index, and worker errors reach LogCompleted through
 * objLogException.
 */
using System;
using System.Collections.Generic;

namespace Instrument
{
    public 
    abstract class clsDataLog
    {
        public abstract clsLogSetup Setup { get; set; }

        public abstract void Reset();

        public abstract bool Enabled { get; set; }

        public abstract int RecordCount { get; }

        public abstract int InitDownload(int iQuantity);

        protected abstract void FetchFileParameters();

        protected abstract DateTime ConvertToDateTime(ushort[] lstData, int iOffset);

        protected abstract void bgLogRetrieval_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e);

        public delegate void LogProgressHandler(object sender, int iProgress);

        public event LogProgressHandler LogProgress;

        public delegate void LogCompletedHandler(object sender, Exception objError);

        public event LogCompletedHandler LogCompleted;

        /// <summary>
        /// Flags decoded from the meter's alert register; a default value has every flag false.
        /// </summary>
        public struct xAlertStatus
        {
            public bool Reset;

            public bool BufferFull;

            public bool ReadConflict;

            public bool Interruption;

            public bool ClockChanged;

            public bool RecordShift;
        }

        protected int iLogDefinitionAddress;

        protected int iLogClockAddress;

        protected int iLogClockSize;

        protected int iMaxRecords;

        /// <summary>
        /// lstReadingKeys, lstRegisters and lstChannels are parallel: entry n of each describes the
        /// same logged quantity, and lstChannels holds the word position in the definition block
        /// where that quantity starts.
        /// </summary>
        protected List<clsReadingKey> lstReadingKeys = new List<clsReadingKey>();

        protected List<clsRegisterMap.clsRegisters> lstRegisters = new List<clsRegisterMap.clsRegisters>();

        protected List<int> lstChannels = new List<int>();

        protected int iRecordSize;

        /// <summary>
        /// Definition words staged by ValidateParameterList and written by SetParameterList;
        /// Startup allocates one slot per record word.
        /// </summary>
        protected object[] lstLogRegisters;

        /// <summary>
        /// Downloaded values indexed [record, parameter]; set to null when a download is cancelled.
        /// </summary>
        protected object[,] lstLogRecords;

        protected int iTotalRecordCount;

        /// <summary>
        /// Record count seen at the previous download, used to fetch only records added since then.
        /// </summary>
        protected int iLastRecordCount;

        protected int iRecordIndexFirst;

        protected int iRecordIndexLast;

        protected EnergyMeter objDevice;

        /// <summary>
        /// Error captured by the worker and handed to LogCompleted; null when no error was stored.
        /// </summary>
        protected Exception objLogException;

        protected System.ComponentModel.BackgroundWorker bgLogRetrieval;

        /// <summary>
        /// Wires the worker events once; cancellation and progress reporting are enabled so
        /// CancelDownload and LogProgress have an effect.
        /// </summary>
        public clsDataLog(EnergyMeter objDevice)
        {
            this.objDevice = objDevice;
            this.bgLogRetrieval = new System.ComponentModel.BackgroundWorker();
            this.bgLogRetrieval.WorkerSupportsCancellation = true;
            this.bgLogRetrieval.WorkerReportsProgress = true;
            this.bgLogRetrieval.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgLogRetrieval_DoWork);
            this.bgLogRetrieval.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgLogRetrieval_RunWorkerCompleted);
            this.bgLogRetrieval.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgLogRetrieval_ProgressChanged);
        }

        /// <summary>
        /// Must be called before any parameter list method, because the definition buffer is sized
        /// from iRecordSize, which FetchFileParameters sets.
        /// </summary>
        public void Startup()
        {
            this.FetchFileParameters();
            this.lstLogRegisters = new object[this.iRecordSize];
        }

        /// <summary>
        /// Only requests a stop; the download ends when the worker next checks CancellationPending,
        /// after which LogCompleted still fires and Records becomes null.
        /// </summary>
        public virtual void CancelDownload()
        {
            if (this.bgLogRetrieval.WorkerSupportsCancellation)
            {
                this.bgLogRetrieval.CancelAsync();
            }
        }

        public virtual object[,] Records
        {
            get
            {
                return this.lstLogRecords;
            }
        }

        /// <summary>
        /// Decodes the definition block into reading keys: each nonzero word is the first register
        /// of a logged quantity and zero words are empty slots. A word equal to the clock address
        /// becomes a clock key spanning iLogClockSize words, and an address the register map does
        /// not know becomes a raw single-register key.
        /// </summary>
        public virtual List<clsReadingKey> GetParameterList()
        {
            this.lstReadingKeys.Clear();
            this.lstRegisters.Clear();
            this.lstChannels.Clear();

            clsReadingKey objReadingKey;
            clsRegisterMap.clsRegisters objRegisters;

            ushort[] lstData = this.objDevice.objLink.ReadBlock(this.iLogDefinitionAddress, this.iRecordSize);

            int i = 0;
            while (i < this.iRecordSize)
            {
                if (lstData[i] == 0)
                {
                    i++;
                    continue;
                }

                if (lstData[i] == this.iLogClockAddress)
                {
                    objReadingKey = new clsReadingKey(Origin.External, PARAMETER.Clock, QUALITY.None, RANGE.None);
                    objRegisters = new clsRegisterMap.clsRegisters(this.iLogClockAddress, this.iLogClockSize, typeof(ushort));
                }
                else
                {
                    objReadingKey = this.objDevice.objRegisterMap.GetReadingKey(lstData[i]);
                    if (objReadingKey == null)
                    {
                        objReadingKey = new clsReadingKey((int)lstData[i]);
                        objRegisters = new clsRegisterMap.clsRegisters(lstData[i], 1, typeof(ushort));
                    }
                    else
                    {
                        objRegisters = this.objDevice.objRegisterMap.GetRegisters(objReadingKey);
                    }
                }

                // A multi-word quantity is kept only if the following words continue the address
                // run; e.g. with 200 mapped to two registers, [200, 201] gives one entry, while
                // [200, 205] falls back to a raw key at 200 and 205 is decoded on the next pass.
                int j;
                for (j = 1; j < objRegisters.Count; j++)
                {
                    if (i + j >= this.iRecordSize || (lstData[i + j] != lstData[i] + j))
                    {
                        objReadingKey = new clsReadingKey((int)lstData[i]);
                        objRegisters = new clsRegisterMap.clsRegisters(lstData[i], 1, typeof(ushort));
                        break;
                    }
                }

                // Records the address actually found in the block on the key, whichever way the
                // key was obtained.
                objReadingKey.Register = lstData[i];
                this.lstReadingKeys.Add(objReadingKey);
                this.lstRegisters.Add(objRegisters);
                this.lstChannels.Add(i);

                // Skips the words this quantity consumed, so a 3-word clock at position 0 puts the
                // next entry at position 3.
                i += objRegisters.Count;
            }

            return this.lstReadingKeys;
        }

        /// <summary>
        /// Writes the buffer ValidateParameterList built, so that call must succeed first; the list
        /// passed here is not read.
        /// </summary>
        public virtual void SetParameterList(List<clsReadingKey> lstReadingKeys)
        {
            this.objDevice.objLink.WriteBlock(this.iLogDefinitionAddress, this.lstLogRegisters);
        }

        /// <summary>
        /// Lays the keys end to end into the definition buffer, one consecutive address per
        /// register word, and zero-fills the rest. Keys without a measurement are taken as raw
        /// single registers. E.g. a 3-word clock plus a two-register value fill positions 0-4 and
        /// zero 5-9 when iRecordSize is 10.
        /// </summary>
        public virtual void ValidateParameterList(List<clsReadingKey> lstReadingKeysIn)
        {
            int iLogRegister;
            int i = 0;
            clsRegisterMap.clsRegisters objRegisters;

            foreach (clsReadingKey objReadingKey in lstReadingKeysIn)
            {
                if (objReadingKey.Measurement == Measurement.None)
                {
                    objRegisters = new clsRegisterMap.clsRegisters(objReadingKey.Register.Value, 1, typeof(ushort));
                    iLogRegister = objRegisters.LogRegister(PHASE.All);
                }
                else if (objReadingKey.Parameter == PARAMETER.Clock)
                {
                    objRegisters = new clsRegisterMap.clsRegisters(this.iLogClockAddress, this.iLogClockSize, typeof(ushort));
                    iLogRegister = objRegisters.LogRegister(PHASE.All);
                }
                else
                {
                    objRegisters = this.objDevice.objRegisterMap.GetRegisters(objReadingKey);
                    iLogRegister = objRegisters.LogRegister(objReadingKey.Phase);
                }

                // Throws before writing the key that would overflow; positions filled by earlier
                // keys stay in the buffer.
                if ((i + objRegisters.Count) > this.iRecordSize)
                {
                    throw new ArgumentException("Log Parameters exceed register allocation.");
                }

                for (int j = 0; j < objRegisters.Count; j++)
                {
                    this.lstLogRegisters[i + j] = (ushort)(iLogRegister + j);
                }

                i += objRegisters.Count;
            }

            for (int k = i; k < this.iRecordSize; k++)
            {
                this.lstLogRegisters[k] = (ushort)0;
            }
        }

        /// <summary>
        /// Fills in the log register a key would use and reports whether it can be logged. A
        /// measured key has its register cleared first and set only when the register map allows
        /// logging at its phase, all-phase or per-phase; other non-clock keys keep whatever
        /// Register they already had.
        /// </summary>
        public virtual bool ValidateReadingKey(clsReadingKey objReadingKey)
        {
            if (objReadingKey.Parameter == PARAMETER.Clock)
            {
                objReadingKey.Register = this.iLogClockAddress;
            }
            else if ((objReadingKey.Measurement != Measurement.None) && (objReadingKey.Parameter != PARAMETER.None))
            {
                objReadingKey.Register = null;
                clsRegisterMap.clsRegisters objRegisters = this.objDevice.objRegisterMap.GetRegisters(objReadingKey);
                if (objRegisters != null)
                {
                    int iLogRegister = objRegisters.LogRegister(objReadingKey.Phase);
                    if (((objReadingKey.Phase == PHASE.All) && objRegisters.LogPhaseAll) ||
                        ((objReadingKey.Phase != PHASE.All) && objRegisters.LogPerPhase))
                    {
                        objReadingKey.Register = iLogRegister;
                    }
                }
            }

            return objReadingKey.Register.HasValue;
        }

        /// <summary>
        /// The base class has no device support for these four properties: each throws
        /// NotSupportedException unless the device suppresses exceptions, then returns a sentinel
        /// (-1, DateTime.MinValue or an all-false status).
        /// </summary>
        public virtual int WrapCounter
        {
            get
            {
                this.SupportErrorHandler("WrapCounter");

                return -1;
            }
        }

        public virtual int Capacity
        {
            get
            {
                this.SupportErrorHandler("Capacity");

                return -1;
            }
        }

        public virtual DateTime LatestEntry
        {
            get
            {
                this.SupportErrorHandler("LatestEntry");

                return DateTime.MinValue;
            }
        }

        public virtual xAlertStatus AlertStatus
        {
            get
            {
                this.SupportErrorHandler("AlertStatus");

                return new xAlertStatus();
            }
        }

        public virtual int MaxRecords
        {
            get
            {
                return this.iMaxRecords;
            }
        }

        public virtual int RecordSize
        {
            get
            {
                return this.iRecordSize;
            }
        }

        public virtual void OnLogProgress(int iProgress)
        {
            if (this.LogProgress != null)
            {
                this.LogProgress(this, iProgress);
            }
        }

        public virtual void OnLogCompleted(Exception objError)
        {
            if (this.LogCompleted != null)
            {
                this.LogCompleted(this, objError);
            }
        }

        /// <summary>
        /// BackgroundWorker raises ProgressChanged on the context that started it, so LogProgress
        /// listeners run there rather than on the worker thread.
        /// </summary>
        protected virtual void bgLogRetrieval_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.OnLogProgress(e.ProgressPercentage);
        }

        /// <summary>
        /// A cancelled download, including one the worker ends after catching a read error,
        /// discards partial records; listeners receive the stored exception, not e.Error.
        /// </summary>
        protected virtual void bgLogRetrieval_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                this.lstLogRecords = null;
            }

            this.OnLogCompleted(this.objLogException);
        }

        protected void SupportErrorHandler(string strFunction)
        {
            string strMessage = "'" + strFunction + "' setting not supported";
            if (!this.objDevice.SuppressExceptions)
            {
                throw new NotSupportedException(this.objDevice.Model + ": " + strMessage);
            }
        }

        /// <summary>
        /// Joins the words into a 32-bit pattern and reinterprets it as an IEEE single; GetBytes
        /// and ToSingle use the same machine byte order, so the bits pass through unchanged.
        /// </summary>
        protected static float ConvertToSingle(ushort iMSW, ushort iLSW)
        {
            byte[] lstBytes = new byte[4];
            lstBytes = BitConverter.GetBytes(clsDataLog.ConvertToU32(iMSW, iLSW));
            return System.BitConverter.ToSingle(lstBytes, 0);
        }

        /// <summary>
        /// The ushort operands are promoted to int and the shift wraps unchecked, so a high word of
        /// 0x8000 or more gives a negative value: 0xFFFF, 0xFFFF yields -65536 + 65535 = -1.
        /// </summary>
        protected static int ConvertToS32(ushort iMSW, ushort iLSW)
        {
            return (iMSW << 16) + iLSW;
        }

        /// <summary>
        /// E.g. 0x0001, 0x0002 gives 65538.
        /// </summary>
        protected static uint ConvertToU32(ushort iMSW, ushort iLSW)
        {
            return ((uint)iMSW << 16) + iLSW;
        }

        /// <summary>
        /// Reinterprets the 64-bit pattern built by ConvertToU64 as an IEEE double.
        /// </summary>
        protected static double ConvertToDouble(params ushort[] lstData)
        {
            byte[] lstBytes = new byte[8];
            lstBytes = BitConverter.GetBytes(clsDataLog.ConvertToU64(lstData));
            return System.BitConverter.ToDouble(lstBytes, 0);
        }

        /// <summary>
        /// Same packing as ConvertToU64, read as signed, so a first word of 0x8000 or more gives a
        /// negative result.
        /// </summary>
        protected static long ConvertToS64(params ushort[] lstData)
        {
            ulong ulValue = 0;
            for (int i = 0; i < lstData.Length; i++)
            {
                ulValue += (ulong)lstData[i] << ((3 - i) * 16);
            }
            return (long)ulValue;
        }

        /// <summary>
        /// The first word is most significant: word i shifts left by (3 - i) * 16 bits, so [1, 0,
        /// 0, 2] gives 2^48 + 2. With fewer than four words the given words take the high
        /// positions, e.g. [1, 2] gives (1 &lt;&lt; 48) + (2 &lt;&lt; 32).
        /// </summary>
        protected static ulong ConvertToU64(params ushort[] lstData)
        {
            ulong ulValue = 0;
            for (int i = 0; i < lstData.Length; i++)
            {
                ulValue += (ulong)lstData[i] << ((3 - i) * 16);
            }
            return ulValue;
        }
    }
}
