/*
 * Hosts a time-scale trackbar and Clear, Load and Save buttons, and draws a border and a status
 * line into an off-screen bitmap that OnPaint copies to the screen. Resizing rebuilds the bitmap
 * and border rectangle, then redraws. Button clicks call the host's delegates, keep the path that
 * Load or Save returns, and redraw. Trackbar moves turn a step index into a time scale and report
 * the previous and new scale to the host.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Velvovik.WinFormsUI.Profile;
using Ralrabex.UICore;

namespace Ralrabex.UIs.UIComponents
{
	public partial class HyTempControl : UserControl
	{
		#region Event Variables
		/// <summary>
		/// Each delegate is optional and is called only when not null; the Load and Save delegates
		/// return the path that is shown as the status text.
		/// </summary>
		public TimeScaleChanged EventTimeScaleChanged = null;
		public ClearButtonClicked EventClearButtonClicked = null;
		public LoadButtonClicked EventLoadButtonClicked = null;
		public SaveButtonClicked EventSaveButtonClicked = null;
		#endregion

		#region Variables
		// Graphics Variables
		private Bitmap	m_Bitmap		= null;
		private Font	m_Font			= null;
		private Brush	m_FontBrush		= null;

        private int		BORDER_MARGINE	= 10;
		private Color	m_BackColor		= Color.Transparent;
        private float	m_FontSize		= 9f;
		private Rectangle m_BorderRect;
		#endregion
		#region Property

        public bool Process { get; set; }
        /// <summary>
        /// Holds the last time scale reported to the host, not a trackbar index; it starts at 0, so
        /// the first change reports 0 as the previous value.
        /// </summary>
        private int CurrentTimeStep { get; set; }
		private string FilePath { get; set; }
		
		#endregion

		#region Constructors/Destructors
		/// <summary>
		/// UpdateTheme must follow InitializeComponent because it restyles the labels; m_Bitmap
		/// stays null until the first SizeChanged, so redraws before that do nothing.
		/// </summary>
		public HyTempControl()
		{
			InitializeComponent();
            UpdateTheme();
			InitializeControlStyle();
			InitializeMember();
		}
		~HyTempControl()
		{
			m_tbTimeScale.EventTrackValueChanged -= new TrackValueChanged(this.OnTimeScaleChanged);
		}
		private void InitializeMember()
		{
			Process = false;

			// Eight matches the highest index, 8, mapped in OnTimeScaleChanged.
			m_tbTimeScale.MaxValue			= 8;
			m_tbTimeScale.EventTrackValueChanged	+= new TrackValueChanged(this.OnTimeScaleChanged);
		}
		private void InitializeControlStyle()
		{
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
		}
		#endregion

        /// <summary>
        /// nStep is a trackbar index (0 to 8), not a time scale.
        /// </summary>
        public void SetTimeScale(int nStep)
        {
            m_tbTimeScale.SetTrackValue(nStep, true);
        }

		#region Operation

        /// <summary>
        /// Process decides whether the status line shows "Live." or the file name.
        /// </summary>
        public void SetProcessingState(bool isProcess)
        {
            Process = isProcess;
            RefreshContent();
        }

        public void UpdateTheme()
        {
			m_BackColor		= HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
			m_Font			= new Font(HyFontManager.GetInstance().GetFontFamily(), m_FontSize, FontStyle.Regular);
			this.Font		= m_Font;
			m_FontBrush		= new SolidBrush(HyMiretoConstant.Theme.TEMPERATURE_GRAPH_BORDER_COLOR);

			// One bold font instance is shared by all three labels.
			Font boldFont = new Font(HyFontManager.GetInstance().GetFontFamily(), 9f, FontStyle.Bold);
			m_lbTimeScale.Font = boldFont;
			m_lbTimeScale.ForeColor = HyMiretoConstant.Theme.TEMPERATURE_GRAPH_LABEL_FORE_COLOR;
            m_tbTimeScale.BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;

			m_lbEdit.Font = boldFont;
			m_lbEdit.ForeColor = HyMiretoConstant.Theme.TEMPERATURE_GRAPH_LABEL_FORE_COLOR;

			m_lbGraph.Font = boldFont;
            m_lbGraph.ForeColor = HyMiretoConstant.Theme.TEMPERATURE_GRAPH_LABEL_FORE_COLOR;
        }
        
		public void UpdateLanguage(HyLanguageType eLanguage)
		{
			m_btnSave.Text = HyLanguageManager.GetInstance().GetText("PRINT_TEMPERATURE_SAVE");
			m_btnLoad.Text = HyLanguageManager.GetInstance().GetText("PRINT_TEMPERATURE_LOAD");
			m_btnClear.Text = HyLanguageManager.GetInstance().GetText("PRINT_TEMPERATURE_CLEAR");

			m_lbTimeScale.Text = HyLanguageManager.GetInstance().GetText("PRINT_TEMPERATURE_TIME_SCALE");
			m_lbEdit.Text = HyLanguageManager.GetInstance().GetText("PRINT_TEMPERATURE_EDIT");
			m_lbGraph.Text = HyLanguageManager.GetInstance().GetText("PRINT_TEMPERATURE_GRAPH");
		}
		
		/// <summary>
		/// Only the cached bitmap is drawn; until the first resize creates it, nothing is painted
		/// here.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics oGraphics = e.Graphics;
			{
				if (m_Bitmap != null)
				{
					oGraphics.DrawImage(m_Bitmap, 0, 0);
				}
			}
		}
		/// <summary>
		/// Left empty so the background is not erased before the full-size bitmap is drawn over it.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{			
		}

        /// <summary>
        /// Skips drawing until the bitmap, font and brush exist; calls from another thread are
        /// queued to the UI thread with BeginInvoke.
        /// </summary>
        private void RefreshContent()
        {
			if (m_Bitmap == null)
			{
				return;
			}
			if (m_Font == null || m_FontBrush == null)
			{
				return;
			}

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new Action(_RefreshContent));
				return;
			}
			_RefreshContent();
		}
		private void _RefreshContent()
		{
			using (Graphics oGraphics = Graphics.FromImage(m_Bitmap))
			{
				oGraphics.Clear(m_BackColor);
                
                DrawBorderLine(oGraphics);
                DrawStatusString(oGraphics);
			}
			this.Invalidate();
		}
        private void DrawStatusString(Graphics oGraphic)
        {
            string sText = "";
            // The status area starts 10 pixels right of the Load button and 9 below its top, and
            // stretches toward the right edge.
            Rectangle textRect = new Rectangle(new Point(m_btnLoad.Right + 10, m_btnLoad.Top + 9), new Size(this.Right - (m_btnLoad.Right + 15), m_btnLoad.Height - 3));
            StringFormat oStringFormat = new StringFormat();
			oStringFormat.Alignment = StringAlignment.Center;
			oStringFormat.LineAlignment = StringAlignment.Center;
			// The live state takes precedence over the file name; with no live state and an empty
			// path, nothing is drawn.
			if(Process)
			{
				using(Brush liveBrush = new SolidBrush(Color.Yellow))
				{
					sText = "Live.";
					oGraphic.DrawString(sText, m_Font, liveBrush, textRect, oStringFormat);	
				}
			}
			else
			{
				if( !String.IsNullOrEmpty(FilePath) )
				{
					sText = Path.GetFileName(FilePath);
					oGraphic.DrawString(sText, m_Font, m_FontBrush, textRect, oStringFormat);	
				}
			}
        }
        private void DrawBorderLine(Graphics oGraphic)
        {
			using (Pen oPen = new Pen(m_FontBrush, HyMiretoConstant.Theme.TEMPERATURE_GRAPH_CONTROL_BORDER_THICKNESS ))
			{
				oGraphic.DrawRectangle(oPen, m_BorderRect);
			}
        }
		/// <summary>
		/// With Width 549 and Height 423 this gives a rectangle from (10,10) to (548,412): a
		/// 10-pixel inset on the left, top and bottom, and none on the right.
		/// </summary>
		private void UpdateLayout()
		{
			m_BorderRect = new Rectangle(new Point(BORDER_MARGINE, BORDER_MARGINE),
										new Size(this.Width - BORDER_MARGINE - 1, this.Height - BORDER_MARGINE * 2 - 1));
		}
		#endregion

		#region Events
		private void OnResize(object sender, EventArgs e)
		{
			// A Bitmap cannot be created with a zero or negative size, so such resizes are
			// ignored.
			if (this.Width <= 0 || this.Height <= 0)
			{
				return;
			}
			
			// The old bitmap is disposed before it is replaced so its GDI resources are released.
			if (m_Bitmap != null)
			{
				m_Bitmap.Dispose();
				m_Bitmap = null;
			}
			m_Bitmap = new Bitmap(this.Width, this.Height);

			UpdateLayout();
			RefreshContent();
			this.Invalidate();
		}
		/// <summary>
		/// The host handler runs first, and then the path is cleared so the status line goes blank.
		/// </summary>
		private void OnClearClick(object sender, EventArgs e)
		{
			if( EventClearButtonClicked != null )
			{
				EventClearButtonClicked();	
			}

			FilePath = "";
			RefreshContent();
			this.Invalidate();
		}
		/// <summary>
		/// With no handler the previous path stays; a null or empty return blanks the status line.
		/// </summary>
		private void OnLoadClick(object sender, EventArgs e)
		{
			if( EventLoadButtonClicked != null )
			{ 
				FilePath = EventLoadButtonClicked();
			}

			RefreshContent();
			this.Invalidate();
		}
		private void OnSaveClick(object sender, EventArgs e)
		{
			if( EventSaveButtonClicked != null )
			{ 
				FilePath = EventSaveButtonClicked();
			}

			RefreshContent();
			this.Invalidate();
		}
		
		/// <summary>
		/// The index is read from the trackbar's Value; 4 and any value outside 0 to 8 give 300.
		/// For example, moving to index 5 after index 3 was reported calls the host with (60, 600),
		/// and CurrentTimeStep is updated only after the call.
		/// </summary>
		private void OnTimeScaleChanged(object sender, int nPrevValue, int nCurrentValue)
		{
			int nTimeScale = 60;
			switch (m_tbTimeScale.Value)
			{
				case 0:
					nTimeScale = 5;
					break;
				case 1:
					nTimeScale = 10;
					break;
				case 2:
					nTimeScale = 30;
					break;
				case 3:
					nTimeScale = 60;
					break;
				case 4:
				default:
					nTimeScale = 300;
					break;
				case 5:	
					nTimeScale = 600;
					break;
				case 6:
					nTimeScale = 1800;
					break;
				case 7:
					nTimeScale = 3600;
					break;
				case 8:
					nTimeScale = 7200;
					break;
			}

			if( EventTimeScaleChanged != null )
			{
				EventTimeScaleChanged(CurrentTimeStep, nTimeScale);
			}
			CurrentTimeStep = nTimeScale;
		}

		#endregion
	}
}
