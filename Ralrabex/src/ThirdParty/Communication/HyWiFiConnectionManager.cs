/*
 * Finds printers on the local network over Wi-Fi and links one of them as the active connection. A
 * full search pings candidate addresses and keeps those that answer; a listed search uses saved
 * addresses. Each address then gets a BackgroundWorker that creates a HyPrint_WiFi connection, and
 * its connect, failure and identification events come back to the handlers here, which fill
 * m_FoundPrinters and count finished addresses to announce CMD_WIFI_SEARCH_FINISH. Single
 * connection attempts arrive through UpdateStatus and are answered with HyConnectionResult values,
 * and a network change stops a running search.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.ThirdParty.Communication
{
	/// <summary>
	/// Implements IHyFormEditor so it can be registered with HyFormEditorManager and receive
	/// commands through UpdateStatus.
	/// </summary>
	public class HyWiFiConnectionManager : IHyFormEditor
	{
		/// <summary>
		/// Values sent as the argument of CMD_WIFI_DEVICE_CONNECT_RESULT; None and Disconnected are
		/// not sent by this class.
		/// </summary>
		public enum HyConnectionResult
		{
			None,
			TryConnecting,
			ConnectFailed,
			Conencted,
			Linked,
			LinkFailed,
			DifferentDevice,
			Disconnected
		}

		private const string HY_FORM_EDITOR_NAME = "HyWiFiConnectionManager";

		/// <summary>
		/// Guards m_BackThreads, which the caller's thread, worker completions and StopSearch all
		/// touch.
		/// </summary>
		private static readonly object m_AsyncThreadLock = new object();

		/// <summary>
		/// Serialises the device event handlers and the search counters they update; callers can
		/// also take it through GetDeviceAsyncLockObject.
		/// </summary>
		private static readonly object m_AsyncLock = new object();

		/// <summary>
		/// Keeps timer callbacks from overlapping when a search runs longer than the interval.
		/// </summary>
		private static readonly object m_AsyncTimerLock = new object();

		/// <summary>
		/// Number of addresses queued in the current batch; the handlers compare m_nSearchIndex
		/// against it to decide when the search is finished.
		/// </summary>
		public static int m_nMaxSearchCount = 0;

		/// <summary>
		/// Count of addresses whose result has arrived; both counters are reset to 0 once the
		/// finish threshold is reached.
		/// </summary>
		public static int m_nSearchIndex = 0;

		private static HyWiFiConnectionManager m_Instance = null;

		private System.Threading.Timer m_SearchTimer;

		/// <summary>
		/// Cleared by StopSearch and StopBackgroundSearch to stop queueing further workers and to
		/// stop the timer from rescheduling; each new search sets it again.
		/// </summary>
		private bool m_bContinueSearch = true;

		private List<HyPrint_WiFi> m_FoundPrinters;

		/// <summary>
		/// Its address is skipped by both searches so the linked device is not probed again.
		/// </summary>
		private HyPrint_WiFi m_LinkedPrinter;

		/// <summary>
		/// Set after the first full search so StartBackgroundSearch runs that search only once.
		/// </summary>
		private bool m_bProceedFirstSearchFinished;

		/// <summary>
		/// Stops a second search from starting while one is running; cleared when the search call
		/// returns and again when the finish threshold is reached.
		/// </summary>
		private bool m_bIsSearchingNow;

		/// <summary>
		/// Set when UpdateStatus tries a single address; the first handler that sees it reports a
		/// connect result and clears it.
		/// </summary>
		private bool m_bSingleConnectionTry;

		/// <summary>
		/// Workers still running, kept so StopSearch can cancel them; each removes itself on
		/// completion.
		/// </summary>
		private List<BackgroundWorker> m_BackThreads = new List<BackgroundWorker>();

		private const int m_nMinThreadNumber = 20;

		private const int m_nMaxThreadNumber = 50;

		/// <summary>
		/// Counts outstanding ping replies in CheckAllIpInSameNetwork; its initial count equals the
		/// number of addresses pinged.
		/// </summary>
		private CountdownEvent m_CountEvent;

		private object m_SyncTextObj = new object();

		/// <summary>
		/// Addresses that answered the ping, filled by icmp_PingCompleted under m_SyncTextObj.
		/// </summary>
		private List<string> m_strList = new List<string>();

		public bool ContinueSearch
		{
			get
			{
				return m_bContinueSearch;
			}
		}

		public bool IsSearchingNow
		{
			get
			{
				return m_bIsSearchingNow;
			}
		}

		public List<HyPrint_WiFi> FoundPrinters
		{
			get
			{
				return m_FoundPrinters;
			}
		}

		/// <summary>
		/// The found list is created before the option check, so FoundPrinters is not null even
		/// when Wi-Fi is turned off; network events are subscribed only when it is on.
		/// </summary>
		public HyWiFiConnectionManager()
		{
			HyGeneralOption.HySoftwareOption softwareOption = HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption;
			m_FoundPrinters = new List<HyPrint_WiFi>();
			if (!softwareOption.UseWiFiConnection)
			{
				return;
			}
			NetworkChange.NetworkAddressChanged += NetworkChange_NetworkAddressChanged;
			NetworkChange.NetworkAvailabilityChanged += NetworkChange_NetworkAvailabilityChanged;
		}

		private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
		{
			// Goes through the singleton, then tells listeners the search was canceled so they
			// stop waiting for a finish notice.
			m_Instance.StopSearch();
			HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_SEARCH_CANCELED);
		}

		private void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
		{
			m_Instance.StopSearch();
			HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_SEARCH_CANCELED);
		}

		/// <summary>
		/// Creates the instance lazily and registers it as an editor on every call, using the same
		/// name each time.
		/// </summary>
		public static HyWiFiConnectionManager GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new HyWiFiConnectionManager();
			}
			m_Instance.RegisterEditor();
			return m_Instance;
		}

		/// <summary>
		/// Detaches the address-change handler, disposes the search timer so no further callbacks
		/// are scheduled, and unregisters the editor; m_Instance keeps its reference.
		/// </summary>
		public static void ReleaseInstance()
		{
			NetworkChange.NetworkAddressChanged -= m_Instance.NetworkChange_NetworkAddressChanged;
			if (m_Instance.m_SearchTimer != null)
			{
				m_Instance.m_SearchTimer.Dispose();
				m_Instance.m_SearchTimer = null;
			}
			m_Instance.UnRegisterEditor();
		}

		/// <summary>
		/// Clears the list and announces the change first, so listeners show an empty list while
		/// searching.
		/// </summary>
		public void ProceedFullSearch()
		{
			if (IsSearchingNow)
			{
				return;
			}
			m_bIsSearchingNow = true;
			ClearFoundPrinterList();
			HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_DEVICE_LIST_CHANGED);
			CheckAllIpInSameNetwork();
			// The per-address checks queued by CheckAllIpInSameNetwork still run on workers after
			// this returns, so their results and their own finish notice can arrive after the one
			// sent here.
			m_bProceedFirstSearchFinished = true;
			m_bIsSearchingNow = false;
			HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_SEARCH_FINISH);
		}

		public void CheckListedIpList()
		{
			if (IsSearchingNow)
			{
				return;
			}
			m_bIsSearchingNow = true;
			m_bContinueSearch = true;
			List<string> addressList;
			// Entries may carry extra fields after a ';' separator.
			HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.GetLocalNetworkAddress(out addressList);
			if (addressList != null)
			{
				HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_SEARCH_START);
				if (addressList.Count > 0)
				{
					m_nSearchIndex = 0;
					m_nMaxSearchCount = addressList.Count;
					string[] array;
					string ip;
					string nickName;
					foreach (string item in addressList)
					{
						array = item.Split(';');
						// An entry "A;B" gives the address "A"; an entry with no separator is used
						// whole.
						ip = ((array.Length > 1) ? array[0] : item);
						// The nickname is looked up by the full entry, not by the extracted
						// address.
						nickName = HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.GetNickName(item);
						// A skipped linked address still counts in m_nMaxSearchCount.
						if (m_LinkedPrinter != null)
						{
							if (m_LinkedPrinter.RemoteAddress.Equals(ip))
							{
								continue;
							}
						}
						// Checked for each entry, so a StopSearch during the loop prevents further
						// workers.
						if (m_bContinueSearch)
						{
							CheckIpAddress_Async(ip, nickName);
						}
					}
				}
				else
				{
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_SEARCH_FINISH);
				}
			}
			// Cleared once all workers are queued, while those workers may still be running.
			m_bIsSearchingNow = false;
		}

		public void CheckAllIpInSameNetwork()
		{
			bool softwareOption = false;
			bool softwareOption2 = false;
			bool softwareOption3 = true;
			m_BackThreads.Clear();
			m_bContinueSearch = true;
			// A full search is not a single attempt, so the handlers send no connect result for
			// it.
			m_bSingleConnectionTry = false;
			if (softwareOption || softwareOption2 || softwareOption3)
			{
				HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_SEARCH_START);
			}
			List<string> list = HyWifiUtil.GenerateCheckIPList();
			if (softwareOption && !softwareOption2 && !softwareOption3)
			{
				ProtocolARP pROT_ARP = new ProtocolARP();
				pROT_ARP.CheckListedIPs(list);
				while (!pROT_ARP.WaitForComplete.IsSet)
				{
					Application.DoEvents();
				}
				list = pROT_ARP.m_arIpList;
			}
			else if (!softwareOption && softwareOption2 && !softwareOption3)
			{
				LanManager lanManager = new LanManager();
				List<string> list2 = new List<string>();
				List<string> list3 = new List<string>();
				for (int i = 1; i < 255; i++)
				{
					list2.Add($"192.168.30.{i}");
					list3.Add($"192.168.0.{i}");
				}
				lanManager.SendPing_List_Async(list2, false);
				lanManager.SendPing_List_Async(list3, false);
				list = lanManager._addresses;
			}
			else if (!softwareOption && !softwareOption2 && softwareOption3)
			{
				// With an empty list the CountdownEvent starts at zero and is already set, so the
				// wait ends at once and SEARCH_FINISH follows below.
				m_CountEvent = new CountdownEvent(list.Count);
				_ = string.Empty;
				m_strList = new List<string>();
				foreach (string item2 in list)
				{
					// A new echo object per address, each reporting to icmp_PingCompleted.
					IcmpEchoEx2 icmp_t = new IcmpEchoEx2();
					icmp_t.Timeout = 300;
					icmp_t.PingCompleted += icmp_PingCompleted;
					// The source address is the local interface that HyWifiUtil picks for this
					// destination.
					IPAddress fromaddr = IPAddress.Parse(HyWifiUtil.GetLocalIpUsingDestinationIp(item2));
					IPAddress toaddr = IPAddress.Parse(item2);
					icmp_t.SendAsync(fromaddr, toaddr, null, null);
				}
				// Application.DoEvents processes pending window messages so the UI keeps
				// responding while replies are awaited.
				while (!m_CountEvent.IsSet)
				{
					Application.DoEvents();
				}
				// From here on only the addresses that answered are probed, in the order their
				// replies arrived.
				list = m_strList;
			}
			if (list != null)
			{
				// Counters are reset for this batch before any worker is queued.
				m_nSearchIndex = 0;
				m_nMaxSearchCount = list.Count;
				if (list.Count > 0)
				{
					if (!softwareOption && !softwareOption2 && !softwareOption3)
					{
						HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_SEARCH_START);
					}
					foreach (string item3 in list)
					{
						// The linked device's address is skipped so its live connection is not
						// disturbed.
						if (m_LinkedPrinter == null || !m_LinkedPrinter.RemoteAddress.Equals(item3))
						{
							if (m_bContinueSearch)
							{
								CheckIpAddress_Async(item3, "");
							}
						}
					}
				}
				else
				{
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_SEARCH_FINISH);
				}
			}
			else
			{
				HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_SEARCH_FINISH);
			}
		}

		/// <summary>
		/// Completions arrive concurrently, so the list and the countdown are updated under one
		/// lock.
		/// </summary>
		private void icmp_PingCompleted(object sender, IcmpEchoComplted2Args e)
		{
			lock (m_SyncTextObj)
			{
				if (e.Reply != null && e.Reply.Status == IPStatus.Success)
				{
					m_strList.Add(e.Reply.IpAddress.ToString());
				}
				// CountdownEvent.Signal throws when the count is already zero, so extra
				// completions are ignored.
				if (m_CountEvent.CurrentCount > 0)
				{
					m_CountEvent.Signal();
				}
			}
		}

		/// <summary>
		/// The worker receives a two-element array, address then nickname, which
		/// _CheckIpAddress_Async unpacks.
		/// </summary>
		public void CheckIpAddress_Async(string strIpAddress, string strNickName)
		{
			BackgroundWorker backgroundWorker = new BackgroundWorker();
			backgroundWorker = new BackgroundWorker();
			backgroundWorker.WorkerReportsProgress = true;
			backgroundWorker.WorkerSupportsCancellation = true;
			backgroundWorker.DoWork += _CheckIpAddress_Async;
			backgroundWorker.RunWorkerCompleted += DoWork_SingleConnectionRunWorkerCompleted;
			// Added under the lock before it starts, so StopSearch can reach it.
			lock (m_AsyncThreadLock)
			{
				m_BackThreads.Add(backgroundWorker);
			}
			backgroundWorker.RunWorkerAsync(new string[2] { strIpAddress, strNickName });
		}

		public void ClearFoundPrinterList()
		{
			if (m_FoundPrinters != null)
			{
				m_FoundPrinters.Clear();
			}
		}

		private void DoWork_SingleConnectionRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			lock (m_AsyncThreadLock)
			{
				m_BackThreads.Remove(sender as BackgroundWorker);
			}
		}

		/// <summary>
		/// Handlers are attached before Create so that events raised while connecting are received.
		/// </summary>
		private void _CheckIpAddress_Async(object sender, DoWorkEventArgs e)
		{
			string[] array = (string[])e.Argument;
			HyPrint_WiFi hyPrint_WiFi = new HyPrint_WiFi();
			hyPrint_WiFi.EvtConnected += wifiInstance_EvtConnected;
			hyPrint_WiFi.EvtConnectFailed += wifiInstance_EvtConnectFailed;
			hyPrint_WiFi.EvtPacketReceiveFailed += wifiInstance_EvtPacketReceiveFailed;
			hyPrint_WiFi.EvtMiretoAsyncConnectResult += wifiInstance_EvtMiretoAsyncConnectResult;
			hyPrint_WiFi.Create(array[0], array[1]);
		}

		/// <summary>
		/// A receive failure counts as one finished address, like a connect failure or an
		/// identification result.
		/// </summary>
		private void wifiInstance_EvtPacketReceiveFailed(object sender, EArgsPacketReceiveFailed e)
		{
			lock (m_AsyncLock)
			{
				m_nSearchIndex++;
				// For m_nMaxSearchCount 5 the threshold is 4, so finish is announced on the fourth
				// result; for a count of 1 it is 1.
				int num = ((m_nMaxSearchCount != 1) ? (m_nMaxSearchCount - 1) : 1);
				if (m_nSearchIndex == num)
				{
					m_nSearchIndex = 0;
					m_nMaxSearchCount = 0;
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_SEARCH_FINISH);
					m_bIsSearchingNow = false;
				}
				// In a single attempt the failure is reported as ConnectFailed and the attempt
				// ends.
				if (m_bSingleConnectionTry)
				{
					m_bSingleConnectionTry = false;
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_DEVICE_CONNECT_RESULT, HyConnectionResult.ConnectFailed);
				}
				// Timeouts are not logged; other socket errors are.
				if (e.FailedReason != SocketError.TimedOut)
				{
					HyTrace.WriteLineInfo("receive failed %s  reason : %s ", (e.Sender as HyPrint_WiFi).RemoteAddress, e.FailedReason.ToString());
				}
			}
		}

		/// <summary>
		/// Same counting and single-attempt reporting as a receive failure.
		/// </summary>
		private void wifiInstance_EvtConnectFailed(object sender, EArgsConnectFailed e)
		{
			lock (m_AsyncLock)
			{
				m_nSearchIndex++;
				int num = ((m_nMaxSearchCount != 1) ? (m_nMaxSearchCount - 1) : 1);
				if (m_nSearchIndex == num)
				{
					m_nSearchIndex = 0;
					m_nMaxSearchCount = 0;
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_SEARCH_FINISH);
					m_bIsSearchingNow = false;
				}
				if (m_bSingleConnectionTry)
				{
					m_bSingleConnectionTry = false;
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_DEVICE_CONNECT_RESULT, HyConnectionResult.ConnectFailed);
				}
				if (e.FailedReason != SocketError.TimedOut)
				{
					HyTrace.WriteLineInfo("connect failed %s  reason : %s ", e.IpAddress, e.FailedReason.ToString());
				}
			}
		}

		private void wifiInstance_EvtMiretoAsyncConnectResult(object sender, EArgsMiretoConnectResult e)
		{
			lock (m_AsyncLock)
			{
				// Only devices matching the selected device type are kept; others are counted
				// below and, in a single attempt, reported as DifferentDevice.
				if (IsSameSelectedPrinter(e.RemoteDeviceHostName))
				{
					HyPrint_WiFi hyPrint_WiFi = sender as HyPrint_WiFi;
					hyPrint_WiFi.NickName = e.RemoteDeviceNickname;
					hyPrint_WiFi.HostName = e.RemoteDeviceHostName;
					// The match is added once and its address, MAC and nickname are saved in the
					// software options.
					AddPrinter(hyPrint_WiFi);
					HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.AddNetworkAddress(e.RemoteAddress, e.RemoteMacAddress, e.RemoteDeviceNickname);
					if (hyPrint_WiFi.PrinterIsMireto)
					{
						// The list change is announced only for Mireto devices, although
						// non-Mireto matches are still added to the list and saved to the
						// settings.
						HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_DEVICE_LIST_CHANGED, m_FoundPrinters);
					}
					// Counted here and returning below means each identification result counts
					// once.
					m_nSearchIndex++;
					int num = ((m_nMaxSearchCount != 1) ? (m_nMaxSearchCount - 1) : 1);
					if (m_nSearchIndex == num)
					{
						m_nSearchIndex = 0;
						m_nMaxSearchCount = 0;
						HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_SEARCH_FINISH);
						m_bIsSearchingNow = false;
					}
					HyTrace.WriteLineInfo("found %s  IsMireto : %s   nickname : %s", e.RemoteAddress, e.PrinterIsMireto, e.RemoteDeviceNickname);
					if (m_bSingleConnectionTry)
					{
						m_bSingleConnectionTry = false;
						// A single connection attempt links the device only when it is a Mireto.
						// Otherwise LinkFailed is reported.
						if (hyPrint_WiFi.PrinterIsMireto)
						{
							m_LinkedPrinter = hyPrint_WiFi;
							BeginMonitor(hyPrint_WiFi);
							HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_DEVICE_CONNECT_RESULT, HyConnectionResult.Linked);
						}
						else
						{
							HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_DEVICE_CONNECT_RESULT, HyConnectionResult.LinkFailed);
						}
					}
					// Return skips the non-match counting that follows.
					return;
				}
				m_nSearchIndex++;
				int num2 = ((m_nMaxSearchCount != 1) ? (m_nMaxSearchCount - 1) : 1);
				if (m_nSearchIndex == num2)
				{
					m_nSearchIndex = 0;
					m_nMaxSearchCount = 0;
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_SEARCH_FINISH);
					m_bIsSearchingNow = false;
				}
				if (m_bSingleConnectionTry)
				{
					m_bSingleConnectionTry = false;
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_DEVICE_CONNECT_RESULT, HyConnectionResult.DifferentDevice);
				}
			}
		}

		/// <summary>
		/// A TCP connection alone does not identify the device. CheckForMireto asks it to identify
		/// itself, and the answer arrives in wifiInstance_EvtMiretoAsyncConnectResult.
		/// </summary>
		private void wifiInstance_EvtConnected(object sender, EventArgs e)
		{
			// Conencted is reported only in a single attempt; the flag stays set until
			// identification or a failure ends that attempt.
			if (m_bSingleConnectionTry)
			{
				HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_DEVICE_CONNECT_RESULT, HyConnectionResult.Conencted);
			}
			HyTrace.WriteLineInfo("ip alive %s", (sender as HyPrint_WiFi).RemoteAddress);
			(sender as HyPrint_WiFi).CheckForMireto();
		}

		private bool IsSameSelectedPrinter(string hostName)
		{
			HyDeviceName selectedDevice = HyOptionManager.GetInstance().PrintSetting.SelectedDevice;
			HyBaseDeviceID baseDeviceID = StringEnum.GetBaseDeviceID(selectedDevice);
			// The host name is uppercased with spaces removed, so "ab c" becomes "ABC".
			string text = hostName.ToUpper().Replace(" ", "");
			// From base ID 7 up, the base IDs derived from the selected device and from the host
			// name must be equal; below it, only an empty host name counts as a match.
			if ((int)baseDeviceID >= 7)
			{
				HyBaseDeviceID baseId = GalleDex.GetBaseId(selectedDevice);
				HyBaseDeviceID baseId2 = GalleDex.GetBaseId(text);
				if (baseId != baseId2)
				{
					return false;
				}
			}
			else if (!string.IsNullOrEmpty(text))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Locks the list because identification results from several connections can arrive at the
		/// same time; a device already in the list by Contains is not added again.
		/// </summary>
		private void AddPrinter(HyPrint_WiFi wifiDevice)
		{
			lock (m_FoundPrinters)
			{
				if (!m_FoundPrinters.Contains(wifiDevice))
				{
					m_FoundPrinters.Add(wifiDevice);
				}
			}
		}

		/// <summary>
		/// Prefers m_LinkedPrinter, then the first found device marked as linked, else null.
		/// </summary>
		public HyPrint_WiFi GetLinkedPrinter()
		{
			if (m_LinkedPrinter != null)
			{
				return m_LinkedPrinter;
			}
			lock (m_FoundPrinters)
			{
				foreach (HyPrint_WiFi foundPrinter in m_FoundPrinters)
				{
					if (foundPrinter.IsLinkedToPrinter)
					{
						return foundPrinter;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The first call runs a full search on the caller's thread before arming the timer.
		/// </summary>
		public void StartBackgroundSearch()
		{
			HyTrace.WriteLineInfo("Start background ip search");
			if (!m_bProceedFirstSearchFinished)
			{
				ProceedFullSearch();
			}
			HyGeneralOption.HySoftwareOption softwareOption = HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption;
			// With auto search or Wi-Fi turned off, any timer is removed and nothing is scheduled.
			if (!softwareOption.UseWiFiAutoSearch || !softwareOption.UseWiFiConnection)
			{
				if (m_SearchTimer != null)
				{
					m_SearchTimer.Dispose();
					m_SearchTimer = null;
				}
				return;
			}
			if (m_SearchTimer != null)
			{
				m_SearchTimer.Dispose();
			}
			// A due time in milliseconds with period -1 makes the timer fire once;
			// TimerIntervalReached arms the next one.
			m_SearchTimer = new System.Threading.Timer(TimerIntervalReached, m_Instance, softwareOption.WiFiAutoSearchInterval, -1);
		}

		/// <summary>
		/// CancelAsync only requests cancellation on each worker still listed.
		/// </summary>
		public void StopSearch()
		{
			m_bContinueSearch = false;
			m_bIsSearchingNow = false;
			lock (m_AsyncThreadLock)
			{
				foreach (BackgroundWorker backThread in m_BackThreads)
				{
					backThread.CancelAsync();
				}
			}
		}

		/// <summary>
		/// A callback that has not yet checked m_bContinueSearch will neither search nor
		/// reschedule.
		/// </summary>
		public void StopBackgroundSearch()
		{
			m_bContinueSearch = false;
			if (m_SearchTimer != null)
			{
				m_SearchTimer.Dispose();
			}
			m_SearchTimer = null;
		}

		/// <summary>
		/// Each cycle finishes its search before the next delay starts, and reads the interval
		/// again, so a changed interval applies from the next cycle.
		/// </summary>
		private void TimerIntervalReached(object param)
		{
			lock (m_AsyncTimerLock)
			{
				if (m_bContinueSearch)
				{
					(param as HyWiFiConnectionManager).CheckAllIpInSameNetwork();
					HyGeneralOption.HySoftwareOption softwareOption = HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption;
					if (m_SearchTimer != null)
					{
						m_SearchTimer.Dispose();
						m_SearchTimer = new System.Threading.Timer(TimerIntervalReached, m_Instance, softwareOption.WiFiAutoSearchInterval, -1);
					}
					else
					{
						m_SearchTimer = new System.Threading.Timer(TimerIntervalReached, m_Instance, softwareOption.WiFiAutoSearchInterval, -1);
					}
				}
			}
		}

		private void ConfigureThreadPool()
		{
			ThreadPool.SetMinThreads(m_nMinThreadNumber, m_nMinThreadNumber);
			ThreadPool.SetMinThreads(m_nMaxThreadNumber, m_nMaxThreadNumber);
		}

		/// <summary>
		/// Only clears the link state; no connection is closed here.
		/// </summary>
		public void DisconnectLinkedPrinter()
		{
			m_LinkedPrinter = null;
			if (m_FoundPrinters != null)
			{
				foreach (HyPrint_WiFi foundPrinter in m_FoundPrinters)
				{
					foundPrinter.IsLinkedToPrinter = false;
				}
			}
		}

		/// <summary>
		/// Accepts only a device already found and does not start monitoring it.
		/// </summary>
		public bool SetLinkedPrinter(HyPrint_WiFi wifi)
		{
			if (!m_FoundPrinters.Contains(wifi))
			{
				return false;
			}
			m_LinkedPrinter = wifi;
			return true;
		}

		/// <summary>
		/// Marks the device linked, announces the connection synchronously and the connected state
		/// asynchronously, then has the device check its connection.
		/// </summary>
		public void BeginMonitor(HyPrint_WiFi oConnection)
		{
			oConnection.IsLinkedToPrinter = true;
			HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_WIFI_CONNECTION_UPDATE, true, oConnection);
			HyCommandManager.GetInstance().NotifyCommandAsync(this, HyCommandType.CMD_COMM_STATE_UPDATE, HyComStatusType.COM_STATUS_CONNECTED);
			oConnection.CheckDeviceConnection();
		}

		/// <summary>
		/// A call with no arguments binds to the parameterless overload above, so this one is
		/// reached only with at least one argument; m_LinkedPrinter is left as it is.
		/// </summary>
		public void DisconnectLinkedPrinter(HyPrint_WiFi oWiFi = null, bool bNoti = false)
		{
			if (oWiFi != null)
			{
				oWiFi.Disconnect_WiFi(bNoti);
				return;
			}
			foreach (HyPrint_WiFi foundPrinter in FoundPrinters)
			{
				if (foundPrinter.IsLinkedToPrinter)
				{
					foundPrinter.Disconnect_WiFi(bNoti);
				}
			}
		}

		/// <summary>
		/// Lets callers synchronise with the device event handlers.
		/// </summary>
		public object GetDeviceAsyncLockObject()
		{
			return m_AsyncLock;
		}

		public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
		{
			// Only CMD_WIFI_DEVICE_TRY_CONNECT with exactly one argument, the address, is handled.
			if (eCommand != HyCommandType.CMD_WIFI_DEVICE_TRY_CONNECT || arrArgs == null || arrArgs.Length != 1)
			{
				return;
			}
			string text = (string)arrArgs[0];
			HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_DEVICE_CONNECT_RESULT, HyConnectionResult.TryConnecting);
			// A known, undisposed device with that address is linked at once without a new
			// connection.
			foreach (HyPrint_WiFi foundPrinter in m_FoundPrinters)
			{
				if (foundPrinter.RemoteAddress.Equals(text) && !foundPrinter.IsDisposed)
				{
					m_LinkedPrinter = foundPrinter;
					BeginMonitor(foundPrinter);
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_WIFI_DEVICE_CONNECT_RESULT, HyConnectionResult.Linked);
					return;
				}
			}
			CheckIpAddress_Async(text, "");
			// The flag makes the handlers report the outcome of this probe as a connect result.
			m_bSingleConnectionTry = true;
		}

		/// <summary>
		/// Nothing here depends on language, theme or layout, so these interface hooks are empty.
		/// </summary>
		public void UpdateLanguage(HyLanguageType eLanguage)
		{
		}

		public void RefreshStatus()
		{
		}

		public void RegisterEditor()
		{
			// The name matches HY_FORM_EDITOR_NAME and is the key used to unregister.
			HyFormEditorManager.GetInstance().RegisterEditor("HyWiFiConnectionManager", this);
		}

		public void UnRegisterEditor()
		{
			HyFormEditorManager.GetInstance().UnregisterEditor("HyWiFiConnectionManager");
		}

		public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
		{
		}

		public void UpdateLayout(float fScaleFactor, int CurrentDPI)
		{
		}
	}
}
