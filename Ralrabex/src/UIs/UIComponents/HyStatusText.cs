/*
 * A borderless status bar that shows a message followed by a percentage. The message is drawn into
 * an off-screen bitmap, which OnPaint copies to the screen. The constructor registers the control
 * with the HyStatusManager singleton. The bitmap is created in OnLoad at the control's size at
 * that moment, so RefreshContent and OnPaint both rely on Load having run first. SetText formats
 * the text, redraws the bitmap, invalidates the control, and shows or hides it according to the
 * progress value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralrabex.UIs;
using Ralrabex.UICore;

namespace Ralrabex.UIs.UIComponents
{
    public partial class HyStatusText : UserControl
    {
        #region 成员变量

        float HY_TEXT_SIZE = 10.5f;
        Color HY_TEXT_BGCOLOR = Color.FromArgb(255, 187, 189, 191);

        #endregion

        #region 构造函数
        public HyStatusText()
        {
            InitializeComponent();
            InitializeControlStyle();

            this.BorderStyle = BorderStyle.None;

            HyStatusManager.GetInstance().RegisterStatusComponent(this);

            this.Load += OnLoad;
        }
        #endregion

        #region 成员函数
        private void InitializeControlStyle()
        {
            // With UserPaint and AllPaintingInWmPaint set, all drawing goes through OnPaint, and
            // ResizeRedraw repaints the control after each resize.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(m_Bitmap, 0, 0);
        }

        /// <summary>
        /// Left empty so the background is not erased before OnPaint draws the bitmap, which avoids
        /// flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        private void OnLoad(object sender, EventArgs e)
        {
            m_Bitmap = new Bitmap(this.Width, this.Height);
        }

        private void RefreshContent()
        {
            using (Graphics gp = Graphics.FromImage(m_Bitmap))
            {
                gp.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                SolidBrush sb = new SolidBrush(HY_TEXT_BGCOLOR);
                gp.FillRectangle(sb, this.ClientRectangle);

                sb = new SolidBrush(Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.GL_BACK_COLOR);
                // These points form a triangle in the right corner, filled with the theme back
                // colour to give a slanted edge. With Width 300 it runs from x=225 on the lower
                // edge to the top-right corner. Bottom is relative to the parent, so Bottom+1 lies
                // at or below the bitmap's lower edge.
                Point nWidth = new Point(this.Width - 75, this.Bottom + 1);
                Point nHeight = new Point(this.Width, this.Bottom + 1);
                Point nTmp = new Point(this.Width, 0);
                gp.FillPolygon(sb, new Point[] { nWidth, nHeight, nTmp });
                sb.Dispose();

                Font textFont = new Font(HyFontManager.GetInstance().GetFontFamily(), HY_TEXT_SIZE, FontStyle.Bold);
                Brush textBrush = new SolidBrush(Color.Black);
                StringFormat textFormat = new StringFormat();
                textFormat.Alignment = StringAlignment.Center;
                textFormat.LineAlignment = StringAlignment.Center;
              
                // The text is centred on a point shifted 8 px left of the middle. With 300×24 that
                // point is (142, 12).
                gp.DrawString(this.Text, textFont, textBrush, this.Width / 2-8, this.Height / 2,textFormat);
                
            }
        }
        #endregion

        #region 公开成员函数

        /// <summary>
        /// 设置进度数值
        /// </summary>
        /// <param name="nProgress">进度数值</param>
        /// <param name="_msg">字符串描述</param>
        internal void SetText(int nProgress,string _msg)
        {
            try
            {
                // At exactly 100 the text is still formatted and drawn, for example "Loading
                // 100%", and then the control is hidden.
                if(nProgress==100)
                {
                    this.Text = _msg + " " + nProgress.ToString()+"%";
                    this.RefreshContent();

                    this.Visible = false;
                    this.Invalidate();
                }
                else
                {
                    // The control is shown again only while hidden and with progress above 0. A
                    // value of 0 updates the text but leaves the control hidden.
                    if(Visible==false&&nProgress>0)
                    {
                        this.Visible=true;
                        //Visible=true时特殊处理，手动刷新Location
                        this.Left = 0;
                        // Left stays 0 unless a visible HyFrmModelList is docked on the left. In
                        // that case the bar starts 3 px to the right of that form.
                        foreach (Form f in Application.OpenForms)
                        {
                            if (f.Name == "HyFrmModelList")
                            {
                                HyFrmModelList frm = (HyFrmModelList)f;
                                if(frm.Visible&&frm.DockState==Velvovik.WinFormsUI.Docking.DockState.DockLeft)
                                {
                                    this.Left = f.Width + 3;
                                    break;
                                }            
                            }
                        }
                    }
                    this.Text = _msg + " " + nProgress.ToString() + "%";
                    this.RefreshContent();
                    this.Invalidate();
                }
            }
            catch (System.Exception)
            {
            }

            return;
        }

        #endregion

        #region 成员变量
        Bitmap m_Bitmap;
        #endregion

        #region IDisposable 成员

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
