/*
 * A user control that stacks a custom-painted header strip (a Panel) above an inner
 * HyCustomListView and fills the list with print-history rows from a DataTable. The constructor
 * builds both child controls, then six header descriptors whose bounds are recomputed as fixed
 * fractions of the control's width whenever the panel resizes. Mouse down and up on the panel
 * toggle a pressed look, and releasing over the sortable date header flips its SortingOrder and
 * raises ColumnHeaderClicked. Item double-clicks in the inner list are re-raised as
 * ListItemMouseDoubleClicked. Header cells are drawn only after UpdateTheme has supplied a theme
 * set.
 */
namespace Ralrabex.UIs.UIComponents
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Reflection;
    using System.Windows.Forms;
    using Ralrabex.ThirdParty.Platform;
    using Ralrabex.ThirdParty.Util;
    using Ralrabex.UICore;
    using Velvovik.WinFormsUI.Profile;

    public class HyListView : UserControl
    {
        /// <summary>
        /// Stays null until UpdateTheme runs; while it is null, DrawColumn returns at once, so only
        /// the outer border of the header strip is painted.
        /// </summary>
        private HyListViewThemeSet m_ThemeSet;

        /// <summary>
        /// Pen color for the rectangle drawn last in the header panel's Paint handler; UpdateTheme
        /// reloads it from the theme constants.
        /// </summary>
        private Color m_clBorderolor = HyMiretoConstant.Theme.PRINT_HISTORY_USE_LIST_VIEW_BORDER_COLOR;
        private bool m_bUseGradientHeaderColor = HyMiretoConstant.Theme.PRINT_HISTORY_USE_GRADIENT_HEADER_COLOR;
        /// <summary>
        /// Initial height of the header panel in pixels; each header's own Height separately
        /// defaults to the same 50.
        /// </summary>
        private int m_nColumnHeight = 50;


        private Panel m_ColumnPanel;
        /// <summary>
        /// Holds the six header descriptors in display order. m_ColumnPanel_Resize indexes entries
        /// 0 to 5 directly, and SetColumnText needs an exact count match, so the list must keep
        /// exactly six entries.
        /// </summary>
        private List<CustomHeaderData> m_ColumnDataList = new List<CustomHeaderData>();
        private HyCustomListView m_listview;

        /// <summary>
        /// The setter only replaces the field. It does not add the new list to Controls or hook its
        /// Resize and double-click events, as SetDefaultLayout does for the list it creates.
        /// </summary>
        public HyCustomListView InnerListView
        {
            get { return this.m_listview; }
            set { this.m_listview = value; }
        }

        #region COMPONENT 디자이너 변수입니다.
        /// <summary> 
        /// 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// InitializeComponent sets the size to 528x622 before SetDefaultLayout and
        /// MakeDefaultColumn read Width and Height. The first header widths therefore come from
        /// 528, e.g. the "no." column is (int)(528 * 0.07) = 36.
        /// </summary>
        public HyListView()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            Resize += new EventHandler(HyListView_Resize);
            SetDefaultLayout();
            MakeDefaultColumn();
        }

        void HyListView_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Raised from the panel's MouseUp handler for a sortable header. The args carry the
        /// header's new order and always the literal 5.
        /// </summary>
        public event EventHandler<HyCustomListHeaderClickedEArgs> ColumnHeaderClicked;

        /// <summary>
        /// Re-raised from the inner list's double-click with this control as sender and the same
        /// args object.
        /// </summary>
        public event EventHandler<HyCustomListItemEArgs> ListItemMouseDoubleClicked;

        public void SetListViewType(ListViewType type)
        {
            m_listview.SetListViewType(type);
        }

        /// <summary>
        /// The FDM model-name format uses {0} model, {1} material, {2} raft text, {3} support text
        /// and {4} layer height. The DLP format skips {2} and {3}, so one five-argument
        /// string.Format call serves both. Example: model "cube", material "PLA", raft ",brim",
        /// support ", support", 0.2 gives "cube\r\n\r\nPLA,brim, support\r\nlayer height:0.20mm".
        /// </summary>
        private string m_strModelNameStringFormat_FDM = "{0}\r\n\r\n{1}{2}{3}\r\nlayer height:{4:f2}mm";
        private string m_strModelNameStringFormat_DLP = "{0}\r\n\r\n{1}\r\nlayer height:{4:f2}mm";

        /// <summary>
        /// {0} is length and {1} is weight. The DLP format uses only {1}, so 3.456 and 10.2 give
        /// "3.46m\r\n(10.20g)" for FDM but "10.20g" for DLP.
        /// </summary>
        private string m_strMaterialCostStringFormat_FDM = "{0:f2}m\r\n({1:f2}g)";
        private string m_strMaterialCostStringFormat_DLP = "{1:f2}g";
        /// <summary>
        /// A call with a different number of names than the header list holds is ignored without
        /// any change. On a match, texts are replaced by position and the panel is repainted.
        /// </summary>
        public void SetColumnText(params string[] strColumnName)
        {
            if (strColumnName.Length != this.m_ColumnDataList.Count) { return; }
            for (int i = 0; i < strColumnName.Length; i++) { this.m_ColumnDataList[i].Text = strColumnName[i]; }
            this.m_ColumnPanel.Invalidate();
        }

        /// <summary>
        /// Creates the header panel and the inner list, both docked to the top. It wires their
        /// events, then fixes their z-order so the panel sits above the list.
        /// </summary>
        private void SetDefaultLayout()
        {
            this.m_ColumnPanel = new Panel();
            this.m_ColumnPanel.Location = new Point(0, 0);
            this.m_ColumnPanel.Dock = DockStyle.Top;
            this.m_ColumnPanel.Size = new Size(this.Width, this.m_nColumnHeight);
            this.m_ColumnPanel.Paint += new PaintEventHandler(m_ColumnPanel_Paint);
            this.m_ColumnPanel.MouseDown += new MouseEventHandler(m_ColumnPanel_MouseDown);
            this.m_ColumnPanel.MouseUp += new MouseEventHandler(m_ColumnPanel_MouseUp);
            this.m_ColumnPanel.Resize += new EventHandler(m_ColumnPanel_Resize);

            // Panel.DoubleBuffered is protected, so reflection sets it on this one instance to
            // reduce flicker while the headers are repainted.
            typeof(Panel)
                  .InvokeMember("DoubleBuffered",
                      BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty,
                      null, m_ColumnPanel, new object[] { true }
                  );

            this.Controls.Add(this.m_ColumnPanel);

            //m_Listview Setting
            this.m_listview = new HyCustomListView();
            // Location and Size are starting values only. With Dock set to Top, layout positions
            // the list by z-order, and its height is this control's height minus the header strip.
            this.m_listview.Location = new Point(0, this.m_ColumnPanel.Bottom + 1);
            this.m_listview.Dock = DockStyle.Top;
            this.m_listview.Size = new Size(this.Width, this.Height - this.m_ColumnPanel.Height);
            this.m_listview.Scrollable = true;
            this.m_listview.Resize += new EventHandler(m_listview_Resize);
            this.m_listview.ListItemMouseDoubleClicked += new EventHandler<HyCustomListItemEArgs>(m_listview_ListItemMouseDoubleClicked);
            this.Controls.Add(this.m_listview);


            // Controls.Add appends, so the panel starts at index 0 and the list at index 1.
            // Docking lays out the higher index first. Moving the panel to the list's index puts
            // the panel first, so it takes the top edge and the list docks directly beneath it.
            // The Contains check always passes here, since the list was just added.
            int nOrder = 0;
            if (this.Controls.Contains(this.m_listview))
            {
                nOrder = this.Controls.IndexOf(this.m_listview);
            }
            this.Controls.SetChildIndex(this.m_ColumnPanel, nOrder);
        }

        /// <summary>
        /// Re-lays out all six headers left to right using fractions 0.07, 0.20, 0.28, 0.15, 0.12
        /// and 0.18 of this control's width, which sum to 1.00. Truncation can leave a few pixels
        /// unused. At width 528 the widths are 36, 105, 147, 79, 63 and 95, totalling 525. Each
        /// header keeps its Top and Height, and Width and Bounds.Width are set to the same value.
        /// </summary>
        void m_ColumnPanel_Resize(object sender, EventArgs e)
        {
            int x = 0;
            this.m_ColumnDataList[0].Width = (int)(this.Width * 0.07);
            this.m_ColumnDataList[0].Bounds = new Rectangle(x, this.m_ColumnDataList[0].Bounds.Top, (int)(this.Width * 0.07), this.m_ColumnDataList[0].Bounds.Height);
            x += this.m_ColumnDataList[0].Width;
            this.m_ColumnDataList[1].Width = (int)(this.Width * 0.20);
            this.m_ColumnDataList[1].Bounds = new Rectangle(x, this.m_ColumnDataList[1].Bounds.Top, (int)(this.Width * 0.20), this.m_ColumnDataList[1].Bounds.Height);
            x += this.m_ColumnDataList[1].Width;
            this.m_ColumnDataList[2].Width = (int)(this.Width * 0.28);
            this.m_ColumnDataList[2].Bounds = new Rectangle(x, this.m_ColumnDataList[2].Bounds.Top, (int)(this.Width * 0.28), this.m_ColumnDataList[2].Bounds.Height);
            x += this.m_ColumnDataList[2].Width;
            this.m_ColumnDataList[3].Width = (int)(this.Width * 0.15);
            this.m_ColumnDataList[3].Bounds = new Rectangle(x, this.m_ColumnDataList[3].Bounds.Top, (int)(this.Width * 0.15), this.m_ColumnDataList[3].Bounds.Height);
            x += this.m_ColumnDataList[3].Width;
            this.m_ColumnDataList[4].Width = (int)(this.Width * 0.12);
            this.m_ColumnDataList[4].Bounds = new Rectangle(x, this.m_ColumnDataList[4].Bounds.Top, (int)(this.Width * 0.12), this.m_ColumnDataList[4].Bounds.Height);
            x += this.m_ColumnDataList[4].Width;
            this.m_ColumnDataList[5].Width = (int)(this.Width * 0.18);
            this.m_ColumnDataList[5].Bounds = new Rectangle(x, this.m_ColumnDataList[5].Bounds.Top, (int)(this.Width * 0.18), this.m_ColumnDataList[5].Bounds.Height);

            this.m_ColumnPanel.Invalidate();
        }

        void m_listview_Resize(object sender, EventArgs e)
        {

        }

        void m_listview_ListItemMouseDoubleClicked(object sender, HyCustomListItemEArgs e)
        {
            if (this.ListItemMouseDoubleClicked != null)
            {
                this.ListItemMouseDoubleClicked(this, e);
            }
        }

       /// <summary>
       /// Every header under the release point that is Sortable flips between Ascending and
       /// Descending and raises ColumnHeaderClicked. This does not check whether the press began on
       /// that header. Afterwards the pressed flag is cleared on every header and the panel is
       /// repainted.
       /// </summary>
       void m_ColumnPanel_MouseUp(object sender, MouseEventArgs e)
        {
            foreach (CustomHeaderData clm in m_ColumnDataList)
            {
                if (clm.Bounds.Contains(e.X, e.Y) && clm.HeaderType == CustomHeaderType.Sortable)
                {
                    // A Sortable header's Data must be a boxed SortingOrder; anything else fails
                    // this cast.
                    if ((SortingOrder)clm.Data == SortingOrder.Ascending)
                    {
                        clm.Data = SortingOrder.Descending;
                    }
                    else
                    {
                        clm.Data = SortingOrder.Ascending;
                    }

                    HyCustomListHeaderClickedEArgs evnt = new HyCustomListHeaderClickedEArgs((SortingOrder)clm.Data, 5);
                    if (this.ColumnHeaderClicked != null)
                    {
                        this.ColumnHeaderClicked(this, evnt);
                    }
                }
                clm.IsMouseDown = false;

            }
            this.m_ColumnPanel.Invalidate();

        }
        
        /// <summary>
        /// Marks only the headers containing the press point as pressed; DrawColumn then fills them
        /// with the selected gradient.
        /// </summary>
        void m_ColumnPanel_MouseDown(object sender, MouseEventArgs e)
        {

            foreach (CustomHeaderData clm in m_ColumnDataList)
            {
                if (clm.Bounds.Contains(e.X, e.Y))
                {
                    clm.IsMouseDown = true;
                }
                else { clm.IsMouseDown = false; }
            }

            this.m_ColumnPanel.Invalidate();
        }

        /// <summary>
        /// Headers are painted in list order, then the border rectangle is drawn. Width-1 and
        /// Height-1 keep the right and bottom edges inside the drawable area.
        /// </summary>
        void m_ColumnPanel_Paint(object sender, PaintEventArgs e)
        {
            foreach (CustomHeaderData clm in m_ColumnDataList)
            {
                DrawColumn(clm, e.Graphics);
            }

            //list view와 맞닿는 가장자리에 border를 그림.
            e.Graphics.DrawRectangle(new Pen(m_clBorderolor), ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
        }


        /// <summary>
        /// Rebuilds the six default headers from the current Width, each starting at the previous
        /// header's right edge with Top 0 and Height 50. Only "date" is Sortable. Each constructor
        /// receives the width, which is copied into Bounds, so both stay equal.
        /// </summary>
        private void MakeDefaultColumn()
        {
            // Clearing first means a repeated call replaces the headers instead of adding a second
            // set.
            m_ColumnDataList.Clear();
     
            int nHeight = m_nColumnHeight;

            int nPosX = 0;
            CustomHeaderData clmData = new CustomHeaderData("no.", CustomHeaderType.Default, null, (int)(this.Width * 0.07));
            clmData.Bounds = new Rectangle(nPosX, 0, (int)(this.Width * 0.07), clmData.Height);
            m_ColumnDataList.Add(clmData);
            nPosX += clmData.Width;
            if (nHeight < clmData.Height)
            {
                nHeight = clmData.Height;
            }

            clmData = new CustomHeaderData("preview", CustomHeaderType.Default, null, (int)(this.Width * 0.20));
            clmData.Bounds = new Rectangle(nPosX, 0, clmData.Width, clmData.Height);
            m_ColumnDataList.Add(clmData);
            nPosX += clmData.Width;
            if (nHeight < clmData.Height)
            {
                nHeight = clmData.Height;
            }

            clmData = new CustomHeaderData("name", CustomHeaderType.Default, null, (int)(this.Width * 0.28));
            clmData.Bounds = new Rectangle(nPosX, 0, clmData.Width, clmData.Height);
            m_ColumnDataList.Add(clmData);
            nPosX += clmData.Width;
            if (nHeight < clmData.Height)
            {
                nHeight = clmData.Height;
            }

            clmData = new CustomHeaderData("filament\r\ncost", CustomHeaderType.Default, null, (int)(this.Width * 0.15));
            clmData.Bounds = new Rectangle(nPosX, 0, clmData.Width, clmData.Height);
            m_ColumnDataList.Add(clmData);
            nPosX += clmData.Width;
            if (nHeight < clmData.Height)
            {
                nHeight = clmData.Height;
            }

            clmData = new CustomHeaderData("elapsed\r\ntime", CustomHeaderType.Default, null, (int)(this.Width * 0.12));
            clmData.Bounds = new Rectangle(nPosX, 0, clmData.Width, clmData.Height);
            m_ColumnDataList.Add(clmData);
            nPosX += clmData.Width;
            if (nHeight < clmData.Height)
            {
                nHeight = clmData.Height;
            }

            // The date header starts as Descending, so the first click switches it to Ascending.
            clmData = new CustomHeaderData("date", CustomHeaderType.Sortable, SortingOrder.Descending, (int)(this.Width * 0.18));
            clmData.Bounds = new Rectangle(nPosX, 0, clmData.Width, clmData.Height);
            m_ColumnDataList.Add(clmData);
            if (nHeight < clmData.Height)
            {
                nHeight = clmData.Height;
            }

        }

        /// <summary>
        /// Paints one header in the panel's coordinates. Each header is filled with a vertical
        /// gradient, normal or pressed. It gets an optional shadow line along the bottom and right
        /// edges, a left border line and centered text. Sortable headers also get an order triangle
        /// just right of the text.
        /// </summary>
        private void DrawColumn(CustomHeaderData cl, Graphics g)
        {
            if (this.m_ThemeSet == null) { return; }
            g.InterpolationMode = InterpolationMode.High;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Center;


            if (cl.IsMouseDown)
            {
                // The gradient runs from y 0 to the header height, which matches the fill area
                // because every header's Top is 0.
                LinearGradientBrush bg = new LinearGradientBrush(
                    new Point(0, 0),
                    new Point(0, cl.Bounds.Height),
                    this.m_ThemeSet.Header_BackColor_Selected_Start,
                    this.m_ThemeSet.Header_BackColor_Selected_End);

                g.FillRectangle(bg, cl.Bounds);
            }
            else
            {
                LinearGradientBrush bg = new LinearGradientBrush(
                    new Point(0, 0),
                    new Point(0, cl.Bounds.Height),
                    this.m_ThemeSet.Header_BackColor_Normal_Start,
                    this.m_ThemeSet.Header_BackColor_Normal_End);

                g.FillRectangle(bg, cl.Bounds);

            }

            Pen borderBottom = new Pen(this.m_ThemeSet.Header_Border_ShadowColor);

            Pen borderLeft = new Pen(this.m_ThemeSet.Header_Border_Color);

            // Color.Empty in the theme means "no shadow", so the bottom and right shadow line is
            // skipped.
            if (this.m_ThemeSet.Header_Border_ShadowColor != Color.Empty)
            {
                g.DrawLines(borderBottom,
                    new Point[]
                    {
                        new Point(cl.Bounds.Left, cl.Bounds.Bottom-1),
                        new Point(cl.Bounds.Right-1, cl.Bounds.Bottom - 1),
                        new Point(cl.Bounds.Right-1, cl.Bounds.Top)
                    });
            }

            // When the shadow row is drawn at Bottom-1, the left border stops at Bottom-2 so the
            // two lines do not overlap. Without a shadow, the border reaches Bottom-1.
            if (this.m_ThemeSet.Header_Border_ShadowColor != Color.Empty)
            {
                g.DrawLines(borderLeft,
                    new Point[]
                    {
                        new Point(cl.Bounds.Left, cl.Bounds.Top),
                        new Point(cl.Bounds.Left, cl.Bounds.Bottom -2)
                    });

            }
            else
            {
                g.DrawLines(borderLeft,
                    new Point[]
                    {
                        new Point(cl.Bounds.Left, cl.Bounds.Top),
                        new Point(cl.Bounds.Left, cl.Bounds.Bottom -1)
                    });

            }

            g.DrawString(cl.Text,
                   this.Font,
                   new SolidBrush(this.m_ThemeSet.Header_Font_Color),
                   cl.Bounds, sf);

            // The text is centered, so its right edge is at Bounds.X + (Width + textWidth) / 2;
            // the order triangle is placed relative to that point.
            SizeF textSize = MeasureTextSize(cl.Text, g);
            switch (cl.HeaderType)
            {
                case CustomHeaderType.Default:
                    break;
                case CustomHeaderType.Sortable:

                    if ((SortingOrder)cl.Data == SortingOrder.Ascending)
                    {
                        // The triangle spans 3 to 9 pixels past the text's right edge and is drawn
                        // only if that fits inside the header. Example: width 95, text 30 gives
                        // 125 / 2 + 9 = 71 < 95, so it spans X+65 to X+71 with its tip at X+68. In
                        // Ascending, the flat side is at height/2-3 and the tip at height/2+3 (22
                        // and 28 for a 50-pixel header).
                        if ((cl.Bounds.Width + (int)textSize.Width) / 2 + 9 < cl.Bounds.Width)
                        {
                            Brush b = new SolidBrush(this.m_ThemeSet.Header_Column_OrderMark_Color);
                            g.FillPolygon(
                                b,
                                 new Point[]
                                        {
                                            new Point(
                                                cl.Bounds.X + (cl.Bounds.Width + (int)textSize.Width) / 2 + 3,
                                                cl.Bounds.Height/2 - 3),
                                            new Point(
                                                cl.Bounds.X + (cl.Bounds.Width + (int)textSize.Width)/2 + 9,
                                                cl.Bounds.Height/2 - 3),
                                            new Point(
                                                cl.Bounds.X + (cl.Bounds.Width + (int)textSize.Width) /2 + 6,
                                                cl.Bounds.Height/2 + 3)
                                        });

                            // A one-pixel shadow line along the left slanted edge of the triangle.
                            Pen p = new Pen(this.m_ThemeSet.Header_Column_OrderMark_ShadowColor);

                            g.DrawLine(p, new Point(cl.Bounds.X + (cl.Bounds.Width + (int)textSize.Width) / 2 + 2, cl.Bounds.Height / 2 - 2),
                                          new Point(cl.Bounds.X + (cl.Bounds.Width + (int)textSize.Width)/2 + 5, cl.Bounds.Height/2 + 3));
                        }
                    }
                    else
                    {
                        // Same fit test as the Ascending case. Here the flat side is at height/2+3
                        // and the tip at height/2-3, so the triangle is flipped vertically.
                        if ((cl.Bounds.Width + (int)textSize.Width) / 2 + 9 < cl.Bounds.Width)
                        {
                            Brush b = new SolidBrush(this.m_ThemeSet.Header_Column_OrderMark_Color);
                            g.FillPolygon(
                                b,
                                 new Point[]
                                        {
                                            new Point(
                                                cl.Bounds.X + (cl.Bounds.Width + (int)textSize.Width) / 2 + 3,
                                                cl.Bounds.Height/2 + 3),
                                            new Point(
                                                cl.Bounds.X + (cl.Bounds.Width + (int)textSize.Width) /2 + 9,
                                                cl.Bounds.Height/2 + 3),
                                            new Point(
                                                cl.Bounds.X + (cl.Bounds.Width + (int)textSize.Width) /2 + 6,
                                                cl.Bounds.Height/2 - 3)
                                        });

                            Pen p = new Pen(this.m_ThemeSet.Header_Column_OrderMark_ShadowColor);

                            g.DrawLine(p, new Point(cl.Bounds.X + (cl.Bounds.Width + (int)textSize.Width) / 2 + 7, cl.Bounds.Height / 2 - 2),
                                            new Point(cl.Bounds.X + (cl.Bounds.Width + (int)textSize.Width) / 2 + 9, cl.Bounds.Height / 2 + 2));


                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Measures with the same Font that DrawString uses, so the triangle offset matches the
        /// painted text.
        /// </summary>
        private SizeF MeasureTextSize(string strText, Graphics g)
        {
            return g.MeasureString(strText, this.Font);
        }
        
        /// <summary>
        /// Replaces all list items with one item per table row. An empty table leaves the list
        /// cleared. BeginUpdate and EndUpdate hold off repainting while rows are added. Each row
        /// needs the columns PrintImage, UseRaft, PlatformAdhesion, UseSupport, ModelName,
        /// MaterialName, LayerThickness, MaterialCostLength, MaterialCostWeight, ElapsedTime and
        /// PrintDate. The row's first column becomes the item Tag.
        /// </summary>
        public void LoadRowDataItemFromDataTable(DataTable dt)
        {
            m_listview.Items.Clear();
            if (dt.Rows.Count > 0)
            {
                m_listview.BeginUpdate();
                ArrayList arrlist = null;
                ListViewItem item = null;
                DataRow dr = null;
                Bitmap printImage = null;
                string strSubItemString = string.Empty;
                string strStringFormat = string.Empty;
                string strCostFormat = string.Empty;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dr = dt.Rows[i];

                    arrlist = new ArrayList();
                    arrlist.Add((i + 1).ToString());                                                        //index
                    // PrintImage must hold a byte array; a DBNull value fails the cast.
                    printImage = (Bitmap)WinUtil.ByteToImage((byte[])dr["PrintImage"]);
                    arrlist.Add(printImage);                                                                //preview

                    #region 3d model name string 생성

                    string strRaft = string.Empty;
                    string strSupport = string.Empty;

                    // The format is chosen from the globally selected device, not from any value
                    // in the row. For SLA and other methods, neither format string is assigned, so
                    // both keep their prior values (empty at the start).
                    switch ((HyExtentions.GetPrintingMethod(HyOptionManager.GetInstance().PrintSetting.SelectedDevice)))
                    {
                        case Ralrabex.ThirdParty.Util.HyPrintingMethod.DLP:
                            strStringFormat = m_strModelNameStringFormat_DLP;
                            strCostFormat = m_strMaterialCostStringFormat_DLP;
                            break;
                        case Ralrabex.ThirdParty.Util.HyPrintingMethod.FDM:
                            strStringFormat = this.m_strModelNameStringFormat_FDM;
                            strCostFormat = m_strMaterialCostStringFormat_FDM;

                            // A UseRaft value of exactly 1 appends "," plus the adhesion text; any
                            // other value leaves the raft part empty.
                            strRaft = Convert.ToInt32(dr["UseRaft"]) == 1 ?
                                "," + Convert.ToString(dr["PlatformAdhesion"]) :
                                "";
                            strSupport = Convert.ToInt32(dr["UseSupport"]) == 1 ? ", support" : "";

                            break;
                        case Ralrabex.ThirdParty.Util.HyPrintingMethod.SLA:
                            break;
                        default:
                            break;
                    }


                    strSubItemString = string.Format(strStringFormat,
                        Convert.ToString(dr["ModelName"]),
                        Convert.ToString(dr["MaterialName"]),
                        strRaft,
                        strSupport,
                        Convert.ToSingle(dr["LayerThickness"]));

                    #endregion 3d model name string 생성

                    arrlist.Add(strSubItemString);                                                          //name

                    strSubItemString = string.Format(strCostFormat,
                                                Convert.ToSingle(dr["MaterialCostLength"]),
                                                Convert.ToSingle(dr["MaterialCostWeight"]));
                    arrlist.Add(strSubItemString);                                                          //filament cost

                    TimeSpan t;
                    // If parsing fails, t stays TimeSpan.Zero and shows "00:00". Only the Hours
                    // and Minutes components are shown, so "1.02:30:00" displays as "02:30" with
                    // the day dropped.
                    TimeSpan.TryParse(Convert.ToString(dr["ElapsedTime"]), out t);
                    strSubItemString = string.Format("{0:d2}:{1:d2}", t.Hours, t.Minutes);
                    arrlist.Add(strSubItemString);                                                          //elapsed time

                    strSubItemString = string.Format("{0:yyyy-MM-dd\r\nHH:mm}", Convert.ToDateTime(dr["PrintDate"]));
                    arrlist.Add(strSubItemString);                                                          //date

                    // The second argument is the image key, set to the zero-based row number.
                    item = new ListViewItem(MakeSubItemList(arrlist), i.ToString());
                    item.Tag = Convert.ToInt32(dr[0]);

                    m_listview.Items.Add(item);
                }
                m_listview.EndUpdate();
            }
            m_listview.Invalidate();

        }

        /// <summary>
        /// Wraps each value in a sub-item whose Text is empty. The value, its runtime type and a
        /// key chosen by position travel only in Tag as a ListViewItemData. Positions past 5 get no
        /// key.
        /// </summary>
        private ListViewItem.ListViewSubItem[] MakeSubItemList(ArrayList arrlist)
        {
            ListViewItem.ListViewSubItem[] subItems = new ListViewItem.ListViewSubItem[arrlist.Count];
            ListViewItem.ListViewSubItem Subitem = null;
            ListViewItemData listItemdata = null;

            for (int i = 0; i < arrlist.Count; i++)
            {
                Subitem = new ListViewItem.ListViewSubItem();
                listItemdata = new ListViewItemData();

                listItemdata.m_DataType = arrlist[i].GetType();
                listItemdata.m_Data = arrlist[i];

                switch (i)
                {
                    case 0:
                        listItemdata.m_strKey = "index";
                        break;
                    case 1:
                        listItemdata.m_strKey = "preview";
                        break;
                    case 2:
                        listItemdata.m_strKey = "name";
                        break;
                    case 3:
                        listItemdata.m_strKey = "filamentcost";
                        break;
                    case 4:
                        listItemdata.m_strKey = "elapsedtime";
                        break;
                    case 5:
                        listItemdata.m_strKey = "date";
                        break;
                    default:
                        break;
                }
                Subitem.Text = "";
                Subitem.Tag = listItemdata;
                subItems[i] = Subitem;
            }

            return subItems;
        }

        /// <summary>
        /// Reloads every theme value and passes the set to the inner list. It does not invalidate
        /// the header panel, so new header colors appear on its next paint.
        /// </summary>
        public void UpdateTheme()
        {
            this.m_ThemeSet = HyMiretoConstant.Theme.PRINT_HISTORY_THEME_COLORSET;
            this.m_bUseGradientHeaderColor = HyMiretoConstant.Theme.PRINT_HISTORY_USE_GRADIENT_HEADER_COLOR;
            this.m_clBorderolor = HyMiretoConstant.Theme.PRINT_HISTORY_USE_LIST_VIEW_BORDER_COLOR;
            this.m_listview.UpdateTheme(this.m_ThemeSet);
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
            this.SuspendLayout();
            // 
            // HyListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HyListView";
            this.Size = new System.Drawing.Size(528, 622);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One header cell: its caption, whether it is Sortable, its sort state in Data, its
        /// rectangle in panel coordinates, its width and its pressed flag. Callers keep Width equal
        /// to Bounds.Width.
        /// </summary>
        public class CustomHeaderData
        {
            public bool IsMouseDown
            {
                get { return m_bIsMouseDownState; }
                set { m_bIsMouseDownState = value; }
            }
            public int Height
            {
                get { return this.m_nHeight; }
                set { this.m_nHeight = value; }
            }
            public int Width
            {
                get { return this.m_nWidth; }
                set { this.m_nWidth = value; }
            }
            public Rectangle Bounds
            {
                get { return this.m_rtBounds; }
                set { this.m_rtBounds = value; }
            }
            public CustomHeaderType HeaderType
            {
                get { return this.m_HeaderType; }
                set { this.m_HeaderType = value; }
            }
            public object Data
            {
                get { return this.m_Data; }
                set { this.m_Data = value; }
            }
            public string Text
            {
                get { return this.m_strText; }
                set { this.m_strText = value; }
            }
            #region Attributes

            private string m_strText = string.Empty;
            private int m_nHeight = 50;           
            ////////////////////////////////////////            
            private CustomHeaderType m_HeaderType;
            private object m_Data; //Sortable이면 SortingOrder 타입
            ////////////////////////////////////////
            private Rectangle m_rtBounds;
            private int m_nWidth;
            ////////////////////////////////////////
            private bool m_bIsMouseDownState;
            #endregion

            public CustomHeaderData()
            {
            }

            /// <summary>
            /// A non-null order is unboxed as SortingOrder, so any other type throws here. A null
            /// order leaves Data null, which suits Default headers because only Sortable ones cast
            /// Data.
            /// </summary>
            public CustomHeaderData(string strText, CustomHeaderType headerType, object order, int nWidth)
            {
                this.m_strText = strText;
                this.m_HeaderType = headerType;
                if (order != null)
                {
                    this.m_Data = (SortingOrder)order;
                }
                else { this.m_Data = order; }
                this.m_nWidth = nWidth;
            }
        }
    }
}
