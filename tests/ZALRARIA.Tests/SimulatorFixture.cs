using System;
using System.Diagnostics;
using System.Threading;
using DeviceSimulator;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZALRARIA.Tests
{
    /// <summary>
    /// All tests share one simulator (the default rig) and the library's static state, so they
    /// run in this one collection, one at a time.
    /// </summary>
    [CollectionDefinition("Simulator", DisableParallelization = true)]
    public class SimulatorCollection : ICollectionFixture<SimulatorFixture>
    {
    }

    public class SimulatorFixture : IDisposable
    {
        public const string UsbPort = "USB Serial Port (COM5)";

        public Simulator Simulator;

        public SimulatorFixture()
        {
            Environment.SetEnvironmentVariable("PNP_DEVICES", UsbPort);
            Simulator = new Simulator(new string[0]);
        }

        public void Dispose()
        {
            Simulator.Dispose();
        }

        /// <summary>
        /// The module at 01 of the Ethernet unit, found as the library finds it.
        /// </summary>
        public static IADevice EthernetUnit(IADevices devices)
        {
            Assert.Equal(IAError.IA_OK, devices.DetectTCPDevices());
            return devices.Devices["127.0.0.1_01_IA_3116"];
        }

        /// <summary>
        /// Scans one address behind a COM port or Ethernet device in the background, and returns
        /// the module found there once the scan has finished.
        /// </summary>
        public static IADevice Attached(IADevices devices, IADevice hub, int address, string uniqueID)
        {
            int events = 0;
            IADeviceDetectionCompleted counter = found => Interlocked.Increment(ref events);
            devices.DevicesDetected += counter;
            Assert.Equal(IAError.IA_OK, devices.DetectAttachedDevices(hub, address, address));
            // One event for the module found, one when the scan completes.
            Assert.True(WaitFor(() => events == 2, 5000));
            devices.DevicesDetected -= counter;
            return devices.Devices[uniqueID];
        }

        /// <summary>
        /// Waits up to the timeout for a condition, checking every 20 ms.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs)
                    return false;
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
