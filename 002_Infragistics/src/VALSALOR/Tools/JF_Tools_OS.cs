using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace VALSALOR.Tools
{
    /// <summary>
    /// Operating system look-ups: the machine's IP addresses and the user name.
    /// </summary>
    public static class JF_Tools_OS
    {
        /// <summary>
        /// The IPv4 addresses of this machine, as text.
        /// </summary>
        public static string[] GetLocalIPs()
        {
            var IPs = new List<string>();
            try
            {
                foreach (IPAddress Address in Dns.GetHostAddresses(Dns.GetHostName()))
                {
                    if (Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        IPs.Add(Address.ToString());
                    }
                }
            }
            catch (SocketException)
            {
            }
            return IPs.ToArray();
        }

        public static string UserNameGet()
        {
            return Environment.UserName;
        }
    }
}
