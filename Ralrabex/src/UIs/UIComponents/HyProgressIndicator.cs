/*
 * Animates a busy indicator on a panel: a growing row of dots is drawn inside a centered band. A
 * WinForms timer advances Value on each tick and wraps it back to MinValue. Every Value change
 * invalidates the panel, so the Paint handler redraws. Resize caches the band size, dot slot width
 * and dot radius, and painting reads those cached sizes. The style object holds colour, ratios,
 * radius and type, and it is shared with the control by reference.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
	public class HyProgressIndicator : System.Windows.Forms.Panel
	{
		/// <summary>
		/// Replacing Style swaps every setting at once, and ProgressColor reads and writes this
		/// same object.
		/// </summary>
		private HyProgressIndicatorStyle m_Style = new HyProgressIndicatorStyle();

		public HyProgressIndicatorStyle Style
		{
			get
			{
				return m_Style;
			}
			set
			{
				m_Style = value;
			}
		}

		public int Value
		{
			get
			{
				return m_nValue;
			}
			set
			{
				// No clamping is applied, so any int is stored before the repaint.
				m_nValue = value;

				this.Invalidate();
			}
		}

		public int MaxValue
		{
			get
			{
				return m_nMaxValue;
			}
			set
			{
				m_nMaxValue = value;
			}
		}

		public int MinValue
		{
			get
			{
				return m_nMinValue;
			}
			set
			{
				m_nMinValue = value;
			}
		}


		public Color ProgressColor
		{
			get
			{
				return m_Style.ProgressColor;
			}
			set
			{
				m_Style.ProgressColor = value;
			}
		}


		int m_nValue;

		/// <summary>
		/// With MaxValue 3, the band is split into four dot slots (MaxValue + 1).
		/// </summary>
		private int m_nMaxValue = 3;

		private int m_nMinValue;
		int m_nProgressTickInterval = 500;

		private System.Windows.Forms.Timer m_ProgressChangeTimer;
		private bool m_bIsProgressing;

		/// <summary>
		/// These are cached pixel sizes, which stay -1 until the first Resize runs CalcElementSize.
		/// </summary>
		int m_nClippingHeight = -1;
		int m_nClippingWidth = -1;
		int m_nDotAreaWidth = -1;
		int m_nDotRadius = -1;

		public HyProgressIndicator()
		{
			this.Paint += new PaintEventHandler( HyProgressIndicator_Paint );
			this.Resize += new EventHandler( HyProgressIndicator_Resize );

			this.DoubleBuffered = true;

			m_ProgressChangeTimer	= new Timer();
			m_ProgressChangeTimer.Interval = m_nProgressTickInterval;
			m_ProgressChangeTimer.Tick += new EventHandler( m_ProgressChangeTimer_Tick );
		}

		void m_ProgressChangeTimer_Tick( object sender, EventArgs e )
		{
			// Value counts one past MaxValue before wrapping: with MinValue 0 and MaxValue 3,
			// ticks give 1, 2, 3, 4, then 0.
			if( m_nValue <= m_nMaxValue )
			{
				this.Value++;
			}
			else
			{
				this.Value = this.MinValue;
			}
		}

		void HyProgressIndicator_Resize( object sender, EventArgs e )
		{
			// Layout is recomputed only here, so a changed style or MaxValue takes effect at the
			// next resize.
			CalcElementSize();

			this.Invalidate();
		}

		void HyProgressIndicator_Paint( object sender, PaintEventArgs e )
		{
			System.Drawing.Graphics graphics = e.Graphics;

			if( m_Style != null )
			{
				switch( Style.Type )
				{
					case HyProgressIndicatorStyle.HyIndicatorStyle.DotStyle:
						DrawDotStyleIndicator( graphics, m_Style );
						break;
					case HyProgressIndicatorStyle.HyIndicatorStyle.CircularStyle:
						DrawCircularStyleIndicator( graphics, m_Style );
						break;
				}
			}
		}

		private void DrawDotStyleIndicator( Graphics graphics, HyProgressIndicatorStyle style )
		{
			graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			// This centers the band: a 200-pixel client with a 190-pixel band gives X = 5.
			int nClippingX = ( this.ClientRectangle.Width - this.m_nClippingWidth ) / 2;
			int nClippingY = ( this.ClientRectangle.Height - this.m_nClippingHeight ) / 2;

			System.Drawing.Region clipRegion = new System.Drawing.Region( new Rectangle( nClippingX, nClippingY, this.m_nClippingWidth, this.m_nClippingHeight ) );

			graphics.Clip = clipRegion;

			// One dot is drawn per step from MinValue through Value, each offset by i slot widths,
			// so the row grows left to right.
			for( int i = this.m_nMinValue; i <= this.m_nValue; i++ )
			{
				System.Drawing.Rectangle dotArea = new System.Drawing.Rectangle( nClippingX + ( i * this.m_nDotAreaWidth ), nClippingY, this.m_nDotAreaWidth, this.m_nClippingHeight );
				System.Drawing.Point dotCenterPoint = new Point( dotArea.X + dotArea.Width / 2, dotArea.Y + dotArea.Height / 2 );

				graphics.FillEllipse( new System.Drawing.SolidBrush( this.m_Style.ProgressColor ), dotCenterPoint.X, dotCenterPoint.Y, m_nDotRadius, m_nDotRadius );
			}
		}

		private void CalcElementSize()
		{
			if( this.m_Style == null )
			{
				return;
			}

			if( this.m_Style.Type == HyProgressIndicatorStyle.HyIndicatorStyle.DotStyle )
			{
				CalculateDotStyleElementSize();
			}
			else if( this.m_Style.Type == HyProgressIndicatorStyle.HyIndicatorStyle.CircularStyle )
			{
				CalculateCircularStyleElementSize();

			}
		}

		private void CalculateDotStyleElementSize()
		{
			// For example, a 200x40 client with ratios 0.3 and 0.95 gives a 190x12 band, and with
			// MaxValue 3 a slot width of 190/4 = 47.
			this.m_nClippingHeight = (int)( this.ClientRectangle.Height * this.m_Style.ClippingHeightRatio );
			this.m_nClippingWidth = (int)( this.ClientRectangle.Width * this.m_Style.ClippingWidthRatio );
			this.m_nDotAreaWidth = m_nClippingWidth / ( m_nMaxValue + 1 );

			// The radius is half of the smaller of slot width and band height; in the example 47 >
			// 12, so it is 6.
			if( this.m_Style.UseApdaptiveDotSize )
			{
				if( this.m_nDotAreaWidth > this.m_nClippingHeight )
				{
					this.m_nDotRadius = (int)( this.m_nClippingHeight * 0.5f );
				}
				else
				{
					this.m_nDotRadius = (int)( this.m_nDotAreaWidth * 0.5f );
				}

				// A computed -1 falls back to the style's radius, and a computed 0 from a tiny
				// client is raised to 1.
				if( this.m_nDotRadius == -1 )
				{
					this.m_nDotRadius = this.m_Style.DotRadius;
				}
				if( this.m_nDotRadius == 0 )
				{
					this.m_nDotRadius = 1;
				}
			}
			else
			{
				this.m_nDotRadius = this.m_Style.DotRadius;
			}

		}

		private void CalculateCircularStyleElementSize()
		{
		}

		private void DrawCircularStyleIndicator( Graphics graphics, HyProgressIndicatorStyle style )
		{

		}

		public void Start()
		{
			// Repeated Start calls return early, and the flag tells Stop whether the timer is
			// running.
			if( this.m_bIsProgressing )
			{
				return;
			}

			if( this.m_ProgressChangeTimer != null )
			{
				this.m_ProgressChangeTimer.Start();
			}

			this.m_bIsProgressing = true;
		}

		public void Stop()
		{
			if( !this.m_bIsProgressing )
			{
				return;
			}

			// Resetting Value first triggers a repaint back to the starting dot.
			this.Value = MinValue;

			if( this.m_ProgressChangeTimer != null )
			{
				this.m_ProgressChangeTimer.Stop();
			}

			this.m_bIsProgressing = false;
		}

	}


	[ Serializable ]
	public class	HyProgressIndicatorStyle
	{
		public enum HyIndicatorStyle
		{
			DotStyle = 0,
			CircularStyle,
		}

		private Color			m_clProgressColor = Color.FromArgb( 77, 150, 255 );
		private	bool			m_bUseAdaptiveDotSize = true;

		private HyIndicatorStyle m_Type;

		/// <summary>
		/// These are fractions of client height and width; the defaults give a thin, nearly
		/// full-width strip.
		/// </summary>
		private float		m_nClippingHeightRatio = 0.3f;
		private float		m_nClippingWidthRatio = 0.95f;

		private int			m_nNumOfDot = 4;
		/// <summary>
		/// This radius is used when adaptive sizing is off or yields -1.
		/// </summary>
		private int			m_nDotRadius = 5;

		public float ClippingWidthRatio
		{
			get { return m_nClippingWidthRatio; }
			set { m_nClippingWidthRatio = value; }
		}

		public float ClippingHeightRatio
		{
			get { return m_nClippingHeightRatio; }
			set { m_nClippingHeightRatio = value; }
		}

		public bool UseApdaptiveDotSize
		{
			get { return m_bUseAdaptiveDotSize; }
			set { m_bUseAdaptiveDotSize = value; }
		}

		public int DotRadius
		{
			get { return m_nDotRadius; }
			set { m_nDotRadius = value; }
		}

		public	int		NumOfDot
		{
			get { return m_nNumOfDot; }
			set { m_nNumOfDot = value; }
		}

		public HyIndicatorStyle Type
		{
			get
			{
				return m_Type;
			}
			set
			{
				m_Type = value;
			}
		}

		public Color ProgressColor
		{
			get
			{
				return m_clProgressColor;
			}
			set
			{
				m_clProgressColor = value;
			}
		}
	}
}
