/*
 * Paints a list of devices in which each row is a DeviceControlItem showing a thumbnail, a model
 * name and a model number. The control turns on owner drawing, so its DrawItem handler does all
 * the painting: it casts the row, fills the background and a divider line, then draws the picture
 * and the text on top. An item built with a base ID that matches the print settings' selected
 * device also gets a small circle marker, and its name is shifted right to make room. The sub-item
 * handler draws nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using OpenTK.Graphics.OpenGL;

namespace Ralrabex.UIs.UIComponents
{
    public class HySelectDeviceList : ListView
    {

        private Pen m_BrushPen;
        private Font m_FontModelName;            //리스트 아이템 디바이스명 폰트
        private Font m_FontModelNumber;      //리스트 아이템 디바이스 넘버 폰트
        //리스트 아이템 항목 색상
        private Color m_ColorSelectedBG;             // 선택된 아이템 배경 색
        private Color m_ColorNoneSelectedBG;     // 선택되지 않은 아이템 배경 색
        Image circle;
        private IContainer components;


        public HySelectDeviceList()
        {
            InitializeComponent();
            // With OwnerDraw set, the ListView raises DrawItem and DrawSubItem instead of painting
            // rows itself. Double buffering keeps those repaints from flickering.
            this.OwnerDraw = true;
            this.DoubleBuffered = true;

            //List Item 그리기
            DrawItem += new DrawListViewItemEventHandler(On_DrawItem); 
            DrawSubItem += new DrawListViewSubItemEventHandler(On_DrawSubItem);

            //Font
            m_FontModelName = new Font("Gulim", 13, FontStyle.Bold);
            m_FontModelNumber = new Font("Gulim", 11);
            m_ColorSelectedBG = Color.FromArgb(220, 220, 220);
            m_ColorNoneSelectedBG = Color.FromArgb(255, 255, 255);
            circle = Properties.Resources.icon_circle;
        }

        private void On_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            using (Brush b = new SolidBrush(Color.LightGray))
            {
                e.Graphics.FillRectangle(b, e.Bounds);
            }
        }

        #region Draw ListView Item
        //Draw Item
        private void On_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // The as-cast yields null for any other item type, and both draw methods read its
            // fields, so every item added must be a DeviceControlItem.
            DeviceControlItem item = e.Item as DeviceControlItem;
            // The control's Width is used instead of e.Bounds.Width so the background and divider
            // span the whole control.
            Rectangle recListItem = new Rectangle(e.Bounds.Location.X, e.Bounds.Location.Y,
                                                                               this.Width, e.Bounds.Height);
            // The background must go first; drawing it after Draw_Item would paint over the
            // thumbnail and text.
            Draw_BackGround(e.Graphics, item, recListItem);
            Draw_Item(e.Graphics, item, recListItem);
        }

        private void Draw_Item(Graphics g, DeviceControlItem item, Rectangle rec)
        {

            int imgX = 0;
            StringFormat strFormatText = new StringFormat();
            strFormatText.Alignment = StringAlignment.Near;
            strFormatText.LineAlignment = StringAlignment.Center;

            Color colorModelName = item.Selected ? 
                Color.Black :
                Color.Black;
            // The model number turns grey (154,154,154) on unselected rows and black on the
            // selected one.
            Color colorModelNumber = item.Selected ?
                Color.Black :
                Color.FromArgb(154, 154, 154);

            //제품 사진
            g.DrawImage(item.m_Thumbnail, rec.Left + 10, rec.Top + 10, 40, 60);

            // The thumbnail fills x+10 to x+50 and the text starts at x+60. For the current
            // device, the 10 px circle sits at x+60 and imgX = 13 pushes the name to x+73, while
            // the number line stays at x+60.
            if(item.m_IsCurrentBaseID)
            {
                g.DrawImage(circle, rec.Left + 60 , rec.Top + 25, 10, 10);
                imgX = 13;
            }
            
            //디바이스 이름
            g.DrawString(item.m_StrModelName,
                                   m_FontModelName,
                                   new SolidBrush(colorModelName),
                                   new RectangleF(new PointF(rec.Left + 60 + imgX, rec.Top + 7), new SizeF(rec.Width, rec.Height *0.6f)),
                                   strFormatText);
              

            //디바이스 번호
            g.DrawString(item.m_StrModelNumber,
                                   m_FontModelNumber,
                                   new SolidBrush(colorModelNumber),
                                   new RectangleF(new PointF(rec.Left + 60, rec.Top + 31), new SizeF(rec.Width, rec.Height*0.6f)),
                                   strFormatText);
        }
        
        /// <summary>
        /// Fills the row with the selection colour, then draws a 1 px grey line at rec.Bottom - 1
        /// so that the line stays inside the row.
        /// </summary>
        private void Draw_BackGround(Graphics g, 
                                                                DeviceControlItem item, 
                                                                Rectangle rec)
        {
            //배경색
            using (Brush b = new SolidBrush(item.Selected ? m_ColorSelectedBG : m_ColorNoneSelectedBG))
            {
                g.FillRectangle(b, rec);
            }

            //아래 선
            using (Brush b_line = new SolidBrush(Color.FromArgb(200, 200, 200)))
            {
                g.FillRectangle(b_line, new RectangleF(rec.Left, rec.Bottom - 1, rec.Width, 1));
            }
        }
        #endregion

        #region

        /// <summary>
        /// This handler is empty, so sub-items get no painting of their own and only what
        /// On_DrawItem draws appears.
        /// </summary>
        private void On_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The container is released only on the disposing path, but base.Dispose always runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }

    //===============================================
    // 리스트뷰 클래스
    //===============================================
    public class DeviceControlItem : ListViewItem
    {
        /// <summary>
        /// Only the first constructor sets this flag; items from the second one keep false and
        /// never get the circle.
        /// </summary>
        public bool m_IsCurrentBaseID;
        public HyBaseDeviceID m_BaseID; //디바이스 BaseID
        public Image m_Thumbnail;          //디바이스 섬네일 이미지

        public string m_StrModelName;  //디바이스 이름
        public string m_StrModelNumber;  //디바이스 넘버

        public DeviceControlItem(HyBaseDeviceID baseID,Image thumbNail, string modelName, string modelNumber) : base()
        {
            m_BaseID = baseID;
            m_Thumbnail = thumbNail;
            m_StrModelName = modelName;
            m_StrModelNumber = modelNumber;
            // The comparison happens once, at construction, so it does not follow later changes to
            // the selected device. It calls Equals on baseID, so baseID must not be null.
            m_IsCurrentBaseID = m_BaseID.Equals(StringEnum.GetBaseDeviceID(HyOptionManager.GetInstance().PrintSetting.SelectedDevice));
            this.Name = modelName;
            // The base ListViewItem already holds one empty sub-item, so the name and number
            // become columns 1 and 2.
            this.SubItems.Add(m_StrModelName);
            this.SubItems.Add(m_StrModelNumber);
        }

        /// <summary>
        /// This constructor leaves m_BaseID null and m_IsCurrentBaseID false.
        /// </summary>
        public DeviceControlItem(Image thumbNail, string modelName, string modelNumber) : base()
        {
            this.m_Thumbnail = thumbNail;
            this.m_StrModelName = modelName;
            this.m_StrModelNumber = modelNumber;
            this.Name = modelName;
            this.SubItems.Add(m_StrModelName);
            this.SubItems.Add(m_StrModelNumber);
        }

    }
}
