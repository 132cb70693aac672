/*
 * Drives digital and analog I/O through IADevice against the simulated modules and compares each
 * result with the module's own state. The digital test runs twice: once on the Ethernet unit's
 * module at 01 and once on the USB port's module at 00. It takes the channel counts from the
 * device, so the same bit arithmetic fits both. It ends by moving the module away to check
 * timeouts and moves it back in finally. The analog test scans for the module at 04 on the
 * Ethernet unit and the module at 03 on COM5, giving one output module and one input module.
 */
using System.Collections;
using System.Threading;
using DeviceSimulator;
using Xunit;

namespace ZALRARIA.Tests
{
    /// <summary>
    /// Digital and analog I/O against the simulated modules.
    /// </summary>
    [Collection("Simulator")]
    public class InputOutputTests
    {
        private SimulatorFixture m_fixture;

        public InputOutputTests(SimulatorFixture fixture)
        {
            m_fixture = fixture;
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DigitalInputsAndOutputsOverEthernetAndComPort(bool ethernet)
        {
            IADevices devices = new IADevices();
            IADevice device;
            SimulatedModule module;
            if (ethernet)
            {
                device = SimulatorFixture.EthernetUnit(devices);
                module = m_fixture.Simulator.Module(Simulator.Ethernet, 1);
                // These are input patterns set in the simulator that the reads must return.
                module.DigitalInputs = 0xA5C3;
            }
            else
            {
                Assert.Equal(IAError.IA_OK, devices.DetectUSBDevices());
                device = devices.Devices["COM5_00_IA_1622"];
                module = m_fixture.Simulator.Module("COM5", 0);
                module.DigitalInputs = 0x2;
            }
            int inputs = device.getDIChannelCount;
            int outputs = device.getDOChannelCount;

            Assert.Equal(IAError.IA_OK, device.ReadDI(out ulong value));
            Assert.Equal(module.DigitalInputs, value);
            // The BitArray form has one bit per input channel, and bit n matches bit n of the raw
            // value.
            Assert.Equal(IAError.IA_OK, device.ReadDI(out BitArray bits));
            Assert.Equal(inputs, bits.Length);
            for (int ch = 0; ch < inputs; ch++)
            {
                Assert.Equal((module.DigitalInputs >> ch & 1) == 1, bits[ch]);
                Assert.Equal(IAError.IA_OK, device.ReadDIChannel(ch, out bool state));
                Assert.Equal(bits[ch], state);
            }
            // Byte index inputs / 8 is still accepted, and the next index is refused: with 12
            // inputs, index 1 gives bits 8 to 15 and index 2 is rejected.
            Assert.Equal(IAError.IA_OK, device.ReadDIByte(inputs / 8, out int lastByte));
            Assert.Equal((int)(module.DigitalInputs >> (inputs / 8 * 8) & 0xFF), lastByte);
            Assert.Equal(IAError.IA_ERROR_INVALID_ATTRIBUTE, device.ReadDIByte(inputs / 8 + 1, out lastByte));

            Assert.Equal(IAError.IA_OK, device.WriteDO(0x1UL));
            Assert.Equal(0x1UL, module.DigitalOutputs);
            // Setting the top channel keeps bit 0 from the WriteDO above: with 8 outputs, 0x1
            // becomes 0x81, and clearing channel 0 then gives 0x80.
            Assert.Equal(IAError.IA_OK, device.WriteDOChannel(outputs - 1, true));
            Assert.Equal(0x1UL | 1UL << (outputs - 1), module.DigitalOutputs);
            Assert.Equal(IAError.IA_OK, device.WriteDOChannel(0, false));
            Assert.Equal(1UL << (outputs - 1), module.DigitalOutputs);
            Assert.Equal(IAError.IA_OK, device.ReadDO(out value));
            Assert.Equal(module.DigitalOutputs, value);

            // The other bytes keep their state.
            Assert.Equal(IAError.IA_OK, device.WriteDOByte(0, 0x3));
            // Only byte 0 is replaced: with 8 outputs, 0x80 becomes 0x03, and with 16 outputs,
            // 0x8000 becomes 0x8003.
            Assert.Equal(value & ~0xFFUL | 0x3, module.DigitalOutputs);
            // For writes, byte index outputs / 8 + 1 is refused.
            Assert.Equal(IAError.IA_ERROR_INVALID_ATTRIBUTE, device.WriteDOByte(outputs / 8 + 1, 0x3));

            // A BitArray shorter than the outputs sets the given channels and leaves the rest
            // cleared, so the top channel set earlier goes off and only channel 1 stays on.
            Assert.Equal(IAError.IA_OK, device.WriteDO(new BitArray(new[] { false, true })));
            Assert.Equal(0x2UL, module.DigitalOutputs);
            Assert.Equal(IAError.IA_OK, device.ReadDO(out bits));
            Assert.Equal(outputs, bits.Length);
            Assert.True(bits[1] && !bits[0]);

            // A module that no longer answers makes reads and writes time out.
            int address = module.Address;
            try
            {
                module.Address = 0x0E;
                Thread.Sleep(30);
                // With the module moved, nothing answers at the address the device uses, so both
                // calls time out.
                Assert.Equal(IAError.IA_ERROR_DEVICE_TIMEOUT, device.ReadDI(out value));
                Assert.Equal(IAError.IA_ERROR_DEVICE_TIMEOUT, device.WriteDO(0x1UL));
            }
            finally
            {
                module.Address = address;
            }
        }

        [Fact]
        public void AnalogInputIsScaledToItsRealRangeAndAnalogOutputToItsRawRange()
        {
            IADevices devices = new IADevices();
            IADevice unit = SimulatorFixture.EthernetUnit(devices);
            IADevice analogOut = SimulatorFixture.Attached(devices, unit, 4, "127.0.0.1_04_IA_2142");
            IADevice analogIn = SimulatorFixture.Attached(devices, devices.Devices["COM5"], 3, "COM5_03_IA_3340");
            SimulatedModule inModule = m_fixture.Simulator.Module("COM5", 3);
            inModule.AnalogInputs[0] = 0x8000;
            inModule.AnalogInputs[1] = 0xFFFF;

            // IA_3340 inputs span 0 to 5: the raw value 0x8000 is expected to read as 2.5, and
            // 0xFFFF as the maximum 5.
            Assert.Equal(IAError.IA_OK, analogIn.ReadAI(0, out float real));
            Assert.Equal(2.5f, real);
            Assert.Equal(IAError.IA_OK, analogIn.ReadAI(1, out real));
            Assert.Equal(5f, real);

            // 2.5 of 0..5 is 127.5 of 0..255, rounded up.
            Assert.Equal(IAError.IA_OK, analogOut.WriteAO(1, 2.5f));
            Assert.Equal(0x80, m_fixture.Simulator.Module(Simulator.Ethernet, 4).AnalogOutputs[1]);

            // The input-only module throws when asked for analog output, and the output module
            // throws when asked for analog input.
            IAException noOutput = Assert.Throws<IAException>(() => analogIn.WriteAO(0, 1f));
            Assert.Equal(IAError.IA_ERROR_DEVICE_AI_FUNCTION_NOT_SUPPORTED, noOutput.Code);
            Assert.Throws<IAException>(() => analogOut.ReadAI(0, out real));
        }

        [Fact]
        public void LinearScaleClampsToTheInputRangeAndGivesZeroForAnEmptyRange()
        {
            IADevice device = new IADevice();
            // 7 is clamped to the input maximum 5 and maps to 255; -1 is clamped to 0 and maps to
            // 0; an input range from 2 to 2 gives 0.
            Assert.Equal(255f, device.LinearScale(7f, 0f, 5f, 0f, 255f));
            Assert.Equal(0f, device.LinearScale(-1f, 0f, 5f, 0f, 255f));
            Assert.Equal(0f, device.LinearScale(2f, 2f, 2f, 0f, 10f));
        }
    }
}
