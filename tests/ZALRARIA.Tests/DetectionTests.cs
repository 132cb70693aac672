/*
 * Exercises how the library finds devices: COM ports from the plug-and-play captions in
 * PNP_DEVICES, Ethernet units through the UDP finder, the first module on a USB port, and
 * background or synchronous scans of a range of bus addresses. Background scans report through the
 * Progress and DevicesDetected events, whose handlers may run on another thread. The tests
 * therefore count with thread-safe types and poll with WaitFor instead of asserting at once.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Xunit;

namespace ZALRARIA.Tests
{
    /// <summary>
    /// COM ports, Ethernet and USB discovery, bus scans.
    /// </summary>
    [Collection("Simulator")]
    public class DetectionTests
    {
        [Fact]
        public void ComPortsFromThePlugAndPlayListAreMarkedOpenedAndAdded()
        {
            try
            {
                // Of three captions, only COM5 is expected to be kept: the caption without a COM
                // name gives no port, and COM9 is not taken up. A "Communications Port" caption
                // makes COM5 Serial, where the fixture's "USB Serial Port" caption makes it USB.
                Environment.SetEnvironmentVariable("PNP_DEVICES", "Communications Port (COM5);USB Serial Port (COM9);Printer");
                IADevices devices = new IADevices();
                IADevice port = Assert.Single(devices.Devices.Values);
                Assert.Equal("COM5", port.UniqueID);
                Assert.Equal(IADevice.DeviceTypes.Serial, port.Interface);
                Assert.True(port.IsComPort && port.IsCommOpen);
            }
            finally
            {
                // Restores the fixture's caption list, because other tests expect COM5 as a USB
                // port.
                Environment.SetEnvironmentVariable("PNP_DEVICES", SimulatorFixture.UsbPort);
            }
        }

        [Fact]
        public void EthernetDiscoveryFindsTheUnitThroughTheFinder()
        {
            IADevices devices = new IADevices();
            Assert.Equal(IAError.IA_OK, devices.DetectTCPDevices());
            IADevice unit = devices.Devices["127.0.0.1_01_IA_3116"];
            Assert.Equal(IADevice.DeviceTypes.Ethernet, unit.Interface);
            Assert.Equal("127.0.0.1", unit.Address);
            Assert.Equal("01", unit.SerialAddress);
            Assert.True(unit.Responsive);
        }

        [Fact]
        public void UsbDiscoveryFindsTheFirstModuleOnAUsbPort()
        {
            IADevices devices = new IADevices();
            Assert.Equal(IADevice.DeviceTypes.USB, devices.Devices["COM5"].Interface);
            Assert.Equal(IAError.IA_OK, devices.DetectUSBDevices());
            IADevice module = devices.Devices["COM5_00_IA_1622"];
            Assert.Equal(IADevice.DeviceTypes.USB, module.Interface);
            Assert.Equal("COM5", module.Address);
            Assert.Equal("00", module.SerialAddress);
            Assert.Equal("COM5", module.SerialCfg.Name);
            Assert.Equal(9600, module.SerialCfg.Baud);
            Assert.True(module.Responsive && module.IsCommOpen);
            // Only the first module on the port is taken up; the module at 03 needs a scan.
            Assert.False(devices.Devices.ContainsKey("COM5_03_IA_3340"));
        }

        [Fact]
        public void BackgroundScanReportsProgressAndFindsTheModulesOnABus()
        {
            IADevices devices = new IADevices();
            ConcurrentQueue<int> progress = new ConcurrentQueue<int>();
            int detected = 0;
            // A concurrent queue and an Interlocked counter are used because the handlers may run
            // on the scan's thread.
            devices.Progress += percentage => progress.Enqueue(percentage);
            devices.DevicesDetected += found => Interlocked.Increment(ref detected);

            Assert.Equal(IAError.IA_OK, devices.DetectAttachedDevices("COM5", 0, 5));
            // While the first scan on COM5 is still running, a second scan there is refused as
            // busy.
            Assert.Equal(IAError.IA_ERROR_DEVICE_BUSY, devices.DetectAttachedDevices("COM5", 0, 5));
            // Two modules found, then the scan completes.
            Assert.True(SimulatorFixture.WaitFor(() => detected == 3, 5000));
            // For this six-address range, progress is expected only at 0 and 100 percent.
            Assert.Equal(new[] { 0, 100 }, progress.ToArray());
            IADevice found = devices.Devices["COM5_03_IA_3340"];
            Assert.Equal(IADevice.DeviceTypes.Serial, found.Interface);
            Assert.Equal("03", found.SerialAddress);
            Assert.True(devices.Devices.ContainsKey("COM5_00_IA_1622"));

            // A found module is not accepted as a hub to scan behind.
            Assert.Equal(IAError.IA_ERROR_INVALID_DEVICE_FOR_ACTION, devices.DetectAttachedDevices(found, 0, 5));
            // A scan is also accepted for COM9, a port name that detection did not add.
            Assert.Equal(IAError.IA_OK, devices.DetectAttachedDevices("COM9", 0, 5));

            // The synchronous scan covers the range of the last scan again.
            devices.IARemoveDevice("COM5_03_IA_3340");
            Assert.Equal(IAError.IA_OK, devices.detectAttachedSync(devices.Devices["COM5"]));
            Assert.True(devices.Devices.ContainsKey("COM5_03_IA_3340"));
        }

        [Fact]
        public void DetectAllDevicesFindsEveryModuleOnTheEthernetUnitAndTheUsbPort()
        {
            IADevices devices = new IADevices();
            Assert.Equal(IAError.IA_OK, devices.DetectAllDevices());
            // The Ethernet unit has modules at 01 and 04, and the USB port has modules at 00 and
            // 03; each must be listed and still answer.
            foreach (string id in new[] { "127.0.0.1_01_IA_3116", "127.0.0.1_04_IA_2142", "COM5_00_IA_1622", "COM5_03_IA_3340" })
            {
                Assert.True(devices.Devices.ContainsKey(id), id);
                Assert.True(devices.Devices[id].CheckResponsive(), id);
            }
        }

        [Fact]
        public void StoppedScanEndsEarlyAndFreesThePort()
        {
            IADevices devices = new IADevices();
            int detected = 0;
            devices.DevicesDetected += found => Interlocked.Increment(ref detected);

            Assert.Equal(IAError.IA_OK, devices.DetectAttachedDevices("COM5", 0, 255));
            // Lets the long scan get under way before it is stopped.
            Thread.Sleep(300);
            // Devices.Count also holds the COM5 entry, which stands for the completion event. If
            // the stop comes after the modules at 00 and 03 are found, the map has three entries
            // and three events arrive.
            Assert.Equal(IAError.IA_OK, devices.DetectAttachedDevicesStop());
            // A whole scan of 256 addresses takes half a minute; a stopped one ends at once. One
            // event comes for each module found, and one when the scan ends.
            Assert.True(SimulatorFixture.WaitFor(() => detected == devices.Devices.Count, 2000));
            // Retries for up to two seconds until the stopped scan has released COM5 and a scan of
            // address 4 is accepted.
            Assert.True(SimulatorFixture.WaitFor(() => devices.DetectAttachedDevices("COM5", 4, 4) == IAError.IA_OK, 2000));
        }
    }
}
