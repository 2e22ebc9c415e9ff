using System;
using System.Collections.Generic;
using System.Net;

namespace Bediensoftware.Models.Connection.UDP_SC
{
    /// <summary>
    /// Lazily created, lock-guarded singleton owning the one UDP discovery socket; the public
    /// constructor still allows extra instances, which would collide on the port.
    /// </summary>
    public sealed class UDPMasterSingleton
    {

        private static UDPMasterSingleton instance = null;
        private static readonly object padlock = new object();
        /// <summary>
        /// Discovery traffic is sent to and received on this port.
        /// </summary>
        int clientPort = 30718;
        private static readonly byte[] data1 = new byte[] { 0x00, 0x01, 0x00, 0xf6 };
        private int macAddrLen;

        UDPConn c1;
        byte[] macAddr;
        public List<Conn> ipMac = new List<Conn>();

        public UDPMasterSingleton()
        {
            macAddr = new byte[6];
            macAddrLen = macAddr.Length;
            if (c1 == null)
            {
                // Client with UDP
                c1 = new UDPConn();
                // Targets the limited broadcast address 255.255.255.255, unless the environment
                // variable BEDIENSOFTWARE_SEARCH_ADDRESS names another address.
                c1.Client(Environment.GetEnvironmentVariable("BEDIENSOFTWARE_SEARCH_ADDRESS") ?? IPAddress.Broadcast.ToString(), clientPort);
            }
        }

        public static UDPMasterSingleton Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new UDPMasterSingleton();
                    }
                    return instance;
                }
            }
        }

        public void deviceSearch()
        {
            // send data
            c1.Send(data1);
            // Controllers answer within a few milliseconds; one second lets every reply arrive
            // before the list is built.
            System.Threading.Thread.Sleep(1000);   // wait for the remote response time.
                                                // Get all ip and mac address
            ipMac = c1.getIP_MAC_List();
        }
        /*********byte与Ip之间的转换*********/
        private static int ConvertIPToInt32(IPAddress pIPAddr)
        {
            return BitConverter.ToInt32(pIPAddr.GetAddressBytes(), 0);
        }
    }
}
