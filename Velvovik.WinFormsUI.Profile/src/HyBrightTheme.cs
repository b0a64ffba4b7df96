/*
 * Supplies one fixed theme, a dark workspace with light settings dialogs, through the
 * HyMiretoConstant.ICubiTheme interface: colors, font family and sizes, toolbar dimensions and
 * margins, alignments, and style flags for toolbars, GL views, tool windows, buttons, G-code
 * rendering, print status, history lists and option views. Apart from MODEL_BACKFACE_COLOR, every
 * member is a get-only property that returns a literal, a named color or a newly built object, so
 * reading never changes the instance. MODEL_BACKFACE_COLOR is the one stored value: the
 * constructor seeds it and any caller can overwrite it. Two members read other members instead of
 * holding their own literal (the toolbar toggle color and the GL captured background), so a change
 * to the source shows up in both. Dictionaries, margin sets, splitter specs and list-view color
 * sets are rebuilt on every read, so a caller that edits one never affects the next reader.
 */
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Velvovik.WinFormsUI.Profile
{
    /// <summary>
    /// 일반 Windows UI의 Theme 설정 값에 대해 정의한다.
    /// </summary>
    public class HyBrightTheme : HyMiretoConstant.ICubiTheme
    {
        /// <summary>
        /// The constructor's only work is to seed the single settable member, MODEL_BACKFACE_COLOR,
        /// with opaque (170, 0, 120); because it is an auto-property with per-instance storage, a
        /// later assignment changes that value for this instance alone.
        /// </summary>
        public HyBrightTheme()
        {
            MODEL_BACKFACE_COLOR = Color.FromArgb(255, 170, 0, 120);
        }

        #region Common property 
        /// <summary>
        /// C Main 에서 사용됨.
        /// </summary>
        public string FONT_NAME 
        { 
            // Returns only the family name; the size and unit come from separate members such as
            // the TOOL_BAR_FONT_SIZE_* values and FONT_SIZE_UNIT.
            get { return "OpenSans"; } 
        }
        #endregion

        #region Toolbar property
            /// <summary>
            /// C 와 C Chat 에서 실제로 사용되는 폰트의 크기에 대해 정의
            /// </summary>
            public int TOOL_BAR_FONT_SIZE_LARGE 
            { 
                // The three toolbar font sizes step down by one from large to small: 8, 7, 6.
                get { return 8; } 
            }

            /// <summary>
            /// C 와 C Chat 에서 실제로 사용되는 폰트의 크기에 대해 정의
            /// </summary>
            public int TOOL_BAR_FONT_SIZE_MEDIUM 
            { 
                get { return 7; } 
            }

            public int TOOL_BAR_FONT_SIZE_SMALL 
            { 
                get { return 6; } 
            }
            /// <summary>
            /// With Point as the unit, a font built from these sizes scales with display DPI; at 96
            /// DPI the large size of 8 points draws about 8 × 96 / 72 ≈ 10.7 pixels tall.
            /// </summary>
            public GraphicsUnit FONT_SIZE_UNIT 
            { 
                get { return System.Drawing.GraphicsUnit.Point; }
            }

            /// <summary>
            /// ToolBar에서 버튼에 주어지는 문자열의 정상 상태일 때 Font Color에 대해 정의
            /// </summary>
            public Color TOOL_BAR_FONT_NORMAL_COLOR 
            { 
                // Light grey (208, 210, 211); the same literal is used for the rounded image
                // button's Normal and Focused fonts and for all five temperature graph colors, but
                // each is a separate value and has to be changed on its own.
                get { return Color.FromArgb(255, 208, 210, 211); }
            }
             /// <summary>
             /// Same ARGB as the normal color, so focusing a toolbar button leaves its text color
             /// unchanged; selected is the only text state here that shifts to another hue.
             /// </summary>
             public Color TOOL_BAR_FONT_FOCUSED_COLOR
            { 
                get { return Color.FromArgb(255, 208, 210, 211); } 
            }
            public Color TOOL_BAR_FONT_SELECTED_COLOR 
            { 
                // The accent blue (0, 173, 238) is also used for the rounded button's focused
                // border and for MANUAL_SUPPORT_SELECTED_COLOR.
                get { return Color.FromArgb(255, 0, 173, 238); }
            }
            public Color TOOL_BAR_FONT_DISABLED_COLOR 
            { 
                // Opaque black, which shows little contrast against the (57, 57, 56) toolbar
                // background, so disabled labels are much dimmer than normal ones.
                get { return Color.FromArgb(255, 0, 0, 0); } 
            }
            
            /// <summary>
            /// Toolbar에 사용되는 폰트 중 버튼 별 정의되는 Font Toggle색에 대해 정의
            /// </summary>
            public Color TOOL_BAR_FONT_TOGGLE_COLOR 
            { 
                // Reads TOOL_BAR_FONT_SELECTED_COLOR on every call rather than holding its own
                // literal, so editing the selected color also changes the toggle color.
                get { return TOOL_BAR_FONT_SELECTED_COLOR; } 
            }
            
            /// <summary>
            /// Grouping되의 Spereator (제일 앞에 들어가서 버튼이 마지막 뒤부터 들어가는 것으로 착각할 수 있음. 주의 요)
            /// </summary>
            public Color TOOL_BAR_GROUP_SPEATOR_COLOR 
            { 
                // (35, 31, 32) is darker than the (57, 57, 56) toolbar fill, so the separator
                // reads as a dark line on the bar.
                get { return Color.FromArgb(255, 35, 31, 32); }
            }
            
            /// <summary>
            /// Toolbar Background Color
            /// </summary>
            public Color TOOL_BAR_BACK_START_COLOR 
            { 
                // The start, mid and end stops all share (57, 57, 56), so any gradient drawn
                // through these three stops renders as one flat color.
                get { return Color.FromArgb(255, 57, 57, 56); }
            }
            public Color TOOL_BAR_BACK_MID_COLOR 
            { 
                get { return Color.FromArgb(255, 57, 57, 56); } 
            }
            public Color TOOL_BAR_BACK_END_COLOR 
            { 
                get { return Color.FromArgb(255, 57, 57, 56); }
            }
            
            public Color TOOL_BAR_GROUP_BACK_COLOR 
            { 
                // Alpha 0 makes this fully transparent, so whatever lies beneath a group area
                // shows through; once alpha is 0 the RGB values have no visible effect.
                get { return Color.FromArgb(0, 0, 0, 0); } 
            }

            /// <summary>
            /// 실제 HyAcuteCAD와 C 에서 사용되는 Tool Bar 버튼의 크기
            /// </summary>
            public int TOOL_BAR_HEIGHT_SMALL 
            { 
                // Bar heights rise in steps of 20 pixels from small to large: 50, 70, 90.
                get { return 50; }
            }
            public int TOOL_BAR_HEIGHT_MEDIUM 
            { 
                get { return 70; }
            }
            public int TOOL_BAR_HEIGHT_LARGE 
            { 
                get { return 90; } 
            }

            /// <summary>
            /// 실제 HyAcuteCAD와 C 에서 사용되는 Tool Bar 버튼 이미지의 크기
            /// </summary>
            public Size TOOL_BAR_BUTTON_SIZE_SMALL 
            { 
                // Square image sizes of 24, 36 and 48 pixels; medium is 1.5 times small and large
                // is 2 times small.
                get { return new Size(24, 24); }
            }
            public Size TOOL_BAR_BUTTON_SIZE_MEDIUM 
            { 
                get { return new Size(36, 36); }
            }
            public Size TOOL_BAR_BUTTON_SIZE_LARGE 
            { 
                get { return new Size(48, 48); }
            }

            /// <summary>
            /// Toolbar에 사용되는 버튼의 높이 와 폭 Margin에 대한 정보
            /// </summary>
            public HyToolbarMarginSet TOOL_BAR_MARGIN_SMALL 
            { 
                // The seven positional integers are interpreted by the HyToolbarMarginSet
                // constructor, so keep their order when editing; a new set is built on every read.
                get { return new HyToolbarMarginSet(15, 15, 1, 14, 15, 10, 5); }
            }
            public HyToolbarMarginSet TOOL_BAR_MARGIN_MEDIUM 
            { 
                // Compared with small, medium changes only the fourth and sixth arguments (14 to 8
                // and 10 to 6).
                get { return new HyToolbarMarginSet(15, 15, 1, 8, 15, 6, 5); }
            }
            public HyToolbarMarginSet TOOL_BAR_MARGIN_LARGE 
            { 
                // Compared with small, large raises the first, second, fifth and seventh arguments
                // by one, lowers the fourth and sixth to 10 and 8, and keeps the third at 1.
                get{ return new HyToolbarMarginSet(16, 16, 1, 10, 16, 8, 6); }
            }
            
            /// <summary>
            /// Toolbar에 비율, 수직방향의 비율 선 등을 여부지 정보값
            /// </summary>
            public HyToolbarSplitterSpec TOOL_BAR_SPLITTER_SPEC 
            { 
                get 
                {
                    // A new spec object is built on every read through an object initializer;
                    // fields other than the mode, the 0.8 ratio and the black line color keep
                    // whatever the parameterless HyToolbarSplitterSpec constructor gives them.
                    return new HyToolbarSplitterSpec()
                    {
                        SplitterLengthMode = HyToolbarSplitterLengthMode.SplitterMode_Ratio,
                        Ratio = 0.8f,
                        SplitterLineColor = Color.Black,
                    }; 
                } 
            }
            
            /// <summary>
            /// Holds the same number as TEXT_MENU_PADDING_LEFT, but the two are separate literals.
            /// </summary>
            public int TOOL_BAR_PADDING_LEFT 
            { 
                get { return 6; } 
            }

            /// <summary>
            /// 주어지는 문자열 Toggle에서 글씨가 조금 움직여져야 할 때 조절
            /// </summary>
            public int TOOL_BAR_TEXT_OFFSET_X 
            { 
                // A negative X moves the text left in WinForms coordinates, where X grows to the
                // right; the Y offset of 0 leaves the vertical position unchanged.
                get { return -10; }
            }
            public int TOOL_BAR_TEXT_OFFSET_Y 
            { 
                get { return 0; } 
            }
            /// <summary>
            /// If a consumer widens a text rectangle by this 20 and also applies the -10 X offset,
            /// the rectangle grows by 10 pixels on each side and keeps its center.
            /// </summary>
            public int TOOL_BAR_TEXT_EXPAND_SIZE_WIDTH 
            { 
                get { return 20; } 
            }
            public int TOOL_BAR_TEXT_EXPAND_SIZE_HEIGHT 
            { 
                get { return 10; } 
            }

            /// <summary>
            /// 버튼들 사이에 문자열이 표시되는 경우 
            /// </summary>
            public bool TOOL_BAR_BUTTON_SMALL_TEXT_HIDE 
            { 
                // All three hide flags are false, so button text stays visible at the small,
                // medium and large sizes.
                get { return false; } 
            }
            public bool TOOL_BAR_BUTTON_MEDIUM_TEXT_HIDE 
            { 
                get { return false; } 
            }
            public bool TOOL_BAR_BUTTON_LARGE_TEXT_HIDE 
            { 
                get { return false; } 
            }
            /// <summary>
            /// The dropdown text width is 30 at all three toolbar sizes, so switching toolbar size
            /// does not change it.
            /// </summary>
            public int TOOL_BAR_DROPDOWN_TEXT_WIDTH_SMALL 
            { 
                get { return 30; } 
            }
            public int TOOL_BAR_DROPDOWN_TEXT_WIDTH_MEDIUM 
            { 
                get { return 30; } 
            }
            public int TOOL_BAR_DROPDOWN_TEXT_WIDTH_LARGE 
            { 
                get { return 30; } 
            }
            
        #endregion

        #region GLView property
        public Color GL_BACK_COLOR 
        {
            // (25, 25, 26) is the darkest background in the theme; the floor and grid colors below
            // are lighter so that they stand out against it.
            get { return Color.FromArgb(255, 25, 25, 26); }
        } 
        public Color GL_FLOOR_COLOR => Color.FromArgb(255, 60, 60, 60);
        /// <summary>
        /// The grid (89) is brighter than the floor (60), so grid lines stay visible on top of the
        /// floor.
        /// </summary>
        public Color GL_GRID_COLOR => Color.FromArgb(255, 89, 89, 89);
        /// <summary>
        /// Alpha 125 is about 49 percent opaque (125 / 255), so the boundary blends with what lies
        /// behind it; its blue channel (100) is a little higher than red and green (89).
        /// </summary>
        public Color GL_BOUNDARY_COLOR => Color.FromArgb(125, 89, 89, 100);
        public Color GL_3DMARK_COLOR => Color.FromArgb(255, 255, 255, 255);
        /// <summary>
        /// Returns TOOL_WINDOW_BACK_COLOR on every read, so captured images take the tool window
        /// background (40, 40, 41) and follow any change to it.
        /// </summary>
        public Color GL_CAPTURED_BACK_COLOR => TOOL_WINDOW_BACK_COLOR;
        #endregion

        #region ToolWindow
        
        public Color TOOL_WINDOW_BACK_COLOR
        {
            // Opaque (40, 40, 41), one step lighter than the GL background, so tool windows and
            // the 3D view stay distinguishable.
            get { return Color.FromArgb(255, 40, 40, 41); }
        }

        /// <summary>
        /// Combo box, Long label, TextBox일 때 기다란 배경의 색
        /// </summary>
        public Color TOOL_WINDOW_INPUTCTRL_COLOR
        {
            // The same ARGB as PRINT_SETTING_FDM_TEXTBOX_BACK_COLOR; the two are separate
            // literals, so matching input fields need both edited.
            get { return Color.FromArgb(255, 88, 89, 91); }
        }

        
        /// <summary>
        /// Horizontal or vertical border lines, which show for about 3pixels and just 
        /// for showing beginning and end of one region.
        /// </summary>
        public Color TOOL_WINDOW_SPLITTER_COLOR
        {
            // Splitter and title share (109, 110, 112), which is also TEXT_MENU_START_COLOR.
            get { return Color.FromArgb(255, 109, 110, 112); }
        }
        
        public Color TOOL_WINDOW_TITLE_COLOR
        {
            get { return Color.FromArgb(255, 109, 110, 112); }
        }

        public Color TOOL_WINDOW_TITLE_FONT_COLOR
        {
            get
            {
                // Opaque white title text, which stands out against the (109, 110, 112) title
                // color.
                return Color.FromArgb(255, 255, 255, 255);
            }
        }

        public int TOOL_WINDOW_BODY_FONT_SIZE
        {
            // Returns a bare number; the unit is chosen by whoever builds the font from it.
            get { return 9; }
        }


        
        public Color TOOL_WINDOW_LABEL_HIGHLIGHT_FONT_COLOR
        {
            get
            {
                // A named system color; comparing it with == against a FromArgb color that has the
                // same RGB gives false, because Color equality also checks the name, so compare
                // through ToArgb().
                return Color.Goldenrod;
            }            
        }

        /// <summary>
        /// Dock window에서 어떤 Image를 쓸것인지 결정.
        /// </summary>
        public bool TOOL_WINDOW_USE_WHITE_CAPTION_BUTTON_ICON
        {
            get { return false; }
        }

        public Color TOOL_WINDOW_CAPTION_BUTTON_BORDER_COLOR
        {
            // A named color, opaque black.
            get { return Color.Black; }
        }

        #endregion

        #region Image Button Environment property
        /// <summary>
        /// Rounded Rectangle Image Button의 각 상태에 따른 Font 색상 목록
        /// </summary>
        public Dictionary<string, Color> IMAGE_BUTTON_ROUNDED_RECTANGLE_FONT_COLOR_LIST
        {
            get
            {
                // A new dictionary is built on every read, so a caller can modify it freely; the
                // indexer accepts only the four ordinal, case-sensitive keys shown and throws
                // KeyNotFoundException for any other key, while TryGetValue returns false instead.
                return new Dictionary<string, Color>()
                {
                    { "Normal", Color.FromArgb(255, 208, 210, 211) },
                    { "Focused", Color.FromArgb(255, 208, 210, 211) },
                    { "Selected", Color.FromArgb(255, 0, 173, 238) },
                    { "Disabled", Color.FromArgb(255, 0, 0, 0) }
                };
            }
        }

        /// <summary>
        /// Rounded Rectangle Image Button의 각 상태에 따른 Border Color 목록
        /// </summary>
        public Dictionary<string, Color> IMAGE_BUTTON_ROUNDED_RECTANGLE_BORDER_COLOR_LIST
        {
            get
            {
                // Focused borders use the accent blue (0, 173, 238), and selected borders are a
                // mid grey (90, 90, 90).
                return new Dictionary<string, Color>()
                {
                    { "Normal", Color.FromArgb(255, 30, 30, 30) },
                    { "Focused", Color.FromArgb(255, 0, 173, 238) },
                    { "Selected", Color.FromArgb(255, 90, 90, 90) },
                    { "Disabled", Color.FromArgb(255, 0, 0, 0) }
                };
            }
        }

        /// <summary>
        /// Rounded Rectangle Image Button의 각 상태에 따른 Button Background Color 목록
        /// </summary>
        public Dictionary<string, Color> IMAGE_BUTTON_ROUNDED_RECTANGLE_BUTTON_COLOR_LIST
        {
            get
            {
                // Every state is (70, 70, 70) except Selected, which is lighter at (90, 90, 90);
                // this is the same split as the gradient list below.
                return new Dictionary<string, Color>()
                {
                    { "Normal", Color.FromArgb(255, 70, 70, 70) },
                    { "Focused", Color.FromArgb(255, 70, 70, 70) },
                    { "Selected", Color.FromArgb(255, 90, 90, 90) },
                    { "Disabled", Color.FromArgb(255, 70, 70, 70) }
                };
            }
        }

        /// <summary>
        /// Rounded Rectangle Image Button의 각 상태에 따른 Gradient Button Background Color 목록
        /// </summary>
        public Dictionary<string, HyGradientColor> IMAGE_BUTTON_ROUNDED_RECTANGLE_BUTTON_GRADIENT_COLOR_LIST
        {
            get 
            {
                // Each HyGradientColor gets identical start and end colors, so the gradient
                // version draws the same flat fills as the solid list above.
                return new Dictionary<string, HyGradientColor> 
                {
                    { "Normal", new HyGradientColor(Color.FromArgb(255, 70, 70, 70), Color.FromArgb(255, 70, 70, 70)) },
                    { "Focused", new HyGradientColor(Color.FromArgb(255, 70, 70, 70), Color.FromArgb(255, 70, 70, 70)) },
                    { "Selected", new HyGradientColor(Color.FromArgb(255, 90, 90, 90), Color.FromArgb(255, 90, 90, 90)) },
                    { "Disabled", new HyGradientColor(Color.FromArgb(255, 70, 70, 70), Color.FromArgb(255, 70, 70, 70)) },
                };
            }
        }

        /// <summary>
        ///  Rectangle Image Button의 각 상태에 따른 Font 색상 목록
        ///  Image Converter Image Workplane Image Button에 적용됨
        /// </summary>
        public Dictionary<string, Color> IMAGE_BUTTON_RECTANGLE_FONT_COLOR_LIST
        {
            get
            {
                // Black text for every state except Focused, which is a mid grey (111, 111, 111).
                return new Dictionary<string, Color>()
                {
                    { "Normal", Color.FromArgb(255, 0, 0, 0) },
                    { "Focused", Color.FromArgb(255, 111, 111, 111) },
                    { "Selected", Color.FromArgb(255, 0, 0, 0) },
                    { "Disabled", Color.FromArgb(255, 0, 0, 0) }
                };
            }
        }

        /// <summary>
        ///  Rectangle Image Button의 각 상태에 따른 Border Color 목록
        /// </summary>
        public Dictionary<string, Color> IMAGE_BUTTON_RECTANGLE_BORDER_COLOR_LIST
        {
            get
            {
                // Normal and Disabled share (162, 162, 162); the same grey is used for
                // FW_UPDATE_PROGRESSBAR_BORDER_COLOR.
                return new Dictionary<string, Color>()
                {
                    { "Normal", Color.FromArgb(255, 162, 162, 162) },
                    { "Focused", Color.FromArgb(255, 39, 171, 225) },
                    { "Selected", Color.FromArgb(255, 117, 117, 117) },
                    { "Disabled", Color.FromArgb(255, 162, 162, 162) }
                };
            }
        }

        /// <summary>
        ///  Rectangle Image Button의 각 상태에 따른 Button Background Color 목록
        /// </summary>
        public Dictionary<string, Color> IMAGE_BUTTON_RECTANGLE_BUTTON_COLOR_LIST
        {
            get
            {
                // These light greys suit the light dialogs, while the rounded button lists use
                // darker greys.
                return new Dictionary<string, Color>()
                {
                    { "Normal", Color.FromArgb(255, 197, 197, 197) },
                    { "Focused", Color.FromArgb(255, 87, 206, 255) },
                    { "Selected", Color.FromArgb(255, 187, 187, 187) },
                    { "Disabled", Color.FromArgb(255, 175, 175, 175) }
                };
            }
        }

        /// <summary>
        /// Rectangle Image Button의 각 상태에 따른 Gradient Button Background Color 목록
        /// </summary>
        public Dictionary<string, HyGradientColor> IMAGE_BUTTON_RECTANGLE_BUTTON_GRADIENT_COLOR_LIST
        {
            get 
            {
                // Normal runs from white to (197, 197, 197), which is the solid Normal color;
                // Selected runs from dark (93) to light (187), and Disabled stays flat at (175,
                // 175, 175).
                return new Dictionary<string, HyGradientColor>
                {
                    { "Normal", new HyGradientColor(Color.FromArgb(255, 255, 255, 255), Color.FromArgb(255, 197, 197, 197)) },
                    { "Focused", new HyGradientColor(Color.FromArgb(255, 255, 255, 255), Color.FromArgb(255, 87, 171, 225)) },
                    { "Selected", new HyGradientColor(Color.FromArgb(255, 93, 93, 93), Color.FromArgb(255, 187, 187, 187)) },
                    { "Disabled", new HyGradientColor(Color.FromArgb(255, 175, 175, 175), Color.FromArgb(255, 175, 175, 175)) },
                };
            }
        }
        #endregion

        #region Progressbar & Readme 
        public Color PROGRESSBAR_BAR_COLOR
        {
            // Bar fill (40, 171, 226), a blue close to the toolbar accent but held as its own
            // literal.
            get { return Color.FromArgb(255, 40, 171, 226); }
        }

        public Color PROGRESSBAR_TEXT_COLOR
        {
            get { return Color.FromArgb(255, 208, 110, 112); }
        }

        public int PROGRESSBAR_HEIGHT
        {
            // The bar height is 5 pixels.
            get { return 5; }
        }
        #endregion

        #region Text Menu
        /// <summary>
        /// The menu gradient runs from (109, 110, 112) down to (64, 64, 65); these are the same
        /// values as the tool window title color and the FDM print setting backgrounds.
        /// </summary>
        public Color TEXT_MENU_START_COLOR => Color.FromArgb(255, 109, 110, 112);
        public Color TEXT_MENU_END_COLOR => Color.FromArgb(255, 64, 64, 65);
        public Color TEXT_MENU_FONT_COLOR => Color.FromArgb(255, 255, 255, 255);
        /// <summary>
        /// Transparent is a named color with alpha 0, so these borders draw nothing; unlike
        /// Color.Empty, its IsEmpty is false.
        /// </summary>
        public Color TEXT_MENU_TOP_BORDER_COLOR => Color.Transparent;
        public Color TEXT_MENU_BOTTOM_BORDER_COLOR => Color.Transparent;
        public Color TEXT_MENU_BOTTOM_BORDER_SHADOW_COLOR => Color.Transparent;
        
        /// <summary>
        /// Height, margin and left padding are returned as bare integers; the menu code that reads
        /// them applies them as it sees fit.
        /// </summary>
        public int TEXT_MENU_HEIGHT => 30;
        public int TEXT_MENU_MARGIN => 10;
        public int TEXT_MENU_PADDING_LEFT => 6;

        /// <summary>
        /// Unlike most size members here, this returns a float, so it can feed a Font constructor
        /// without a cast.
        /// </summary>
        public float TEXT_MENU_FONTSIZE => 9;
        public bool TEXT_MENU_USE_CUSTOM_DRAW => false;
        /// <summary>
        /// Three custom border colors, all Transparent, paired with TEXT_MENU_USE_CUSTOM_DRAW being
        /// false.
        /// </summary>
        public Color TEXT_MENU_OUTTER_BORDER_CUSTOM_COLOR => Color.Transparent;
        public Color TEXT_MENU_INNER_BORDER_CUSTOM_COLOR => Color.Transparent;
        public Color TEXT_MENU_EDGE_BORDER_CUSTOM_COLOR => Color.Transparent;
        #endregion

        #region Tool 윈도우 별로 정해지는 Color
        public Color GCODE_TYPE_COLOR_HOMELINE
        {
            // The G-code colors are all fully opaque; each one is a separate literal or named
            // color.
            get { return Color.FromArgb(255, 0, 229, 178); }
        }

        public Color GCODE_TYPE_COLOR_PRINTED_HOMELINE
        {
            get { return Color.FromArgb(255, 0, 255, 0); }
        }

        public Color GCODE_TYPE_COLOR_INFILL
        {
            get { return Color.FromArgb(255, 178, 178, 0); }
        }

        public Color GCODE_TYPE_COLOR_INNERWALL
        {
            get { return Color.FromArgb(255, 255, 0, 0); }
        }

        public Color GCODE_TYPE_COLOR_OUTERWALL
        {
            get { return Color.FromArgb(255, 0, 0, 255); }
        }

        public Color GCODE_TYPE_COLOR_SUPPORT
        {
            // FromArgb(255, baseColor) copies DarkGray's RGB and forces alpha 255; the result is
            // no longer a named color, so it is not == to Color.DarkGray, although ToArgb()
            // matches.
            get { return Color.FromArgb(255, Color.DarkGray); }
        }

        public Color GCODE_TYPE_COLOR_PRINTED_SUPPORT
        {
            // Gray (128, 128, 128) is darker than DarkGray (169, 169, 169), so printed support
            // looks darker than support that has not been printed yet.
            get { return Color.FromArgb(255, Color.Gray); }
        }

        public Color GCODE_TYPE_COLOR_TRAVEL
        {
            // Opaque white travel moves show clearly against the (25, 25, 26) GL background.
            get { return Color.FromArgb(255, 255, 255, 255); }
        }

        public Color GCODE_TYPE_COLOR_RETRACTION
        {
            // The same (0, 255, 0) as GCODE_TYPE_COLOR_PRINTED_HOMELINE; the two are separate
            // literals, so changing one leaves the other as it is.
            get { return Color.FromArgb(255, 0, 255, 0); }
        }

        public Color GCODE_TYPE_COLOR_SKIN
        {
            // Uses the same alpha-forcing FromArgb overload as the support colors, so the result
            // has Orange's RGB but is not a named color.
            get { return Color.FromArgb(255, Color.Orange); }
        }

        public Color GCODE_TYPE_COLOR_SUPPORT_INTERFACE
        {
            get { return Color.FromArgb(255, Color.Magenta); }        
        }

        public Color GCODE_TYPE_COLOR_LAYER_DEFINITION
        {
            get { return Color.FromArgb(255, Color.SkyBlue); }
        }

        /// <summary>
        /// Normal manual supports and the normal stage share (128, 128, 128) as separate literals.
        /// </summary>
        public Color MANUAL_SUPPORT_NORMAL_COLOR
        {
            get { return Color.FromArgb(255, 128, 128, 128); }
        }

        public Color MANUAL_SUPPORT_SELECTED_COLOR
        {
            // The same accent blue as TOOL_BAR_FONT_SELECTED_COLOR, held as its own literal.
            get { return Color.FromArgb(255, 0, 173, 238); }
        }

        public Color MANUAL_SUPPORT_GHOST_COLOR
        {
            // Alpha 128 is about 50 percent opaque yellow, so a ghost support previews over the
            // model without hiding it.
            get { return Color.FromArgb(128, 255, 255, 0); }
        }

        public Color STAGE_NORMAL_COLOR
        {
            get { return Color.FromArgb(255, 128, 128, 128); }
        }

        public Color STAGE_SELECTED_COLOR
        {
            // Opaque orange (255, 128, 0) marks a selected stage.
            get { return Color.FromArgb(255, 255, 128, 0); }
        }

        public Color MODEL_NORMAL
        {
            // Named Yellow, the same as MODEL_ORIENTONSURFACE_SELECTCOLOR.
            get { return Color.Yellow; }
        }

        public Color MODEL_NORMAL_FACE
        {
            get { return Color.Red; }
        }

        /// <summary>
        /// Opaque blue (28, 106, 251).
        /// </summary>
        public Color MODEL_ORIENTONSURFACE_BASECOLOR
        {
            // Make Bottom Flat 시 원형상에 표시되는 색
            get { return Color.FromArgb(255, 28, 106, 251); }
        }

        public Color MODEL_ORIENTONSURFACE_SELECTCOLOR
        {
            // Make Bottom Flat의 Select한 색.
            get { return Color.Yellow; }
        }

        /// <summary>
        /// Named Red, the same as MODEL_NORMAL_FACE.
        /// </summary>
        public Color MODEL_SLICEDVIEW_COLOR
        {
            get { return Color.Red; }
        }

        public Color MODEL_SCREENSHOT_COLOR
        {
            // Opaque purple (77, 51, 128).
            get { return Color.FromArgb(255, 77, 51, 128); }
        }

        public Color MODEL_BACKFACE_COLOR
        {
            // An auto-property, so any reader after construction sees (170, 0, 120) until a caller
            // assigns a new value; this is the only member that can change after construction.
            get;
            set;
        }
        
        #endregion

        #region Cloud View
        public bool CLOUD_TITLE_BAR_VISIBLE
        {
            // The title bar is hidden, and all six border colors below are Color.Empty.
            get { return false; }
        }
        public Color CLOUD_TITLE_BAR_BORDER_TOP_OUTTER_COLOR
        {
            // Color.Empty reports IsEmpty as true, so drawing code can tell "no color" apart from
            // a real transparent color.
            get { return Color.Empty; }
        }
        public Color CLOUD_TITLE_BAR_BORDER_TOP_INNER_COLOR
        {
            get { return Color.Empty; }
        }
        public Color CLOUD_TITLE_BAR_BORDER_BOTTOM_OUTTER_COLOR
        {
            get { return Color.Empty; }
        }
        public Color CLOUD_TITLE_BAR_BORDER_BOTTOM_INNER_COLOR
        {
            get { return Color.Empty; }
        }
        public Color CLOUD_TITLE_BAR_BORDER_SIDE_OUTTER_COLOR
        {
            get { return Color.Empty; }
        }
        public Color CLOUD_TITLE_BAR_BORDER_SIDE_INNER_COLOR
        {
            get { return Color.Empty; }
        }
        #endregion

        #region PrintStatus

        public ContentAlignment PRINTSTATUS_GRID_ROW_HEADER_ALIGN
        {
            // The row header and row items both use MiddleCenter.
            get { return System.Drawing.ContentAlignment.MiddleCenter; }
        }

        public ContentAlignment PRINTSTATUS_GRID_ROW_ITEM_ALIGN
        {
            get { return System.Drawing.ContentAlignment.MiddleCenter; }
        }

        /// <summary>
        /// 프린팅 시 물체 이름 Column의 Width 값
        /// </summary>
        public int PRINTSTATUS_GRID_ROW_HEADER_WIDTH
        {
            // The header column is 98 pixels wide.
            get { return 98; }
        }

        public Color PRINTSTATUS_GRID_ROW_HEADER_BACKGROUND_COLOR
        {
            // The header and items share a near-black background (10, 10, 10), so the two areas
            // look the same.
            get { return Color.FromArgb(255, 10, 10, 10); }
        }

        public Color PRINTSTATUS_GRID_ROW_ITEM_BACKGROUND_COLOR
        {
            get { return Color.FromArgb(255, 10, 10, 10); }
        }

        public Color PRINTSTATUS_GRID_LINE_COLOR
        {
            // Color.Empty here, so a consumer can check IsEmpty to decide whether to draw grid
            // lines.
            get { return Color.Empty; }
        }

        public int PRINTSTATUS_GRID_ROW_HEIGHT
        {
            // Rows are 24 pixels tall, while the label font size below is 12.
            get { return 24; }
        }

        /// <summary>
        /// PrintStatus Label의 폰트 사이즈
        /// </summary>
        public int PRINTSTATUS_FONT_SIZE
        {
            get { return 12; }
        }

        public Color PRINTSTATUS_FONT_COLOR
        {
            get { return Color.Black; }
        }
        #endregion

        #region GroupBox
        public Color HYGROUPBOX_TITLEBAR_BACKGROUND_COLOR
        {
            // The title bar is light grey (214, 214, 214) and turns dark grey (92, 92, 92) on
            // focus, the same value as the border.
            get { return Color.FromArgb(255, 214, 214, 214); }
        }

        public Color HYGROUPBOX_TITLEBAR_FOCUSED_BACKGROUND_COLOR
        {
            get { return Color.FromArgb(255, 92, 92, 92); }
        }

        public Color HYGROUPBOX_TITLEBAR_BORDER_COLOR
        {
            get { return Color.FromArgb(255, 92, 92, 92); }
        }
        #endregion

        #region Quick Guide
        public bool QUICK_GUIDE_USE_WHOLE_BUTTON_IMAGE
        {
            // Quick guide flags and colors, returned as constants.
            get { return false; }
        }

        public Color QUICK_GUIDE_TITLEBAR_FONT_COLOR
        {
            get { return Color.Black; }
        }
        #endregion

        #region Environment
        public bool ENVIRONMENT_BUTTON_STYLE_IS_ROUNDED_RECTANGLE
        {
            // Rounded rectangle style is on and gradient background is off, so among the rounded
            // button lists the solid ones fit this setting.
            get { return true; }
        }

        public bool ENVIRONMENT_BUTTON_STYLE_USE_GRADIENT_BACKGROUND
        {
            get { return false; }
        }

        public Color ENVIRONMENT_SETTING_BACK_COLOR
        {
            // (240, 241, 241) is the light dialog background; the image converter, firmware
            // update, print history and version history windows repeat it as separate literals.
            get { return Color.FromArgb(255, 240, 241, 241); }
        }

        public Color ENVIRONMENT_SETTING_FONT_COLOR
        {
            get { return Color.Black; }
        }

        public Color ENVIRONMENT_SETTING_GROUPBOX_TITLEBAR_BACK_COLOR
        {
            // Color.Empty, which lets a consumer fall back to its own default title bar back
            // color.
            get { return Color.Empty; }
        }

        public bool ENVIRONMENT_SETTING_GROUPBOX_TITLEBAR_USE_CONTENT_BORDER
        {
            get { return false; }
        }
        #endregion

        #region FDM 출력 프로파일
        public bool PRINT_SETTING_FDM_USE_TAB_ICON
        {
            // Tab icons are turned on for the FDM print settings.
            get { return true; }
        }

        public HyGbFillType PRINT_SETTING_FDM_GROUP_BOX_TITLEBAR_USE_IMAGE_BACKGROUND
        {
            // Despite the name, this returns a HyGbFillType member rather than a bool; Fill_Solid
            // is chosen here.
            get { return HyGbFillType.Fill_Solid; }
        }

        public Color PRINT_SETTING_FDM_GROUP_BOX_TITLEBAR_BACK_COLOR
        {
            // The title bar, window and quick setting backgrounds all share (64, 64, 65), which is
            // also TEXT_MENU_END_COLOR.
            get { return Color.FromArgb(255, 64, 64, 65); }
        }
        public Color PRINT_SETTING_FDM_GROUP_BOX_TITLEBAR_NORMAL_FONT_COLOR
        {
            // Title text is black in the normal state and white when focused.
            get { return Color.Black; }
        }
        public Color PRINT_SETTING_FDM_GROUP_BOX_TITLEBAR_FOCUSED_FONT_COLOR
        {
            get { return Color.White; }
        }

        public Color PRINT_SETTING_FDM_WINDOWS_BACK_COLOR
        {
            get { return Color.FromArgb(255, 64, 64, 65); }
        }

        public Color PRINT_SETTING_FDM_WINDOWS_QUICK_SETTING_BACK_COLOR
        {
            get { return Color.FromArgb(255, 64, 64, 65); }
        }

        public Color PRINT_SETTING_FDM_WINDOWS_FONT_FORECOLOR
        {
            get { return Color.Black; }
        }

        public Color PRINT_SETTING_FDM_TEXTBOX_FORE_COLOR
        {
            get { return Color.Black; }
        }

        public Color PRINT_SETTING_FDM_TEXTBOX_BACK_COLOR
        {
            // The same (88, 89, 91) as TOOL_WINDOW_INPUTCTRL_COLOR.
            get { return Color.FromArgb(255, 88, 89, 91); }
        }

        public int PRINT_SETTING_FDM_FONT_SIZE
        {
            // A bare integer size of 12, the same number as PRINTSTATUS_FONT_SIZE.
            get { return 12; }
        }

        public Color PRINT_SETTING_RADIO_BUTTON_SELECTED_COLOR
        {
            // (67, 124, 190), the same value as
            // HYOPTIONGROUPBOX_TITLEBAR_FOCUSED_BACKGROUND_COLOR.
            get { return Color.FromArgb(255, 67, 124, 190); }
        }
        #endregion

        #region LayerControl
        public int LAYER_CONTROL_FONT_SIZE
        {
            // A bare integer size of 7, the same as TOOL_BAR_FONT_SIZE_MEDIUM.
            get { return 7; }
        }
        #endregion

        #region Temperature Graph
        public Color TEMPERATURE_GRAPH_BORDER_COLOR              
        {
            // The border, label, grid text, legend and grid line colors all use (208, 210, 211),
            // so the graph chrome is one single color.
            get { return Color.FromArgb(255, 208, 210, 211); }
        } 

        public Color TEMPERATURE_GRAPH_LABEL_FORE_COLOR          
        {
            get { return Color.FromArgb(255, 208, 210, 211); }
        } 
        
        public Color TEMPERATURE_GRAPH_GRID_TEXT_FORE_COLOR      
        {
            get { return Color.FromArgb(255, 208, 210, 211); }
        } 
      
        public Color TEMPERATURE_GRAPH_LEGEND_FORE_COLOR         
        {
            get { return Color.FromArgb(255, 208, 210, 211); }
        } 

        public Color TEMPERATURE_GRAPH_GRID_LINE_COLOR           
        {
            get { return Color.FromArgb(255, 208, 210, 211); }
        } 

        public float TEMPERATURE_GRAPH_CONTROL_BORDER_THICKNESS  
        {
            // Returned as a float so it can go straight into a Pen width.
            get { return 2f; }
        }
        #endregion

        #region Image Converter
        public Color IMAGE_CONVERTER_BACK_COLOR
        {
            get { return Color.FromArgb(255, 240, 241, 241); }
        }

        public Color IMAGE_CONVERTER_FORE_COLOR
        {
            get { return Color.FromArgb(255, 0, 0, 0); }
        }

        public float IMAGE_CONVERTER_FONT_SIZE
        {
            // A float size of 9, the same as TEXT_MENU_FONTSIZE.
            get { return 9; }
        }

        public bool IMAGE_CONVERTER_USE_PICTUREBOX_BORDER
        {
            get { return false; }
        }
        #endregion

        #region FW Update
        public Color FW_UPDATE_BACK_COLOR
        {
            get { return Color.FromArgb(255, 240, 241, 241); }
        }

        public Color FW_UPDATE_FORE_COLOR
        {
            get { return Color.Black; }
        }

        public Color FW_UPDATE_PROGRESSBAR_BORDER_COLOR
        {
            // (162, 162, 162) matches the rectangle image button's Normal border.
            get { return Color.FromArgb(255, 162, 162, 162); }   
        }

        public Color FW_UPDATE_PROGRESSBAR_BACK_COLOR
        {
            get { return Color.FromArgb(255, 214, 214, 214); }   
        }

        public Color FW_UPDATE_PROGRESSBAR_BAR_COLOR
        {
            // (68, 124, 191) is one step off the (67, 124, 190) radio and option focus color; the
            // two are separate literals.
            get { return Color.FromArgb(255, 68, 124, 191); }
        }

        public bool FW_UPDATE_USE_CUSTOM_WINDOW_TITLEBAR
        {
            get { return false; }
        }

        public Padding FW_UPDATE_PROGRESS_BAR_PADDING
        {
            // The Padding(int) constructor sets all four sides to 2, so a 200 × 20 area shrinks to
            // 196 × 16 once the padding is applied.
            get { return new Padding(2); }
        }
        #endregion

        #region Print History
        public HyListViewThemeSet PRINT_HISTORY_THEME_COLORSET
        {
            get
            {
                // A new list-view set is built on every read; members left Color.Empty report
                // IsEmpty as true, and any member not listed keeps the HyListViewThemeSet default.
                return new HyListViewThemeSet
                {
                    Header_BackColor_Normal_Start = Color.FromArgb(255, 214, 214, 214),
                    Header_BackColor_Normal_End = Color.Empty,
                    Header_BackColor_Selected_Start = Color.Empty,
                    Header_BackColor_Selected_End = Color.Empty,
                    Header_Border_Color = Color.FromArgb(255, 92, 92, 92),
                    Header_Border_ShadowColor = Color.Empty,
                    Header_Column_OrderMark_Color = Color.Empty,
                    Header_Column_OrderMark_ShadowColor = Color.Empty,
                    Header_Font_Color = Color.Black,
                    List_Grid_Color = Color.FromArgb(255, 92, 92, 92),
                    List_RowItem_Common_Text_Color = Color.Black,
                    List_RowItem_Header_Font_Color = Color.Black,
                    List_RowItem_ModelName_Text_Color = Color.FromArgb(255, 68, 124, 192),
                    List_RowItem_Normal_BackColor = Color.FromArgb(255, 240, 241, 241),
                    List_RowItem_Selected_BackColor = Color.Empty,
                    ListView_Border_Color = Color.Empty,
                };
            }
        }

        public Color PRINT_HISTORY_BACK_COLOR
        {
            get { return Color.FromArgb(255, 240, 241, 241); }
        }

        public Color PRINT_HISTORY_FORE_COLOR
        {
            get { return Color.Black; }
        }

        public bool PRINT_HISTORY_USE_GRADIENT_HEADER_COLOR
        {
            // The gradient header is off, which matches Header_BackColor_Normal_End being
            // Color.Empty in the set above.
            get { return false; }
        }

        /// <summary>
        /// Despite the USE prefix, this returns a color (black), not a bool.
        /// </summary>
        public Color PRINT_HISTORY_USE_LIST_VIEW_BORDER_COLOR
        {
            get { return Color.Black; }
        }
        #endregion

        #region Version History
        public int VERSION_HISTORY_GROUPBOX_EXPAND_STYLE
        {
            // The enum is cast to int, so callers must compare against
            // (int)VersionHistoryExpandMethod.Expand_By_Arrow or cast the value back before
            // switching on it.
            get { return (int)VersionHistoryExpandMethod.Expand_By_Arrow; }
        }

        public int VERSION_HISTORY_GROUPBOX_TITLE_HEIGHT
        {
            // The title height is 23 pixels.
            get { return 23; }
        }

        public Color VERSION_HISTORY_WINDOW_BACK_COLOR
        {
            get { return Color.FromArgb(255, 240, 241, 241); }
        }

        public Color VERSION_HISTORY_WINDOW_FORE_COLOR
        {
            get { return Color.Black; }
        }

        /// <summary>
        /// The three expand button state colors are Color.Empty, so IsEmpty is true for each of
        /// them.
        /// </summary>
        public Color VERSION_HISTORY_EXPAND_BUTTON_NORMAL_COLOR
        {
            get { return Color.Empty; }
        }

        public Color VERSION_HISTORY_EXPAND_BUTTON_FOCUSED_COLOR
        {
            get { return Color.Empty; }
        }

        public Color VERSION_HISTORY_EXPAND_BUTTON_SELECTED_COLOR
        {
            get { return Color.Empty; }
        }

        public Color VERSION_HISTORY_TEXT_FORE_COLOR
        {
            get { return Color.Black; }
        }

        public Color VERSION_HISTORY_TITLE_FORE_COLOR
        {
            get { return Color.Black; }
        }
        #endregion

        #region Report Setting
        /// <summary>
        /// Report 설정의 Back Color
        /// </summary>
        public Color REPORT_SETTING_BACK_COLOR
        {
            // (238, 238, 238) is slightly darker than the (240, 241, 241) used by the other light
            // dialogs.
            get { return Color.FromArgb(255, 238, 238, 238); }
        }

        /// <summary>
        /// Report 설정의 Fore Color
        /// </summary>
        public Color REPORT_SETTING_FORE_COLOR
        {
            get { return Color.Black; }
        }

        /// <summary>
        /// Report 설정의 Produced By Textbox Back Color
        /// </summary>
        public Color REPORT_SETTING_TEXTBOX_BACK_COLOR
        {
            // The "Produced By" textbox has a white background with black text.
            get { return Color.White; }
        }

        /// <summary>
        /// Report 설정의 Produced By Textbox Fore Color
        /// </summary>
        public Color REPORT_SETTING_TEXTBOX_FORE_COLOR
        {
            get { return Color.Black; }
        }

        /// <summary>
        /// Print Report Setting Form Button 또는 Checkbox의 Appearance를 Rounded Rectangle로 바꿀 지 여부
        /// True : Rounded Rectangle 적용. False : Flat Rectangle 적용.
        /// </summary>
        public bool REPORT_SETTING_BUTTON_STYLE_IS_ROUNDED_RECTANGLE
        {
            get { return false; }
        }
        #endregion

        #region HyOption Views

        // HyOption Group Box의 Title Background Color
        public Color HYOPTIONGROUPBOX_TITLEBAR_BACKGROUND_COLOR
        {
            // The same (214, 214, 214) as HYGROUPBOX_TITLEBAR_BACKGROUND_COLOR.
            get { return Color.FromArgb(255, 214, 214, 214); }
        }

        // HyOption Group Box의 Focused 시 Title Background Color
        public Color HYOPTIONGROUPBOX_TITLEBAR_FOCUSED_BACKGROUND_COLOR
        {
            // The focused title uses (67, 124, 190) with white text, while the unfocused title
            // uses grey with black text.
            get { return Color.FromArgb(255, 67, 124, 190); }
        }

        // HyOption Group Box의 Title Text Color.
        public Color HYOPTIONGROUPBOX_TITLEBAR_TEXT_COLOR
        {
            get { return Color.Black; }
        }

        // HyOption Group Box의 Title Focused 시 Text Color.
        public Color HYOPTIONGROUPBOX_TITLEBAR_FOCUSED_TEXT_COLOR
        {
            get { return Color.White; }
        }

        // HyOption 화면의 Parent Detail Option View(Sketch, Mesh Cleaner)의 Background Color.
        public Color HYDETAIL_OPTIONVIEW_BACKGROUND_COLOR
        {
            // (240, 240, 240) differs by one in green and blue from the (240, 241, 241) used by
            // other light windows.
            get { return Color.FromArgb(255, 240, 240, 240); }
        }
        #endregion
    }
}
