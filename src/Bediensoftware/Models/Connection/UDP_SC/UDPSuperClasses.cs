using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace Bediensoftware.Models.Connection.UDP_SC
{
    //用来获取 IP地址和对应的 Mac地址  
    public class Conn
    {
        /// <summary>
        /// Stays null when ARP lookup fails; ToString then shows the IP address alone.
        /// </summary>
        public IPAddress ipAddr;   //用来保存IP地址  
        public PhysicalAddress pa; //用来保存对应于IP的 MAC地址  
        public override string ToString()
        {
            byte[] ba = pa == null ? new byte[0] : pa.GetAddressBytes();
            string srtHex = byte2Hex(ba);
            return this.ipAddr.ToString() + " " + srtHex;
        }
        private string byte2Hex(byte[] ba)
        {
            // Example: bytes 00-1A-2B become "00:1A:2B".
            return BitConverter.ToString(ba).Replace("-", ":");
        }
    }

    //这个类用于ARP协议广播，获取指定IP的MAC地址，依赖于Windows API  
    internal class ARP
    {
        /// <summary>
        /// SendARP returns 0 on success; any other value is a Win32 error code.
        /// </summary>
        [DllImport("Iphlpapi.dll", EntryPoint = "SendARP")]
        extern static private int SendArp(uint destIpAddress, uint srcIpAddress, byte[] macAddress, ref int macAddressLength);

        private String src; // send source, send local IP  
        private String dest;// send target, send broadcast address  
        private String mac;

        public ARP(String src, String dest)
        {
            this.src = src;
            this.dest = dest;
        }

        //向局域网指定IP发送 求MAC的ARP广播，返回对方MAC地址  
        static public PhysicalAddress GetPhysicalAddress(IPAddress senderAddress, IPAddress targetAddress)
        {
            // the "target" hardware address  
            byte[] macAddr = new byte[6];
            // get the length of macAddr  
            int macAddrLen = macAddr.Length;
            // send arp request  
            uint srcIp = BitConverter.ToUInt32(senderAddress.GetAddressBytes(), 0);
            // Address bytes are read in network order into a uint on a little-endian host, which
            // is the layout SendARP expects.
            uint dstIp = BitConverter.ToUInt32(targetAddress.GetAddressBytes(), 0);

            // macAddrLen is updated by the call but ignored; the full six-byte buffer is always
            // wrapped.
            if (SendArp(dstIp, srcIp, macAddr, ref macAddrLen) != 0)
            {
                return null;
            }
            return new PhysicalAddress(macAddr); //返回对方MAC地址  
        }
    }

    //这个类包括：网络初始化，向指定IP发送数据，返回响应O端的IP地址，及MAC地址  
    internal class UDPConn
    {
        /// <summary>
        /// Filled from the receive callback thread and read by getIP_MAC_List on the caller thread,
        /// both under a lock on the list.
        /// </summary>
        List<IPEndPoint> epList = new List<IPEndPoint>();
        List<Conn> macList = new List<Conn>();
        private int port;           // send port和receive port  
        private string remoteIP;    // remote lP, send target IP  
        private string localIP;     // local computer IP  
        public UdpClient localClient;   //本地计算机的客户端  
        IPEndPoint remoteIpEndPoint; // Remote Host endpoint  

        /// <summary>
        /// Replies no longer than the last sent request are dropped, which filters out our own
        /// broadcast echoed back on the same port.
        /// </summary>
        private int sendbyteLen;

        //初始化网络  
        public void Client(string address, int port)
        {
            remoteIP = address;     // send address  
            this.port = port;       // send port and receive port  

            localIP = GetHostIPv4();    // get current local ip address  
            // Binds the local port equal to the remote port, so only one instance per machine can
            // open it.
            localClient = new UdpClient(port);  // local UdpClient  
            remoteIpEndPoint = new IPEndPoint(IPAddress.Parse(address), port); //remote IpEndPoint  
                                                                               // start an asynchronous data receive operation  
            localClient.BeginReceive(new AsyncCallback(DataReceived), localClient);

        }


        // 发送广播数据,先清空响应数据链表，每次发送广播前都会清空，因为不知道有多少个响应O端  
        public void Send(byte[] data)
        {
            // Cleared before each broadcast because the number of responders is unknown and stale
            // endpoints must not carry over.
            lock (epList) epList.Clear();
            sendbyteLen = data.Length;

            // Send UDP Boradcast command message  
            localClient.Send(data, data.Length, remoteIpEndPoint);
        }

        //网络端口  
        public void Close()
        {
        }


        /// <summary>  
        /// It is called automatically when data is received from the remote host  
        /// </summary>  
        /// <param name="ar"></param>  
        private void DataReceived(IAsyncResult ar)
        {
            UdpClient c = (UdpClient)ar.AsyncState; // the local UdpClient  
            IPEndPoint receiveIpEndPoint = new IPEndPoint(IPAddress.Any, 0); // the remote IpEndPoint  
            // Throws ObjectDisposedException if the client is closed, ending the receive loop.
            Byte[] receiveBytes = c.EndReceive(ar, ref receiveIpEndPoint);  // get the remote data(the remote ip and data are contanined in the IpEndOint)  
            if (sendbyteLen < receiveBytes.Length)
            {
                // A responder that answers twice is added twice; duplicates are not removed.
                lock (epList) epList.Add(receiveIpEndPoint);
            }
            // continue listening for UDP broadcast command message  
            c.BeginReceive(new AsyncCallback(DataReceived), ar.AsyncState);
        }

        // from epList to maclist, response to the ip and mac list  
        internal List<Conn> getIP_MAC_List()
        {
            // Returns the same list instance each call, so earlier results held by callers are
            // cleared too.
            macList.Clear();
            // Any failure, including a parse of the local IP, silently returns the entries
            // collected so far.
            try
            {
                lock (epList)
                foreach (IPEndPoint EP in epList)
                {
                    IPAddress ip = EP.Address;
                    Conn conn = new Conn();
                    conn.ipAddr = ip;
                    conn.pa = ARP.GetPhysicalAddress(IPAddress.Parse(this.localIP), ip);
                    macList.Add(conn);
                }
            }
            catch (Exception)
            {
            }

            return macList;
        }

        //获取本机IP地址  
        private string GetHostIPv4()
        {
            //获取本地的IP地址  
            String AddressIP = "127.0.0.1";
            // Resolves loopback rather than the host name, so the result depends on how the
            // resolver maps 127.0.0.1.
            foreach (IPAddress _IPAddress in Dns.GetHostEntry(IPAddress.Parse("127.0.0.1")).AddressList)
            {
                if (_IPAddress.AddressFamily == AddressFamily.InterNetwork)
                {
                    return _IPAddress.ToString();
                }
            }
            // Falls back to loopback when no IPv4 address is found; ARP from that source will then
            // fail.
            return AddressIP;
        }
        private string GetHostIPv6()
        {
            //获取本地的IP地址  
            String AddressIP = "127.0.0.1";
            foreach (IPAddress _IPAddress in Dns.GetHostEntry(IPAddress.Parse("127.0.0.1")).AddressList)
            {
                if (_IPAddress.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    return _IPAddress.ToString();
                }
            }
            return AddressIP;
        }
    }

}
