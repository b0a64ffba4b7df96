/*
 * Renders a speed legend into a 200x400 texture: six gradient blocks coloured by GetSpeedColor
 * from the configured maximum speed down to zero, their speed labels, and a text row with a 3D
 * checkbox for each G-code path type. Checkbox states live in HyGCodeViewerInfo under the speed
 * view type. Each toggle pauses the simulator and requests a 3D view update. MAX_SPEED is reloaded
 * from the print settings both in the constructor and on every GetSpeedColor call.
 */
using Ralrabex.UICore;
using OpenTK;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Ralrabex.Engine3D.Model3D._3DUI;
using Ralrabex.ThirdParty.GCode;
using System.Drawing.Text;
using Ralrabex.ThirdParty.Json;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    internal class Hy3DSpeedColorTable : Hy3DViewPlane
    {
        /// <summary>
        /// A value set through SpeedColorTableMax lasts only until the next GetSpeedColor call
        /// reloads it from the print settings.
        /// </summary>
        public static float MAX_SPEED = HyOptionManager.GetInstance().PrintSetting.MaxSpeed;

        private static float mStartHue = 0.0f;
        private static float mEndHue = 0.66f;

        private GCodeVisual mGCodeVisual;

        public Hy3DSpeedColorTable(GCodeVisual gcodeVisual, string name = "colorTable") : base(gcodeVisual.Context, name, 200, 400)
        {
            mGCodeVisual = gcodeVisual;
            SetColor(new Hy3DColor(255, 255, 255, 0));
            Mesh.UseNoHiding = false;
            int width = 200;
            int height = 400;
            Location = UiLocation.LEFT_TOP;
            HyLanguageManager pHyLanguageManager = HyLanguageManager.GetInstance();
            Bitmap pImage = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(pImage);
            Rectangle rect = new Rectangle(0, 0, width, height);
            MAX_SPEED = HyOptionManager.GetInstance().PrintSetting.MaxSpeed;
            bool bDualExtruder = HyJsonSettingManager.GetInstance().IS_DUAL_EXTRUDER;

            int COLOR_COUNT = 6;
            int blockgap = 5;
            int blockw = 30;
            int blockh = 30;
            Font font = new Font("Malgun Gothic", 8, FontStyle.Bold);
            Brush brush = new System.Drawing.SolidBrush(Color.White);

            LinearGradientBrush[] brush2 = new LinearGradientBrush[COLOR_COUNT];
            float startHue = StartHue;
            float endHue = EndHue;
            // Each block spans a sixth of the speed range: with a maximum of 120, block 0 fades
            // from 120 to 100 and block 5 from 20 to 0, left to right.
            float unit = MAX_SPEED / COLOR_COUNT;
            for (int i = 0; i < COLOR_COUNT; i++)
            {
                float startSpeed = unit * (COLOR_COUNT - i);
                float endSpeed = unit * (COLOR_COUNT - i - 1);

                Color start = GetSpeedColor(startSpeed).AsColor();
                Color end = GetSpeedColor(endSpeed).AsColor();
                // The gradient rectangle matches the filled one, so each fade spans exactly one
                // 30-pixel block, starting 5 pixels in from the left edge.
                brush2[i] = new LinearGradientBrush(new Rectangle(blockw * i + blockgap, 0, blockw, blockh), start, end, LinearGradientMode.Horizontal);
                Rectangle rect2 = new Rectangle(i * blockw + blockgap, 0, blockw, blockh);
                g.FillRectangle(brush2[i], rect2);

                // Truncated label at each block's left edge: with a maximum of 150 they read 150,
                // 125, 100, 75, 50, 25, and the extra 0 drawn after the loop closes the last
                // block.
                int speed = (int)(MAX_SPEED - i * (MAX_SPEED / COLOR_COUNT));
                string text = speed.ToString();
                SizeF sz = g.MeasureString(text, font, width);
                g.DrawString(text, font, brush, new PointF(blockw * i, 40));
            }
            g.DrawString(0.ToString(), font, brush, new PointF(blockw * (COLOR_COUNT), 40));

            g.DrawString("speed(mm/s)", font, brush, new PointF(0, 55));

            int txtPosY = 90;
            int chbPosX = -90;
            int chbPosY = 102;
            // Indexed by position in arrViewTypes, not by visible row, so this order must match
            // the ids from GetArrayIDCheckbox, and that array may hold at most six ids.
            string[] arrLabel =
            {
                pHyLanguageManager.GetText(bDualExtruder? "Extruder_Left" : "Extruder"),
                pHyLanguageManager.GetText("Extruder_Right"),
                pHyLanguageManager.GetText("gcode_travel"),           // 이동경로
                pHyLanguageManager.GetText("lblModelSupport"),        // 지지대
                pHyLanguageManager.GetText("shell_label"),          // 외곽 라인
                pHyLanguageManager.GetText("lblBasic_InfillTilte"),
            };

            // Counts only rows actually drawn, so skipping a switched-off extruder leaves no gap
            // between the remaining rows.
            int count = 0;
            string[] arrViewTypes = HyGCodeViewerInfo.GetInstance().GetArrayIDCheckbox(HyGCodeViewerInfo.ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_SPEED);
            for (int i = 0; i < arrViewTypes.Length; i++)
            {
                string str = arrViewTypes[i];
                if (str.Equals(HyGCodeViewerInfo.STR_ID_CHB_EXTRUDER_1) && (!HyOptionManager.GetInstance().PrintSetting.LeftExtruder)) continue;
                if (str.Equals(HyGCodeViewerInfo.STR_ID_CHB_EXTRUDER_2) && (!HyOptionManager.GetInstance().PrintSetting.RightExtruder)) continue;

                string str1 = arrLabel[i];
                SizeF sz = g.MeasureString(str1, font, width);
                g.DrawString(str1, font, brush, new PointF(blockw, txtPosY + count * blockh));

                Hy3DCheckbox sprCheckbox = new Hy3DCheckbox(Context, str);
                sprCheckbox.CheckOnly = true;
                sprCheckbox.Mesh.UseDepthTest = true;
                // Plane y grows upward, so each row moves the checkbox 30 units down, in step with
                // its text drawn 30 pixels lower in the bitmap.
                sprCheckbox.Position.Set(chbPosX, count * blockh * -1 + chbPosY, 0);
                sprCheckbox.EventEnable += OnEventCheckboxState;
                sprCheckbox.Checked = HyGCodeViewerInfo.GetInstance().IsCheckboxChecked(HyGCodeViewerInfo.ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_SPEED, ExtruderType.NONE, str);
                // The Tag carries the id that OnEventCheckboxState hands back to
                // HyGCodeViewerInfo.
                sprCheckbox.Tag = str;
                AddChild(sprCheckbox);

                count++;
            }

            SetTextureBitmap(pImage);
        }

        private static float StartHue
        {
            get { return mStartHue; }
            set { mStartHue = value; }
        }

        private static float EndHue
        {
            get { return mEndHue; }
            set { mEndHue = value; }
        }

        public static float SpeedColorTableMax
        {
            get { return MAX_SPEED; }
            set { MAX_SPEED = value; }
        }

        /// <summary>
        /// Hue is (EndHue - StartHue) * (max - speed) / max, at saturation 0.86 and lightness 0.5:
        /// with max 150, speeds 150, 75 and 0 give hues 0, 0.33 and 0.66. Speeds above max give a
        /// negative hue.
        /// </summary>
        public static Hy3DColor GetSpeedColor(float absSpeed)
        {
            MAX_SPEED = HyOptionManager.GetInstance().PrintSetting.MaxSpeed;
            float max = MAX_SPEED;
            float startHue = StartHue;
            return Hy3DUtil.HslToRgba(new Vector4((EndHue - startHue) * (max - absSpeed) / max, 0.86f, 0.5f, 1.0f));
        }

        private Boolean OnEventCheckboxState(object sender, Hy3DEventArg e)
        {
            Hy3DCheckbox sprCheckbox = (Hy3DCheckbox)sender;
            // The stored state is toggled first and the checkbox then shows the result, so the
            // widget mirrors HyGCodeViewerInfo rather than its own previous state.
            bool bChecked = HyGCodeViewerInfo.GetInstance().ToggleCheckboxChecked(HyGCodeViewerInfo.ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_SPEED, sprCheckbox.Tag.ToString());
            sprCheckbox.Checked = bChecked;

            HyGCodeViewerInfo.GetInstance().PauseSimulator();
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_3D_MODEL_VIEW);
            return false;
        }
    }
}
