using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace studyBLL.command
{
    /// <summary>
    /// 机器码
    /// </summary>
    public class make
    {
        /// <summary>
        /// this machine's identity: the MD5 of its name and its network cards' addresses, as groups of hex.
        /// </summary>
        public static string getInfo()
        {
            string macs = string.Join(",", NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString()).OrderBy(s => s));
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + macs));
            string hex = BitConverter.ToString(hash).Replace("-", "");
            return string.Join("-", Enumerable.Range(0, 4).Select(i => hex.Substring(i * 8, 8)));
        }
    }
}
