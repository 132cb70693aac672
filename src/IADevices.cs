using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using System.IO;
using Collection = System.Collections;
using Syncor.NetBurnerFinder;

namespace ZALRARIA
{
    /// <summary>
    /// Handles the 'IADevice' objects and actions to them
    /// </summary>
    public class IADevices : Collection.IEnumerator, IDisposable, Collection.IEnumerable
    {
        #region[DEFINITIONS/ATTRIBUTES]
        private const string  iaDeviceMapFileName = "IADeviceMap.xml";
        public IADeviceDictionary DeviceDictionary; //The dictionary of the device types
        public event IADeviceDetectionCompleted DevicesDetected; //The handler for detection complete
        public event IADeviceDetectionProgress Progress; //The handler for detection progress
        private int lastCount;
        private int numIterate;
        private bool deviceMapLoaded;
        private string usersDataFolder = "";
        private int position = -1;
        private readonly object devicesLock = new object(); //held while Devices is read or changed

        /// <summary>
        /// Constructor of device manager
        /// </summary>
        public IADevices()
            : this(false)
        {
        }

        /// <summary>
        /// Sets the users data folder
        /// 
        /// </summary>
        public void setUsersDataFolder()
        {
            // Use a "system level" folder which is private for this system and accessible to all users.
            // Ensure the folder exists.
            string systemLocalDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // For example "/usr/share/IntelligentAppliance/" on Linux or
            // "C:\ProgramData\IntelligentAppliance\" on Windows. The trailing separator matters
            // because the dictionary path from settings is appended to it directly.
            string sharedDataFolder = Path.Combine(systemLocalDataFolder, @"IntelligentAppliance") + Path.DirectorySeparatorChar;
            usersDataFolder = CheckDir(sharedDataFolder);
        }
        static string CheckDir(string dir)
        {
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Devices dictionary, accessible by the UniqueID
        /// Use devices.values to iterate through the devices.
        /// </summary>
        public Dictionary<string, IADevice> Devices = new Dictionary<string, IADevice>();

		/// <summary>
        /// Use this for client device list to load saved map
        /// </summary>
        /// <param name="LoadSavedDeviceMap">True if user wants to load saved map. Otherwise, We will use default device map</param>
        public IADevices(bool LoadSavedDeviceMap)
        {
			bool autoLoadMap = false;
            // This must run before the dictionary init, because it sets the folder the dictionary
            // is loaded from.
            setUsersDataFolder();


            IADictionary.IADictionaryInit(usersDataFolder);
            DeviceDictionary = IADictionary.DeviceDictionary;

            try
            {
				autoLoadMap = Properties.Settings.Default.autoLoadDeviceMap;
                // The setting loads the map even when the caller passes false.
                if (LoadSavedDeviceMap || true == autoLoadMap)
                {
                    readDeviceMap();
                }
            
                // The COM ports are detected after the map has been read, so ports already
                // restored from the map keep their entries and are not added twice.
                DetectPorts();
            }
            catch (Exception ex)
            {
                // Any failure, including a dictionary that could not be created, reaches the
                // caller as IA_ERROR_UNKNOWN with the original exception kept as the inner one.
                throw new IAException(IAError.IA_ERROR_UNKNOWN, ex);
            }
        }

        /// <summary>
        /// Gets the specified device in the list 
        /// </summary>
        /// <param name="uniqueID">The device object</param>
        public IADevice IAGetDeviceByUniqueID(string uniqueID)
        {
            if (Devices != null)
            {
                lock (devicesLock)
                {
                    for (int i = 0; i < Devices.Count; i++)
                    {
                        // This is a linear scan over the values, although the dictionary is keyed by
                        // UniqueID.
                        if (Devices.Values.ElementAt(i).UniqueID == uniqueID)
                        {
                            return Devices.Values.ElementAt(i);
                        }
                    }
                }
            }
            else
            {
                throw new IAException(IAError.IA_ERROR_DEVICE_NOT_INITIALIZED);
            }

            return null;
        }

        /// <summary>
        /// Removes a device from ist device List 
        /// </summary>
        /// <param name="uniqueID">The device object</param>
        public IAError IARemoveDevice(string uniqueID)
        {
            IAError iaErr = IAError.IA_OK;
            if (Devices != null)
            {
                lock (devicesLock)
                {
                    for (int i = 0; i < Devices.Count; i++)
                    {
                        if (Devices.Values.ElementAt(i).UniqueID == uniqueID)
                        {
                            // The removal uses the key, so it only takes effect when the key equals
                            // the device's UniqueID.
                            Devices.Remove(uniqueID);
                            return iaErr;
                        }
                    }
                }
            }
            return iaErr;
        }

        /// <summary>
        /// Thread executor for TCP Device Detect
        /// </summary>
        /// <typeparam name="T">the type of thread</typeparam>
        /// <param name="func">the thread you want to execute</param>
        /// <param name="timeout">the time out</param>
        /// <returns>the output of the operation</returns>
        private static T Execute<T>(Func<T> func, int timeout)
        {
            // Join takes milliseconds, so the floor is 2 ms.
            if (timeout < 2) timeout = 2;

            T result;
            TryExecute(func, timeout, out result);
            return result;
        }

        /// <summary>
        /// Try to Execute the specified thread.
        /// </summary>
        /// <typeparam name="T">the type of thread</typeparam>
        /// <param name="func">the thread you want to execute</param>
        /// <param name="timeout">the time out</param>
        /// <param name="result">the output of the operation</param>
        /// <returns>true if the thread is executed.</returns>
        private static bool TryExecute<T>(Func<T> func, int timeout, out T result)
        {
            T result2 = default(T);
            // Background threads do not keep the process alive if a call hangs.
            var thread = new Thread(() => result2 = func())
                             {
                                 IsBackground = true
                             };
            thread.Start();
            var isCompleted = thread.Join(timeout);
            // Thread.Abort is used to stop a worker that has not finished in time. If it timed
            // out, result is default(T).
            if (!isCompleted) thread.Abort();
            result = result2;
            return isCompleted;
        }

        /// <summary>
        /// Get the device name for Ethernet devices
        /// </summary>
        /// <param name="ip">The device's IP</param>
        /// <param name="iAddress">The INT address of the device</param>
        /// <returns>The TCP device's name</returns>
        string GetTCPDeviceName(string ip, ref int iAddress)
        {
            using TcpClient tc = new TcpClient(ip, 23);
            String resp = "";
            int i = 0;
            NetworkStream ns = tc.GetStream();
            ASCIIEncoding ascii = new ASCIIEncoding();
            // The query has the form "?" + two hex digits + "0" + CR. For example, address 10
            // gives "?0A0\r".
            resp = "?" + String.Format("{0:X2}", iAddress) + "0\r";
            Byte[] b = ascii.GetBytes(resp);
            ns.Write(b, 0, b.Length);
            // The code waits only 10 ms and reads once, so a slower reply counts as no device.
            Thread.Sleep(10);
            // The buffer size must match the Read count below.
            Byte[] bread = new Byte[100];                                      //this must be same size as below
            if (ns.DataAvailable)
            {
                i = ns.Read(bread, 0, 100);
            }
            resp = "";
            for (int i1 = 0; i1 < i; i1++)
                resp += Convert.ToChar(bread[i1]);
            tc.Close();
            if (resp.Length > 0)                                                //we received a valid response, so create device object.
                return ("IA" + resp.Replace("\n", "").Replace("\r", ""));      //IA is standard in front of all IA devices
            else
                return "";
        }

        /// <summary>
        /// A sendreceive that checks if the response message was empty, and gives a more helpful message
        /// </summary>
        /// <param name="deviceUniqueID">The unique ID of the device</param>
        /// <param name="sOut">The message to send</param>
        /// <param name="response">The response</param>
        /// <returns>The IAError Code</returns>
        public IAError SendReceive(string deviceUniqueID, string sOut, ref string response)
        {
            IAError iaErrorCode = IAError.IA_OK;
            lock (devicesLock)
            {
                if (Devices.ContainsKey(deviceUniqueID))
                {
                    iaErrorCode = Devices[deviceUniqueID].SendReceive(sOut, ref response);
                }
                else
                {
                    iaErrorCode = IAError.IA_ERROR_DEVICE_UNIQUEID_NOT_LISTED;
                }
            }

            // An empty response from a listed device overrides the result code.
            if (response == "" && iaErrorCode != IAError.IA_ERROR_DEVICE_UNIQUEID_NOT_LISTED)
            {
                iaErrorCode = IAError.IA_ERROR_DEVICE_TIMEOUT;
            }

            return iaErrorCode;
        }

        /// <summary>
        /// Get the error description for an error code
        /// </summary>
        /// <param name="ec">The IAError code</param>
        /// <returns>The error description</returns>
        public string GetErrorMessage(IAError ec)
        {
            //IAError has extended descriptions in the form of attributes.
            return GetDescription(ec);
        }

        /// <summary>
        /// To get a description for an error code for the IAError Enumerator
        /// </summary>
        /// <param name="ec">The error code</param>
        /// <returns></returns>
        private string GetDescription(IAError ec)
        {
            var field = typeof(IAError).GetMember(ec.ToString()).FirstOrDefault();
            if (field != null)
            {
                var descriptionAttr = (DescriptionAttribute)field.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault();
                // This assumes every IAError member has a DescriptionAttribute; a member without
                // one throws here.
                return descriptionAttr.Description;
            }
            return "";
        }

        /// <summary>
        /// Save the device map to the device map XML file
        /// </summary>
        public void saveDeviceMap()
        {
            XmlSerializerHelper<IASerializeDeviceMap> helper = new
                    XmlSerializerHelper<IASerializeDeviceMap>();
            lock (devicesLock)
            {
                IASerializeDeviceMap iaDs = new IASerializeDeviceMap(Devices);

                // The file name is relative, so it resolves against the current directory, not against
                // usersDataFolder.
                helper.Save(iaDeviceMapFileName, iaDs);
            }
        }

        /// <summary>
        /// Remove the saved device map file
        /// </summary>
        public void deleteDeviceMap()
        {
            if (!File.Exists(iaDeviceMapFileName))
            {
                return;
            }
            File.Delete(iaDeviceMapFileName);
        }

        /// <summary>
        /// Get user setting auto load device map.
        /// </summary>
        /// <returns></returns>
        public bool getAutoLoadDeviceMapSetting()
        {
            return Properties.Settings.Default.autoLoadDeviceMap;
        }

        /// <summary>
        /// Determines if the defice map has been loaded (deviceMapLoaded)
        /// </summary>
        /// <returns></returns>
        public bool isDeviceMapLoaded()
        {
            return deviceMapLoaded;
        }

        /// <summary>
        /// This will read the saved device map file and restore the device list.
        /// </summary>
        public IAError readDeviceMap()
        {
            String devName = "";
            IAError iaErr = IAError.IA_OK;
            try
            {
                if (!File.Exists(iaDeviceMapFileName))
                {
                    return IAError.IA_ERROR_FAILED_READ_DEVICE_MAP;
                }
                XmlSerializerHelper<IASerializeDeviceMap> helper = new
                    XmlSerializerHelper<IASerializeDeviceMap>();
                lock (devicesLock)
                {
                    IASerializeDeviceMap iaDs = helper.Read(iaDeviceMapFileName);
                
                    // The saved map fully replaces Devices, so ports that were detected earlier are
                    // lost until DetectPorts runs again.
                    iaDs.readSavedMap(ref Devices);//load serial port first

                    if (Devices.Count > 0)
                    {
                        deviceMapLoaded = true;
                        foreach (IADevice dev in Devices.Values)
                        {
                            dev.IADeviceInit(dev.Name);
                            devName = dev.Address==null?"":dev.Address;
                            // A device whose Address names a COM port is linked to the COM port entry
                            // of that name and shares its m_comm, so both use one open port.
                            if (devName.IndexOf("COM") >= 0 && dev.Name.IndexOf("COM") < 0) //find matching com port
                            {
                                foreach (IADevice dev2 in Devices.Values)
                                {
                                    if (devName == dev2.Name)
                                    {
                                        dev.ComDevice = dev2;
                                        dev.m_comm = dev2.m_comm; //the port to use
                                        if (!dev2.AttachedDevices.Contains(dev)) //add to com port list
                                        {
                                            dev2.AttachedDevices.Add(dev);
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        checkResponsiveDevices();
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while loading, including a device failing to initialise, leaves the
                // map marked as not loaded and returns IA_ERROR_UNKNOWN.
                deviceMapLoaded = false;
                iaErr = IAError.IA_ERROR_UNKNOWN;
            }
            return iaErr;
        }
        #endregion
        #region Implemented Interface Members
        /// <summary>
        /// Get teh Enumerator object
        /// </summary>
        /// <returns></returns>
        public Collection.IEnumerator GetEnumerator()
        {
            // Each enumeration runs over its own copy of the list, so nested or parallel
            // enumerations do not share a position.
            return copyDevices().GetEnumerator();
        }

        /// <summary>
        /// Move to next device in list
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            position++;
            // When the end is passed, the position goes back to -1, so the next foreach starts
            // again from the beginning.
            bool endoflist = (position < Devices.Count);
            if (!endoflist)
                position = -1;
            return endoflist;
        }

        /// <summary>
        /// Reset the device iteration index
        /// </summary>
        public void Reset()
        {
            position = -1;
        }
        
        /// <summary>
        /// Called when enumerator wants something. This is called repeatedly as device iterated through.
        /// </summary>
        public object Current
        {
            get
            {
                lock (devicesLock)
                {
                    // Before MoveNext, position is -1, and the first device is returned in that case.
                    if (position == -1 && Devices.Count > 0)
                    {
                        return Devices.Values.ElementAt(0);
                    }
                    return Devices.Values.ElementAt(position);
                }
            }
        }

        /// <summary>
        /// You must dispose of your object with IDevice Manager
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
        #region W2G Specific Methods
        /// <summary>
        /// This method detects the entire device list all at once, not require to call
        /// each device function one by one.
        /// </summary>
        /// <remarks>Confirmed for BOM 56202-102 Rev A.00.35 and 58009-102 Rev J.00.00</remarks>
        /// <returns> Returns IA_OK with the device is found and IA_ERROR_DEVICE_NOT_FOUND otherwise.</returns>
        public IAError DetectAllDevices()
        {
            int autoMaxAddresses = 0;
            bool autoLoadMap = false;
            IAError error = IAError.IA_OK;
            //detect TCP first because faster
            error = DetectTCPDevices();
            // Only IA_ERROR_UNKNOWN stops detection; other TCP errors fall through to the USB
            // scan.
            if (error == IAError.IA_ERROR_UNKNOWN)
            {
                return error;
            }

            System.Threading.Thread.Sleep(1000);    //delay added because some devices are echoing?

            error = DetectUSBDevices();

            autoMaxAddresses = Properties.Settings.Default.autoDetectMaxAddress;
            // A setting of 0 or less skips the synchronous address scan on ports and Ethernet
            // devices.
            if (autoMaxAddresses > 0)
            {
                // The scan adds the modules it finds to Devices, so it runs over a copy.
                foreach (IADevice dev in copyDevices())
                {
                    if (dev.IsComPort || dev.Interface == IADevice.DeviceTypes.Ethernet)
                    {
                        dev.rangeFrom = 0; dev.rangeTo = autoMaxAddresses;
                        detectAttachedSync(dev); //auto detect and wait
                    }
                }
            }

            autoLoadMap = Properties.Settings.Default.autoLoadDeviceMap;
            // The map is written only when no file exists yet, so a stale map is never overwritten
            // here.
            if (true == autoLoadMap && !File.Exists(iaDeviceMapFileName))
            {
                saveDeviceMap();
            }

            return error;
        }

        /// <summary>
        /// This is to Detect all valid Serial Communication ports and Initialize to it with given settings.
        /// This should be atleast called once during the program execution
        /// </summary>
        /// <remarks>Confirmed for BOM 58009-102 Rev J.00.23</remarks>
        /// <returns> Returns the number of ports added.</returns>
        //NOTE: This function MUST always access the Device list if adding "just" serial ports, otherwise, other functions will overwrite the serial port and be ignored.
        private int DetectPorts()
        {
            int numPorts = 0;
            String portName = "";
            String deviceName = "";
            try
            {
                System.Threading.Thread.Sleep(100);
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPEntity"))
                {
                    foreach (ManagementObject queryObj in searcher.Get())
                    {
                        // This relies on port captions ending with "(COMn)". For "USB Serial Port
                        // (COM3)" the name becomes "COM3", because the closing parenthesis is cut
                        // off.
                        deviceName = Convert.ToString(queryObj["Caption"]);
                        if (deviceName.Contains("(COM"))
                        {
                            int idx = deviceName.IndexOf("COM");
                            portName = deviceName.Substring(idx, deviceName.Length - idx - 1);

                            // Ports already present, for example from a loaded map, are kept and
                            // not replaced.
                            if (!Devices.ContainsKey(portName))
                            {
                                IADevice comPort = new IADevice(portName);

                                if (queryObj["Caption"].ToString().Contains("USB"))
                                {
                                    comPort.Interface = IADevice.DeviceTypes.USB;
                                }
                                else
                                {
                                    comPort.Interface = IADevice.DeviceTypes.Serial;
                                }

                                comPort.m_UniqueID = portName;
                                comPort.SerialCfg = new IASerialCommCfg();
                                comPort.SerialCfg.Name = portName;
                                comPort.IsComPort = true;
                                comPort.Description = "COM Port";
                                // A port is listed only if it opens.
                                if (comPort.OpenCommunicationPort() == IAError.IA_OK)
                                {
                                    lock (devicesLock)
                                    {
                                        Devices.Add(comPort.m_UniqueID, comPort);
                                    }
                                    numPorts++;
                                }
                            }

                        }
                    }

                }

            }
            catch (Exception)
            {
            }
            System.Threading.Thread.Sleep(300);
            // This retries ports that exist but are closed, such as those restored from the map.
            foreach (IADevice port in copyDevices())//port opening orginall was in 1st try so this is redundant
            {
                if (port.IsComPort && port.IsCommOpen == false)
                {
                    port.OpenCommunicationPort();
                }
            }

            return numPorts;
        }

        /// <summary>
        /// This is to Detect all the USB nodes that are present in the Device List.
        /// This should be atleast called once during the program execution
        /// </summary>
        /// <remarks>Confirmed for BOM 58009-102 Rev J.00.23</remarks>
        /// <returns> Returns IA_OK with the device is found and IA_ERROR_DEVICE_NOT_FOUND otherwise.</returns>
        public IAError DetectUSBDevices()
        {
            IAError iaErr = IAError.IA_OK;
            string uID = "";
            String resp = "";
            byte respIndex = 0;
            DetectPorts(); //1st

            System.Threading.Thread.Sleep(100);

            IADevice COMDevice;
            for (int i = 0; i < Devices.Count; i++)
            {
                lock (devicesLock)
                {
                    COMDevice = Devices.Values.ElementAt(i);
                }
                // Ports being scanned by a background detection are skipped so their traffic is
                // not mixed up.
                if (COMDevice.Name.Contains("COM") && COMDevice.Interface == IADevice.DeviceTypes.USB && !COMDevice.isCOMLocked)
                {
                    //START PROBLEM
                    //by touching the com port with no actual real response
                    //it appears to lock/freeze other socket activity later 
                    //causing hangups with TCP/Inet port
                    try
                    {
                        if (!COMDevice.IsCommOpen)
                        {
                            COMDevice.OpenCommunicationPort();
                        }
                        if (COMDevice.IsCommOpen)
                        {
                            // Only bus addresses 00 to 09 are tried, and the loop stops at the
                            // first non-empty reply.
                            for (respIndex = 0; respIndex < 10; respIndex++) //try 10 times (reduced from 24)
                            {
                                COMDevice.SendReceive("?" + String.Format("{0:X2}", respIndex) + "0\r", ref resp);
                                if (resp != "")
                                {
                                    break;
                                }
                            }
                            
                            // Replies must contain "_" and have at least 5 characters to count as
                            // a device identity.
                            if (resp.IndexOf("_") >= 0 && resp.Length >= 5)//String contains "_" is not really enough to verify correct string
                            {
                                uID = "IA" + resp.Replace("\n", "").Replace("\r", ""); //IA is standard in front of all IA devices

                                //Create new device with this unique id. Use port to Com Port
                                IADevice usbDevice = new IADevice(uID);
                                usbDevice.Address = COMDevice.Name;
                                usbDevice.Port = usbDevice.Address;
                                // respIndex is the address that answered, because the loop breaks
                                // before incrementing.
                                usbDevice.SerialAddress = String.Format("{0:X2}", respIndex);
                                usbDevice.Interface = IADevice.DeviceTypes.USB;
                                // The key has the form port_address_ID, for example
                                // "COM3_02_IAxxx", so the same board on another port or address is
                                // a separate entry.
                                usbDevice.m_UniqueID = COMDevice.Name + "_" + usbDevice.SerialAddress + "_" + uID;

                                /*Note, we need to pass BAUD instead of the entire serial config (PORT, BAUD, FLOW)*/
                                usbDevice.SerialCfg = new IASerialCommCfg();
                                usbDevice.SerialCfg.Baud = COMDevice.SerialCfg.Baud;
                                usbDevice.SerialCfg.Name = COMDevice.Name;
                                usbDevice.ComDevice = COMDevice;
                                usbDevice.m_comm = COMDevice.m_comm;
                                lock (devicesLock)
                                {
                                    if (!Devices.ContainsKey(usbDevice.m_UniqueID))
                                    {
                                        Devices.Add(usbDevice.m_UniqueID, usbDevice);
                                    }
                                }
                                if (!COMDevice.AttachedDevices.Contains(usbDevice))
                                {
                                    COMDevice.AttachedDevices.Add(usbDevice);
                                }


                            }
                        }
                    }
                    catch (IAException ex)
                    {
                        iaErr = ex.Code;
                    } 
                    catch (Exception)
                    {
                        iaErr = IAError.IA_ERROR_UNKNOWN;
					}
                }
                
            }
            // Not-responding devices only affect the return value of that check, which is
            // discarded here.
            checkResponsiveDevices();
            return iaErr;
        }

        /// <summary>
        /// Checks to see if the devices are responsive
        /// </summary>
        private IAError checkResponsiveDevices()
        {
            IAError iaErr = IAError.IA_OK;
            foreach (IADevice dev in copyDevices())
            {
                if (!dev.CheckResponsive())
                {
                    iaErr = IAError.IA_ERROR_FAILED_DEVICE_NOT_RESPONDING;
                }
            }
            return iaErr;
        }

        /// <summary>
        /// A copy of the device list, taken under the lock, to run over while scans add to Devices
        /// </summary>
        /// <returns>The devices in list order</returns>
        private List<IADevice> copyDevices()
        {
            lock (devicesLock)
            {
                return Devices.Values.ToList();
            }
        }


        /// <summary>
        /// Gets the file path of the entry assembly
        /// </summary>
        /// <returns>The entry assembly's file path</returns>
        private string CheckAssembly()
        {
            string urlString = Assembly.GetEntryAssembly().CodeBase;
            urlString = urlString.Replace("file:///", "");//remove file:///
            urlString = urlString.Replace("/", "\\");//modify to file path
            return urlString;
        }

        /// <summary>
        /// Looks up the entry assembly path, ignoring any failure
        /// </summary>
        private void HandleFirewallProfile()
        {
            try
            {
                CheckAssembly();
            }
            catch (Exception)
            {
            }
        }



        private string getAddressString(int iAddress)
        {
            // Addresses are clamped to 0..255 so they always format as two hex digits.
            if (iAddress > 255) iAddress = 255;
            if (iAddress < 0) iAddress = 0;
            return String.Format("{0:X2}", iAddress);
        }

        /// <summary>
        /// clear respective list provided
        /// </summary>
        /// <param name="devFamily">either TCP or USB or Serial</param>
        /// <remarks>Confirmed for BOM 58009-102 Rev J.00.18</remarks>
        private void clearDevices(string devFamily)
        {
            
            bool done;
            int i;
            bool DeviceManagerFirst = true;

            lock (devicesLock)
            {
                switch (devFamily.ToUpper())
                {
                    case "TCP":  // Remove Only TCP devices
                        do
                        {
                            done = false;
                            // Each removal changes the collection, so the scan restarts from the start
                            // after every hit until a pass removes nothing.
                            for (i = 0; i < Devices.Count; i++)
                            {
                                if (Devices.Values.ElementAt(i).Interface == IADevice.DeviceTypes.Ethernet)
                                {
                                    // This removes by UniqueID, which must equal the dictionary key
                                    // for the entry to go.
                                    Devices.Remove(Devices.Values.ElementAt(i).UniqueID);
                                    done = true;
                                    break;
                                }
                            }
                        } while (done);
                        break;
                    case "USB":
                        do
                        {
                            done = false;
                            for (i = 0; i < Devices.Count; i++)
                            {
                                // The first phase removes USB entries that are not COM ports; the
                                // second phase then removes all USB entries, including the COM ports
                                // themselves.
                                if (DeviceManagerFirst) //device manager must go 1st if it exists then USB second or things go wrong.
                                {
                                    if (Devices.Values.ElementAt(i).Name.IndexOf("COM") < 0 && Devices.Values.ElementAt(i).Interface == IADevice.DeviceTypes.USB)//remove raw usb ports, but not ports on attached com ports
                                    {
                                        Devices.Remove(Devices.Values.ElementAt(i).UniqueID);
                                        done = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    if (Devices.Values.ElementAt(i).Interface == IADevice.DeviceTypes.USB)
                                    {
                                        Devices.Values.ElementAt(i).ComDevice = null;
                                        Devices.Remove(Devices.Values.ElementAt(i).UniqueID);
                                        done = true;
                                        break;
                                    }
                                }
                            }
                            // When the first phase finds nothing more, one extra pass is forced so the
                            // second phase runs.
                            if (!done) //done might end ups as false so have to repeat a dual pass of the loop to clear all USB devices
                            {
                                if (DeviceManagerFirst)
                                {
                                    DeviceManagerFirst = false;
                                    done = true;
                                }
                            }
                        
                        } while (done);
                        break;
                    case "SERIAL": // Remove Only SERIAL devices
                        do
                        {
                            done = false;
                            for (i = 0; i < Devices.Count; i++)
                            {
                                if (Devices.Values.ElementAt(i).Interface == IADevice.DeviceTypes.Serial)
                                {
                                    Devices.Values.ElementAt(i).ComDevice = null;
                                    Devices.Remove(Devices.Values.ElementAt(i).UniqueID);
                                    done = true;
                                    break;
                                }
                            }
                        } while (done);
                        break;
                }
            }
        }
        

        /// <summary>
        /// Detect all Active Ethernet devices on the Ethernet connection. This implementation is non-blocking
        /// and according to test results it takes the same amount of time to detect one or more devices.
        /// </summary>
        /// <returns></returns>
        public IAError DetectTCPDevices()
        {
            int complete = 0;
            String IP = "";
            String uID = "";
            String address = "";
            IAError iaErr = IAError.IA_OK;
            try
            {
                // Every Ethernet device is dropped before the rescan, so devices that stay silent
                // this time disappear from the list.
                clearDevices("TCP"); //this is an issue if you want to detect new and use old like caching or detect without clearing only new or without ports.
                using (NBFinder finder = new NBFinder())
                {

                    lastCount = 0;
                    finder.Start();
                    do
                    {
                        // lastCount is the number of finder records already probed in this
                        // detection. Records that arrive during the probes are taken on the next
                        // pass.
                        int foundCount = finder.FoundConfigRecords.Count();
                        for (int i = lastCount; i < foundCount; i++)
                        {
                            IP = finder.FoundConfigRecords[i].DefaultIpAddress.ToString();
                            // Addresses 0..254 are probed one at a time, and each probe opens a
                            // new telnet-port connection. The first one that answers is taken.
                            for (int iAddress = 0; iAddress < 255; iAddress++)
                            {
                                uID = GetTCPDeviceName(IP, ref iAddress);
                                if (uID != "")						//found device
                                {
                                    address = getAddressString(iAddress);
                                    break;
                                }
                            }

                            // uID still holds the last probe's result, so it is empty unless an
                            // address answered.
                            if (uID != "")//we received a valid response, so create device object.
                            {
                                IADevice TcpDevice = new IADevice(uID);
                                TcpDevice.Address = IP;
                                TcpDevice.SerialAddress = address;
                                TcpDevice.Interface = IADevice.DeviceTypes.Ethernet;
                                TcpDevice.m_UniqueID = TcpDevice.Address + "_" + TcpDevice.SerialAddress + "_" + TcpDevice.Name;
                                lock (devicesLock)
                                {
                                    if (!Devices.ContainsKey(TcpDevice.m_UniqueID))
                                    {
                                        Devices.Add(TcpDevice.m_UniqueID, TcpDevice);
                                    }
                                }
                                complete++;
                            }

                        }

                        lastCount = foundCount;

                        // Add some sleep after each iteration
                        Thread.Sleep(500);

                        numIterate++;
                    } while (finder.FoundConfigRecords.Count() > lastCount);

                    finder.Stop();
                }
            }
            catch (IAException ex)
            {
                iaErr = ex.Code;
            }
            catch (Exception)
            {
                iaErr = IAError.IA_ERROR_UNKNOWN;
			}
            checkResponsiveDevices();
            return iaErr;
        }


        /// <summary>
        /// This Method Detects the Attached devices to a given Device. The implementation is Non-Blocking and needs another call to
        /// IADeviceDetectionCompleted to know if the Detection is complete or not
        /// </summary>
        /// <param name="portName">PortName of Callers Device</param>
        /// <param name="rangeFrom">IntAddress of Callers Device</param>
        /// <param name="rangeTo">IntAddress of Callers Device</param>
        /// <returns></returns>
        public IAError DetectAttachedDevices(string portName, int rangeFrom, int rangeTo)
        {
            IAError iaErr = IAError.IA_OK;
            // An unknown port name returns IA_OK without doing anything.
            lock (devicesLock)
            {
                if (!Devices.ContainsKey(portName))
                {
                    return iaErr;
                }
                iaErr = DetectAttachedDevices(Devices[portName], rangeFrom, rangeTo);
            }
            return iaErr;
        }


        /// <summary>
        /// Detect Attached devices to a given Device.
        /// </summary>
        /// <param name="iadev">Device for which detection has to happen</param>
        /// <param name="rangeFrom">IntAddress of Callers Device</param>
        /// <param name="rangeTo">IntAddress of Callers Device</param>
        /// <returns>None</returns>
        public IAError DetectAttachedDevices(IADevice iadev, int rangeFrom, int rangeTo)
        {
            IAError iaErr = IAError.IA_OK;
            if (!iadev.IsComPort && iadev.Interface != IADevice.DeviceTypes.Ethernet)
            {
                iaErr = IAError.IA_ERROR_INVALID_DEVICE_FOR_ACTION;
                return iaErr;
            }
            // isCOMLocked keeps more than one scan from running on a device; a second request gets
            // IA_ERROR_DEVICE_BUSY.
            if (!iadev.isCOMLocked)
            {
                iadev.isCOMLocked = true;
                iadev.COMThread = new BackgroundWorker();
                iadev.COMThread.WorkerReportsProgress = true;
                iadev.COMThread.WorkerSupportsCancellation = true;

                iadev.rangeFrom = rangeFrom;
                iadev.rangeTo = rangeTo;

                iadev.COMThread.DoWork += new DoWorkEventHandler(COMThread_DoWork);
                iadev.COMThread.ProgressChanged += new ProgressChangedEventHandler(COMThread_ProgressChanged);
                iadev.COMThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(COMThread_RunWorkerCompleted);

                iadev.COMThread.RunWorkerAsync(iadev);
            }
            else
            {
                iaErr = IAError.IA_ERROR_DEVICE_BUSY;
            }
            return iaErr;
        }

        /// <summary>
        /// Returns an IA Error Code and Cancels the DetechAttachedDevices ForAll Devices Running
        /// </summary>
        /// <returns>IADeviceInit() method return code.</returns>
        public IAError DetectAttachedDevicesStop()
        {
            foreach (IADevice iadev in copyDevices())
            {
                //stop all threads
                if (iadev.IsComPort && iadev.COMThread != null && iadev.COMThread.IsBusy || iadev.Interface == IADevice.DeviceTypes.Ethernet && iadev.COMThread != null && iadev.COMThread.IsBusy)
                {
                    iadev.COMThread.CancelAsync();
                }
                else
                {
                    // A running worker releases the lock itself once it has stopped.
                    iadev.isCOMLocked = false;
                }
            }
            return IAError.IA_OK;
        }

        /// <summary>
        /// Detection thread that runs in the background
        /// </summary>
        /// <param name="sender">BackGround Worker</param>
        /// <param name="e">Event argument</param>
        private void COMThread_DoWork(object sender, DoWorkEventArgs e)
        {
            var arg = e.Argument as IADevice;
            try
            {
                detectAttached(arg);
                if (arg.COMThread.CancellationPending)
                {
                    e.Cancel = true;
                }
            }
            finally
            {
                // The device is free again however the scan ended: done, cancelled or failed.
                arg.isCOMLocked = false;
            }
        }

        /// <summary>
        /// Raises the event that counts progress. 
        /// </summary>
        /// <param name="sender">Details for worker thread</param>
        /// <param name="e"> Event data that holds the progress</param>
        private void COMThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (Progress != null)//stops nullref exception in calling funtion
            {
                Progress(e.ProgressPercentage);
            }
        }

        /// <summary>
        /// Raises the event after the thread is finished executing.
        /// </summary>
        /// <param name="sender">Details for worker thread</param>
        /// <param name="e">Event data</param>
        private void COMThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (DevicesDetected != null)//stops nullref exception in calling funtion
            {
                // This reports false when the scan failed, and true otherwise, even when the scan
                // was cancelled.
                DevicesDetected(e.Error == null);
            }
        }

        /// <summary>
        /// Thread that does the work of scanning the devices attached.
        /// </summary>
        /// <param name="iadev">The device to scan</param>
        private void detectAttached(IADevice iadev)
        {
            string szAddress = "";
            string szCom = "";
            string uID = "";
            IAError iaErr;
            // rangeTo is inclusive; for example, 0..10 sends 11 queries.
            for (int iAddress = iadev.rangeFrom; iAddress <= iadev.rangeTo; iAddress++)
            {
                szAddress = getAddressString(iAddress);
                szCom = "?" + szAddress + "0\r";
                if (iadev.COMThread.CancellationPending)//comm busy to spam port
                {
                    // On cancel, the method returns with isCOMLocked unchanged.
                    return;
                }
                // Progress is reported every fifth address, as the share of the range done, so
                // for example 10..20 at address 15 reports 50.
                if (iAddress % 5 == 0)
                {
                    //possible divide by 0 exception, guard code
                    float range;
                    float position = iAddress - iadev.rangeFrom;

                    range = iadev.rangeTo - iadev.rangeFrom;

                    if (range == 0.0)
                    {
                        range = 1.0f;
                    }

                    iadev.COMThread.ReportProgress((int)(position / range * 100.0));
                }

                iaErr = iadev.SendReceive(szCom, ref uID);
                if (iaErr == IAError.IA_OK)
                {
                    if (uID != "")
                    {
                        uID = "IA" + uID.Replace("\r", "");//IA is standard in front of all IA devices

                        //Create Instance of W2G
                        IADevice serialDevice = new IADevice(uID);
                        if (iadev.Interface == IADevice.DeviceTypes.Ethernet)
                        {
                            serialDevice.Interface = IADevice.DeviceTypes.Ethernet;
                            serialDevice.Address = iadev.Address;
                        }
                        else
                        {
                            serialDevice.Address = iadev.Name;
                            serialDevice.Interface = IADevice.DeviceTypes.Serial;
                            serialDevice.ComDevice = iadev;
                            serialDevice.m_comm = iadev.m_comm;
                        }

                        serialDevice.Port = serialDevice.Address;
                        serialDevice.SerialAddress = szAddress;
                        serialDevice.m_UniqueID = serialDevice.Address + "_" + serialDevice.SerialAddress + "_" + serialDevice.Name;

                        //Update Device List
                        // Devices is changed from the worker thread, so under the lock.
                        lock (devicesLock)
                        {
                            if (!Devices.ContainsKey(serialDevice.m_UniqueID))
                            {
                                Devices.Add(serialDevice.m_UniqueID, serialDevice);

                                if (DevicesDetected != null)
                                {
                                    DevicesDetected(true);
                                }
                            }
                        }
                    }
                }

            }
            iadev.isCOMLocked = false;
        }

        /// <summary>
        /// This Method Detects the Attached devices to a given Device synchronously
        /// Hence this call is not Non Blocking, And will take Self
        /// Time Proportional to the range provided
        /// </summary>
        /// <param name="iadev">Device for which detection has to happen</param>
        /// <returns>None</returns>
        public IAError detectAttachedSync(IADevice iadev)
        {
            string szAddress = "";
            string szCom = "";
            string uID = "";
            IAError iaErr = IAError.IA_OK;
            // COM ports and Ethernet devices are scanned; for anything else, or while another
            // scan holds the device, the method returns IA_OK.
            if ((iadev.IsComPort || iadev.Interface == IADevice.DeviceTypes.Ethernet) && !iadev.isCOMLocked)
            {
                iadev.isCOMLocked = true;
                for (int iAddress = iadev.rangeFrom; iAddress <= iadev.rangeTo; iAddress++)
                {
                    szAddress = getAddressString(iAddress);
                    szCom = "?" + szAddress + "0\r";

                    iaErr = iadev.SendReceive(szCom, ref uID);
                    if (iaErr == IAError.IA_OK)
                    {
                        if (uID != "")
                        {
                            uID = "IA" + uID.Replace("\r", "");//IA is standard in front of all IA devices

                            //Create Instance of W2G
                            IADevice serialDevice = new IADevice(uID);
                            if (iadev.Interface == IADevice.DeviceTypes.Ethernet)
                            {
                                serialDevice.Interface = IADevice.DeviceTypes.Ethernet;
                                serialDevice.Address = iadev.Address;
                            }
                            else
                            {
                                serialDevice.Address = iadev.Name;
                                serialDevice.Interface = IADevice.DeviceTypes.Serial;
                                serialDevice.ComDevice = iadev;
                                serialDevice.m_comm = iadev.m_comm;
                            }

                            serialDevice.Port = serialDevice.Address;
                            serialDevice.SerialAddress = szAddress;
                            serialDevice.m_UniqueID = serialDevice.Address + "_" + serialDevice.SerialAddress + "_" + serialDevice.Name;

                            //Update Device List
                            lock (devicesLock)
                            {
                                if (!Devices.ContainsKey(serialDevice.m_UniqueID))
                                {
                                    Devices.Add(serialDevice.m_UniqueID, serialDevice);
                                }
                            }
                        }
                    }
                }
                iadev.isCOMLocked = false;
            }
            return iaErr;
        }
        #endregion
    }
}
