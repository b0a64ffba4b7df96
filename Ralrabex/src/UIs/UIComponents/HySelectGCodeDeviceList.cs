/*
 * An owner-drawn ListView paints each row as a device card: a thumbnail, a bold model name and a
 * smaller model number. The selected row gets a grey background, and every row gets a thin
 * divider. On_DrawItem casts each row to DeviceGCodeControlItem, which carries these values in
 * public fields, paints the background, then draws the content over it. Fonts, colours and the
 * circle image are loaded once in the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralrabex.Properties;
using String = System.String;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;

namespace Ralrabex.UIs.UIComponents
{
    public class HySelectGCodeDeviceList : ListView
    {

        private Pen m_BrushPen;
        private Font m_FontModelName;
        private Font m_FontModelNumber;
        private Color m_ColorSelectedBG;
        private Color m_ColorNoneSelectedBG;
        /// <summary>
        /// Marker drawn before the name of an item whose m_IsCurrentBaseID is set.
        /// </summary>
        private Image circle;
        private System.ComponentModel.IContainer components = null;

        public HySelectGCodeDeviceList()
        {
            InitializeComponent();
            // DrawItem is only raised when OwnerDraw is on, and double buffering keeps the rows
            // from flickering as they repaint.
            OwnerDraw = true;
            this.DoubleBuffered = true;
            this.DrawItem += On_DrawItem;
            this.DrawSubItem += On_DrawSubItem;

            m_FontModelName = new Font("Gulim", 13, FontStyle.Bold);
            m_FontModelNumber = new Font("Gulim", 11);

            m_ColorSelectedBG = Color.FromArgb(220, 220, 220);
            m_ColorNoneSelectedBG = Color.FromArgb(255, 255, 255);

            circle = Resources.icon_circle;
        }
        void On_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            using (Brush gb = new SolidBrush(Color.LightGray))
                e.Graphics.FillRectangle(gb, e.Bounds);
        }

        void On_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            var item = e.Item as DeviceGCodeControlItem;
            // The control's width is used instead of the item's, so the background and divider
            // stretch across the whole row; bounds at (0, 80) on a 300 px list give a rectangle
            // from x 0 to 300.
            Rectangle rec = new Rectangle(e.Bounds.Location.X, e.Bounds.Location.Y, this.Width, e.Bounds.Height);
            // The background goes first because Draw_Item paints on top of it.
            Draw_BackGround(e.Graphics, item, rec);
            Draw_Item(e.Graphics, item, rec);
        }
  
        private void Draw_Item(Graphics g, DeviceGCodeControlItem item, Rectangle rec)
        {
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.LineAlignment = StringAlignment.Center;

            Color titleColor = item.Selected ? Color.Black : Color.Black;
            // The model number is grey (154) on unselected rows and black on the selected one.
            Color numberColor = item.Selected ? Color.Black : Color.FromArgb(154, 154, 154);




            g.DrawImage(item.m_Thumbnail, rec.Left + 10, rec.Top + 10, 40, 60);

            int offset = 0;

            if (item.m_IsCurrentBaseID)
            {
                g.DrawImage(this.circle, rec.Left + 60, rec.Top + 25, 10, 10);

                // The circle spans x + 60 to x + 70, so a 13 px offset starts the name at x + 73,
                // while the model number below stays at x + 60.
                offset = 13;
            }

            // The name box starts 7 px and the number box 31 px below the row top; each is 60% of
            // the row height and vertically centred.
            g.DrawString(
            item.m_StrModelName, m_FontModelName, new SolidBrush(titleColor),
            new RectangleF(
                new PointF(rec.Left + 60 + offset, rec.Top + 7),
                new SizeF(rec.Width, rec.Height * 0.6f)), stringFormat
            );

            g.DrawString(
            item.m_StrModelNumber, m_FontModelNumber, new SolidBrush(numberColor),
            new RectangleF(
                new PointF(rec.Left + 60, rec.Top + 31),
                new SizeF(rec.Width, rec.Height * 0.6f)), stringFormat
            );
        }

        private void Draw_BackGround(Graphics g, DeviceGCodeControlItem item, Rectangle rec)
        {
            using (Brush gb = new SolidBrush(item.Selected ? m_ColorSelectedBG : m_ColorNoneSelectedBG))
                g.FillRectangle(gb, rec);

            // A 1 px light grey line on the row's last pixel row separates it from the next row.
            using (Brush gb = new SolidBrush(Color.FromArgb(200, 200, 200)))
                g.FillRectangle(gb, new RectangleF(rec.Left, rec.Bottom - 1, rec.Width, 1));
        }

        void On_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
    /*
     * ListView에 사용할 아이템 객체
     */
    public class DeviceGCodeControlItem : ListViewItem
    {
        /// <summary>
        /// Read by Draw_Item to decide on the circle marker; each constructor sets it or leaves it
        /// false.
        /// </summary>
        public bool m_IsCurrentBaseID;
        public HyBaseDeviceID m_BaseID;
        public HyDeviceName m_DeviceName;
        public Image m_Thumbnail;
        public String m_StrModelName;
        public String m_StrModelNumber;

        /// <summary>
        /// Used for device-name rows, which start without the marker.
        /// </summary>
        public DeviceGCodeControlItem(HyDeviceName deviceName, Image thumbNail, String modelName, String modelNumber)
        {
            this.m_DeviceName = deviceName;
            this.m_Thumbnail = thumbNail;
            this.m_StrModelName = modelName;
            this.m_StrModelNumber = modelNumber;
            this.m_IsCurrentBaseID = false;
            // The model name is the item key, so key lookups find a row by its model name.
            this.Name = modelName;

            this.SubItems.Add(this.m_StrModelName);
            this.SubItems.Add(this.m_StrModelNumber);

        }

        /// <summary>
        /// isSelected sets only the circle marker, not the ListView selection that Draw_BackGround
        /// checks.
        /// </summary>
        public DeviceGCodeControlItem(Image thumbNail, String modelName, String modelNumber, bool isSelected)
        {
            this.m_Thumbnail = thumbNail;
            this.m_StrModelName = modelName;
            this.m_StrModelNumber = modelNumber;
            this.m_IsCurrentBaseID = isSelected;
            this.Name = modelName;

            this.SubItems.Add(this.m_StrModelName);
            this.SubItems.Add(this.m_StrModelNumber);
        }

        public DeviceGCodeControlItem(HyBaseDeviceID baseID, Image thumbNail, String modelName, String modelNumber)
        {
            this.m_BaseID = baseID;
            this.m_Thumbnail = thumbNail;
            this.m_StrModelName = modelName;
            this.m_StrModelNumber = modelNumber;
            // Marked when this base ID equals the one StringEnum derives from the print setting's
            // selected device.
            this.m_IsCurrentBaseID = this.m_BaseID.Equals(StringEnum.GetBaseDeviceID(HyOptionManager.GetInstance().PrintSetting.SelectedDevice));
            this.Name = modelName;

            this.SubItems.Add(this.m_StrModelName);
            this.SubItems.Add(this.m_StrModelNumber);

        }

        /// <summary>
        /// m_IsCurrentBaseID keeps its default of false, so no marker is drawn.
        /// </summary>
        public DeviceGCodeControlItem(Image thumbNail, String modelName, String modelNumber)
        {
            this.m_Thumbnail = thumbNail;
            this.m_StrModelName = modelName;
            this.m_StrModelNumber = modelNumber;
            this.Name = modelName;

            this.SubItems.Add(this.m_StrModelName);
            this.SubItems.Add(this.m_StrModelNumber);
        }
    }
}
