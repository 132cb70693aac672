// Device simulator: the stand-in for the hardware I/O modules, which these machines do not have.
// It serves an Ethernet unit on 127.0.0.1 TCP port 23 (root is needed for that port), answers the
// network finder stand-in's UDP query, and makes each COM port as a pseudo-terminal pair (socat)
// linked as COMn in the working folder, where the program using the library runs. Modules of any
// dictionary model sit at bus addresses on the Ethernet unit or on a port (see SimulatedModule).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Syncor.NetBurnerFinder;
using ZALRARIA;

namespace DeviceSimulator
{
    /// <summary>
    /// Runs a rig of simulated modules until disposed.
    /// </summary>
    public class Simulator : IDisposable
    {
        /// <summary>
        /// The place of the modules behind the Ethernet unit.
        /// </summary>
        public const string Ethernet = "tcp";

        /// <summary>
        /// The rig started with no arguments, in the form "place:address:model[:inputs[:analog,...]]",
        /// address and values in hex.
        /// </summary>
        public static readonly string[] DefaultRig =
        {
            "tcp:01:IA_3116:A5C3",
            "tcp:04:IA_2142:5A",
            "COM5:00:IA_1622:2",
            "COM5:03:IA_3340:1:8000,4000"
        };

        private List<SimulatedModule> m_Modules = new List<SimulatedModule>();
        public List<SimulatedModule> Modules
        {
            get { return m_Modules; }
        }

        private Action<string> m_Log;
        /// <summary>
        /// Told of every request that gets an answer, when set.
        /// </summary>
        public Action<string> Log
        {
            get { return m_Log; }
            set { m_Log = value; }
        }

        private TcpListener m_tcp;
        private UdpClient m_finder;
        private List<Process> m_socat = new List<Process>();
        private List<SerialPort> m_ports = new List<SerialPort>();
        private List<string> m_links = new List<string>();
        private string m_simEnds;

        /// <summary>
        /// Places the modules that the arguments name, or the default rig, and starts serving.
        /// </summary>
        public Simulator(string[] args)
        {
            IADeviceDictionary dictionary = new IADeviceDictionary();
            string file = Path.GetTempFileName();
            dictionary.CreateDefaultFile(file);
            File.Delete(file);

            foreach (string arg in args.Length > 0 ? args : DefaultRig)
            {
                string[] parts = arg.Split(':');
                Device model = dictionary.IADictionaryDevices.Find(d => d.Name == parts[2]);
                if (model == null)
                {
                    throw new ArgumentException("No model " + parts[2] + " in the device dictionary: " + arg);
                }
                SimulatedModule module = new SimulatedModule(parts[0], int.Parse(parts[1], NumberStyles.HexNumber), model);
                if (parts.Length > 3)
                {
                    module.DigitalInputs = ulong.Parse(parts[3], NumberStyles.HexNumber);
                }
                if (parts.Length > 4)
                {
                    string[] analog = parts[4].Split(',');
                    for (int ch = 0; ch < analog.Length && ch < module.AnalogInputs.Length; ch++)
                    {
                        module.AnalogInputs[ch] = int.Parse(analog[ch], NumberStyles.HexNumber);
                    }
                }
                m_Modules.Add(module);
            }

            foreach (string place in m_Modules.Select(m => m.Place).Distinct())
            {
                if (place == Ethernet)
                {
                    StartEthernetUnit();
                    WarmUp(m_Modules.Find(m => m.Place == Ethernet));
                }
                else
                {
                    StartComPort(place);
                }
            }
        }

        /// <summary>
        /// The module at a place and address, or null.
        /// </summary>
        public SimulatedModule Module(string place, int address)
        {
            return m_Modules.Find(m => m.Place == place && m.Address == address);
        }

        private void StartEthernetUnit()
        {
            m_tcp = new TcpListener(IPAddress.Loopback, 23);
            m_tcp.Start();
            // Like a unit with one telnet session, connections are served one at a time, on this
            // thread that is already running: one started per connection can come too late for
            // the library's 10 ms wait on a busy machine. A silent client is dropped after 1 s.
            StartThread(() =>
            {
                while (true)
                {
                    using (TcpClient client = m_tcp.AcceptTcpClient())
                    {
                        client.NoDelay = true;
                        client.ReceiveTimeout = 1000;
                        try
                        {
                            Serve(client.GetStream(), Ethernet);
                        }
                        catch (IOException)
                        {
                        }
                    }
                }
            });

            // The finder's query gets an answer from this machine's loopback address, 50 ms late
            // as from a unit on a network. The library looks at the records found right after the
            // query and again after waiting 500 ms; one that arrives between its first two looks
            // would be skipped.
            m_finder = new UdpClient(new IPEndPoint(IPAddress.Loopback, NBFinder.QueryPort));
            StartThread(() =>
            {
                while (true)
                {
                    IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                    byte[] query = m_finder.Receive(ref sender);
                    if (Encoding.ASCII.GetString(query) == NBFinder.Query)
                    {
                        Thread.Sleep(50);
                        byte[] answer = Encoding.ASCII.GetBytes("IA-SIMULATOR");
                        m_finder.Send(answer, answer.Length, sender);
                    }
                }
            });
        }

        /// <summary>
        /// Sends the unit one request and reads the answer, so that the code that answers is
        /// compiled before a real request comes: the library waits only 10 ms for the first.
        /// </summary>
        private void WarmUp(SimulatedModule module)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", 23))
            {
                byte[] request = Encoding.ASCII.GetBytes(string.Format("?{0:X2}0\r", module.Address));
                client.GetStream().Write(request, 0, request.Length);
                client.GetStream().ReadByte();
            }
        }

        /// <summary>
        /// Links the port name in the working folder to one end of a socat pseudo-terminal pair
        /// and serves the modules of that place on the other end.
        /// </summary>
        private void StartComPort(string place)
        {
            if (m_simEnds == null)
            {
                m_simEnds = Directory.CreateTempSubdirectory("ia-simulator-").FullName;
            }
            string link = Path.Combine(Directory.GetCurrentDirectory(), place);
            string simEnd = Path.Combine(m_simEnds, place);
            File.Delete(link);
            m_links.Add(link);

            ProcessStartInfo socat = new ProcessStartInfo("socat");
            socat.ArgumentList.Add("pty,raw,echo=0,link=" + link);
            socat.ArgumentList.Add("pty,raw,echo=0,link=" + simEnd);
            m_socat.Add(Process.Start(socat));
            for (int wait = 0; wait < 100 && !(File.Exists(link) && File.Exists(simEnd)); wait++)
            {
                Thread.Sleep(50);
            }

            SerialPort port = new SerialPort(simEnd, 9600);
            port.Open();
            m_ports.Add(port);
            StartThread(() => Serve(port.BaseStream, place));
        }

        /// <summary>
        /// Reads CR-ended requests from a stream until it closes, and writes each answer back
        /// followed by CR. Empty requests are ignored.
        /// </summary>
        private void Serve(Stream stream, string place)
        {
            byte[] buffer = new byte[256];
            StringBuilder request = new StringBuilder();
            int count;
            while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    char c = (char)buffer[i];
                    if (c != '\r' && c != '\n')
                    {
                        request.Append(c);
                        continue;
                    }
                    string answer = Answer(place, request.ToString());
                    request.Clear();
                    if (answer != null)
                    {
                        byte[] reply = Encoding.ASCII.GetBytes(answer + "\r");
                        stream.Write(reply, 0, reply.Length);
                    }
                }
            }
        }

        private string Answer(string place, string request)
        {
            foreach (SimulatedModule module in m_Modules)
            {
                if (request != "" && module.Place == place)
                {
                    string answer = module.Answer(request);
                    if (answer != null)
                    {
                        if (m_Log != null)
                        {
                            m_Log(place + ": " + request + " -> " + answer);
                        }
                        return answer;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Runs a loop in the background; it ends when the simulator closes what it reads from.
        /// </summary>
        private static void StartThread(Action loop)
        {
            Thread thread = new Thread(() =>
            {
                try
                {
                    loop();
                }
                catch (Exception)
                {
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public void Dispose()
        {
            if (m_tcp != null)
            {
                m_tcp.Stop();
                m_finder.Close();
            }
            foreach (Process socat in m_socat)
            {
                socat.Kill();
                socat.WaitForExit();
            }
            foreach (SerialPort port in m_ports)
            {
                port.Close();
            }
            foreach (string link in m_links)
            {
                File.Delete(link);
            }
            if (m_simEnds != null)
            {
                Directory.Delete(m_simEnds, true);
            }
        }
    }
}
