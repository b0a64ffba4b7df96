/*
 * Supplies fixed look-and-feel values (colors, font sizes, pixel dimensions, alignments and on/off
 * flags) through the HyMiretoConstant.ICubiTheme interface, grouped into regions by the screen
 * area that reads them. Nearly every getter returns a literal, so its value is the same on every
 * call. Two getters, TOOL_BAR_FONT_TOGGLE_COLOR and GL_CAPTURED_BACK_COLOR, return another
 * property of this class, so editing the source value changes them too. Getters that return
 * dictionaries, margin sets, a splitter spec or a list-view color set build a new object on each
 * call. MODEL_BACKFACE_COLOR is the only stored value: the constructor sets it and any holder of
 * the instance can reassign it.
 */
using Velvovik.WinFormsUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Velvovik.WinFormsUI.Profile
{
    /// <summary>
    /// All members are instance members, so consumers need an instance. Apart from
    /// MODEL_BACKFACE_COLOR, two instances return identical values, so sharing one instance changes
    /// nothing except that reassigning the backface color is seen by every user of it.
    /// </summary>
    public class HyDeepDarkTheme : HyMiretoConstant.ICubiTheme
    {
        /// <summary>
        /// The constructor's only job is to give the one settable property its starting value.
        /// </summary>
        public HyDeepDarkTheme()
        {
            // Without this assignment the auto-property would start as default(Color), which is
            // Color.Empty with alpha 0, so backfaces would have no visible color until someone set
            // it. The value is opaque with red 170, green 0 and blue 120.
            MODEL_BACKFACE_COLOR = Color.FromArgb(255, 170, 0, 120);
        }

        /// <summary>
        /// Returns a fixed family name string rather than a Font object, so each consumer builds
        /// its own Font from it and chooses the size and unit.
        /// </summary>
        public string FONT_NAME
        {
            get
            {
                // If a Font is built from a family name that is not installed, GDI+ substitutes
                // another family instead of throwing, so a missing font changes the appearance
                // without causing an error.
                return "굴림";
            }
        }

        #region INK_TOOL_BAR_APP

        /// <summary>
        /// All three toolbar font sizes return 11, so the chosen size variant does not change the
        /// font size value, only the bar and button dimensions below.
        /// </summary>
        public int TOOL_BAR_FONT_SIZE_LARGE
        {
            get
            {
                return 11;
            }
        }
        public int TOOL_BAR_FONT_SIZE_MEDIUM
        {
            get
            {
                return 11;
            }
        }
        public int TOOL_BAR_FONT_SIZE_SMALL
        {
            get
            {
                return 11;
            }
        }
        
        /// <summary>
        /// GraphicsUnit.Pixel makes a size of 11 mean 11 device pixels rather than 11 points, so
        /// text drawn with this unit does not grow with the display's DPI setting the way point
        /// sizes do.
        /// </summary>
        public GraphicsUnit FONT_SIZE_UNIT
        {
            get
            {
                return GraphicsUnit.Pixel;
            }
        }
        
        /// <summary>
        /// Normal text is light gray at 182 per channel, and disabled text is darker at 106. On the
        /// dark toolbar backgrounds below (42 to 70), the darker value gives the disabled text less
        /// contrast.
        /// </summary>
        public Color TOOL_BAR_FONT_NORMAL_COLOR
        {
            get
            {
                return Color.FromArgb(255, 182, 182, 182);
            }
        }
        /// <summary>
        /// Focused and selected return the same blue literal, so the two states cannot be told
        /// apart by text color alone.
        /// </summary>
        public Color TOOL_BAR_FONT_FOCUSED_COLOR
        {
            get
            {
                return Color.FromArgb(255, 120, 198, 255);
            }
        }
        public Color TOOL_BAR_FONT_SELECTED_COLOR
        {
            get
            {
                return Color.FromArgb(255, 120, 198, 255);
            }
        }
        public Color TOOL_BAR_FONT_DISABLED_COLOR
        {
            get
            {
                return Color.FromArgb(255, 106, 106, 106);
            }
        }
        /// <summary>
        /// Delegates to the selected color instead of holding its own literal, so a change to
        /// TOOL_BAR_FONT_SELECTED_COLOR also changes toggled text. Today that is 120, 198, 255.
        /// </summary>
        public Color TOOL_BAR_FONT_TOGGLE_COLOR
        {
            get
            {
                return TOOL_BAR_FONT_SELECTED_COLOR;
            }
        }
        /// <summary>
        /// Near-black at 35, 31, 32, darker than every toolbar background stop, so a separator
        /// drawn on the bar shows as a dark line.
        /// </summary>
        public Color TOOL_BAR_GROUP_SPEATOR_COLOR
        {
            get
            {
                return Color.FromArgb(255, 35, 31, 32);
            }
        }
        /// <summary>
        /// The three background stops darken step by step: 70, then 53, then 42, which are drops of
        /// 17 and then 11 per channel from start to end.
        /// </summary>
        public Color TOOL_BAR_BACK_START_COLOR
        {
            get
            {
                return Color.FromArgb(255, 70, 70, 70);
            }
        }
        public Color TOOL_BAR_BACK_MID_COLOR
        {
            get
            {
                return Color.FromArgb(255, 53, 53, 53);
            }
        }
        public Color TOOL_BAR_BACK_END_COLOR
        {
            get
            {
                return Color.FromArgb(255, 42, 42, 42);
            }
        }
        /// <summary>
        /// Alpha 0 makes this fully transparent, so group areas show whatever is behind them.
        /// Because it is built with FromArgb, it does not compare equal to Color.Empty even though
        /// both have alpha 0.
        /// </summary>
        public Color TOOL_BAR_GROUP_BACK_COLOR
        {
            get
            {
                return Color.FromArgb(0, 0, 0, 0);
            }
        }
        /// <summary>
        /// Small and medium both return 50; only large differs, at 90.
        /// </summary>
        public int TOOL_BAR_HEIGHT_SMALL
        {
            get
            {
                return 50;
            }
        }
        public int TOOL_BAR_HEIGHT_MEDIUM
        {
            get
            {
                return 50;
            }
        }
        /// <summary>
        /// At 90 against the large button's height of 43, the bar leaves 47 pixels of height above
        /// or below the button, where space for text can fit.
        /// </summary>
        public int TOOL_BAR_HEIGHT_LARGE
        {
            get
            {
                return 90;
            }
        }
        /// <summary>
        /// Sizes are width then height: 24×24 for small, 38×34 for medium and 47×43 for large.
        /// </summary>
        public Size TOOL_BAR_BUTTON_SIZE_SMALL
        {
            get
            {
                return new Size(24, 24);
            }
        }
        public Size TOOL_BAR_BUTTON_SIZE_MEDIUM
        {
            get
            {
                return new Size(38, 34);
            }
        }
        public Size TOOL_BAR_BUTTON_SIZE_LARGE
        {
            get
            {
                return new Size(47, 43);
            }
        }
        /// <summary>
        /// All three size variants build identical margin sets from the same seven arguments. Each
        /// call returns a fresh instance, so adjusting one variant requires editing its own line.
        /// </summary>
        public HyToolbarMarginSet TOOL_BAR_MARGIN_SMALL
        {
            get
            {
                return new HyToolbarMarginSet(6, 6, 4, 5, 6, 6, 4);
            }
        }
        public HyToolbarMarginSet TOOL_BAR_MARGIN_MEDIUM
        {
            get
            {
                return new HyToolbarMarginSet(6, 6, 4, 5, 6, 6, 4);
            }
        }
        public HyToolbarMarginSet TOOL_BAR_MARGIN_LARGE
        {
            get
            {
                return new HyToolbarMarginSet(6, 6, 4, 5, 6, 6, 4);
            }
        }

        /// <summary>
        /// Builds a new spec on each call using object-initializer syntax. Properties not named
        /// here keep whatever default HyToolbarSplitterSpec gives them.
        /// </summary>
        public HyToolbarSplitterSpec TOOL_BAR_SPLITTER_SPEC
        {
            get
            {
                // The line color 25, 25, 26 matches GL_BACK_COLOR, and the shadow line is lighter
                // at 125. Together they draw a dark line next to a light one. The length of 39 is
                // given in the absolute mode named on the first initializer line.
                return new HyToolbarSplitterSpec
                {
                    SplitterLengthMode = HyToolbarSplitterLengthMode.SplitterMode_Absolute,
                    SplitterLineColor = Color.FromArgb(255, 25, 25, 26),
                    SplitterShadowLineColor = Color.FromArgb(255, 125, 125, 125),
                    SplitterLength = 39,
                    TopMargin = 6
                };
            }
        }

        /// <summary>
        /// Left padding of 7 pixels before the first toolbar item, under the pixel unit chosen
        /// above.
        /// </summary>
        public int TOOL_BAR_PADDING_LEFT
        {
            get
            {
                return 7;
            }
        }
        /// <summary>
        /// Negative, so if this value is added to a text X position, the text moves 5 pixels left
        /// in WinForms coordinates, where X grows to the right.
        /// </summary>
        public int TOOL_BAR_TEXT_OFFSET_X
        {
            get
            {
                return -5;
            }
        }
        public int TOOL_BAR_TEXT_OFFSET_Y
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Worked example: if a consumer widens a text box by this 10 and shifts it by the X offset
        /// of -5, the box grows by 5 on each side and stays centered on its old position.
        /// </summary>
        public int TOOL_BAR_TEXT_EXPAND_SIZE_WIDTH
        {
            get
            {
                return 10;
            }
        }
        public int TOOL_BAR_TEXT_EXPAND_SIZE_HEIGHT
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Text is hidden on small and medium buttons and shown only on large buttons. This matches
        /// the dropdown text widths below, which are 0 for small and medium and 70 for large.
        /// </summary>
        public bool TOOL_BAR_BUTTON_SMALL_TEXT_HIDE
        {
            get
            {
                return true;
            }
        }
        public bool TOOL_BAR_BUTTON_MEDIUM_TEXT_HIDE
        {
            get
            {
                return true;
            }
        }
        public bool TOOL_BAR_BUTTON_LARGE_TEXT_HIDE
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// A width of 0 for the sizes whose text is hidden leaves no room for dropdown text,
        /// consistent with the hide flags above.
        /// </summary>
        public int TOOL_BAR_DROPDOWN_TEXT_WIDTH_SMALL
        {
            get
            {
                return 0;
            }
        }
        public int TOOL_BAR_DROPDOWN_TEXT_WIDTH_MEDIUM
        {
            get
            {
                return 0;
            }
        }
        public int TOOL_BAR_DROPDOWN_TEXT_WIDTH_LARGE
        {
            get
            {
                return 70;
            }
        }
        #endregion


        #region 3D_VIEWER

        /// <summary>
        /// The viewer background is 25, 25, 26, the same literal as the toolbar splitter line and
        /// the cloud title bar's outer top border. These are separate literals, so changing one
        /// does not change the others.
        /// </summary>
        public Color GL_BACK_COLOR
        {
            get
            {
                return Color.FromArgb(255, 25, 25, 26);
            }
        }
        /// <summary>
        /// The floor is 60 per channel and the grid is 89, so grid lines are 29 per channel lighter
        /// than the floor they are drawn on.
        /// </summary>
        public Color GL_FLOOR_COLOR
        {
            get
            {
                return Color.FromArgb(255, 60, 60, 60);
            }
        }
        public Color GL_GRID_COLOR
        {
            get
            {
                return Color.FromArgb(255, 89, 89, 89);
            }
        }

        /// <summary>
        /// Alpha 125 of 255 is about 49 percent opacity, so the boundary blends with what is behind
        /// it. Its blue channel of 100 gives it a slight blue tint over the 89 gray.
        /// </summary>
        public Color GL_BOUNDARY_COLOR
        {
            get
            {
                return Color.FromArgb(125, 89, 89, 100);
            }
        }

        public Color GL_3DMARK_COLOR
        {
            get
            {
                return Color.FromArgb(255, 255, 255, 255);
            }
        }

        /// <summary>
        /// Returns the tool window background rather than its own literal, so captured images of
        /// the viewer get the tool window color (currently 40, 40, 41), not GL_BACK_COLOR. Changing
        /// TOOL_WINDOW_BACK_COLOR changes this as well.
        /// </summary>
        public Color GL_CAPTURED_BACK_COLOR
        {
            get
            {
                return TOOL_WINDOW_BACK_COLOR;
            }
        }

        #endregion

        #region TOOL_WINDOW


        /// <summary>
        /// The same 40, 40, 41 also appears as separate literals in the print status grid colors.
        /// Editing this getter updates GL_CAPTURED_BACK_COLOR but not those.
        /// </summary>
        public Color TOOL_WINDOW_BACK_COLOR
        {
            get
            {
                return Color.FromArgb(255, 40, 40, 41);
            }
        }

        public Color TOOL_WINDOW_INPUTCTRL_COLOR
        {
            get
            {
                return Color.FromArgb(255, 88, 89, 91);
            }
        }

        /// <summary>
        /// The splitter and the title background share the value 103 per channel, and the title
        /// text drawn over it is white.
        /// </summary>
        public Color TOOL_WINDOW_SPLITTER_COLOR
        {
            get
            {
                return Color.FromArgb(255, 103, 103, 103);
            }
        }

        public Color TOOL_WINDOW_TITLE_COLOR
        {
            get
            {
                return Color.FromArgb(255, 103, 103, 103);
            }
        }

        public Color TOOL_WINDOW_TITLE_FONT_COLOR
        {
            get
            {
                return Color.FromArgb(255, 255, 255, 255);
            }
        }
        /// <summary>
        /// Unlike the toolbar sizes, no unit is paired with this value in this class, so the reader
        /// chooses how 9 is measured.
        /// </summary>
        public int TOOL_WINDOW_BODY_FONT_SIZE
        {
            get
            {
                return 9;
            }
        }
        /// <summary>
        /// Uses the same blue as toolbar focused and selected text, so highlighted labels match
        /// toolbar highlights.
        /// </summary>
        public Color TOOL_WINDOW_LABEL_HIGHLIGHT_FONT_COLOR
        {
            get
            {
                return Color.FromArgb(255, 120, 198, 255);
            }
        }

       /// <summary>
       /// A plain flag; the consumer decides which caption icon set to load from it.
       /// </summary>
       public bool TOOL_WINDOW_USE_WHITE_CAPTION_BUTTON_ICON
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Color.White is a named color, so it is not equal to FromArgb(255, 255, 255, 255) under
        /// Color's equality even though the channels match.
        /// </summary>
        public Color TOOL_WINDOW_CAPTION_BUTTON_BORDER_COLOR
        {
            get
            {
                return Color.White;
            }
        }
        #endregion

        #region Image_Button
        /// <summary>
        /// Color of Text Font for Rounded Rectangle image Button
        /// </summary>
        public Dictionary<String, Color> IMAGE_BUTTON_ROUNDED_RECTANGLE_FONT_COLOR_LIST
        {
            get
            {
                // Builds a new dictionary on every call, so a caller that edits the result does
                // not affect later calls. Keys use the default case-sensitive string comparer, and
                // the indexer throws KeyNotFoundException for any key other than "Normal",
                // "Focused", "Selected" or "Disabled".
                return new Dictionary<string, Color>()
                {
                    {"Normal", Color.FromArgb(255, 255, 255, 255) },
                    {"Focused", Color.FromArgb(255, 255, 255, 255) },
                    {"Selected", Color.FromArgb(255, 94, 151, 220) },
                    {"Disabled", Color.FromArgb(255, 0, 0, 0) }
                };
            }
        }

        /// <summary>
        /// Color of Border for Rounded Rectangle Image Button
        /// </summary>
        public Dictionary<String, Color> IMAGE_BUTTON_ROUNDED_RECTANGLE_BORDER_COLOR_LIST
        {
            get
            {
                // Focused and Selected share the border 68, 124, 191, so only fill and text colors
                // separate those two states. Disabled is black.
                return new Dictionary<string, Color>()
                {
                    {"Normal", Color.FromArgb(255, 128, 128, 128) },
                    {"Focused", Color.FromArgb(255, 68, 124,191) },
                    {"Selected", Color.FromArgb(255, 68, 124, 191) },
                    {"Disabled", Color.FromArgb(255, 0, 0, 0) }
                };
            }
        }

        /// <summary>
        /// Color of Button Color Rounded Rectangle Image Button
        /// </summary>
        public Dictionary<String, Color> IMAGE_BUTTON_ROUNDED_RECTANGLE_BUTTON_COLOR_LIST
        {
            get
            {
                // Normal and Disabled both fill with 70 gray, so on this button style only text
                // and border colors mark the disabled state.
                return new Dictionary<string, Color>()
                {
                    {"Normal", Color.FromArgb(255, 70, 70, 70) },
                    {"Focused", Color.FromArgb(255, 68, 124, 191) },
                    {"Selected", Color.FromArgb(255, 13, 57, 111) },
                    {"Disabled", Color.FromArgb(255, 70, 70, 70) }
                };
            }
        }


        /// <summary>
        /// In every entry the start and end colors are equal, so a gradient built from them draws a
        /// flat fill. Selected is 90 and the rest are 70.
        /// </summary>
        public Dictionary<String, HyGradientColor> IMAGE_BUTTON_ROUNDED_RECTANGLE_BUTTON_GRADIENT_COLOR_LIST
        {
            get
            {
                // Fresh dictionary per call with the same four case-sensitive keys as the flat
                // color lists.
                return new Dictionary<string, HyGradientColor>
                {
                    { "Normal",     new HyGradientColor(Color.FromArgb(255, 70, 70, 70), Color.FromArgb(255, 70, 70, 70)) },
                    { "Focused",    new HyGradientColor(Color.FromArgb(255, 70, 70, 70), Color.FromArgb(255, 70, 70, 70)) },
                    { "Selected",   new HyGradientColor(Color.FromArgb(255, 90, 90, 90), Color.FromArgb(255, 90, 90, 90)) },
                    { "Disabled",   new HyGradientColor(Color.FromArgb(255, 70, 70, 70), Color.FromArgb(255, 70, 70, 70)) }
                };
            }
        }

        /// <summary>
        /// Color of Text Font for Rectangle Image Button
        /// </summary>
        public Dictionary<String, Color> IMAGE_BUTTON_RECTANGLE_FONT_COLOR_LIST
        {
            get
            {
                // Focused text is 111 gray, and every other state uses black.
                return new Dictionary<string, Color>()
                {
                    {"Normal", Color.FromArgb(255, 0, 0, 0) },
                    {"Focused", Color.FromArgb(255, 111, 111, 111) },
                    {"Selected", Color.FromArgb(255, 0, 0, 0) },
                    {"Disabled", Color.FromArgb(255, 0, 0, 0) }
                };
            }
        }

        /// <summary>
        /// Color of Border for Rectangle Image Button
        /// </summary>
        public Dictionary<String, Color> IMAGE_BUTTON_RECTANGLE_BORDER_COLOR_LIST
        {
            get
            {
                // Focused gets a blue border at 39, 171, 225; the other states are grays.
                return new Dictionary<string, Color>()
                {
                    {"Normal", Color.FromArgb(255, 162, 162, 162) },
                    {"Focused", Color.FromArgb(255, 39, 171, 225) },
                    {"Selected", Color.FromArgb(255, 117, 117, 117) },
                    {"Disabled", Color.FromArgb(255, 162, 162, 162) }
                };
            }
        }

        /// <summary>
        /// Color of Button Color Rectangle Image Button
        /// </summary>
        public Dictionary<String, Color> IMAGE_BUTTON_RECTANGLE_BUTTON_COLOR_LIST
        {
            get
            {
                // These flat colors are lighter grays than the rounded-rectangle list, from 175 to
                // 197, with focused blue at 87, 206, 255.
                return new Dictionary<string, Color>()
                {
                    {"Normal", Color.FromArgb(255, 197, 197, 197) },
                    {"Focused", Color.FromArgb(255, 87, 206, 255) },
                    {"Selected", Color.FromArgb(255, 187, 187, 187) },
                    {"Disabled", Color.FromArgb(255, 175, 175, 175) }
                };
            }
        }

        /// <summary>
        /// Color of Button Gradient Color Rectangle Image Button
        /// </summary>
        public Dictionary<String, HyGradientColor> IMAGE_BUTTON_RECTANGLE_BUTTON_GRADIENT_COLOR_LIST
        {
            get
            {
                // For Normal, Selected and Disabled the end color equals the flat color in the
                // list above (197, 187 and 175), so flat and gradient rendering finish on the same
                // shade. Focused ends on 87, 171, 225 instead. Selected runs from dark 93 to
                // lighter 187, the reverse direction of Normal's white-to-197.
                return new Dictionary<string, HyGradientColor>
                {
                    { "Normal",     new HyGradientColor(Color.FromArgb(255, 255, 255, 255), Color.FromArgb(255, 197, 197, 197))},
                    { "Focused",    new HyGradientColor(Color.FromArgb(255, 255, 255, 255), Color.FromArgb(255, 87, 171, 225))},
                    { "Selected",   new HyGradientColor(Color.FromArgb(255, 93, 93, 93), Color.FromArgb(255, 187, 187, 187)) },
                    { "Disabled",   new HyGradientColor(Color.FromArgb(255, 175, 175, 175), Color.FromArgb(255, 175, 175, 175))}
                };
            }
        }
        #endregion

        #region Progress_Bar
        /// <summary>
        /// The bar fill is a blue at 40, 171, 226.
        /// </summary>
        public Color PROGRESSBAR_BAR_COLOR
        {
            get
            {
                return Color.FromArgb(255, 40, 171, 226);
            }
        }
        public Color PROGRESSBAR_TEXT_COLOR
        {
            get
            {
                return Color.FromArgb(255, 208, 110, 112);
            }
        }
        /// <summary>
        /// Height of 5 pixels for the bar.
        /// </summary>
        public int PROGRESSBAR_HEIGHT
        {
            get
            {
                return 5;
            }
        }
        #endregion

        #region Text_Menu
        /// <summary>
        /// The menu gradient uses the same start (70) and end (42) values as the toolbar
        /// background, but as separate literals, so changing one set does not change the other.
        /// </summary>
        public Color TEXT_MENU_START_COLOR
        {
            get
            {
                return Color.FromArgb(255, 70, 70, 70);
            }
        }

        public Color TEXT_MENU_END_COLOR
        {
            get
            {
                return Color.FromArgb(255, 42, 42, 42);
            }
        }
        public Color TEXT_MENU_FONT_COLOR
        {
            get
            {
                return Color.FromArgb(255, 255, 255, 255);
            }
        }
        

        /// <summary>
        /// The top border has a slight blue cast (42, 49, 55), and the bottom border is darker
        /// neutral at 27.
        /// </summary>
        public Color TEXT_MENU_TOP_BORDER_COLOR
        {
            get
            {
                return Color.FromArgb(255, 42, 49, 55);
            }
        }

        public Color TEXT_MENU_BOTTOM_BORDER_COLOR
        {
            get
            {
                return Color.FromArgb(255, 27, 27, 27);
            }
        }

        public Color TEXT_MENU_BOTTOM_BORDER_SHADOW_COLOR
        {
            get
            {
                // The three-argument FromArgb overload sets alpha to 255, so this is opaque 80
                // gray like the four-argument literals elsewhere.
                return Color.FromArgb(80, 80, 80);
            }
        }
        /// <summary>
        /// Height 31, margin 10 and left padding 23 are plain integers; at the 8-size font below,
        /// the height leaves room above and below the text.
        /// </summary>
        public int TEXT_MENU_HEIGHT
        {
            get
            {
                return 31;
            }
        }
        public int TEXT_MENU_MARGIN
        {
            get
            {
                return 10;
            }
        }
        public int TEXT_MENU_PADDING_LEFT
        {
            get
            {
                return 23;
            }
        }
        public float TEXT_MENU_FONTSIZE
        {
            get
            {
                // The cast turns the integer literal into the float the property returns; writing
                // 8f would be equivalent.
                return (float)8;
            }
        }
        /// <summary>
        /// When true, the three custom border colors below are the ones meant for drawing the menu
        /// edge.
        /// </summary>
        public bool TEXT_MENU_USE_CUSTOM_DRAW
        {
            get
            {
                return true;
            }
        }
        
        /// <summary>
        /// The borders go from black outside, to 128 gray inside, to 149 gray at the edge, each
        /// lighter than the last.
        /// </summary>
        public Color TEXT_MENU_OUTTER_BORDER_CUSTOM_COLOR
        {
            get
            {
                return Color.Black;
            }
        }

        public Color TEXT_MENU_INNER_BORDER_CUSTOM_COLOR
        {
            get
            {
                return Color.FromArgb(255, 128, 128, 128);
            }
        }

        public Color TEXT_MENU_EDGE_BORDER_CUSTOM_COLOR
        {
            get
            {
                return Color.FromArgb(255, 149, 149, 149);
            }
        }
        #endregion Text_Menu

        #region 3D_Viewer_Texture
        public Color GCODE_TYPE_COLOR_HOMELINE
        {
            get
            {
                return Color.FromArgb(255, 0, 229, 178);
            }
        }

        /// <summary>
        /// Printed home lines and retraction moves both return pure green 0, 255, 0, so the two
        /// cannot be told apart by color alone.
        /// </summary>
        public Color GCODE_TYPE_COLOR_PRINTED_HOMELINE
        {
            get
            {
                return Color.FromArgb(255, 0, 255, 0);
            }
        }

        /// <summary>
        /// Infill is yellow-olive, inner walls red and outer walls blue, giving each path type in
        /// the G-code preview its own hue.
        /// </summary>
        public Color GCODE_TYPE_COLOR_INFILL
        {
            get
            {
                return Color.FromArgb(255, 178, 178, 0);
            }
        }

        public Color GCODE_TYPE_COLOR_INNERWALL
        {
            get
            {
                return Color.FromArgb(255, 230, 11, 11);
            }
        }

        public Color GCODE_TYPE_COLOR_OUTERWALL
        {
            get
            {
                return Color.FromArgb(255, 17, 93, 248);
            }
        }

        public Color GCODE_TYPE_COLOR_SUPPORT
        {
            get
            {
                // FromArgb with an alpha and a base color copies the RGB of DarkGray and sets
                // alpha 255. The result is not a named color, so it does not compare equal to
                // Color.DarkGray even though the channels match.
                return Color.FromArgb(255, Color.DarkGray);
            }
        }

        public Color GCODE_TYPE_COLOR_PRINTED_SUPPORT
        {
            get
            {
                // Printed support uses Gray, which is darker than the DarkGray used for unprinted
                // support, so printed support appears dimmer.
                return Color.FromArgb(255, Color.Gray);
            }
        }

        /// <summary>
        /// Travel moves are drawn white, the same as GL_3DMARK_COLOR.
        /// </summary>
        public Color GCODE_TYPE_COLOR_TRAVEL
        {
            get
            {
                return Color.FromArgb(255, 255, 255, 255);
            }
        }

        public Color GCODE_TYPE_COLOR_RETRACTION
        {
            get
            {
                return Color.FromArgb(255, 0, 255, 0);
            }
        }

        public Color GCODE_TYPE_COLOR_SKIN
        {
            get
            {
                // Orange, Magenta and DarkBlue are copied the same way as above: the channels of
                // the named color with alpha 255, not the named color itself.
                return Color.FromArgb(255, Color.Orange);
            }
        }

        public Color GCODE_TYPE_COLOR_SUPPORT_INTERFACE
        {
            get
            {
                return Color.FromArgb(255, Color.Magenta);
            }
        }

        public Color GCODE_TYPE_COLOR_LAYER_DEFINITION
        {
            get
            {
                return Color.FromArgb(255, Color.DarkBlue);
            }
        }

        public Color MANUAL_SUPPORT_NORMAL_COLOR
        {
            get
            {
                // The same gray as GCODE_TYPE_COLOR_PRINTED_SUPPORT, built the same way, so
                // unselected manual supports and printed support look alike.
                return Color.FromArgb(255, Color.Gray);
            }
        }

        public Color MANUAL_SUPPORT_SELECTED_COLOR
        {
            get
            {
                return Color.FromArgb(255, 0, 173, 238);
            }
        }

        public Color MANUAL_SUPPORT_GHOST_COLOR
        {
            get
            {
                // Alpha 128 is about 50 percent opacity, so the yellow ghost lets the model behind
                // it show through.
                return Color.FromArgb(128, 255, 255, 0);
            }
        }

        public Color STAGE_NORMAL_COLOR
        {
            get
            {
                return Color.FromArgb(255, 128, 128, 128);
            }
        }

        /// <summary>
        /// Selected stages turn orange (255, 128, 0), and unselected stages are mid gray.
        /// </summary>
        public Color STAGE_SELECTED_COLOR
        {
            get
            {
                return Color.FromArgb(255, 255, 128, 0);
            }
        }

        /// <summary>
        /// Named colors are returned directly here, unlike the GCODE getters, which copy them into
        /// unnamed colors.
        /// </summary>
        public Color MODEL_NORMAL
        {
            get
            {
                return Color.Yellow;
            }
        }

        public Color MODEL_NORMAL_FACE
        {
            get
            {
                return Color.Red;
            }
        }

        public Color MODEL_ORIENTONSURFACE_BASECOLOR
        {
            get
            {
                return Color.FromArgb(255, 28, 106, 251);
            }
        }

        /// <summary>
        /// The orient-on-surface selection is Yellow, the same value as MODEL_NORMAL, while the
        /// base color is blue.
        /// </summary>
        public Color MODEL_ORIENTONSURFACE_SELECTCOLOR
        {
            get
            {
                return Color.Yellow;
            }
        }

        public Color MODEL_SLICEDVIEW_COLOR
        {
            get
            {
                return Color.Red;
            }
        }

        public Color MODEL_SCREENSHOT_COLOR
        {
            get
            {
                return Color.FromArgb(255, 74, 50, 255);
            }
        }

        /// <summary>
        /// This is the only settable member: the constructor sets its start value and any caller
        /// can replace it at run time. That makes it the one value here that can differ between
        /// instances and change between reads.
        /// </summary>
        public Color MODEL_BACKFACE_COLOR
        {
            get;
            set;
        }
        #endregion

        #region HyStatusAdveryView
        /// <summary>
        /// Cloud Title Bar Is Visible or not
        /// </summary>
        public bool CLOUD_TITLE_BAR_VISIBLE
        {
            // Visibility is a plain flag and always true in this class.
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Each edge has an outer and an inner color. The top pairs dark 25 outside with light 143
        /// inside, the bottom pairs 43 with 104, and the sides pair 58 with 129.
        /// </summary>
        public Color CLOUD_TITLE_BAR_BORDER_TOP_OUTTER_COLOR
        {
            get
            {
                return Color.FromArgb(255, 25, 25, 26);
            }
        }
        public Color CLOUD_TITLE_BAR_BORDER_TOP_INNER_COLOR
        {
            get
            {
                return Color.FromArgb(255, 143, 143, 143);
            }
        }
        public Color CLOUD_TITLE_BAR_BORDER_BOTTOM_OUTTER_COLOR
        {
            get
            {
                return Color.FromArgb(255, 43, 42, 42);
            }
        }
        public Color CLOUD_TITLE_BAR_BORDER_BOTTOM_INNER_COLOR
        {
            get
            {
                return Color.FromArgb(255, 104, 104, 104);
            }
        }
        public Color CLOUD_TITLE_BAR_BORDER_SIDE_OUTTER_COLOR
        {
            get
            {
                return Color.FromArgb(255, 58, 58, 58);
            }
        }
        public Color CLOUD_TITLE_BAR_BORDER_SIDE_INNER_COLOR
        {
            get
            {
                return Color.FromArgb(255, 129, 129, 129);
            }
        }
        #endregion

        #region HyPrintStatusView
        /// <summary>
        /// Both header and item cells are centered vertically and horizontally.
        /// </summary>
        public ContentAlignment PRINTSTATUS_GRID_ROW_HEADER_ALIGN
        {
            get
            {
                return ContentAlignment.MiddleCenter;
            }
        }

        public ContentAlignment PRINTSTATUS_GRID_ROW_ITEM_ALIGN
        {
            get
            {
                return ContentAlignment.MiddleCenter;
            }
        }

        /// <summary>
        /// Row headers are 98 pixels wide, and rows are 24 tall with a 12-size font.
        /// </summary>
        public int PRINTSTATUS_GRID_ROW_HEADER_WIDTH
        {
            get
            {
                return 98;
            }
        }

        /// <summary>
        /// Header and item backgrounds are both 40, 40, 41, so headers are not set apart by
        /// background color.
        /// </summary>
        public Color PRINTSTATUS_GRID_ROW_HEADER_BACKGROUND_COLOR
        {
            get
            {
                return Color.FromArgb(255, 40, 40, 41);
            }
        }

        public Color PRINTSTATUS_GRID_ROW_ITEM_BACKGROUND_COLOR
        {
            get
            {
                return Color.FromArgb(255, 40, 40, 41);
            }
        }

        /// <summary>
        /// Color.Empty has IsEmpty true and alpha 0, so a reader that tests IsEmpty can tell "no
        /// grid line" apart from a real color; drawn directly, it is transparent.
        /// </summary>
        public Color PRINTSTATUS_GRID_LINE_COLOR
        {
            get
            {
                return Color.Empty;
            }
        }

        public int PRINTSTATUS_GRID_ROW_HEIGHT
        {
            get
            {
                return 24;
            }
        }

        public int PRINTSTATUS_FONT_SIZE
        {
            get
            {
                return 12;
            }
        }

        public Color PRINTSTATUS_FONT_COLOR
        {
            get
            {
                return Color.White;
            }
        }
        #endregion

        #region HyGroupBox_Base
        /// <summary>
        /// A light gray bar at 214 turns blue (67, 124, 192) when focused, with a 92 gray border.
        /// </summary>
        public Color HYGROUPBOX_TITLEBAR_BACKGROUND_COLOR
        {
            get
            {
                return Color.FromArgb(255, 214, 214, 214);
            }
        }

        public Color HYGROUPBOX_TITLEBAR_FOCUSED_BACKGROUND_COLOR
        {
            get
            {
                return Color.FromArgb(255, 67, 124, 192);
            }
        }

        public Color HYGROUPBOX_TITLEBAR_BORDER_COLOR
        {
            get
            {
                return Color.FromArgb(255, 92, 92, 92);
            }
        }
        #endregion

        #region View_Quick_Guide
        /// <summary>
        /// Both quick-guide members are fixed: whole-image buttons on and black title text.
        /// </summary>
        public bool QUICK_GUIDE_USE_WHOLE_BUTTON_IMAGE
        {
            get
            {
                return true;
            }
        }

        public Color QUICK_GUIDE_TITLEBAR_FONT_COLOR
        {
            get
            {
                return Color.Black;
            }
        }
        #endregion

        #region 설비 설정
        /// <summary>
        /// With the rounded style off and gradients on, environment buttons take the rectangle
        /// style, so the IMAGE_BUTTON_RECTANGLE lists apply to them.
        /// </summary>
        public bool ENVIRONMENT_BUTTON_STYLE_IS_ROUNDED_RECTANGLE
        {
            get
            {
                return false;
            }
        }

        public bool ENVIRONMENT_BUTTON_STYLE_USE_GRADIENT_BACKGROUND
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The environment settings area uses light 238 gray with black text, separate from the
        /// dark tool window colors.
        /// </summary>
        public Color ENVIRONMENT_SETTING_BACK_COLOR
        {
            get
            {
                return Color.FromArgb(255, 238, 238, 238);
            }
        }

        public Color ENVIRONMENT_SETTING_FONT_COLOR
        {
            get
            {
                return Color.Black;
            }
        }

        public Color ENVIRONMENT_SETTING_GROUPBOX_TITLEBAR_BACK_COLOR
        {
            get
            {
                return Color.FromArgb(255, 214, 214, 214);
            }
        }

        /// <summary>
        /// False turns off the content border for these title bars.
        /// </summary>
        public bool ENVIRONMENT_SETTING_GROUPBOX_TITLEBAR_USE_CONTENT_BORDER
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region FDM 출력 설정

        public bool PRINT_SETTING_FDM_USE_TAB_ICON
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Despite its Boolean-sounding name, this returns a HyGbFillType; Fill_Image selects image
        /// filling for the group box title bar.
        /// </summary>
        public HyGbFillType PRINT_SETTING_FDM_GROUP_BOX_TITLEBAR_USE_IMAGE_BACKGROUND
        {
            get
            {
                return HyGbFillType.Fill_Image;
            }
        }
        
        /// <summary>
        /// The title bar and window backgrounds are the same 238 gray.
        /// </summary>
        public Color PRINT_SETTING_FDM_GROUP_BOX_TITLEBAR_BACK_COLOR
        {
            get
            {
                return Color.FromArgb(255, 238, 238, 238);
            }
        }

        public Color PRINT_SETTING_FDM_WINDOWS_BACK_COLOR
        {
            get
            {
                return Color.FromArgb(255, 238, 238, 238);
            }
        }

        public Color PRINT_SETTING_FDM_GROUP_BOX_TITLEBAR_NORMAL_FONT_COLOR
        {
            get
            {
                return Color.Black;
            }
        }

        /// <summary>
        /// Normal title text is black and focused title text is white, for use over the light and
        /// focused title bar colors.
        /// </summary>
        public Color PRINT_SETTING_FDM_GROUP_BOX_TITLEBAR_FOCUSED_FONT_COLOR
        {
            get
            {
                return Color.White;
            }
        }

        public Color PRINT_SETTING_FDM_WINDOWS_QUICK_SETTING_BACK_COLOR
        {
            get
            {
                return Color.FromArgb(255, 214, 214, 214);
            }
        }

        public Color PRINT_SETTING_FDM_WINDOWS_FONT_FORECOLOR
        {
            get
            {
                return Color.Black;
            }
        }

        public Color PRINT_SETTING_FDM_TEXTBOX_FORE_COLOR
        {
            get
            {
                return Color.Black;
            }
        }

        /// <summary>
        /// Text boxes are white with black text.
        /// </summary>
        public Color PRINT_SETTING_FDM_TEXTBOX_BACK_COLOR
        {
            get
            {
                return Color.White;
            }
        }

        public int PRINT_SETTING_FDM_FONT_SIZE
        {
            get
            {
                return 12;
            }
        }

        /// <summary>
        /// PrintSettingFDMView 내 사용하는 RadioButton Selected Color
        /// </summary>
        public Color PRINT_SETTING_RADIO_BUTTON_SELECTED_COLOR
        {
            // The same blue used for the focused option group box title bar.
            get
            {
                return Color.FromArgb(255, 67, 124, 190);
            }
        }
        
        /// <summary>
        /// 레이어별 설정 영역 폰트 크기
        /// </summary>
        public int LAYER_CONTROL_FONT_SIZE
        {
            get
            {
                // At 7, layer controls use the smallest font size in this class.
                return 7;
            }
        }

        #endregion


        #region HyTemperatureGraph
        /// <summary>
        /// All five graph colors are the same light gray 208, 210, 211 as separate literals, so
        /// border, labels, grid text, legend and grid lines share one color.
        /// </summary>
        public Color TEMPERATURE_GRAPH_BORDER_COLOR
        {
            get
            {
                return Color.FromArgb(255, 208, 210, 211);
            }
        }

        public Color TEMPERATURE_GRAPH_LABEL_FORE_COLOR
        {
            get
            {
                return Color.FromArgb(255, 208, 210, 211);
            }
        }

        public Color TEMPERATURE_GRAPH_GRID_TEXT_FORE_COLOR
        {
            get
            {
                return Color.FromArgb(255, 208, 210, 211);
            }
        }

        public Color TEMPERATURE_GRAPH_LEGEND_FORE_COLOR
        {
            get
            {
                return Color.FromArgb(255, 208, 210, 211);
            }
        }

        public Color TEMPERATURE_GRAPH_GRID_LINE_COLOR
        {
            get
            {
                return Color.FromArgb(255, 208, 210, 211);
            }
        }

        /// <summary>
        /// A float, so fractional border widths can be expressed; 1.0 gives a one-unit border.
        /// </summary>
        public float TEMPERATURE_GRAPH_CONTROL_BORDER_THICKNESS
        {
            get
            {
                return 1.0f;
            }
        }

        #endregion

        #region HyImageConverter_3Port
        /// <summary>
        /// Background 240, 241, 241 with black text and a 9.0 font size.
        /// </summary>
        public Color IMAGE_CONVERTER_BACK_COLOR
        {
            get
            {
                return Color.FromArgb(255, 240, 241, 241);
            }
        }

        public Color IMAGE_CONVERTER_FORE_COLOR
        {
            get
            {
                return Color.FromArgb(255, 0, 0, 0);
            }
        }

        public float IMAGE_CONVERTER_FONT_SIZE
        {
            get
            {
                return 9.0f;
            }
        }

        /// <summary>
        /// 선택한 Image 폴더 내 Image List의 내용을 표시하는 영역의BorderLine 사용 Flag
        /// </summary>
        public bool IMAGE_CONVERTER_USE_PICTUREBOX_BORDER
        {
            // False turns off the border around the image list area.
            get
            {
                return false;
            }
        }

        #endregion

        #region HyFWUpdateView
        /// <summary>
        /// The firmware update view shares the 240, 241, 241 background used by the image converter
        /// and print history views.
        /// </summary>
        public Color FW_UPDATE_BACK_COLOR
        {
            get
            {
                return Color.FromArgb(255, 240, 241, 241);
            }
        }

        public Color FW_UPDATE_FORE_COLOR
        {
            get
            {
                return Color.Black;
            }
        }

        public Color FW_UPDATE_PROGRESSBAR_BORDER_COLOR
        {
            get
            {
                return Color.FromArgb(255, 162, 162, 162);
            }
        }

        public Color FW_UPDATE_PROGRESSBAR_BACK_COLOR
        {
            get
            {
                return Color.FromArgb(255, 214, 214, 214);
            }
        }

        /// <summary>
        /// The bar fill is blue 68, 124, 191 over a 214 gray track with a 162 gray border.
        /// </summary>
        public Color FW_UPDATE_PROGRESSBAR_BAR_COLOR
        {
            get
            {
                return Color.FromArgb(255, 68, 124, 191);
            }
        }
        /// <summary>
        /// Padding(3) sets all four sides to 3, so the bar is inset 3 pixels from each edge of its
        /// area.
        /// </summary>
        public Padding FW_UPDATE_PROGRESS_BAR_PADDING
        {
            get
            {
                return new Padding(3);
            }
        }

        /// <summary>
        /// FW UPDATE VIEW 커스텀 윈도우 Title Bar 사용 Flag
        /// </summary>
        public bool FW_UPDATE_USE_CUSTOM_WINDOW_TITLEBAR
        {
            // False turns off the custom title bar for this window.
            get
            {
                return false;
            }
        }

        #endregion

        #region HyPrintHistoryView

        /// <summary>
        /// Builds a new HyListViewThemeSet on every call, so edits by a caller do not carry over to
        /// later calls.
        /// </summary>
        public HyListViewThemeSet PRINT_HISTORY_THEME_COLORSET
        {
            get
            {
                // Header start and end colors are equal for both states, so any gradient drawn
                // from them is flat. The entries set to Color.Empty have alpha 0 and IsEmpty true.
                return new HyListViewThemeSet()
                {
                    Header_BackColor_Normal_Start = Color.FromArgb(255, 214, 214, 214),
                    Header_BackColor_Normal_End = Color.FromArgb(255, 214, 214, 214),
                    Header_BackColor_Selected_Start = Color.FromArgb(255, 145, 145, 145),
                    Header_BackColor_Selected_End = Color.FromArgb(255, 145, 145, 145),
                    Header_Border_Color = Color.FromArgb(255, 92, 92, 92),
                    Header_Border_ShadowColor = Color.Empty,
                    Header_Column_OrderMark_Color = Color.Black,
                    Header_Column_OrderMark_ShadowColor = Color.Empty,
                    Header_Font_Color = Color.Black,

                    List_Grid_Color = Color.FromArgb(255, 92, 92, 92),

                    List_RowItem_Common_Text_Color = Color.Black,
                    List_RowItem_Header_Font_Color = Color.Black,
                    List_RowItem_ModelName_Text_Color = Color.FromArgb(255, 68, 124, 192),
                    List_RowItem_Normal_BackColor = Color.FromArgb(255, 240, 241, 241),
                    List_RowItem_Selected_BackColor = Color.FromArgb(255, 179, 179, 179),

                    ListView_Border_Color = Color.Empty,
                };
            }
        }

        public Color PRINT_HISTORY_BACK_COLOR
        {
            get
            {
                return Color.FromArgb(255, 240, 241, 241);
            }
        }

        public Color PRINT_HISTORY_FORE_COLOR
        {
            get
            {
                return Color.Black;
            }
        }

        /// <summary>
        /// False here; the header start and end colors in the set above are equal anyway.
        /// </summary>
        public bool PRINT_HISTORY_USE_GRADIENT_HEADER_COLOR
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 출력 History List View의 Border Line 색상
        /// </summary>
        public Color PRINT_HISTORY_USE_LIST_VIEW_BORDER_COLOR
        {
            // This getter returns Black, while the set above gives ListView_Border_Color as
            // Color.Empty; the two are separate values.
            get
            {
                return Color.Black;
            }
        }
        #endregion

        #region HyPrintVersionHistoryView

        /// <summary>
        /// Returns an integer style code of 1 instead of an enum, so readers compare against the
        /// raw number.
        /// </summary>
        public int VERSION_HISTORY_GROUPBOX_EXPAND_STYLE
        {
            get
            {
                return 1;
            }
        }


        public Color VERSION_HISTORY_WINDOW_BACK_COLOR
        {
            get
            {
                return Color.FromArgb(255, 240, 241, 241);
            }
        }

        public Color VERSION_HISTORY_WINDOW_FORE_COLOR
        {
            get
            {
                return Color.Black;
            }
        }

        /// <summary>
        /// The group box title is 23 pixels tall.
        /// </summary>
        public int VERSION_HISTORY_GROUPBOX_TITLE_HEIGHT
        {
            get
            {
                return 23;
            }
        }

        /// <summary>
        /// All three expand-button state colors are Color.Empty, with alpha 0 and IsEmpty true, so
        /// no state gets its own visible color from this class.
        /// </summary>
        public Color VERSION_HISTORY_EXPAND_BUTTON_NORMAL_COLOR
        {
            get
            {
                return Color.Empty;
            }
        }

        public Color VERSION_HISTORY_EXPAND_BUTTON_FOCUSED_COLOR
        {
            get
            {
                return Color.Empty;
            }
        }

        public Color VERSION_HISTORY_EXPAND_BUTTON_SELECTED_COLOR
        {
            get
            {
                return Color.Empty;
            }
        }

        public Color VERSION_HISTORY_TEXT_FORE_COLOR
        {
            get
            {
                return Color.Black;
            }
        }

        public Color VERSION_HISTORY_TITLE_FORE_COLOR
        {
            get
            {
                return Color.Black;
            }
        }
        #endregion

        #region HyReportSettingView

        /// <summary>
        /// A light 238 gray window with white text boxes and black text throughout.
        /// </summary>
        public Color REPORT_SETTING_BACK_COLOR
        {
            get
            {
                return Color.FromArgb(255, 238, 238, 238);
            }
        }
        public Color REPORT_SETTING_FORE_COLOR
        {
            get
            {
                return Color.Black;
            }
        }
        public Color REPORT_SETTING_TEXTBOX_BACK_COLOR
        {
            get
            {
                return Color.White;
            }
        }
        public Color REPORT_SETTING_TEXTBOX_FORE_COLOR
        {
            get
            {
                return Color.Black;
            }
        }

        /// <summary>
        /// False selects the rectangle button style for report settings, as for environment
        /// settings.
        /// </summary>
        public bool REPORT_SETTING_BUTTON_STYLE_IS_ROUNDED_RECTANGLE
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region HyOptionSelectionView

        /// <summary>
        /// The option group box uses the HyGroupBox title colors, but as separate literals: its
        /// focused blue is 67, 124, 190, not 192.
        /// </summary>
        public Color HYOPTIONGROUPBOX_TITLEBAR_BACKGROUND_COLOR
        {
            get
            {
                return Color.FromArgb(255, 214, 214, 214);
            }
        }

        public Color HYOPTIONGROUPBOX_TITLEBAR_FOCUSED_BACKGROUND_COLOR
        {
            get
            {
                return Color.FromArgb(255, 67, 124, 190);
            }
        }

        public Color HYOPTIONGROUPBOX_TITLEBAR_TEXT_COLOR
        {
            get
            {
                return Color.Black;
            }
        }

        /// <summary>
        /// Focused titles switch to white text over the blue background, and unfocused titles are
        /// black over 214 gray.
        /// </summary>
        public Color HYOPTIONGROUPBOX_TITLEBAR_FOCUSED_TEXT_COLOR
        {
            get
            {
                return Color.White;
            }
        }

        /// <summary>
        /// The detail view background is a neutral 240 gray.
        /// </summary>
        public Color HYDETAIL_OPTIONVIEW_BACKGROUND_COLOR
        {
            get
            {
                return Color.FromArgb(255, 240, 240, 240);
            }
        }
        #endregion

    }
}
