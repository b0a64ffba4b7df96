/*
 * Shows a splash screen on its own STA background thread with its own message loop, and lets the
 * main thread drive it through static methods. ShowForm starts it, SetLoadPercent moves the
 * progress bar, CloseForm starts a fade-out and CloseForce closes it at once. The instance,
 * thread, progress bar and handle-ready event are static and shared by both threads. A 50 ms timer
 * fades the form in to full opacity and later out to zero, then closes it and focuses the parent
 * form if one was set.
 */
using Velvovik.WinFormsUI.Profile;
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using Ralrabex.UICore;
using Ralrabex.UIs.UIComponents;
using System.Management;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.UIs
{
	public class HyFrmSplash : Form
	{
		static HyFrmSplash m_Instance;
		static Thread m_SplashThread;
		/// <summary>
		/// Set once the splash window handle exists, because BeginInvoke on the form needs a
		/// handle. CloseForm waits on it.
		/// </summary>
		static ManualResetEvent m_HandleReady = new ManualResetEvent(false);
		/// <summary>
		/// True while fading in. False after DelayedClose switches the timer to fading out.
		/// </summary>
		bool m_Showing;
        /// <summary>
        /// Static so SetLoadPercent can reach it from the main thread without the instance.
        /// </summary>
        private static HyColorProgressBar m_Progressbar;
        private static Form m_Parent = null;
        private IContainer components;
        private System.Windows.Forms.Timer m_Timer;

        private HyFrmSplash() {
			InitializeComponent();
            InitLayout();
		}

        private void DrawIt() {
            Graphics oGraphics = CreateGraphics();
            System.Drawing.Rectangle r = new System.Drawing.Rectangle(50, 100, 150, 150);

            oGraphics.DrawEllipse(System.Drawing.Pens.Black, r);

            oGraphics.DrawRectangle(System.Drawing.Pens.Red, r);
        }

        /// <summary>
        /// Adds the progress bar along the bottom and labels stacked at x 39, about 32 pixels
        /// apart. The third label shows the BranchName entry of the program's version info. When
        /// HyLicenseManager reports NeedToExpire, a fourth label shows a red expiry message if
        /// IsExpired holds, otherwise the remaining days in grey.
        /// </summary>
        private void InitLayout() {
            BackColor = HyMiretoConstant.Theme.GL_BACK_COLOR;

            m_Progressbar = new HyColorProgressBar();
            m_Progressbar.BarColor = Color.FromArgb(39, 169, 225);
            m_Progressbar.Dock = DockStyle.Bottom;
            Controls.Add(m_Progressbar);

            Label oLableBuild = new Label();
            oLableBuild.Location = new Point(39, 143);
            oLableBuild.ForeColor = Color.FromArgb(163, 163, 163);
            oLableBuild.Font = new Font(HyFontManager.GetInstance().GetFontFamilyByFontName(HyFontManager.OPEN_SANS_LIGHT), 18, FontStyle.Bold, GraphicsUnit.Pixel);
            oLableBuild.Text = "3D Printer";
            oLableBuild.AutoSize = true;
            oLableBuild.BackColor = Color.Transparent;
            oLableBuild.Margin = new Padding(0);
            oLableBuild.Padding = new Padding(0);
            Controls.Add(oLableBuild);

            Label oLableBuild2 = new Label();
            oLableBuild2.Location = new Point(39, 175);
            oLableBuild2.ForeColor = Color.FromArgb(163, 163, 163);
            oLableBuild2.Font = new Font(HyFontManager.GetInstance().GetFontFamilyByFontName(HyFontManager.OPEN_SANS_LIGHT), 18, FontStyle.Bold, GraphicsUnit.Pixel);
            oLableBuild2.Text = "Software";
            oLableBuild2.AutoSize = true;
            oLableBuild2.BackColor = Color.Transparent;
            oLableBuild2.Margin = new Padding(0);
            oLableBuild2.Padding = new Padding(0);
            Controls.Add(oLableBuild2);


            Label oLableBuild3 = new Label();
            oLableBuild3.Location = new Point(39, 206);
            oLableBuild3.ForeColor = Color.FromArgb(163, 163, 163);
            oLableBuild3.Font = new Font(HyFontManager.GetInstance().GetFontFamilyByFontName(HyFontManager.OPEN_SANS_LIGHT), 18, FontStyle.Bold, GraphicsUnit.Pixel);
            var oProgramVersionInfo = WinUtil.GetVersionInfo("");
            oLableBuild3.Text = oProgramVersionInfo["BranchName"];
            oLableBuild3.AutoSize = true;
            oLableBuild3.BackColor = Color.Transparent;
            oLableBuild3.Margin = new Padding(0);
            oLableBuild3.Padding = new Padding(0);
            Controls.Add(oLableBuild3);

            if (HyLicenseManager.GetInstance().NeedToExpire) {
                Label oLableBuild4 = new Label();
                oLableBuild4.Location = new Point(39, 238);
                oLableBuild4.Font = new Font(HyFontManager.GetInstance().GetFontFamilyByFontName(HyFontManager.OPEN_SANS_LIGHT), 14, FontStyle.Bold, GraphicsUnit.Pixel);
                oLableBuild4.AutoSize = true;
                oLableBuild4.BackColor = Color.Transparent;
                oLableBuild4.Margin = new Padding(0);
                oLableBuild4.Padding = new Padding(0);
                Controls.Add(oLableBuild4);

                if (HyLicenseManager.GetInstance().IsExpired()) {
                    oLableBuild4.ForeColor = Color.FromArgb(255, 0, 0);
                    oLableBuild4.Text = String.Format("This version is Expired.\nPlease install resent version.");
                    return;
                } else {
                    oLableBuild4.ForeColor = Color.FromArgb(163, 163, 163);
                    oLableBuild4.Text = String.Format("This is limit edition version.\nRemain Day {0}.", HyLicenseManager.GetInstance().RemainDate.Days);
                }
            }
        }

		/// <summary>
		/// A second call does nothing while the splash thread is set. The thread is STA because
		/// WinForms needs that, and it is a background thread so it cannot keep the process alive.
		/// </summary>
		public static void ShowForm() {
			if (m_SplashThread!=null)
				return;
			m_HandleReady.Reset();
			m_SplashThread=new Thread(new ThreadStart(ShowThread));
			m_SplashThread.IsBackground=true;
			m_SplashThread.SetApartmentState(ApartmentState.STA);
			m_SplashThread.Start();
		}

        public static void SetParentForm(Form frmParent) {
            m_Parent = frmParent;
            
        }

		/// <summary>
		/// Does nothing before the bar exists. From another thread the value is queued with
		/// BeginInvoke, and the call returns without waiting.
		/// </summary>
		public static void SetLoadPercent(int nValue) {
            if(m_Progressbar != null) {
                if(m_Progressbar.InvokeRequired) {
                    m_Progressbar.BeginInvoke(new MethodInvoker(() => m_Progressbar.Value = nValue));
                } else {
                    m_Progressbar.Value = nValue;
                }

                
            }
		}

		/// <summary>
		/// Starts at half opacity. At 0.05 per 50 ms tick, full opacity comes after ten ticks,
		/// about half a second. Application.Run blocks this thread until the form closes.
		/// </summary>
		static void ShowThread() {
			m_Instance=new HyFrmSplash();
            m_Instance.m_Showing = true;
		    m_Instance.Opacity = .50;
            m_Instance.HandleCreated += delegate { m_HandleReady.Set(); };
            m_Instance.StartTimer();
			Application.Run(m_Instance);
		}

		/// <summary>
		/// Returns at once if no splash was started. Otherwise it blocks until the handle exists,
		/// so a close requested right after ShowForm is not lost.
		/// </summary>
		public static void CloseForm() {
            if(m_SplashThread == null) {
                return;
            }
            m_HandleReady.WaitOne();
            if(m_Instance == null) {
                return;
            }
			try {
				// BeginInvoke returns at once and the fade-out runs on the splash thread. The
				// form handle is awaited first; any exception thrown here is logged.
				m_Instance.BeginInvoke(new MethodInvoker(m_Instance.DelayedClose));
			} catch (Exception ex)
			{
                HyTrace.WriteLineError(ex);
			}
		}

        /// <summary>
        /// Closes at once without fading, moving onto the splash thread when called from elsewhere.
        /// </summary>
        public static void CloseForce() {
            if (m_SplashThread == null) {
                return;
            }
            if (m_Instance == null) {
                return;
            }
            if (m_Instance.InvokeRequired) {
                m_Instance.BeginInvoke(new MethodInvoker(m_Instance.Close));
            } else {
                m_Instance.Close();
            }
        }

		public static void SetStatus(string str) {
			if (m_Instance==null)
				return;
		}

		/// <summary>
		/// Runs on the splash thread. The one-second sleep holds the form at full opacity with its
		/// message loop paused before the fade-out starts.
		/// </summary>
		public void DelayedClose() {
			SetStatus("Initialization done.");
			Refresh();
			Thread.Sleep(1000);
			m_Showing=false;
			// We will use Splash timer for the next wave of closing
			StartTimer();
		}

        private void StartTimer() {
			m_Timer.Enabled=true;
		}

        private void PauseTimer() {
			m_Timer.Enabled=false;
		}

		/// <summary>
		/// Both directions clamp because repeated 0.05 steps need not land exactly on 1 or 0.
		/// Fading out from 1 takes twenty ticks, about one second. At zero the timer is released
		/// and m_SplashThread is cleared so ShowForm can start again. Closing the form ends
		/// Application.Run, and the parent is focused on its own thread.
		/// </summary>
		private void OnSplashTimerTick(object sender, EventArgs e) {
			if (m_Showing)
			{
				// Going into displaying mode
			    Opacity += 0.05;
                if (Opacity >= 1) {
                    Opacity = 1;
				   PauseTimer();
				}
			}
			else
			{
                // Going into closing mode
				Opacity-=0.05;
				if (Opacity<=0) {
                    Opacity = 0;
                    PauseTimer();
					m_Timer.Tick-=new EventHandler(OnSplashTimerTick);
					m_Timer.Dispose();
				    m_SplashThread = null;
                    m_Instance.Close();
                    if(m_Parent != null) {
                        if(m_Parent.InvokeRequired) {
                            m_Parent.BeginInvoke((System.Action)(() => { m_Parent.Focus(); m_Parent.Activate(); }));
                        } else {
                            m_Parent.Focus();
                            m_Parent.Activate();
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 50 ms timer drives both fades. The 800x400 form is borderless, topmost, centred on
        /// screen, kept out of the taskbar, and stretches its background image.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // m_Timer
            // 
            this.m_Timer.Interval = 50;
            this.m_Timer.Tick += new System.EventHandler(this.OnSplashTimerTick);
            // 
            // HyFrmSplash
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::Ralrabex.Properties.Resources.ralrabex_splash;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(800, 400);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "HyFrmSplash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmSplash";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
