/*
 * A status strip control that shows a solid progress bar docked along its bottom edge over a
 * background bitmap filled with a single colour. The constructor creates that bitmap, registers
 * the control with the shared status manager and builds the progress bar, which the internal
 * setters then read and write. SetState picks the background colour, repaints the cached bitmap
 * and invalidates the control so that OnPaint copies the bitmap to the screen.
 */
using Velvovik.WinFormsUI.Profile;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
  public class HyStatusStrip : UserControl
  {

    private static Color DEFAULT_BG_COLOR = HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR;
    private static Color WORKING_BG_COLOR = HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR;

    Bitmap m_Bitmap = null;
    private Color m_BGColor = HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR;
    HyColorProgressBar m_Progress = null;

    private IContainer components = null;
    private Timer m_Timer;
    
    public HyStatusStrip()
    {
      InitializeComponent();
      InitializeControlStyle();

      // The bitmap must exist before UpdateContent draws into it. Its width comes from the
      // 1400-pixel size set in InitializeComponent, and OnResize later rebuilds it at the full
      // Width by Height.
      m_Bitmap = new Bitmap(this.Width, HyMiretoConstant.Theme.PROGRESSBAR_HEIGHT);
      this.Height = HyMiretoConstant.Theme.PROGRESSBAR_HEIGHT;
      this.Name = "m_StatusStrip";

      UpdateContent();

      Ralrabex.UICore.HyStatusManager.GetInstance().RegisterStatusComponent(this);

      BackColor = HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR;

      m_Progress = new HyColorProgressBar();
      if(m_Progress != null)
      {  
        m_Progress.BackColor = HyMiretoConstant.Theme.TOOL_BAR_BACK_END_COLOR;
        m_Progress.BarColor = HyMiretoConstant.Theme.PROGRESSBAR_BAR_COLOR;
      }

      m_Progress.BorderColor = System.Drawing.Color.Transparent;
      m_Progress.Dock = System.Windows.Forms.DockStyle.Bottom;
      m_Progress.FillStyle = HyColorProgressBar.FillStyles.Solid;
      m_Progress.Maximum = 100;
      m_Progress.Minimum = 0;
      m_Progress.Step = 10;
      m_Progress.Value = 0;
      m_Progress.Size = new Size(this.Width, HyMiretoConstant.Theme.PROGRESSBAR_HEIGHT);
      Controls.Add(m_Progress);
    }

     void InitializeControlStyle()
     {
       SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
     }

     /// <summary>
     /// This is left empty on purpose: with AllPaintingInWmPaint set, no background erase happens,
     /// and OnPaint covers the area with the cached bitmap instead.
     /// </summary>
     protected override void OnPaintBackground(PaintEventArgs e)
     {
     }

    protected override void OnPaint(PaintEventArgs e)
     {
       Graphics canvas = e.Graphics;
       {      
         if(m_Bitmap != null)
           canvas.DrawImage(m_Bitmap, 0, 0);
       }
       base.OnPaint(e);
     }

    private void UpdateContent()
    {
      using(Graphics bitmapGraphic = Graphics.FromImage(m_Bitmap))
      {
        bitmapGraphic.Clear(m_BGColor);
      }
    }

    private void OnResize(object sender, EventArgs e)
    {
      // A zero width or height is skipped because a Bitmap cannot be created with either dimension
      // at zero. The old bitmap is disposed before it is replaced.
      if (m_Bitmap != null && this.Width != 0 && this.Height != 0)
      {
        m_Bitmap.Dispose();
        m_Bitmap = new Bitmap(this.Width, this.Height);
      }
          UpdateContent();
    }

    private void OnTimerTick(object sender, EventArgs e)
    {
    }

    internal void SetProgress(int nProgress)
    {
      m_Progress.Value = nProgress;
    }

    internal void SetMaxValue(int nMaximum)
    {
      m_Progress.Maximum = nMaximum;
    }

    internal int GetMaxValue()
    {
      return m_Progress.Maximum;
    }

    internal void SetTitle(string strTitle)
    {
    }

    /// <summary>
    /// Passing false also puts the progress back to 0. Both branches refill the bitmap and then
    /// invalidate, so the new colour appears on the next paint.
    /// </summary>
    internal void SetState(bool state)
    {
      if(state)
      {
        m_BGColor = WORKING_BG_COLOR;
      }
      else
      {
        SetProgress(0);
        m_BGColor = DEFAULT_BG_COLOR;
      }
      UpdateContent();
      this.Invalidate();
    }

    /// <summary>
    /// The strip is reset locally first, and only then is the manager asked to cancel.
    /// </summary>
    private void OnCancelClick(object sender, EventArgs e)
    {
      SetState(false);
      Ralrabex.UICore.HyStatusManager.GetInstance().OnCancelAsync();
    }

    internal int GetProgress()
    {
      return m_Progress.Value;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.m_Timer = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // m_Timer
      // 
      this.m_Timer.Interval = 50;
      this.m_Timer.Tick += new System.EventHandler(this.OnTimerTick);
      // 
      // HyStatusStrip
      // 
      this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "HyStatusStrip";
      this.Size = new System.Drawing.Size(1400, 33);
      this.Resize += new System.EventHandler(this.OnResize);
      this.ResumeLayout(false);
    }

  }
}
