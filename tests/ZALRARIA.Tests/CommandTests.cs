/*
 * Checks, against the shared simulator, that raw command strings reach modules over Ethernet and
 * the USB port, that a module's registers and bus address can be changed, and that responsiveness
 * follows whether a module answers. Each test builds its own IADevices and finds its modules
 * through the library's detection. Tests that move a simulated module put it back in a finally
 * block, so later tests in the collection find it where they expect.
 */
using DeviceSimulator;
using Xunit;

namespace ZALRARIA.Tests
{
    /// <summary>
    /// Raw commands, registers and addressing, liveness.
    /// </summary>
    [Collection("Simulator")]
    public class CommandTests
    {
        /// <summary>
        /// Lets tests set and inspect a simulated module's state directly.
        /// </summary>
        private SimulatorFixture m_fixture;

        public CommandTests(SimulatorFixture fixture)
        {
            m_fixture = fixture;
        }

        [Fact]
        public void RawCommandsReachTheModuleAndASilentOneTimesOut()
        {
            IADevices devices = new IADevices();
            IADevice unit = SimulatorFixture.EthernetUnit(devices);
            // The unique-ID overload of SendReceive needs COM5_00_IA_1622 to be in the list, so
            // the USB module is detected first.
            devices.DetectUSBDevices();
            string response = "";

            Assert.Equal(IAError.IA_OK, unit.SendReceive("?010", ref response));
            // The Ethernet reply may end in a carriage return, so it is trimmed before comparing;
            // the USB reply is compared as it comes.
            Assert.Equal("_3116", response.TrimEnd('\r'));
            Assert.Equal(IAError.IA_OK, devices.SendReceive("COM5_00_IA_1622", "?000", ref response));
            Assert.Equal("_1622", response);
            Assert.Equal(IAError.IA_ERROR_DEVICE_TIMEOUT, devices.SendReceive("COM5_00_IA_1622", "?090", ref response));
            response = "";
            // An ID that no detected device carries, here address 09 on COM5, is reported as not
            // listed.
            Assert.Equal(IAError.IA_ERROR_DEVICE_UNIQUEID_NOT_LISTED, devices.SendReceive("COM5_09_IA_1622", "?090", ref response));
        }

        [Fact]
        public void RegistersAreWrittenAndReadAndANewAddressIsTakenUp()
        {
            IADevices devices = new IADevices();
            IADevice device = SimulatorFixture.Attached(devices, devices.Devices["COM5"], 3, "COM5_03_IA_3340");
            SimulatedModule module = m_fixture.Simulator.Module("COM5", 3);
            try
            {
                Assert.Equal(IAError.IA_OK, device.setRegisterValue("6", 0x3C, "B"));
                Assert.Equal(0x3C, module.Registers["6"]);
                Assert.Equal(IAError.IA_OK, device.getRegisterValue("6", out ulong value));
                Assert.Equal(0x3CUL, value);

                // The communication register is changed for the move and then restored.
                Assert.Equal(IAError.IA_OK, device.setRegisterValue("5", 0x42, "B"));
                // Moving the module to 07 also changes its serial address and the two-digit middle
                // part of its unique ID.
                Assert.Equal(IAError.IA_OK, device.SetDeviceAddress("07"));
                Assert.Equal(7, module.Address);
                Assert.Equal(0x42, module.Registers["5"]);
                Assert.Equal("07", device.SerialAddress);
                Assert.Equal("COM5_07_IA_3340", device.UniqueID);
                Assert.True(device.CheckResponsive());
            }
            finally
            {
                // Puts the module back at address 3 and register 5 back to 0x82 for the tests that
                // follow.
                module.Address = 3;
                module.Registers["5"] = 0x82;
            }
        }

        [Fact]
        public void AModuleIsResponsiveOnlyWhileItAnswers()
        {
            IADevices devices = new IADevices();
            IADevice unit = SimulatorFixture.EthernetUnit(devices);
            SimulatedModule module = m_fixture.Simulator.Module(Simulator.Ethernet, 1);
            Assert.True(unit.Responsive);
            try
            {
                module.Address = 0x0E;
                Assert.False(unit.CheckResponsive());
                Assert.False(unit.Responsive);
            }
            finally
            {
                module.Address = 1;
            }
            Assert.True(unit.CheckResponsive());
        }
    }
}
