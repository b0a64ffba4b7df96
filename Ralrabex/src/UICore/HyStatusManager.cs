/*
 * Runs one long job at a time (model load or STL save, slicing to G-code, G-code load or path
 * update, auto support) on a single BackgroundWorker and mirrors its progress on a registered
 * status strip. Each Do* method creates and wires the worker only when none exists, passes its
 * inputs as an object array, and sets the shared state and maximum; otherwise it returns false.
 * The matching DoWork_* handler runs off the UI thread. It reports progress with an object array
 * whose first element is a HyStatusCommand, and DoWork_ProgressChanged turns that into
 * HyCommandManager notifications through the context captured when the worker started. When the
 * job ends, DoWork_RunWorkerCompleted fills the bar, and RestWorkerAsync returns to idle and
 * disposes the worker so the next job can start. RegisterStatusComponent must receive a strip
 * before any state or progress member is used, since those read and write the HyStatusData it
 * creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UIs;
using Ralrabex.UIs.UIComponents;

using GalleDex = Ralrabex.ThirdParty.Util.GalleDex;

using Task = System.Threading.Tasks.Task;
using OpenTK.Platform;

namespace Ralrabex.UICore
{
	public class HyStatusManager
	{
		/// <summary>
		/// Pairs a status strip with the current state, so setting a state also switches the strip
		/// between idle and busy; progress calls pass straight to the strip.
		/// </summary>
		public class HyStatusData
		{
			private HyStatusStrip m_StatusControl;
			private HyStatusState m_State;

			public HyStatusData(HyStatusStrip oStatusControl)
			{
				this.m_State = HyStatusState.STATE_IDLE;
				m_StatusControl = oStatusControl;
			}

			/// <summary>
			/// The getter returns the stored value at once. The setter marshals to the strip's
			/// thread with BeginInvoke when called from another thread, so a read right after a
			/// background write can still see the old state until the UI thread runs the queued
			/// call.
			/// </summary>
			public HyStatusState CurrentState
			{
				get
				{
					return m_State;
				}
				set
				{
					if (m_StatusControl.InvokeRequired)
					{
						m_StatusControl.BeginInvoke(new Action<HyStatusState>(_SetStatusControlState), new object[] { value });
					}
					else
					{
						_SetStatusControlState(value);
					}
				}
			}

			/// <summary>
			/// Stores the state and maps it to the strip's two-way flag: STATE_IDLE turns it off,
			/// and any other value, including a combination of flags, turns it on. Must run on the
			/// strip's thread.
			/// </summary>
			private void _SetStatusControlState(HyStatusState bState)
			{
				m_State = bState;

				switch (m_State)
				{
					case HyStatusState.STATE_IDLE:
						m_StatusControl.SetState(false);
						break;
					default:
						m_StatusControl.SetState(true);
						break;
				}
			}

			public int GetMaxValue()
			{
				return m_StatusControl.GetMaxValue();
			}

			public int GetProgress()
			{
				return m_StatusControl.GetProgress();
			}

			public void SetProgress(int nProgress)
			{
				m_StatusControl.SetProgress(nProgress);
			}

			public void SetMaxValue(int nMaxValue)
			{
				m_StatusControl.SetMaxValue(nMaxValue);
			}
		}

		/// <summary>
		/// Holds a title and two messages for a progress report; DoWork_ProgressChanged matches it
		/// by exact type and shows only Msg1 as status text.
		/// </summary>
		class ProgressInfo
		{
			public ProgressInfo(String strTitle, String strMsg1, String strMsg2)
			{
				Title = strTitle;
				Msg1 = strMsg1;
				Msg2 = strMsg2;
			}

			public String Title
			{
				get;
				set;
			}

			public String Msg1
			{
				get;
				set;
			}

			public String Msg2
			{
				get;
				set;
			}
		};

		/// <summary>
		/// Result codes with failures below zero and success at zero.
		/// </summary>
		public enum HyBackWorkResult
		{
			RESULT_FAIL = -1,
			RESULT_CANCEL = -2,
			RESULT_SUCCESS = 0
		};

		/// <summary>
		/// Commands sent as element 0 of the object array a worker passes to ReportProgress; the
		/// elements after it depend on the command, and DoWork_ProgressChanged reads them by index.
		/// </summary>
		public enum HyStatusCommand
		{
			STATUS_CMD_NONE = 0,
			STATUS_CMD_MODELLIST_LOADED = 1,
			STATUS_CMD_MODELLIST_LOAD_FAIL = 2,
			STATUS_CMD_MODELLIST_LOAD_COMPLETE = 3,
			STATUS_CMD_MODEL_SLICING_START = 4,
			STATUS_CMD_MODEL_SLICING_LAYER_UPDATE = 5,
			STATUS_CMD_MODEL_SLICING_CANCEL = 6,
			STATUS_CMD_MODEL_SLICING_COMPLETE = 7,
			STATUS_CMD_MODEL_SLICING_COMPLETE_ALL = 8,
			STATUS_CMD_MODEL_SAVING_COMPLETE = 9,
			STATUS_CMD_GOCDE_PATH_UPDATE_COMPLETE = 10
		}

		
		/// <summary>
		/// Each value is a distinct bit, so states can be combined into a mask, as
		/// RequectCancelBackWorker tests with HasFlag; STATE_IDLE is zero.
		/// </summary>
		public enum HyStatusState
		{
			STATE_IDLE = 0x00,
			STATE_MODEL_LOAD = 0x01,
			STATE_MODEL_SAVE = 0x02,
			STATE_MODEL_SLICING = 0x04,
			STATE_MODEL_TO_STL_SVAVE = 0x08,
			STATE_MODEL_COPY = 0x10,
			STATE_MODEL_PRINT = 0x20,
			STATE_GCODE_SAVE = 0x40,
			STATE_GCODE_LOAD_PREVIEW = 0x80,
			STATE_MODEL_SLICING_SIMPLE = 0x0100 , 
			STATE_GENERATE_AUTO_SUPPORT = 0x0200,
			STATE_MAKE_AUTO_SUPPORT = 0x0400,
			STATE_GCODE_PATH_UPDATE = 0x0800
		}

		/// <summary>
		/// GetInstance creates it on the first call, without locking.
		/// </summary>
		private static HyStatusManager m_Instance = null;

		/// <summary>
		/// Null until RegisterStatusComponent receives a strip; members that read state or progress
		/// dereference it without a check.
		/// </summary>
		private HyStatusData m_State = null;
		/// <summary>
		/// The one running job. It is non-null from a Do* call until RestWorkerAsync disposes it,
		/// and every Do* method refuses to start while it is set.
		/// </summary>
		private System.ComponentModel.BackgroundWorker m_WorkerAsync = null;

		private HyStatusText StatusText
		{
			get;
			set;
		}

		#region Construct
		private HyStatusManager()
		{
		}

		#endregion

		internal static HyStatusManager GetInstance()
		{
			if (m_Instance == null)
				m_Instance = new HyStatusManager();

			return m_Instance;
		}

		public HyStatusState State
		{
			get { return m_State.CurrentState; }
		}

		/// <summary>
		/// Replaces the state wrapper, so a later call rebinds progress and state to a new strip
		/// and starts again from STATE_IDLE.
		/// </summary>
		internal void RegisterStatusComponent(HyStatusStrip oStatusStrip)
		{
			m_State = new HyStatusData(oStatusStrip);
		}
		internal void RegisterStatusComponent(HyStatusText oStatusText)
		{
			StatusText = oStatusText;
		}

		/// <summary>
		/// Switches the current 3D view to continuous repainting and restarts its repaint timer;
		/// DoWork_SliceModel_FDM calls it from the worker thread. The mode context must be a
		/// Hy3DControl, because the as-cast result is used without a null check.
		/// </summary>
		public void ShowCircleProgress()
		{
			Hy3DControl control3D = HyModeManager.GetInstance().GetContext() as Hy3DControl;

			control3D.Get3DView().ContinuousState = true;
			control3D.RePaintTimer();
		}

		/// <summary>
		/// Turns continuous repainting off again; the slicing end in DoWork_ProgressChanged does
		/// the same and also stops the paint timer.
		/// </summary>
		public void HideCircleProgress()
		{
			Hy3DControl control3D = HyModeManager.GetInstance().GetContext() as Hy3DControl;

			control3D.Get3DView().ContinuousState = false;
			control3D.RePaintTimer();
		}


		/// <summary>
		/// Feeds 100 through the same mapping as any other report, so the bar ends at the top of
		/// this type's share rather than at 100.
		/// </summary>
		public void UpdateProgressCancel(HyProgressType eType)
		{
			this.UpdateProgress(100, eType, "Canceled");
		}

		/// <summary>
		/// Turns current/max into a whole percentage, truncated, before mapping it: 3 of 8 gives
		/// 37.5, which becomes 37.
		/// </summary>
		public Boolean UpdateProgress(HyProgressType eType, Double current, Double max, String strMsg1 = "")
		{
			int nProgress = (int)((current / max) * 100);

			return this.UpdateProgress(nProgress, eType, strMsg1);
		}

		/// <summary>
		/// Reads a start offset from bits 16–23 of the type's value and a span, as a percentage,
		/// from bits 8–15, so one operation can fill only its slice of the bar. For a type holding
		/// 20 and 50 there, a raw 60 becomes 20 + 60 × 0.5 = 50.
		/// </summary>
		private int GenerateProgressValue(HyProgressType eType, int nProgress)
		{
			int nProgressStart = ((int)eType & 0xFF0000) >> 16;
			double nProgressRatio = (((int)eType & 0x00FF00) >> 8) / 100.0;

			return (int)(nProgressStart + nProgress * nProgressRatio);
		}
		
		/// <summary>
		/// Maps the value, clamps it to 0–100, and compares it with the strip before storing it and
		/// asking for the status text, which is the type's string value. Always returns true.
		/// </summary>
		private Boolean UpdateProgress(int nProgress, HyProgressType eType, String strMsg1)
		{
			nProgress = GenerateProgressValue(eType, nProgress);

			if (0 > nProgress)
				nProgress = 0;

			if (100 < nProgress)
				nProgress = 100;

			int nCurProgress = m_State.GetProgress();

			// Reaching the strip's maximum ends the busy state before the final value is stored
			// and shown.
			if (nProgress == m_State.GetMaxValue())
			{
				m_State.CurrentState = HyStatusState.STATE_IDLE;
			}
			else if (nProgress == nCurProgress)
			{
				return true;
			}

			m_State.SetProgress(nProgress);
			
			HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_SET_STATUSTEXT, nProgress, StringEnum.GetStringValue(eType));

			return true;
		}

		/// <summary>
		/// Raw strip value, without any type mapping.
		/// </summary>
		public int GetCurrentProgress()
		{
			return m_State.GetProgress();
		}

		/// <summary>
		/// Cancels only a model load. During slicing the request is ignored here, and slicing is
		/// cancelled through AbortSlicing or RequectCancelBackWorker instead. Any other state falls
		/// through unchanged.
		/// </summary>
		internal void OnCancelAsync()
		{
			if (null == m_WorkerAsync)
				return;

			switch (m_State.CurrentState)
			{
				case HyStatusState.STATE_MODEL_SLICING:
					break;

				case HyStatusState.STATE_MODEL_LOAD:

					// CancelAsync only sets CancellationPending; nothing stops until code running
					// in the job reads that flag.
					m_WorkerAsync.CancelAsync();
					break;
			}
		}

		

		#region DoWork
		/// <summary>
		/// Starts a path rebuild for the visual. Like every Do* method, it builds a fresh worker,
		/// attaches the job, completion and progress handlers, starts it with an argument array and
		/// sets state and maximum. If a job is already running, it returns false and does nothing
		/// else.
		/// </summary>
		public Boolean DoGCodePathUpdateAsync(Hy3DControl o3DControl, GCodeVisual oGcodeVisual)
		{
			if (null == m_WorkerAsync)
			{
				m_WorkerAsync = new System.ComponentModel.BackgroundWorker();

				m_WorkerAsync.WorkerReportsProgress = true;
				m_WorkerAsync.WorkerSupportsCancellation = true;

				m_WorkerAsync.DoWork += new System.ComponentModel.DoWorkEventHandler(DoWork_GCodePathUpdate);
				m_WorkerAsync.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(DoWork_RunWorkerCompleted);
				m_WorkerAsync.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(DoWork_ProgressChanged);

				// The worker starts before the state is set. Its progress and completion handlers
				// are posted to the captured context, so on the UI thread they run only after this
				// method returns.
				m_WorkerAsync.RunWorkerAsync(new Object[] { o3DControl, oGcodeVisual });

				m_State.CurrentState = HyStatusState.STATE_GCODE_PATH_UPDATE;
				m_State.SetMaxValue(100);

				return true;
			}

			return false;
		}

		/// <summary>
		/// Loads an existing G-code file for preview. Before the worker starts it clears all models
		/// and resets the slice target. Only a GCodeVisual is accepted; any other visual throws
		/// after those steps.
		/// </summary>
		public Boolean DoLoadGCodeAsync(Hy3DControl o3DControl, GCodeEditor oEditor, Hy3DSliceVisual oSliceVisual, String strTarget)
		{
			if (null == m_WorkerAsync)
			{
				m_WorkerAsync = new System.ComponentModel.BackgroundWorker();

				m_WorkerAsync.WorkerReportsProgress = true;
				m_WorkerAsync.WorkerSupportsCancellation = true;
				HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DELETE_ALL);
				HySliceManager.GetInstance().SetSliceWorkType(o3DControl, HySliceManager.SLICE_WORK_TARGET_NONE);

				if (oSliceVisual is GCodeVisual)
				{
					m_WorkerAsync.DoWork += new System.ComponentModel.DoWorkEventHandler(DoWork_LoadGCode_FDM);
				}
				else
				{
					throw new Exception("Not supported G-Code");
				}

				m_WorkerAsync.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(DoWork_RunWorkerCompleted);
				m_WorkerAsync.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(DoWork_ProgressChanged);
				// The array order here is the one DoWork_LoadGCode_FDM reads back by index.
				m_WorkerAsync.RunWorkerAsync(new Object[] { o3DControl, oEditor, oSliceVisual, strTarget });

				m_State.CurrentState = HyStatusState.STATE_GCODE_LOAD_PREVIEW;
				m_State.SetMaxValue(100);

				return true;
			}

			return false;
		}

		/// <summary>
		/// Loads several model files in order. The maximum is 100 per file, matching the (i + 1) ×
		/// 100 value DoWork_LoadModel reports after each file: 3 files give 300, and the second
		/// file reports 200.
		/// </summary>
		public Boolean DoLoadModelAsync(Hy3DControl o3DControl, String[] files)
		{
			if (null == m_WorkerAsync)
			{
				m_WorkerAsync = new System.ComponentModel.BackgroundWorker();

				m_WorkerAsync.WorkerReportsProgress = true;
				m_WorkerAsync.WorkerSupportsCancellation = true;

				m_WorkerAsync.DoWork += new System.ComponentModel.DoWorkEventHandler(DoWork_LoadModel);
				m_WorkerAsync.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(DoWork_RunWorkerCompleted);
				m_WorkerAsync.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(DoWork_ProgressChanged);
				m_WorkerAsync.RunWorkerAsync(new Object[] { o3DControl, files });

				m_State.SetMaxValue(files.Length*100);
				m_State.CurrentState = HyStatusState.STATE_MODEL_LOAD;

				return true;
			}

			return false;
		}

		/// <summary>
		/// Merges all printable models into one STL file at filename, in DoWork_SaveModel.
		/// </summary>
		public Boolean DoSaveModelAsync(Hy3DControl o3DControl, String filename)
		{
			if (null == m_WorkerAsync)
			{
				m_WorkerAsync = new System.ComponentModel.BackgroundWorker();

				m_WorkerAsync.WorkerReportsProgress = true;
				m_WorkerAsync.WorkerSupportsCancellation = true;

				m_WorkerAsync.DoWork += new System.ComponentModel.DoWorkEventHandler(DoWork_SaveModel);
				m_WorkerAsync.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(DoWork_RunWorkerCompleted);
				m_WorkerAsync.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(DoWork_ProgressChanged);
				m_WorkerAsync.RunWorkerAsync(new Object[] { o3DControl, filename });

				m_State.SetMaxValue(100);
				m_State.CurrentState = HyStatusState.STATE_MODEL_SAVE;

				return true;
			}

			return false;
		}

		/// <summary>
		/// Requests cancellation and then updates the status at once by calling the completion
		/// handler with null arguments; the worker itself is released only when the real
		/// completion event fires.
		/// </summary>
		public void AbortSlicing()
		{
			if(m_WorkerAsync != null && HySliceManager.GetInstance().IsSlicing)
			{
				m_WorkerAsync.CancelAsync();

				DoWork_RunWorkerCompleted(null, null);
			}
		}

		/// <summary>
		/// Prepares and starts slicing. When the G-code is dirty, it first captures a thumbnail and
		/// a snapshot of the current print options onto the visual, on the calling thread before
		/// the worker starts.
		/// </summary>
		public Boolean DoSlicingAsync(Hy3DControl o3DControl, GCodeEditor oEditor, Hy3DSliceVisual oSliceVisual, String strTarget, HyDeviceName eDiviceType)
		{
			if (null == m_WorkerAsync)
			{
				m_WorkerAsync = new System.ComponentModel.BackgroundWorker();

				m_WorkerAsync.WorkerReportsProgress = true;
				m_WorkerAsync.WorkerSupportsCancellation = true;


				if (oSliceVisual.IsDirtyGCode == true)
				{
					Rectangle rcSS;

					rcSS = new Rectangle();

					// Picks one of two thumbnail sizes from the GalleDex.IsDLP result.
					if(GalleDex.IsDLP(HyDeviceName.HY_DEVICE_UNKNOWN))
					{
						rcSS.Width = 224;
						rcSS.Height = 151;
					}
					else
					{
						rcSS.Width = 143;
						rcSS.Height = 132;
					}

					// Models sliced in the scene get a fresh capture, made after clearing the
					// previous one and finding the highest model; a G-code from a file uses the
					// control's thumbnail image instead.
					if (HyModeManager.GetInstance().GCodeSource != HyGCodeSourceType.GCODE_SOURCE_FILE)
					{
						o3DControl.ClearScreenShot();
						o3DControl.Get3DView().FindHighestModel();

						// The temporary bitmap is disposed by using. The clone, cropped from the
						// origin to the chosen size and converted to 24-bit RGB, is kept on the
						// visual.
						using (Bitmap screenShot = new Bitmap(o3DControl.CaptureScreenShot(rcSS, false)))
						{
							oSliceVisual.ThumbImage = screenShot.Clone(new Rectangle(0, 0, rcSS.Width, rcSS.Height), PixelFormat.Format24bppRgb);
						}
					}
					else
					{
						using (Bitmap screenShot = new Bitmap(o3DControl.GetThumbnailImage(rcSS)))
						{
							oSliceVisual.ThumbImage = screenShot.Clone(new Rectangle(0, 0, rcSS.Width, rcSS.Height), PixelFormat.Format24bppRgb);
						}
					}

					MemoryStream stream = null;

					// Serializes the current options into a memory stream, which the visual keeps
					// as PrintOptionStream.
					HyOptionManager.GetInstance().Current.SaveToUserProfile(out stream);
					oSliceVisual.PrintOptionStream = stream;
				}

				m_WorkerAsync.DoWork += new System.ComponentModel.DoWorkEventHandler(DoWork_SliceModel_FDM);

				m_WorkerAsync.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(DoWork_RunWorkerCompleted);
				m_WorkerAsync.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(DoWork_ProgressChanged);
				// Order must match DoWork_SliceModel_FDM: control, editor, visual, target, device.
				m_WorkerAsync.RunWorkerAsync(new Object[] { o3DControl, oEditor, oSliceVisual, strTarget , eDiviceType});

				m_State.CurrentState = HyStatusState.STATE_MODEL_SLICING;
				m_State.SetMaxValue(100);

				return true;
			}

			return false;
		}

		/// <summary>
		/// Runs support generation on the worker; DoMakeAutoSupport below has the same shape with a
		/// different job and state.
		/// </summary>
		public Boolean DoGenerateAutoSupport(Hy3DControl oControl, Hy3DSupportView oSupportView)
		{
			if (null == m_WorkerAsync)
			{
				m_WorkerAsync = new System.ComponentModel.BackgroundWorker();

				m_WorkerAsync.WorkerReportsProgress = true;
				m_WorkerAsync.WorkerSupportsCancellation = true;

				m_WorkerAsync.DoWork += new System.ComponentModel.DoWorkEventHandler(DoWork_GenerateAutoSupport);
				m_WorkerAsync.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(DoWork_RunWorkerCompleted);
				m_WorkerAsync.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(DoWork_ProgressChanged);
				m_WorkerAsync.RunWorkerAsync(new Object[] { oControl, oSupportView });

				m_State.CurrentState = HyStatusState.STATE_GENERATE_AUTO_SUPPORT;
				m_State.SetMaxValue(100);

				return true;
			}

			return false;
		}
		
		public Boolean DoMakeAutoSupport(Hy3DControl oControl, Hy3DSupportView oSupportView)
		{
			if (null == m_WorkerAsync)
			{
				m_WorkerAsync = new System.ComponentModel.BackgroundWorker();

				m_WorkerAsync.WorkerReportsProgress = true;
				m_WorkerAsync.WorkerSupportsCancellation = true;

				m_WorkerAsync.DoWork += new System.ComponentModel.DoWorkEventHandler(DoWork_MakeAutoSupport);
				m_WorkerAsync.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(DoWork_RunWorkerCompleted);
				m_WorkerAsync.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(DoWork_ProgressChanged);

				m_WorkerAsync.RunWorkerAsync(new Object[] { oControl, oSupportView });

				m_State.CurrentState = HyStatusState.STATE_MAKE_AUTO_SUPPORT;
				m_State.SetMaxValue(100);

				return true;
			}

			return false;
		}
		/// <summary>
		/// HasFlag(State) is true when every bit of the current state is set in the mask, so a mask
		/// of STATE_MODEL_SLICING | STATE_GCODE_SAVE cancels during either job. An idle current
		/// state is zero and so matches any mask.
		/// </summary>
		public void RequectCancelBackWorker(HyStatusState state)
		{
			if (null != m_WorkerAsync && state.HasFlag(State))
			{
				m_WorkerAsync.CancelAsync();
			}
		}

		#endregion
		#region background work for AutoSupport
		/// <summary>
		/// Runs on the worker thread and hands the worker to the support view's job; the completion
		/// command is sent even when the view is null.
		/// </summary>
		void DoWork_MakeAutoSupport(object sender, DoWorkEventArgs args)
		{
			System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
			Hy3DControl oControl = (Hy3DControl)(args.Argument as Object[])[0];
			Hy3DSupportView oSupportView = (Hy3DSupportView)(args.Argument as Object[])[1];

			if (oSupportView != null)
				oSupportView.MakeAutoSupport_Async(worker);

			// For AutoSupport
			HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SUPPORT_AUTO_MAKE_COMPLETE);
		}
		/// <summary>
		/// Same as the make job, but it times the generation with WinUtil and passes 0 and 100 to
		/// the view's call.
		/// </summary>
		void DoWork_GenerateAutoSupport(object sender, DoWorkEventArgs args)
		{
			System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
			Hy3DControl oControl = (Hy3DControl)(args.Argument as Object[])[0];
			Hy3DSupportView oSupportView = (Hy3DSupportView)(args.Argument as Object[])[1];

			if (oSupportView != null)
			{
				object timeCounter = WinUtil.StartTimeCheck("GeterateAutoSupport");
					oSupportView.GenerateAutoSupport_Async(worker, 0, 100);
				WinUtil.EndTimeCheck(timeCounter);
			}

			// For AutoSupport
			HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SUPPORT_AUTO_GENERATE_COMPLETE);
		}

		#endregion
		#region background work for model
		/// <summary>
		/// Maps a failed slice result to a message. The first six cases return fixed English text;
		/// the out-of-range axis cases come from the language manager. Success and any unlisted
		/// result give null.
		/// </summary>
		private String GetErrorString(HySliceResult rst)
		{

			switch (rst)
			{
				case HySliceResult.SLICE_FAIL:
					return "Failed to slice";
				case HySliceResult.SLICE_FAIL_FLOATING_MODEL:
					return "A model is floating in the air";
				case HySliceResult.SLICE_FAIL_MERGE:
					return "Failed to merge";
				case HySliceResult.SLICE_FAIL_NO_MODEL:
					return "There is no model";
				case HySliceResult.SLICE_FAIL_SIZE:
					return "A Model is out of platform";
				case HySliceResult.SLICE_FAIL_SLICE_ENGINE:
					return "Slice Engine does not working.";
				case HySliceResult.SLICE_FAIL_OUT_OF_MODEL_X:
					return HyLanguageManager.GetInstance().GetText("msg_slicing_fail_out_model_x");
				case HySliceResult.SLICE_FAIL_OUT_OF_ADHESION_X:
					return HyLanguageManager.GetInstance().GetText("msg_slicing_fail_out_adhesion_x");
				case HySliceResult.SLICE_FAIL_OUT_OF_MODEL_Y:
					return HyLanguageManager.GetInstance().GetText("msg_slicing_fail_out_model_y");
				case HySliceResult.SLICE_FAIL_OUT_OF_ADHESION_Y:
					return HyLanguageManager.GetInstance().GetText("msg_slicing_fail_out_adhesion_y");
				case HySliceResult.SLICE_FAIL_OUT_OF_MODEL_Z:
					return HyLanguageManager.GetInstance().GetText("msg_slicing_fail_out_model_z");
				case HySliceResult.SLICE_FAIL_OUT_OF_ADHESION_Z:
					return HyLanguageManager.GetInstance().GetText("msg_slicing_fail_out_adhesion_z");
			}

			return null;
		}
		/// <summary>
		/// Reads the slice figures from the editor's analysis of the whole G-code, then writes both
		/// display strings and the visual's estimate, cost and temperatures. Element 2 must be a
		/// boxed int cost, element 3 a boxed int build time in seconds and element 4 a boxed float
		/// weight, since unboxing casts need the exact type.
		/// </summary>
		private void UpdateSliceInfo(GCodeVisual oGCodeVisual, GCodeEditor oEditor,out string strExstimatedTime ,out string strFilamentCost)
		{
			Object[] isInValid = oEditor.getSliceInfo(oGCodeVisual.Analyzer, HySliceManager.GetInstance().GetAllGCodeData());

			string str1 = "{0:F2} m / {1:F2} g";



			int nBuildTime = (int)isInValid[3];
			DateTime oTime1 = System.DateTime.Now;
			DateTime oTime2 = oTime1.AddSeconds(Convert.ToDouble(nBuildTime));

			// Going through two DateTime values gives the same span as the build time in seconds.
			TimeSpan ts3 = oTime2 - oTime1;

			// Rounds up by a minute when the seconds part is 30 or more: 3755 s is 1:02:35 and
			// becomes 1:03:35, and EstimateTime then stores 3815.
			if (ts3.Seconds >= 30)
			{
				DateTime oTime3 = oTime2.AddMinutes(1);

				ts3 = oTime3 - oTime1;
			}

			strExstimatedTime = WinUtil.ConvertTimeSpanToTimeString(ts3, true); 

			int nMeterialCost = (int)isInValid[2];
			// Converts millimetres to metres; the grams shown are the job's weight (isInValid[4]).
			double fFilamentMeter = nMeterialCost / 1000.0f;
			float weight = (float)isInValid[4];

			// With the format above, a cost of 12340 and a weight of 5.6 give "12.34 m / 5.60 g";
			// the database step in the save branch parses this string back.
			strFilamentCost = String.Format(str1, fFilamentMeter, weight);

			oGCodeVisual.EstimateTime = (int)ts3.TotalSeconds;
			oGCodeVisual.MeterialCost = nMeterialCost;

			// The current material must be the FFF type for this cast to succeed.
			HyMaterial_FFF material = (HyMaterial_FFF)HyOptionManager.GetInstance().Current.Material;
			oGCodeVisual.TempExt1 = material.ExtTemp;
			oGCodeVisual.TempBed = material.BedTemp;
			oGCodeVisual.TempChamber = material.ChamberTemp;
		}


		/// <summary>
		/// The slicing job. It fixes the thread culture, reports the start, slices when needed and
		/// fills the slice info. Then, by work type, it previews, saves to a file or sends to a USB
		/// printer. Each path that returns sends a STATUS_CMD_MODEL_SLICING_COMPLETE_ALL report
		/// carrying visual, editor, result, target and message.
		/// </summary>
		void DoWork_SliceModel_FDM(object sender, DoWorkEventArgs args)
		{
			GetInstance().ShowCircleProgress();

			Boolean bShowResult = false;
			// en-US on this worker thread keeps a dot as the decimal separator for the number text
			// built and parsed here, such as the filament string read back for the database.
			System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");

			System.Threading.Thread.CurrentThread.CurrentCulture = ci;
			System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

			System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
			Hy3DControl o3DControl = (Hy3DControl)(args.Argument as Object[])[0];
			GCodeEditor oEditor = (GCodeEditor)(args.Argument as Object[])[1];
			GCodeVisual oGCodeVisual = (GCodeVisual)(args.Argument as Object[])[2];
			String strTarget = (String)(args.Argument as Object[])[3];
			HyDeviceName eDiviceType = (HyDeviceName)(args.Argument as Object[])[4];
			HySliceResult rst = HySliceResult.SLICE_FAIL;

			// Handled on the UI thread, where it marks full-step slicing and announces the preview
			// start.
			worker.ReportProgress(0, new Object[] { HyStatusCommand.STATUS_CMD_MODEL_SLICING_START, o3DControl, oGCodeVisual, strTarget });

			HySliceManager.GetInstance().SetSliceWorkType(o3DControl, strTarget);
			oGCodeVisual.MaterialName = HyOptionManager.GetInstance().PrintSetting.GetMaterialType("");

			string strExstimatedTime = string.Empty;
			string strFilamentCost = string.Empty;
			HyGCodeParseResult ret = HyGCodeParseResult.PARSE_SUCCESS;
		
			// Slices only when the G-code is dirty and comes from the scene; otherwise the
			// existing G-code counts as a successful slice.
			if ((oGCodeVisual.IsDirtyGCode == true) && (HyModeManager.GetInstance().GCodeSource != HyGCodeSourceType.GCODE_SOURCE_FILE))
			{
				GetInstance().ShowCircleProgress();
				rst = HySliceManager.GetInstance().DoSlice_Sync(worker, o3DControl, strTarget, eDiviceType);
				// On failure the result is reported as OUTOFPLATFORM with the mapped message, and
				// the job returns before any info or file work.
				if (rst != HySliceResult.SLICE_SUCCESS)
				{
					GetInstance().HideCircleProgress();
					HyGCodeParseResult pstResult = HyGCodeParseResult.OUTOFPLATFORM;
					string strMessageErr = GetErrorString(rst);

					worker.ReportProgress(100, new Object[] { HyStatusCommand.STATUS_CMD_MODEL_SLICING_COMPLETE_ALL, oGCodeVisual, oEditor, pstResult, strTarget, strMessageErr });
					return;
				}

			}
			else
			{
				rst = HySliceResult.SLICE_SUCCESS;
				// A clean G-code from the models was sliced with the current print options, so the
				// slice information is sent as the slice sent it (leaving the slice view reset it).
				if (HyModeManager.GetInstance().GCodeSource != HyGCodeSourceType.GCODE_SOURCE_FILE)
					HySliceManager.GetInstance().NotifySliceInfo();
			}
			#region generate GCode and Info String

			UpdateSliceInfo(oGCodeVisual, oEditor, out strExstimatedTime, out strFilamentCost);

			// Clears the dirty flag, so the next request without model changes skips slicing.
			if (rst == HySliceResult.SLICE_SUCCESS)
				oGCodeVisual.SetDirtyGCode(false);

			// The percentage comes from the slice manager's ratio; DoWork_ProgressChanged takes no
			// action on this command.
			worker.ReportProgress((int)(HySliceManager.GetInstance().SliceRatio * 100), new Object[] { HyStatusCommand.STATUS_CMD_MODEL_SLICING_COMPLETE, oEditor.MaxLayer });

			if (rst == HySliceResult.SLICE_SUCCESS)
			{
				HySliceManager.HySliceWorkType eSaveType = HySliceManager.GetInstance().SliceWorkType;
				switch (eSaveType)
				{
					case HySliceManager.HySliceWorkType.SLICE_WORK_TYPE_NONE:
						{

						}
						break;
					// Preview failures go out as their own commands. ret stays at PARSE_SUCCESS,
					// so the end report carries that value.
					case HySliceManager.HySliceWorkType.SLICE_WORK_TYPE_PREVIEW:
						{
							oGCodeVisual.FirstLayer = -1;

							HyGCodeParseResult previewResult = oGCodeVisual.ParseGCodeAsync(worker, oEditor);

							if (previewResult == HyGCodeParseResult.NO_GCODE)
							{
								HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SLICE_FAIL, false, HySliceManager.HySliceErrorType.SLICE_ERROR_NO_GCODE);
							}
							else if (previewResult == HyGCodeParseResult.OUTOFPLATFORM)
							{
								HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SLICE_FAIL_MESSAGE, false, null);
							}
						}
						break;
					case HySliceManager.HySliceWorkType.SLICE_WORK_TYPE_SAVE:
						{
							// Save path: verify the G-code, replace the target file, write it as
							// binary or text, then record the checksum and history.
							ret = oGCodeVisual.GGcodeVerificationAsync(worker, oEditor);

							if (ret == HyGCodeParseResult.PARSE_SUCCESS || ret == HyGCodeParseResult.ALREADY_SLICED)
							{
								if (File.Exists(strTarget) == true)
								{
									File.Delete(strTarget);
								}

								if (HySliceManager.GetInstance().GetAllGCodeData().Length > 0)
								{
									// Forces the default G-code extension when the target is not
									// one GalleDex accepts.
									if (GalleDex.IsFDMGCodeFile(strTarget) == false)
									{
										string strExt = Path.GetExtension(strTarget);
										strTarget = strTarget.Replace(strExt, GalleDex.GetGCodeDefaultExt(true, HyDeviceName.HY_DEVICE_UNKNOWN));
									}

									if (GalleDex.IsBinaryFile(strTarget) == true)
									{
										if (false == HyGenerateUtil.EncodeFDMData(worker, HyOptionManager.GetInstance(), oGCodeVisual, oEditor, strTarget))
										{
											GetInstance().HideCircleProgress();
											// On a write failure the worker cancels itself and
											// skips ahead to sending the slice-end command.
											worker.CancelAsync();
											break;
										}
									}
									else
									{
										if (false == SaveAscii_Async(HySliceManager.GetInstance().GetAllGCodeData(), strTarget))
										{
											GetInstance().HideCircleProgress();
											worker.CancelAsync();
											break;
										}
									}

									// Parses again for display only when a slice view is showing.
									if (HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE || HyModeManager.GetInstance().DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY)
									{
										ret = oGCodeVisual.ParseGCodeAsync(worker, oEditor);
									}

									string strToolpath = HySliceManager.GetInstance().GetAllGCodeData();
									UInt32 nCRC = 0;
									// setContent loads the toolpath into the editor and outputs a
									// checksum in nCRC.
									oEditor.setContent(oGCodeVisual, strToolpath, out nCRC, true);
									// A print file keeps the checksum that its writer stored in its trailer.
									if (GalleDex.IsBinaryFile(strTarget) == true)
										HyCrcUtil.ReadCrcValue(strTarget, out nCRC);
									oGCodeVisual.CrcGenerated = nCRC;

									// Records the checksum against the target path with the CRC
									// utility.
									HyCrcUtil.GetInstance().MarkCrcData(strTarget, oGCodeVisual.CrcGenerated);

									bShowResult = true;

									HyDatabaseManager db = HyDatabaseManager.GetInstance();

									if (db.UseDatabase)
									{
										// An empty firmware version is stored as "0.0" before it
										// goes into the record.
										if (string.IsNullOrEmpty(HyOptionManager.GetInstance().Current.Device.FirmWareVersion))
										{
											HyOptionManager.GetInstance().Current.Device.FirmWareVersion = "0.0";
										}

										HistoryRecordBase crBase = db.CurrentHistoryRecord;

										// Splits "12.34 m / 5.60 g" at the slash and strips the
										// units, giving 12.34 and 5.6; a string without exactly
										// one slash leaves both at zero.
										String[] a = strFilamentCost.Split(new char[] {'/'});

										float fArea = 0;
										float fWeight = 0;

										if (a.Length == 2)
										{
											float.TryParse(a[0].Replace("m", "").Trim(), out fArea);
											float.TryParse(a[1].Replace("g", "").Trim(), out fWeight);
										}

										TimeSpan ts2 = TimeSpan.Zero;
										// If the estimated-time text does not parse as a TimeSpan,
										// TryParse leaves the span at zero.
										TimeSpan.TryParse(strExstimatedTime, out ts2);

										crBase.MaterialCostWeight = fWeight;
										crBase.MaterialCostLength = fArea;									
										crBase.ElapsedTime = TimeSpan.Zero;
										crBase.ExpectedPrintTime = ts2;
										crBase.PrintStart = DateTime.Now;
										crBase.PrintEnd = DateTime.Now;
										crBase.PrintDate = DateTime.Now;
										// The saved file, the models on the bed, the slicing engine's and
										// the program's versions, the device's firmware version and the options.
										crBase.SetCommonValues(new object[] { crBase.PrintDate, Path.GetFileName(strTarget), string.Join(", ", o3DControl.Get3DView().GetPrintModels(false).ConvertAll(m => m.Name)), crBase.Company, crBase.Department, crBase.Person, crBase.HostId, oGCodeVisual.CrcGenerated });
										crBase.SetSliceInformation(WinUtil.GetVersionString(true), new HyDataHeaderInfo(HyOptionManager.GetInstance().Current.Device).Engine_Version, HyOptionManager.GetInstance().Current.Device.FirmWareVersion);
										crBase.SetPrintSettings(HyOptionManager.GetInstance().Current);

										// Opens the database only for this save and closes it
										// straight after.
										HyDatabaseManager.GetInstance().ConnectDatabase();
										HyDatabaseManager.GetInstance().SaveCurrentHistoryRecord();
										HyDatabaseManager.GetInstance().DisConnectDatabase();
									}
								}
							}
						}
						break;
					// USB path: parse, load the editor, then send either an encoded binary stream
					// or the text lines to the printer command.
					case HySliceManager.HySliceWorkType.SLICE_WORK_TYPE_USB:
						{
							ret = oGCodeVisual.ParseGCodeAsync(worker, oEditor);

							if (ret == HyGCodeParseResult.PARSE_SUCCESS || ret == HyGCodeParseResult.ALREADY_SLICED)
							{
								UInt32 nCRC = 0;
								if (ret == HyGCodeParseResult.PARSE_SUCCESS || ret == HyGCodeParseResult.ALREADY_SLICED)
									oEditor.setContent(oGCodeVisual, HySliceManager.GetInstance().GetAllGCodeData(), out nCRC, false);

								// Binary streaming needs a device that is both FDM and
								// binary-capable. Other devices, except HY_DEVICE_3DP_110DS, get
								// the editor switched to USB printing and sent as text; that one
								// device gets neither.
								if (GalleDex.IsFDM(eDiviceType) == true && GalleDex.IsBinarySupport(eDiviceType) == true)
								{
									MemoryStream stream = null;
									HyGenerateUtil.EncodeFDMData(worker, HyOptionManager.GetInstance(), oGCodeVisual, oEditor, out stream);
									UInt32 nStreamSize = (UInt32)stream.Length;
									HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_START_FDM_BINARY, new Object[] { stream, oGCodeVisual.CrcGenerated, nStreamSize });
								}
								else if (eDiviceType != HyDeviceName.HY_DEVICE_3DP_110DS)
								{
									oEditor.ChangeGCodePrintingTypeTo(GCodeEditor.HyGCodePrintType.GCodeForUsbPrinting);
									HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_COMM_PRINTING_START_FDM_STRING, oEditor.getContentArray(0));
								}
							}
						}
						break;
				}
				#endregion generate GCode and Info String
			}

			// Every path that reaches here reports the end, including a failed save write that
			// broke out of the switch.
			GetInstance().HideCircleProgress();
			worker.ReportProgress(100, new Object[] { HyStatusCommand.STATUS_CMD_MODEL_SLICING_COMPLETE_ALL, oGCodeVisual, oEditor, ret, strTarget, null });

			// The summary box appears only after a save that wrote the file and recorded its
			// checksum.
			if (bShowResult)
			{
				WinUtil.ShowMessageBoxParentReturnResult("GCode save completed! \r\n\r\n" +
										"Estimated Time : " + strExstimatedTime + "\r\n" +
										"Filament Cost : " + strFilamentCost + "\r\n", 
									"", 
									MessageBoxButtons.OK, 
									true);
			}
		}

		/// <summary>
		/// Writes the G-code line by line to strTarget, reporting save progress after each line.
		/// When the slice manager names a device other than the enum default, any line starting
		/// with M911 is rewritten to "M911 " plus that device's string value. Only an IOException
		/// is caught; it is traced and shown, and the method returns false.
		/// </summary>
		private Boolean SaveAscii_Async(String strAllData, String strTarget)
		{
			HyDeviceName deviceName = HySliceManager.GetInstance().SaveGCodeDevice;
			Boolean isNotUsed = default(HyDeviceName) != deviceName;
			
			Boolean isRet = true;
			float fRatio = GetInstance().GetCurrentProgress() / 100f;

			String[] arrStr = strAllData.Split(Environment.NewLine.ToCharArray());

			double nMax = (double)arrStr.Length;
			double nIndex = 0;

			try
			{
				using (StreamWriter oWriter = new StreamWriter(strTarget))
				{
					foreach (Object line in arrStr)
					{
						if (isNotUsed && line.ToString().StartsWith("M911"))
						{
							oWriter.WriteLine("M911 " + StringEnum.GetStringValue(deviceName));
						}
						else
						{
							oWriter.WriteLine(line);
						}

						nIndex++;

						UpdateProgress(HyProgressType.PROGRESS_GCODE_SAVE, nIndex, nMax);
					}
				}
			}
			catch (IOException ex)
			{
				HyTrace.WriteLine(ex.Message);
				WinUtil.ShowMessageBoxParent(String.Format("Error occured when saving file. \r\n error: {0}", ex.Message), true);
				isRet = false;
			}

			return isRet;
		}
		/// <summary>
		/// Copies strSource to strTarget in 2048-byte chunks, flushing and reporting save progress
		/// after each chunk: a 5000-byte file reports 2048, 4096 and 5000 of 5000. An IOException
		/// while writing is shown and gives false; the source is opened before the try, so a
		/// failure there throws to the caller.
		/// </summary>
		private Boolean Copy_Async(String strSource, String strTarget)
		{
			Boolean isRet = true;
			float fRatio = GetInstance().GetCurrentProgress() / 100f;

			int nBufferSize = 2048;
			Stream sourceFile = new FileStream(strSource, FileMode.Open);
			double nMax = (double)sourceFile.Length;
			double nIndex = 0;
			FileStream destFile = null;
			try
			{
				destFile = new FileStream(strTarget,
									FileMode.OpenOrCreate, FileAccess.Write);
				int read = -1;

				byte[] buffer = new byte[nBufferSize];
				while ((read = sourceFile.Read(buffer, 0, nBufferSize)) > 0)
				{
					destFile.Write(buffer, 0, read);
					destFile.Flush();
					nIndex += read;
					UpdateProgress(HyProgressType.PROGRESS_GCODE_SAVE, nIndex, nMax);
				}
			}
			catch (IOException ex)
			{
				HyTrace.WriteLine(ex.Message);
				WinUtil.ShowMessageBoxParent(String.Format("Error occured when saving file. \r\n error: {0}", ex.Message), true);
				isRet = false;
			}
			finally
			{
				if (destFile != null)
					destFile.Close();
				sourceFile.Close();
			}

			return isRet;
		}


		/// <summary>
		/// Loads each named file in order, skipping empty names. A negative loader result reports a
		/// failure and a zero result shows an unsupported-format message. Either one stops the
		/// remaining files without sending STATUS_CMD_MODELLIST_LOAD_COMPLETE.
		/// </summary>
		void DoWork_LoadModel(object sender, DoWorkEventArgs args)
		{
			System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
			Hy3DControl control = (Hy3DControl)(args.Argument as Object[])[0];
			String[] files = (String[])(args.Argument as Object[])[1];
			int num = files.Length;
			for (int i = 0; i < files.Length; ++i)
			{
				if (files[i] == "")
					continue;

				HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_FILE_OPEN_START, files[i]);

				List<SimpleMesh> meshes;
				int ret = ModelLoader.LoadModelPartly(files[i], out meshes, false);
				if (0 > ret)
				{
					worker.ReportProgress(0, new Object[] { HyStatusManager.HyStatusCommand.STATUS_CMD_MODELLIST_LOAD_FAIL, files.Length, i, files[i] });
					return;
				}
				else if (0 == ret)
				{
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MESSAGE_INFORMATION, "Unsupported file format.", DisplayLocation.LEFT_TOP, 1000);
					return;
				}


				// Only the first mesh becomes a print model; it is built here and handed to the UI
				// through the loaded command.
				if (meshes.Count > 0)
				{
					Hy3DPrintModel model = new Hy3DPrintModel(control, "unknown_printModel", 0);
					model.SetModel(meshes[0], files[i], new RHVector3(), -1);
					model.UpdateBoundary();

					// Element order is command, file count, index, path, model, as
					// DoWork_ProgressChanged forwards them.
					worker.ReportProgress((i + 1) * 100, new Object[] { HyStatusManager.HyStatusCommand.STATUS_CMD_MODELLIST_LOADED, files.Length, i, files[i], model });
				}
			}

			worker.ReportProgress(0, new Object[] { HyStatusManager.HyStatusCommand.STATUS_CMD_MODELLIST_LOAD_COMPLETE, files.Length });
		}
		
		/// <summary>
		/// Merges the transformed vertices of all printable models into one mesh and exports it as
		/// STL. The raft spacer is hidden while the models are enumerated and shown again before
		/// the export.
		/// </summary>
		void DoWork_SaveModel(object sender, DoWorkEventArgs args)
		{
			System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
			Hy3DControl control = (Hy3DControl)(args.Argument as Object[])[0];
			String targetPath = (String)(args.Argument as Object[])[1];

			Hy3DPrintModel saveModel = new Hy3DPrintModel(null, "unknown_printModel", 0);
			int totalVerticesCount = 0, verticesOffset = 0;

			// Remove Raft Spacer from Setting and don't Saving
			control.SetVisibleRaftSpacer(false);

			// Using controll.Get3Dview()
			foreach (Hy3DPrintModel oPrintModel in control.Get3DView().GetPrintableModelEnumerator(true))
			{
				totalVerticesCount += oPrintModel.GetVerticesCount();
			}

			// With nothing to save, the job shows a message and ends without a progress report.
			if (0 == totalVerticesCount)
			{
				ModelLoader.ShowMessageBoxParent("Failed to save model", "There is no model to save.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}
			UpdateProgress(HyProgressType.PROGRESS_MODEL_SAVE , 0, 0, targetPath);

			// Sized by the summed counts; each model writes at the running offset and returns how
			// far to advance it.
			float[] modelMergedVertices = new float[totalVerticesCount];

			// Using control.Get3Dview()
			foreach (Hy3DPrintModel oPrintModel in control.Get3DView().GetPrintableModelEnumerator(true))
			{
				verticesOffset += oPrintModel.GetTransformedVertices(ref modelMergedVertices, verticesOffset, new RHVector3(), OpenTK.Matrix4.Identity);
			}

			// Restore Raft Spacer from Setting
			control.SetVisibleRaftSpacer(true);

			saveModel.Mesh.SetVertices(modelMergedVertices);
			saveModel.Mesh.MakeNormal();
			saveModel.UpdateBoundary();

			Boolean isSave = ModelLoader.ExportSTL(saveModel, targetPath);
			// A failed export reports STATUS_CMD_NONE, which DoWork_ProgressChanged passes over
			// without a message.
			worker.ReportProgress(100, new Object[] { (isSave) ? HyStatusCommand.STATUS_CMD_MODEL_SAVING_COMPLETE : HyStatusCommand.STATUS_CMD_NONE });
		}

		/// <summary>
		/// Rebuilds the visual's toolpath on the worker, then reports completion, which
		/// DoWork_ProgressChanged takes no action on.
		/// </summary>
		void DoWork_GCodePathUpdate(object sender, DoWorkEventArgs args)
		{
			System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
			Hy3DControl control = (Hy3DControl)(args.Argument as Object[])[0];
			GCodeVisual oGcodeVisual = (GCodeVisual)(args.Argument as Object[])[1];

			oGcodeVisual.UpdatePath_Async(worker);

			worker.ReportProgress(100, new Object[] { HyStatusManager.HyStatusCommand.STATUS_CMD_GOCDE_PATH_UPDATE_COMPLETE });
			
		}

		/// <summary>
		/// Parses a G-code file for preview. It marks the visual as file-sourced and records the
		/// path, then reports start and end with the same array layouts as slicing, so the UI
		/// handles both alike.
		/// </summary>
		private void DoWork_LoadGCode_FDM(object sender, DoWorkEventArgs args)
		{
			System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
			Hy3DControl control = (Hy3DControl)(args.Argument as Object[])[0];
			GCodeEditor oEditor = (GCodeEditor)(args.Argument as Object[])[1];
			GCodeVisual oGCodeVisual = (GCodeVisual)(args.Argument as Object[])[2];
			String strTarget = (String)(args.Argument as Object[])[3];
			oGCodeVisual.SourceIsFile = true;

			worker.ReportProgress(0, new Object[] { HyStatusManager.HyStatusCommand.STATUS_CMD_MODEL_SLICING_START, control, oGCodeVisual, strTarget });
			HySliceManager.GetInstance().GCodePath = strTarget;

			HyGCodeParseResult ret = oGCodeVisual.ParseGCodeAsync(worker, oEditor);
			worker.ReportProgress(100, new Object[] { HyStatusManager.HyStatusCommand.STATUS_CMD_MODEL_SLICING_COMPLETE_ALL, oGCodeVisual, oEditor, ret, strTarget, null });
		}

		/// <summary>
		/// Runs through the worker's captured context. A null user state is a plain percentage for
		/// the strip, an object array is a command, and a ProgressInfo updates bar and text only
		/// when the value changes. Types are compared exactly, so a derived type matches neither
		/// branch.
		/// </summary>
		private void DoWork_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			if (null == e.UserState)
			{
				m_State.SetProgress(e.ProgressPercentage);
				return;
			}
			if (typeof(Object[]) == e.UserState.GetType())
			{
				HyStatusCommand eCmd = (HyStatusCommand)((Object[])e.UserState)[0];

				switch (eCmd)
				{
					case HyStatusCommand.STATUS_CMD_MODEL_SLICING_CANCEL:
					case HyStatusCommand.STATUS_CMD_MODEL_SLICING_COMPLETE:
					case HyStatusCommand.STATUS_CMD_GOCDE_PATH_UPDATE_COMPLETE:
						break;
					case HyStatusCommand.STATUS_CMD_MODELLIST_LOADED:
						{
							HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_LOADED, ((Object[])e.UserState)[1], ((Object[])e.UserState)[2], ((Object[])e.UserState)[3], ((Object[])e.UserState)[4]);
						}
						break;
					case HyStatusCommand.STATUS_CMD_MODELLIST_LOAD_FAIL:
						{
							HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_LOADED_FAIL, ((Object[])e.UserState)[1], ((Object[])e.UserState)[2], ((Object[])e.UserState)[3]);
						}
						break;
					case HyStatusCommand.STATUS_CMD_MODELLIST_LOAD_COMPLETE:
						{
							HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_FILE_OEPN_COMPLETED, ((Object[])e.UserState)[1]);
							HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODELLIST_UPDATE);
						}
						break;
					case HyStatusCommand.STATUS_CMD_MODEL_SLICING_START:
						{
							HySliceManager.GetInstance().IsSlicingFullSteps = true;

							Hy3DControl o3DControl = (Hy3DControl)((Object[])e.UserState)[1];
							string strTarget = (String)((Object[])e.UserState)[3];

							HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_PREVIEW_STARTED, o3DControl,strTarget);
						}
						break;
					// Clears the slicing flags and stops continuous repainting and the paint
					// timer. It then sends CMD_MODEL_SLICE_END with visual, result, target,
					// message and editor, reordered from array slots 1, 3, 4, 5 and 2.
					case HyStatusCommand.STATUS_CMD_MODEL_SLICING_COMPLETE_ALL:
						{
							HySliceManager.GetInstance().IsSlicingFullSteps = false;
							HySliceManager.GetInstance().IsSlicing = false;

							Hy3DControl control3D = HyModeManager.GetInstance().GetContext() as Hy3DControl;

							control3D.Get3DView().ContinuousState = false;
							control3D.StopPaintTimer();

							Object[] arrData = (Object[])e.UserState;
							HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SLICE_END, arrData[1], arrData[3], arrData[4], arrData[5], arrData[2]);
						}
						break;
					// Expects the control at slot 1 and two ints at slots 2 and 3; it repaints the
					// control and forwards the ints.
					case HyStatusCommand.STATUS_CMD_MODEL_SLICING_LAYER_UPDATE:
						{
							((Hy3DControl)((Object[])e.UserState)[1]).Invalidate(false);
							HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SLICE_UPDATE, (int)((Object[])e.UserState)[2], (int)((Object[])e.UserState)[3]);
						}
						break;

					case HyStatusCommand.STATUS_CMD_MODEL_SAVING_COMPLETE:
						{
							WinUtil.ShowMessageBoxParent("Completed saving model.", true);
						}
						break;

				}
			}
			else if (typeof(ProgressInfo) == e.UserState.GetType())
			{
				ProgressInfo info = (ProgressInfo)e.UserState;
				int nProgress = e.ProgressPercentage;
				
				if (nProgress != m_State.GetProgress())
				{
					m_State.SetProgress(nProgress);
					HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_SET_STATUSTEXT, nProgress, info.Msg1);
				}
			}
		}

		/// <summary>
		/// Fills the bar and clears the status text. A null sender, as from AbortSlicing, skips the
		/// reset, so the running worker is still tracked.
		/// </summary>
		private void DoWork_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			m_State.SetProgress(100);
			HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_SET_STATUSTEXT, 100, "");

			if (null != sender)
				RestWorkerAsync();
		}

		/// <summary>
		/// Returns to idle, disposes the worker and clears the field, which lets the next Do* call
		/// start a job; the forced collection runs only when a worker existed.
		/// </summary>
		public void RestWorkerAsync()
		{
			m_State.CurrentState = HyStatusState.STATE_IDLE;

			if (null != m_WorkerAsync)
			{
				m_WorkerAsync.Dispose();
				m_WorkerAsync = null;
				
				GC.Collect();
			}
		}

		#endregion
	}


}
