/*
 * Wraps two network queries: resolving a host name and keeping only its IPv4 addresses as strings,
 * and reporting network availability as 1 or 0.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace SOLRINIX.Bases
{
    public class SystemBase
    {
        /// <summary>
        /// 主机名解析出的 IPv4 地址
        /// </summary>
        public static string[] GetIPAddress(string host)
        {
            List<string> list = new List<string>();
            foreach (IPAddress address in Dns.GetHostAddresses(host))
            {
                if (address.AddressFamily == AddressFamily.InterNetwork) list.Add(address.ToString());
            }
            return list.ToArray();
        }

        /// <summary>
        /// 网络是否可用：0 不可用，非 0 可用
        /// </summary>
        public static int IsConnectedInternet()
        {
            // GetIsNetworkAvailable tells whether any network interface is up, not whether a
            // remote host can be reached.
            return NetworkInterface.GetIsNetworkAvailable() ? 1 : 0;
        }
    }
}
