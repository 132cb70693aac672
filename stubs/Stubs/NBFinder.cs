// Stand-in for the vendor's network finder library (Syncor.NetBurnerFinder), which no package
// registry serves. Only the members the library calls are here. Start sends one UDP query of this
// stand-in's own design to the address in NBFINDER_ADDRESS (127.0.0.1 when unset), never a
// broadcast, and returns; every answer adds a record whose address is the answer's sender. The
// device simulator in stubs/DeviceSimulator answers the query.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Syncor.NetBurnerFinder
{
    /// <summary>
    /// Finds units on the network by a UDP query.
    /// </summary>
    public class NBFinder : IDisposable
    {
        /// <summary>
        /// The UDP port the query is sent to.
        /// </summary>
        public const int QueryPort = 47623;

        /// <summary>
        /// The query text; any datagram that answers it counts as a found unit.
        /// </summary>
        public const string Query = "IA-FINDER-QUERY";

        private UdpClient m_client;
        private List<ConfigRecord> m_records = new List<ConfigRecord>();

        /// <summary>
        /// The units found so far, in the order their answers arrived.
        /// </summary>
        public ConfigRecord[] FoundConfigRecords
        {
            get
            {
                lock (m_records)
                {
                    return m_records.ToArray();
                }
            }
        }

        /// <summary>
        /// Sends the query and returns; answers are collected in the background until Stop.
        /// </summary>
        public void Start()
        {
            string address = Environment.GetEnvironmentVariable("NBFINDER_ADDRESS");
            if (string.IsNullOrEmpty(address))
            {
                address = "127.0.0.1";
            }

            m_client = new UdpClient(0);
            Thread receiver = new Thread(Receive);
            receiver.IsBackground = true;
            receiver.Start(m_client);

            byte[] query = Encoding.ASCII.GetBytes(Query);
            m_client.Send(query, query.Length, address, QueryPort);
        }

        private void Receive(object state)
        {
            // The socket is read directly: UdpClient.Receive can meet the client half closed by
            // Stop and throw NullReferenceException, where a closed socket throws the two below.
            Socket socket = ((UdpClient)state).Client;
            byte[] buffer = new byte[1024];
            try
            {
                while (true)
                {
                    EndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                    socket.ReceiveFrom(buffer, ref sender);
                    lock (m_records)
                    {
                        m_records.Add(new ConfigRecord(((IPEndPoint)sender).Address));
                    }
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Stops collecting answers.
        /// </summary>
        public void Stop()
        {
            if (m_client != null)
            {
                m_client.Close();
                m_client = null;
            }
        }

        public void Dispose()
        {
            Stop();
        }
    }

    /// <summary>
    /// One unit found on the network.
    /// </summary>
    public class ConfigRecord
    {
        private IPAddress m_DefaultIpAddress;
        public IPAddress DefaultIpAddress
        {
            get { return m_DefaultIpAddress; }
        }

        public ConfigRecord(IPAddress address)
        {
            m_DefaultIpAddress = address;
        }
    }
}
