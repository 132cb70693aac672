// Device simulator: the stand-in for the hardware I/O modules (see Simulator.cs).
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace DeviceSimulator
{
    /// <summary>
    /// Runs the simulator until Ctrl+C or SIGTERM. Each argument places one module, as
    /// "place:address:model[:inputs[:analog,...]]" (address and values in hex, place "tcp" or a
    /// COM port name); with no arguments the default rig starts.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            ManualResetEvent stop = new ManualResetEvent(false);
            Action<PosixSignalContext> onSignal = context =>
            {
                context.Cancel = true;
                stop.Set();
            };
            using (PosixSignalRegistration.Create(PosixSignal.SIGINT, onSignal))
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, onSignal))
            using (Simulator simulator = new Simulator(args))
            {
                foreach (SimulatedModule module in simulator.Modules)
                {
                    Console.WriteLine("{0} address {1:X2}: {2}", module.Place, module.Address, module.ModelName);
                }
                Console.WriteLine("Serving; Ctrl+C stops.");
                simulator.Log = Console.WriteLine;
                stop.WaitOne();
            }
        }
    }
}
