/*
 * Sends and receives UTF-8 text over UDP between a local port and a single remote address. A
 * caller sets IPCClientConfig for the local port and IPCRemoteClientConfig for the remote IP and
 * port, then calls Initialize to open the socket and build the remote endpoint. ListenerStart
 * receives on a background thread, Send transmits, and Close tears both down. Received text waits
 * in receivedMsgs, counted by receivedMsgCtr, until ReceivedMsgsCollectAndReset copies it out. The
 * IPv6 choice, address family and both callbacks are static and shared by every instance.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;

using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
	public class IPCComms
	{
		#region Static declarations, including delegates for events

			// Static for all instances

				public delegate void  ErrorCallbackHandler();
				public delegate void  RecvDataCallbackHandler();

				private static bool useIPv6 = false;
				private static bool isIPV6Supported = false;
				private static ErrorCallbackHandler errorNotifyCallbackHandler = null;
				private static RecvDataCallbackHandler receivedDataCallbackHandler = null;
				private static AddressFamily addressFamilyType = AddressFamily.InterNetwork;
				
				public static bool UseIPv6
				{
					get { return useIPv6 ; }
					// Setting true sticks only if IsIPV6SupportedCheck has already found IPv6
					// support; otherwise UseIPv6Changed resets it to false and keeps IPv4.
					set { useIPv6 = value; 
						UseIPv6Changed();}
				}

				public static bool IsIPV6Supported
				{
					get {return isIPV6Supported;}
				}

				public static ErrorCallbackHandler ErrorNotifyCallbackHandler
				{
					get { return errorNotifyCallbackHandler ; }
					set { errorNotifyCallbackHandler = value; }
				}
				public static RecvDataCallbackHandler ReceivedDataCallbackHandler
				{
					get { return receivedDataCallbackHandler ; }
					set { receivedDataCallbackHandler = value; }
				}

				/// <summary>
				/// Command strings offered by the command picker.
				/// </summary>
				public static string[] IPCCommandStrings = new string[] { "RunScript 0" };

				public static System.Collections.ArrayList IPCCommandStringsGet()
				{
					// Returns a new ArrayList on each call, so edits to the result don't reach
					// IPCCommandStrings.
					return new System.Collections.ArrayList(IPCCommandStrings);
				}

		#endregion

		#region Private storage

			// local to each instance

				private bool userAbortForced = false;
				private bool isInitialized = false;
				
				/// <summary>
				/// Both configs are held by reference and read by Initialize, so both must be set
				/// before it is called.
				/// </summary>
				private IPCClient iPCRemoteClientConfig = null;		// reference only
				private IPCClient iPCClientConfig = null;			// reference only

				private Thread receiveThread = null;
				private bool isListening = false;
				private UdpClient client = null;
				
				private IPEndPoint remoteReceiverEp = null;

				private byte[] dataReceived = new byte[0];
				private byte[] dataSent = new byte[0];
				/// <summary>
				/// Written by the listener thread, then read and cleared from the caller's thread.
				/// </summary>
				public string[] receivedMsgs = new string[20];
				public RangeCounter receivedMsgCtr = new RangeCounter (0, 19);

				private bool errorOccurred = false;
				private string errorMessage = "";

		#endregion

		#region Properties

			public bool IsInitialized
			{
				set { isInitialized = value; }
				get { return isInitialized; }
			}
			
			public IPCClient IPCRemoteClientConfig
			{
				set { iPCRemoteClientConfig = value; }
				get { return iPCRemoteClientConfig; }
			}

			public IPCClient IPCClientConfig
			{
				set { iPCClientConfig = value; }
				get { return iPCClientConfig; }
			}

			public bool IsListening
			{
				get {return isListening;}
					set {isListening = value;}
			}
			public string ErrorMessage
			{
				get {return errorMessage;}
					set {errorMessage = value;}
			}  
			public bool ErrorOccurred
			{
				get {return errorOccurred;}
					set {errorOccurred = value; 
						// Setting the flag also runs ErrorOccurredNotify, which calls the static
						// error callback only when the new value is true.
						ErrorOccurredNotify ();}
			}

		#endregion
			
			
		public IPCComms()
		{
			// Brings the static address family in line with the current UseIPv6 and support flags
			// before any socket is made.
			UseIPv6Changed();
		}

		public static string IPAddressGetFromHostName (string hostName)
		{
			string ipAddr = "";
			try
			{
				IPHostEntry hostEntry = Dns.GetHostEntry(hostName);
				foreach(IPAddress addr in hostEntry.AddressList)
				{
					// Keeps the last address of the active family; returns "" when the host has
					// none and "Not_Found" when the lookup throws.
					if (addr.AddressFamily == addressFamilyType)
					{
						ipAddr = addr.ToString();
					}
				}
			}
			catch (Exception)
			{
				ipAddr = "Not_Found";
			}
			return ipAddr;
		}

		public static string LocalHostIPAddressGet()
		{
			string localIpAddress;
			if (useIPv6)
			{
				localIpAddress = System.Net.IPAddress.IPv6Loopback.ToString();
			}
			else
			{
				localIpAddress = System.Net.IPAddress.Loopback.ToString();
			}
			return localIpAddress;
		}
		
		private static void UseIPv6Changed()
		{
			if (useIPv6)
			{
				if (IsIPV6Supported)
				{
					addressFamilyType = AddressFamily.InterNetworkV6;
				}
				else
				{
					useIPv6 = false;
					addressFamilyType = AddressFamily.InterNetwork;
				}
			}
			else
			{
				addressFamilyType = AddressFamily.InterNetwork;
			}
		}

		public static string HostNameGet()
		{
			return Dns.GetHostName();
		}

		public bool Initialize ()
		{
			isInitialized = false;
			ErrorOccurred = false;		// clear last error
			userAbortForced = false;
			errorMessage = "";
			receivedMsgCtr.Reset();
			
			bool success = true;
			try
			{
				// Binds the local port in the active address family; a port already in use or an
				// unsupported family lands in the catch and fails Initialize.
				client = new UdpClient(iPCClientConfig.ClientPort, addressFamilyType);
				client.AllowNatTraversal(true);
			} 
			catch (Exception ex)
			{
				ErrorOccurred = true;
				errorMessage = ex.Message;
				success = false;
			}
			
			if (success)
			{
				// setup receivers
				IPAddress aIPAddress;
				// Only a literal IP address is accepted for the remote side; a host name fails
				// here, and the client opened above is closed so no socket stays bound.
				if (IPAddress.TryParse(iPCRemoteClientConfig.ClientHostIPAddress, out aIPAddress))
				{
					remoteReceiverEp = new IPEndPoint(aIPAddress, iPCRemoteClientConfig.ClientPort);
				}
				else
				{
					ErrorOccurred = true;
					errorMessage = "Remote Receiver End Point creation failed for: " + iPCRemoteClientConfig.ClientHostIPAddress;
					success = false;
					client.Close();
					client = null;
				}
			}
			isInitialized = success;
			return success;
		}
		
		public string[] ReceivedMsgsCollectAndReset()
		{
			string[] msgs = new string[0];
			// Copies only the first Value slots, which the listener fills in order, then clears
			// them and resets the counter.
			int numMsgs = receivedMsgCtr.Value;
			if (numMsgs == 0)
			{
				return	msgs;
			}
			
			msgs = new string[numMsgs];
			for (int ctr = 0; ctr < numMsgs; ctr++)
			{
				msgs[ctr] = receivedMsgs[ctr];
			}
			ReceivedMsgsReset();
			return msgs;
		}

		public void ReceivedMsgsReset()
		{
			int count = receivedMsgCtr.Value;
			for (int ctr = 0; ctr < count; ctr++)
			{
				receivedMsgs[ctr] = "";
			}
			receivedMsgCtr.Reset();
		}

		public void ListenerStop()
		{
			isListening = false;
			if (receiveThread != null)
			{
				receiveThread.Abort();
			}
			receiveThread = null;
		}

		public void Close()
		{
			// Set before the listener is stopped and the socket closed, so the exception this
			// causes in ListenerThread is not reported as an error.
			userAbortForced = true;
			ListenerStop();
			if (client != null)
			{
				client.Close();
				client = null;
			}
			ErrorOccurred = false;
			errorMessage = "";
			isListening = false;
			isInitialized = false;
		}

		public void ListenerStart() 
		{
			// Only one listener thread is kept, so any running one is stopped before the new one
			// starts.
			if (receiveThread != null)
			{
				ListenerStop();
			}
			receiveThread = new Thread(ListenerThread);
			receiveThread.Start();
		}
		
		private void ListenerThread()
		{
			string remoteMsg = "";
			isListening = true;
			
			IPEndPoint remoteIpEp = null;
			try
			{
				do
				{
					// Receive blocks until a datagram arrives, so isListening is checked only
					// after each datagram; datagrams from other addresses never reach the buffer
					// or the callback.
					dataReceived = client.Receive(ref remoteIpEp);
					if (!IsFromRemoteReceiver(remoteIpEp))
					{
						continue;
					}
					remoteMsg = SSUtils.StringUTF8Get(dataReceived);
					receivedMsgs[receivedMsgCtr.Value] = remoteMsg;
					receivedMsgCtr.Bump();
					if (receivedDataCallbackHandler != null)
					{
						// The data callback runs on the listener thread, not on the thread that
						// started listening.
						ReceivedDataCallbackHandler();
					}
				} while (isListening);
			}
			catch (Exception ex)
			{
				isListening = false;
				if (!(userAbortForced))
				{
					// The message is set before the flag so the error callback can read it; a
					// Close in progress suppresses both, and userAbortForced is then cleared for
					// the next run.
					errorMessage = "Error occurred on network comm: " + ex.Message;
					ErrorOccurred = true;
				}
				userAbortForced = false;
			}
		}
		
		private bool IsFromRemoteReceiver(IPEndPoint senderEp)
		{
			IPEndPoint expectedEp = remoteReceiverEp;
			return (senderEp != null) && (expectedEp != null) && senderEp.Address.Equals(expectedEp.Address);
		}

		public void Send(string sendMsgIn)
		{
			string msgToSend = sendMsgIn;
			// A null message returns silently before the endpoint check, while blank text is
			// dropped only after it, so blank text with no endpoint still reports an error.
			if (msgToSend == null)
			{
				return;
			}

			if (remoteReceiverEp == null)
			{
				errorMessage = "Error on IPC Send: Remote Receiver End Point is not initialized.";
				ErrorOccurred = true;
				return;			
			}

			msgToSend = msgToSend.Trim();

			if (msgToSend == "")
			{
				return;
			}

			dataSent = SSUtils.BytesUTF8Get(msgToSend);
			try
			{
				client.Send(dataSent, dataSent.Length, remoteReceiverEp);
			} 
			catch (Exception ex)
			{
				errorMessage = "Error IPC Send: " + ex.Message;
				ErrorOccurred = true;
			}
		}

		public static bool IsIPV6SupportedCheck()
		{
			bool success = true;
			Socket aSocket = null;
			try
			{
				// Support is judged by whether an IPv6 UDP socket can be created; the result is
				// cached for IsIPV6Supported, which UseIPv6 relies on.
				aSocket = new Socket( AddressFamily.InterNetworkV6, SocketType.Dgram, ProtocolType.Udp );
			}
			catch (Exception)
			{
				success = false;
			}
			if ((success) && (aSocket != null))
			{
				aSocket.Close();
				aSocket = null;
			}
			isIPV6Supported = success;
			return success;
		}

		public void ErrorOccurredNotify ()
		{
			if ((errorNotifyCallbackHandler != null) && (errorOccurred))
			{
				errorNotifyCallbackHandler();
			}
		}

		public static bool IsIPAddressValid(string ipAddress)
		{
			bool isValid = true;
			try
			{
				// Parse throws on null as well as on malformed text, so both count as invalid.
				IPAddress.Parse(ipAddress);
			}
			catch (Exception)
			{
				isValid = false;
			}
			return isValid;
		}
		
		public static bool IsHostNameValid(string aHostName)
		{
			bool isValid = true;
			try
			{
				// Performs a DNS lookup, so this can block while the name resolves.
				Dns.GetHostEntry(aHostName);
			}
			catch (Exception)
			{
				isValid = false;
			}
			return isValid;
		}

		public static StringBuilder StatusReport (IPCComms aIPCCommsIn, IPCClient originIPCClient, IPCClient remoteIPCClient)
		{
			string statusMsg = "";
			StringBuilder report = new StringBuilder();
			report.AppendLine();
			string aHeader = SSUtils.SectionHeading("IPC - Status");
			report.AppendLine(aHeader);
			
			// The status line is the first case that applies: not created, error with its message,
			// initialized, or started but not initialized. Both client arguments are dereferenced
			// below and must not be null.
			if (aIPCCommsIn == null)
			{
				report.AppendLine("IPC - Not Started.");
			}
			else if (aIPCCommsIn.ErrorOccurred)
			{
				report.AppendLine("ERROR! IPC: " + aIPCCommsIn.ErrorMessage);
			}
			else if (aIPCCommsIn.IsInitialized)
			{
				report.AppendLine("IPC - is Started and Initialized.");
			}
			else
			{
				report.AppendLine("IPC - is Started but NOT Initialized.");
			}

			report.AppendLine();
			report.AppendLine("IPC Settings- Profile Name; Host Name / IP Address : Port Number");
			report.AppendLine(SSUtils.horzRule);

			report.AppendLine("IPC Origin Client: " + originIPCClient.Name + "; " + originIPCClient.Configuration);
			report.AppendLine("IPC Remote Client: " + remoteIPCClient.Name + "; " + remoteIPCClient.Configuration);

			if (!(IsHostNameValid(originIPCClient.ClientHostName)))
			{
				report.AppendLine();
				statusMsg = "ERROR! Origin Client Host Name is not valid. " + originIPCClient.ClientHostName;
				report.AppendLine(statusMsg);
			}
			if (!(IsHostNameValid(remoteIPCClient.ClientHostName)))
			{
				report.AppendLine();
				statusMsg = "ERROR! Remote Client Host Name is not valid. " + remoteIPCClient.ClientHostName;
				report.AppendLine(statusMsg);
			}

			if (!(IsIPAddressValid(originIPCClient.ClientHostIPAddress)))
			{
				report.AppendLine();
				statusMsg = "ERROR! Origin Client IP Address is not valid. " + originIPCClient.ClientHostIPAddress;
				report.AppendLine(statusMsg);
			}
			if (!(IsIPAddressValid(remoteIPCClient.ClientHostIPAddress)))
			{
				report.AppendLine();
				statusMsg = "ERROR! Remote Client IP Address is not valid. " + remoteIPCClient.ClientHostIPAddress;
				report.AppendLine(statusMsg);
			}
			
			string listenModeString = "IPV4";
			if (IPCComms.UseIPv6)
			{
				listenModeString = "IPV6";
			}
			report.AppendLine();
			report.AppendLine("IP Addresss Mode in Use: " + listenModeString);
			report.AppendLine("Computer supports IPV6: " + IPCComms.IsIPV6Supported);
			
			report.AppendLine();
			report.AppendLine("This Computer: ");
			
			// Reports this machine's host name and the address DNS gives it for the active family.
			string thisHostName = IPCComms.HostNameGet();
			report.AppendLine("Host Name: " + thisHostName);
			string thisIpAddress = IPCComms.IPAddressGetFromHostName(thisHostName);
			report.AppendLine("IP Address: " + thisIpAddress);
			
			return report;
		}

	}
}
