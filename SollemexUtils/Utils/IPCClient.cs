/*
 * Describes one UDP endpoint by profile name, host name, IP address and port; IPCComms binds its
 * local port from one such record and sends to another. The constructor fills in the loopback
 * address for the IPv4/IPv6 mode in force when it runs, and draws a random Id2.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
	[Serializable]
	public class IPCClient: ICloneable, IIdentify
	{
		/// <summary>
		/// These bounds are shared and mutable; the default port 52001 lies inside them.
		/// </summary>
		public static Utils.Range PortNumberValidRange = new Utils.Range(49152, 65535);

		private int id2;
		private string name = "IPC-Client";
		private string clientHostIPAddress = "0.0.0.0";

		private int clientPort = 52001;
		private string clientHostName = "ComputerName";

		#region Properties

			public int Id2
			{
				get { return id2; }
				set { id2 = value; }
			}

			public string Text
			{
				get { return name; }
				set { name = value; }
			}

			public string Name
			{
				get { return name; }
				set { name = value; }
			}

			public string Configuration
			{
				get { return ClientHostName + "/" + ClientHostIPAddress + ":" + ClientPort.ToString(); }
			}

			public string ClientHostIPAddress
			{
				get { return clientHostIPAddress; }
				set { clientHostIPAddress = value; }
			}

			public int ClientPort
			{
				get { return clientPort; }
				set { clientPort = value; }
			}

			public string ClientHostName
			{
				get { return clientHostName; }
				set { clientHostName = value; }
			}

		#endregion
		
		public IPCClient()
		{
			clientHostIPAddress = IPCComms.LocalHostIPAddressGet();
			id2 = SSUtils.Id2RandomGet();
		}

		public static bool IsPortNumberInValidRange(int portNumber)
		{
			bool isValid = false;
			if (PortNumberValidRange.IsInRange(portNumber))
			{
				isValid = true;
			}
			return isValid;
		}

		public static int FindIndexInListById(List<IPCClient> clientList, int clientId2)	// returns index OR -1 if none (not found)
		{
			return Identify.FindInListReturnIndex(clientId2, clientList);
		}

		public static IPCClient FindInListById(List<IPCClient> clientList, int clientId2)	// returns null if not found
		{
			IPCClient result = null;
			// Identify.FindInListReturnIndex gives the first element whose Id2 matches, or -1;
			// here that becomes the element itself or null.
			int index = FindIndexInListById(clientList, clientId2);
			if (index != -1)
			{
				result = clientList[index];
			}
			return result;
		}

		public	object Clone()
		{
			// A shallow copy that keeps Id2, so the copy matches the original in Id2 lookups.
			return this.MemberwiseClone();
		}
		
		public override string ToString()
		{
			return name;
		}
	}
}
