/*
 * Records printer temperatures and Z height once per second during a print and plots them, with
 * save, load and clear of the recorded series. Other code pushes commands into UpdateStatus: a
 * print start clears the data, and monitoring messages overwrite the latest-value fields and start
 * the sample timer when nothing is recorded yet. The designer sets the timer to a one-second
 * interval. OnSampleTick snapshots those fields into a HyPrintMonitorData, appends it to
 * m_ArrMonitorData and redraws the graph. m_NeedStop gates both starting and ticking, and calls
 * that may come from a non-UI thread are marshalled with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Velvovik.WinFormsUI.Docking;
using Velvovik.WinFormsUI.Profile;

using Ralrabex.UICore;
using Ralrabex.ThirdParty.Communication;
using Ralrabex.UIs.UIComponents;
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.UIs
{
	public partial class HyFrmPrintMonitor : DockContent, IHyFormEditor
	{
		/// <summary>
		/// One sample of the series. Elapsed is in seconds from a base time taken when the sample
		/// is built; the string constructor uses -1 to mark an empty or unparsed input.
		/// </summary>
		public class HyPrintMonitorData
		{
			public float ZAxisValue;
			public float ExtrudeTemp;
			public float ExtrudeTemp2;
			public float BedTemp;
			public float ChamberTemp;

			public float ExtrudeSetTemp;
			public float ExtrudeSetTemp2;
			public float BedSetTemp;

			public int   ExtrudePWM;
			public int   BedPWM;
			// Please Note that above two members need not to care at this time.

			public double Elapsed;                  // in seconds

			/// <summary>
			/// ZAxisValue is stored only for a non-empty string. Elapsed is measured against the
			/// clock at construction: with a base of 10:00:00 and a current time of 10:01:30,
			/// Elapsed is 90.
			/// </summary>
			public HyPrintMonitorData (DateTime BaseTime, float fZValue, string strFormattedData)
			{
				if (String.IsNullOrEmpty (strFormattedData))
					Elapsed = -1;
				else {
					this.ZAxisValue = fZValue;
					if (ParseData (strFormattedData)) {
						TimeSpan spanElapsed = DateTime.Now - BaseTime;
						Elapsed = spanElapsed.TotalSeconds;
					} else {
						Elapsed = -1;
					}
				}
			}

			/// <summary>
			/// Set temperatures come from the arguments, not from the metadata; ChamberTemp and the
			/// second-extruder fields keep their default of 0.
			/// </summary>
			public HyPrintMonitorData (DateTime BaseTime, float fExtrudeSet, float fBedSet, HyPrintMetaData oMonitorData)
			{
				this.ZAxisValue = oMonitorData.ZAxisValue;
				this.BedSetTemp = fBedSet;
				this.ExtrudeSetTemp = fExtrudeSet;
				this.ExtrudeTemp = oMonitorData.TempExt;
				this.BedTemp = oMonitorData.TempBed;
				TimeSpan spanElapsed = DateTime.Now - BaseTime;
				Elapsed = spanElapsed.TotalSeconds;
			}

			public HyPrintMonitorData (DateTime BaseTime, float fExtrudeSet, float fBedSet, float fExtrude, float fBed, float fZAxis, float fChamber = -1)
			{
				TimeSpan spanElapsed = DateTime.Now - BaseTime;
				this.Elapsed = spanElapsed.TotalSeconds;
				this.ZAxisValue = fZAxis;
				this.BedSetTemp = fBedSet;
				this.ExtrudeSetTemp = fExtrudeSet;
				this.ExtrudeTemp = fExtrude;
				this.BedTemp = fBed;
				this.ChamberTemp = fChamber;
			}

            /// <summary>
            /// Argument order differs between extruders: the first is passed set then actual at the
            /// front, while the second is passed actual (fExtrude2) then set (fExtrude2Set).
            /// </summary>
            public HyPrintMonitorData(DateTime BaseTime, float fExtrudeSet, float fBedSet, float fExtrude, float fExtrude2, float fExtrude2Set, float fBed, float fZAxis, float fChamber = -1)
            {
                TimeSpan spanElapsed = DateTime.Now - BaseTime;
                this.Elapsed = spanElapsed.TotalSeconds;
                this.ZAxisValue = fZAxis;
                this.BedSetTemp = fBedSet;
                this.ExtrudeSetTemp = fExtrudeSet;
                this.ExtrudeSetTemp2 = fExtrude2Set;
                this.ExtrudeTemp = fExtrude;
                this.ExtrudeTemp2 = fExtrude2;
                this.BedTemp = fBed;
                this.ChamberTemp = fChamber;
            }

			/// <summary>
			/// Leaves every field at zero, including Elapsed.
			/// </summary>
			public HyPrintMonitorData ()
			{
			}

			/// <summary>
			/// Writes straight into this instance's fields, so a false result still leaves whatever
			/// Parse assigned.
			/// </summary>
			bool ParseData (string strFormatted)
			{
				if (Parse (strFormatted, out ExtrudeTemp, out ExtrudeSetTemp, out BedTemp, out BedSetTemp, out ChamberTemp))
					return true;

				return false;
			}

			/// <summary>
			/// Splits on single spaces and needs at least six tokens, otherwise it returns false
			/// with the outputs at their defaults. Each token has a fixed prefix removed before
			/// parsing: two characters for actual temperatures and one for set temperatures. For
			/// example, a token with two prefix characters followed by 210.5 gives 210.5.
			/// </summary>
			public static bool Parse (string strFormatted, out float fExtrudeTemp, out float fExtrudeSetTemp, out float fBedTemp, out float fBedSetTemp, out float fChamberTemp)
			{
				fExtrudeTemp = 0;
				fExtrudeSetTemp = 0;
				fBedTemp = 0;
				fBedSetTemp = 0;
				// No token is ever read into the chamber value, so it always comes out as -1.
				fChamberTemp = -1;

				string[] strArrTemp = strFormatted.Split (' ');
				if (strArrTemp == null || strArrTemp.Length < 6)
					return false;

				int nIndex = 0;
				// A leading token starting with 'S' is skipped by shifting every later index by
				// one.
				if (strArrTemp[0][0] == 'S')
                    nIndex = 1;

                // A token that fails to parse leaves that output at 0.
                float.TryParse(strArrTemp[nIndex + 0].Remove(0, 2), out fExtrudeTemp);
                float.TryParse(strArrTemp[nIndex + 1].Remove(0, 1), out fExtrudeSetTemp);

                float.TryParse(strArrTemp[nIndex + 2].Remove(0, 2), out fBedTemp);
                float.TryParse(strArrTemp[nIndex + 3].Remove(0, 1), out fBedSetTemp);

				int nPWM;
				int.TryParse (strArrTemp[nIndex + 4].Remove (0, 3), out nPWM);
				int.TryParse (strArrTemp[nIndex + 5].Remove (0, 3), out nPWM);
				return true;
			}
		}    // HyPrintMonitorData

		private const string HY_FORM_EDITOR_NAME = "HyFrmPrintMonitor";
		/// <summary>
		/// The recorded samples. The list is created in OnLoad and is also the lock object shared
		/// by the tick, save and clear paths.
		/// </summary>
		private List<HyPrintMonitorData> m_ArrMonitorData;
		/// <summary>
		/// Latest values from monitoring messages. OnSampleTick reads them on each tick, so a
		/// sample holds whatever arrived last, whatever the message rate.
		/// </summary>
		private float	 m_ZAxisValue;
		private float    m_ExtrudeTemp;
		private float    m_ExtrudeSetTemp;
		private float    m_Extrude2Temp = 0.0f;          // 공정 온도 화면 Extru2 온도 추가
		private float    m_Extrude2SetTemp = 0.0f;       // 공정 온도 화면 ExtruSet2 온도 추가
		private float    m_BedTemp;
		private float    m_ChamberTemp = 0.0f;
		private float    m_BedSetTemp;
		/// <summary>
		/// Seconds per graph step and graph start offset. Both are updated from graph and control
		/// events and passed to every RefreshGraph.
		/// </summary>
		private Int32    m_TimeStep;
		private Int32    m_BaseTime;
		/// <summary>
		/// Set when monitoring starts; it is the base for every sample's Elapsed.
		/// </summary>
		private DateTime m_StartTime;
		/// <summary>
		/// True after a stop, completion or an IDLE status, and false after a prepare or an active
		/// status. While it is true, ticks and starts do nothing.
		/// </summary>
		private bool     m_NeedStop;
		/// <summary>
		/// Selectable time steps in seconds; Initialize takes index 4, which is 300.
		/// </summary>
		private int[] m_SampleDataSet = { 5, 10, 30, 60, 300, 600, 1200, 1800, 3600 };

		public HyFrmPrintMonitor ()
		{
			// Skips building the form in the designer.
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				InitializeComponent ();
				Initialize ();
			}
		}

		#region IHyFormEditor Members
		public void UpdateStatus (object sender, HyCommandType eCommand, object[] arrArgs)
		{
			switch (eCommand)
			{
				case HyCommandType.CMD_COMM_PRINTING_STARTED:
				{
					this.PreparePrintMonitoring ();
					// -1 tells the monitoring branch to take the graph's maximum time from the
					// next estimate.
					m_TempGraph.MaxTime = -1;
					break;
				}

				case HyCommandType.CMD_COMM_MONITORING:
				{
					this.StartPrintMonitoring ();
					HyPrintMetaData oMonitorData = (HyPrintMetaData)arrArgs[0];
					this.m_ZAxisValue = oMonitorData.ZAxisValue;
					this.m_BedTemp = oMonitorData.TempBed;
                    this.m_ExtrudeTemp = oMonitorData.TempExt;
                    this.m_Extrude2Temp = oMonitorData.TempExt2;
                    this.m_Extrude2SetTemp = oMonitorData.TempExtSet2;
					this.m_ChamberTemp = oMonitorData.TempChamber;
                    // Set temperatures are copied from the metadata only for FDM devices with
                    // binary support; otherwise the fields keep their earlier values, for example
                    // from a MONITORING_TEMP message.
                    HyDeviceName rDeviceType = (HyDeviceName)HyOptionManager.GetInstance().Current.Device.DeviceType;
                    if (GalleDex.IsFDM(rDeviceType) && GalleDex.IsBinarySupport(rDeviceType))
                    {
                        this.m_BedSetTemp = oMonitorData.TempBedSet;
                        this.m_ExtrudeSetTemp = oMonitorData.TempExtSet;
                    }

					if (-1 == m_TempGraph.MaxTime)
					{
						// Converts the estimate to seconds: 1 h 30 min 15 s gives (60 + 30) * 60 +
						// 15 = 5415.
						int nTime = ((oMonitorData.EstimatedTime.Hours * 60) + oMonitorData.EstimatedTime.Minutes) * 60 + oMonitorData.EstimatedTime.Seconds;
						this.m_TempGraph.MaxTime = nTime;
					}

					if (oMonitorData.PrintStatus == HyPrintStatus.IDLE)
					{
						HyTrace.WriteLineInfo ("HyFrmPrintMonitor:PrintComplete.!!!!!!!!!!!!");
						// The timer is not stopped here; later ticks return early on the flag.
						this.m_NeedStop = true;
					}
					else if (oMonitorData.PrintStatus == HyPrintStatus.HEATING || oMonitorData.PrintStatus == HyPrintStatus.AUTO_TILTING || oMonitorData.PrintStatus == HyPrintStatus.PRINTING)
					{
						this.m_NeedStop = false;
					}
					break;
				}

				case HyCommandType.CMD_COMM_MONITORING_TEMP:
				{
					this.StartPrintMonitoring ();
					// The result is ignored, and Parse resets the outputs first, so a string with
					// fewer than six tokens sets these four temperatures to 0 and the chamber to
					// -1.
					HyPrintMonitorData.Parse ((string)arrArgs[0], out m_ExtrudeTemp, out m_ExtrudeSetTemp, out m_BedTemp, out m_BedSetTemp, out m_ChamberTemp);
					break;
				}

				case HyCommandType.CMD_COMM_PRINTING_STOPPED:
				case HyCommandType.CMD_COMM_PRINTING_COMPLETED:
				{
					this.StopPrintMonitoring ();
					HyTrace.WriteLineInfo ("HyFrmPrintMonitor::CMD_COMM_PRINTING_STOPPED");
					break;
				}

				default: break;
			}
		}

		void StartPrintMonitoring ()
		{
            if (m_NeedStop)
            {
                return;
            }

			// Starting only while no samples exist keeps repeated monitoring messages from
			// resetting m_StartTime in the middle of a series.
			if (0 == m_ArrMonitorData.Count)
			{
				if (InvokeRequired)
				{
					BeginInvoke (new Action<bool> (_SetPrintMonitorState), true);
				}
				else
				{
					_SetPrintMonitorState (true);
				}
			}
		}

		/// <summary>
		/// Starting resets the base time so Elapsed counts from here; both branches refresh the
		/// graph context and tell the control the processing state.
		/// </summary>
		void _SetPrintMonitorState (bool bState)
		{
			if (bState)
			{
				m_StartTime = DateTime.Now;
				m_SampleTimer.Start ();
			}
			else
			{
				if (m_SampleTimer.Enabled)
					m_SampleTimer.Stop ();
			}

			this.RefreshStatus();
			m_TempControl.SetProcessingState (bState);
		}

		void StopPrintMonitoring ()
		{
			if (InvokeRequired)
			{
				BeginInvoke (new Action<bool> (_SetPrintMonitorState), false);
			}
			else
			{
				_SetPrintMonitorState (false);
			}
			// Set on the calling thread right away, while the timer stop may still be queued, so
			// any tick in between returns early.
			m_NeedStop = true;
		}

		void PreparePrintMonitoring ()
		{
			if (InvokeRequired)
			{
				BeginInvoke (new Action (_PreparePrintMonitoring));
			}
			else
			{
				_PreparePrintMonitoring ();
			}
		}

		/// <summary>
		/// Clears the data and redraws an empty graph before the flag is released for the new
		/// print.
		/// </summary>
		void _PreparePrintMonitoring ()
		{
			ClearData ();
			m_NeedStop = false;
			m_TempGraph.RefreshGraph (m_BaseTime, m_TimeStep, null);
			m_TempGraph.Invalidate ();
		}

		public void UpdateLanguage (HyLanguageType eLanguage)
		{
			this.Text = HyLanguageManager.GetInstance ().GetText ("PRINT_TEMPERATURE");
			m_TempControl.UpdateLanguage (eLanguage);
		}

		public void RefreshStatus ()
		{
			m_TempGraph.Refresh_UI_Context ();
		}

		public void RegisterEditor ()
		{
			HyFormEditorManager.GetInstance ().RegisterEditor (HY_FORM_EDITOR_NAME, this);
		}

		public void UnRegisterEditor ()
		{
			HyFormEditorManager.GetInstance ().UnregisterEditor (HY_FORM_EDITOR_NAME);
		}

		public void UpdateLayout (float fScaleFactor, int CurrentDPI)
		{
		}

		public void UpdateTheme (HyMiretoConstant.HyThemeType rTheme)
		{
		}
		#endregion

		#region Helper Methods
		void Initialize ()
		{
			m_BaseTime = 0;
			m_TimeStep = m_SampleDataSet[4];
		}

		void UpdateContent (HyPrintMonitorData lastData)
		{
			if (InvokeRequired)
			{
				BeginInvoke (new Action<HyPrintMonitorData> (_UpdateContent), lastData);
			}
			else
			{
				_UpdateContent (lastData);
			}
		}

		/// <summary>
		/// Redraws with the current base time and step.
		/// </summary>
		void _UpdateContent (HyPrintMonitorData lastData)
		{
			m_TempGraph.RefreshGraph (m_BaseTime, m_TimeStep, lastData);
			m_TempGraph.Invalidate ();
		}
		#endregion

		#region Eventing Handlers
		private void OnLoad (object sender, EventArgs e)
		{
			m_ArrMonitorData = new List<HyPrintMonitorData> ();
			m_TempGraph.EventBaseTimeChange += new HyTempGraphic.BaseTimeChange (OnBaseTimeChange);
			UpdateTheme (HyMiretoConstant.Property.ThemeType);
		
			m_TempControl.EventClearButtonClicked += new ClearButtonClicked (OnClick_Clear);
			m_TempControl.EventLoadButtonClicked += new LoadButtonClicked (OnClick_Load);
			m_TempControl.EventSaveButtonClicked += new SaveButtonClicked (OnClick_Save);
			m_TempControl.EventTimeScaleChanged += new TimeScaleChanged (OnTimeScaleChanged);
			// Selects index 4 of the time scales, which matches the 300-second step chosen in
			// Initialize.
			m_TempControl.SetTimeScale (4);

			m_TempGraph.MaxTime = -1;
			UpdateLanguage (HyLanguageManager.GetInstance ().CurrentLanguage);

            // Forces the height to 450 while keeping the current width.
            this.Size = new System.Drawing.Size(this.Width, 450);
        }

		/// <summary>
		/// Stops the timer but leaves m_NeedStop unchanged, so the next monitoring message can
		/// start a new series.
		/// </summary>
		void ClearData ()
		{
			lock (m_ArrMonitorData)
			{
				if (m_ArrMonitorData != null)
					m_ArrMonitorData.Clear ();
			}
			m_BaseTime = 0;
			if (m_SampleTimer.Enabled)
				m_SampleTimer.Stop ();
			m_TempGraph.ClearData ();
		}

		private void OnFormClosed (object sender, FormClosedEventArgs e)
		{
		}

		void RecalcTrack ()
		{
			if (m_ArrMonitorData.Count > 0)
			{
				int nMaxTime = (int)m_ArrMonitorData[m_ArrMonitorData.Count - 1].Elapsed;
				int nDeltaTime = nMaxTime - m_BaseTime;
				int nNumOfTrack = (nDeltaTime) / m_TimeStep;
			}
		}
		#endregion

		#region Event Callback Methods
		/// <summary>
		/// Keeps the graph's scroll and step so that later redraws and ticks use the same view.
		/// </summary>
		void OnBaseTimeChange (object sender, int nBaseTime, int nTimeStep, int nVisibleMaxTime, int nMaxTime)
		{
			this.m_BaseTime = nBaseTime;
			this.m_TimeStep = nTimeStep;
			RecalcTrack ();
		}

		void OnTimeScaleChanged (int prevTimeStep, int currentTimeStep)
		{
			this.m_TimeStep = currentTimeStep;
			m_TempGraph.RefreshGraph (m_BaseTime, m_TimeStep, null);
			m_TempGraph.Invalidate ();

			// RecalcTrack divides by the step, so it runs only for a positive step.
			if (0 < m_TimeStep)
			{
				RecalcTrack ();
			}
		}

		private void OnShown (object sender, EventArgs e)
		{
			// Registration waits until the form is shown, so commands are routed to it only after
			// that.
			RegisterEditor ();
		}

		private void OnSampleTick (object sender, EventArgs e)
		{
            if (m_NeedStop)
            {
                return;
            }

			HyPrintMonitorData data = null;
            // The dual-extruder device gets the constructor that also carries the second
            // extruder's values.
            if (HyOptionManager.GetInstance().Current.Device.BaseDeviceID == HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO)
            {
                data = new HyPrintMonitorData(m_StartTime, m_ExtrudeSetTemp, m_BedSetTemp, m_ExtrudeTemp, m_Extrude2Temp, m_Extrude2SetTemp, m_BedTemp, m_ZAxisValue, m_ChamberTemp);
            }
            else
            {
                data = new HyPrintMonitorData(m_StartTime, m_ExtrudeSetTemp, m_BedSetTemp, m_ExtrudeTemp, m_BedTemp, m_ZAxisValue, m_ChamberTemp);
            }
			m_TempControl.Process = true;
			
			// Locked because saving enumerates the same list.
			lock (m_ArrMonitorData)
			{
				m_ArrMonitorData.Add (data);
			}
			this.UpdateContent (data);
		}
		#endregion

		#region TempGraph CallBack Methods
		string OnClick_Load ()
		{
			string strFilePath = "";
			// The data is cleared before the dialog opens, so cancelling leaves an empty graph.
			this.ClearData ();      // 메모리 삭제, 그래프 삭제
			OpenFileDialog openDialog = new OpenFileDialog ();
			openDialog.Multiselect = false;
			openDialog.DefaultExt = "data";
			openDialog.Filter = "Data-Files|*.data";
			openDialog.Title = "Load Temperature Data";
			if (DialogResult.OK == openDialog.ShowDialog ())
			{
				strFilePath = openDialog.FileName;
				List<HyPrintMonitorData> arrData = HyGenerateUtil.LoadTemperatureData_Sync (openDialog.FileName);
				double dTimePick = 0;
				if (null != arrData)
				{
					foreach(HyPrintMonitorData Item in arrData)
					{
						// 메모리에 저장
						m_ArrMonitorData.Add (Item);
						// 그래프에 추가
						m_TempGraph.AddGraphData (Item);
						// 시간 추출
						dTimePick = Item.Elapsed;
					}
					// The maximum time is taken from the last loaded sample's Elapsed.
					m_TempGraph.MaxTime = (int)dTimePick;      // 화면 최대 시간 재설정

					UpdateContent (null);               // 그래프 갱신
					RecalcTrack ();                     // 그래프 스크롤부 갱신
				}
			}
			return strFilePath;
		}

		bool OnClick_Clear ()
		{
			ClearData ();
			// Resetting to -1 lets the next monitoring message set the maximum time from its
			// estimate.
			m_TempGraph.MaxTime = -1;
			m_TempGraph.Invalidate ();
			return true;
		}

		string OnClick_Save ()
		{
			string strFilePath = "";
			SaveFileDialog saveDialog = new SaveFileDialog ();
			saveDialog.AddExtension = true;
			saveDialog.DefaultExt = "data";
			saveDialog.Filter = "Data-Files|*.data;|All files|*.*";
			saveDialog.Title = "Save Temperature Data";
			if (DialogResult.OK == saveDialog.ShowDialog ())
			{
				strFilePath = saveDialog.FileName;
				// The lock holds the list steady while it is written, so a tick cannot add a
				// sample in the middle of the save.
				lock (m_ArrMonitorData)
				{
					HyGenerateUtil.SaveTemperatureData_Sync (saveDialog.FileName, m_ArrMonitorData);
				}
			}
			return strFilePath;
		}
		#endregion

		private void HyFrmPrintMonitor_FormClosing (object sender, FormClosingEventArgs e)
		{
			// Closing is always cancelled, so the form and its data stay alive; the command
			// manager is notified with false instead.
			e.Cancel = true;
			HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_TEMPERATURE_GRAPHIC_UPDATE, false);
		}
	}

}
