/*
 * Reads and writes a tagged binary format whose records are a 2-byte tag, a 4-byte payload length
 * and the payload, and uses it both for temperature-graph logs and for encoded FDM G-code files.
 * To encode, a header is written with versions, device, an optional thumbnail, print options,
 * slice figures and zero-valued placeholder records whose positions are noted in a
 * HyDataHeaderInfo. The G-code block follows, plain or compressed, and the encoder then seeks back
 * to patch the G-code location, the G-code length and the file length before appending a CRC
 * record. Decoding reads the header, jumps to the patched G-code location, decompresses when the
 * header type asks for it, rebuilds the text lines into a StringBuilder and reads the CRC. The
 * readers loop over tag and length pairs, match tags by value rather than by position, and signal
 * bad data with false or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Drawing.Imaging;

using OpenTK;

using Velvovik.WinFormsUI.Profile;

using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;

using Ralrabex.UICore;
using Ralrabex.UICore.PrintOption;
using Ralrabex.UIs;

using Ralrabex.ThirdParty.Util;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Slicer;
using Ralrabex.ThirdParty.GCode;

namespace Ralrabex.ThirdParty.Util
{
	/// <summary>
	/// Static helpers with no instance state. The header writer stores placeholder positions in the
	/// HyDataHeaderInfo passed to it, and the encoder reads them back from that object to patch the
	/// file, so that object is the state shared between the two steps.
	/// </summary>
	public class HyGenerateUtil
	{
		/// <summary>
		/// Room kept for the dot and extension when UpdateSliceModelName measures a model name
		/// against MAX_MODEL_NAME_LEN.
		/// </summary>
		public const int EXTENSION_LEN = 4;
		public const int MAX_MODEL_NAME_LEN = 32;

		/// <summary>
		/// Writes the samples synchronously: a data header marked as a temperature graph, then a
		/// HY_TAG_PRINT_MONITOR_DATA marker per sample followed by that sample's field records,
		/// then HY_TAG_END. HY_TAG_ELAPSED_TIME has to stay the last field of a sample, because
		/// ReadTemperatureGraphData returns as soon as it reads that tag.
		/// </summary>
		public static void SaveTemperatureData_Sync(string strPath, List<HyFrmPrintMonitor.HyPrintMonitorData> arrData)
		{
			FileInfo fi = new FileInfo(strPath);

			HyDataHeaderInfo oInfo = new HyDataHeaderInfo(HyOptionManager.GetInstance().Current.Device);
			oInfo.HeaderType = HyDataHeaderType.HY_DATA_HEADER_TEMPERATURE_GRAPH;

			// FileInfo.OpenWrite opens without truncating, so if the file already held a longer
			// log, bytes after the new HY_TAG_END remain; the reader stops at that tag and does
			// not reach them.
			using (HyBinaryWriter bw = new HyBinaryWriter(fi.OpenWrite(), Encoding.Default))
			{
				WriteDataHeader(bw, oInfo);

				foreach(HyFrmPrintMonitor.HyPrintMonitorData oData in arrData)
				{
					// The marker has no payload; the field records after it are read back by
					// ReadTemperatureGraphData up to HY_TAG_ELAPSED_TIME.
					WriteTag(bw, HyTagType.HY_TAG_PRINT_MONITOR_DATA);
						WriteFloat(bw, HyTagType.HY_TAG_Z_AXIS_VALUE, oData.ZAxisValue);

						WriteFloat(bw, HyTagType.HY_TAG_EXTRUDE_TEMPERATURE, oData.ExtrudeTemp);
						// Second-extruder fields are written only for the DULE_PRO base device;
						// the reader matches tags by value, so a sample without them still reads.
						if (HyOptionManager.GetInstance().Current.Device.BaseDeviceID == HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO)
							WriteFloat(bw, HyTagType.HY_TAG_EXTRUDE2_TEMPERATURE, oData.ExtrudeTemp2);
						WriteFloat(bw, HyTagType.HY_TAG_BED_TEMPERATURE, oData.BedTemp);

						WriteFloat(bw, HyTagType.HY_TAG_EXTRUDE_SET_TEMPERATURE, oData.ExtrudeSetTemp);
						if (HyOptionManager.GetInstance().Current.Device.BaseDeviceID == HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO)
							WriteFloat(bw, HyTagType.HY_TAG_EXTRUDE2_SET_TEMPERATURE, oData.ExtrudeSetTemp2);
						WriteFloat(bw, HyTagType.HY_TAG_BED_SET_TEMPERATURE, oData.BedSetTemp);
						WriteFloat(bw, HyTagType.HY_TAG_CHAMBER_TEMPERATURE, oData.ChamberTemp);

						// PWM values go as Int32 and the elapsed time as a double, and the reader
						// checks their lengths against 4 and 8.
						WriteInt32(bw, HyTagType.HY_TAG_EXTRUDE_PWM, oData.ExtrudePWM);
						WriteInt32(bw, HyTagType.HY_TAG_BED_PWM, oData.BedPWM);

						WriteDouble(bw, HyTagType.HY_TAG_ELAPSED_TIME, oData.Elapsed);
				}
				WriteTag(bw, HyTagType.HY_TAG_END);
			}
		}

		/// <summary>
		/// Reads a file written by SaveTemperatureData_Sync. The header is consumed by
		/// ReadDataHeader into a throwaway header info, then samples are collected until
		/// HY_TAG_END. A malformed header or sample, or an exception such as reading past the end
		/// of the stream, gives null instead of a partial list.
		/// </summary>
		public static List<HyFrmPrintMonitor.HyPrintMonitorData> LoadTemperatureData_Sync(string strPath)
		{
			List<HyFrmPrintMonitor.HyPrintMonitorData> arrRet = new List<HyFrmPrintMonitor.HyPrintMonitorData>();

			FileInfo fi = new FileInfo(strPath);

			using (BinaryReader br = new BinaryReader(fi.OpenRead(), Encoding.Default))
			{
				DeliveryUtil oDelivery = new DeliveryUtil(null, br, fi.Length, null);
				try
				{
					bool bReadStatus = true;
					HyDataHeaderInfo dummyHeaderInfo = new HyDataHeaderInfo();
					while (bReadStatus)
					{
						// The three handled tags are written by WriteTag with length 0, so their
						// content is the records that follow, which the called helpers read.
						var tag = (HyTagType)br.ReadUInt16();
						var length = br.ReadInt32();

						switch (tag)
						{
							case HyTagType.HY_TAG_START:
								// ReadDataHeader reads on through HY_TAG_HEADER_END, so the loop
								// resumes at the first sample marker.
								if (false == ReadDataHeader(br, oDelivery, ref dummyHeaderInfo))
								{
									return null;
								}
								break;
							case HyTagType.HY_TAG_PRINT_MONITOR_DATA:
								HyFrmPrintMonitor.HyPrintMonitorData oData = new HyFrmPrintMonitor.HyPrintMonitorData();
								if (true == ReadTemperatureGraphData(br, ref oData))
								{
									arrRet.Add(oData);
								}
								else
								{
									return null;
								}
								break;

							case HyTagType.HY_TAG_END:
								bReadStatus = false;
								break;
						}
					}
				}
				catch (Exception e)
				{
					HyTrace.WriteLineError(e);
					arrRet.Clear();

					return null;
				}
			}
			return arrRet;
		}

		/// <summary>
		/// Writes the header from HY_TAG_START to HY_TAG_HEADER_END. The file length, G-code
		/// location and length, image table and polygon location are written as zero Int32 records,
		/// and the position of each is stored in oInfo so that WriteMetaPositionMark can later seek
		/// there and overwrite the value. Slice information and the print option stream are written
		/// only when oSliceInfo is given.
		/// </summary>
		private static void WriteDataHeader(HyBinaryWriter bw, HyDataHeaderInfo oInfo, Hy3DSliceVisual oSliceInfo = null)
		{
			WriteTag(bw, HyTagType.HY_TAG_START);

			WriteString(bw, HyTagType.HY_TAG_VERSION, oInfo.Engine_Version);

			//[FW_VERSION] Saved
			WriteString(bw, HyTagType.HY_TAG_SW_VERSION, oInfo.SW_Version);
			WriteString(bw, HyTagType.HY_TAG_FW_VERSION, oInfo.FW_Version);
			WriteInt32(bw, HyTagType.HY_TAG_DEVICE_NAME, (int)oInfo.DeviceName);
			WriteInt32(bw, HyTagType.HY_TAG_DATA_HEADER, (int)oInfo.HeaderType);
            WriteString(bw, HyTagType.HY_TAG_HOST_VERSION,  WinUtil.GetVersionString(true));
            
			// WriteThumbImage disposes the bitmap it is given, so oInfo.ThumbImage cannot be drawn
			// or saved again after this call.
			if (null != oInfo.ThumbImage)
			{
				WriteThumbImage(bw, oInfo.ThumbImage);
			}

            // The option stream is rewound and read whole into memory, then stored compressed or
            // plain according to UseCompressedData; ReadDataHeader turns either tag back into a
            // MemoryStream.
            if (null != oSliceInfo && null != oSliceInfo.PrintOptionStream)
            {
                oSliceInfo.PrintOptionStream.Seek(0, SeekOrigin.Begin);
                int length = (int)oSliceInfo.PrintOptionStream.Length;
                byte[] stream = new byte[length];
                oSliceInfo.PrintOptionStream.Read(stream, 0, length);

                if (oInfo.UseCompressedData)
                {
                    byte[] compressedOption = ArchiveTool.Compress(stream);
                    WriteByteArray(bw, HyTagType.HY_TAG_PRINT_OPTION_STREAM_COMPRESSED, compressedOption);
                }
                else
                {
                    WriteByteArray(bw, HyTagType.HY_TAG_PRINT_OPTION_STREAM_NORMAL, stream);
                }
            }

            // The position is taken before the record is written, so it points at the tag;
            // WriteMetaPositionMark skips the 6 bytes of tag and length to reach the Int32
            // payload.
            oInfo.FileLengthLocation = (int)bw.BaseStream.Position;
			WriteInt32(bw, HyTagType.HY_TAG_FILE_LENGTH, 0);

            WriteExtraInformation(bw);

			if (null != oSliceInfo)
			{
				WriteSliceInformation(bw, oSliceInfo, HyOptionManager.GetInstance().Current);
			}

			// At write time GCodeLocation and GCodeLength hold the positions of these placeholder
			// records, not the values; EncodeFDMData patches them, and on reading ReadDataHeader
			// fills the same fields with the patched values instead.
			oInfo.GCodeLocation = (int)bw.BaseStream.Position;
			WriteInt32(bw, HyTagType.HY_TAG_GCODE_DATA_LOCATION, 0);
			oInfo.GCodeLength = (int)bw.BaseStream.Position;
			WriteInt32(bw, HyTagType.HY_TAG_GCODE_DATA_LENGTH, 0);

            // The FDM encoder in this file does not patch the image table or polygon placeholders,
            // so they stay zero in its output.
            oInfo.ImageTableLocation = (int)bw.BaseStream.Position;
			WriteInt32(bw, HyTagType.HY_TAG_SLICE_IMAGE_TABLE_LOCATION, 0);

			oInfo.SlicedPolygonLocation = (int)bw.BaseStream.Position;
			WriteInt32(bw, HyTagType.HY_TAG_SLICED_POLYGON_DATA_LOCATION, 0);


            WriteTag(bw, HyTagType.HY_TAG_HEADER_END);
		}

		/// <summary>
		/// Writes the thumbnail as a marker followed by width, height, format, length and data
		/// records. The data is the bitmap saved in BMP file format and labelled 24-bit normal;
		/// ReadThumbImage passes data with that label unchanged to the Bitmap constructor, which
		/// decodes the BMP.
		/// </summary>
		private static void WriteThumbImage(HyBinaryWriter bw, System.Drawing.Bitmap bmp)
		{
			WriteTag(bw, HyTagType.HY_TAG_THUMB_IMAGE);

			WriteInt32(bw, HyTagType.HY_TAG_THUMB_IMAGE_WIDTH, bmp.Width);
			WriteInt32(bw, HyTagType.HY_TAG_THUMB_IMAGE_HEIGHT, bmp.Height);
			WriteInt32(bw, HyTagType.HY_TAG_THUMB_IMAGE_FORMAT, (int)HyImageFormat.HY_IMAGE_FORMAT_24BIT_NORMAL);
			byte[] buffBmp = null;
			using (MemoryStream ms = new MemoryStream())
			{
				bmp.Save(ms, ImageFormat.Bmp);
				buffBmp = ms.ToArray();

				// The bitmap is disposed once encoded; setting the parameter to null does not
				// clear the caller's reference, which now refers to a disposed bitmap.
				bmp.Dispose();
				bmp = null;
			}
			WriteInt32(bw, HyTagType.HY_TAG_THUMB_IMAGE_LENGTH, buffBmp.Length);
			WriteByteArray(bw, HyTagType.HY_TAG_THUMB_IMAGE_DATA, buffBmp);
		}

		/// <summary>
		/// Writes the slice summary between SLICE_INFORMATION_START and SLICE_INFORMATION_END.
		/// Material names come from the material profiles keyed "0" and "1" rather than from
		/// oSliceInfo. The second material is written only for the 3DP_A30C device. Diameter,
		/// density and height are written as Int32 after scaling by 1000 and truncating, and the
		/// temperatures are written only when IsFDM returns true.
		/// </summary>
		private static void WriteSliceInformation(HyBinaryWriter bw, Hy3DSliceVisual oSliceInfo, IOptionInterface oPrintOption)
		{
			WriteTag(bw, HyTagType.HY_TAG_SLICE_INFORMATION_START);

            HyExtruderUseState extruderUseState = HyOptionManager.GetInstance().GetExtruderUseState();

			if (GalleDex.IsFDM(HyDeviceName.HY_DEVICE_UNKNOWN))
			{
				float layerThickness = oSliceInfo.ParsedSliceInfo.LayerThickness;
				float initialLayerThickness = oSliceInfo.ParsedSliceInfo.InitialLayerThickness;
			}

			WriteString(bw, HyTagType.HY_TAG_SLICE_INFORMATION_NAME, oSliceInfo.SliceModelName);

            // The first material is written when the first extruder or both are in use; an
            // exception from the profile lookup drops only this tag, and the rest of the block is
            // still written.
            if (extruderUseState == HyExtruderUseState.STATE_T1 || extruderUseState == HyExtruderUseState.STATE_DUAL)
            {
                try
                {
                    // [012] to parse on engine
                    string tmpMaterialName = HyOptionManager.GetInstance().PrintSetting.MaterialProfile.GetMaterialProfile("0").MaterialName;

                    // A material named "PLA-i21" is recorded as "PLA"; other names pass through
                    // unchanged.
                    if (tmpMaterialName.Equals("PLA-i21"))
                        tmpMaterialName = "PLA";
                    
                    WriteString(bw, HyTagType.HY_TAG_SLICE_INFORMATION_MATERIAL, tmpMaterialName);
                }
                catch (Exception) { }
            }

            if (HyOptionManager.GetInstance().PrintSetting.SelectedDevice == HyDeviceName.HY_DEVICE_3DP_A30C)
			{
                if (extruderUseState == HyExtruderUseState.STATE_T2 || extruderUseState == HyExtruderUseState.STATE_DUAL)
                {
                    try
                    {
                        // [012] to parse on engine
                        string tmpMaterialName2 = HyOptionManager.GetInstance().PrintSetting.MaterialProfile.GetMaterialProfile("1").MaterialName;
                        if (tmpMaterialName2.Equals("PLA-i21"))
                            tmpMaterialName2 = "PLA";

                        WriteString(bw, HyTagType.HY_TAG_SLICE_INFORMATION_MATERIAL2, tmpMaterialName2);
                    }
                    catch (Exception) { }
                }
			}

			WriteInt32(bw, HyTagType.HY_TAG_SLICE_INFORMATION_ESTIMATE_TIME, oSliceInfo.ParsedSliceInfo.EstimateTime);

			// The cost is scaled by 1000 and truncated. For example, 12.3456 becomes 12345.
			// ReadSliceInfo reads this tag with ReadInt32 and divides it by 1000.
			WriteInt32(bw, HyTagType.HY_TAG_SLICE_INFORMATION_MATERIAL_COST, (int)(oSliceInfo.ParsedSliceInfo.FilamantTotalCosts[0] * 1000));
			WriteInt32(bw, HyTagType.HY_TAG_SLICE_INFORMATION_MATERIAL2_COST, (int)(oSliceInfo.ParsedSliceInfo.FilamantTotalCosts[1] * 1000));

			// Scaled like the cost: a diameter of 1.75 becomes 1750.
			WriteInt32(bw, HyTagType.HY_TAG_SLICE_INFORMATION_MATERIAL_DIAMETER, (int)(oSliceInfo.ParsedSliceInfo.FilamentDiameter * 1000));
			WriteInt32(bw, HyTagType.HY_TAG_SLICE_INFORMATION_MATERIAL_DENSITY, (int)(oSliceInfo.ParsedSliceInfo.FilamentDensity * 1000));
			WriteInt32(bw, HyTagType.HY_TAG_SLICE_INFORMATION_MATERIAL2_DIAMETER, (int)(oSliceInfo.ParsedSliceInfo.FilamentDiameter * 1000));
			WriteInt32(bw, HyTagType.HY_TAG_SLICE_INFORMATION_MATERIAL2_DENSITY, (int)(oSliceInfo.ParsedSliceInfo.FilamentDensity * 1000));

			// MaxLayer is what gets stored as the layer count.
			WriteInt32(bw, HyTagType.HY_TAG_SLICE_INFORMATION_LAYER_COUNT, oSliceInfo.ParsedSliceInfo.MaxLayer);
			WriteInt32(bw, HyTagType.HY_TAG_SLICE_INFORMATION_INITIALIZE_LAYER_COUNT, oSliceInfo.ParsedSliceInfo.InitialLayerCount);
			WriteFloat(bw, HyTagType.HY_TAG_SLICE_INFORMATION_INITIALIZE_THICKNESS, oSliceInfo.ParsedSliceInfo.InitialLayerThickness);
			WriteFloat(bw, HyTagType.HY_TAG_SLICE_INFORMATION_THICKNESS, oSliceInfo.ParsedSliceInfo.LayerThickness);
			WriteInt32(bw, HyTagType.HY_TAG_SLICE_INFORMATION_GCODE_COUNT, oSliceInfo.ParsedSliceInfo.GCodeCount);
			// Height is scaled by 1000 as well, so 12.34 becomes 12340.
			WriteInt32(bw, HyTagType.HY_TAG_SLICE_INFORMATION_TOTAL_HEIGHT, (int)(oSliceInfo.ParsedSliceInfo.TotalHeight * 1000));

			if (GalleDex.IsFDM(HyDeviceName.HY_DEVICE_UNKNOWN))
			{
				WriteFloat(bw, HyTagType.HY_TAG_SLICE_INFORMATION_TEMPERATURE_EXT1, oSliceInfo.ParsedSliceInfo.ExtrudeTemperature1);
				WriteFloat(bw, HyTagType.HY_TAG_SLICE_INFORMATION_TEMPERATURE_EXT2, oSliceInfo.ParsedSliceInfo.ExtrudeTemperature2);

				WriteFloat(bw, HyTagType.HY_TAG_SLICE_INFORMATION_TEMPERATURE_BED, oSliceInfo.ParsedSliceInfo.BedTemperature);
				WriteFloat(bw, HyTagType.HY_TAG_SLICE_INFORMATION_TEMPERATURE_CHAMBER, oSliceInfo.ParsedSliceInfo.ChamberTemperature);
			}

			WriteTag(bw, HyTagType.HY_TAG_SLICE_INFORMATION_END);
		}

		/// <summary>
		/// Writes a block with the local generation time as text; ReadDataHeader has no case for
		/// these tags and skips them by their lengths.
		/// </summary>
		private static void WriteExtraInformation(HyBinaryWriter bw)
		{
			WriteTag(bw, HyTagType.HY_TAG_EXTRA_START);

			WriteString(bw, HyTagType.HY_TAG_EXTRA_GENERATE_TIME, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

			WriteTag(bw, HyTagType.HY_TAG_EXTRA_END);
		}
		
		/// <summary>
		/// Writes each image buffer, and its outline if there is one, as byte-array records and
		/// stores their start positions in the image objects, using -1 when there is no outline.
		/// nStep is passed by ref and advanced once per image when noti is set, so the caller's
		/// progress counter continues from where this leaves it. On cancellation it returns before
		/// writing the end tag.
		/// </summary>
		private static void WriteImageData(BackgroundWorker bw, HyBinaryWriter bWriter, HyImageInformation[] inArrImageInfo,
			ref int nStep, int nTotalStep, float fFact, float fStart, bool noti)
		{
			WriteTag(bWriter, HyTagType.HY_TAG_SLICE_IMAGE_DATA_START);
			
			for (int i = 0; i < inArrImageInfo.Length; i++)
			{
				if (bw.CancellationPending)
				{
					return;
				}
				HyImageInformation imgInfo = inArrImageInfo[i];

				// The stored location points at the tag of the data record; its payload begins 6
				// bytes later.
				imgInfo.Location = (int)bWriter.BaseStream.Position;
				WriteByteArray(bWriter, HyTagType.HY_TAG_SLICE_IMAGE_DATA, imgInfo.DataBuff);

				if (null != imgInfo.OutlineBuff)
				{
					imgInfo.OutlineLocation = (int)bWriter.BaseStream.Position;
					WriteByteArray(bWriter, HyTagType.HY_TAG_SLICE_OUTLINE_DATA, imgInfo.OutlineBuff);
				}
				else
				{
					imgInfo.OutlineLocation = -1;
				}
				if (noti)
				{
					HyStatusManager.GetInstance().UpdateProgress(HyProgressType.PROGRESS_ENCODING_DATA, (double)(nStep++), (double)nTotalStep, "");
				}
			}

			WriteTag(bWriter, HyTagType.HY_TAG_SLICE_IMAGE_DATA_END);

		}

		/// <summary>
		/// Writes the G-code as a start record holding the line count, then for each line a
		/// HY_TAG_GCODE_CODE record followed by previous and next position records, then an end
		/// tag. A line's payload is a ushort code, a byte parameter count and, per parameter, a
		/// type byte, a length byte and the value. Positions are stream positions plus offset, so a
		/// block written into a temporary stream can still carry positions shifted to where it sits
		/// in the file.
		/// </summary>
		private static void WriteGCodeData(HyBinaryWriter bw, List<string> arrGCode, int offset = 0)
		{
            HyDeviceName saveDevice = HySliceManager.GetInstance().SaveGCodeDevice;

            // When a save device is set, the string parameter of M911 lines is replaced by the
            // device's string value, both when the length is measured and when the bytes are
            // written.
            bool UseHyEsGcode = saveDevice != HyDeviceName.HY_DEVICE_UNKNOWN;
            
			// gcode count.
			WriteInt32(bw, HyTagType.HY_TAG_GCODE_DATA_START, arrGCode.Count);
            
            int[] arrGCodePosition = new int[arrGCode.Count];
            int nGCodePosition = -1;

			for (int i = 0; i < arrGCode.Count; i++)
			{
				HyStatusManager.GetInstance().UpdateProgress(HyProgressType.PROGRESS_ENCODING_DATA, (double)i, (double)arrGCode.Count, "");

				HyGCode oGCode = null;
				// Fix for timer display on Simplify3D
				if (arrGCode[i].StartsWith(";TIME:"))
				{
					// A line such as ";TIME:1234" is rewritten to "M910 S1234" before parsing, so
					// the time is stored as an M910 command.
					oGCode = new HyGCode(arrGCode[i].Replace(";TIME:", "M910 S"));
				}
				else
				{
					oGCode = new HyGCode(arrGCode[i]);
                }

                
				bool bVarString = false;
				int nStrVarLen = 0;
                bool IsM911GCode = oGCode.GCode == HyGCodeType.M911;

                // GCode Position
                arrGCodePosition[i] = (int)bw.BaseStream.Position;

                /////////////////////////////////////
                // WRITE GCODE.

                byte nParamSize = (byte)oGCode.ParamArray.Count;
                // This first pass only measures: it finds whether the line has a string or comment
                // parameter and how long it is, since the record length is written before any
                // parameter.
                foreach (HyPair<HyGCodeParamType, object> pair in oGCode.ParamArray)
                {
                    HyGCodeParamType paramType = pair.Key;

                    switch (paramType)
                    {
                        case HyGCodeParamType.PARAM_COMMENT:
                        case HyGCodeParamType.PARAM_STRING:
                            bVarString = true;

                            if (true == UseHyEsGcode && true == IsM911GCode)
                            {
                                nStrVarLen = StringEnum.GetStringValue(saveDevice).Length;
                            }
                            else
                            {
                                nStrVarLen = ((string)pair.Value).Length;
                            }
                            break;
                        default:
                            break;
                    }
                }

                int nLenGCodeParam = 0;

                // The two branches are exclusive. If a line has a string or comment parameter, the
                // length adds that string to 6 bytes for each remaining numeric parameter.
                if (bVarString == true)
                {
                    // Example: a line with one comment parameter of 3 characters gives 5 + 3 + 0 =
                    // 8 bytes, that is 2 for the code, 1 for the count, 1 type byte, 1 length byte
                    // and 3 characters.
                    nLenGCodeParam = 5 + nStrVarLen + ((nParamSize - 1) * 6); // gcode + rest + tag(1) + len(1) + string size + numeric params.
                }
                else
                {
                    // Example: a line parsed into three numeric parameters gives 3 + 3 * 6 = 21
                    // bytes, that is 2 for the code, 1 for the count and 6 for each parameter.
                    nLenGCodeParam = 3 + (nParamSize * 6); // gcode + rest + tag(1) + len(4) = 6;
                }

                // The record header is written by hand rather than through WriteInt32 because this
                // payload has a variable size.
                bw.Write((short)HyTagType.HY_TAG_GCODE_CODE);
                bw.Write((int)nLenGCodeParam);

                bw.Write((ushort)oGCode.GCode);
                // The count is a single byte, so it holds 0 to 255 parameters.
                bw.Write((byte)nParamSize);
                
                foreach (HyPair<HyGCodeParamType, object> pair in oGCode.ParamArray)
                {
                    HyGCodeParamType type = pair.Key;

                    switch (type)
                    {
                        case HyGCodeParamType.PARAM_X:
                        case HyGCodeParamType.PARAM_Y:
                        case HyGCodeParamType.PARAM_Z:
                        case HyGCodeParamType.PARAM_E:
                        case HyGCodeParamType.PARAM_F:
                        case HyGCodeParamType.PARAM_S:
                        {
                            bw.Write((byte)pair.Key);
                            bw.Write((byte)4);
                            bw.Write((float)pair.Value);
                        }
                        break;
                        case HyGCodeParamType.PARAM_T:
                        case HyGCodeParamType.PARAM_I:
                        {
                            bw.Write((byte)pair.Key);
                            bw.Write((byte)4);
                            bw.Write((int)pair.Value);
                        }
                        break;
                        case HyGCodeParamType.PARAM_COMMENT:
                        {
                            int maxCommentLen = 255;
                            string str = (string)pair.Value;
                            bw.Write((byte)pair.Key);

                            // Comments longer than 255 characters are cut so their length fits the
                            // single length byte.
                            if (nStrVarLen > maxCommentLen)
                            {
                                str = str.Substring(0, maxCommentLen);
                                nStrVarLen = maxCommentLen;
                            }

                            bw.Write((byte)nStrVarLen);

                            byte[] bufBytes = Encoding.ASCII.GetBytes(str);
                            bw.Write(bufBytes);
                        }
                        break;
                        case HyGCodeParamType.PARAM_STRING:
                        {
                            string str = (string)pair.Value;

                            bw.Write((byte)pair.Key);
                            bw.Write((byte)nStrVarLen);

                            if (null != str)
                            {
                                if (true == UseHyEsGcode && true == IsM911GCode)
                                {
                                    byte[] bufBytes = Encoding.ASCII.GetBytes(StringEnum.GetStringValue(saveDevice));
                                    bw.Write(bufBytes);
                                }
                                else
                                {
                                    byte[] bufBytes = Encoding.ASCII.GetBytes(str);
                                    bw.Write(bufBytes);
                                }
                            }
                        }
                        break;
                    }
                }

                /////////////////////////////////////
                // WRITE GCODE POINTER.
                                
                int nPrevPosition = (i > 0) ? (arrGCodePosition[i-1] + offset) : -1;
                WriteInt32(bw, HyTagType.HY_TAG_GCODE_PREVIOUS_POSITION, nPrevPosition);
                
                // Example: if a line's record starts at 100 with a 21-byte payload, it ends at
                // 127, the previous-position record ends at 137, and the next position is 137 + 10
                // = 147, where the next line's record starts. After the last line it points at the
                // end tag.
                nGCodePosition = (int)(bw.BaseStream.Position + 10/* size + next position field shouldn't be counted. */) + offset;
                WriteInt32(bw, HyTagType.HY_TAG_GCODE_NEXT_POSITION, nGCodePosition);
            }
            
            WriteTag(bw, HyTagType.HY_TAG_GCODE_DATA_END);
		}
        
        /// <summary>
        /// Builds the whole raw polygon stream in memory, including its end tag, compresses it and
        /// stores it as one byte-array record under the COMPRESSED_START tag, so the layer records
        /// sit inside that compressed payload.
        /// </summary>
        private static void WritePolygonDataCompressed(HyBinaryWriter bw, HySlicer[] arrSliceData)
		{
            using (MemoryStream rawPolygonStream = new MemoryStream())
            {
                using (HyBinaryWriter rawPolygonWriter = new HyBinaryWriter(rawPolygonStream))
                {
                    WritePolygonDataRaw(rawPolygonWriter, arrSliceData);
                    byte[] compressedPolygon = ArchiveTool.Compress(rawPolygonStream.ToArray());
                    WriteByteArray(bw, HyTagType.HY_TAG_SLICED_POLYGON_DATA_COMPRESSED_START, compressedPolygon);
                }
            }
        }

        /// <summary>
        /// Uncompressed variant: a start marker followed directly by the layer records.
        /// </summary>
        private static void WritePolygonData(HyBinaryWriter bw, HySlicer[] arrSliceData)
		{
			WriteTag(bw, HyTagType.HY_TAG_SLICED_POLYGON_DATA_START);

            WritePolygonDataRaw(bw, arrSliceData);
		}

        /// <summary>
        /// Writes the layers of the first slicer in the array, so the array needs at least one
        /// element. The layout is a layer count, then per layer a marker, Z, thickness and group
        /// count, then per group a marker and polygon count, then per polygon a marker, a point
        /// count and the points as X, Y pairs cast to Int32.
        /// </summary>
        private static void WritePolygonDataRaw(HyBinaryWriter bw, HySlicer[] arrSliceData)
        {
            HySlicer oSlicer = arrSliceData[0];
            
            // layer count.
            WriteInt32(bw, HyTagType.HY_TAG_LAYER_SIZE, oSlicer.LayerCount);

            for (int i = 0; i < oSlicer.LayerCount; i++)
            {
                SlicedPolygon sp = oSlicer[i];

                WriteTag(bw, HyTagType.HY_TAG_LAYER_DATA);

                // z data.
                WriteFloat(bw, HyTagType.HY_TAG_LAYER_Z_VALUE, sp.Z);
                WriteFloat(bw, HyTagType.HY_TAG_LAYER_THICKNESS, sp.Thickness);

                // part group.
                WriteInt32(bw, HyTagType.HY_TAG_PART_GROUP_SIZE, sp.Count);

                for (int j = 0; j < sp.Count; j++)
                {
                    Polygons arrParts = sp[j];

                    WriteTag(bw, HyTagType.HY_TAG_PART_GROUP_DATA);

                    // point data size.
                    WriteInt32(bw, HyTagType.HY_TAG_PART_SIZE, arrParts.polygons.Count);

                    // polygon data.
                    for (int k = 0; k < arrParts.polygons.Count; k++)
                    {
                        List<ClipperLib.IntPoint> arrPoints = arrParts.polygons[k];

                        WriteTag(bw, HyTagType.HY_TAG_PART_DATA);

                        // point data size.
                        WriteInt32(bw, HyTagType.HY_TAG_RAW_POLYGON_SIZE, arrPoints.Count);
                        
                        List<int> targetArray = new List<int>();
                        for (int z = 0; z < arrPoints.Count; z++)
                        {
                            ClipperLib.IntPoint pt = arrPoints[z];

                            targetArray.Add((int)pt.X);
                            targetArray.Add((int)pt.Y);
                        }

                        // Example: three points become six ints, a 24-byte payload, which is what
                        // ReadPart checks against the point count.
                        WriteInt32Array(bw, HyTagType.HY_TAG_RAW_POLYGON_DATA, targetArray);
                    }

                }
            }

            WriteTag(bw, HyTagType.HY_TAG_SLICED_POLYGON_DATA_END);
        }
		
		/// <summary>
		/// Fills one sample from the records after a HY_TAG_PRINT_MONITOR_DATA marker. Each field's
		/// length must be 4, or 8 for the elapsed time, or the sample is rejected.
		/// HY_TAG_ELAPSED_TIME ends the sample with true; running out of stream raises an exception
		/// that becomes false.
		/// </summary>
		private static bool ReadTemperatureGraphData(BinaryReader br, ref HyFrmPrintMonitor.HyPrintMonitorData oData)
		{
			if (null == br || null == oData)
			{
				return false;
			}

			try
			{
				bool bReadStatus = true;
				while (bReadStatus)
				{
					var tag = (HyTagType)br.ReadUInt16();
					var length = br.ReadInt32();

					switch(tag)
					{
						case HyTagType.HY_TAG_Z_AXIS_VALUE:
							if (4 == length)
							{
								oData.ZAxisValue = (float)br.ReadSingle();
							}
							else
							{
								return false;
							}
							break;

						case HyTagType.HY_TAG_EXTRUDE_TEMPERATURE:
							if (4 == length)
							{
								oData.ExtrudeTemp = (float)br.ReadSingle();
							}
							else
							{
								return false;
							}
							break;
							
						case HyTagType.HY_TAG_EXTRUDE2_TEMPERATURE:
							if (4 == length)
							{
								oData.ExtrudeTemp2 = (float)br.ReadSingle();
							}
							else
							{
								return false;
							}
							break;
							
						case HyTagType.HY_TAG_BED_TEMPERATURE:
							if (4 == length)
							{
								oData.BedTemp = (float)br.ReadSingle();
							}
							else
							{
								return false;
							}
							break;

						case HyTagType.HY_TAG_EXTRUDE_SET_TEMPERATURE:
							if (4 == length)
							{
								oData.ExtrudeSetTemp = (float)br.ReadSingle();
							}
							else
							{
								return false;
							}
							break;
							
						case HyTagType.HY_TAG_EXTRUDE2_SET_TEMPERATURE:
							if (4 == length)
							{
								oData.ExtrudeSetTemp2 = (float)br.ReadSingle();
							}
							else
							{
								return false;
							}
							break;
							
						case HyTagType.HY_TAG_BED_SET_TEMPERATURE:
							if (4 == length)
							{
								oData.BedSetTemp = (float)br.ReadSingle();
							}
							else
							{
								return false;
							}
							break;
						case HyTagType.HY_TAG_CHAMBER_TEMPERATURE:
							if (4 == length)
							{
								oData.ChamberTemp = (float)br.ReadSingle();
							}
							else
							{
								return false;
							}
							break;
						case HyTagType.HY_TAG_EXTRUDE_PWM:
							if (4 == length)
							{
								oData.ExtrudePWM = br.ReadInt32();
							}
							else
							{
								return false;
							}
							break;
						case HyTagType.HY_TAG_BED_PWM:
							if (4 == length)
							{
								oData.BedPWM = br.ReadInt32();
							}
							else
							{
								return false;
							}
							break;
						case HyTagType.HY_TAG_ELAPSED_TIME:
							if (8 == length)
							{
								oData.Elapsed = br.ReadDouble();
							}
							else
							{
								return false;
							}
							// Returning here instead of breaking is what makes the elapsed time
							// the end of a sample.
							return true;
					}
				}
			}
			catch
			{
				return false;
			}
			return false;
		}

		/// <summary>
		/// Reads header records up to HY_TAG_HEADER_END into oHeaderInfo and, when given,
		/// oSliceInfo. Strings and byte payloads are checked against the remaining stream before
		/// their buffers are allocated. The location and length tags yield the values the encoder
		/// patched in. Tags without a case are skipped by their length, which is how the
		/// extra-information block and the file length are passed over. Returns true at
		/// HY_TAG_HEADER_END and false on a bad length or an exception.
		/// </summary>
		private static bool ReadDataHeader(BinaryReader br, DeliveryUtil oDeliveryUtil, ref HyDataHeaderInfo oHeaderInfo, Hy3DSliceVisual oSliceInfo = null)
		{
			if (null == br || null == oHeaderInfo)
			{
				return false;
			}

			try
			{
				// Listeners are told to reset slice information before any field is read.
				HyCommandManager.GetInstance().NotifyCommand(oHeaderInfo, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_INITIALIZE, "FDM");

				bool bReadStatus = true;
				while (bReadStatus)
				{
					var tag = (HyTagType)br.ReadUInt16();
					var length = br.ReadInt32();

					switch(tag)
					{
						case HyTagType.HY_TAG_VERSION:
							{
								if (false == IsLengthInStream(br, length))
								{
									return false;
								}
								var buff = new char[length];
								buff = br.ReadChars(length);

								if (buff.Length == length)
								{
									oHeaderInfo.Engine_Version = new string(buff);
								}
								else
								{
									return false;
								}
							}
							break;
						case HyTagType.HY_TAG_FW_VERSION:
							{
								if (false == IsLengthInStream(br, length))
								{
									return false;
								}
								var buff = new char[length];
								buff = br.ReadChars(length);

								if (buff.Length == length)
								{
									oHeaderInfo.FW_Version = new string(buff);
								}
								else
								{
									return false;
								}
							}
							break;
						case HyTagType.HY_TAG_SW_VERSION:
							{
								if (false == IsLengthInStream(br, length))
								{
									return false;
								}
								var buff = new char[length];
								buff = br.ReadChars(length);

								if (buff.Length == length)
								{
									oHeaderInfo.SW_Version = new string(buff);
								}
								else
								{
									return false;
								}
							}
							break;
                        case HyTagType.HY_TAG_HOST_VERSION:
                            {
                                if (false == IsLengthInStream(br, length))
                                {
                                    return false;
                                }
                                var buff = new char[length];
                                buff = br.ReadChars(length);

                                if (buff.Length == length)
                                {
                                    oHeaderInfo.SW_HostVersion = new string(buff);
                                }
                                else
                                {
                                    return false;
                                }

                                HyTrace.WriteLineInfo("Sliced at %s", oHeaderInfo.SW_HostVersion);
                            }
                            break;

						case HyTagType.HY_TAG_DEVICE_NAME:
							oHeaderInfo.DeviceName = (HyDeviceName)br.ReadInt32();
							try
							{
								// If the file's device has a different base device than the
								// current one, a device change is requested with the file's device
								// string; a failed lookup is ignored and reading continues.
								bool bRet = StringEnum.GetBaseDeviceID(oHeaderInfo.DeviceName).Equals(HyOptionManager.GetInstance().Current.Device.BaseDeviceID);
								if (false == bRet)
								{
									string strDevice = StringEnum.GetStringValue(oHeaderInfo.DeviceName);
									HyCommandManager.GetInstance().NotifyCommand(oHeaderInfo, HyCommandType.CMD_REQ_DEVICE_CHANGE, strDevice, false);
								}
							}
							catch (Exception)
							{
							}
							break;

						case HyTagType.HY_TAG_DATA_HEADER:
							// The Int32 is reinterpreted as uint before the enum cast.
							oHeaderInfo.HeaderType = (HyDataHeaderType)(uint)br.ReadInt32();
							break;

						case HyTagType.HY_TAG_THUMB_IMAGE:
							{
								if (false == ReadThumbImage(br, ref oHeaderInfo))
								{
									return false;
								}
							}
							break;

						// These receive the values patched in by the encoder, such as the file
						// position where the G-code block starts.
						case HyTagType.HY_TAG_GCODE_DATA_LOCATION:
							oHeaderInfo.GCodeLocation = br.ReadInt32();
							break;
						case HyTagType.HY_TAG_GCODE_DATA_LENGTH:
							oHeaderInfo.GCodeLength = br.ReadInt32();
							break;

						case HyTagType.HY_TAG_SLICE_IMAGE_TABLE_LOCATION:
							oHeaderInfo.ImageTableLocation = br.ReadInt32();
							break;
						case HyTagType.HY_TAG_SLICED_POLYGON_DATA_LOCATION:
							oHeaderInfo.SlicedPolygonLocation = br.ReadInt32();
							break;

						case HyTagType.HY_TAG_HEADER_END:
							// Progress is reported once the header is complete.
							oDeliveryUtil.DeliveryFilePointEvent();
							return true;

						case HyTagType.HY_TAG_SLICE_INFORMATION_START:
							// Without oSliceInfo the slice block is not consumed here; its inner
							// tags then come through the default case and are skipped by length.
							if (null != oSliceInfo && false == ReadSliceInfo(br, oSliceInfo))
							{
								return false;
							}
							break;
                        // Both print option variants end up as a MemoryStream on oSliceInfo,
                        // decompressed first for the compressed tag.
                        case HyTagType.HY_TAG_PRINT_OPTION_STREAM_NORMAL:
                            {
                                if (false == IsLengthInStream(br, length))
                                {
                                    return false;
                                }
                                var buff = new byte[length];
                                MemoryStream stream = new MemoryStream(br.ReadBytes(length));
                                oSliceInfo.PrintOptionStream = stream;
                            }
                            break;
                        case HyTagType.HY_TAG_PRINT_OPTION_STREAM_COMPRESSED:
                            {
                                if (false == IsLengthInStream(br, length))
                                {
                                    return false;
                                }
                                var buff = new byte[length];
                                MemoryStream stream = new MemoryStream(ArchiveTool.Decompress(br.ReadBytes(length)));
                                oSliceInfo.PrintOptionStream = stream;
                            }
                            break;
                        default:
							// Zero-length tags, such as block markers, have nothing to skip.
							if (length > 0)
							{
								if (false == IsLengthInStream(br, length))
								{
									return false;
								}
								br.ReadBytes(length);
							}
							break;
					}
				}
			}
			catch (Exception e)
			{
				HyTrace.WriteLineError(e);
				return false;
			}
			return false;
		}

		/// <summary>
		/// Reads the slice block after HY_TAG_SLICE_INFORMATION_START up to its end tag. Name,
		/// first material, estimated time and material cost are stored on oSliceInfo, and all but
		/// the name are also sent to listeners as slice-info updates; other figures are skipped by
		/// length. A string whose character count differs from its length is ignored rather than
		/// failing the read.
		/// </summary>
		private static bool ReadSliceInfo(BinaryReader br, Hy3DSliceVisual oSliceInfo)
		{
			bool bReadStatus = true;
			while (bReadStatus)
			{
				var tag = (HyTagType)br.ReadUInt16();
				var length = br.ReadInt32();

				switch(tag)
				{
					case HyTagType.HY_TAG_SLICE_INFORMATION_NAME:
						{
							if (false == IsLengthInStream(br, length))
							{
								return false;
							}
							var buff = new char[length];
							buff = br.ReadChars(length);

							if (buff.Length == length)
							{
								oSliceInfo.SliceModelName = new string(buff);
							}
						}
						break;
					case HyTagType.HY_TAG_SLICE_INFORMATION_MATERIAL:
						{
							if (false == IsLengthInStream(br, length))
							{
								return false;
							}
							var buff = new char[length];
							buff = br.ReadChars(length);

							if (buff.Length == length)
							{
								oSliceInfo.MaterialName = new string(buff);
								HyCommandManager.GetInstance().NotifyCommand(oSliceInfo, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_MATERIAL, oSliceInfo.MaterialName);
							}
						}
						break;
					case HyTagType.HY_TAG_SLICE_INFORMATION_ESTIMATE_TIME:
						oSliceInfo.EstimateTime = br.ReadInt32();
						HyCommandManager.GetInstance().NotifyCommand(oSliceInfo, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_ESTIMATED_TIME, oSliceInfo.EstimateTime.ToString());
						break;
					case HyTagType.HY_TAG_SLICE_INFORMATION_MATERIAL_COST:
						// The writer stores this value as an Int32 holding the cost times 1000.
						oSliceInfo.MeterialCost = br.ReadInt32() / 1000.0f;
						// Listeners get the cost with two decimals, so a stored 12340 becomes
						// 12.34 and is sent as "12.34".
						HyCommandManager.GetInstance().NotifyCommand(oSliceInfo, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_MATERIAL_LENGTH, oSliceInfo.MeterialCost.ToString("F2"));
						break;

					case HyTagType.HY_TAG_SLICE_INFORMATION_END:
						return true;

					default:
						if (length > 0)
						{
							if (false == IsLengthInStream(br, length))
							{
								return false;
							}
							br.ReadBytes(length);
						}
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// Reads thumbnail records until the data record, which ends the loop. Width, height and
		/// length values are read and dropped, and the format stays 32-bit normal unless a format
		/// record comes first. The bitmap is decoded from the data bytes, after decompression for
		/// the 32-bit compressed format, and listeners are then notified.
		/// </summary>
		private static bool ReadThumbImage(BinaryReader br, ref HyDataHeaderInfo oHeaderInfo)
		{
			bool bReadStatus = true;
			var format = HyImageFormat.HY_IMAGE_FORMAT_32BIT_NORMAL;
			while (bReadStatus)
			{
				var tag = (HyTagType)br.ReadUInt16();
				var length = br.ReadInt32();

				switch(tag)
				{
					case HyTagType.HY_TAG_THUMB_IMAGE_WIDTH:
                        br.ReadInt32();
                        break;
					case HyTagType.HY_TAG_THUMB_IMAGE_HEIGHT:
                        br.ReadInt32();
						break;
					case HyTagType.HY_TAG_THUMB_IMAGE_FORMAT:
                        format = (HyImageFormat)br.ReadInt32();
                        break;
					case HyTagType.HY_TAG_THUMB_IMAGE_LENGTH:
                        var iLength = br.ReadInt32();
						break;
					case HyTagType.HY_TAG_THUMB_IMAGE_DATA:
						if (false == IsLengthInStream(br, length))
						{
							return false;
						}
						byte[] imgDataBuff = br.ReadBytes(length);
						byte[] decompressed = null;
						switch(format)
						{
							case HyImageFormat.HY_IMAGE_FORMAT_32BIT_COMPRESS:
								decompressed = ArchiveTool.Decompress(imgDataBuff);
								break;
							case HyImageFormat.HY_IMAGE_FORMAT_24BIT_NORMAL:
							case HyImageFormat.HY_IMAGE_FORMAT_32BIT_NORMAL:
								decompressed = imgDataBuff;
								break;
							default:
								HyTrace.WriteLineError("ReadThumbImage::Not supported image format.");
								return false;
						}

						// GDI+ bitmaps keep reading their source stream, so the decoded bitmap is
						// copied before ms is disposed.
						using(System.IO.MemoryStream ms = new System.IO.MemoryStream(decompressed))
                        {
                            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(ms))
                            {
                                oHeaderInfo.ThumbImage = new System.Drawing.Bitmap(bmp);
                            }
							bReadStatus = false;
							HyCommandManager.GetInstance().NotifyCommand(oHeaderInfo, HyCommandType.CMD_UPDATE_SLICE_INFO, SliceInfoType.SLICE_INFO_THUMB_IMAGE, "DLP");
						}
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// Reads a part group: a HY_TAG_PART_SIZE count, then parts until the collected count
		/// equals it. Example: a size of 2 returns after the second part. A count of zero or a part
		/// that fails to read gives null, which ReadLayer takes as the end of the layer.
		/// </summary>
		private static Polygons ReadPartGroup(BinaryReader br)
		{
			var retPartArray = new Polygons();
			int nPartCount = 0;
			bool bReadStatus = true;
			while (bReadStatus)
			{
				var tag = (HyTagType)br.ReadUInt16();
				var length = br.ReadInt32();

				switch (tag)
				{
					case HyTagType.HY_TAG_PART_SIZE:
						nPartCount = br.ReadInt32();
						if (0 == nPartCount)
						{
							return null;
						}
						break;
					case HyTagType.HY_TAG_PART_DATA:
						Polygons parts = ReadPart(br);
						if (null == parts)
						{
							return null;
						}
						retPartArray.Add(parts);

						if (retPartArray.Count == nPartCount)
						{
							return retPartArray;
						}
						break;
					default:
						if (length > 0)
						{
							if (false == IsLengthInStream(br, length))
							{
								return null;
							}
							br.ReadBytes(length);
						}
						break;
				}
			}
			return null;
		}

		/// <summary>
		/// Reads one polygon: a point count, then point data whose byte length must equal count * 2
		/// * 4, so 3 points need 24 bytes. The product is computed in long so a large count cannot
		/// overflow it. The polygon is returned as soon as its data has been read.
		/// </summary>
		private static Polygons ReadPart(BinaryReader br)
		{
			var retPart = new Polygons();
			int nDataSize = 0;

			bool bReadStatus = true;
			while (bReadStatus)
			{
				var tag = (HyTagType)br.ReadUInt16();
				var length = br.ReadInt32();
				switch (tag)
				{
					case HyTagType.HY_TAG_RAW_POLYGON_SIZE:
						nDataSize = br.ReadInt32();
						break;
					case HyTagType.HY_TAG_RAW_POLYGON_DATA:
						if (false == IsLengthInStream(br, length) || length != (long)nDataSize * sizeof(int) * 2)
						{
							return null;
						}

						var list = new List<ClipperLib.IntPoint>(nDataSize);
						for (int i = 0; i < nDataSize; i++)
						{
							int x = br.ReadInt32();
							int y = br.ReadInt32();
							ClipperLib.IntPoint pt = new ClipperLib.IntPoint(x, y);
							list.Add(pt);
						}
						
						retPart.Add(list);
						return retPart;
				}
			}
			return null;
		}

		/// <summary>
		/// Reads one layer's Z, thickness, group count and groups, firing a progress event on
		/// entry. A group that fails to read ends the layer early and returns what was read so far,
		/// while reading more groups than declared gives null. Example: if no group count record
		/// precedes the groups, nGroupCount stays 0 and the first group read gives null.
		/// </summary>
		private static SlicedPolygon ReadLayer(BinaryReader br, DeliveryUtil oDeliveryUtil)
		{
			oDeliveryUtil.DeliveryFilePointEvent();

			var retLayer = new SlicedPolygon();

			int nGroupCount = 0;

			bool bReadStatus = true;
			while (bReadStatus)
			{
				var tag = (HyTagType)br.ReadUInt16();
				var length = br.ReadInt32();

				switch (tag)
				{
					case HyTagType.HY_TAG_LAYER_Z_VALUE:
						retLayer.Z = br.ReadSingle();
						break;
					case HyTagType.HY_TAG_LAYER_THICKNESS:
						retLayer.Thickness = br.ReadSingle();
						break;
					case HyTagType.HY_TAG_PART_GROUP_SIZE:
						nGroupCount = br.ReadInt32();
						break;
					case HyTagType.HY_TAG_PART_GROUP_DATA:
						Polygons parts = ReadPartGroup(br);
						if (null == parts)
						{
							return retLayer;
						}
						retLayer.Add(parts);

						// The layer is complete once the declared number of groups has been
						// read.
						if (retLayer.Count == nGroupCount)
						{
							return retLayer;
						}
						else if (retLayer.Count > nGroupCount)
						{
							return null;
						}
						break;
					default:
						if (length > 0)
						{
							if (false == IsLengthInStream(br, length))
							{
								return null;
							}
							br.ReadBytes(length);
						}
						break;
				}
			}
			return null;
		}

        /// <summary>
        /// Parses one G-code record payload in the layout written by WriteGCodeData and rebuilds
        /// the command with its parameters. Numeric values are read according to their parameter
        /// type, while string and comment parameters use the length byte as their character count.
        /// </summary>
        private static HyGCode ReadGCodeData(BinaryReader br, DeliveryUtil oDeliveryUtil, int nDataSize)
        {
            HyGCode oGCode = null;

            var nGCode = (HyGCodeType)(ushort)br.ReadUInt16();
            var nParamSize = (byte)br.ReadByte();

            oGCode = new HyGCode((HyGCodeType)nGCode);

            for (int i = 0; i < nParamSize; i++)
            {
                HyGCodeParamType nType = (HyGCodeParamType)(byte)br.ReadByte();
                byte iLen = (byte)br.ReadByte();

                switch (nType)
                {
                    case HyGCodeParamType.PARAM_X:
                    case HyGCodeParamType.PARAM_Y:
                    case HyGCodeParamType.PARAM_Z:
                    case HyGCodeParamType.PARAM_E:
                    case HyGCodeParamType.PARAM_F:
                    case HyGCodeParamType.PARAM_S:
                    {
                        float fVal = (float)br.ReadSingle();
                        HyPair<HyGCodeParamType, object> floatParam = new HyPair<HyGCodeParamType, object>(nType, fVal);
                        oGCode.AddParam(floatParam);
                    }
                    break;
                    case HyGCodeParamType.PARAM_T:
                    case HyGCodeParamType.PARAM_I:
                    {
                        Int32 i32Val = (Int32)br.ReadInt32();
                        HyPair<HyGCodeParamType, object> iVal = new HyPair<HyGCodeParamType, object>(nType, i32Val);
                        oGCode.AddParam(iVal);
                    }
                    break;
                    case HyGCodeParamType.PARAM_COMMENT:
                    case HyGCodeParamType.PARAM_STRING:
                    {
                        char[] buff = new char[iLen];
                        buff = br.ReadChars(iLen);
                        if (buff.Length == iLen)
                        {
                            string str = new string(buff);
                            HyPair<HyGCodeParamType, object> strVal = new HyPair<HyGCodeParamType, object>(nType, str);
                            oGCode.AddParam(strVal);
                        }
                    }
                    break;
                    default:
                        break;
                }
            }

            return oGCode;
        }

        /// <summary>
        /// Fills image metadata fields from records until HY_TAG_SLICE_IMAGE_INFO_END, skipping
        /// unknown tags by their length; it returns true only at that end tag.
        /// </summary>
        private static bool ReadImageInfo(BinaryReader br, DeliveryUtil oDeliveryUtil, HyImageInformation outImgInfo)
		{
			bool bReadStatus = true;
			while (bReadStatus)
			{
				var tag = (HyTagType)br.ReadUInt16();
				var length = br.ReadInt32();

				switch(tag)
				{
					case HyTagType.HY_TAG_SLICE_IMAGE_WIDTH:
						outImgInfo.Width = (int)br.ReadInt32();
						break;
					case HyTagType.HY_TAG_SLICE_IMAGE_HEIGHT:
						outImgInfo.Height = (int)br.ReadInt32();
						break;
					case HyTagType.HY_TAG_SLICE_IMAGE_FORMAT:
						outImgInfo.Format = (HyImageFormat)(int)br.ReadInt32();
						break;
					case HyTagType.HY_TAG_SLICE_IMAGE_INDEX:
						outImgInfo.Index = (int)br.ReadInt32();
						break;
					case HyTagType.HY_TAG_SLICE_IMAGE_LOCATION:
						outImgInfo.Location = (int)br.ReadInt32();
						break;
					case HyTagType.HY_TAG_SLICE_OUTLINE_LOCATION:
						outImgInfo.OutlineLocation = (int)br.ReadInt32();
						break;
					case HyTagType.HY_TAG_SLICE_IMAGE_SIZE:
						outImgInfo.Size = (int)br.ReadInt32();
						break;
					case HyTagType.HY_TAG_SLICE_OUTLINE_SIZE:
						outImgInfo.OutlineSize = (int)br.ReadInt32();
						break;

					case HyTagType.HY_TAG_SLICE_IMAGE_INFO_END:
						return true;

					default:
						if (length > 0)
						{
							if (false == IsLengthInStream(br, length))
							{
								return false;
							}
							br.ReadBytes(length);
						}
						break;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Checks that a length read from the file is non-negative and, for seekable streams, fits
		/// in the bytes left. Example: with a 100-byte stream at position 90, a length of 10 passes
		/// and 11 fails. A non-seekable stream passes any non-negative length.
		/// </summary>
		private static bool IsLengthInStream(BinaryReader br, int length)
		{
			Stream s = br.BaseStream;
			return length >= 0 && (false == s.CanSeek || length <= s.Length - s.Position);
		}

		/// <summary>
		/// Seeks to the G-code block, reads the count from the start record, appends each decoded
		/// line to oSB with a line break, and reads past the position records. At the end tag it
		/// returns true only when oSB.Length equals the count read from the start record.
		/// </summary>
		private static bool ReadGCodeArray(BinaryReader br, DeliveryUtil oDeliveryUtil, int nGCodeLocation, StringBuilder oSB)
		{
			bool bReadStatus = true;
			int nLength;
            HyTagType tag;
            
			br.BaseStream.Seek(nGCodeLocation, SeekOrigin.Begin);

            int nGCodeSize = 0; // read from gcode.

			while (bReadStatus)
			{
				tag = (HyTagType)br.ReadUInt16();
				nLength = br.ReadInt32();

				switch(tag)
				{
					case HyTagType.HY_TAG_GCODE_DATA_START:
                        nGCodeSize = (int)br.ReadInt32();
                        break;
                    case HyTagType.HY_TAG_GCODE_CODE:
                        // Progress is reported once per G-code line.
                        oDeliveryUtil.DeliveryFilePointEvent();
                        HyGCode oGCode = ReadGCodeData(br, oDeliveryUtil, nLength);
                        if (null == oGCode)
                        {
                            return false;
                        }
                        oSB.AppendLine(oGCode.ToString());
                        break;
                    case HyTagType.HY_TAG_GCODE_PREVIOUS_POSITION:
                        br.ReadInt32();
                        break;
					case HyTagType.HY_TAG_GCODE_NEXT_POSITION:
                        br.ReadInt32();
                        break;
					case HyTagType.HY_TAG_GCODE_DATA_END:
                        if (oSB.Length == nGCodeSize)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    case HyTagType.HY_TAG_GCODE_START:
						break;
				}
			}
			return false;
		}

		/// <summary>
		/// Makes sure the model name is set, falling back to the parsed model name and then to
		/// "Unknown", and appends the default G-code extension. Names longer than
		/// MAX_MODEL_NAME_LEN - EXTENSION_LEN, that is 28 characters, are cut to 27 characters and
		/// marked with "~" before the dot. Example: a 30-character name keeps its first 27
		/// characters, then "~." and the extension.
		/// </summary>
		private static void UpdateSliceModelName(GCodeVisual oSliceInfo)
		{
			if (String.IsNullOrEmpty(oSliceInfo.SliceModelName))
			{
				if (false == String.IsNullOrEmpty(oSliceInfo.ParsedSliceInfo.ModelName))
				{
					oSliceInfo.SliceModelName = oSliceInfo.ParsedSliceInfo.ModelName;
				}
				else
				{
					oSliceInfo.SliceModelName = "Unknown";
				}
			}
			if (oSliceInfo.SliceModelName.Length > MAX_MODEL_NAME_LEN - EXTENSION_LEN)
			{
				string strCut = string.Format("{0}~.{1}", oSliceInfo.SliceModelName.Substring(0, MAX_MODEL_NAME_LEN - EXTENSION_LEN - 1), GalleDex.GetGCodeDefaultExt(false, HyDeviceName.HY_DEVICE_UNKNOWN));
				oSliceInfo.SliceModelName = strCut;
			}
			else
			{
				string strCut = string.Format("{0}.{1}", oSliceInfo.SliceModelName, GalleDex.GetGCodeDefaultExt(false, HyDeviceName.HY_DEVICE_UNKNOWN));
				oSliceInfo.SliceModelName = strCut;
			}
		}

		/// <summary>
		/// Writes a complete FDM file into oBWriter: header, G-code block, patched placeholders and
		/// CRC. The header type is FDM_COMPRESS for devices whose G-code is compressed, but a USB
		/// slice for a base device other than DULE_PRO is written as FDM_EXPORT, which takes the
		/// uncompressed branch below. oGcodeVisual.CrcGenerated receives the writer's CRC at the
		/// end. It returns true, and errors surface as exceptions.
		/// </summary>
		private static bool EncodeFDMData(BackgroundWorker bw, HyOptionManager optionMgr, GCodeVisual oGcodeVisual, GCodeEditor oEditor, HyBinaryWriter oBWriter)
		{
			var stopWatch = WinUtil.StartTimeCheck("EncodeFDMData");

			HyDataHeaderInfo oInfo = new HyDataHeaderInfo(optionMgr.Current.Device);
			UpdateSliceModelName(oGcodeVisual);
			
			oInfo.HeaderType = GalleDex.IsCompressedGCode(optionMgr.Current.Device.DeviceType) ? HyDataHeaderType.HY_DATA_HEADER_FDM_COMPRESS : HyDataHeaderType.HY_DATA_HEADER_FDM;

			if (HySliceManager.GetInstance().SliceWorkType == HySliceManager.HySliceWorkType.SLICE_WORK_TYPE_USB
                && optionMgr.Current.Device.BaseDeviceID != HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO)
			{
				oInfo.HeaderType = HyDataHeaderType.HY_DATA_HEADER_FDM_EXPORT;
			}
			
			if (null != oGcodeVisual.ThumbImage && HyModeManager.GetInstance().GCodeSource != HyGCodeSourceType.GCODE_SOURCE_FILE)
			{
				// The copy matters because WriteThumbImage disposes the bitmap in oInfo; the
				// visual's own thumbnail is left undisposed.
				var bitmap = oGcodeVisual.ThumbImage as System.Drawing.Bitmap;
				// The pixels are drawn into a new bitmap of its own, at the 24 bits that WriteThumbImage
				// records.
				oInfo.ThumbImage = new System.Drawing.Bitmap(bitmap.Width, bitmap.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				using (System.Drawing.Graphics oBmpGL = System.Drawing.Graphics.FromImage(oInfo.ThumbImage))
				{
					oBmpGL.DrawImage(bitmap, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));
				}
			}
			else
			{		
                // Without a usable thumbnail, a 143 by 132 placeholder is filled with the theme's
                // capture background, and the model name is drawn in white from the left edge,
                // halfway down.
                oInfo.ThumbImage = new System.Drawing.Bitmap(143, 132, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				using (System.Drawing.Graphics oBmpGL = System.Drawing.Graphics.FromImage(oInfo.ThumbImage))
				{
					oBmpGL.Clear(HyMiretoConstant.Theme.GL_CAPTURED_BACK_COLOR);
					using (System.Drawing.Font oFont = new System.Drawing.Font(HyFontManager.GetInstance().GetFontFamily(), 9))
					{
						var br = new System.Drawing.SolidBrush(System.Drawing.Color.White);
						var point = new System.Drawing.PointF(0, oInfo.ThumbImage.Height / 2);
                        oBmpGL.DrawString(oGcodeVisual.SliceModelName, oFont, br, point);
						br.Dispose();
					}
				}
			}

			int nWriteOffset = 0;

			oGcodeVisual.OptionInterface = optionMgr.Current;
			oGcodeVisual.CrcGenerated = 0x00;
			WriteDataHeader(oBWriter, oInfo, oGcodeVisual);
			
			var arrGCode = oEditor.getContentTextArray();

			// nWriteOffset is the file position where the G-code block begins, right after the
			// header; the compressed branch passes it so the line position records are shifted by
			// it.
			nWriteOffset = (int)oBWriter.BaseStream.Position;
			int nLength = 0;

			if (oInfo.HeaderType == HyDataHeaderType.HY_DATA_HEADER_FDM_COMPRESS)
			{
				using (MemoryStream tmpMS = new MemoryStream())
				{
					using (HyBinaryWriter tmpBinaryWiter = new HyBinaryWriter(tmpMS))
					{
						WriteGCodeData(tmpBinaryWiter, arrGCode, nWriteOffset);

						using (MemoryStream strmCompressed = ArchiveTool.Compress(tmpMS))
						{
							// should be handled in current writer.
							oBWriter.WriteCompressData(strmCompressed);
						}
					}
				}
			}
			else
			{
				WriteGCodeData(oBWriter, arrGCode);
			}

			// nLength covers whatever was written for the block, compressed or not, and is the
			// count DecodeFDMData later hands to ReadCompressData.
			nLength = (int)oBWriter.BaseStream.Position - nWriteOffset;
			
			oBWriter.Seek(0, SeekOrigin.Begin);
			// Each patch seeks to a placeholder's recorded position; WriteMetaPositionMark then
			// steps over the 6-byte tag and length and overwrites the zero payload.
			oBWriter.Seek(oInfo.GCodeLocation, SeekOrigin.Begin);
			WriteMetaPositionMark(oBWriter, HyTagType.HY_TAG_GCODE_DATA_LOCATION, nWriteOffset);

            // reset.
            oBWriter.Seek(0, SeekOrigin.Begin);

            oBWriter.Seek(oInfo.GCodeLength, SeekOrigin.Begin);
            WriteMetaPositionMark(oBWriter, HyTagType.HY_TAG_GCODE_DATA_LENGTH, nLength);

			WinUtil.EndTimeCheck(stopWatch);

			oBWriter.Seek(0, SeekOrigin.Begin);
			oBWriter.Seek(oInfo.FileLengthLocation, SeekOrigin.Begin);
			// The recorded length includes the CRC record not yet written: 2 bytes of tag, 4 of
			// length and 4 of CRC. Example: a 5000-byte stream is recorded as 5010.
			WriteMetaPositionMark(oBWriter, HyTagType.HY_TAG_FILE_LENGTH, (int)oBWriter.BaseStream.Length + sizeof(short) + sizeof(int) + sizeof(uint));

			// The CRC record goes at the end, after all patches, so the writer is moved back to
			// the end first.
			oBWriter.BaseStream.Seek(0, SeekOrigin.End);

			WriteCRCValue(oBWriter, HyTagType.HY_TAG_CRC);

			oGcodeVisual.CrcGenerated = oBWriter.CrcValue;

			return true;
		}

		/// <summary>
		/// Encodes into a new MemoryStream returned through oMemoryStream, which is non-null even
		/// when false is returned because GCodeArray is null. When the G-code came from an existing
		/// file whose name marks it as binary, its bytes are copied unchanged and the stream is
		/// left at position 0; after encoding, the stream is left at its end, so a caller has to
		/// rewind it before reading.
		/// </summary>
		public static bool EncodeFDMData(BackgroundWorker bw, HyOptionManager optionMgr, GCodeVisual oGcodeVisual, GCodeEditor oEditor, out MemoryStream oMemoryStream)
		{
			oMemoryStream = null;
			oMemoryStream = new MemoryStream();

			if (oGcodeVisual.GCodeArray == null)
			{
				return false;
			}
			HyBinaryWriter oWriter = null;
			
			if (HyModeManager.GetInstance().GCodeSource == HyGCodeSourceType.GCODE_SOURCE_FILE && File.Exists(HySliceManager.GetInstance().GCodePath) && GalleDex.IsBinaryFile(Path.GetFileName(HySliceManager.GetInstance().GCodePath)))
			{
				using (var fs = File.OpenRead(HySliceManager.GetInstance().GCodePath))
				{
					// SetLength grows the stream, so GetBuffer returns an array large enough to
					// read the file into directly.
					oMemoryStream.SetLength(fs.Length);
					fs.Read(oMemoryStream.GetBuffer(), 0, (int)fs.Length);
				}
				return true;
			}
			else
			{
				oWriter = new HyBinaryWriter(oMemoryStream);
			}
			
			EncodeFDMData(bw, optionMgr, oGcodeVisual, oEditor, oWriter);

			return true;
		}

		/// <summary>
		/// Encodes into memory, then copies the bytes to strOutPath. An empty path falls back to
		/// FDM_Export.hfb in the slicer's test output folder, and an existing file at the path is
		/// deleted first. The output file is opened only after encoding, so an exception while
		/// encoding leaves no new file; errors are logged, shown in a message box and reported as
		/// false.
		/// </summary>
		public static bool EncodeFDMData(BackgroundWorker bw, HyOptionManager optionMgr, GCodeVisual oGcodeVisual, GCodeEditor oEditor, string strOutPath)
		{
			bool bReturn = true;

			if (oGcodeVisual.GCodeArray == null)
			{
				return false;
			}

			if (String.IsNullOrEmpty(strOutPath))
			{
				strOutPath = Path.Combine(HyDlpSlicer.TEST_OUT_PATH, "FDM_Export.hfb");
			}

			if (File.Exists(strOutPath))
			{
				File.Delete(strOutPath);
			}
			var fi = new FileInfo(strOutPath);

			HyBinaryWriter bw_OutFile = null;
			MemoryStream oMsTmp = new MemoryStream();
			
			try
			{
				HyBinaryWriter bWriter = new HyBinaryWriter(oMsTmp);

				EncodeFDMData(bw, optionMgr, oGcodeVisual, oEditor, bWriter);

				bw_OutFile = new HyBinaryWriter(fi.OpenWrite(), Encoding.Default);

				oMsTmp.Seek(0, SeekOrigin.Begin);
				int nGCodeLen = (int)oMsTmp.Length;
				byte[] buffGCode = new byte[nGCodeLen];

				oMsTmp.Read(buffGCode, 0, nGCodeLen);

				bw_OutFile.Write(buffGCode);
			}
			catch (Exception oEx)
			{
				HyTrace.WriteLineError(oEx.Message);
				WinUtil.ShowMessageBoxParent(String.Format("Error occured when saving file. \r\n error: {0}", oEx.Message), true);
				bReturn = false;
			}
			finally
			{
				oMsTmp.Close();
				oMsTmp.Dispose();

				if (null != bw_OutFile)
				{
					bw_OutFile.Dispose();
				}
			}

			if (true == bReturn)
			{
				HyTrace.WriteLineInfo("EncodeFdmData::Finish::Size[%d]", fi.Length);
			}

			return bReturn;
		}

        /// <summary>
        /// Decodes an FDM file: reads the header into oFdmData, locates the G-code block through
        /// the patched location, decompresses it when the header type calls for it, appends the
        /// text lines to oSB and stores the generated CRC in oFdmData.CrcGenerated. It sets the
        /// calling thread's culture and UI culture to en-US, which stays in effect after return.
        /// Returns false for an empty or absent path, a bad header or an exception, and a
        /// HY_TAG_END before the header returns true with nothing read.
        /// </summary>
        public static bool DecodeFDMData(BackgroundWorker oBackWorker, string strInPath, ref GCodeVisual oFdmData, ref StringBuilder oSB, OnFilePointChangeEvent eventFilePointChange = null)
        {
            var stopWatch = WinUtil.StartTimeCheck("DecodeFDMData");

            System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = customCulture;

            if (String.IsNullOrEmpty(strInPath))
            {
                return false;
            }

            if (!System.IO.File.Exists(strInPath))
            {
                return false;
            }

            System.IO.FileInfo fi = new System.IO.FileInfo(strInPath);
            // A decode that fails leaves this at zero.
            oFdmData.CrcGenerated = 0x00;

            using (HyBinaryReader br = new HyBinaryReader(fi.OpenRead(), Encoding.Default))
            {
                DeliveryUtil oDelivery = new DeliveryUtil(oBackWorker, br, fi.Length, eventFilePointChange);
                try
                {
                    bool bReadStatus = true;
                    HyDataHeaderInfo oHeaderInfo = new HyDataHeaderInfo();
                    while (bReadStatus)
                    {
                        var tag = (HyTagType)br.ReadUInt16();
                        var length = br.ReadInt32();

                        switch (tag)
                        {
                            case HyTagType.HY_TAG_START:
                                // oFdmData also receives the name, material and print options from
                                // the header's slice block.
                                if (false == ReadDataHeader(br, oDelivery, ref oHeaderInfo, oFdmData))
                                {
                                    return false;
                                }
                                oFdmData.ThumbImage = oHeaderInfo.ThumbImage;
                                // Reading in order stops after the header; the G-code block is
                                // reached by seeking.
                                bReadStatus = false;
                                break;

                            case HyTagType.HY_TAG_END:
                                return true;
                        }
                    }

                    oDelivery.DeliveryFilePointEvent();

                    // A FDM_COMPRESS file whose G-code block begins with the plain records' start
                    // tag holds its G-code uncompressed and is read plain. The two bytes are read
                    // from the stream itself, so the checksum does not take them.
                    br.BaseStream.Seek(oHeaderInfo.GCodeLocation, SeekOrigin.Begin);
                    bool bPlainGCode = (HyTagType)(br.BaseStream.ReadByte() | br.BaseStream.ReadByte() << 8) == HyTagType.HY_TAG_GCODE_DATA_START;
                    // FDM_EXPORT_COMPRESS is decompressed without looking at the plain check.
                    if (HyDataHeaderType.HY_DATA_HEADER_FDM_EXPORT_COMPRESS == oHeaderInfo.HeaderType || (HyDataHeaderType.HY_DATA_HEADER_FDM_COMPRESS == oHeaderInfo.HeaderType && !bPlainGCode))
                    {
                        br.BaseStream.Seek(0, SeekOrigin.Begin);
                        br.BaseStream.Seek(oHeaderInfo.GCodeLocation, SeekOrigin.Begin);

                        // ReadCompressData is given GCodeLength, the byte count the encoder
                        // patched in after writing the compressed block.
                        using (MemoryStream tmpMS = new MemoryStream(ArchiveTool.Decompress(br.ReadCompressData(oHeaderInfo.GCodeLength))))
                        {
                            using (HyBinaryReader tmpBinaryReader = new HyBinaryReader(tmpMS))
                            {
                                // Location이 SEEK를 할필요가 없이 0번째를 읽음.
                                ReadGCodeArray(tmpBinaryReader, oDelivery, 0, oSB);
                            }
                        }
                    }
                    else
                    {
                        ReadGCodeArray(br, oDelivery, oHeaderInfo.GCodeLocation, oSB);
                    }
                    
                    uint nCrcOriginal = 0x00;
                    uint nCrcGenerated = 0x00;

                    // The CRC record follows the G-code block, so it is read from where G-code
                    // reading left the file stream.
                    HyCrcUtil.ReadCrcValue(br, out nCrcOriginal, out nCrcGenerated);
                    HyTrace.WriteLineVerbose("DecodeFDMData::CRC_Original[0x%X], CRC_Generated[0x%X]", nCrcOriginal, nCrcGenerated);

                    WinUtil.EndTimeCheck(stopWatch);

                    oFdmData.CrcGenerated = nCrcGenerated;

                    return true;
                }
                catch (Exception e)
                {
                    HyTrace.WriteLineError(e);
                    return false;
                }
            }
		}

		/// <summary>
		/// Writes a 6-byte record header with length 0, used as a marker for a block whose content
		/// follows as separate records.
		/// </summary>
		public static void WriteTag(HyBinaryWriter bw, HyTagType tag)
		{
			bw.Write((short)tag);
			bw.Write((int)0);
		}

		/// <summary>
		/// Stores the ASCII bytes with their count as length; null is written the same way as an
		/// empty string.
		/// </summary>
		public static void WriteString(HyBinaryWriter bw, HyTagType tag, string value)
		{
			bw.Write((short)tag);

			if (null != value)
			{
				byte[] buff = Encoding.ASCII.GetBytes(value);
				bw.Write((int)buff.Length);
				bw.Write(buff);
			}
			else
			{
				bw.Write((int)0);
			}
		}
		
		/// <summary>
		/// A 7-byte record: 6 bytes of header and one value byte.
		/// </summary>
		public static void WriteInt8(HyBinaryWriter bw, HyTagType tag, byte value)
		{
			bw.Write((short)tag);
			bw.Write((int)sizeof(byte));
			bw.Write((byte)value);
		}


        public static void WriteInt16(HyBinaryWriter bw, HyTagType tag, short value)
        {
            bw.Write((short)tag);
            bw.Write((int)sizeof(short));
            bw.Write((short)value);
        }

		/// <summary>
		/// Writes a 10-byte record: tag, length 4 and the value. WriteMetaPositionMark and the
		/// next-position arithmetic in WriteGCodeData depend on this fixed size.
		/// </summary>
		public static void WriteInt32(HyBinaryWriter bw, HyTagType tag, int value)
		{
			bw.Write((short)tag);
			bw.Write((int)sizeof(int));
			bw.Write((int)value);
        }

		/// <summary>
		/// Overwrites the Int32 payload of a record written by WriteInt32, leaving its tag and
		/// length as they are. The writer must already be at that record's tag, and it is left just
		/// after the payload.
		/// </summary>
		public static void WriteMetaPositionMark(HyBinaryWriter bw, HyTagType tag, int nPosition)
		{
            bw.BaseStream.Seek(6, SeekOrigin.Current);
            bw.Write((Int32)nPosition);
		}

        public static void WriteUInt32(HyBinaryWriter bw, HyTagType tag, UInt32 value)
        {
            bw.Write((short)tag);
            bw.Write((int)sizeof(uint));
            bw.Write((uint)value);
        }

		/// <summary>
		/// Appends the CRC record: tag, length 4 and the writer's running CRC value.
		/// </summary>
		public static void WriteCRCValue(HyBinaryWriter bw, HyTagType tag)
		{
			bw.Write((short)tag);
			bw.Write((int)sizeof(uint));
			bw.WriteCrcValue(bw.CrcValue);
		}

		/// <summary>
		/// The length counts bytes, not elements, so 5 ints give 20.
		/// </summary>
		public static void WriteInt32Array(HyBinaryWriter bw, HyTagType tag, int[] values)
		{
			bw.Write((short)tag);
			bw.Write((int)(values.Length * sizeof(int)));
			for (int i = 0; i < values.Length; i++)
			{
				bw.Write((int)values[i]);
			}
        }

        public static void WriteInt32Array(HyBinaryWriter bw, HyTagType tag, List<int> values)
        {
            bw.Write((short)tag);
            bw.Write((int)(values.Count * sizeof(int)));
            foreach (int val in values)
            {
                bw.Write((int)val);
            }
        }

        /// <summary>
        /// The length counts bytes, so 3 values give 6.
        /// </summary>
        public static void WriteInt16Array(HyBinaryWriter bw, HyTagType tag, List<short> values)
        {
            bw.Write((short)tag);
            bw.Write((int)(values.Count * sizeof(short)));
            foreach (short val in values)
            {
                bw.Write((short)val);
            }
        }

        public static void WriteInt16Array(HyBinaryWriter bw, HyTagType tag, List<UInt16> values)
        {
            bw.Write((short)tag);
            bw.Write((int)(values.Count * sizeof(UInt16)));
            foreach (UInt16 val in values)
            {
                bw.Write(val);
            }
        }

		public static void WriteBoolean(HyBinaryWriter bw, HyTagType tag, bool value)
		{
			// The tag is written as ushort here, taking the same 2 bytes as the short used
			// elsewhere.
			bw.Write((ushort)tag);
			bw.Write((int)sizeof(byte));
			bw.Write(value ? (byte)1 : (byte)0);
		}

        /// <summary>
        /// Each flag takes one byte, so the element count written as the length is also the byte
        /// count.
        /// </summary>
        public static void WriteBooleanArray(HyBinaryWriter bw, HyTagType tag, bool[] values)
        {
            bw.Write((ushort)tag);
            bw.Write(values.Length);
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i])
                    bw.Write((byte)1);
                else
                    bw.Write((byte)0);
            }
        }

        public static void WriteBooleanArray(HyBinaryWriter bw, HyTagType tag, List<bool> values)
        {
            bw.Write((ushort)tag);
            bw.Write(values.Count);

            foreach (bool val in values)
            {
                if (val)
                    bw.Write((byte)1);
                else
                    bw.Write((byte)0);
            }
        }

        public static void WriteDouble(HyBinaryWriter bw, HyTagType tag, double value)
        {
            bw.Write((short)tag);
            bw.Write((int)sizeof(double));
            bw.Write((double)value);
        }

		public static void WriteFloat(HyBinaryWriter bw, HyTagType tag, float value)
		{
			bw.Write((short)tag);
			bw.Write((int)sizeof(float));
			bw.Write((float)value);
        }

		/// <summary>
		/// The length counts bytes, so 4 floats give 16.
		/// </summary>
		public static void WriteFloatArray(HyBinaryWriter bw, HyTagType tag, float[] values)
		{
			bw.Write((short)tag);
			bw.Write((int)(values.Length * sizeof(float)));
			for (int i = 0; i < values.Length; i++)
			{
				bw.Write((float)values[i]);
			}
		}

        public static void WriteFloatArray(HyBinaryWriter bw, HyTagType tag, List<float> values)
        {
            bw.Write((short)tag);
            bw.Write((int)(values.Count * sizeof(float)));
            foreach (float val in values)
            {
                bw.Write((float)val);
            }
        }

		/// <summary>
		/// The length is the array's byte count, and the payload follows unchanged.
		/// </summary>
		public static void WriteByteArray(HyBinaryWriter bw, HyTagType tag, byte[] array)
		{
			bw.Write((short)tag);
			bw.Write((int)(array.Length));
			bw.Write(array);
		}
	}
}
