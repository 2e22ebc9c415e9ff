// Stand-in for the piezo position controllers that the program finds and operates on the network
// (see README). Start it with one loopback address per simulated device, e.g.
//     mono ControllerStandIn.exe 127.0.0.2 127.0.0.3
// Each device answers TCP port 23 on its address (SimulatedController.cs). Discovery: a datagram
// 00 01 00 F6 to UDP port 30718 of any of these addresses is answered by every simulated device,
// from its own address, with 00 00 00 F7 followed by its name, as a broadcast would be.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ControllerStandIn
{
    public class SimulatedNetwork
    {
        public const int DiscoveryPort = 30718;
        private static readonly byte[] DiscoveryRequest = { 0x00, 0x01, 0x00, 0xF6 };

        private readonly List<UdpClient> discoverySockets = new List<UdpClient>();

        public SimulatedNetwork(IEnumerable<string> addresses)
        {
            Devices = addresses.Select((address, i) => new SimulatedController(IPAddress.Parse(address), "SimController" + (i + 1), "SimActuator " + (i + 1))).ToList();
        }

        public List<SimulatedController> Devices { get; }

        public static void Main(string[] args)
        {
            SimulatedNetwork standIn = new SimulatedNetwork(args.Length > 0 ? args : new[] { "127.0.0.2" });
            standIn.Start();
            foreach (SimulatedController device in standIn.Devices)
            {
                Console.WriteLine(device.DeviceName + " on " + device.Address + " (TCP 23, UDP " + DiscoveryPort + ")");
            }
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            foreach (SimulatedController device in Devices)
            {
                device.Start();
                UdpClient socket = new UdpClient { ExclusiveAddressUse = false };
                // The program binds the same port on all addresses; both sockets must share it.
                socket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                socket.Client.Bind(new IPEndPoint(device.Address, DiscoveryPort));
                discoverySockets.Add(socket);
                new Thread(() => AnswerDiscovery(socket)) { IsBackground = true }.Start();
            }
        }

        private void AnswerDiscovery(UdpClient socket)
        {
            try
            {
                while (true)
                {
                    IPEndPoint sender = null;
                    byte[] request = socket.Receive(ref sender);
                    if (!request.SequenceEqual(DiscoveryRequest))
                    {
                        continue;
                    }
                    for (int i = 0; i < Devices.Count; i++)
                    {
                        byte[] reply = new byte[] { 0x00, 0x00, 0x00, 0xF7 }.Concat(Encoding.ASCII.GetBytes(Devices[i].DeviceName)).ToArray();
                        discoverySockets[i].Send(reply, reply.Length, sender);
                    }
                }
            }
            catch (SocketException)
            {
                // the socket failed; discovery through this address ends
            }
        }
    }
}
