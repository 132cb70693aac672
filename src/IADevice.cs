using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Timers;
using System.ComponentModel;
using System.Management;

using System.Reflection;
using System.Globalization;

namespace ZALRARIA
{
    /// <summary>
    /// Wraps one module, or one COM port acting as a hub for several modules. Capabilities and
    /// command formats come from the device dictionary entry that matches Name. All I/O goes
    /// through the raw* fields: a write fills them and then sends, and a read sends and then parses
    /// into them.
    /// </summary>
    public class IADevice
    {
        /* 
       * Module: IA HAL
       * Description: This library contains the base classes for connecting to IA Devices.  
       * 
       * 
       * Notes:
       * There are times during the communication when the component and the device are out of sync.  This
       * is not detected, or, handled.
       * that out of sync operation is not handled by the IA HAL
       * 
       */
        #region Constructor(s)
        public IADevice()
        {
            // m_Name is "" at this point, so the parameterless constructor never initialises
            // anything. Set Name afterwards, or use the string constructor.
            if (m_Name != "" && m_Name != null)
            {
                IADeviceInit(m_Name);
            }
        }


        /// <summary>
        /// Names containing "COM" are ports, not dictionary devices, so no lookup is done for them.
        /// A port object has no dictionary entry, and the channel-count getters return 0 for it.
        /// </summary>
        internal void IADeviceInit(string deviceName)
        {
            m_Name = deviceName;
            ComDevice = null;

            // communicationLock is static and shared by every instance. It must be created once and
            // never replaced, or instances stop seeing each other's locks.
            if( communicationLock == null )
                communicationLock = new List<string>();

            AttachedDevices = new List<IADevice>();

            // Any dictionary name containing "COM" would also be treated as a port and skipped.
            if (deviceName.IndexOf("COM") < 0)
            {
                iaInitDevice(deviceName);
            }

            
            
        }

        public IADevice(string deviceName)
        {
            IADeviceInit(deviceName);
        }

        #endregion

        #region Destructor(s)

        /// <summary>
        /// The finalizer closes the port only through an object whose Name contains "COM". Device
        /// objects that share the same SerialPort leave it alone.
        /// </summary>
        ~IADevice()
        {
            if (Name != null && Name.IndexOf("COM") >= 0 && m_comm != null)
            {
                try
                {
                    // Close and Dispose run only when the port is still open.
                    if (m_comm.IsOpen)
                    {
                        m_comm.Close();
                        m_comm.Dispose();
                    }
                }
                catch
                {
                    // An exception could be thrown if the user logged off.
                }

            }
        }

        #endregion

        #region Internal Variables

        /// <summary>
        /// default(DateTime) lies far in the past, so the first read always goes to the device.
        /// </summary>
        private DateTime m_lastDIRead = default(DateTime);
        private DateTime m_lastDORead = default(DateTime);

        private string m_Name = "";
        private bool m_HasDigitalInput;
        private bool m_HasDigitalOutput;
        private bool m_HasAnalogInput;
        private bool m_HasAnalogOutput;
        private bool m_HasCounter;
        private DeviceTypes m_Type;
        private string m_Description = "";
        private string m_Version = "";
        private string m_Port = "";
        private string m_Address = "";
        private string m_Nick = "";
        private string m_SerialAddress = "";
        private int m_Mode = 0;
        internal string m_UniqueID = "";
        internal bool m_responsive = true;
        private Device m_dictionaryObj;
        private string commandDI = "";
        private string commandDO = "";
        private string commandDIO = "";
        private string commandRDO = "";
        private string commandAI = "";
        private string commandAO = "";
        private string commandCN = "";
        private string responseDI = "";
        private string responseDO = "";
        private string responseDIO = "";
        private string responseRDO = "";
        private string responseAI = "";
        private string responseAO = "";
        private string responseCN = "";
        private UInt64 rawDIval = 0;
        private UInt64 rawDOval = 0;
        private UInt64 rawAIval = 0;
        private UInt64 rawAOval = 0;
        private UInt64 rawCNval = 0;
        private UInt64 rawGeneral = 0;

        /// <summary>
        /// Kept as the range for addresses in one byte, 0 to 255.
        /// </summary>
        internal int rangeFrom = 0;
        internal int rangeTo = 255;


        /// <summary>
        /// In milliseconds. It is used as the settle wait after each send and between serial polls,
        /// not as a socket timeout.
        /// </summary>
        private int m_Timeout = 20;


        public bool IsComPort = false;
        internal IADevice ComDevice = null; // pointer to a class that represents a COM port /Hub/, will return null if not applicable
        internal List<IADevice> AttachedDevices; // list of devices attached to the same COM Hub, this list will be empty if not applicable.

        internal SerialPort m_comm;
        internal BackgroundWorker COMThread;
        internal bool isCOMLocked = false;
        /// <summary>
        /// Holds port names (for example "COM3") or IP strings that have a transfer in progress. A
        /// second caller gets IA_ERROR_DEVICE_BUSY at once instead of waiting. The check and the Add
        /// are made under a lock on the list, so that they are atomic across threads.
        /// </summary>
        private static List<string> communicationLock;




        #region Events
       
        /// <summary>
        /// See IA_DeviceDetectCallback
        /// A method or methods can have a handle to the event, and when the event occurs, all the methods attached 
        /// will be called.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
         public event ZALRARIA.IADeviceDetectionCompleted DevicesDetected;

       /// <summary>
       /// reference: IA_DeviceDetectionProgress
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
         public event IADeviceDetectionProgress Progress;

        #endregion

        #endregion

        #region Properties and Checks

        /// <summary>
        /// 
        /// </summary>
        public bool HasDigitalInput { get { return m_HasDigitalInput; } }

        public bool Responsive { get { return m_responsive; } }

        /// <summary>
        /// 
        /// </summary>
        public bool HasDigitalOutput { get { return m_HasDigitalOutput; } }

        /// <summary>
        /// 
        /// </summary>
        public bool HasAnalogInput { get { return m_HasAnalogInput; } }

        /// <summary>
        /// 
        /// </summary>
        public bool HasAnalogOutput { get { return m_HasAnalogOutput; } }
       
        /// <summary>
        /// 
        /// </summary>
        public bool HasCounter { get { return m_HasCounter; } }

        /// <summary>
        /// 
        /// </summary>
        public string Name
        {
            get
            {
               return m_Name;
            }
            set
            {
                m_Name = value;

                // once the name has been set - refresh the device capablities
                if (m_Name != null && m_Name != "")
                {
                    IADeviceInit(m_Name);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public string Version { get { return m_Version; } }

        /// <summary>
        /// Only call after Device Name is set
        /// </summary>
        public int getDIChannelCount
        {
            get
            {
                if (m_dictionaryObj != null)
                {
                    // m_Mode indexes IAModes. It is 0 in all shown code, so only the first mode is
                    // ever used.
                    return m_dictionaryObj.IAModes[m_Mode].DIChannelCount;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// 
        public int getDOChannelCount
        {
            get
            {
                if (m_dictionaryObj != null)
                {
                    return m_dictionaryObj.IAModes[m_Mode].DOChannelCount;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public int getAIChannelCount
        {
            get
            {
                if (m_dictionaryObj != null)
                {
                    return m_dictionaryObj.IAModes[m_Mode].AIChannelCount;
                }
                else
                {
                    return 0;
                }
            }
        }
         /// <summary>
        /// Only call after name has been set.
        /// </summary>
        public float getAIMinimum
        {
            get
            {
                if (m_dictionaryObj != null)
                {
                    return m_dictionaryObj.IAModes[m_Mode].RealRangeMin;
                }
                else
                {
                    return 0;
                }
            }
        }
       /// <summary>
        /// Only call after name has been set.
        /// </summary>
        public float getAIMaximum
        {
            get
            {
                if (m_dictionaryObj != null)
                {
                    return m_dictionaryObj.IAModes[m_Mode].RealRangeMax;
                }
                else
                {
                    return 0;
                }
            }
        }
          /// <summary>
        /// Only call after name has been set.
        /// </summary>
        public float getAOMinimum
        {
            get
            {
                if (m_dictionaryObj != null)
                {
                    // The AO limits return the same RealRange values as AI. Both come from the
                    // single mode entry.
                    return m_dictionaryObj.IAModes[m_Mode].RealRangeMin;
                }
                else
                {
                    return 0;
                }
            }
        }
       /// <summary>
        /// Only call after name has been set.
        /// </summary>
        public float getAOMaximum
        {
            get
            {
                if (m_dictionaryObj != null)
                {
                    return m_dictionaryObj.IAModes[m_Mode].RealRangeMax;
                }
                else
                {
                    return 0;
                }
            }
        }



        /// <summary>
        /// 
        /// </summary>
        /// 
        public int getAOChannelCount
        {
            get
            {
                if (m_dictionaryObj != null)
                {
                    return m_dictionaryObj.IAModes[m_Mode].AOChannelCount;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// 
        public int getCNChannelCount
        {
            get
            {
                if (m_dictionaryObj != null)
                {
                    return m_dictionaryObj.IAModes[m_Mode].CNChannelCount;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public DeviceTypes Interface { get { return m_Type; } set { m_Type = value; } }

        /// <summary>
        /// 
        /// </summary>
        public string Port { get { return m_Port; } set { m_Port = value; } }

        /// <summary>
        /// 
        /// </summary>
        public string Address { get { return m_Address; } set { m_Address = value; } }

        /// <summary>
        /// 
        /// </summary>
        public string NickName { get { return m_Nick; } set { m_Nick = value; } }

        /// <summary>
        /// 
        /// </summary>
        public string UniqueID { get { return m_UniqueID; } set { m_UniqueID = value; } }

        /// <summary>
        /// 
        /// </summary>
        public string Description { get { return m_Description; } set { m_Description = value; } }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public IAError OpenCommunicationPort()
        {
            IAError err = IAError.IA_OK;

            // A module has no port of its own, so the open is delegated to its ComDevice.
            // Execution then falls through and also runs the open below, using this object's
            // SerialCfg and m_comm.
            if (!IsComPort)
            {
                if (ComDevice != null)
                {
                    ComDevice.OpenCommunicationPort();
                }
                else
                {
                    return IAError.IA_ERROR_INVALID_COM_DEVICE;
                }
            }
            else
            {
                // IsComPort == True - 

                // try to grab the SerialPort object from any existing actual IA485 device attached to this COM device.
                // if no IA485 device exists, we will get null
                // Packaging the SerialPort with the IADevice will mass the common interface.
                foreach (var dev in AttachedDevices)
                {
                    // Reuses a SerialPort that an attached module already holds open, so that two
                    // SerialPort objects never try to own the same port.
                    if (dev.m_comm != null && dev.m_comm.IsOpen)
                    {
                        m_comm = dev.m_comm;
                    }
                }
            }

            // SerialCfg must name a port containing "COM". Otherwise nothing is opened. If
            // SerialCfg.Name is null, the IndexOf call throws.
            if (SerialCfg.Name.IndexOf("COM") < 0)
            {
                return IAError.IA_ERROR_INVALID_ATTRIBUTE;
            }
            try
            {
                if (m_comm == null)
                {
                    m_comm = new SerialPort();
                    // The sleeps around creating and opening the port give the driver time to
                    // settle. Removing them can make Open fail on slow adapters.
                    Thread.Sleep(50);
                }

                if (m_comm.IsOpen == false)
                {
                    m_comm.PortName = SerialCfg.Name;

                    m_comm.BaudRate = SerialCfg.Baud;

                    // defaults for IA Devices - must set afterwards the access function not provided.
                    m_comm.Handshake = Handshake.None;

                    // PortName and BaudRate can only be changed while the port is closed, which is
                    // why they are set only inside this branch.
                    Thread.Sleep(300);
                    m_comm.Open();
                    Thread.Sleep(300);

                    // A lone CR flushes any partial command the modules may have buffered before
                    // the first real command arrives.
                    m_comm.Write("\r");
                    // update all the collection of attached devices with the newly opened handle.
                    // this handle will have a timeout embedded with the baud rate.

                    for (int i = 0; i < AttachedDevices.Count; i++)
                    {
                        // each device will substitue this value if the device knows what it wants.
                        AttachedDevices[i].m_comm = m_comm;
                    }
                }
            }
            catch (Exception)
            {
                // Every failure, including a missing port or one already in use, is reported as
                // access denied.
                err = IAError.IA_ERROR_INVALID_COM_ACCESS_DENIED;
            }

            Thread.Sleep(200);
            return err;
        }
        /// <summary>
        /// 
        /// </summary>
        public IASerialCommCfg SerialCfg;

        /// <summary>
        /// Only a two-character hex string is stored, for example "0A" or "FF". A non-hex value is
        /// ignored and the old address is kept. Hex of any other length sets "00". With two hex
        /// digits the value is always 0 to 255, so the clamps never change it.
        /// </summary>
        public string SerialAddress
        {
            get { return m_SerialAddress; }
            set
            {
                int iAddress = 0;
                if (int.TryParse(value, System.Globalization.NumberStyles.HexNumber, CultureInfo.CurrentCulture, out iAddress))
                {
                    if (value.Length == 2)
                    {
                        if (iAddress > 255)
                            m_SerialAddress = "FF";
                        else if (iAddress < 0)
                            m_SerialAddress = "00";
                        else
                            m_SerialAddress = value;
                    }
                    else
                    {
                        m_SerialAddress = "00";
                    }
                }
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="deviceName"></param>
        internal void iaInitDevice(string deviceName)
        {
            m_Name = deviceName;  // the device name as it is known in the dictionary

            // A name with no dictionary entry throws IAException. The object is then left with its
            // name set but with no commands.
            m_dictionaryObj = getDeviceDictionary(deviceName);

            if (m_dictionaryObj == null)
                throw new IAException(IAError.IA_ERROR_DEVICE_DICTIONARY_INVALID);

            // if we throw an exception here - then the device dictionary we have does not support the passed device name

            m_Description = m_dictionaryObj.Description;
            if (m_Description == null)
                m_Description = "";

            // initDeviceFunctions must run before initCommandFormatAndResponse. Both read
            // IAModes[m_Mode] and require m_dictionaryObj to be non-null.
            initDeviceFunctions();

            initCommandFormatAndResponse();

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="deviceName"></param>
        /// <returns></returns>
        private Device getDeviceDictionary(string deviceName)
        {
            // A linear search by exact, case-sensitive name. The first match wins, so duplicate
            // names resolve to the earlier entry.
            if (IADictionary.DeviceDictionary != null)
            {
                for (int i = 0; i < IADictionary.DeviceDictionary.IADictionaryDevices.Count; i++)
                {
                    if (IADictionary.DeviceDictionary.IADictionaryDevices[i].Name == deviceName)
                    {
                        return IADictionary.DeviceDictionary.IADictionaryDevices[i];
                    }

                }

            }

            return null;
        }


        /// <summary>
        /// 
        /// </summary>
        private void initDeviceFunctions()
        {
            // The capability flags are derived only from the channel counts of the current mode.
            m_HasDigitalInput = m_dictionaryObj.IAModes[m_Mode].DIChannelCount > 0;
            m_HasDigitalOutput = m_dictionaryObj.IAModes[m_Mode].DOChannelCount > 0;
            m_HasAnalogInput = m_dictionaryObj.IAModes[m_Mode].AIChannelCount > 0;
            m_HasAnalogOutput = m_dictionaryObj.IAModes[m_Mode].AOChannelCount > 0;
            m_HasCounter = m_dictionaryObj.IAModes[m_Mode].CNChannelCount > 0;

        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="sOut"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        public IAError SendReceive(string sOut, ref string response)
        {
            IAError err = IAError.IA_OK;
            response = "";
            string baseCommPort = "";

            // The devices end every command with CR. One is appended only if the command has none
            // anywhere.
            if (sOut.IndexOf("\r") < 0)
                sOut += "\r";


            switch (Interface)
            {
                case DeviceTypes.Ethernet:
                    err = sendReceiveTcp(Address, sOut, Timeout, out response);
                    break;
                case DeviceTypes.Serial:
                case DeviceTypes.USB:
                    // Serial and USB transfers lock on the port name, so modules on one hub never
                    // talk over each other. Without a port or a ComDevice, the method returns
                    // IA_OK with an empty response.
                    if (IsComPort)
                        baseCommPort = Name;
                    else if (ComDevice != null)
                        baseCommPort = ComDevice.Name;
                    else
                        break;

                    // Check for concurrent access to serial port!!!!!!!
                    lock (communicationLock)
                    {
                        if (communicationLock.Contains(baseCommPort))
                        {
                            err = IAError.IA_ERROR_DEVICE_BUSY;
                            break;
                        }
                        // The Remove must follow the transfer on every path. sendReceiveSerial
                        // catches its own exceptions, so this Remove is reached.
                        communicationLock.Add(baseCommPort);
                    }
                    err = sendReceiveSerial(sOut, Timeout, out response);
                    lock (communicationLock)
                    {
                        communicationLock.Remove(baseCommPort);
                    }

                    break;
                default:
                    err = IAError.IA_ERROR_DEVICE_INTERFACE_NOT_SUPPORTED;
                    break;
            }


            return err;
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="command"></param>
        /// <param name="response"></param>
        /// <param name="ct"></param>
        /// <param name="optVal"></param>
        /// <returns></returns>
        private IAError performCommand(string command, ref string response, CommandTypes ct, int optVal = 0)
        {
            string fullCommand;
            string baseCommPort = "";

            IAError err = IAError.IA_OK;
            switch (Interface)
            {
                case DeviceTypes.Ethernet:
                    fullCommand = command;
                    if (fullCommand != "")
                    {
                        fullCommand = buildIA3000Command(fullCommand, ct, optVal);

                        if (fullCommand != "")
                        {
                            err = sendReceiveTcp(Address, fullCommand, Timeout, out response);
                            // No reply within the wait is a timeout, not a success.
                            if (err == IAError.IA_OK && response == "")
                                err = IAError.IA_ERROR_DEVICE_TIMEOUT;
                        }
                    }
                    break;
                case DeviceTypes.Serial:
                case DeviceTypes.USB:
                    fullCommand = command;
                    if (fullCommand != "")
                    {
                        fullCommand = buildIA3000Command(fullCommand, ct, optVal);
                        if (fullCommand != "")
                        {

                            if (IsComPort)
                                baseCommPort = Name;
                            else if (ComDevice != null)
                                baseCommPort = ComDevice.Name;
                            else
                                baseCommPort = "XXX";


                            lock (communicationLock)
                            {
                                if (communicationLock.Contains(baseCommPort))
                                {
                                    err = IAError.IA_ERROR_DEVICE_BUSY;
                                    break;
                                }
                                communicationLock.Add(baseCommPort);
                            }
                            err = sendReceiveSerial(fullCommand, Timeout, out response);
                            lock (communicationLock)
                            {
                                communicationLock.Remove(baseCommPort);
                            }
                            // No reply within the polls, or no open port, is a timeout, not a
                            // success.
                            if (err == IAError.IA_OK && response == "")
                                err = IAError.IA_ERROR_DEVICE_TIMEOUT;

                        }
                    }
                    break;
                default:
                    err = IAError.IA_ERROR_DEVICE_INTERFACE_NOT_SUPPORTED;
                    break;
            }

            return err;
        }

       
        /// <summary>
        /// Digital Input Read. Can map bits into individual IA Channel inputs using this method.
        /// </summary
        /// <param name="DIval"></param>
        /// <returns></returns>
        public IAError ReadDI(out UInt64 DIval)
        {
            string s = "";
            string commandUsed = "";
            IAError err = IAError.IA_OK;

            DIval = rawDIval;
            if (m_dictionaryObj.IAModes[m_Mode].DIChannelCount == 0)
            {
                err = IAError.IA_ERROR_DEVICE_DI_FUNCTION_NOT_SUPPORTED;
                return err;
            }

            if ((DateTime.Now - m_lastDIRead).TotalMilliseconds > 25)
            {
                // When a DIO command exists it is preferred over DI. The response is still parsed
                // with responseDI, which falls back to responseDIO in
                // initCommandFormatAndResponse.
                if (commandDIO != "")
                    commandUsed = commandDIO;
                else
                    commandUsed = commandDI;

                err = performCommand(commandUsed, ref s, CommandTypes.DI);
                // Only fields that the response actually contains overwrite rawDIval. An empty or
                // failed reply leaves the previous value in place.
                parseResponse(commandUsed, s, responseDI);
                // The timestamp is updated even when the command failed, so a failure is also
                // cached for 25 ms.
                m_lastDIRead = DateTime.Now;
            }

            DIval = rawDIval;
            return err;
        }

        /// <summary>
        /// Digital Input Read. Can map bits into individual IA Channel inputs using this method.
        /// </summary
        /// <param name="DIval"></param>
        /// <returns></returns>
        public IAError ReadDI(out BitArray DIarray)
        {
            UInt64 DIval;
            IAError err = IAError.IA_OK;

            err = ReadDI(out DIval);

            DIarray = new BitArray(m_dictionaryObj.IAModes[m_Mode].DIChannelCount);

            for (int index = 0; index < DIarray.Length; index++)
            {
                // The bit index is the channel index. For example, with rawDIval = 0b0101,
                // channels 0 and 2 are true. Math.Pow is exact for powers of two up to 2^63.
                DIarray[index] = (((UInt64)Math.Pow(2, index) & rawDIval) != 0);

            }
            return err;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="DICHVal"></param>
        /// <returns></returns>
        public IAError ReadDIChannel(int ch, out bool DICHVal)
        {
            UInt64 DIval = 0;
            IAError err = IAError.IA_OK;

            err = ReadDI(out DIval);

            // Reads the cached rawDIval directly. An out-of-range ch yields false, since 2^ch is
            // either above 64 bits or not a bit set by any reply.
            DICHVal = (((UInt64)Math.Pow(2, ch) & rawDIval) != 0);
            
            return err;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="byte_num"></param>
        /// <param name="DIByteVal"></param>
        /// <returns></returns>
        public IAError ReadDIByte(int byte_num, out int DIByteVal)
        {
            UInt64 DIval = 0;
            IAError err = IAError.IA_OK;

            err = ReadDI(out DIval);

            // byte_num is zero-based. For example, 16 channels give 16/8 = 2, so byte_num 0 to 2
            // is accepted.
            if ((getDIChannelCount / 8) >= byte_num)
            {
                UInt64 power = (UInt64)Math.Pow(256, byte_num);
                UInt64 mask = 0xFF;
                // Isolates one byte. For example, with byte_num 1 and rawDIval 0x12345: mask*power
                // = 0xFF00, AND gives 0x2300, and dividing by 0x100 gives 0x23.
                DIByteVal = (int)((mask * power & rawDIval) / power);
            }
            else
            {
                DIByteVal = 0;
                err = IAError.IA_ERROR_INVALID_ATTRIBUTE;
            }
            return err;
        }

        /// <summary>
        /// Digital Output read. 
        /// </summary>
        /// <param name="DOval"></param>
        /// <returns></returns>
        public IAError ReadDO(out UInt64 DOval)
        {
            DOval = rawDOval;
            string commandUsed = "";
            string responseString = "";
            IAError err = IAError.IA_OK;

            // A device with no DO channels returns the DI error code here, as do the DO write
            // paths.
            if (m_dictionaryObj.IAModes[m_Mode].DOChannelCount == 0)
            {
                err = IAError.IA_ERROR_DEVICE_DI_FUNCTION_NOT_SUPPORTED;
                return err;
            }

            if ((DateTime.Now - m_lastDORead).TotalMilliseconds > 20)
            {
                // Some IA Devices will have RDO (Read Digital Output/Count) commands - others will continue to use the DIO commands and have no response
                // Here we choose for the command set is in use - does not depend on the function being called - but rely on the command set
                if (commandRDO != "")
                {
                    commandUsed = commandRDO;
                    err = performCommand(commandUsed, ref responseString, CommandTypes.RDO);
                    parseResponse(commandUsed, responseString, responseRDO);
                }
                else
                {
                    commandUsed = commandDIO;
                    err = performCommand(commandUsed, ref responseString, CommandTypes.DIO);
                    parseResponse(commandUsed, responseString, responseDIO);
                }
                m_lastDORead = DateTime.Now;
            }
            DOval = rawDOval;

            return err;
        }
         public IAError ReadDO(out BitArray DOarray)
        {
            UInt64 DOval = 0;
            IAError err = IAError.IA_OK;

            err = ReadDO(out DOval);
           
            DOarray = new BitArray(m_dictionaryObj.IAModes[m_Mode].DOChannelCount);

            for (int index = 0; index < DOarray.Length; index++)
            {
                DOarray[index] = (((UInt64)Math.Pow(2, index) & rawDOval) != 0);

            }
            return err;
        }
      

        /// <summary>
        /// 
        /// </summary>
        /// <param name="DOVal"></param>
        /// <returns></returns>
        public IAError WriteDO(UInt64 DOVal)
        {
            IAError err = IAError.IA_OK;
            string s = "";

            if (m_dictionaryObj.IAModes[m_Mode].DOChannelCount == 0)
            {
                throw new IAException(IAError.IA_ERROR_DEVICE_DI_FUNCTION_NOT_SUPPORTED);
            }

            // rawDOval is set before the send because buildIA3000Command reads it to fill the data
            // field. The value stays set even if the send fails.
            rawDOval = DOVal;

            err = performCommand(commandDO, ref s, CommandTypes.DO);
            parseResponse(commandDO, s, responseDO);
            
            return err;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="DOVal"></param>
        /// <returns></returns>
        public IAError WriteDO(BitArray DOVal)
        {
            IAError err = IAError.IA_OK;
            UInt64 c = 0;
            string s = "";

            int count = m_dictionaryObj.IAModes[m_Mode].DOChannelCount;

            if (count <= 0)
            {
                throw new IAException(IAError.IA_ERROR_DEVICE_DI_FUNCTION_NOT_SUPPORTED);
            }

            // Only as many bits as both the array and the device channel count provide are used.
            // Higher bits become 0.
            if (DOVal.Count < count)
                count = DOVal.Count;

            for (int ch = 0; ch < count; ch++)
            {
                if (DOVal[ch])
                    c += (UInt64)Math.Pow(2, ch);

            }
            rawDOval = c;

            err = performCommand(commandDO, ref s, CommandTypes.DO);
            parseResponse(commandDO, s, responseDO);

            return err;
        }
        /// <summary>
        /// Write, for a specific channel.
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public IAError WriteDOChannel(int ch, bool state)
        {
            IAError err = IAError.IA_OK;
            UInt64 DOVal = 0; // our current DO Value - is same as rawDOval
            UInt64 rep = 0;
            UInt64 allbits = 0;



            // The current outputs are read first so that the other channels keep their state. If
            // that read fails, the cached rawDOval is used anyway.
            err = ReadDO(out DOVal);

            string s = "";
            if (m_dictionaryObj.IAModes[m_Mode].DOChannelCount == 0)
            {
                throw new IAException(IAError.IA_ERROR_DEVICE_DI_FUNCTION_NOT_SUPPORTED);
            }

            rep = (UInt64)Math.Pow(2, ch);

            allbits = UInt64.MaxValue;

            if (state)
            {
                rawDOval = rawDOval | rep;
            }
            else
            {
                // XOR with all ones inverts the single-bit mask. For example, with ch 2, rep =
                // 0b100, so the AND clears only bit 2.
                rawDOval = rawDOval & (rep ^ allbits);
            }

            err = performCommand(commandDO, ref s, CommandTypes.DO);
            parseResponse(commandDO, s, responseDO);
            return err;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="byte_num"></param>
        /// <param name="DOByteVal"></param>
        /// <returns></returns>
        public IAError WriteDOByte(int byte_num, int DOByteVal)
        {
            UInt64 DOval = 0;
            UInt64 Mask1;
            UInt64 Mask2 = UInt64.MaxValue;

            IAError err = IAError.IA_OK;
            string s = "";


            err = ReadDO(out DOval);

            // The write goes ahead only if the read succeeded, so an unknown current state is
            // never merged into the write.
            if ((getDOChannelCount / 8) >= byte_num && err == IAError.IA_OK)
            {
                UInt64 power = (UInt64)Math.Pow(256, byte_num);
                UInt64 mask = 0xFF;
                // Keeps every bit outside the target byte. For example, with byte_num 1 and DOval
                // 0x1234: the mask is 0xFF00, its inverse is 0x...00FF, so Mask1 = 0x0034.
                Mask1 = ((mask * power) ^ Mask2) & DOval;

                // DOByteVal is not masked to 8 bits. A value above 0xFF spills into the next byte.
                rawDOval = ((UInt64)DOByteVal * power) | Mask1;

                err = performCommand(commandDO, ref s, CommandTypes.DO);
                parseResponse(commandDO, s, responseDO);
            }
            else
            {
                if (err == IAError.IA_OK)
                    err = IAError.IA_ERROR_INVALID_ATTRIBUTE;
            }

            return err;

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="input"></param>
        /// <param name="min1"></param>
        /// <param name="max1"></param>
        /// <param name="min2"></param>
        /// <param name="max2"></param>
        /// <returns></returns>
        public float LinearScale(float input, float min1, float max1, float min2, float max2)
        {
            float output = 0;

            if (input < min1)
                input = min1;

            if (input > max1)
                input = max1;

            try
            {
                // Float division by zero gives Infinity or NaN and does not throw. The decimal
                // cast on the next line throws OverflowException, and the catch turns that into 0.
                output = (min2 + (input - min1) * ((max2 - min2) / (max1 - min1)));
                output = (float) Math.Round((decimal)output, 3);
            }
            catch (System.Exception)
            {
                output = 0;
            }
            return output;
        }

        /// <summary>
        /// Scale our analog value to the raw value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private float scaleToRaw(float value)
        {
            IAMode mode = m_dictionaryObj.IAModes[m_Mode];

            return LinearScale(value, mode.RealRangeMin, mode.RealRangeMax, mode.RawRangeMin, mode.RawRangeMax);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private float scaleToReal(float value)
        {
            IAMode mode = m_dictionaryObj.IAModes[m_Mode];

            return LinearScale(value, mode.RawRangeMin, mode.RawRangeMax, mode.RealRangeMin, mode.RealRangeMax);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="value"></param>
        /// <param name="bits"></param>
        /// <returns></returns>
        private string getHex(float value, int bits)
        {
            int iVal = (int)Math.Ceiling(value);
            int len = bits / 4;
            string pre = string.Format("{0:X" + len + "}", iVal);
            if (pre.Length > len)
            {
                pre = pre.Substring(0, len);
            }
            return pre;
        }


        /// <summary>
        /// Write a real value to the analog output - performs scaling to raw value
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="analogValue"></param>
        /// <returns></returns>
        public IAError WriteAO(int channel, float analogValue)
        {
            IAError err = IAError.IA_OK;
            string s = "";

            if (m_dictionaryObj.IAModes[m_Mode].AOChannelCount == 0)
            {
                // did not throw this -may want to differentiate between functions that are commonly used.
                // This continutes under the assumption the caller will handle the exception.
                throw new IAException(IAError.IA_ERROR_DEVICE_AI_FUNCTION_NOT_SUPPORTED);
            }

            float rw = scaleToRaw(analogValue);
            // The scaled raw value is rounded up. For example, 2047.5 is sent as 2048. A negative
            // result would not fit ulong and should not be passed here.
            rawAOval = (ulong)Math.Ceiling(rw);

            err = performCommand(commandAO, ref s, CommandTypes.AO, channel);
            parseResponse(commandAO, s, responseAO);
            return err;
        }



        /// <summary>
        /// Read the real value as it is set on the analog input module - performs real to raw scaling
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="analogValue"></param>
        /// <returns></returns>
        public IAError ReadAI(int channel, out float analogValue)
        {
            IAError err = IAError.IA_OK;
            analogValue = 0;
            string s = "";

            if (m_dictionaryObj.IAModes[m_Mode].AIChannelCount == 0)
            {
                throw new IAException(IAError.IA_ERROR_DEVICE_AI_FUNCTION_NOT_SUPPORTED);
            }

            err = performCommand(commandAI, ref s, CommandTypes.AI, channel);
            parseResponse(commandAI, s, responseAI);
            // Converts rawAIval back to a real value. On a failed read this is the previous raw
            // value, scaled.
            analogValue = scaleToReal(rawAIval);

            return err;
        }
        #endregion

        #region Command/Response
        /// <summary>
        /// 
        /// </summary>
        /// <param name="commandType"></param>
        /// <param name="stringToParse"></param>
        /// <param name="responseFormat"></param>
        private void parseResponse(string commandType, string stringToParse, string responseFormat)
        {

            string A = "";
            string d = "";
            string r = "";
            string V = "";
            string o = "";
            string W = "";
            string c = "";
            string g = "";

            string rspStr = " ";

            string hexCharacters = "0123456789ABCDEF";

            int iResponse = 0;
            ulong eVal;

            bool ignoreNonHex = true;
            for (int i = 0; i < responseFormat.Length; i++)
            {

                // This bound compares the format index with the response length. A response
                // shorter than the format stops parsing early, and the fields keep what was
                // collected so far.
                if (stringToParse.Length > i && iResponse < stringToParse.Length)
                {
                    string fmt = responseFormat.Substring(i, 1);

                    if (ignoreNonHex)
                    {
                        rspStr = stringToParse.Substring(iResponse, 1);
                        // skip characters in the response string of not hex characters when we are waiting for a hex response from the device.
                        while (iResponse < stringToParse.Length && hexCharacters.IndexOf(rspStr) < 0)
                        {
                            iResponse++;
                            // If the scan runs off the end, rspStr keeps the last non-hex
                            // character, and that character is appended to the field.
                            if (iResponse < stringToParse.Length)
                                rspStr = stringToParse.Substring(iResponse, 1);


                        }
                    }
                    else
                    {
                        rspStr = stringToParse.Substring(iResponse, 1);
                    }
                    // finished jumping non-hex characters for the digital input, as modifier is #
                    ignoreNonHex = false;

                    switch (fmt)
                    {
                        case "A":
                            A += rspStr[0];
                            iResponse++;
                            ignoreNonHex = true;
                            break;

                        case "d":
                            d += rspStr[0];
                            iResponse++;
                            ignoreNonHex = true;
                            break;

                        case "r":
                            r += rspStr[0];
                            iResponse++;
                            ignoreNonHex = true;
                            break;

                        case "V":
                            V += rspStr[0];
                            iResponse++;
                            ignoreNonHex = true;
                            break;

                        case "o":
                            o += rspStr[0];
                            iResponse++;
                            ignoreNonHex = true;
                            break;

                        case "W":
                            W += rspStr[0];
                            iResponse++;
                            ignoreNonHex = true;
                            break;

                        case "c":
                            c += rspStr[0];
                            iResponse++;
                            ignoreNonHex = true;
                            break;


                        case "g":
                            g += rspStr[0];
                            iResponse++;
                            ignoreNonHex = true;
                            break;

                    }

                }
            }

            // translate our temp hex character values into their respective integer representations, and save as their global value, rawXXval.

            if (d != "")
            {
                if (UInt64.TryParse(d, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out eVal) == true)
                {
                    rawDIval = eVal;
                }

            }
            // Both r and o feed rawDOval. When a format has both, o wins because it is parsed
            // later.
            if (r != "")
            {
                if (UInt64.TryParse(r, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out eVal) == true)
                {
                    rawDOval = eVal;
                }

            }
            if (V != "")
            {
                if (UInt64.TryParse(V, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out eVal) == true)
                {
                    rawAIval = eVal;
                }

            }
            if (W != "")
            {
                if (UInt64.TryParse(W, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out eVal) == true)
                {
                    rawAOval = eVal;
                }
            }
            if (o != "")
            {
                if (UInt64.TryParse(o, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out eVal) == true)
                {
                    rawDOval = eVal;
                }
            }
            if (c != "")
            {
                if (UInt64.TryParse(c, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out eVal) == true)
                {
                    rawCNval = eVal;
                }
            }
            if (g != "")
            {
                if (UInt64.TryParse(g, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out eVal) == true)
                {
                    rawGeneral = eVal;
                }
            }


        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="ct"></param>
        /// <param name="optValue"></param>
        /// <returns></returns>
        private string buildIA3000Command(string cmd, CommandTypes ct, int optValue = 0)
        {

            string result = "";
            string partial_result = "";
            string dataHex = "";

            UInt64 dataVal = 0;

            // The address is substituted first. It is a two-character hex string, so it never
            // contains "n", and the "n" replacement below cannot reach into it.
            result = cmd.Replace("AA", m_SerialAddress);
            result = result.Replace("aa", m_SerialAddress);

            switch (ct)
            {
                case (CommandTypes.DIO):
                case (CommandTypes.DI):
                    dataVal = rawDIval; // Read the Digital Input
                    break;

                case (CommandTypes.DO):
                    dataVal = rawDOval; // Write the Digital Output
                    break;
                case (CommandTypes.RDO):
                    dataVal = rawDOval;  // Read the Digital Output/Counter
                    break;

                case (CommandTypes.AI):
                    dataVal = rawAIval; // Read the Analog Input
                    break;

                case (CommandTypes.AO):
                    dataVal = rawAOval; // Write the Analog Output
                    break;
            }


            // Find the data format in the command string, ie: dd, ddd, dddd
            if (cmd.IndexOf("dd") >= 0)
            {
                // The data field runs from the first 'd' to the last 'd' of the template, not of
                // the expanded result. For example, in "#AAdddd" with dataVal 0x1A3, the field is
                // "dddd" and the data is "01A3".
                partial_result = cmd.Substring(cmd.IndexOf("d"), cmd.LastIndexOf("d") - cmd.IndexOf("d") + 1);
                dataHex = string.Format("{0:X" + partial_result.Length + "}", dataVal);

                // clip out the number of digits required by the simple command structure
                if (dataHex.Length > partial_result.Length)
                {
                    // Keeps the low-order digits when the value is too wide. For example, 0x1A3 in
                    // a two-digit field becomes "A3".
                    dataHex = dataHex.Substring(dataHex.Length - partial_result.Length);
                }

                result = result.Replace(partial_result, dataHex);
            }

            // Find the nn value in the command
            if (cmd.IndexOf("n") >= 0)
            {
                // Every 'n' in the result is replaced, including one that is part of fixed command
                // text.
                result = result.Replace("n", optValue.ToString());
            }

            return result;

        }

        /// <summary>
        /// 
        /// </summary>
        private void initCommandFormatAndResponse()
        {
            for (int i = 0; i < m_dictionaryObj.IAModes[m_Mode].IACommands.Count; i++)
            {
                // Commands are matched by enum name. For a repeated name, the last entry wins. The
                // CI entry fills commandCN.
                if (m_dictionaryObj.IAModes[m_Mode].IACommands[i].Name == CommandTypes.DIO.ToString())
                {
                    commandDIO = m_dictionaryObj.IAModes[m_Mode].IACommands[i].Format;
                    responseDIO = m_dictionaryObj.IAModes[m_Mode].IACommands[i].Response;
                }
                else if (m_dictionaryObj.IAModes[m_Mode].IACommands[i].Name == CommandTypes.RDO.ToString())
                {
                    commandRDO = m_dictionaryObj.IAModes[m_Mode].IACommands[i].Format;
                    responseRDO = m_dictionaryObj.IAModes[m_Mode].IACommands[i].Response;
                }
                else if (m_dictionaryObj.IAModes[m_Mode].IACommands[i].Name == CommandTypes.DI.ToString())
                {
                    commandDI = m_dictionaryObj.IAModes[m_Mode].IACommands[i].Format;
                    responseDI = m_dictionaryObj.IAModes[m_Mode].IACommands[i].Response;
                }
                else if (m_dictionaryObj.IAModes[m_Mode].IACommands[i].Name == CommandTypes.DO.ToString())
                {
                    commandDO = m_dictionaryObj.IAModes[m_Mode].IACommands[i].Format;
                    responseDO = m_dictionaryObj.IAModes[m_Mode].IACommands[i].Response;
                }
                else if (m_dictionaryObj.IAModes[m_Mode].IACommands[i].Name == CommandTypes.AI.ToString())
                {
                    commandAI = m_dictionaryObj.IAModes[m_Mode].IACommands[i].Format;
                    responseAI = m_dictionaryObj.IAModes[m_Mode].IACommands[i].Response;
                }
                else if (m_dictionaryObj.IAModes[m_Mode].IACommands[i].Name == CommandTypes.AO.ToString())
                {
                    commandAO = m_dictionaryObj.IAModes[m_Mode].IACommands[i].Format;
                    responseAO = m_dictionaryObj.IAModes[m_Mode].IACommands[i].Response;
                }
                else if (m_dictionaryObj.IAModes[m_Mode].IACommands[i].Name == CommandTypes.CI.ToString())
                {
                    commandCN = m_dictionaryObj.IAModes[m_Mode].IACommands[i].Format;
                    responseCN = m_dictionaryObj.IAModes[m_Mode].IACommands[i].Response;
                }
            }

            // if dedictated dic or do function is not defined in the XML dictionary
            // we shortcut so we dont need to check with every command request.
            if (commandDI == "" && commandDIO != "")
            {
                commandDI = commandDIO;
            }

            if (commandDO == "" && commandDIO != "")
            {
                commandDO = commandDIO;
            }

            if (responseDI == "" && responseDIO != "")
            {
                responseDI = responseDIO;
            }

            if (responseDO == "" && responseDIO != "")
            {
                responseDO = responseDIO;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public enum CommandTypes
        {
            /// <summary>
            /// The order of these members is their numeric value, so reordering changes any value
            /// that has been stored.
            /// </summary>
            DIO, // digital input/output  - right now DIO has no response. Issue it and response = ""
            DI, // digital input
            DO, // digital output
            RDO, // digital output response + counter value
            AI, // analog input
            AO, // analog output
            CI, // counter/tally value
            RG
        }



        #endregion

        #region Communications

        public int Timeout
        {
            get { return m_Timeout; }
            set { m_Timeout = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool IsCommOpen
        {
            get
            {
                // A module with no port of its own reports the state of its hub.
                if (m_comm == null)
                    return ComDevice != null && ComDevice.IsCommOpen;

                return m_comm.IsOpen;
            }
        }


        /// <summary>
        /// 
        /// </summary>
        public enum DeviceTypes
        {
            Ethernet, // TCP/IP - Ethernet
            Serial, // RS-485 Interface
            USB, // USB Interface
            WiFi, // WiFi (TCP Serial)
            COMPort // Conventional COM Serial Port
        }

        /// <summary>
        /// Communicate with IA Over ethernet
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="sOut"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        private IAError sendReceiveTcp(string ip, string sOut, int wait, out string response)
        {
            string snd = "";
            IAError err = IAError.IA_OK;
            int tryCount = 0;
            response = "";

            lock (communicationLock)
            {
                if (communicationLock.Contains(ip))
                {
                    err = IAError.IA_ERROR_DEVICE_BUSY;
                    return err;
                }

                communicationLock.Add(ip);
            }

            do
            {
                err = IAError.IA_OK;

                using (var client = new TcpClient())
                {
                    try
                    {
                        IAsyncResult result = client.BeginConnect(ip, 23, null, null);
                        var waitHandle = result.AsyncWaitHandle;

                        try
                        {
                            if (!waitHandle.WaitOne(TimeSpan.FromSeconds(1), false))
                            {
                                client.Close();
                                err = IAError.IA_ERROR_TCP_DEVICE_CONNECT_TIMEOUT;
                            }
                            else
                            {

                                int bytesRead = 0;

                                NetworkStream strm = client.GetStream();
                                ASCIIEncoding enc = new ASCIIEncoding();

                                // A further CR is always appended after the command, which may
                                // already end in one.
                                snd = sOut + "\r";

                                byte[] wrt = enc.GetBytes(snd);
                                strm.Write(wrt, 0, wrt.Length);

                                // Waits "wait" ms, then reads at most 100 bytes in one call, and
                                // only if data has already arrived. A reply that arrives later is
                                // lost, and the response is then "".
                                Thread.Sleep(wait);

                                byte[] rcv = new byte[100];
                                strm.ReadTimeout = 100;
                                if (strm.DataAvailable)
                                    bytesRead = strm.Read(rcv, 0, 100);

                                snd = "";
                                for (int i = 0; i < bytesRead; i++)
                                    snd += Convert.ToChar(rcv[i]);

                                response = snd;

                                client.EndConnect(result);
                                client.Close();
                            }

                        }
                        catch (IOException sockEx)
                        {
                            // An IOException whose inner exception mentions a timeout is a
                            // timeout; any other is an unknown error. Both are retried.
                            if (sockEx.InnerException.ToString().IndexOf("imeout") >= 0)
                            {
                                err = IAError.IA_ERROR_DEVICE_TIMEOUT;
                            }
                            else
                            {
                                err = IAError.IA_ERROR_UNKNOWN;
                            }
                        }
                        catch (Exception)
                        {
                            err = IAError.IA_ERROR_UNKNOWN;
                        }
                        finally
                        {
                            waitHandle.Close();

                        }
                    }
                    catch (Exception) // tcp timeout
                    {
                        err = IAError.IA_ERROR_DEVICE_TIMEOUT;

                    }

                    // Counts attempts for all outcomes. A connect timeout is retried; a successful
                    // connect ends the loop.
                    tryCount++;
                }
            } while (tryCount < 5 && err != IAError.IA_OK);

            lock (communicationLock)
            {
                communicationLock.Remove(ip);
            }
            return err;
        }

        /// <summary>
        /// All serial devices are attached to a communication port (either their own, or a hub).  Each serial device has the member m_comm which is the 
        /// reference to the port they are connected to.  A common lock that is attached/detached to the communication object is used for collision
        /// avoidance.
        /// </summary>
        /// <param name="sOut"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        private IAError sendReceiveSerial(string sOut, int wait, out string response)
        {
            string a = "";
            response = "";
            int resp_ctr = 0;

            if (sOut.IndexOf("\r") < 0)
                sOut += "\r";

            // catch any exceptions issued by the comm port.  Device should clear and continue.
            try
            {

                // If this is a a simple IA485 Device, attempt to reopen the Communication Port.
                // Hubs are not affected by this check because they do not have a COM Device assigned to them.  They
                // Are in and of themselves COM devices.
                if (ComDevice != null && ComDevice.m_comm == null)
                    OpenCommunicationPort();

                // each IA485 device in the system will have a handle to the same SerialPort attached to it's 
                // communication channel (unless it's a true COM serial device).  If the COM port has been closed
                // we will attempt to reopen it in this state and transfer the handle from the COM device to the IA 485
                // device.
                if (ComDevice != null && ComDevice.m_comm.IsOpen)
                    m_comm = ComDevice.m_comm;

                // force reopen of COM channel if this condition is ever met.
                if (IsCommOpen == false)
                {
                    OpenCommunicationPort();
                    //  This should never happen - unless the port could not be opened
                    //  possibly something has taken control of the port and is not releasing it.

                }


                // This is the core of the communication - read byte for byte until \r (carriage return) character is detected.
                if (IsCommOpen)
                {
                    // Stale bytes are dropped first, so that the reply is not mixed with an
                    // earlier one.
                    m_comm.DiscardOutBuffer();
                    m_comm.DiscardInBuffer();

                    m_comm.Write(sOut);

                    a = "";
                    do
                    {
                        Thread.Sleep(wait);
                        a += m_comm.ReadExisting();
                        resp_ctr++;

                    } while (a.IndexOf("\r") < 0 && resp_ctr < 5);

                    int index = a.IndexOf("\r");
                    // A reply containing "ror" (as in an error text) is treated as no response.
                    if (index >= 0 && a.IndexOf("ror") < 0)
                    {
                        response = a.Substring(0, a.IndexOf("\r"));
                    }

                    m_comm.DiscardOutBuffer();
                    m_comm.DiscardInBuffer();


                    // The trailing wait gives the line a quiet gap before the next module on the
                    // shared bus is addressed.
                    Thread.Sleep(wait);

                }



            }
            catch (Exception)
            {

                // Any exception, including a timeout or a closed port, becomes IA_ERROR_UNKNOWN,
                // and the response is "".
                return IAError.IA_ERROR_UNKNOWN;
            }

            return IAError.IA_OK;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="p"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        private IAError waitForResponse(SerialPort p, out string response)
        {
            response = "";

            return IAError.IA_ERROR_DEVICE_TIMEOUT;
        }


        #region Error Management
        /// <summary>
        /// Translate IAError
        /// </summary>
        /// <param name="ec"></param>
        /// <returns></returns>
        public string GetErrorMessage(IAError ec)
        {
            return GetDescription(ec);

        }

        /// <summary>
        /// Return the description field for the IAError enumeration
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetDescription(IAError value)
        {
            // Looks up the DescriptionAttribute on the enum member. Every IAError value must carry
            // one, because the attribute is dereferenced without a null check.
            var member = typeof(IAError).GetMember(value.ToString()).FirstOrDefault();

            if (member != null)
            {
                var attribute = (DescriptionAttribute)member.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault();
                return attribute.Description;
            }
            else
            {
                return "";
            }
        }

        #endregion

        #endregion

        #region Extended IA Commands

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Reg"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public IAError getRegisterValue(string Reg, out UInt64 val)
        {
            string response = "";
            string command, responseFormat;

            IAError err = IAError.IA_OK;

            val = 0;

            command = "?AA" + Reg;
            responseFormat = "_gg";

            err = performCommand(command, ref response, CommandTypes.RG);
            // rawGeneral is cleared so that an empty reply yields 0 instead of a stale value.
            rawGeneral = 0;
            parseResponse(command, response, responseFormat);

            val = rawGeneral;

            return err;

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sNewAddress"></param>
        /// <returns></returns>
        public IAError SetDeviceAddress(string sNewAddress)
        {
            IAError err = IAError.IA_OK;
            string command = "";
            string response = "";
            UInt64 baudval = 0;


            // Register 5 is saved so that it can be written back after the address change.
            err = getRegisterValue("5", out baudval); // read current settings - check for baudrate being 9600 is the second time operation.

            if (err != IAError.IA_OK)
                return err;

            command = "!AA582"; // set to 9600, half-duplex, RTS=On, No Parity, 1 data, 1 Stop, continous transmit enable.
            err = performCommand(command, ref response, CommandTypes.RG);


            if (err != IAError.IA_OK)
                return err;

            // The format spec has no effect on a string, so sNewAddress is inserted exactly as
            // given. It must already be two hex digits.
            command = "!AA7" + string.Format("{0:X2}", sNewAddress);
            err = performCommand(command, ref response, CommandTypes.RG);


            if (err != IAError.IA_OK)
                return err;


            // We should know our offset by now... until we issue another command with no response -> the response will be our new address and command gg is the \r
            if (err == IAError.IA_OK)
            {
                // The address and UniqueID are updated before the restore. Later commands then go
                // to the new address, including the restore itself.
                m_SerialAddress = string.Format("{0:X2}", sNewAddress);
                m_UniqueID = m_Address + "_" + m_SerialAddress + "_" + m_Name;
            }

            // The saved value is written back as one byte ("B"), so only its low 8 bits are sent.
            err = setRegisterValue("5", (int)baudval, "B"); // restore
            return err;

        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="Reg"></param>
        /// <param name="RegValue"></param>
        /// <param name="RegSize"></param>
        /// <returns></returns>
        public IAError setRegisterValue(string Reg, int RegValue, string RegSize)
        {
            IAError err = IAError.IA_OK;
            string response = "";

            string command;
            string sVal = "";

            if (RegSize == "W")
                sVal = string.Format("{0:X4}", RegValue);
            else
                sVal = string.Format("{0:X2}", RegValue);

            command = "!AA" + Reg + sVal;

            err = performCommand(command, ref response, CommandTypes.RG);

            return err;

        }



        /// <summary>
        /// Test the connection by sending the checkConnectCommand
        /// </summary>
        /// <returns></returns>
        public bool CheckResponsive()
        {
            string response = "";
            string cmd = "";

            // With no address set, the "^^0" form is sent. Any non-empty reply counts as
            // responsive, and the error code is ignored.
            if (SerialAddress == "")
                cmd = "^^0";
            else
                cmd = "?" + SerialAddress + "0";

            SendReceive(cmd, ref response);
            if (response != "")
                m_responsive = true;
            else
                m_responsive = false;

            return m_responsive;
        }

        #endregion
    }
}
