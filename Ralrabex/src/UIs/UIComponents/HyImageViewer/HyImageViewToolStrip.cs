/*
 * Draws a rounded, semi-transparent gradient bar of image-viewer buttons and turns mouse input
 * into button states and a click event. Icons are loaded from a theme folder into IconList, keyed
 * by file name, and SetButtonLayout builds the button list whose order sets left-to-right
 * placement in CalcButtonBounds. The mouse handlers set focus and selection flags on the shared
 * m_Buttons list and invalidate. Paint then picks each clickable image button's icon from those
 * flags by file-name prefix. Resizing does not relayout by itself: a caller must run
 * ReSizeToolStrip, which sets bounds before fitting the font.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Drawing.Drawing2D;

namespace Ralrabex.UIs.UIComponents.HyImageViewer
{
	public partial class HyImageViewToolStrip : UserControl
	{
		#region Constants
		#endregion

		#region Members
		/// <summary>
		/// Corner radius of the painted background; CalcButtonBounds also uses half of it as the
		/// left inset and the whole of it as the width reduction, so changing it shifts the buttons
		/// too.
		/// </summary>
		private float m_Radius = 15;
		private Color m_GradientStartColor			= Color.FromArgb(70, 60, 60, 61);
		private Color m_GradientEndColor			= Color.FromArgb(70,10,10,10);
		/// <summary>
		/// List order is the on-screen order, left to right, because CalcButtonBounds places each
		/// button right after the previous one.
		/// </summary>
		private List<ImageViewToolButton> m_Buttons = new List<ImageViewToolButton>();	
		#endregion

		#region Events
		/// <summary>
		/// Raised from MouseClick with this control as Source and the button hit.
		/// </summary>
		public event EventHandler<ImageViewToolButtonClickedEventArgs> ButtonClicked;		
		#endregion

		#region Properties		
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType Theme { get; set; }

		/// <summary>
		/// Replacing the list does not recompute bounds; call ReSizeToolStrip afterwards.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<ImageViewToolButton> Buttons
		{
			get { return m_Buttons; }
			set { m_Buttons = value; }
		}
		public Color GradientStartColor
		{
			get { return m_GradientStartColor; }
			set { m_GradientStartColor = value; }
		}
		public Color GradientEndColor
		{
			get { return m_GradientEndColor; }
			set { m_GradientEndColor = value; }
		}
		/// <summary>
		/// The setter neither invalidates nor relayouts; the new value shows after the next
		/// ReSizeToolStrip.
		/// </summary>
		public float Radius
		{
			get { return m_Radius; }
			set { m_Radius = value; }
		}		
		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// Theme is read here before any caller can set it, so the first icon load always uses the
		/// enum's default value.
		/// </summary>
		public HyImageViewToolStrip()
		{
			InitializeComponent();
			Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType eTheme = this.Theme;
			this.InitImageList(eTheme);
			this.SetButtonLayout();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Reloads the icons but does not store eTheme in Theme; image buttons pick up the new
		/// icons at the next Paint, which re-fetches them by key.
		/// </summary>
		public void UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType eTheme)
		{
			this.InitImageList(eTheme);
			this.Invalidate();
		}

		/// <summary>
		/// The named button must exist, since GetButtonByName returns null for an unknown name and
		/// the assignment would then throw.
		/// </summary>
		public void SetLayerText(string strText)
		{
			this.GetButtonByName("LayerIndex").Text = strText;
			this.Invalidate();
		}

		/// <summary>
		/// Every button is re-enabled first, so after this call at most the named button is
		/// disabled; an unknown name makes GetButtonByName return null and the assignment throw.
		/// </summary>
		public void setButtonEnabled(string strButtonName, bool bEnableState)
		{
			foreach (ImageViewToolButton imageViewToolButton in this.Buttons)
			{
				imageViewToolButton.IsDisabled = false;
			}
			this.GetButtonByName(strButtonName).IsDisabled = !bEnableState;
			this.Invalidate();
		}
		#endregion

		#region Methods
		/// <summary>
		/// At design time the icon folder is not read, so buttons get no images there.
		/// </summary>
		private void InitImageList(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType eTheme)
		{
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				return;
			}
			// GetIconFolder returns a path starting with a separator, and Path.Combine would treat
			// that as rooted and drop the startup path, so it is appended by concatenation
			// instead.
			string strIconFolder = Path.Combine(Application.StartupPath, Velvovik.WinFormsUI.Profile.HyMiretoConstant.RESOURCE_ICON_DIR) + GetIconFolder(eTheme);
			FileInfo fileInfo = null;

			// Dispose Already Loaded Iamgelist
			IconList.Images.Clear();
			IconList.Dispose();

			IconList.ColorDepth		 = ColorDepth.Depth32Bit;
			IconList.ImageSize		 = new Size(34, 34);
			IconList.TransparentColor = Color.Transparent;
			// Each file becomes one image keyed by its name with extension, such as "zoom_in.png",
			// which is the key format SetButtonLayout and Paint look up; Directory.GetFiles throws
			// if the folder does not exist.
			string[] strFileNames =  Directory.GetFiles(strIconFolder);
			foreach (string fileName in strFileNames)
			{
				fileInfo = new FileInfo(fileName);
				IconList.Images.Add(fileInfo.Name,Image.FromFile(fileName));
			}			
		}

		/// <summary>
		/// Bright maps to theme_bright and every other theme to theme_dark; with '/' as separator
		/// the dark result is "/theme_dark/etc/slice_view_toolstrip".
		/// </summary>
		private string GetIconFolder(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType eTheme)
		{
			string strPath = string.Empty;

			if (eTheme == Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType.Bright)
			{
				strPath = "\\theme_bright";
			}
			else
			{
				strPath = "\\theme_dark";
			}
			strPath += "\\etc\\slice_view_toolstrip";
			return strPath.Replace('\\', Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// Builds a new button list and then computes bounds; the icons must already be loaded,
		/// since ButtonImage is taken from IconList by key here.
		/// </summary>
		private void SetButtonLayout()
		{
			// Padding
			this.Padding = new Padding(3);
			m_Buttons = new List<ImageViewToolButton>();

			// ZoomIn
			ImageViewToolButton zoomInButton = new ImageViewToolButton();
			zoomInButton.Name			= "zoom_in";
			zoomInButton.ButtonImage	= IconList.Images["zoom_in.png"];
			zoomInButton.Size			= new Size(12, 80);

			// ZoomOut
			ImageViewToolButton zoomOutButton	= new ImageViewToolButton();
			zoomOutButton.Name					= "zoom_out";
			zoomOutButton.ButtonImage			= IconList.Images["zoom_out.png"];
			zoomOutButton.Size					= new Size(12,80);

			// Fit
			ImageViewToolButton fitButton	= new ImageViewToolButton();
			fitButton.Size		= new Size(12, 80);
			fitButton.Name		= "fit";
			fitButton.ButtonImage	= IconList.Images["fit.png"];

			// Previous
			ImageViewToolButton previousButton		= new ImageViewToolButton();
			previousButton.Name						= "previous";
			previousButton.ButtonImage				= IconList.Images["previous.png"];
			previousButton.Size						= new Size(12,80);

			// Next
			ImageViewToolButton nextButton			= new ImageViewToolButton();
			nextButton.Name							= "next";
			nextButton.ButtonImage					= IconList.Images["next.png"];
			nextButton.Size							= new Size(12,80);

			// Image Scale
			ImageViewToolButton imageRatioButton	= new ImageViewToolButton();
			imageRatioButton.Name					= "ImageScale";
			imageRatioButton.ButtonStyle			= ImageViewToolButton.HyImageViewButtonStyle.TextOnly;
			imageRatioButton.ButtonImage			= null;
			imageRatioButton.IsClickable			= false;
			imageRatioButton.Text					= "100%";
			imageRatioButton.Font					= this.Font;
			imageRatioButton.Size					= new Size(15, 80);

			// Layer Index
			ImageViewToolButton layerIndexButton	= new ImageViewToolButton();
			layerIndexButton.Name					= "LayerIndex";
			layerIndexButton.ButtonStyle			= ImageViewToolButton.HyImageViewButtonStyle.TextOnly;
			layerIndexButton.ButtonImage			= null;
			layerIndexButton.IsClickable			= false;
			layerIndexButton.Text					= " 0/0";
			layerIndexButton.Font					= this.Font;
			layerIndexButton.Size					= new Size(25, 80);
			//Add
			m_Buttons.Add(zoomInButton);
			m_Buttons.Add(zoomOutButton);
			m_Buttons.Add(fitButton);
			m_Buttons.Add(previousButton);
			m_Buttons.Add(nextButton);			
			m_Buttons.Add(imageRatioButton);
			m_Buttons.Add(layerIndexButton);

			CalcButtonBounds();			
		}

		public ImageViewToolButton GetButtonByName(string strName)
		{
			foreach (ImageViewToolButton imageViewToolButton in m_Buttons)
			{
				if (imageViewToolButton.Name == strName)
				{
					return imageViewToolButton;
				}									
			}
			return null;
		}

		private void CalcButtonBounds()
		{
			// For the default 397x69 control with Radius 15 and padding 3, X is (int)(7.5 + 3) =
			// 10, width 376 and height 63; the Y value is not used below, since buttons are
			// centred on the control height instead.
			Rectangle rectRegion = new Rectangle((int)(this.Radius / 2 + this.Padding.Left), this.Location.Y + this.Padding.Top, (int)(this.Width - this.Radius - this.Padding.Left - this.Padding.Right), this.Height - this.Padding.Top - this.Padding.Bottom);
			int nextPos = 0;

			foreach (ImageViewToolButton currentButton in m_Buttons)
			{
				// With Percentage, Size holds percentages of the region; for the default 397x69
				// control the region is 376x63, so 12 by 80 gives 45 by 50 pixels.
				int nWidth = (currentButton.SizeMode == ImageViewToolButton.HyImageViewButtonSizeMode.Percentage) ? ((currentButton.Size.Width * rectRegion.Width) / 100) : currentButton.Size.Width;
				int nHeight = (currentButton.SizeMode == ImageViewToolButton.HyImageViewButtonSizeMode.Percentage) ? ((currentButton.Size.Height * rectRegion.Height) / 100) : currentButton.Size.Height;

				// With 50-pixel-high buttons on a 69-pixel control, Y is 34 - 25 = 9; in
				// percentage mode the first button then spans x 10 to 55 and the next starts at
				// 55, with no gaps.
				currentButton.Bounds = new Rectangle(rectRegion.X + nextPos, (this.Height / 2) - (nHeight / 2), nWidth, nHeight);				
				currentButton.Location = currentButton.Bounds.Location;
				nextPos += currentButton.Bounds.Width;
			}
		}

		/// <summary>
		/// The gradient runs top to bottom across the full control, then each button draws itself
		/// over it in list order.
		/// </summary>
		private void HyImageViewToolStrip_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

			ExtendedGraphics extendedGraphics	= new ExtendedGraphics(e.Graphics);
			LinearGradientBrush linearGradientBrush					= new LinearGradientBrush(new Point(0, 0), new Point(0, this.Bounds.Height), m_GradientStartColor,	m_GradientEndColor);			

			extendedGraphics.FillRoundRectangle(linearGradientBrush, 0, 0, this.Bounds.Width, this.Bounds.Height, this.Radius);

			foreach (ImageViewToolButton currentButton in m_Buttons)
			{
				if (currentButton.IsClickable == true)
				{
					if ((currentButton.ButtonStyle == ImageViewToolButton.HyImageViewButtonStyle.ImageOnly) || (currentButton.ButtonStyle == ImageViewToolButton.HyImageViewButtonStyle.ImageWithText))
					{
						// Exactly one of four flag combinations chooses an f_, s_, d_ or plain
						// icon; any other mix, such as focused and disabled together, keeps the
						// image already set, and a missing key leaves ButtonImage null.
						if (currentButton.IsFocused == true && currentButton.IsSelected == false && currentButton.IsDisabled == false)
						{
							currentButton.ButtonImage = IconList.Images["f_" + currentButton.Name + ".png"];
						}
						else if (currentButton.IsFocused == false && currentButton.IsSelected == true && currentButton.IsDisabled == false)
						{
							currentButton.ButtonImage = IconList.Images["s_" + currentButton.Name + ".png"];
						}
						else if (currentButton.IsFocused == false && currentButton.IsSelected == false && currentButton.IsDisabled == true)
						{	
							currentButton.ButtonImage = IconList.Images["d_" + currentButton.Name + ".png"];
						}
						else if (currentButton.IsFocused == false && currentButton.IsSelected == false && currentButton.IsDisabled == false)
						{
							currentButton.ButtonImage = IconList.Images[currentButton.Name + ".png"];
						}						
					}					
				}
				currentButton.Draw(e.Graphics);
			}			
		}

		/// <summary>
		/// Finds the largest font size, in steps of 0.1 from 20, at which "7777%" fits on one line
		/// within the ImageScale button's width, and gives LayerIndex the same font.
		/// </summary>
		private void CalcProperFontSize()
		{
			if(this.Font == null)
			{
				return;
			}
			ImageViewToolButton imageScaleButton = this.GetButtonByName("ImageScale");
			if(imageScaleButton != null)
			{
				if(this.Font.Size < 0.1)
				{
					return;
				}
				using(Graphics g = this.CreateGraphics())
				{
					Font checkFont = new Font(this.Font.FontFamily, 20f);
					SizeF checkOneChar = g.MeasureString("7", checkFont, imageScaleButton.Bounds.Width);
					SizeF checkMultiChar = g.MeasureString("7777%", checkFont, imageScaleButton.Bounds.Width);
					// Each pass measures the current size and then shrinks, so the loop exits one
					// step below the first size that fits; if 20 already fits the loop is skipped.
					while (checkMultiChar.Height > checkOneChar.Height)
					{
						checkOneChar = g.MeasureString("7", checkFont, imageScaleButton.Bounds.Width);
						checkMultiChar = g.MeasureString("7777%", checkFont, imageScaleButton.Bounds.Width);
						checkFont = new Font(this.Font.FontFamily, checkFont.Size - 0.1f);
						if (checkFont.Size < 0.2)
						{
							break;
						}
					}
					// Adding 0.1 undoes that extra step: if 19.9 fits, the loop ends at 19.8 and
					// the result is 19.9; when 20 fits at once the result is 20.1, and the floor
					// case gives 0.1.
					imageScaleButton.Font = new Font(checkFont.FontFamily, checkFont.Size > 0.2 ? (checkFont.Size + 0.1f) : 0.1f);
					this.GetButtonByName("LayerIndex").Font = imageScaleButton.Font;
				}
			}
		}

		/// <summary>
		/// Does nothing, so a size change leaves bounds and font unchanged until ReSizeToolStrip is
		/// called.
		/// </summary>
		private void HyImageViewToolStrip_Resize(object sender, EventArgs e)
		{			
		}

		/// <summary>
		/// Bounds must come first because the font fit measures against the ImageScale button's
		/// current width.
		/// </summary>
		public void ReSizeToolStrip()
		{
			this.CalcButtonBounds();
			this.CalcProperFontSize();
			this.Invalidate();
		}

		private void HyImageViewToolStrip_MouseClick(object sender, MouseEventArgs e)
		{
			foreach (ImageViewToolButton imageViewToolButton in this.m_Buttons)
			{
				// Every button under the point that is clickable and enabled raises one event, so
				// the text readouts never fire.
				if (imageViewToolButton.IsInBouds(e.X, e.Y) && imageViewToolButton.IsClickable && !imageViewToolButton.IsDisabled)
				{
					ImageViewToolButtonClickedEventArgs e2 = new ImageViewToolButtonClickedEventArgs(this, imageViewToolButton);
					if (this.ButtonClicked != null)
					{
						this.ButtonClicked(this, e2);
					}
				}
			}
		}

		/// <summary>
		/// Only enabled buttons are updated, so a disabled button keeps whatever focus flag it had;
		/// the repaint turns the new flags into f_ or plain icons.
		/// </summary>
		private void HyImageViewToolStrip_MouseMove(object sender, MouseEventArgs e)
		{
			foreach (ImageViewToolButton imageViewToolButton in this.m_Buttons)
			{
				if (!imageViewToolButton.IsDisabled)
				{
					if (imageViewToolButton.IsInBouds(e.X, e.Y) && !imageViewToolButton.IsSelected && imageViewToolButton.IsClickable)
					{
						imageViewToolButton.IsFocused = true;
					}
					else
					{
						imageViewToolButton.IsFocused = false;
					}
				}
			}
			this.Invalidate();
		}

		private void HyImageViewToolStrip_MouseDown(object sender, MouseEventArgs e)
		{
			foreach (ImageViewToolButton imageViewToolButton in this.m_Buttons)
			{
				if (imageViewToolButton.IsInBouds(e.X, e.Y) && imageViewToolButton.IsClickable)
				{
					// Focus is cleared because Paint shows the s_ icon only when a button is
					// selected and not focused.
					imageViewToolButton.IsFocused = false;
					imageViewToolButton.IsSelected = true;
				}
				else
				{
					imageViewToolButton.IsSelected = false;
				}
			}
			this.Invalidate();
		}

		/// <summary>
		/// Releasing the button anywhere ends every selection, so icons fall back to their focused
		/// or plain state on the next paint.
		/// </summary>
		private void HyImageViewToolStrip_MouseUp(object sender, MouseEventArgs e)
		{
			foreach (ImageViewToolButton imageViewToolButton in this.m_Buttons)
			{
				imageViewToolButton.IsSelected = false;
			}
			this.Invalidate();
		}
		#endregion
	}
	#region ImageViewToolStrip Event Args
	public partial class ImageViewToolButtonClickedEventArgs : EventArgs
	{
		public object Source
		{
			get;
			private set;
		}

		public ImageViewToolButton ClickedButton
		{
			get;
			private set;
		}

		/// <summary>
		/// Both values are set only here; the private setters keep them fixed for the event's
		/// handlers.
		/// </summary>
		public ImageViewToolButtonClickedEventArgs(object source, ImageViewToolButton clickedButton)
		{
			this.Source = source;
            this.ClickedButton = clickedButton;
		}
	}
	#endregion ImageViewToolStrip Event Args	
}
