/*
 * Finds hosts on the local network. GetLocalIPAddress learns this machine's IPv4 address from a
 * UDP route probe. GetLocalIpUsingDestinationIp and GenerateCheckIPList build on that address, and
 * GenerateCheckIPList lists the other host addresses that share its first three octets.
 * ProtocolARP takes such a list and runs one BackgroundWorker per address, each sending an ARP
 * request. Addresses that answer are collected in m_arIpList under a lock, and each worker counts
 * down WaitForComplete so a caller can wait for all of them. The remaining helpers check interface
 * availability, list IPv4 addresses with their masks, and split or check address strings.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Serialization;

namespace Ralrabex.ThirdParty.Util
{
    public class HyWifiUtil
    {
        public static bool IsNetworkAvailable()
        {
            // A minimum speed of 0 lets any up interface pass the speed test.
            return IsNetworkAvailable(0);
        }

        public static string GetLocalIpUsingDestinationIp( string strDestinationIp )
        {
            string[] arDestinationIp = strDestinationIp.Split('.');
            if( 4 != arDestinationIp.Length )
            {
                return string.Empty;
            }

            string strLocalIp = string.Empty;
            string strLocalMainIp = GetLocalIPAddress();
            string[] arLocalMainIp = null;
            arLocalMainIp = strLocalMainIp.Split('.');

            if( arDestinationIp[0].Equals( arLocalMainIp[0] ) &&
                arDestinationIp[1].Equals( arLocalMainIp[1]) &&
                arDestinationIp[2].Equals( arLocalMainIp[2]) )
            {
                strLocalIp = strLocalMainIp;
                return strLocalIp;
            }

            return strLocalIp;
        }
        
        public static bool IsNetworkAvailable(long minimumSpeed)
        {
            // Returns at once when the OS reports no network connection at all, before walking the
            // interfaces.
            if(NetworkInterface.GetIsNetworkAvailable() == false)
            {
                return false;
            }

            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                // An interface counts when it is up, is neither loopback nor tunnel, is at least
                // minimumSpeed, and has "virtual" in neither its name nor its description in any
                // case; the first such interface gives true.
                if (ni.OperationalStatus == OperationalStatus.Up &&
                    ni.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                    ni.NetworkInterfaceType != NetworkInterfaceType.Tunnel &&
                    ni.Speed >= minimumSpeed &&
                    ni.Description.IndexOf("virtual", StringComparison.OrdinalIgnoreCase) < 0 &&
                    ni.Name.IndexOf("virtual", StringComparison.OrdinalIgnoreCase) < 0)
                {
                    // discard because of standard reasons
                    if ((ni.Description.Equals("Microsoft Loopback Adapter", StringComparison.OrdinalIgnoreCase) == true))
                        continue;

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Connecting a UDP socket sends no packet. It only makes the OS choose the route and local
        /// address for that destination, so the result is the address of the interface on the route
        /// to it. With no route, Connect throws to the caller. The app setting RouteProbeAddress
        /// names the destination.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            // Overwritten once the probe succeeds; if Connect throws, this value is never
            // returned.
            string localIP = "192.168.0.1";

            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, 0))
            {
                socket.Connect(System.Configuration.ConfigurationManager.AppSettings["RouteProbeAddress"] ?? "8.8.8.8", 65530);
                IPEndPoint endPoint = socket.LocalEndPoint as IPEndPoint;
                localIP = endPoint.Address.ToString();
                Ralrabex.UICore.HyTrace.WriteLine("local ip address:%s", localIP);
            }
            return localIP;
        }

        /// <summary>
        /// Maps each IPv4 address on every interface, whatever the interface's status, to its
        /// subnet mask. Addresses without a mask are skipped, and an address seen twice keeps the
        /// last mask found.
        /// </summary>
        public static Dictionary<IPAddress, IPAddress> GetAllNetworkInterfaceIpv4Addresses()
        {
            Dictionary<IPAddress, IPAddress> ipv4Addresses = new Dictionary<IPAddress, IPAddress>();
            foreach( NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces() )
            {
                foreach( UnicastIPAddressInformation ipInformation in networkInterface.GetIPProperties().UnicastAddresses )
                {
                    if( ipInformation.Address.AddressFamily == AddressFamily.InterNetwork && ipInformation.IPv4Mask != null )
                    {
                        ipv4Addresses[ipInformation.Address] = ipInformation.IPv4Mask;
                    }
                }
            }
            return ipv4Addresses;
        }

        private static bool ConvertIPToNumber( string strIP, out byte ip1, out byte ip2, out byte ip3, out byte ip4 )
        {
            // All outputs are zeroed first, so they stay 0 when the text does not parse (caught,
            // false) or parses to an IPv6 address (16 bytes, false).
            ip1 = 0;
            ip2 = 0;
            ip3 = 0;
            ip4 = 0;

            try
            {
                System.Net.IPAddress oIPAddress = System.Net.IPAddress.Parse( strIP );
                byte[] arSaveIP = oIPAddress.GetAddressBytes();

                if( 4 == arSaveIP.Length )
                {
                    ip1 = arSaveIP[0];
                    ip2 = arSaveIP[1];
                    ip3 = arSaveIP[2];
                    ip4 = arSaveIP[3];

                    return true;
                }
            }
            catch( Exception )
            {
                return false;
            }

            return false;
        }

        private static List<string> GenerateCheckingIPList( string strLocalIP )
        {
            List<string> oIpList = new List<string>();

            byte ip1, ip2, ip3, ip4;
            ConvertIPToNumber( strLocalIP, out ip1, out ip2, out ip3, out ip4 );

            // The loop stops at 255 before the byte could wrap to 0, so .0, .1 and .255 are never
            // listed.
            for( byte ipNumber = 2; ipNumber < 255; ipNumber++ )
            {
                if( ipNumber == ip4 )
                {
                    continue;
                }
                string strTmpIP = string.Format( "{0}.{1}.{2}.{3}", ip1, ip2, ip3, ipNumber );
                oIpList.Add( strTmpIP );
            }

            return oIpList;
        }
        
        public static List<string> GenerateCheckIPList()
        {
            // Exceptions from the route probe pass through; otherwise the list is a copy of
            // GenerateCheckingIPList's result for the local address.
            List<string> strCheckIPList = new List<string>();

            //local IP Address 활용
            string strLocalIpAddress = GetLocalIPAddress();
            List<string> arByLocalIPAddress = GenerateCheckingIPList( strLocalIpAddress );
            foreach( string strLocalIPCheckIP in arByLocalIPAddress )
            {
                strCheckIPList.Add( strLocalIPCheckIP );
            }

            return strCheckIPList;
        }

        public static bool ClientPointToAddress(string strClientPoint, out string strAddress, out string strPort)
        {
            string[] arClientPoint = strClientPoint.Split(':');

            strAddress = "";
            strPort = "";

            if (2 == arClientPoint.Length)
            {
                strAddress = arClientPoint[0];
                strPort = arClientPoint[1];

                return true;
            }

            return false;
        }

        public static bool IsValidAddress(string strAddress)
        {
            if (string.IsNullOrEmpty(strAddress))
            {
                return false;
            }

            string[] arAddress = strAddress.Split('.');
            if ( 4 != arAddress.Length)
            {
                return false;
            }

            return true;
        }
    }


    /// <summary>
    /// Each instance serves one scan: CheckListedIPs must run before any worker signals, and the
    /// caller waits on WaitForComplete before reading m_arIpList.
    /// </summary>
    public class ProtocolARP
    {
        // Declare the SendArp method, which is
        // exported by the DLL.
        [DllImport( "iphlpapi.dll", ExactSpelling = true )]
        public static extern int SendARP( UInt32 DestIP,
                                          UInt32 SrcIP,
                                          byte[] pMacAddr,
                                          ref Int32 PhyAddrLen );

        public void CheckListedIPs(System.Collections.Generic.List<string> ipList)
        {
            // The countdown is sized to the list before any worker starts, so each worker's single
            // Signal lowers it by one, and an empty list leaves it already set. A new call
            // replaces the event but leaves m_arIpList as it is.
            WaitForComplete = new System.Threading.CountdownEvent(ipList.Count);

            foreach (string ipAddress in ipList)
            {
                CheckIpAsync(ipAddress);
            }
        }

        public void CheckIpAsync(string strIpAddress)
        {
            System.ComponentModel.BackgroundWorker work;
            work = new System.ComponentModel.BackgroundWorker();

            //백그라운드 작업 할 수 있도록 설정
            work = new System.ComponentModel.BackgroundWorker();

            //진행률 보고를 활성화 시킴(단, ProgressChanged 이벤트를 통해서 진행률 수신)
            work.WorkerReportsProgress = true;

            //작업 취소 할 수 있도록 허용함 ( CancelAsync 메소드 호출 시 True가 됨 )
            work.WorkerSupportsCancellation = true;

            work.DoWork += new System.ComponentModel.DoWorkEventHandler(CheckIpAdress);
            // Runs CheckIpAdress on a thread-pool thread and returns at once.
            work.RunWorkerAsync(strIpAddress);
        }

        public void CheckIpAdress(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Each entry must parse as an IP address: if Parse throws, the worker stops before
            // Signal and the countdown never reaches zero.
            string strIpAddress = (string)e.Argument;
            // GetAddressBytes gives the octets in network order and BitConverter reads them in
            // memory order, so the UInt32 keeps the byte layout SendARP takes for an IPv4 address.
            UInt32 ipLong = System.BitConverter.ToUInt32(System.Net.IPAddress.Parse(strIpAddress).GetAddressBytes(), 0);//dot 제거하고 구분된 숫자문자열로 지정

            byte[] mac = new byte[6];
            // len tells SendARP the buffer size, and SendARP updates it with the length of the
            // address it returns.
            Int32 len = mac.Length;

            // SendARP returns 0 when the host answered with its MAC address; any other result
            // leaves the address out.
            if (0 == SendARP(ipLong, 0, mac, ref len)) // 정상적
            {
                // Workers finish concurrently, so the additions are serialized by LockASync and
                // the list ends up in completion order, not input order.
                lock (LockASync)
                {
                    m_arIpList.Add(strIpAddress);
                }
            }

            // Signalled whether or not the host answered, so the wait ends once every address has
            // been tried.
            WaitForComplete.Signal();
        }

        /// <summary>
        /// Guards m_arIpList across the worker threads.
        /// </summary>
        public object LockASync = new object();
        public System.Collections.Generic.List<string> m_arIpList = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Created by CheckListedIPs, which must run before any worker reaches Signal.
        /// </summary>
        public System.Threading.CountdownEvent WaitForComplete;
    }
}
