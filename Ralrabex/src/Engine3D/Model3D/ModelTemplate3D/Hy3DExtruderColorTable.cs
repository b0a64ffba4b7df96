/*
 * Draws the extruder legend panel shown at the top left of the G-code view. In the constructor it
 * paints extruder color swatches and row titles into a 200x300 bitmap and adds one checkbox child
 * per row. Rows come from HyGCodeViewerInfo's extruder checkbox ids, and rows for disabled
 * extruders are skipped. Clicking a checkbox toggles the stored state in HyGCodeViewerInfo, pauses
 * the simulator and asks for a 3D view refresh. The texture is painted only once, here.
 */
using Ralrabex.Engine3D.Model3D._3DUI;
using Ralrabex.ThirdParty.GCode;
using Ralrabex.ThirdParty.Json;
using Ralrabex.UICore;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    internal class Hy3DExtruderColorTable : Hy3DViewPlane
    {
        GCodeVisual mGCodeVisual;

        public Hy3DExtruderColorTable(GCodeVisual gcodeVisual, String name = "ExtruderTable")
            : base(gcodeVisual.Context, name, 200, 300)
        {
            mGCodeVisual = gcodeVisual;

            // These sizes repeat the 200 and 300 passed to the base constructor, and the bitmap
            // must match them.
            int width = 200;
            int height = 300;

            // The white plane color has alpha 0, so only what is painted into the bitmap shows.
            SetColor(new Hy3DColor((byte)255, (byte)255, (byte)255, (byte)0));
            Mesh.UseNoHiding = false;
            Location = UiLocation.LEFT_TOP;
            Bitmap screenBitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(screenBitmap);

            Rectangle r = new Rectangle(0, 0, width, height);
            LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, 30), Color.FromArgb(255, 255, 0, 0), Color.FromArgb(255, 0, 255, 0));

            bool isDual = Ralrabex.ThirdParty.Json.HyJsonSettingManager.GetInstance().IS_DUAL_EXTRUDER;
            // Rows are 30 px apart in the bitmap, where y grows downward. The checkbox positions
            // use shiftX and shiftY in plane units, where y grows upward.
            int pos_mx = 30;
            int pos_my = 30;
            int shiftX = -90;
            int shiftY = 142;
            // This is the number of leading rows that get a color swatch. It rises to 2 only when
            // the printer is dual and both extruders are enabled.
            int numToCheck = 1;
            HyOptionManager ins = HyOptionManager.GetInstance();

            MaterialProfile materialProfile1 = ins.PrintSetting.MaterialProfile.GetMaterialProfile("0");
            MaterialProfile materialProfile2 = ins.PrintSetting.MaterialProfile.GetMaterialProfile("1");

            HyLanguageManager lang = HyLanguageManager.GetInstance();

            Font font = new Font("Malgun Gothic", 8, System.Drawing.FontStyle.Bold);

            Brush fontBrush = new SolidBrush(Color.White);

            // Without a profile for extruder "0", the first swatch stays BlueViolet. Without one
            // for "1", color2 stays the default Color value.
            Color color1 = Color.BlueViolet;
            Color color2;
            color2 = new Color();

            if (materialProfile1 != null)
            {
                color1 = System.Drawing.ColorTranslator.FromHtml(materialProfile1.Color);
            }


            Hy3DColor color3 = new Hy3DColor(0, 0, 0, 1.0F);

            if (materialProfile2 != null)
            {
                color2 = System.Drawing.ColorTranslator.FromHtml(materialProfile2.Color);

             //왼쪽, 오른쪽 압출기 재질 명이 동일할 경우, 색상 변경
                String name1 = materialProfile1 != null ? materialProfile1.MaterialName : "";
                String name2 = materialProfile2 != null ? materialProfile2.MaterialName : "";

                // When both extruders use the same material name, the second color is halved so
                // the two swatches differ. For example, (200, 100, 50) becomes (100, 50, 25),
                // fully opaque.
                if (name1 == name2)
                {
                    color3.R = (float)(color2.R * 0.5);
                    color3.G = (float)(color2.G * 0.5);
                    color3.B = (float)(color2.B * 0.5);
                    color2 = Color.FromArgb((int)color3.R, (int)color3.G, (int)color3.B);
                }
            }
            var brushes = new SolidBrush[2];
            brushes[0] = new SolidBrush(color1);
            brushes[1] = new SolidBrush(color2);

            if (isDual && HyOptionManager.GetInstance().PrintSetting.LeftExtruder && HyOptionManager.GetInstance().PrintSetting.RightExtruder)
            {
                numToCheck = 2;

            }

            // Titles are indexed by the loop index i, so their order must match the order of the
            // ids from GetArrayIDCheckbox: left/single extruder, right extruder, travel, support,
            // shell and infill.
            String[] titles = new String[] { lang.GetText((Ralrabex.ThirdParty.Json.HyJsonSettingManager.GetInstance().IS_DUAL_EXTRUDER ? "Extruder_Left" : "Extruder")), lang.GetText("Extruder_Right"), lang.GetText("gcode_travel"), lang.GetText("lblModelSupport"), lang.GetText("shell_label"), lang.GetText("lblBasic_InfillTilte") };

            int drawCount = 0;

            var arrayNames = HyGCodeViewerInfo.GetInstance().GetArrayIDCheckbox(HyGCodeViewerInfo.ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_EXTRUDER);

            bool leftExtrudeEnabled = HyOptionManager.GetInstance().PrintSetting.LeftExtruder;
            bool rightExtrudeEnabled = HyOptionManager.GetInstance().PrintSetting.RightExtruder;

            // The loop index i selects the title, the swatch brush and the swatch row. drawCount
            // counts only the rows actually drawn, so skipped extruder rows leave no gap in text
            // or checkboxes.
            for (int i = 0; i < arrayNames.Length; i++)
            {
                String colorName = arrayNames[i];
                
                if (colorName.Equals(HyGCodeViewerInfo.STR_ID_CHB_EXTRUDER_1) && !leftExtrudeEnabled)
                    continue;

                if (colorName.Equals(HyGCodeViewerInfo.STR_ID_CHB_EXTRUDER_2) && !rightExtrudeEnabled)
                    continue;

                int offsetX = 0;

                // A swatch is drawn 20x20 at x = 30 and y = i*30 - 2, and the title is then moved
                // right by 24 px.
                if (i < numToCheck)
                {
                    Rectangle rectColor = new Rectangle(pos_mx, i * pos_my - 2, 20, 20);
                    g.FillRectangle(brushes[i], rectColor);
                    offsetX = 24;
                }

                // When only the right extruder is enabled on a dual printer, its row is drawn
                // first. Its swatch uses brushes[1] but is placed on row 0 (y = -2).
                if (isDual && colorName.Equals(HyGCodeViewerInfo.STR_ID_CHB_EXTRUDER_2) && !leftExtrudeEnabled && rightExtrudeEnabled)
                {
                    Rectangle rectColor = new Rectangle(pos_mx, -2, 20, 20);
                    g.FillRectangle(brushes[i], rectColor);
                    offsetX = 24;
                }

                String title = titles[i];
                SizeF stringSize = g.MeasureString(title, font, width);
                g.DrawString(title, font, fontBrush, new PointF(pos_mx + offsetX, drawCount * pos_my));
                Hy3DCheckbox check = new Hy3DCheckbox(Context, colorName);
                check.CheckOnly = true;
                check.Mesh.UseDepthTest = true;
                // The checkbox y is 142 - 30*drawCount, so row 0 is at 142 and row 1 at 112,
                // mirroring the downward bitmap rows into the upward plane axis.
                check.Position.Set(shiftX, (drawCount * pos_my) * (-1) + shiftY, 0);
                check.EventEnable += OnEventCheckboxState;
                check.Checked = HyGCodeViewerInfo.GetInstance().IsCheckboxChecked(HyGCodeViewerInfo.ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_EXTRUDER, ExtruderType.NONE, colorName);
                // The row id stored in Tag is what OnEventCheckboxState reads to toggle the
                // matching view state.
                check.Tag = colorName;
                AddChild(check);
                drawCount++;
            }
            SetTextureBitmap(screenBitmap);
        }

        bool OnEventCheckboxState(Object sender, Hy3DEventArg e)
        {
            Hy3DCheckbox check = (Hy3DCheckbox)sender;
            // The shared HyGCodeViewerInfo state is the source of truth. The checkbox is set to
            // whatever the toggle returns instead of flipping itself.
            bool checkedState = HyGCodeViewerInfo.GetInstance().ToggleCheckboxChecked(HyGCodeViewerInfo.ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_EXTRUDER, check.Tag.ToString());
            check.Checked = checkedState;

            HyGCodeViewerInfo.GetInstance().PauseSimulator();
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_3D_MODEL_VIEW);
            return false;
        }
    }
}
