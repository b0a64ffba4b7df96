/*
 * Supplies one complete set of UI theme values (fonts, colors, sizes, margins and per-state color
 * tables) by implementing HyMiretoConstant.ICubiTheme with public properties. Every property
 * except MODEL_BACKFACE_COLOR is expression-bodied, so each read recomputes its value, and each
 * read of a dictionary or object-initialized member builds a new object. The only stored state is
 * MODEL_BACKFACE_COLOR, which the constructor seeds and any holder of the instance can overwrite.
 * A few properties forward to others, so editing the source changes both. Identical colors written
 * as separate literals elsewhere must each be edited on their own. No call order is needed beyond
 * construction.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Velvovik.WinFormsUI.Profile
{
    /// <summary>
    /// 큐비콘 SDK 개발에서 리소스 정의 및 적용을 확인하기 위해
    /// 제공하는 색상 테마서비스 클래스
    /// </summary>
    public class HyDefaultTheme : HyMiretoConstant.ICubiTheme
    {
        /// <summary>
        /// The constructor only gives the one settable property its starting value; without it
        /// MODEL_BACKFACE_COLOR would start as default(Color), which equals Color.Empty.
        /// </summary>
        public HyDefaultTheme()
        {
            // Assigned through the setter, so a later write by other code replaces it for this
            // instance only; a second HyDefaultTheme starts again from this value.
            MODEL_BACKFACE_COLOR = Color.FromArgb(0xff, 0xaa, 0x00, 0x78);
        }

        #region NOTICE - 큐비콘 폰트 리소스 '이름' 을 반드시 확인해야 합니다.
        /// <summary>
        /// Returned as a plain string with no check here, so anything that looks up a font from it
        /// receives exactly this text.
        /// </summary>
        public string FONT_NAME => "OpenSans";
        #endregion 

        #region 폰트 설정
        /// <summary>
        /// The toolbar sizes step down by one, from large 8 to medium 7 to small 6. They are bare
        /// numbers, and the unit to pair them with is exposed separately by FONT_SIZE_UNIT.
        /// </summary>
        public int TOOL_BAR_FONT_SIZE_LARGE => 8;
        public int TOOL_BAR_FONT_SIZE_MEDIUM => 7;
        public int TOOL_BAR_FONT_SIZE_SMALL => 6;

        /// <summary>
        /// GraphicsUnit.Point measures in 1/72 inch, so an 8 passed to the Font constructor with
        /// this unit gives an 8-point font rather than an 8-pixel one.
        /// </summary>
        public GraphicsUnit FONT_SIZE_UNIT => GraphicsUnit.Point;
        #endregion

        #region 툴바 설정
        /// <summary>
        /// Colors here use FromArgb(alpha, red, green, blue); a leading 0xff makes the color fully
        /// opaque.
        /// </summary>
        public Color TOOL_BAR_FONT_NORMAL_COLOR => Color.FromArgb(0xff, 0x80, 0x80, 0x80);
        public Color TOOL_BAR_FONT_FOCUSED_COLOR => Color.FromArgb(0xff, 0xd0, 0xd2, 0xd3);
        public Color TOOL_BAR_FONT_SELECTED_COLOR => Color.FromArgb(0xff, 0x00, 0xad, 0xee);
        /// <summary>
        /// Disabled text is opaque black, with all three RGB parts at zero.
        /// </summary>
        public Color TOOL_BAR_FONT_DISABLED_COLOR => Color.FromArgb(0xff, 0x00, 0x00, 0x00);
        /// <summary>
        /// Forwards to TOOL_BAR_FONT_SELECTED_COLOR instead of repeating its literal, so toggled
        /// and selected text always share one color, and changing the selected color changes both.
        /// </summary>
        public Color TOOL_BAR_FONT_TOGGLE_COLOR => TOOL_BAR_FONT_SELECTED_COLOR;

        public Color TOOL_BAR_GROUP_SPEATOR_COLOR => Color.FromArgb(0xff, 0x23, 0x1f, 0x20);

        /// <summary>
        /// Start, mid and end hold identical values, so a gradient drawn through these three stops
        /// comes out as one flat color. Only giving them different values makes a gradient visible.
        /// </summary>
        public Color TOOL_BAR_BACK_START_COLOR => Color.FromArgb(0xff, 0x39, 0x39, 0x38);
        public Color TOOL_BAR_BACK_MID_COLOR => Color.FromArgb(0xff, 0x39, 0x39, 0x38);
        public Color TOOL_BAR_BACK_END_COLOR => Color.FromArgb(0xff, 0x39, 0x39, 0x38);
        /// <summary>
        /// Alpha 0x00 makes this fully transparent, yet it is neither Color.Empty nor
        /// Color.Transparent. Color equality also compares the named and empty state, so a
        /// comparison against either of those does not match it, and IsEmpty is false.
        /// </summary>
        public Color TOOL_BAR_GROUP_BACK_COLOR => Color.FromArgb(0x00, 0x00, 0x00, 0x00);

        /// <summary>
        /// The tiers grow together across groups: heights 50/70/90, button squares 24/36/48 and
        /// dropdown text widths 30/40/50 for small/medium/large. Editing one tier's value in one
        /// group leaves the other groups unchanged.
        /// </summary>
        public int TOOL_BAR_HEIGHT_SMALL => 50;
        public int TOOL_BAR_HEIGHT_MEDIUM => 70;
        public int TOOL_BAR_HEIGHT_LARGE => 90;

        /// <summary>
        /// Size is a struct, so each read hands the caller its own copy.
        /// </summary>
        public Size TOOL_BAR_BUTTON_SIZE_SMALL => new Size(24, 24);
        public Size TOOL_BAR_BUTTON_SIZE_MEDIUM => new Size(36, 36);
        public Size TOOL_BAR_BUTTON_SIZE_LARGE => new Size(48, 48);

        /// <summary>
        /// The seven numbers are passed positionally, so their meaning follows HyToolbarMarginSet's
        /// constructor parameter order. A new instance is built on every read, so changing a
        /// returned set does not affect the next read. The tiers do not grow uniformly: medium's
        /// fourth and sixth values are smaller than small's.
        /// </summary>
        public HyToolbarMarginSet TOOL_BAR_MARGIN_SMALL => new HyToolbarMarginSet(15, 15, 1, 14, 15, 10, 5);
        public HyToolbarMarginSet TOOL_BAR_MARGIN_MEDIUM => new HyToolbarMarginSet(15, 15, 1, 8, 15, 6, 5);
        public HyToolbarMarginSet TOOL_BAR_MARGIN_LARGE => new HyToolbarMarginSet(16, 16, 1, 10, 16, 8, 6);

        /// <summary>
        /// Built by object initializer on every read, so each caller gets its own
        /// HyToolbarSplitterSpec with ratio mode, ratio 0.8 and a black line. Members not set here
        /// keep whatever defaults HyToolbarSplitterSpec gives them.
        /// </summary>
        public HyToolbarSplitterSpec TOOL_BAR_SPLITTER_SPEC => new HyToolbarSplitterSpec()
        {
            SplitterLengthMode = HyToolbarSplitterLengthMode.SplitterMode_Ratio,
            Ratio = 0.8f,
            SplitterLineColor = Color.Black
        };

        public int TOOL_BAR_PADDING_LEFT => 6;


        /// <summary>
        /// This is the only negative layout number in the class: any coordinate it is added to
        /// decreases by 10, while the Y offset stays 0.
        /// </summary>
        public int TOOL_BAR_TEXT_OFFSET_X => -10;
        public int TOOL_BAR_TEXT_OFFSET_Y => 0;
        public int TOOL_BAR_TEXT_EXPAND_SIZE_WIDTH => 20;
        public int TOOL_BAR_TEXT_EXPAND_SIZE_HEIGHT => 10;


        /// <summary>
        /// All three text-hide flags are false, so no size tier hides button text. Each tier is
        /// read through its own property.
        /// </summary>
        public bool TOOL_BAR_BUTTON_SMALL_TEXT_HIDE => false;
        public bool TOOL_BAR_BUTTON_MEDIUM_TEXT_HIDE => false;
        public bool TOOL_BAR_BUTTON_LARGE_TEXT_HIDE => false;

        public int TOOL_BAR_DROPDOWN_TEXT_WIDTH_SMALL => 30;
        public int TOOL_BAR_DROPDOWN_TEXT_WIDTH_MEDIUM => 40;
        public int TOOL_BAR_DROPDOWN_TEXT_WIDTH_LARGE => 50;
        #endregion

        #region 3D 뷰어 컬러 설정
        public Color GL_BACK_COLOR => Color.FromArgb(0xff, 0x19, 0x19, 0x1a);
        public Color GL_FLOOR_COLOR => Color.FromArgb(0xff, 0x3c, 0x3c, 0x3c);
        public Color GL_GRID_COLOR => Color.FromArgb(0xff, 0x59, 0x59, 0x59);
        /// <summary>
        /// The boundary is the only 3D viewer color with alpha below 0xff. 0x7d is 125 of 255, just
        /// under half opacity, so what lies behind it shows through when drawn with alpha blending.
        /// </summary>
        public Color GL_BOUNDARY_COLOR => Color.FromArgb(0x7d, 0x59, 0x59, 0x64);
        public Color GL_3DMARK_COLOR => Color.FromArgb(0xff, 0xff, 0xff, 0xff);
        /// <summary>
        /// Forwards to TOOL_WINDOW_BACK_COLOR, so the captured background follows the tool window
        /// background and an edit there changes both.
        /// </summary>
        public Color GL_CAPTURED_BACK_COLOR => TOOL_WINDOW_BACK_COLOR;
        #endregion 

        #region 툴 윈도우 일반 설정
        /// <summary>
        /// The same 0x28,0x28,0x29 value appears as separate literals in the image converter, print
        /// status grid, version history and report setting colors. Only GL_CAPTURED_BACK_COLOR
        /// forwards here, so changing this one leaves those untouched.
        /// </summary>
        public Color TOOL_WINDOW_BACK_COLOR => Color.FromArgb(0xff, 0x28, 0x28, 0x29);
        public Color TOOL_WINDOW_INPUTCTRL_COLOR => Color.FromArgb(0xff, 0x58, 0x59, 0x5b);
        public Color TOOL_WINDOW_SPLITTER_COLOR => Color.FromArgb(0xff, 0x6D, 0x6E, 0x70);
        public Color TOOL_WINDOW_TITLE_COLOR => Color.FromArgb(0xff, 0x6D, 0x6E, 0x70);
        public Color TOOL_WINDOW_TITLE_FONT_COLOR => Color.FromArgb(0xff, 0xff, 0xff, 0xff);
        public int TOOL_WINDOW_BODY_FONT_SIZE => 9;
        /// <summary>
        /// Color.Goldenrod is a named known color. A FromArgb result is never named, even when its
        /// RGB matches one, so the two kinds compare unequal.
        /// </summary>
        public Color TOOL_WINDOW_LABEL_HIGHLIGHT_FONT_COLOR => Color.Goldenrod;

        public bool TOOL_WINDOW_USE_WHITE_CAPTION_BUTTON_ICON => false;
        public Color TOOL_WINDOW_CAPTION_BUTTON_BORDER_COLOR => Color.Black;
        #endregion

        #region 이미지 버튼 색상 리스트
        /// <summary>
        /// Each image-button table is a new Dictionary built on every read, holding exactly the
        /// keys "Normal", "Focused", "Selected" and "Disabled". The default string comparer is
        /// ordinal and case-sensitive, so the indexer throws KeyNotFoundException for "normal" or
        /// any other key, while TryGetValue returns false. Editing a returned dictionary changes
        /// only that copy.
        /// </summary>
        public Dictionary<string, Color> IMAGE_BUTTON_ROUNDED_RECTANGLE_FONT_COLOR_LIST =>
            new Dictionary<string, Color>
            {
                { "Normal"  , Color.FromArgb(0xff, 0xD0, 0xD2, 0xD3)},
                { "Focused" , Color.FromArgb(0xff, 0xD0, 0xD2, 0xD3)},
                { "Selected", Color.FromArgb(0xff, 0x00, 0xAD, 0xEE)},
                { "Disabled", Color.FromArgb(0xff, 0x00, 0x00, 0x00)}
            };

        /// <summary>
        /// "Disabled" maps to Color.Empty, whose IsEmpty is true and whose alpha is 0. A caller can
        /// detect it as unset rather than as a real color.
        /// </summary>
        public Dictionary<string, Color> IMAGE_BUTTON_ROUNDED_RECTANGLE_BORDER_COLOR_LIST =>
            new Dictionary<string, Color>
            {
                { "Normal"  , Color.FromArgb(0xff, 0x1e, 0x1e, 0x1e)},
                { "Focused" , Color.FromArgb(0xff, 0x00, 0xAD, 0xEE)},
                { "Selected", Color.FromArgb(0xff, 0x5A, 0x5A, 0x5A)},
                { "Disabled", Color.Empty}
            };

        public Dictionary<string, Color> IMAGE_BUTTON_ROUNDED_RECTANGLE_BUTTON_COLOR_LIST =>
            new Dictionary<string, Color>
            {
                { "Normal"  , Color.FromArgb(0xff, 0x46, 0x46, 0x46)},
                { "Focused" , Color.FromArgb(0xff, 0x46, 0x46, 0x46)},
                { "Selected", Color.FromArgb(0xff, 0x5A, 0x5A, 0x5A)},
                { "Disabled", Color.FromArgb(0xff, 0x46, 0x46, 0x46)}
            };

        /// <summary>
        /// Both ends of every rounded-rectangle gradient pair are the same color, and each matches
        /// the solid color for the same state in IMAGE_BUTTON_ROUNDED_RECTANGLE_BUTTON_COLOR_LIST.
        /// For example, "Selected" is 0x5A grey in both, so drawing with either table gives the
        /// same fill.
        /// </summary>
        public Dictionary<string, HyGradientColor> IMAGE_BUTTON_ROUNDED_RECTANGLE_BUTTON_GRADIENT_COLOR_LIST =>
            new Dictionary<string, HyGradientColor>
            {
                { "Normal"  , new HyGradientColor(Color.FromArgb(0xff, 0x46, 0x46, 0x46), Color.FromArgb(0xff, 0x46, 0x46, 0x46))},
                { "Focused" , new HyGradientColor(Color.FromArgb(0xff, 0x46, 0x46, 0x46), Color.FromArgb(0xff, 0x46, 0x46, 0x46))},
                { "Selected", new HyGradientColor(Color.FromArgb(0xff, 0x5A, 0x5A, 0x5A), Color.FromArgb(0xff, 0x5A, 0x5A, 0x5A))},
                { "Disabled", new HyGradientColor(Color.FromArgb(0xff, 0x46, 0x46, 0x46), Color.FromArgb(0xff, 0x46, 0x46, 0x46))}
            };

        /// <summary>
        /// Rectangle-style text is opaque black in three states; only "Disabled" differs, using
        /// 0x6f grey.
        /// </summary>
        public Dictionary<string, Color> IMAGE_BUTTON_RECTANGLE_FONT_COLOR_LIST =>
            new Dictionary<string, Color>
            {
                { "Normal"  , Color.FromArgb(0xff, 0x00, 0x00, 0x00)},
                { "Focused" , Color.FromArgb(0xff, 0x00, 0x00, 0x00)},
                { "Selected", Color.FromArgb(0xff, 0x00, 0x00, 0x00)},
                { "Disabled", Color.FromArgb(0xff, 0x6f, 0x6f, 0x6f)}
            };

        /// <summary>
        /// Normal and Disabled borders share 0xa2 grey, so only Focused and Selected change the
        /// border color.
        /// </summary>
        public Dictionary<string, Color> IMAGE_BUTTON_RECTANGLE_BORDER_COLOR_LIST =>
            new Dictionary<string, Color>
            {
                { "Normal"  , Color.FromArgb(0xff, 0xa2, 0xa2, 0xa2)},
                { "Focused" , Color.FromArgb(0xff, 0x27, 0xab, 0xe1)},
                { "Selected", Color.FromArgb(0xff, 0x75, 0x75, 0x75)},
                { "Disabled", Color.FromArgb(0xff, 0xa2, 0xa2, 0xa2)}
            };

        public Dictionary<string, Color> IMAGE_BUTTON_RECTANGLE_BUTTON_COLOR_LIST =>
            new Dictionary<string, Color>
            {
                { "Normal"  , Color.FromArgb(0xff, 0xC5, 0xc5, 0xc5)},
                { "Focused" , Color.FromArgb(0xff, 0x57, 0xce, 0xff)},
                { "Selected", Color.FromArgb(0xff, 0xBB, 0xBB, 0xBB)},
                { "Disabled", Color.FromArgb(0xff, 0xAF, 0xaf, 0xaf)}
            };

        /// <summary>
        /// Unlike the rounded set, these pairs have distinct ends except "Disabled". "Normal" runs
        /// from white to 0xc5 grey, the same as that state's solid color in
        /// IMAGE_BUTTON_RECTANGLE_BUTTON_COLOR_LIST. "Focused" ends at 0x57,0xAB,0xE1, not at the
        /// solid table's 0x57,0xce,0xff.
        /// </summary>
        public Dictionary<string, HyGradientColor> IMAGE_BUTTON_RECTANGLE_BUTTON_GRADIENT_COLOR_LIST =>
            new Dictionary<string, HyGradientColor>
            {
                { "Normal"  , new HyGradientColor(Color.FromArgb(0xff, 0xff, 0xff, 0xff), Color.FromArgb(0xff, 0xC5, 0xc5, 0xc5))},
                { "Focused" , new HyGradientColor(Color.FromArgb(0xff, 0xff, 0xff, 0xff), Color.FromArgb(0xff, 0x57, 0xAB, 0xE1))},
                { "Selected", new HyGradientColor(Color.FromArgb(0xff, 0x5d, 0x5d, 0x5d), Color.FromArgb(0xff, 0xBB, 0xBB, 0xBB))},
                { "Disabled", new HyGradientColor(Color.FromArgb(0xff, 0xAF, 0xAF, 0xAF), Color.FromArgb(0xff, 0xAF, 0xAF, 0xAF))}
            };
        #endregion

        /// <summary>
        /// The bar color is written as its own literal and is independent of every other blue in
        /// the class.
        /// </summary>
        public Color PROGRESSBAR_BAR_COLOR => Color.FromArgb(0xff, 0x28, 0xab, 0xe2);
        public Color PROGRESSBAR_TEXT_COLOR => Color.FromArgb(0xff, 0xd0, 0x6e, 0x70);
        public int PROGRESSBAR_HEIGHT => 5;

        #region 텍스트 리스트 메뉴 색상 설정
        /// <summary>
        /// Start and end differ, running from 0x6d,0x6e,0x70 to 0x40,0x40,0x41, so a two-stop
        /// gradient drawn from them is visibly shaded, unlike the toolbar's three equal stops.
        /// </summary>
        public Color TEXT_MENU_START_COLOR => Color.FromArgb(0xff, 0x6d, 0x6e, 0x70);
        public Color TEXT_MENU_END_COLOR => Color.FromArgb(0xff, 0x40, 0x40, 0x41);

        public Color TEXT_MENU_FONT_COLOR => Color.FromArgb(0xff, 0xff, 0xff, 0xff);
        /// <summary>
        /// Color.Transparent is a named color with alpha 0 and IsEmpty false, so a check on IsEmpty
        /// does not treat these borders as unset.
        /// </summary>
        public Color TEXT_MENU_TOP_BORDER_COLOR => Color.Transparent;
        public Color TEXT_MENU_BOTTOM_BORDER_COLOR => Color.Transparent;
        public Color TEXT_MENU_BOTTOM_BORDER_SHADOW_COLOR => Color.Transparent;
        public int TEXT_MENU_HEIGHT => 30;
        public int TEXT_MENU_MARGIN => 10;
        public int TEXT_MENU_PADDING_LEFT => 6;
        /// <summary>
        /// This is the only menu size typed float; TOOL_WINDOW_BODY_FONT_SIZE carries the same 9 as
        /// an int.
        /// </summary>
        public float TEXT_MENU_FONTSIZE => 9;

        /// <summary>
        /// Custom draw is off here, and the three custom border colors that follow are all
        /// transparent.
        /// </summary>
        public bool TEXT_MENU_USE_CUSTOM_DRAW => false;
        public Color TEXT_MENU_OUTTER_BORDER_CUSTOM_COLOR => Color.Transparent;
        public Color TEXT_MENU_INNER_BORDER_CUSTOM_COLOR => Color.Transparent;
        public Color TEXT_MENU_EDGE_BORDER_CUSTOM_COLOR => Color.Transparent;
        #endregion

        #region G-Code 색상 설정
        /// <summary>
        /// All twelve G-code colors use alpha 0xFF. Each is a separate literal, so no two are
        /// linked, even where their values match.
        /// </summary>
        public Color GCODE_TYPE_COLOR_HOMELINE                  => Color.FromArgb(0xFF, 0x00, 0xE5, 0xB2);
        public Color GCODE_TYPE_COLOR_PRINTED_HOMELINE          => Color.FromArgb(0xFF, 0x00, 0xFF, 0x00);
        public Color GCODE_TYPE_COLOR_INFILL                    => Color.FromArgb(0xFF, 0xB2, 0xB2, 0x00);
        public Color GCODE_TYPE_COLOR_INNERWALL                 => Color.FromArgb(0xFF, 0xFF, 0x00, 0x00);
        public Color GCODE_TYPE_COLOR_OUTERWALL                 => Color.FromArgb(0xFF, 0x00, 0x00, 0xFF);
        /// <summary>
        /// FromArgb(alpha, baseColor) copies the named color's RGB and applies the alpha. The
        /// result is no longer a known color, so it compares unequal to Color.DarkGray even though
        /// the ARGB value is identical.
        /// </summary>
        public Color GCODE_TYPE_COLOR_SUPPORT                   => Color.FromArgb(0xFF, Color.DarkGray);
        public Color GCODE_TYPE_COLOR_PRINTED_SUPPORT           => Color.FromArgb(0xFF, Color.Gray);
        public Color GCODE_TYPE_COLOR_TRAVEL                    => Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
        /// <summary>
        /// This has the same ARGB as GCODE_TYPE_COLOR_PRINTED_HOMELINE, so the two cannot be told
        /// apart by color, and editing one leaves the other as it is.
        /// </summary>
        public Color GCODE_TYPE_COLOR_RETRACTION                => Color.FromArgb(0xFF, 0x00, 0xFF, 0x00);
        public Color GCODE_TYPE_COLOR_SKIN                      => Color.FromArgb(0xFF, Color.Orange);
        public Color GCODE_TYPE_COLOR_SUPPORT_INTERFACE         => Color.FromArgb(0xFF, Color.Magenta);
        public Color GCODE_TYPE_COLOR_LAYER_DEFINITION          => Color.FromArgb(0xFF, Color.SkyBlue);
        #endregion

        #region Manual Support
        /// <summary>
        /// Normal and selected repeat the toolbar normal and selected text values as their own
        /// literals.
        /// </summary>
        public Color MANUAL_SUPPORT_NORMAL_COLOR => Color.FromArgb(0xff, 0x80, 0x80, 0x80);
        public Color MANUAL_SUPPORT_SELECTED_COLOR => Color.FromArgb(0xff, 0x00, 0xad, 0xee);
        /// <summary>
        /// Alpha 0x80 is 128 of 255, about half opacity. This is the only translucent manual
        /// support color.
        /// </summary>
        public Color MANUAL_SUPPORT_GHOST_COLOR => Color.FromArgb(0x80, 0xff, 0xff, 0x00);
        #endregion

        #region Stage
        public Color STAGE_NORMAL_COLOR => Color.FromArgb(0xff, 0x80, 0x80, 0x80);
        /// <summary>
        /// Stage normal matches MANUAL_SUPPORT_NORMAL_COLOR; only the selected color differs
        /// between the two groups.
        /// </summary>
        public Color STAGE_SELECTED_COLOR => Color.FromArgb(0xff, 0xff, 0x80, 0x00);
        #endregion

        #region Model
        public Color MODEL_NORMAL => Color.Yellow;
        public Color MODEL_NORMAL_FACE => Color.Red;
        public Color MODEL_ORIENTONSURFACE_BASECOLOR => Color.FromArgb(0xff, 0x1c, 0x6a, 0xfb);
        public Color MODEL_ORIENTONSURFACE_SELECTCOLOR => Color.Yellow;
        public Color MODEL_SLICEDVIEW_COLOR => Color.Red;
        public Color MODEL_SCREENSHOT_COLOR => Color.FromArgb(0xff, 0x4d, 0x33, 0x80);
        /// <summary>
        /// This is the only property with a setter and the only per-instance state. Its start value
        /// comes from the constructor, and unlike any other property it can differ between two
        /// HyDefaultTheme instances.
        /// </summary>
        public Color MODEL_BACKFACE_COLOR { get; set; }
        #endregion

        #region Cloud
        public bool CLOUD_TITLE_BAR_VISIBLE => false;
        /// <summary>
        /// All six title bar border colors are Color.Empty, whose IsEmpty lets a caller tell "no
        /// color" apart from any real color, transparent ones included.
        /// </summary>
        public Color CLOUD_TITLE_BAR_BORDER_TOP_OUTTER_COLOR => Color.Empty;
        public Color CLOUD_TITLE_BAR_BORDER_TOP_INNER_COLOR => Color.Empty;
        public Color CLOUD_TITLE_BAR_BORDER_BOTTOM_OUTTER_COLOR => Color.Empty;
        public Color CLOUD_TITLE_BAR_BORDER_BOTTOM_INNER_COLOR => Color.Empty;
        public Color CLOUD_TITLE_BAR_BORDER_SIDE_OUTTER_COLOR => Color.Empty;
        public Color CLOUD_TITLE_BAR_BORDER_SIDE_INNER_COLOR => Color.Empty;
        #endregion Cloud

        #region Print Status Grid
        public ContentAlignment PRINTSTATUS_GRID_ROW_HEADER_ALIGN => ContentAlignment.MiddleCenter;
        public ContentAlignment PRINTSTATUS_GRID_ROW_ITEM_ALIGN => ContentAlignment.MiddleCenter;
        public int PRINTSTATUS_GRID_ROW_HEADER_WIDTH => 98;
        public Color PRINTSTATUS_GRID_ROW_HEADER_BACKGROUND_COLOR => Color.FromArgb(0xff, 0x28, 0x28, 0x29);
        public Color PRINTSTATUS_GRID_ROW_ITEM_BACKGROUND_COLOR => Color.FromArgb(0xff, 0x28, 0x28, 0x29);
        /// <summary>
        /// Grid lines use Color.Empty, not a real color, while both row backgrounds repeat the
        /// 0x28,0x28,0x29 literal.
        /// </summary>
        public Color PRINTSTATUS_GRID_LINE_COLOR => Color.Empty;
        public int PRINTSTATUS_GRID_ROW_HEIGHT => 24;
        public int PRINTSTATUS_FONT_SIZE => 12;
        public Color PRINTSTATUS_FONT_COLOR => Color.White;
        #endregion

        #region HyGroupBox
        /// <summary>
        /// All three values are Gray, so focus does not change the title bar background.
        /// </summary>
        public Color HYGROUPBOX_TITLEBAR_BACKGROUND_COLOR => Color.Gray;
        public Color HYGROUPBOX_TITLEBAR_FOCUSED_BACKGROUND_COLOR => Color.Gray;
        public Color HYGROUPBOX_TITLEBAR_BORDER_COLOR => Color.Gray;
        #endregion

        #region Quick Guide
        public bool QUICK_GUIDE_USE_WHOLE_BUTTON_IMAGE => false;
        public Color QUICK_GUIDE_TITLEBAR_FONT_COLOR => Color.Black;
        #endregion

        #region Environment
        public bool ENVIRONMENT_BUTTON_STYLE_IS_ROUNDED_RECTANGLE => true;         // 둥근 종류 or 사각형 종류
        public bool ENVIRONMENT_BUTTON_STYLE_USE_GRADIENT_BACKGROUND => false;      // 그라데이션 배경 사용
        public Color ENVIRONMENT_SETTING_BACK_COLOR => Color.FromArgb(0xff, 0x40, 0x40, 0x41);       // 배경 색상
        public Color ENVIRONMENT_SETTING_FONT_COLOR => Color.White;                                 // 폰트(그룹 타이틀바 포함) 색상
        public Color ENVIRONMENT_SETTING_GROUPBOX_TITLEBAR_BACK_COLOR => Color.Empty;               // 그룹 타이틀바 배경 색상
        public bool ENVIRONMENT_SETTING_GROUPBOX_TITLEBAR_USE_CONTENT_BORDER => true;               // 컨텐츠 경계선 표시 옵션
        #endregion

        #region FDM Setting
        // Tab
        public bool PRINT_SETTING_FDM_USE_TAB_ICON => true;             // 탭 아이콘 사용 여부

        // Group Box
        public HyGbFillType PRINT_SETTING_FDM_GROUP_BOX_TITLEBAR_USE_IMAGE_BACKGROUND => HyGbFillType.Fill_Solid;  // 타이틀바 백그라운드 이미지 사용 여부
        /// <summary>
        /// These backgrounds, and the quick setting one below, all repeat
        /// ENVIRONMENT_SETTING_BACK_COLOR's 0x40,0x40,0x41 as separate literals.
        /// </summary>
        public Color PRINT_SETTING_FDM_GROUP_BOX_TITLEBAR_BACK_COLOR => Color.FromArgb(0xff, 0x40, 0x40, 0x41); // 그룹 박스 타이틀바 배경
        public Color PRINT_SETTING_FDM_WINDOWS_BACK_COLOR => Color.FromArgb(0xff, 0x40, 0x40, 0x41);             // 우측 창 배경 색상
        public Color PRINT_SETTING_FDM_GROUP_BOX_TITLEBAR_NORMAL_FONT_COLOR => Color.White;                     // 타이틀바 폰트 색상 (Normal 상태)
        public Color PRINT_SETTING_FDM_GROUP_BOX_TITLEBAR_FOCUSED_FONT_COLOR => Color.FromArgb(0xff, 0x27, 0xa9, 0xe0);      // 타이틀바 폰트 색상 (Focued 상태)

        // Quick Setting
        public Color PRINT_SETTING_FDM_WINDOWS_QUICK_SETTING_BACK_COLOR => Color.FromArgb(0xff, 0x40, 0x40, 0x41);   // 우측창 배경 색상

        // Font & Input Control
        public Color PRINT_SETTING_FDM_WINDOWS_FONT_FORECOLOR => Color.White;                         // 글꼴 (Foreground) 색상
        public Color PRINT_SETTING_FDM_TEXTBOX_FORE_COLOR => Color.White;                               // FDM 설정 (우측창) 텍스트 박스 글꼴 색상
        /// <summary>
        /// This matches TOOL_WINDOW_INPUTCTRL_COLOR, REPORT_SETTING_TEXTBOX_BACK_COLOR and
        /// IMAGE_CONVERTER_FORE_COLOR, each written out on its own.
        /// </summary>
        public Color PRINT_SETTING_FDM_TEXTBOX_BACK_COLOR => Color.FromArgb(0xff, 0x58, 0x59, 0x5b);    // FDM 설정 (우측창) 텍스트 박스 배경 색상
        public int PRINT_SETTING_FDM_FONT_SIZE => 8;                                                    // 글꼴 크기

        /// <summary>
        /// This is the same value as HYOPTIONGROUPBOX_TITLEBAR_FOCUSED_BACKGROUND_COLOR, again as a
        /// separate literal.
        /// </summary>
        public Color PRINT_SETTING_RADIO_BUTTON_SELECTED_COLOR => Color.FromArgb(0xff, 0x43, 0x7c, 0xbe);
        #endregion

        #region Layer Slider Control
        public int LAYER_CONTROL_FONT_SIZE => 7;
        #endregion

        #region Temperature Graph Control
        /// <summary>
        /// All five graph colors are the same 0xd0,0xd2,0xd3 value used for
        /// TOOL_BAR_FONT_FOCUSED_COLOR.
        /// </summary>
        public Color TEMPERATURE_GRAPH_BORDER_COLOR => Color.FromArgb(0xff, 0xd0, 0xd2, 0xd3);
        public Color TEMPERATURE_GRAPH_LABEL_FORE_COLOR => Color.FromArgb(0xff, 0xd0, 0xd2, 0xd3);
        public Color TEMPERATURE_GRAPH_GRID_TEXT_FORE_COLOR => Color.FromArgb(0xff, 0xd0, 0xd2, 0xd3);
        public Color TEMPERATURE_GRAPH_LEGEND_FORE_COLOR => Color.FromArgb(0xff, 0xd0, 0xd2, 0xd3);
        public Color TEMPERATURE_GRAPH_GRID_LINE_COLOR => Color.FromArgb(0xff, 0xd0, 0xd2, 0xd3);
        /// <summary>
        /// This is a float, so fractional thicknesses can be expressed.
        /// </summary>
        public float TEMPERATURE_GRAPH_CONTROL_BORDER_THICKNESS => 2.0f;
        #endregion

        #region Image Converter Control
        public Color IMAGE_CONVERTER_BACK_COLOR => Color.FromArgb(0xff, 0x28, 0x28, 0x29);
        public Color IMAGE_CONVERTER_FORE_COLOR => Color.FromArgb(0xff, 0x58, 0x59, 0x5b);
        public float IMAGE_CONVERTER_FONT_SIZE => 9;
        public bool IMAGE_CONVERTER_USE_PICTUREBOX_BORDER => true;
        #endregion

        #region FW Update Control
        public Color FW_UPDATE_BACK_COLOR => Color.FromArgb(0xff, 0xd0, 0xd2, 0xd3);
        public Color FW_UPDATE_FORE_COLOR => Color.Black;
        public Color FW_UPDATE_PROGRESSBAR_BORDER_COLOR => Color.FromArgb(0xff, 0xa2, 0xa2, 0xa2);
        public Color FW_UPDATE_PROGRESSBAR_BACK_COLOR => Color.FromArgb(0xff, 0xd6, 0xd6, 0xd6);
        public Color FW_UPDATE_PROGRESSBAR_BAR_COLOR => Color.FromArgb(0xff, 0x44, 0x7c, 0xbf);

        public bool FW_UPDATE_USE_CUSTOM_WINDOW_TITLEBAR => true;

        /// <summary>
        /// Padding(0) sets all four sides to zero. Padding is a struct, so each read yields an
        /// independent value.
        /// </summary>
        public Padding FW_UPDATE_PROGRESS_BAR_PADDING => new Padding(0);
        #endregion

        #region Print History Control
        /// <summary>
        /// Like the other composite values, this builds a fresh HyListViewThemeSet per read, and
        /// members it does not name keep that type's defaults. Each header Start/End pair differs,
        /// so a gradient between them is visibly shaded.
        /// </summary>
        public HyListViewThemeSet PRINT_HISTORY_THEME_COLORSET => new HyListViewThemeSet()
        {
            Header_BackColor_Normal_Start = Color.FromArgb(0xff, 0xa3, 0xa3, 0xa3),
            Header_BackColor_Normal_End = Color.FromArgb(0xff, 0x5a, 0x5a, 0x5a),
            Header_BackColor_Selected_Start = Color.FromArgb(0xff, 0x74, 0x74, 0x74),
            Header_BackColor_Selected_End = Color.FromArgb(0xff, 0x43, 0x43, 0x43),
            Header_Border_Color = Color.FromArgb(0xff, 0x65, 0x65, 0x65),
            Header_Border_ShadowColor = Color.FromArgb(0xff, 0xa6, 0xa6, 0xa6),
            Header_Column_OrderMark_Color = Color.FromArgb(0xff, 0x54, 0x54, 0x54),
            Header_Column_OrderMark_ShadowColor = Color.FromArgb(0xFF, 0x99, 0x99, 0x99),
            Header_Font_Color = Color.White,

            List_Grid_Color = Color.FromArgb(0xff, 0x1b, 0x1b, 0x1b),
            List_RowItem_Common_Text_Color = Color.FromArgb(0xff, 0xa6, 0xa6, 0xa6),
            List_RowItem_Header_Font_Color = Color.White,
            List_RowItem_ModelName_Text_Color = Color.FromArgb(0xff, 0x4e, 0x90, 0xd1),
            List_RowItem_Normal_BackColor = Color.FromArgb(0xff, 0x54, 0x54, 0x54),
            List_RowItem_Selected_BackColor = Color.FromArgb(0xff, 0x64, 0x64, 0x64),

            ListView_Border_Color = Color.Empty
        };

        public Color PRINT_HISTORY_BACK_COLOR => Color.FromArgb(0xFF, 0x38, 0x38, 0x38);
        public Color PRINT_HISTORY_FORE_COLOR => Color.White;

        public bool PRINT_HISTORY_USE_GRADIENT_HEADER_COLOR => true;
        /// <summary>
        /// This opaque 0x64 grey is a separate property from the Color.Empty ListView_Border_Color
        /// inside PRINT_HISTORY_THEME_COLORSET; the two are not linked.
        /// </summary>
        public Color PRINT_HISTORY_USE_LIST_VIEW_BORDER_COLOR => Color.FromArgb(0xff, 0x64, 0x64, 0x64);
        #endregion

        #region Version History Control
        /// <summary>
        /// The HyGroupBox.GroupBoxExpandStyle value is cast to int, so readers get a bare number
        /// and must cast back. The number is TextMark's underlying value and changes if that enum's
        /// members are renumbered.
        /// </summary>
        public int VERSION_HISTORY_GROUPBOX_EXPAND_STYLE => (int)HyGroupBox.GroupBoxExpandStyle.TextMark;
        public int VERSION_HISTORY_GROUPBOX_TITLE_HEIGHT => 23;

        public Color VERSION_HISTORY_WINDOW_BACK_COLOR => Color.FromArgb(0xff, 0x28, 0x28, 0x29);
        public Color VERSION_HISTORY_WINDOW_FORE_COLOR => Color.White;

        public Color VERSION_HISTORY_EXPAND_BUTTON_NORMAL_COLOR => Color.White;
        /// <summary>
        /// Focused and selected share one blue, so the expand button looks the same in both states.
        /// </summary>
        public Color VERSION_HISTORY_EXPAND_BUTTON_FOCUSED_COLOR => Color.FromArgb(0xff, 0x00, 0xad, 0xee);
        public Color VERSION_HISTORY_EXPAND_BUTTON_SELECTED_COLOR => Color.FromArgb(0xff, 0x00, 0xad, 0xee);

        public Color VERSION_HISTORY_TEXT_FORE_COLOR => Color.Black;
        public Color VERSION_HISTORY_TITLE_FORE_COLOR => Color.White;
        #endregion

        #region Report Setting Control
        public Color REPORT_SETTING_BACK_COLOR => Color.FromArgb(0xff, 0x28, 0x28, 0x29);
        public Color REPORT_SETTING_FORE_COLOR => Color.White;

        public Color REPORT_SETTING_TEXTBOX_BACK_COLOR => Color.FromArgb(0xff, 0x58, 0x59, 0x5b);
        public Color REPORT_SETTING_TEXTBOX_FORE_COLOR => Color.White;

        public bool REPORT_SETTING_BUTTON_STYLE_IS_ROUNDED_RECTANGLE => true;
        #endregion

        #region Option Group Box
        /// <summary>
        /// Focus changes the title bar to 0x43,0x7c,0xbe and the text from black to white.
        /// </summary>
        public Color HYOPTIONGROUPBOX_TITLEBAR_BACKGROUND_COLOR => Color.FromArgb(0xff, 0xd6, 0xd6, 0xd6);
        public Color HYOPTIONGROUPBOX_TITLEBAR_FOCUSED_BACKGROUND_COLOR => Color.FromArgb(0xff, 0x43, 0x7c, 0xbe);
        public Color HYOPTIONGROUPBOX_TITLEBAR_TEXT_COLOR => Color.Black;
        public Color HYOPTIONGROUPBOX_TITLEBAR_FOCUSED_TEXT_COLOR => Color.White;
        #endregion

        #region Option View
        /// <summary>
        /// This single background has no focused or state variant.
        /// </summary>
        public Color HYDETAIL_OPTIONVIEW_BACKGROUND_COLOR => Color.FromArgb(0xff, 0xf0, 0xf0, 0xf0);
        #endregion
    }
}
