/*
 * Builds a legend panel for G-code segment types. Nine colour swatches with labels are painted
 * onto a 130 by 270 bitmap, which becomes the texture of a view plane anchored top-left. A
 * checkbox child is placed beside each row. Toggling a checkbox flips the matching layer-type
 * setting in HyGCodeViewerInfo, pauses the simulator and sends a 3D view update command. Swatch
 * colours come from Hy3DGcodeSegment.GetGcodeColor for each SegmentType.
 */
using OpenTK;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Ralrabex.Engine3D.Model3D._3DUI;
using Ralrabex.ThirdParty.GCode;
using Ralrabex.UICore;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
	class Hy3DGCodeColorTable : Hy3DViewPlane
	{
		GCodeVisual mGCodeVisual;

		public Hy3DGCodeColorTable(GCodeVisual gcodeVisual, string name = "ViewTable")
			: base(gcodeVisual.Context, name, 130, 270)
		{
			mGCodeVisual = gcodeVisual;

			// The plane's base colour is fully transparent white.
			SetColor(new Hy3DColor((byte)255, (byte)255, (byte)255, (byte)0));
			Mesh.UseNoHiding = false;
			this.Location = UiLocation.LEFT_TOP;

			// These repeat the 130 by 270 passed to the base constructor, so change both together.
			int width = 130;
			int height = 270;
			Bitmap oBitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			Graphics ograph = Graphics.FromImage(oBitmap);

			int basicPosX = 30;


			// define const.
			int nMarginBoxRowCol = 5;
			int nColorBoxWidth = 20;
			int nColorBoxHeight = 20;

			// The brush order must match arrString row for row. The nine rows also fix the loop
			// bound of 9.
			SolidBrush[] arrSolidBrush = new SolidBrush[9];

			arrSolidBrush[0] = new SolidBrush(Hy3DGcodeSegment.GetGcodeColor(SegmentType.RAFT).AsColor());
			arrSolidBrush[1] = new SolidBrush(Hy3DGcodeSegment.GetGcodeColor(SegmentType.INFILL).AsColor());
			arrSolidBrush[2] = new SolidBrush(Hy3DGcodeSegment.GetGcodeColor(SegmentType.INNERWALL).AsColor());
			arrSolidBrush[3] = new SolidBrush(Hy3DGcodeSegment.GetGcodeColor(SegmentType.OUTERWALL).AsColor());
			arrSolidBrush[4] = new SolidBrush(Hy3DGcodeSegment.GetGcodeColor(SegmentType.SUPPORT).AsColor());
			arrSolidBrush[5] = new SolidBrush(Hy3DGcodeSegment.GetGcodeColor(SegmentType.SUPPORT_INTERFACE).AsColor());
			arrSolidBrush[6] = new SolidBrush(Hy3DGcodeSegment.GetGcodeColor(SegmentType.TRAVEL).AsColor());
			arrSolidBrush[7] = new SolidBrush(Hy3DGcodeSegment.GetGcodeColor(SegmentType.RETRACTION).AsColor());
			arrSolidBrush[8] = new SolidBrush(Hy3DGcodeSegment.GetGcodeColor(SegmentType.SKIN).AsColor());

			HyLanguageManager oLanguageManager = HyLanguageManager.GetInstance();

			// Two labels, Interface and Top/Bottom, are fixed strings rather than looked up by
			// key.
			string[] arrString = 		new string[]{oLanguageManager.GetText("lblRaftType"),
								                        oLanguageManager.GetText("lblBasic_InfillTilte"),
								                        oLanguageManager.GetText("gcode_innerwall"),
								                        oLanguageManager.GetText("gcode_outerwall"),
								                        oLanguageManager.GetText("lblModelSupport"),
								                        "Interface",
								                        oLanguageManager.GetText("gcode_travel"),
								                        oLanguageManager.GetText("lblExpert_RetractTitle"),
								                        "Top/Bottom"};



			Font oFont = new Font("Malgun Gothic", 8.0f, FontStyle.Bold);
			Brush oBrush = new SolidBrush(Color.White);
			// This array is read backwards below, so it needs at least nine entries in reverse row
			// order.
			string[] arrIDCheckbox = HyGCodeViewerInfo.GetInstance().GetArrayIDCheckbox(HyGCodeViewerInfo.ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_LAYER_TYPE);


			for (int nType = 0; nType < 9; ++nType)
			{
				string strLayer = arrString[nType];
				SizeF oStringSize = ograph.MeasureString(strLayer, oFont, width);

				// Row n starts at y = 5 + 25n and x = 35, with a 20 by 20 swatch. Row 8 spans y
				// 205 to 225, inside the 270-pixel height.
				Rectangle oColorBox = new Rectangle(nMarginBoxRowCol + basicPosX, nMarginBoxRowCol + (nColorBoxHeight + nMarginBoxRowCol) * nType, nColorBoxWidth, nColorBoxHeight);
				ograph.FillRectangle(arrSolidBrush[nType], oColorBox);

				// The label starts at x = 60, 10 pixels right of the swatch, and is centred
				// vertically on it using the measured text height.
				PointF oStringPoint = new PointF(nMarginBoxRowCol * 2 + nColorBoxWidth + basicPosX, nMarginBoxRowCol + nType * (nColorBoxHeight + nMarginBoxRowCol) + (nColorBoxHeight - oStringSize.Height) / 2.0f);
				ograph.DrawString(strLayer, oFont, oBrush, oStringPoint);



				// Row 0 takes the last id and row 8 takes the ninth from the end.
				Hy3DCheckbox oCheckbox = new Hy3DCheckbox(Context, arrIDCheckbox[arrIDCheckbox.Length - nType - 1]);
				oCheckbox.CheckOnly = true;
				oCheckbox.Mesh.UseDepthTest = true;
				// The x position is 10 + 20 - 80 = -50 for every row, and y steps by 25 per row.
				oCheckbox.Position.Set(nMarginBoxRowCol * 2 + nColorBoxWidth - 80, nMarginBoxRowCol + nType * (nColorBoxHeight + nMarginBoxRowCol) + (nColorBoxHeight - oStringSize.Height) / 2.0f - 88.0f, 0);
				oCheckbox.EventEnable += OnEventCheckboxState;
				oCheckbox.Checked = HyGCodeViewerInfo.GetInstance().IsCheckboxChecked(HyGCodeViewerInfo.ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_LAYER_TYPE,
					ExtruderType.NONE,
					arrIDCheckbox[arrIDCheckbox.Length - nType - 1]);
				// The handler reads the id back from Tag to know which setting to toggle.
				oCheckbox.Tag = arrIDCheckbox[arrIDCheckbox.Length - nType - 1];

				AddChild(oCheckbox);
			}

			// 4. Apply to Plane.
			this.SetTextureBitmap(oBitmap);
		}

		/// <summary>
		/// The checkbox state is taken from ToggleCheckboxChecked's return value, not from the
		/// checkbox itself, so the shared setting is what decides it.
		/// </summary>
		private bool OnEventCheckboxState(object sender, Hy3DEventArg e)
		{


			Hy3DCheckbox oCheckbox = (Hy3DCheckbox)sender;

			bool bCheck = HyGCodeViewerInfo.GetInstance().ToggleCheckboxChecked(HyGCodeViewerInfo.ENUM_GCODE_VIEW_TYPE.TYPE_GCODE_VIEW_LAYER_TYPE, oCheckbox.Tag.ToString());
			oCheckbox.Checked = bCheck;

			// update simulator.


			HyGCodeViewerInfo.GetInstance().PauseSimulator();

			// The view update is requested only after the simulator has been paused.
			HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_3D_MODEL_VIEW);


			return false;
		}

	}
}
