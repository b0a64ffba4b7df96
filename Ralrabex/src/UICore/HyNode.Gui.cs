/*
 * Draws an editable side view of a support as three stacked four-sided shapes (top, bridge and
 * bottom) bounded by four horizontal edges, and turns pointer drags on each edge's tag into
 * changes of that edge's width or of the heights. HandleTouchEvent sends press, move and release
 * to the OnMouse methods, which hit-test the four tag rectangles and set the selected, hovered and
 * dragged element. Dragging changes the public size properties, and each setter clamps the value,
 * stores it scaled and calls Update. Update rebuilds every point, rectangle and polygon only while
 * m_Dirty is set, and RenderNode paints from that cached geometry. EventElementChanged reports
 * drag progress and the final release.
 */
using System;
using System.Drawing;

namespace Ralrabex.UICore
{
	/// <summary>
	/// Sizes are held as ints in scaled drawing units (value times
	/// HySupportManager.SUPPORT_SHAPE_FACT), and the float properties divide the factor back out,
	/// so values round-trip only to the nearest scaled unit.
	/// </summary>
	public class HySupportShape : HyNode
	{
		/// <summary>
		/// Raised from HandleTouchEvent with the current state while an element is dragged, and
		/// from the ControlElement setter with UP when the drag ends.
		/// </summary>
		public HyEventElementChanged EventElementChanged;

		#region static

		/// <summary>
		/// Drawing colour goes by priority: a dragged or hovered part is red, a selected part uses
		/// SELECTED_COLOR, and any other part uses DEFAULT_COLOR.
		/// </summary>
		static Color SELECTED_COLOR = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.MANUAL_SUPPORT_SELECTED_COLOR;
		static Color FOCUS_COLOR = Color.Red;
		static Color DEFAULT_COLOR = Velvovik.WinFormsUI.Profile.HyMiretoConstant.Theme.MANUAL_SUPPORT_NORMAL_COLOR;

		#endregion static

		/// <summary>
		/// Horizontal inset of the left-hand tags from x = 0, and of the right-hand tags from the
		/// node's right edge.
		/// </summary>
		int PADDING_X = 45;
		/// <summary>
		/// Half of INFO_TAG_HEIGHT, so each tag is centred vertically on its edge line.
		/// </summary>
		int PADDING_Y = 15;
		int INFO_TAG_HEIGHT = 30;
		/// <summary>
		/// Set in the constructor from the width of the empty-arrow image.
		/// </summary>
		int INFO_TAG_WIDTH;

		float LINE_WIDTH = 1.5f;

		/// <summary>
		/// Limits for the four edge widths, in unscaled units, applied by their setters.
		/// </summary>
		float MIN_RADIUS_VALUE = 0.1f;
		float MAX_RADIUS_VALUE = 10.0f;

		/// <summary>
		/// HeightTop and HeightBottom are held to this range, while Height has only the lower
		/// limit.
		/// </summary>
		float MIN_EDGE_VALUE = 0.5f;
		float MAX_EDGE_VALUE = 5.0f;

		/// <summary>
		/// Converts pixels of drag into unscaled size units: 20 pixels change a width by 1.0.
		/// </summary>
		float MOUSE_MOVE_FACT =  0.05f;

		/// <summary>
		/// Starts true so that the constructor's Update builds the geometry. Update clears it after
		/// rebuilding.
		/// </summary>
		bool m_Dirty = true;

		//Drawing Resource
		Point m_PrevPoint = new Point(0, 0);
		/// <summary>
		/// Midpoint of the node's bounds. All four edges are centred on its X.
		/// </summary>
		Point m_Center;

		/// <summary>
		/// For each edge, 1 is the left endpoint and 2 the right one. The rectangle is that edge's
		/// tag, used both for drawing and for hit tests.
		/// </summary>
		Point m_TopTop1,	m_TopTop2;
		Rectangle m_TopTopRect;

		Point m_TopBottom1, m_TopBottom2;
		Rectangle m_TopBottomRect;

		Point m_BottomTop1, m_BottomTop2;
		Rectangle m_BottomTopRect;

		Point m_BottomBottom1, m_BottomBottom2;
		Rectangle m_BottomBottomRect;

		/// <summary>
		/// Each "radius" is the full length of an edge, since Update places its endpoints at center
		/// ± radius/2.
		/// </summary>
		int m_TopTopRadius;
		int m_TopBottomRadius;
		int m_BottomTopRadius;
		int m_BottomBottomRadius;
		int m_Height;
		int m_HeightTop;
		int m_HeightBottom;
		int m_GapToModel;

		/// <summary>
		/// Each path is a quadrilateral running left-right along its upper edge, then right-left
		/// along its lower edge, so it does not cross itself.
		/// </summary>
		Point[] m_TopPath;
		Point[] m_MiddlePath;
		Point[] m_BottomPath;

		Font m_Font;
		StringFormat m_StringFormat;

		/// <summary>
		/// Selected is set on press and is not cleared on release. Focused is the tag under the
		/// pointer while nothing is dragged. Control is the tag being dragged.
		/// </summary>
		HySupportShapeElement m_SelectedElement = HySupportShapeElement.NONE;
		HySupportShapeElement m_FocusedElement = HySupportShapeElement.NONE;
		HySupportShapeElement m_ControlElement = HySupportShapeElement.NONE;

		/// <summary>
		/// The H images are used only by the bottom-bottom element, which responds to horizontal
		/// drags alone.
		/// </summary>
		Image m_ImgControlBox_Empty;
		Image m_ImgControlBox_Normal;
		Image m_ImgControlBox_Active;
		Image m_ImgControlBox_Focused;
		Image m_ImgControlBoxH_Normal;
		Image m_ImgControlBoxH_Active;
		Image m_ImgControlBoxH_Focused;

		Ralrabex.Engine3D.Model3D.AXIS m_Axis = Ralrabex.Engine3D.Model3D.AXIS.NONE;
		/// <summary>
		/// Horizontal pixel offset of each tag during its drag, so the tag follows the pointer.
		/// Only X changes, and the ControlElement setter zeroes it on release.
		/// </summary>
		Point m_DeltaTopTop;
		Point m_DeltaTopBottom;
		Point m_DeltaBottomTop;
		Point m_DeltaBottomBottom;

		/// <summary>
		/// Ends a drag when it changes from an element to NONE: that element's tag offset is
		/// cleared, the geometry is rebuilt and listeners get UP. Any other change is only stored.
		/// </summary>
		HySupportShapeElement ControlElement
		{
			get { return m_ControlElement; }
			set
			{
				if (m_ControlElement != HySupportShapeElement.NONE && value == HySupportShapeElement.NONE)
				{
					switch (m_ControlElement)
					{
						case HySupportShapeElement.TOP_TOP:
							m_DeltaTopTop = new Point();
							break;   
								  
						case HySupportShapeElement.TOP_BOTTOM:
							m_DeltaTopBottom = new Point();
							break;   
								  
						case HySupportShapeElement.BOTTOM_TOP:
							m_DeltaBottomTop = new Point();
							break;   
								  
						case HySupportShapeElement.BOTTOM_BOTTOM:
							m_DeltaBottomBottom = new Point();
							break;
					}
					// The tag offset changed, so the rectangles must be rebuilt even if nothing
					// else did.
					m_Dirty = true;
					Update();

					// The event runs before the assignment below, so m_ControlElement still names
					// the released element.
					if (EventElementChanged != null)
						EventElementChanged(this, m_ControlElement, HyTouchState.UP);
				}
				m_ControlElement = value;
			}
		}

		/// <summary>
		/// The setter marks geometry dirty only when the hovered element actually changes, then
		/// calls Update.
		/// </summary>
		HySupportShapeElement FocusElement
		{
			get { return m_FocusedElement; }
			set
			{
				if (m_FocusedElement != value)
					m_Dirty = true;
				else
					m_Dirty = false;

				m_FocusedElement = value;
				Update();
			}
		}

		/// <summary>
		/// Scales the given unscaled sizes, prepares the font and loads the tag images from the
		/// icon directory. It finishes with Update, which builds the geometry because m_Dirty
		/// starts true.
		/// </summary>
		public HySupportShape(HyToolBarManager oContext,
			float fTopTop, float fTopBottom, float fBottomTop, float fBottomBottom, float fHeight, float fTopHeight, float fBottomHeight)
			: base(oContext)
		{
			Visible = true;
		
			// The constructor truncates when scaling, while the property setters round, so the
			// same value can be stored one unit lower here.
			m_GapToModel = (int)(HySupportManager.SUPPORT_Z_DISTANCE * HySupportManager.SUPPORT_SHAPE_FACT);
			m_TopTopRadius = (int)(fTopTop * HySupportManager.SUPPORT_SHAPE_FACT);
			m_TopBottomRadius = (int)(fTopBottom * HySupportManager.SUPPORT_SHAPE_FACT);
			m_BottomTopRadius = (int)(fBottomTop * HySupportManager.SUPPORT_SHAPE_FACT);
			m_BottomBottomRadius = (int)(fBottomBottom * HySupportManager.SUPPORT_SHAPE_FACT);
			m_Height = (int)(fHeight * HySupportManager.SUPPORT_SHAPE_FACT);
			m_HeightTop = (int)(fTopHeight * HySupportManager.SUPPORT_SHAPE_FACT);
			m_HeightBottom = (int)(fBottomHeight * HySupportManager.SUPPORT_SHAPE_FACT);
			
			
			m_Font = new Font(HyFontManager.GetInstance().GetFontFamily(), 8.0f, FontStyle.Regular);
			m_StringFormat = new StringFormat();
			m_StringFormat.Alignment = StringAlignment.Center;
			m_StringFormat.LineAlignment = StringAlignment.Center;


			// Each image is loaded only if its file exists. A missing file leaves that field null.
			string strResDir = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, 
				Velvovik.WinFormsUI.Profile.HyMiretoConstant.RESOURCE_ICON_MANUAL_SUPPORT_DIR);
			string strPath;
			strPath = System.IO.Path.Combine(strResDir, "noneArrow.png");
			if (System.IO.File.Exists(strPath))
			{
				m_ImgControlBox_Empty = Bitmap.FromFile(strPath);
			}
			strPath = System.IO.Path.Combine(strResDir, "4DirArrow.png");
			if (System.IO.File.Exists(strPath))
			{
				m_ImgControlBox_Normal = Bitmap.FromFile(strPath);
			}
			strPath = System.IO.Path.Combine(strResDir, "4DirArrow_focused.png");
			if (System.IO.File.Exists(strPath))
			{
				m_ImgControlBox_Focused = Bitmap.FromFile(strPath);
			}
			strPath = System.IO.Path.Combine(strResDir, "4DirArrow_active.png");
			if (System.IO.File.Exists(strPath))
			{
				m_ImgControlBox_Active = Bitmap.FromFile(strPath);
			}
			strPath = System.IO.Path.Combine(strResDir, "horzArrow.png");
			if (System.IO.File.Exists(strPath))
			{
				m_ImgControlBoxH_Normal = Bitmap.FromFile(strPath);
			}
			strPath = System.IO.Path.Combine(strResDir, "horzArrowFocused.png");
			if (System.IO.File.Exists(strPath))
			{
				m_ImgControlBoxH_Focused = Bitmap.FromFile(strPath);
			}
			strPath = System.IO.Path.Combine(strResDir, "horzArrowActive.png");
			if (System.IO.File.Exists(strPath))
			{
				m_ImgControlBoxH_Active = Bitmap.FromFile(strPath);
			}
			// Tag width comes from the empty-arrow image, so that file has to be present.
			INFO_TAG_WIDTH = m_ImgControlBox_Empty.Width;
			Update();
		}
		
		/// <summary>
		/// Setting the value clamps it to 0.1–10.0, marks the shape dirty only if it differs from
		/// the current value, stores it rounded and scaled, then calls Update.
		/// </summary>
		public float TopTopRadius
		{
			get
			{
				return m_TopTopRadius / HySupportManager.SUPPORT_SHAPE_FACT;
			}
			set
			{
				if (value < MIN_RADIUS_VALUE) value = MIN_RADIUS_VALUE;
				if (value > MAX_RADIUS_VALUE) value = MAX_RADIUS_VALUE;

				// This compares against the old value before storing. Setting an unchanged value
				// clears m_Dirty, so Update skips the rebuild.
				m_Dirty = !(TopTopRadius == value);
				
				// Rounding means a scaled value of 2.6 is stored as 3, not 2.
				m_TopTopRadius = (int)Math.Round(value * HySupportManager.SUPPORT_SHAPE_FACT);
				Update();
			}
		}

		public float TopBottomRadius
		{
			get
			{
				return m_TopBottomRadius / HySupportManager.SUPPORT_SHAPE_FACT;
			}
			set
			{
				if (value < MIN_RADIUS_VALUE) value = MIN_RADIUS_VALUE;
				if (value > MAX_RADIUS_VALUE) value = MAX_RADIUS_VALUE;

				m_Dirty = !(TopBottomRadius == value);
				
				m_TopBottomRadius = (int)Math.Round(value * HySupportManager.SUPPORT_SHAPE_FACT);
				Update();
			}
		}

		public float BottomTopRadius
		{
			get
			{
				return m_BottomTopRadius / HySupportManager.SUPPORT_SHAPE_FACT;
			}
			set
			{
				if (value < MIN_RADIUS_VALUE) value = MIN_RADIUS_VALUE;
				if (value > MAX_RADIUS_VALUE) value = MAX_RADIUS_VALUE;
				m_Dirty = !(BottomTopRadius == value);
				
				m_BottomTopRadius = (int)Math.Round(value * HySupportManager.SUPPORT_SHAPE_FACT);
				Update();
			}
		}

		public float BottomBottomRadius
		{
			get
			{
				return m_BottomBottomRadius / HySupportManager.SUPPORT_SHAPE_FACT;
			}
			set
			{
				if (value < MIN_RADIUS_VALUE) value = MIN_RADIUS_VALUE;
				if (value > MAX_RADIUS_VALUE) value = MAX_RADIUS_VALUE;
				m_Dirty = !(BottomBottomRadius == value);
				
				m_BottomBottomRadius = (int)Math.Round(value * HySupportManager.SUPPORT_SHAPE_FACT);
				Update();
			}
		}

		/// <summary>
		/// Only the lower bound applies here, so the overall height can grow without limit.
		/// </summary>
		public float Height
		{
			get
			{
				return m_Height / HySupportManager.SUPPORT_SHAPE_FACT;
			}
			set
			{
				if (value < MIN_EDGE_VALUE) value = MIN_EDGE_VALUE;
				m_Dirty = !(Height == value);
				
				m_Height = (int)Math.Round(value * HySupportManager.SUPPORT_SHAPE_FACT);
				Update();
			}
		}

		public float HeightTop
		{
			get
			{
				return m_HeightTop / HySupportManager.SUPPORT_SHAPE_FACT;
			}
			set
			{
				if (value < MIN_EDGE_VALUE) value = MIN_EDGE_VALUE;
				if (value > MAX_EDGE_VALUE) value = MAX_EDGE_VALUE;
				m_Dirty = !(HeightTop == value);
				
				m_HeightTop = (int)Math.Round(value * HySupportManager.SUPPORT_SHAPE_FACT);
				Update();
			}
		}

		public float HeightBottom
		{
			get
			{
				return m_HeightBottom / HySupportManager.SUPPORT_SHAPE_FACT;
			}
			set
			{
				if (value < MIN_EDGE_VALUE) value = MIN_EDGE_VALUE;
				if (value > MAX_EDGE_VALUE) value = MAX_EDGE_VALUE;
				m_Dirty = !(HeightBottom == value);
				
				m_HeightBottom = (int)Math.Round(value * HySupportManager.SUPPORT_SHAPE_FACT);
				Update();
			}
		}
		
		/// <summary>
		/// The gap is capped at HeightTop − 0.5, so the top-top edge stays at least 0.5 above the
		/// top-bottom edge. With HeightTop 2.0 the gap can be at most 1.5. There is no lower bound.
		/// </summary>
		public float GapToModel
		{
			get
			{
				return m_GapToModel / HySupportManager.SUPPORT_SHAPE_FACT;
			}
			set
			{
				if (value > (HeightTop-MIN_EDGE_VALUE)) value = HeightTop - MIN_EDGE_VALUE;
				m_Dirty = !(GapToModel == value);
				
				m_GapToModel = (int)Math.Round(value * HySupportManager.SUPPORT_SHAPE_FACT);
				Update();
			}
		}

		/// <summary>
		/// Rebuilds every edge, tag and polygon from the scaled sizes, but only when m_Dirty is
		/// set. All drawing and hit tests read the results.
		/// </summary>
		void Update()
		{
			if (!m_Dirty) return;

			m_Center = new Point(Location.X + GetWidth() / 2, Location.Y + GetHeight() / 2);

			// Example: Location (0,0), size 300×200, m_Height 120, gap 6, radius 40 gives center
			// (150,100) and the edge from (130,46) to (170,46). The tag rectangle is (45,31,W,30),
			// centred on y = 46. Odd radii lose a pixel to integer halving.
			m_TopTop1 = new Point(m_Center.X - m_TopTopRadius / 2, m_Center.Y - m_Height / 2 + m_GapToModel);
			m_TopTop2 = new Point(m_Center.X + m_TopTopRadius / 2, m_Center.Y - m_Height / 2 + m_GapToModel);
			// Left tags sit at PADDING_X and right tags at width − PADDING_X − tag width. Neither
			// adds Location.X, and both are shifted by the current drag offset.
			m_TopTopRect = new Rectangle(PADDING_X + m_DeltaTopTop.X, m_TopTop1.Y - PADDING_Y + m_DeltaTopTop.Y, INFO_TAG_WIDTH, INFO_TAG_HEIGHT);

			m_TopBottom1 = new Point(m_Center.X - m_TopBottomRadius / 2, m_Center.Y - m_Height / 2 + m_HeightTop);
			m_TopBottom2 = new Point(m_Center.X + m_TopBottomRadius / 2, m_Center.Y - m_Height / 2 + m_HeightTop);
			m_TopBottomRect = new Rectangle(GetWidth() - PADDING_X - INFO_TAG_WIDTH + m_DeltaTopBottom.X, m_TopBottom1.Y-PADDING_Y + m_DeltaTopBottom.Y, INFO_TAG_WIDTH, 
				INFO_TAG_HEIGHT);

			// The bottom edges are measured up from the shape's lower end at center.Y +
			// m_Height/2.
			m_BottomTop1 = new Point(m_Center.X - m_BottomTopRadius / 2, m_Center.Y + m_Height / 2 - m_HeightBottom);
			m_BottomTop2 = new Point(m_Center.X + m_BottomTopRadius / 2, m_Center.Y + m_Height / 2 - m_HeightBottom);
			m_BottomTopRect = new Rectangle(PADDING_X  + m_DeltaBottomTop.X, m_BottomTop1.Y-PADDING_Y + m_DeltaBottomTop.Y,INFO_TAG_WIDTH, INFO_TAG_HEIGHT);

			m_BottomBottom1 = new Point(m_Center.X - m_BottomBottomRadius / 2, m_Center.Y + m_Height / 2);
			m_BottomBottom2 = new Point(m_Center.X + m_BottomBottomRadius / 2, m_Center.Y + m_Height / 2);
			m_BottomBottomRect = new Rectangle(GetWidth() - PADDING_X - INFO_TAG_WIDTH + m_DeltaBottomBottom.X, m_BottomBottom1.Y-PADDING_Y + m_DeltaBottomBottom.Y,INFO_TAG_WIDTH, 
				INFO_TAG_HEIGHT);

			// Top runs from the top-top edge to the top-bottom edge, the bridge from top-bottom to
			// bottom-top, and bottom from bottom-top to bottom-bottom.
			m_TopPath = new Point[4];
			m_TopPath[0] = m_TopTop1; m_TopPath[1] = m_TopTop2; m_TopPath[2] = m_TopBottom2; m_TopPath[3] = m_TopBottom1;
			
			m_MiddlePath = new Point[4];
			m_MiddlePath[0] = m_TopBottom1; m_MiddlePath[1] = m_TopBottom2; m_MiddlePath[2] = m_BottomTop2; m_MiddlePath[3] = m_BottomTop1;

			m_BottomPath = new Point[4];
			m_BottomPath[0] = m_BottomTop1; m_BottomPath[1] = m_BottomTop2; m_BottomPath[2] = m_BottomBottom2; m_BottomPath[3] = m_BottomBottom1;

			m_Dirty = false;
		}
		/// <summary>
		/// Calls Update, so it only rebuilds when m_Dirty is already set.
		/// </summary>
		void Refresh()
		{
			Update();
		}

		/// <summary>
		/// The centre and right-hand tags depend on the node size, so the rebuild is forced.
		/// </summary>
		public override void OnSizeChanged(int width, int height)
		{
			m_Dirty = true;
			Update();
		}

		#region Drawing

		/// <summary>
		/// Wraps the bitmap in a Graphics that is disposed after drawing.
		/// </summary>
		public override void RenderNode(Bitmap oBitmap)
		{
			using (Graphics gpx = Graphics.FromImage(oBitmap))
			{
				RenderNode(gpx);
			}
		}

		/// <summary>
		/// Paints in a fixed order: the two top edges, the bridge, then the two bottom edges. The
		/// selected element may then be drawn a second time over the rest.
		/// </summary>
		public override void RenderNode(Graphics oGraphic)
		{
			if (!Visible) return;

			// Nothing is drawn until Update has built the paths.
			if (m_TopPath == null) return;

			oGraphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			bool bCanDrawTouchRect = false;
			bool bFocused = false;
			bool bTopTopFocused = false;

			// Each Draw call returns true unless its element is the hovered one. When it returns
			// true, bFocused is reset from whether that element is selected, so a later call
			// overwrites an earlier one.
			bCanDrawTouchRect = (this.FocusElement != HySupportShapeElement.TOP_TOP) ? true : false;
			if (DrawTopTopElement(oGraphic, !(this.FocusElement == HySupportShapeElement.TOP_TOP), out bTopTopFocused))
			{
				bFocused = (m_SelectedElement == HySupportShapeElement.TOP_TOP) ? true : false;
			}


			bCanDrawTouchRect |= (this.FocusElement != HySupportShapeElement.TOP_BOTTOM) ? true : false;
			if (DrawTopBottomElement(oGraphic, !(this.FocusElement == HySupportShapeElement.TOP_BOTTOM), bTopTopFocused))
			{
				bFocused = (m_SelectedElement == HySupportShapeElement.TOP_BOTTOM) ? true : false;
			}




			// The bridge is always filled in the default colour and has no tag of its own.
			using (System.Drawing.Brush brush = new SolidBrush(DEFAULT_COLOR))
			{
				//////////BRIDGE
				oGraphic.FillPolygon(brush, m_MiddlePath); 
			}


			bCanDrawTouchRect |= (this.FocusElement != HySupportShapeElement.BOTTOM_TOP) ? true : false;
			if (DrawBottomTopElement(oGraphic, !(this.FocusElement == HySupportShapeElement.BOTTOM_TOP), out bTopTopFocused))
			{
				bFocused = (m_SelectedElement == HySupportShapeElement.BOTTOM_TOP) ? true : false;
			}


			bCanDrawTouchRect |= (this.FocusElement != HySupportShapeElement.BOTTOM_BOTTOM) ? true : false;
			if (DrawBottomBottomElement(oGraphic, !(this.FocusElement == HySupportShapeElement.BOTTOM_BOTTOM), bTopTopFocused))
			{
				bFocused = (m_SelectedElement == HySupportShapeElement.BOTTOM_BOTTOM) ? true : false;
			}

			//Draw_Hot_Element;
			if ((!bCanDrawTouchRect && m_SelectedElement != HySupportShapeElement.NONE) || bFocused)
			{
				// Repeats the selected element's drawing so its fill, edge and tag lie over
				// neighbours painted after it.
				switch (m_SelectedElement)
				{
					case HySupportShapeElement.NONE:
						break;

					case HySupportShapeElement.TOP_TOP:
						DrawTopTopElement(oGraphic, true, out bTopTopFocused);
						break;

					case HySupportShapeElement.TOP_BOTTOM:
						DrawTopBottomElement(oGraphic, true, bTopTopFocused);
						break;

					case HySupportShapeElement.BOTTOM_TOP:
						DrawBottomTopElement(oGraphic, true, out bTopTopFocused);
						break;

					case HySupportShapeElement.BOTTOM_BOTTOM:
						DrawBottomBottomElement(oGraphic, true, bTopTopFocused);
						break;
				}
			}
		}

		/// <summary>
		/// Draws the top-top tag, fills the top polygon, strokes the edge and draws a leader from
		/// the tag's right middle to the edge's left end. bFocused reports whether the element is
		/// dragged or hovered.
		/// </summary>
		bool DrawTopTopElement(Graphics oGraphic, bool bDrawTouchRect, out bool bFocused)
		{
			Color lineColor = DEFAULT_COLOR;

			bFocused = false;

			if (m_ControlElement == HySupportShapeElement.TOP_TOP || m_FocusedElement == HySupportShapeElement.TOP_TOP)
			{
				oGraphic.DrawImage(m_ImgControlBox_Focused, m_TopTopRect.X, m_TopTopRect.Y);

				lineColor = FOCUS_COLOR;
				bFocused = true;
			}
			else if (m_SelectedElement == HySupportShapeElement.TOP_TOP)
			{
				oGraphic.DrawImage(m_ImgControlBox_Active, m_TopTopRect.X, m_TopTopRect.Y);

				lineColor = SELECTED_COLOR;
			}
			else
			{
				oGraphic.DrawImage(m_ImgControlBox_Empty, m_TopTopRect.X, m_TopTopRect.Y);
			}
			using (System.Drawing.Brush brush = new SolidBrush(lineColor))
			{
				oGraphic.FillPolygon(brush, m_TopPath);
			}
			using (System.Drawing.Pen pen = new System.Drawing.Pen(lineColor, LINE_WIDTH))
			{
				oGraphic.DrawLine(pen, m_TopTop1, m_TopTop2);
			}

			using (System.Drawing.Pen pen = new System.Drawing.Pen(lineColor, LINE_WIDTH))
			{
				oGraphic.DrawLine(pen, new Point(m_TopTopRect.Right, m_TopTopRect.Top+ m_TopTopRect.Height/2), m_TopTop1);
			}
			// Returns its argument unchanged. RenderNode uses the value to decide whether to read
			// the selection.
			return bDrawTouchRect;
		}

		/// <summary>
		/// Like DrawTopTopElement, but the leader starts at the tag's left middle. The top polygon
		/// is filled only when bTopTopFocused is false.
		/// </summary>
		bool DrawTopBottomElement(Graphics oGraphic, bool bDrawTouchRect, bool bTopTopFocused)
		{
			Color lineColor = DEFAULT_COLOR;

			if (m_ControlElement == HySupportShapeElement.TOP_BOTTOM || m_FocusedElement == HySupportShapeElement.TOP_BOTTOM)
			{
				oGraphic.DrawImage(m_ImgControlBox_Focused, m_TopBottomRect.X, m_TopBottomRect.Y);

				lineColor = FOCUS_COLOR;
			}
			else if (m_SelectedElement == HySupportShapeElement.TOP_BOTTOM)
			{
				oGraphic.DrawImage(m_ImgControlBox_Active, m_TopBottomRect.X, m_TopBottomRect.Y);

				lineColor = SELECTED_COLOR;
			}
			else
			{
				oGraphic.DrawImage(m_ImgControlBox_Empty, m_TopBottomRect.X, m_TopBottomRect.Y);
			}
			using (System.Drawing.Brush brush = new SolidBrush(lineColor))
			{
				// Skipping the fill keeps the top polygon in the focus colour painted by
				// DrawTopTopElement.
				if (!bTopTopFocused) oGraphic.FillPolygon(brush, m_TopPath);
			}
			using (System.Drawing.Pen pen = new System.Drawing.Pen(lineColor, LINE_WIDTH))
			{
				oGraphic.DrawLine(pen, m_TopBottom1, m_TopBottom2);
			}

			using (System.Drawing.Pen pen = new System.Drawing.Pen(lineColor, LINE_WIDTH))
			{
				oGraphic.DrawLine(pen, new Point(m_TopBottomRect.Left, m_TopBottomRect.Top + m_TopBottomRect.Height / 2), m_TopBottom1);
			}

			return bDrawTouchRect;
		}

		/// <summary>
		/// Same drawing as DrawTopTopElement for the bottom polygon. Unlike it, bFocused is also
		/// set when this element is only selected.
		/// </summary>
		bool DrawBottomTopElement(Graphics oGraphic, bool bDrawTouchRect, out bool bFocused)
		{
			Color lineColor = DEFAULT_COLOR;
			bFocused = false;

			if (m_ControlElement == HySupportShapeElement.BOTTOM_TOP || m_FocusedElement == HySupportShapeElement.BOTTOM_TOP)
			{
				oGraphic.DrawImage(m_ImgControlBox_Focused, m_BottomTopRect.X, m_BottomTopRect.Y);

				lineColor = FOCUS_COLOR;
				bFocused = true;
			}
			else if (m_SelectedElement == HySupportShapeElement.BOTTOM_TOP)
			{
				oGraphic.DrawImage(m_ImgControlBox_Active, m_BottomTopRect.X, m_BottomTopRect.Y);

				lineColor = SELECTED_COLOR;
				bFocused = true;
			}
			else
			{
				oGraphic.DrawImage(m_ImgControlBox_Empty, m_BottomTopRect.X, m_BottomTopRect.Y);
			}

			using (System.Drawing.Brush brush = new SolidBrush(lineColor))
			{
				oGraphic.FillPolygon(brush, m_BottomPath);
			}
			using (System.Drawing.Pen pen = new System.Drawing.Pen(lineColor, LINE_WIDTH))
			{
				oGraphic.DrawLine(pen, m_BottomTop1, m_BottomTop2);
			}

			using (System.Drawing.Pen pen = new System.Drawing.Pen(lineColor, LINE_WIDTH))
			{
				oGraphic.DrawLine(pen, new Point(m_BottomTopRect.Right, m_BottomTopRect.Top + m_BottomTopRect.Height / 2), m_BottomTop1);
			}

			return bDrawTouchRect;
		}

		/// <summary>
		/// Uses the horizontal-arrow images when dragged, hovered or selected. The bottom polygon
		/// is refilled only when bBottomTopFocused is false.
		/// </summary>
		bool DrawBottomBottomElement(Graphics oGraphic, bool bDrawTouchRect, bool bBottomTopFocused)
		{
			Color lineColor = DEFAULT_COLOR;

			if (m_ControlElement == HySupportShapeElement.BOTTOM_BOTTOM || m_FocusedElement == HySupportShapeElement.BOTTOM_BOTTOM)
			{
				oGraphic.DrawImage(m_ImgControlBoxH_Focused, m_BottomBottomRect.X, m_BottomBottomRect.Y);

				lineColor = FOCUS_COLOR;
			}
			else if (m_SelectedElement == HySupportShapeElement.BOTTOM_BOTTOM)
			{
				oGraphic.DrawImage(m_ImgControlBoxH_Active, m_BottomBottomRect.X, m_BottomBottomRect.Y);

				lineColor = SELECTED_COLOR;
			}
			else
			{
				oGraphic.DrawImage(m_ImgControlBox_Empty, m_BottomBottomRect.X, m_BottomBottomRect.Y);
			}
			using (System.Drawing.Brush brush = new SolidBrush(lineColor))
			{
				if (!bBottomTopFocused) oGraphic.FillPolygon(brush, m_BottomPath);
			}
			using (System.Drawing.Pen pen = new System.Drawing.Pen(lineColor, LINE_WIDTH))
			{
				oGraphic.DrawLine(pen, m_BottomBottom1, m_BottomBottom2);
			}

			using (System.Drawing.Pen pen = new System.Drawing.Pen(lineColor, LINE_WIDTH))
			{
				oGraphic.DrawLine(pen, new Point(m_BottomBottomRect.Left, m_BottomBottomRect.Top + m_BottomBottomRect.Height / 2), m_BottomBottom1);
			}

			return bDrawTouchRect;
		}
		#endregion Drawing

		#region Mouse Event

		/// <summary>
		/// Records the press point as the drag origin, selects the tag under it, or NONE if there
		/// is none, and starts dragging it. It returns whether the dragged element changed, which
		/// tells the caller a repaint is needed.
		/// </summary>
		bool OnMouseDown(int x, int y)
		{
			m_PrevPoint = new Point(x, y);

			HySupportShapeElement eControlElelment;
			// Tags are tested in a fixed order, so where rectangles overlap the earlier one wins.
			if (m_TopTopRect.Contains(x, y))
			{
				eControlElelment = HySupportShapeElement.TOP_TOP;
			}
			else if (m_TopBottomRect.Contains(x, y))
			{
				eControlElelment = HySupportShapeElement.TOP_BOTTOM;
			}
			else if (m_BottomTopRect.Contains(x, y))
			{
				eControlElelment = HySupportShapeElement.BOTTOM_TOP;
			}
			else if (m_BottomBottomRect.Contains(x, y))
			{
				eControlElelment = HySupportShapeElement.BOTTOM_BOTTOM;
			}
			else
			{
				eControlElelment = HySupportShapeElement.NONE;
			}

			m_SelectedElement = eControlElelment;
			// This is computed before the setter runs, because a change to NONE fires the release
			// event inside the setter.
			var r = (eControlElelment != ControlElement);
			ControlElement = eControlElelment;

			return r;
		}

		/// <summary>
		/// With no drag in progress, updates the hovered tag. During a drag, turns pointer motion
		/// along its dominant axis into a size change for the dragged element. It returns true when
		/// hover changed or a move was applied.
		/// </summary>
		bool OnMouseMove(int x, int y)
		{
			int deltaX = 0;
			int deltaY = 0;
			bool bDirty = false;

			if (ControlElement == HySupportShapeElement.NONE)
			{
				HySupportShapeElement fe;
				//Focus
				if (m_TopTopRect.Contains(x, y))
				{
					fe = HySupportShapeElement.TOP_TOP;
				}
				else if (m_TopBottomRect.Contains(x, y))
				{
					fe = HySupportShapeElement.TOP_BOTTOM;
				}
				else if (m_BottomTopRect.Contains(x, y))
				{
					fe = HySupportShapeElement.BOTTOM_TOP;
				}
				else if (m_BottomBottomRect.Contains(x, y))
				{
					fe = HySupportShapeElement.BOTTOM_BOTTOM;
				}
				else
				{
					fe = HySupportShapeElement.NONE;
				}
				bDirty = fe!= FocusElement;
				FocusElement = fe;
			}
			else
			{
				// The axis with the larger movement wins, and ties go to Y. deltaY is prev.Y − y,
				// so upward motion is positive.
				if (Math.Abs(m_PrevPoint.X - x) > Math.Abs(m_PrevPoint.Y - y))
				{
					m_Axis = Ralrabex.Engine3D.Model3D.AXIS.X;
					deltaX = x - m_PrevPoint.X;
				}
				else
				{
					m_Axis = Ralrabex.Engine3D.Model3D.AXIS.Y;
					deltaY = m_PrevPoint.Y - y;
				}

				// This is a 5-pixel dead zone. m_PrevPoint is kept, so small moves add up.
				// Example: prev (100,100) then (103,101) gives deltaX 3, which is ignored. At
				// (107,101) deltaX is 7, so it is applied and prev becomes (107,101).
				if (Math.Abs(deltaX) < 5 && Math.Abs(deltaY) < 5)
				{
					m_Axis = Ralrabex.Engine3D.Model3D.AXIS.NONE;
					bDirty = false;
				}
				else
				{
					m_PrevPoint = new Point(x, y);
					bDirty = true;
				}

				switch (ControlElement)
				{
					// The top-top tag sits on the left, so dragging it left widens the edge.
					// Dragging 7 pixels left adds 0.35.
					case HySupportShapeElement.TOP_TOP:
						if (m_Axis == Ralrabex.Engine3D.Model3D.AXIS.X)
						{
							TopTopRadius -= deltaX * MOUSE_MOVE_FACT;

							m_DeltaTopTop.X +=  deltaX;
						}
						else if (m_Axis == Ralrabex.Engine3D.Model3D.AXIS.Y)
						{
							// Vertical drags change the gap at a quarter of the normal rate, and
							// dragging up shrinks it.
							GapToModel -= deltaY * (MOUSE_MOVE_FACT / 4.0f);

						}
						break;

					// The top-bottom tag sits on the right, so dragging right widens the edge and
					// dragging up lowers HeightTop.
					case HySupportShapeElement.TOP_BOTTOM:
						if (m_Axis == Ralrabex.Engine3D.Model3D.AXIS.X)
						{
							TopBottomRadius += deltaX * MOUSE_MOVE_FACT;

							m_DeltaTopBottom.X += deltaX;
						}
						else if (m_Axis == Ralrabex.Engine3D.Model3D.AXIS.Y)
						{
							HeightTop -= deltaY * MOUSE_MOVE_FACT;
						}
						break;

					// The bottom-top tag is on the left, so dragging left widens the edge and
					// dragging up raises HeightBottom.
					case HySupportShapeElement.BOTTOM_TOP:
						if (m_Axis == Ralrabex.Engine3D.Model3D.AXIS.X)
						{
							BottomTopRadius -= deltaX * MOUSE_MOVE_FACT;
							m_DeltaBottomTop.X += deltaX;
						}
						else if (m_Axis == Ralrabex.Engine3D.Model3D.AXIS.Y)
						{
							HeightBottom += deltaY * MOUSE_MOVE_FACT;
						}
						break;

					// Bottom-bottom reacts only to horizontal motion. Vertical drags change
					// nothing.
					case HySupportShapeElement.BOTTOM_BOTTOM:
						if (m_Axis == Ralrabex.Engine3D.Model3D.AXIS.X)
						{
							BottomBottomRadius += deltaX * MOUSE_MOVE_FACT;

							m_DeltaBottomBottom.X += deltaX;
						}
						break;
				}
			}
			return bDirty;
		}

		/// <summary>
		/// Ends any drag. The ControlElement setter resets the tag offset and fires UP. The
		/// selection stays, and the method always returns true.
		/// </summary>
		bool OnMouseUp(int x, int y)
		{
			m_Axis = Ralrabex.Engine3D.Model3D.AXIS.NONE;
			ControlElement = HySupportShapeElement.NONE;
			return true;
		}
		#endregion Mouse Event
		/// <summary>
		/// Stores the state and sends DOWN, MOVE and UP to the matching handler. Any other state is
		/// not handled and returns false.
		/// </summary>
		public override bool HandleTouchEvent(HyTouchState eState, int x, int y)
		{
			TouchState = eState;

			bool needToSetDirty = false;
			if (TouchState == HyTouchState.DOWN)
			{
				needToSetDirty = OnMouseDown(x, y);
			}
			else if (TouchState == HyTouchState.MOVE)
			{
				needToSetDirty = OnMouseMove(x, y);
			}
			else if (TouchState == HyTouchState.UP)
			{
				needToSetDirty = OnMouseUp(x, y);
			}

			// Listeners are notified here only while a drag is active. On UP the element is
			// already NONE, so the release notice comes from the ControlElement setter instead.
			if (ControlElement != HySupportShapeElement.NONE && EventElementChanged!=null)
			{
				EventElementChanged(this, ControlElement, eState);
			}

			// True tells the caller this node needs repainting.
			return needToSetDirty;
		}
	}
}
