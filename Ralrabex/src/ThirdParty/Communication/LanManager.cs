using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading;

namespace Ralrabex.ThirdParty.Communication
{
    /// <summary>
    /// Pings a list of addresses and keeps those that answer in _addresses.
    /// </summary>
    public class LanManager
    {
        private const int PING_TIMEOUT = 300;

        public List<string> _addresses = new List<string>();

        /// <summary>
        /// With bWait false the pings run on and _addresses fills as the answers come in.
        /// </summary>
        public void SendPing_List_Async(List<string> arrAddress, bool bWait)
        {
            CountdownEvent oCount = new CountdownEvent(arrAddress.Count);
            foreach (string strAddress in arrAddress)
            {
                Ping oPing = new Ping();
                oPing.PingCompleted += (sender, e) =>
                {
                    if (e.Error == null && e.Reply != null && e.Reply.Status == IPStatus.Success)
                    {
                        lock (_addresses)
                        {
                            _addresses.Add(e.Reply.Address.ToString());
                        }
                    }
                    oCount.Signal();
                    oPing.Dispose();
                };
                oPing.SendAsync(strAddress, PING_TIMEOUT, null);
            }
            if (bWait)
                oCount.Wait();
        }
    }
}
