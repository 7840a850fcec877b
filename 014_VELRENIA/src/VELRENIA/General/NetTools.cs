using System.Net;
using System.Net.NetworkInformation;

namespace VELRENIA.General
{
	/// <summary>
	/// This class contains all useful methods for new tools
	/// </summary>
	public static class NetTools
	{
        /// <summary>
        /// Gets the IP Address or the host name 
        /// </summary>
        /// <param name="ipOrName">If true return IP Address else return hostname</param>
		public static string GetIpAddress(bool ipOrName)
		{
			string ipAddress = string.Empty;
			string hostname = Dns.GetHostName();
			IPAddress[] addr = Dns.GetHostEntry(hostname).AddressList;
			for (int i=0;i < addr.Length;i++)
			{
				IPAddress ip = addr[i];
				ipAddress = ipOrName ? ip.ToString() : hostname;
				break;
			}

			return ipAddress;
		}

        /// <summary>
        /// Tries the get MAC address of the first network card.
        /// </summary>
        /// <param name="macAddress">The mac address out parameter</param>
		public static bool TryGetMacAddress(out string macAddress)
        {
            macAddress = string.Empty;
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();

            if (nics == null || nics.Length < 1)
            {
                return false;
            }
            macAddress = nics[0].GetPhysicalAddress().ToString();

            return true;
        }

	}
}
