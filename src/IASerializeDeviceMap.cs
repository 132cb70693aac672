using System;
using System.Collections.Generic;

namespace ZALRARIA
{
    /// <summary>
    /// Helper for SerializeDeviceMap
    /// </summary>
	public class IASerializeDeviceMap
	{
		/// <summary>
		/// Serialized by the XML helper, so it has to stay a public field with a public
		/// parameterless constructor.
		/// </summary>
		public List<IADevice> Devices;

        public IASerializeDeviceMap()
		{
			Devices = new List<IADevice>();
		}

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="devDict">The dictionary of devices</param>
        internal IASerializeDeviceMap(Dictionary<string, IADevice> devDict)
            : this()
		{
			// Only the values are copied; keys are rebuilt from UniqueID when the map is read
			// back.
			foreach (KeyValuePair<String, IADevice> kvp in devDict)
			{
				Devices.Add(kvp.Value);
			}
		}

        /// <summary>
        /// Read a saved map of devices and store in provided object
        /// </summary>
        /// <param name="devList">Devices list in which the map is saved</param>
        internal void readSavedMap(ref Dictionary<string, IADevice> devList)
        {
            // The caller's dictionary reference is replaced by a new one rather than cleared, so
            // anyone still holding the old instance keeps the old devices.
            devList = new Dictionary<string, IADevice>();
            for (int i = 0; i < Devices.Count; i++)
            {
                // Entries whose Name has no "COM" are reinitialised by name here; COM port entries
                // are left for the caller to handle.
                if (Devices[i].Name.IndexOf("COM") < 0)
                {
                    Devices[i].iaInitDevice(Devices[i].Name);
                }
                // The first entry with a given UniqueID wins, and later duplicates in the file are
                // dropped silently.
                if (!devList.ContainsKey(Devices[i].UniqueID))
                {
                    devList.Add(Devices[i].UniqueID, Devices[i]);
                }
            }
        }
	}
}
