using System;
using System.Timers;

namespace Interface
   {
   [Serializable]
   public class UDPSocketParameters
      {
      public UDPSocketParameters ()
         {
         }
      /// <summary>
      /// Copy constructor. All five fields are copied from the source, which must not be null.
      /// </summary>
      public UDPSocketParameters (UDPSocketParameters objParams)
         {
         IPAddress = objParams.IPAddress;
         Port = objParams.Port;
         EOL = objParams.EOL;
         WriteTimeout = objParams.WriteTimeout;
         ReadTimeout = objParams.ReadTimeout;
         }

      public int Port;
      public string IPAddress = "";
      public string EOL = "\n";
      public int WriteTimeout = 500;   // milliseconds
      public int ReadTimeout = 1000;   // milliseconds
      }

   /// <summary>
   /// Provides the base class for defining many common interface methods that
   /// are independent of the physical communications mechanism.
   /// </summary> 

   public abstract class Interface : IDisposable   // services common to serial ports and gateways
      {
      private string strPort = "";
      private string strOpenMessage = "";
      public string PortID
         {
         get { return strPort; }
         set { strPort = value; }
         }
      public string OpenMessage
         {
         get { return strOpenMessage; }
         }

      protected INTERFACE eInterface;
      public INTERFACE Type { get { return eInterface; } }

      /// <summary>
      /// DataInterceptHandler template; defines use of data intercept events.
      /// </summary>

      public delegate void DataInterceptHandler (object sender, byte[] lstBytes, uint iOffset, uint iCount);
      public event DataInterceptHandler DataWriteIntercept;
      public event DataInterceptHandler DataReadIntercept;

      // SECTION: Event Handling -------------------------------------------

      /// <summary>
      /// Handles SerialPort.IOEvent Event.
      /// </summary>

      public event EventHandler IOEvent;
      /// <summary>
      /// Adding a handler always raises an "Opened" event with the saved message, so each new
      /// handler sees the open state even though the port opened earlier.
      /// </summary>
      public virtual void SetEventHandler (EventHandler eventHandler)
         {
         IOEvent += new EventHandler(eventHandler);
         OnNewIO (strPort, 0, "Opened", strOpenMessage);
         }

      protected void PortOpenHandler (string strMessage)
         {
         // With no subscriber yet, the open message is saved so SetEventHandler can replay it once
         // a handler is attached.
         if (IOEvent == null)
            strOpenMessage = strMessage;
         else
            OnNewIO (strPort, 0, "Opened", strMessage);
         }
      protected void PortOpenHandler ()
         {
         OnNewIO (strPort, 0, "Opened", "");
         }
         
      protected void PortStatusHandler (string strMessage)
         {
         OnNewIO (strPort, 0, "Status", strMessage);
         }
         
      protected void PortCloseHandler ()
         {
         OnNewIO (strPort, 0, "Closed", "");
         }
         
      /// <summary>
      /// Direction code: 1 for transmit, -1 for receive, 0 for open, status and close events.
      /// </summary>
      protected void PortTxHandler (string strRegister, string strData)
         {
         OnNewIO (strPort, 1, strRegister, strData);
         }
      protected void PortRxHandler (string strRegister, string strData)
         {
         OnNewIO (strPort, -1, strRegister, strData);
         }
      protected void PortTxHandler (string strData)
         {
         OnNewIO (strPort, 1, "", strData);
         }
      protected void PortRxHandler (string strData)
         {
         OnNewIO (strPort, -1, "", strData);
         }
      /// <summary>
      /// On transmit the raw-data intercept runs before the text log. On receive the order is
      /// reversed, log first and intercept second.
      /// </summary>
      public void PortTxHandler (byte[] iBuffer, uint iOffset, uint iCount)
         {
         if (DataWriteIntercept != null)
            DataWriteIntercept (this, iBuffer, iOffset, iCount);
         if (IOEvent != null)
            OnNewIO (strPort, 1, "", BinaryToText (iBuffer, iOffset, iCount));
         }
      public void PortRxHandler (byte[] iBuffer, uint iOffset, uint iCount)
         {
         if (IOEvent != null)
            OnNewIO (strPort, -1, "", BinaryToText (iBuffer, iOffset, iCount));
         if (DataReadIntercept != null)
            DataReadIntercept (this, iBuffer, iOffset, iCount);
         }
      /// <summary>
      /// Formats bytes as hex followed by the count, for example {0x01,0xAB} becomes "01 AB {2}".
      /// The count starts from iOffset, and reading past the array end throws.
      /// </summary>
      static string BinaryToText (byte[] iBytes, uint iOffset, uint iCount)
         {
         string strText = "";
         for (int i = 0; i < iCount; i++)
            strText += iBytes[iOffset + i].ToString("X2") + " ";
         return strText + "{" + iCount.ToString() + "}";
         }


      /// <summary>
      /// Indicates the occurrence of a port input/output event.
      /// </summary>

      protected virtual void OnNewIO (string strPort, int iDirection, string strRegister, string strData)
         {
         // Raised on the calling thread. A handler that throws propagates into the I/O call.
         if (IOEvent != null)
            IOEvent (this, new InterfaceEventArgs (strPort, iDirection, strRegister, strData));
         }

      /// <summary>
      /// A one-shot extra timeout. Reading TimeoutBoost returns the value and clears it, so a boost
      /// applies only to the next read that asks for it.
      /// </summary>
      private int iTimeoutBoost;
      protected int TimeoutBoost
         {
         // Reading this property has the side effect of clearing the boost, so read it exactly
         // once per operation.
         get
            {
            int i = iTimeoutBoost;
            iTimeoutBoost = 0;
            return i;
            }
         }
      public virtual void BoostReadTimeout (float fSeconds)
         {
         // Seconds are converted to milliseconds with rounding, for example 2.5 s becomes 2500.
         iTimeoutBoost = Convert.ToInt32 (fSeconds * 1000f);
         }

      // SECTION: System methods ------------------------------

      /// <summary>
      /// Fetches the device address of the interface.
      /// </summary>

      public virtual int FetchAddress ()
         {
         return -1;  // base -- unused
         }
         
      /// <summary>
      /// Releases dynamic (heap) memory resources for termination or shutdown.
      /// </summary>
      
      public virtual void Dispose ()
         {
         // nothing to release at this level
         }

      /// <summary>
      /// Locks a code section of code for atomic execution across threads.
      /// </summary>

      public virtual object Lock
         {
         get
            {
            // The default lock object is the instance itself, so outside code locking the
            // interface shares the same monitor.
            return this;
            }
         }

      public virtual void Reset (params string[] lstMessages)
         {
         // Base class method: not implemented.
         }

      // SECTION: Bus methods ---------------------------------

      /// <summary>
      /// Gets or sets the data address of the device on the bus.
      /// </summary>
      public virtual uint DataAddress
         {
         get
            {
            return 0;
            }
         set
            {
            }
         }
         
      /// <summary>
      /// Writes a series of bytes to the bus regardless of bus type.
      /// </summary>

      ///<param name="lstBytes">
      ///List of data bytes to write
      ///</param>
      public virtual void WriteBytes (params byte[] lstBytes)
         {
         // Base class method: not implemented.
         }

      /// <summary>
      /// Writes a series of bytes to the bus regardless of bus type.
      /// </summary>

      ///<param name="lstBytes">
      ///List of data bytes to write
      ///</param>
      ///<param name="iOffset">
      ///Data offset from the start of the array for writing into the port
      ///</param>
      ///<param name="iCount">
      ///Count of data bytes to write
      ///</param>
      ///<returns>
      ///Count of data bytes written
      ///</returns>
      public virtual uint WriteBytes (byte[] lstBytes, uint iOffset, uint iCount)
         {
         // Base class method: not implemented.
         return 0;
         }

      /// <summary>
      /// Reads a series of bytes from the bus.
      /// </summary>
      /// <returns>
      /// Data bytes read from the bus
      /// </returns>
      public virtual byte[] ReadBytes (uint iCount, int iTimeout = 0)
         {
         // Base class method: not implemented.
         return null;
         }
      public virtual uint ReadBytes (byte[] lstBytes, uint iOffset, uint iCount, int iTimeout = 0)
         {
         // Base class methods: not implemented.
         return 0;
         }

      /// <summary>
      /// Sends an unterminated command message to the device.
      /// </summary>
      
      ///<param name="strCommand">
      ///Command message without the EOL termination.
      ///</param>
      
      public virtual void SendCommand (string strCommand)
         {
         // Base class method: not implemented.
         }
         
      /// <summary>
      /// Sends an unterminated single-response query message to the device
      /// and waits for the single text response string.
      /// </summary>
      /// <returns>
      /// Text response received from the single-reply query
      /// </returns>
      /// <param name="strQuery">
      /// Unterminated reply-query message
      /// </param>

      public virtual string SendQuery (string strQuery)
         {
         // Base class method: not implemented.
         return "";
         }
         
      /// <summary>
      /// Sends an unterminated multiple-response query message to the device
      /// and waits for the multiple text response strings.
      /// </summary>
      /// <returns>
      /// Text response received from the multiple-reply query
      /// </returns>
      /// <param name="strQuery">
      /// Unterminated reply-query message
      /// </param>

      public virtual string[] SendQuery (string strQuery, int iReplyCount)
         {
         // Base class method: not implemented.
         return null;
         }

      // SECTION: Common methods ------------------------------

      /// <summary>
      /// Reads the slave ID reported by the device and returns it.
      /// </summary>
      /// <returns>
      /// Slave ID text read from the device
      /// </returns>

      public virtual string SlaveID()
         {
         // Base class method: not implemented.
         return "";
         }
         
      /// <summary>
      /// Reads the slave identification fields from a MODBUS device and
      /// returns it as an array of values.
      /// </summary>
      /// <returns>
      /// Slave identification array, read from the RTU device
      /// </returns>

      public virtual string[] DeviceID()
         {
         // Base class method: not implemented.
         return null;
         }
         
      /// <summary>
      /// Reads the assorted device information values from a MODBUS device and
      /// returns them as a dictionary of strings.
      /// </summary>
      /// <returns>
      /// Device information dictionary
      /// </returns>

      public virtual System.Collections.Generic.Dictionary<byte,string> DeviceInformation ()
         {
         // Base class method: not implemented.
         return null;
         }

      /// <summary>
      /// Writes a new value to a specified 16-bit memory register or coil.
      /// </summary>
      /// <param name="iRegAddr">
      /// Address of the memory register or coil
      /// </param>
      /// <param name="objValue">
      /// New value for the designated power meter register 
      /// </param>
      /// <param name="bUseSingleWrite">
      /// Specifies whether to write a single 16-bit register for 
      /// 16-bit values or write the first 16-bit value register 
      /// for multiple 16-bit values when using multiple-write command
      /// </param>
      public virtual void WriteValue (int iRegAddr, object objValue, bool bUseSingleWrite = false)
         {
         // Base class method: not implemented.
         }
      
      /// <summary>
      /// Reads a value from the designated device register.
      /// </summary>
      /// <returns>
      /// Value assumed at the reply value field from 4 bytes starting at the beginning
      /// of the reply array, following the register number bytes.
      /// </returns>
      /// <param name="iRegAddr">
      /// Address the memory register
      /// </param>
      /// <param name="typValue">
      /// Type of value assumed
      /// </param>
      public virtual object ReadValue (int iRegAddr, Type typValue)
         {
         // Base class method: not implemented.
         return null;
         }

      /// <summary>
      /// Reads a 16-bit value from the designated device register.
      /// </summary>
      /// <returns>
      /// 16-bit integer value from the device register
      /// </returns>
      /// <param name="iRegAddr">
      /// 16-bit memory register address
      /// </param>
      public virtual ushort ReadValue (int iRegAddr)
         {
         // Base class method: not implemented.
         return 0;
         }

      /// <summary>
      /// Writes a new text string value to a specified memory location.
      /// </summary>
      /// <param name="iRegAddr">
      /// Address of the beginning memory register
      /// </param>
      /// <param name="strText">
      /// Text string to write
      /// </param>
      /// <param name="iMaxLength">
      /// Maximum length of the text field in bytes
      /// </param>
      public virtual void WriteString (int iRegAddr, string strText, int iMaxLength)
         {
         // Base class method: not implemented.
         }
      
      /// <summary>
      /// Reads a text string from the designated device register.
      /// </summary>
      /// <returns>
      /// String value read from the device register
      /// </returns>
      /// <param name="iRegAddr">
      /// Address the memory register
      /// </param>
      /// <param name="iMaxLength">
      /// Maximum length of the text field in bytes
      /// </param>
      public virtual string ReadString (int iRegAddr, int iMaxLength)
         {
         // Base class method: not implemented.
         return "";
         }
      
      /// <summary>
      /// Writes a block of values to the designated device registers.
      /// </summary>
      /// <param name="iRegAddr">
      /// Address the first memory register
      /// </param>
      /// <param name="lstObjects">
      /// Values to be written
      /// </param>
      public virtual void WriteBlock (int iRegAddr, params object[] lstObjects)
         {
         // Base class method: not implemented.
         }
      public virtual void WriteBlock (int iRegAddr, ushort[] lstValues)
         {
         // Base class method: not implemented.
         }

      /// <summary>
      /// Reads a block of values from the designated device registers.
      /// </summary>
      /// <returns>
      /// Values read from the device registers
      /// </returns>
      /// <param name="iRegAddr">
      /// Address the first memory register
      /// </param>
      /// <param name="iQuantity">
      /// Quantity of 16-bit registers to be read
      /// </param>
      /// <param name="typValue">
      /// Type of value being returned
      /// </param>
      public virtual void ReadBlock (int iRegAddr, ref object[] lstObjects)
         {
         // Base class method: not implemented.
         }
      public virtual object[] ReadBlock (int iRegAddr, int iQuantity, Type typValue)
         {
         // Base class method: not implemented.
         return null;
         }
      public virtual ushort[] ReadBlock (int iRegAddr, int iQuantity)
         {
         // Base class method: not implemented.
         return null;
         }
      
      /// <summary>
      /// Reads scattered values from the designated device registers.
      /// </summary>
      /// <returns>
      /// Values read from the device registers
      /// </returns>
      /// <param name="typValue">
      /// Type of value being returned
      /// </param>
      /// <param name="lstAddresses">
      /// 16-bit addresses of specific registers
      /// </param>
      public virtual object[] ReadScattered (Type typValue, params int[] lstAddresses)
         {
         // Base class method: not implemented.
         return null;
         }
      
      /// <summary>
      /// Reads data records from the designated device file.
      /// </summary>
      /// <returns>
      /// Register values of each record read
      /// </returns>
      /// <param name="iFile">
      /// Number of the file to read
      /// </param>
      /// <param name="iFirstRecord">
      /// First record within the file
      /// </param>
      /// <param name="iRecordCount">
      /// Quantity of records to read
      /// </param>
      /// <param name="iRegistersPerRecord">
      /// Quantity of registers in a record
      /// </param>
      public virtual ushort[][] ReadFileRecords (int iFile, int iFirstRecord, int iRecordCount, int iRegistersPerRecord)
         {
         // Base class method: not implemented.
         return null;
         }
      
      /// <summary>
      /// Gets a new numeric value from the controller.
      /// </summary>
      /// <param name="strVariableName">
      /// Controller variable name
      /// </param>
      public virtual decimal GetVariableNumericValue (string strVariableName)
         {
         // Base class method: not implemented.
         return 0;
         }
      
      /// <summary>
      /// Gets a new string value from the controller.
      /// </summary>
      /// <param name="strVariableName">
      /// Controller variable name
      /// </param>
      public virtual string GetVariableValue (string strVariableName)
         {
         // Base class method: not implemented.
         return "";
         }
      
      /// <summary>
      /// Sets a value to the controller.
      /// </summary>
      /// <param name="strVariableName">
      /// Controller variable name
      /// </param>
      /// <param name="strValue">
      /// Variable value
      /// </param>
      public virtual void SetVariableValue (string strVariableName, string strValue)   
         {
         // Base class method: not implemented.
         }
      
      /// <summary>
      /// Gets a numeric value of a function block property.
      /// </summary>
      /// <param name="strFuncBlock">
      /// Function block name
      /// </param>
      /// <param name="strPropertyName">
      /// Property name
      /// </param>
      public virtual int GetFBCPNumericValue (string strFuncBlock, string strPropertyName) 
         {
         // Base class method: not implemented.
         return 0;
         }

      /// <summary>
      /// Sets a numeric value of a function block property.
      /// </summary>
      /// <param name="strFuncBlock">
      /// Function block name
      /// </param>
      /// <param name="strPropertyName">
      /// Property name
      /// </param>
      /// <param name="iValue">
      /// New value
      /// </param>
      public virtual void SetFBCPNumericValue (string strFuncBlock, string strPropertyName, int iValue) 
         {
         // Base class method: not implemented.
         }
      
      /// <summary>
      /// Gets a value of a function block property.
      /// </summary>
      /// <param name="strFuncBlock">
      /// Function block name
      /// </param>
      /// <param name="strPropertyName">
      /// Property name
      /// </param>
      public virtual string GetFBCPValue (string strFuncBlock, string strPropertyName) 
         {
         // Base class method: not implemented.
         return "";
         }

      /// <summary>
      /// Sets a value of a function block property.
      /// </summary>
      /// <param name="strFuncBlock">
      /// Function block name
      /// </param>
      /// <param name="strPropertyName">
      /// Property name
      /// </param>
      /// <param name="strValue">
      /// New value
      /// </param>
      public virtual void SetFBCPValue (string strFuncBlock, string strPropertyName, string strValue) 
         {
         // Base class method: not implemented.
         }
      
      /// <summary>
      /// Reads a value from the designated device.
      /// </summary>
      /// <returns>
      /// String value
      /// </returns>
      /// <param name="eProperty">
      /// Standard device property
      /// </param>
      public virtual string ReadProperty (DEVICE_PROPERTY eProperty)
         {
         // Base class method: not implemented.
         return "";
         }

      /// <summary>
      /// Writes a property value to the designated device.
      /// </summary>
      /// <param name="eProperty">
      /// Standard device property
      /// </param>
      /// <param name="strValue">
      /// String value
      /// </param>
      public virtual void WriteProperty (DEVICE_PROPERTY eProperty, string strValue)
         {
         // Base class method: not implemented.
         }
      

      // SECTION: Metering specialization ----------------------

      /// <summary>
      /// Reads the BACnet Binary Input object value (TRUE/FALSE).
      /// </summary>

      /// <param name="iObject">
      /// BACnet object instance number
      /// </param>
      /// <returns>
      /// Boolean value
      /// </returns>

      public virtual bool ReadBinaryInput (uint iObject)
         {
         // Base class method: not implemented.
         return false;
         }

      /// <summary>
      /// Reads the BACnet Binary Value object value (TRUE/FALSE).
      /// </summary>

      /// <param name="iObject">
      /// BACnet object instance number
      /// </param>
      /// <returns>
      /// Boolean value
      /// </returns>

      public virtual bool ReadBinaryValue (uint iObject)
         {
         // Base class method: not implemented.
         return false;
         }

      /// <summary>
      /// Reads the BACnet Analog Input object value as a float.
      /// </summary>

      /// <param name="iObject">
      /// BACnet object instance number
      /// </param>
      /// <returns>
      /// Float value
      /// </returns>

      public virtual float ReadAnalogInput (uint iObject)
         {
         // Base class method: not implemented.
         return 0;
         }

      /// <summary>
      /// Reads the BACnet Analog Value object value as a float.
      /// </summary>

      /// <param name="iObject">
      /// BACnet object instance number
      /// </param>
      /// <returns>
      /// Float value
      /// </returns>

      public virtual float ReadAnalogValue (uint iObject)
         {
         // Base class method: not implemented.
         return 0;
         }

      /// <summary>
      /// Writes a value to the BACnet Analog Value object as a float.
      /// </summary>

      /// <param name="iObject">
      /// BACnet object instance number
      /// </param>
      /// <param name="fValue">
      /// Float value
      /// </param>

      public virtual void WriteAnalogValue (uint iObject, float fValue)
         {
         // Base class method: not implemented.
         }

      /// <summary>
      /// Reads an accumulated value from the designated meter object.
      /// </summary>

      /// <param name="iObject">
      /// Instance number of the object to read
      /// </param>
      /// <returns>
      /// Float value
      /// </returns>

      public virtual float ReadAccumulatedValue (uint iObject)
         {
         // Base class method: not implemented.
         return 0;
         }

      /// <summary>
      /// Reads a pulse converter value.
      /// </summary>
      /// <returns>
      /// Pulse converter value
      /// </returns>

      public virtual int ReadPulseConverter (uint iObject)
         {
         // Base class method: not implemented.
         return 0;
         }
      
      /// <summary>
      /// Sets the date/time into the meter to the current system clock time.
      /// </summary>
      
      public virtual void SetDateTime ()
         {
         // Base class method: not implemented.
         }
      
      /// <summary>
      /// Reads the date/time from the meter and returns it.
      /// </summary>
      /// <returns>
      /// Current meter date and time
      /// </returns>

      public virtual DateTime ReadDateTime ()
         {
         // Base class method: not implemented.
         return DateTime.MinValue;
         }
      
      /// <summary>
      /// Fetches a list of all log objects in the meter.
      /// </summary>

      public virtual string FetchObjectList ()
         {
         // Base class method: not implemented.
         return "";
         }
      
      /// <summary>
      /// Fetches data from a log object.
      /// </summary>

      public virtual string FetchLogData (uint iObject)
         {
         // Base class method: not implemented.
         return "";
         }
      
      /// <summary>
      /// Fetches data from a log object and writes it into a list-box window.
      /// </summary>

      public virtual void FetchLogData (uint iObject, IntPtr hListBox)
         {
         // Base class method: not implemented.
         }

      /// <summary>
      /// Enables/disables the DAQ buffer operation.
      /// </summary>

      public virtual bool DAQ_Enabled
         {
         get
            {
            // Base class method: not implemented.
            return false;
            }
         set
            {
            // Base class method: not implemented.
            }
         }
      
      /// <summary>
      /// Loads buffer with loop data.
      /// </summary>
      /// <param name="fSampleRate">
      /// Sampling rate (Hz)
      /// </param>
      /// <param name="iBufferSize">
      /// Buffer size (samples)
      /// </param>
      /// <param name="fData">
      /// Array of buffer data to be loaded (samples x Channel0-3)
      /// </param>

      public virtual void DAQ_LoadBuffer (double fSampleRate, int iBufferSize, double[,] fData)
         {
         // Base class method: not implemented.
         }

      /// <summary>
      /// Reads maximum sample rate as a function of the clock frequency.
      /// </summary>
      /// <returns>
      /// Maximum sample rate (Hz)
      /// </returns>
      /// <param name="iClockFreq">
      /// Clock frequency (MHz)
      /// </param>
      /// <param name="iMaxSamplesPerCycle">
      /// Maximum number of samples per cycle allowed for instrument
      /// </param>

      public virtual double DAQ_GetMaxSampleRate (int iClockFreq, int iMaxSamplesPerCycle)
         {
         // Base class method: not implemented.
         return 0;
         }
      
      /// <summary>
      /// Reads digital meter input line values (none).
      /// </summary>
      /// <returns>
      /// Digital inputs byte value, bit=1
      /// </returns>

      public virtual byte DAQ_ReadDigitalInputs ()
         {
         // Base class method: not implemented.
         return 0;
         }
      
      /// <summary>
      /// Writes digital meter output line values (none).
      /// </summary>
      /// <param name="iValue">
      /// Digital outputs byte value, set bits to energize line(s)
      /// </param>

      public virtual void DAQ_WriteDigitalOutputs (byte iValue)
         {
         // Base class method: not implemented.
         }
      
      /// <summary>
      /// Opens the designated counter for reading.
      /// </summary>
      /// <param name="iCounter">
      /// Counter number [0-1]
      /// </param>
      /// <param name="iSlope">
      /// Counter slope EDGE_RISING=1 or EDGE_FALLING=2 or BOTH_EDGES=3
      /// </param>

      public virtual void DAQ_OpenCounter (int iCounter, int iSlope)
         {
         // Base class method: not implemented.
         }
      
      /// <summary>
      /// Closes the designated counter.
      /// </summary>
      /// <param name="iCounter">
      /// Counter number [0-1]
      /// </param>

      public virtual void DAQ_CloseCounter (int iCounter)
         {
         // Base class method: not implemented.
         }
      
      /// <summary>
      /// Reads new value from the designated counter.
      /// </summary>
      /// <param name="iCounter">
      /// Counter number [0-1]
      /// </param>
      /// <returns>
      /// New 32-bit unsigned integer value, adjusted for any wrap-around
      /// </returns>
     
      public virtual uint DAQ_ReadCounter (int iCounter)
         {
         // Base class method: not implemented.
         return 0;
         }
      
      // SECTION: Mechanics methods -------------------------------------

      /// <summary>
      /// Writes a single-byte value to a single-byte command register.
      /// </summary>
      /// <param name="strRegister">
      /// Name or designation of the register
      /// </param>
      /// <param name="iData">
      /// Byte value to be written
      /// </param>

      public void WriteRegister (string strRegister, byte iData)            // immediate effect
         {
         // The register value is sent as a plain decimal after a space, for example "REG 5".
         SendCommand (strRegister + " " + iData.ToString("0"));
         }

      /// <summary>
      /// Writes a boolean value to a specially-defined command.
      /// </summary>
      /// <param name="strCommand">
      /// Name or designation of the command
      /// </param>
      /// <param name="bState">
      /// Boolean value to be written
      /// </param>

      public void WriteBoolean (string strCommand, bool bState)      // immediate effect
         {
         // Booleans are sent as the words ON and OFF, not as 1 and 0.
         SendCommand (strCommand + " " + (bState ? "ON" : "OFF"));
         }
      
      /// <summary>
      /// Reads a boolean value to a specially-defined query. Assumes queries with
      /// responses that converge to integer values of 1 or 0.
      /// </summary>
      /// <param name="strQuery">
      /// Name or designation of the query
      /// </param>
      /// <returns>
      /// Boolean value that was read
      /// </returns>

      public bool ReadBoolean (string strQuery)          // assume integer value (1/0)
         {
         int iResponse;
         // The reply goes through ReadString, so quotes and spaces are removed before parsing.
         // Only exactly 1 or 0 is accepted, and any other integer throws.
         string strResponse = ReadString (strQuery);
         if (int.TryParse (strResponse, out iResponse))
            {
            if (iResponse == 1)
               return true;
            else if (iResponse == 0)
               return false;
            else
               throw new InterfaceException
                  (IO_EXC.InvalidResponse,
                  "Query= \"" + strQuery +
                  "\", Reply= \"" + strResponse +
                  "\", Non-boolean");
            }
         else
            throw new InterfaceException
               (IO_EXC.InvalidResponse,
               "Query= \"" + strQuery +
               "\", Reply= \"" + strResponse +
               "\", Non-integer");
         }

      /// <summary>
      /// Reads a boolean value from a specially-defined query.
      /// Assumes response fields match defined strTrue or strFalse.
      /// </summary>
      /// <param name="strQuery">
      /// Name or designation of the query
      /// </param>
      /// <param name="strTrue">
      /// Reply string that designates TRUE value
      /// </param>
      /// <param name="strFalse">
      /// Reply string that designates FALSE value
      /// </param>
      /// <returns>
      /// Boolean value that was read
      /// </returns>

      public bool ReadBoolean (string strQuery, string strMatch)       // compare exact string
         {
         // An exact, case-sensitive match. Any other reply gives false instead of an error.
         return (ReadString (strQuery).Equals (strMatch));
         }
      public bool ReadBoolean (string strQuery, string strTrue, string strFalse)
         {
         string strResponse = ReadString (strQuery);
         // strTrue is tested first, so when both strings are equal the result is always true.
         if (strResponse.Equals (strTrue))
            return true;
         else if (strResponse.Equals (strFalse))
            return false;
         else
            throw new InterfaceException
               (IO_EXC.InvalidResponse,
               "Query= \"" + strQuery +
               "\", Reply= \"" + strResponse +
               "\", No match for \"" + strTrue + "|" + strFalse + "\"");
         }

      /// <summary>
      /// Reads an 8-bit register value from a specially-defined query.
      /// </summary>
      /// <param name="strQuery">
      /// Name or designation of the query
      /// </param>
      /// <returns>
      /// Byte value that was read
      /// </returns>
      
      public byte ReadRegister (string strQuery)     // returns byte value
         {
         byte iResponse;
         string strResponse = ReadString (strQuery);
         // The reply must be a decimal integer from 0 to 255. Hex replies or out-of-range values
         // throw.
         if (byte.TryParse (strResponse, out iResponse))
            return iResponse;
         else
            throw new InterfaceException
               (IO_EXC.InvalidResponse,
               "Query= \"" + strQuery +
               "\", Reply= \"" + strResponse +
               "\", Not an 8-bit value");
         }

      /// <summary>
      /// Reads an single numeric value from a defined query.
      /// </summary>
      /// <param name="strQuery">Numeric value message</param>
      /// <returns>Numeric value that was read</returns>

      public decimal ReadNumericValue (string strQuery)        // assume decimal number value
         {
         string strResponse = ReadString (strQuery);
         try
            {
            // Parsing goes through float first, so only about 7 significant digits survive. For
            // example "123456789" comes back as 123456800. The parse uses the current culture.
            return Convert.ToDecimal (Convert.ToSingle(strResponse));
            }
         catch
            {
            throw new InterfaceException
               (IO_EXC.InvalidResponse,
               "Query= \"" + strQuery +
               "\", Reply= \"" + strResponse +
               "\", Non-numeric");
            }
         }

      /// <summary>
      /// Reads an single listing of numeric values from a defined query.
      /// </summary>
      /// <param name="strQuery">Numeric list message</param>
      /// <returns>Numeric list that was read</returns>

      public decimal[] ReadNumericList (string strQuery)        // assume decimal number value
         {
         string[] strResponse;
         decimal[] iResponse = null;

         strResponse = ReadStringList (strQuery);
         // Any element that fails to parse discards the whole list with one error that does not
         // name the bad element.
         iResponse = new decimal[strResponse.Length];
         try
            {
            for (int i = 0; i < strResponse.Length; i++)
               iResponse[i] = Convert.ToDecimal (Convert.ToSingle(strResponse[i]));
            }
         catch
            {
            throw new InterfaceException
               (IO_EXC.InvalidResponse,
               "Query= \"" + strQuery + "\", Invalid numeric list");
            }
         return iResponse;
         }

      /// <summary>
      /// Reads a string from a defined query.
      /// </summary>
      /// <param name="strQuery">String value message</param>
      /// <returns>String value that was read</returns>
      
      public string ReadString (string strQuery)
         {
         string strResult = SendQuery (strQuery);
         // Only leading and trailing double quotes are removed before trimming. Whitespace outside
         // the quotes stops them from being stripped.
         strResult = strResult.TrimStart ('"');
         strResult = strResult.TrimEnd ('"');
         return strResult.Trim();
         }

      /// <summary>
      /// Reads a string from a defined query.
      /// </summary>
      /// <param name="strQuery">String value message</param>
      /// <returns>String listing that was read</returns>
      
      public string[] ReadStringList (string strQuery)
         {
         string[] strResults;
         string strResult = SendQuery (strQuery);
         // Both comma and semicolon separate items. Quoted items that contain a separator are
         // split anyway, and an empty reply gives a one-element array holding "".
         strResults = strResult.Split (',',';');
         for (int i = 0; i < strResults.Length; i++)
            {
            strResults[i] = strResults[i].TrimStart ('"');
            // Each item has its quotes removed and is then trimmed, the same way ReadString cleans
            // a single reply.
            strResults[i] = strResults[i].TrimEnd ('"').Trim();
            }
         return strResults;
         }
      }

   /// <summary>
   /// UDP socket access utilities.
   /// </summary>

   public class UDP_Socket : Interface, IDisposable
      {
      private System.Net.Sockets.UdpClient udpGateway;
      private IAsyncResult asyncResult;
      /// <summary>
      /// The read timeout in milliseconds, taken from the constructor.
      /// </summary>
      private int iReadTimeout;
      const int TIME_DECREMENT = 50;

      /// <summary>
      /// Constructor for standalone UDP gateway.
      /// </summary>
      ///<param name="strIPAddress">
      ///Remote host address
      ///</param>
      ///<param name="iPort">
      ///Remote port number
      ///</param>
      ///<param name="iReadTimeout">
      ///Read timeout (ms)
      ///</param>
      
      public UDP_Socket (string strIPAddress, int iPort, int iReadTimeout)
         {
         // UdpClient with a host and port connects to that remote endpoint, so later sends need no
         // address.
         udpGateway = new System.Net.Sockets.UdpClient (strIPAddress, iPort);
         this.iReadTimeout = iReadTimeout;
         PortID = "UDP";
         // Called before any IOEvent handler can be attached, so the message is stored and
         // reported later by SetEventHandler.
         PortOpenHandler ("Socket");
         eInterface = INTERFACE.Socket;
         }

      /// <summary>
      /// The socket is built from the address, port and read timeout of the parameters object. Its
      /// EOL and write timeout are not used.
      /// </summary>
      public UDP_Socket (TCPSocketParameters objParameters)
         {
         udpGateway = new System.Net.Sockets.UdpClient 
            (objParameters.IPAddress, objParameters.Port);
         iReadTimeout = objParameters.ReadTimeout;
         PortID = "UDP";
         PortOpenHandler ("Socket");
         eInterface = INTERFACE.Socket;
         }
      
      /// <summary>
      /// Releases dynamic (heap) memory resources for termination or shutdown.
      /// </summary>
      
      public override void Dispose()
         {
         // Close is followed by a Closed event. The field is not cleared, so a second Dispose
         // closes and reports again.
         if (udpGateway != null)
            {
            udpGateway.Close();
            PortCloseHandler();
            }
         }
      
      public override void WriteBytes (params byte[] lstDataBytes)      // write bytes to socket
         {
         // A short write is an error for this overload, and the caller gets an exception instead
         // of a count.
         uint iCount = (uint)lstDataBytes.Length;
         if (WriteBytes (lstDataBytes, 0, iCount) < iCount)
            throw new InterfaceException (IO_EXC.TxFailure);
         }
      
      public override uint WriteBytes (byte[] lstDataBytes, uint iOffset, uint iCount)
         {                                            // write bytes to socket
         PortTxHandler (lstDataBytes, iOffset, iCount);
         // Send takes no offset, so a span that does not start at the array start is copied out first.
         byte[] lstSendBytes = lstDataBytes;
         if (iOffset != 0)
            {
            lstSendBytes = new byte[iCount];
            Array.Copy (lstDataBytes, iOffset, lstSendBytes, 0, iCount);
            }
         udpGateway.Send (lstSendBytes, (int)iCount);
         return iCount;
         }
      
      public override byte[] ReadBytes (uint iCount, int iTimeout = 0)  // read bytes from socket     
         {
         byte[] iDataBuffer = new byte[iCount];
         // Fewer bytes than requested is treated as a timeout.
         if (ReadBytes (iDataBuffer, 0, iCount, iTimeout) < iCount)
            throw new InterfaceException (IO_EXC.Timeout);
         return iDataBuffer;
         }
      
      public override uint ReadBytes (byte[] lstDataBytes, uint iOffset, uint iCount, int iTimeoutIn = 0)
         {
         int iTimeout;
         uint iBytesRead;

         // An explicit positive timeout wins. Otherwise the pending boost is used up, which is 0
         // when none was set.
         iTimeout = iTimeoutIn;              // uses parameter, otherwise boost
         if (iTimeout <= 0)                 
            iTimeout = TimeoutBoost;      
         
         byte[] iBuffer = new byte[iCount];          // read into local buffer
         iBytesRead = 0;
         // The intercept and log see the local buffer at iOffset with the count actually read,
         // here zero bytes.
         PortRxHandler (iBuffer, iOffset, iBytesRead);         
         Array.Copy (iBuffer, 0, lstDataBytes, iOffset, iBytesRead);
         return iBytesRead;
         }
      }


   /// <summary>
   /// Provides serial port ID parameters that can be serialized through
   /// one- or two-data-member versions of constructor.
   /// </summary>

   [Serializable]
   public class SerialPortID : IComparable
      {
      private string strName;
      private string strDescription;
      
      public SerialPortID ()
         {
         strName = "";
         strDescription = "";
         }
      public SerialPortID (string strName)
         {
         this.strName = strName;
         strDescription = "";
         }
      public SerialPortID (string strName, string strDescription)
         {
         this.strName = strName;
         this.strDescription = strDescription;
         }
      /// <summary>
      /// A null source leaves both fields null rather than empty, unlike the other constructors.
      /// </summary>
      public SerialPortID (SerialPortID objPort)
         {
         if (objPort != null)
            {
            strName = objPort.strName;
            strDescription = objPort.strDescription;
            }
         }
         
      public string Name
         {
         get { return strName; }
         }
      /// <summary>
      /// Gets COM number
      /// </summary>
      public int Number
         {
         get
            {
            int iCount;
            // The first three characters are skipped as the prefix, so "COM12" gives 12. A name
            // with no numeric tail, or one of three characters or fewer, gives 0.
            if (strName.Length > 3)
               if (Int32.TryParse (strName.Substring(3), out iCount))
                  return iCount;
            return 0;
            }
         }
      public string Description
         {
         get { return strDescription; }
         set { strDescription = value; }
         }
      /// <summary>
      /// Ordering compares COM numbers only. Names with no number after the first three characters
      /// all sort as 0.
      /// </summary>
      public int CompareTo (object obj)
         {
         if (obj == null) return 1;
         if (!(obj is SerialPortID)) throw new ArgumentException();
         return Number - ((SerialPortID)obj).Number;
         }
      /// <summary>
      /// Equality uses the full name while GetHashCode uses the parsed number. Equal names always
      /// give equal numbers, so hashing stays consistent with Equals.
      /// </summary>
      public override bool Equals (object obj)
         {
         return obj is SerialPortID && strName == ((SerialPortID)obj).strName;
         }
      public override int GetHashCode ()
         {
         return Number;
         }
      public override string ToString()
         {
         if (strName == "")
            return "<none>";
         else if (strDescription == "")
            return "COM " + Number.ToString ("00");
         else
            return "COM " + Number.ToString ("00") + " (" + strDescription + ")";
         }
      }

   /// <summary>
   /// Provides serial port read/write methods and channel count management.
   /// </summary>

   public class SerialPort2 : System.IO.Ports.SerialPort
      {
      /// <summary>
      /// Constructor for serial communication.
      /// </summary>
      ///<param name="strPortName">
      ///Serial COM port name (e.g., COM1...)
      ///</param>
      
      public SerialPort2 (string strPortName) : base (strPortName)
         {
         iChannelCount = 0;
         }

      /// <summary>
      /// This function opens a channel count handle to an existing COM port,
      /// verifying that parameters match, otherwise causing error condition.
      /// </summary>

      public void OpenChannel (SerialPortParameters objParameters)
         {
         // The EOL setting may spell the line end as "CR" and "LF". For example "CRLF" becomes
         // "\r\n" before it is used as NewLine or compared with it.
         string strNewLine = objParameters.EOL;
         strNewLine = strNewLine.Replace ("CR", "\r");
         strNewLine = strNewLine.Replace ("LF", "\n");
         if (IsOpen)
            {
            // An open port is shared only when every frame and line setting matches; a mismatch
            // throws rather than quietly reconfiguring a port another user already relies on. The
            // EOL text is compared after the CR/LF substitution, so "CRLF" and "\r\n" count as the
            // same setting.
            if (BaudRate != objParameters.BitRate ||
               (DataBits==7) != objParameters.DataBits7 ||
               (StopBits==System.IO.Ports.StopBits.Two) != objParameters.StopBits2 ||
               Parity != (System.IO.Ports.Parity)objParameters.Parity ||
               RtsEnable != objParameters.RTSEnable ||
               (DtrEnable != objParameters.DTREnable && objParameters.Handshake != HANDSHAKE.DtrDsr) ||
               ((Handshake != System.IO.Ports.Handshake.None || (objParameters.Handshake != HANDSHAKE.None && objParameters.Handshake != HANDSHAKE.DtrDsr)) &&
               (Handshake != System.IO.Ports.Handshake.RequestToSend || objParameters.Handshake != HANDSHAKE.RtsCts) &&
               (Handshake != System.IO.Ports.Handshake.XOnXOff || objParameters.Handshake != HANDSHAKE.XonXoff)) ||
               NewLine != strNewLine)
               throw new Exception ("Unable to open channel due to conflicting parameters.");
            // Each matching caller adds one handle, and each must call CloseChannel once. The port
            // closes only when the count drops back to zero.
            iChannelCount++;
            return;
            }
         BaudRate = objParameters.BitRate;      // set-up serial port
         DataBits = (objParameters.DataBits7) ? 7 : 8;
         Parity = (System.IO.Ports.Parity)objParameters.Parity;
         StopBits = (objParameters.StopBits2) ?
            System.IO.Ports.StopBits.Two : System.IO.Ports.StopBits.One;
         switch (objParameters.Handshake)
            {
            case HANDSHAKE.None:
               Handshake = System.IO.Ports.Handshake.None;
               break;
            case HANDSHAKE.XonXoff:
               Handshake = System.IO.Ports.Handshake.XOnXOff;
               break;
            case HANDSHAKE.RtsCts:
               Handshake = System.IO.Ports.Handshake.RequestToSend;
               break;
            // DTR/DSR is not a Handshake value, so it is emulated by setting no hardware handshake
            // and raising DTR directly.
            case HANDSHAKE.DtrDsr:	
					// Framework v1.1 bug? supports DTR/DSR Handshake by applying
					// DtrEnable after a handshaking property has been specified.
               Handshake = System.IO.Ports.Handshake.None;
               DtrEnable = true;
               break;
            }
         NewLine = strNewLine;
         WriteTimeout = objParameters.WriteTimeout;
         ReadTimeout = objParameters.ReadTimeout;
         // In RTS/CTS mode the driver controls RTS, so the manual RTSEnable setting is applied
         // only in the other modes. DTR is treated the same way under DTR/DSR.
         if (objParameters.Handshake != HANDSHAKE.RtsCts)
            RtsEnable = objParameters.RTSEnable;      // manual control
         if (objParameters.Handshake != HANDSHAKE.DtrDsr)
            DtrEnable = objParameters.DTREnable;      // manual control
         // Every setting above is applied before Open. The count is set to 1 only after Open
         // returns, so a failed open leaves no handle counted.
         Open();
         iChannelCount = 1;  // handle count
         }

      /// <summary>
      /// Opens serial port channel(s) based on initial open and channel count.
      /// </summary>
      
      public void OpenChannel ()
         {
         // Reopening a closed port clears any stale count first, so the count is always exactly 1
         // after a fresh open.
         if (!IsOpen)
            {
            iChannelCount = 0;
            Open();
            iChannelCount = 1;  // handle count
            }
         else
            {
            iChannelCount++;
            }
         }

      /// <summary>
      /// Closes serial port connection.
      /// </summary>

      public void CloseChannel ()
         {
         // Extra calls that push the count below zero are clamped back to 0. The port is closed
         // once, when the last handle is released.
         iChannelCount--;
         if (iChannelCount <= 0)
            {
            iChannelCount = 0;
            if (IsOpen)
               {
               Close();
               }
            }
         }

      private int iChannelCount;
      }

   /// <summary>
   /// Provides serial port configuration parameters.
   /// </summary>
   
   [Serializable]
   public class SerialPortParameters
      {
      /// <summary>
      /// Defaults are 9600 baud with a LF line end. The other fields take their declared or type
      /// defaults.
      /// </summary>
      public SerialPortParameters ()
         {
         BitRate = 9600;
         EOL = "\n";
         }
      public SerialPortParameters (SerialPortParameters objParams)
         {
         BitRate = objParams.BitRate;
         DataBits7 = objParams.DataBits7;
         Parity = objParams.Parity;
         StopBits2 = objParams.StopBits2;
         Handshake = objParams.Handshake;
         EOL = objParams.EOL;
         WriteTimeout = objParams.WriteTimeout;
         ReadTimeout = objParams.ReadTimeout;
         RTSEnable = objParams.RTSEnable;
         DTREnable = objParams.DTREnable;
         }

      public string Protocol
         {
         get
            {
            // The protocol is written as three characters, for example "8N1": data bits, the first
            // letter of the parity name, then stop bits.
            return
               ((DataBits7 ? "7" : "8")
               + Parity.ToString().Substring (0, 1)      // use one character (N/O/E)
               + (StopBits2 ? "2" : "1"));
            }
         set
            {
            // The setter expects at least three characters and throws IndexOutOfRangeException on
            // shorter text. Any first character other than '7' means 8 bits, any third other than
            // '2' means 1 stop bit, and an unknown parity letter leaves Parity unchanged.
            DataBits7 = (value[0] == '7');
            switch (value[1])
               {
               case 'N':
               case 'n':
                  Parity = PARITY.None;
                  break;
               case 'E':
               case 'e':
                  Parity = PARITY.Even;
                  break;
               case 'O':
               case 'o':
                  Parity = PARITY.Odd;
                  break;
               }
            StopBits2 = (value[2] == '2');
            }
         }

      public int BitRate;                 // serial bit rate (baud)
      public bool DataBits7;              // serial character frame specification (true=7 bits, false=8 bits)
      public PARITY Parity;               // serial character frame specification
      public bool StopBits2;              // serial character frame specification (true=2 stop bits, false=1 stop bit)
      public HANDSHAKE Handshake;         // serial uplink protocol selection
      public string EOL;                  // serial communication end-of-line character(s) [^m, ^j]
      public int WriteTimeout = 500;      // serial port write timeout (ms) [500]
      public int ReadTimeout = 1000;      // serial port read timeout (ms) [1000]
      public bool RTSEnable;              // assert RTS (if RTS/CTS handshake = false)
      public bool DTREnable;              // assert DTR (if RTS/CTS handshake = false WITHOUT DTR/DSR handshaking)

      /// <summary>
      /// returns whether the passed parameter's values equal the current object's.
      /// </summary>
      /// <param name="obj">The compared object; must be a SerialPortsParameters object.</param>
      /// <returns>true if all values are equal with the current object's settings, false otherwise</returns>
      public override bool Equals(object obj)
        {
            // Every field is compared, timeouts included, which is stricter than the sharing check
            // in OpenChannel. GetHashCode is not overridden here.
            if (obj is SerialPortParameters)
            {
                SerialPortParameters objParameters = (SerialPortParameters) obj;
                if (objParameters.BitRate == this.BitRate
                    && objParameters.DataBits7 == this.DataBits7
                    && objParameters.Parity == this.Parity
                    && objParameters.StopBits2 == this.StopBits2
                    && objParameters.Handshake == this.Handshake
                    && objParameters.EOL == this.EOL
                    && objParameters.RTSEnable == this.RTSEnable
                    && objParameters.DTREnable == this.DTREnable
                    && objParameters.WriteTimeout == this.WriteTimeout
                    && objParameters.ReadTimeout == this.ReadTimeout)
                {
                    return true;
                }
            }
            return false;
        }
      }
   }
