using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Linq;
using System.Text;
using System.Threading;

namespace Bediensoftware.Models.Connection.TCP_SC
{
	public class TCPMaster
	{
		/// <summary>
		/// Timeouts are in milliseconds; a Receive that gets no reply within ReceiveTimeout throws.
		/// </summary>
		public int SendTimeout { get; set; } = 4500;
		public int ReceiveTimeout { get; set; } = 4500;

		public int RemotePortNum { get; set; }
		public IPAddress RemoteIpAdress { get; set; }

		private IPEndPoint RemoteEndPoint { get; set; }

		private IPEndPoint ClientEndPoint { get; set; }
		private Socket ClientSocket { get; set; }

		// construct the endpoint
		public TCPMaster(IPAddress remoteIpAdress, int remotePortNum)
		{
			RemoteIpAdress = remoteIpAdress;
			RemotePortNum = remotePortNum;
			RemoteEndPoint = new IPEndPoint(RemoteIpAdress, RemotePortNum);
			// Port 0 lets the OS pick a free local port; if LocalIPAddress returns null, this
			// constructor throws.
			ClientEndPoint = new IPEndPoint(LocalIPAddress(), 0);
			// construct the Socket
			ClientSocket = new Socket(SocketType.Stream, ProtocolType.Tcp);
			// Read at construction, so changing the timeouts afterwards has no effect.
			ClientSocket.SendTimeout = SendTimeout;
			ClientSocket.ReceiveTimeout = ReceiveTimeout;
		}

		// TCP Connection
		public void Client()
		{
			try
			{
				// Socket bind to the special endPoint, establize the connection
				ClientSocket.Bind(ClientEndPoint);

				//try to connect with status
				var asyncResult = ClientSocket.BeginConnect(RemoteIpAdress, RemotePortNum, null, null);
				// Waits at most 5 s for the connect before reporting the device as unreachable.
				bool success = asyncResult.AsyncWaitHandle.WaitOne(5000, true);
				if (success)
				{
					// We are connected so we can use the connection
					ClientSocket.EndConnect(asyncResult);
				}
				if (!success)
				{
					throw new Exception("Could not connect to the device. The address is not available to the network. Either select a new device or check the physical connection");
				}
			}
			catch (Exception e)
			{
				// The socket is closed on any failure, so a new TCPMaster is needed to retry.
				ClientSocket.Close();
				throw e;
			}
		}

		private void AvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
		{
			// do nothing
		}


		// Receive Response
		public string Receive(int bufferSize)
		{
			byte[] buffer = new byte[bufferSize];
			// Returns whatever a single read delivers; a longer reply is truncated to bufferSize
			// or split across calls.
			int recv = ClientSocket.Receive(buffer);
			byte[] data = new byte[recv];
			Array.Copy(buffer, data, recv);
			// Bytes are decoded with the system ANSI code page, while Send encodes UTF-16, so the
			// two directions use different encodings.
			return Encoding.Unicode.GetString(Encoding.Convert(Encoding.Default, Encoding.Unicode, data));
		}

		// Send string through TCP
		public void Send(string messageToSend)
		{
			// UTF-16 little-endian: every character is sent as two bytes, e.g. "kp" becomes four
			// bytes.
			byte[] buffer = Encoding.Unicode.GetBytes(messageToSend);
			ClientSocket.Send(buffer);
		}

		// Send and Receive
		public string SendReceive(string messageToSend, int bufferSize)
		{
			Send(messageToSend);
			// Fixed 1.5 s pause so the controller's reply is complete before the single Receive
			// call.
			Thread.Sleep(1500);
			return Receive(bufferSize);
		}

		// close port
		public void Close()
		{
			ClientSocket.Close();
		}

		// need to look for host name to return the IP Adress of the pc, because in TCP Server there is specific IP Address and Port Number
		private IPAddress LocalIPAddress()
		{
			// Returns null when no network is up.
			if (!NetworkInterface.GetIsNetworkAvailable())
			{
				return null;
			}

			IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());

			return host
				.AddressList
				.FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork);
		}
	}
}
