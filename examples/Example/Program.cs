/*
 * Detects every module once, prints each one, then exercises each device that is not a COM port
 * only through the functions it reports having. Each call's IAError is printed rather than
 * checked, so a failure never stops the run.
 */
using System;
using System.Threading;
using ZALRARIA;

namespace Example
{
    /// <summary>
    /// Finds every module, lists it, and reads and writes it.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            IADevices devices = new IADevices();
            IAError err = devices.DetectAllDevices();
            Console.WriteLine("DetectAllDevices: {0}", err);

            // This loop walks the IADevices collection itself; the next walks its Devices
            // dictionary's values.
            foreach (IADevice device in devices)
            {
                Console.WriteLine("{0,-24} {1,-8} {2}", device.UniqueID, device.Interface, device.Description);
            }

            foreach (IADevice device in devices.Devices.Values)
            {
                if (device.IsComPort)
                {
                    continue;
                }
                Console.WriteLine(device.UniqueID + ":");
                if (device.HasDigitalInput)
                {
                    err = device.ReadDI(out ulong inputs);
                    Console.WriteLine("  ReadDI: 0x{0:X} ({1})", inputs, err);
                }
                if (device.HasDigitalOutput)
                {
                    err = device.ReadDO(out ulong outputs);
                    Console.WriteLine("  ReadDO: 0x{0:X} ({1})", outputs, err);
                    // Writes the value 0x1 to the digital outputs, so the ReadDO below can be
                    // compared with the read before it.
                    err = device.WriteDO(0x1);
                    Console.WriteLine("  WriteDO 0x1: {0}", err);
                    Thread.Sleep(25); // past the 20 ms for which the library keeps the outputs read
                    err = device.ReadDO(out outputs);
                    Console.WriteLine("  ReadDO: 0x{0:X} ({1})", outputs, err);
                }
                if (device.HasAnalogOutput)
                {
                    // Channel 0 is used on every device that has analog output, whatever its
                    // channel count.
                    err = device.WriteAO(0, 2.5f);
                    Console.WriteLine("  WriteAO channel 0, 2.5: {0}", err);
                }
                if (device.HasAnalogInput)
                {
                    err = device.ReadAI(0, out float value);
                    Console.WriteLine("  ReadAI channel 0: {0} ({1})", value, err);
                }
            }
        }
    }
}
