/*
 * Checks saving the found devices to IADeviceMap.xml and restoring them, and looking up,
 * enumerating and removing entries of an IADevices list. The map test first deletes any saved map,
 * so the first read fails predictably. It then builds a list with the Ethernet unit, the USB
 * module and the module at 03, saves it, and loads it into a second list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace ZALRARIA.Tests
{
    /// <summary>
    /// The device map and the device list.
    /// </summary>
    [Collection("Simulator")]
    public class DeviceListTests
    {
        private const string MapFile = "IADeviceMap.xml";

        [Fact]
        public void SavedMapRestoresTheDevicesLinkedToTheirPorts()
        {
            IADevices devices = new IADevices();
            devices.deleteDeviceMap();
            Assert.Equal(IAError.IA_ERROR_FAILED_READ_DEVICE_MAP, devices.readDeviceMap());
            SimulatorFixture.EthernetUnit(devices);
            devices.DetectUSBDevices();
            SimulatorFixture.Attached(devices, devices.Devices["COM5"], 3, "COM5_03_IA_3340");
            devices.saveDeviceMap();
            Assert.True(File.Exists(MapFile));

            Assert.False(devices.getAutoLoadDeviceMapSetting());
            // A plain constructor leaves the map unloaded; passing true loads the saved map.
            Assert.False(new IADevices().isDeviceMapLoaded());
            IADevices restored = new IADevices(true);
            Assert.True(restored.isDeviceMapLoaded());
            Assert.Equal(devices.Devices.Keys.OrderBy(k => k), restored.Devices.Keys.OrderBy(k => k));
            IADevice module = restored.Devices["COM5_03_IA_3340"];
            Assert.Equal("IA_3340", module.Name);
            Assert.Equal(2, module.getAIChannelCount);
            // Restored devices are linked to open ports, so they answer and can read inputs
            // without a new detection.
            Assert.True(module.Responsive && restored.Devices["127.0.0.1_01_IA_3116"].Responsive);
            Assert.Equal(IAError.IA_OK, module.ReadDI(out ulong inputs));

            restored.deleteDeviceMap();
            Assert.False(File.Exists(MapFile));
        }

        [Fact]
        public void DeviceListIsSearchedEnumeratedAndShortened()
        {
            IADevices devices = new IADevices();
            devices.DetectUSBDevices();
            IADevice module = devices.IAGetDeviceByUniqueID("COM5_00_IA_1622");
            Assert.Same(devices.Devices["COM5_00_IA_1622"], module);
            Assert.Null(devices.IAGetDeviceByUniqueID("COM5_01_IA_1622"));

            List<IADevice> listed = new List<IADevice>();
            // Enumerating IADevices directly yields the same devices, in the same order, as
            // Devices.Values.
            foreach (IADevice device in devices)
            {
                listed.Add(device);
            }
            Assert.Equal(devices.Devices.Values, listed);
            // A second enumeration starts from the beginning again, also after one that stopped
            // early.
            Assert.Equal(listed.Count, devices.Cast<IADevice>().Count());
            foreach (IADevice device in devices)
            {
                break;
            }
            Assert.Equal(listed, devices.Cast<IADevice>());

            // Removing the module leaves only the COM5 port entry it was found on.
            Assert.Equal(IAError.IA_OK, devices.IARemoveDevice("COM5_00_IA_1622"));
            Assert.Null(devices.IAGetDeviceByUniqueID("COM5_00_IA_1622"));
            Assert.Equal(new[] { "COM5" }, devices.Devices.Keys);
        }
    }
}
