/*
 * Answers device-dependent questions for the rest of the program: which file-dialog filters and
 * default extensions apply, which extensions count as GCode, binary or image files, and which
 * printer features a device has. Most device checks turn a HyDeviceName into its HyBaseDeviceID
 * through StringEnum.GetBaseDeviceID and switch on that base ID, so devices sharing a base ID get
 * the same answer. Several of them fall back to the printer selected in HyOptionManager when given
 * HY_DEVICE_UNKNOWN. The static m_bStringGCodeSaveEnabled flag is shared state that
 * GetGCodeFileFilter reads on every call. The remaining methods are standalone helpers for bitmap
 * scaling, XML-like line parsing, number extraction, control search, device name formatting, file
 * decryption and support-material lookup.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ralrabex.UICore;

namespace Ralrabex.ThirdParty.Util
{
	/// <summary>
	/// All members are static, and the one field is a static flag, so the class keeps no
	/// per-instance state.
	/// </summary>
	public class GalleDex
	{
		/// <summary>
		///   - GCode 문자열 저장 지원 여부에 대한 전역 변수 추가.
		///   - Ralrabex details.txt 파일의 revision을 읽어 반환.
		///   - 전체 파일 필터 생성.
		///   - GCode 파일 필터 생성 (hvs/hfs/g/gcode -> hfb).
		///   - GCode 파일 확장자 생성 (hfb/hvs).
		///   - FW 파일 필터 생성.
		///   - FW 파일 확장자 생성.
		///   - FDM GCode 이진 파일 여부 반환.
		///   - DLP GCode 이진 파일 여부 반환.
		///   - GCode 이진 파일(바이너리) 여부 반환.
		///   - FDM 여부 반환.
		///   - DLP 여부 반환.
		///   - 한글 지원 여부를 반환.
		///   - 현재 프린터의 GCode 파일이 이진 파일인지 여부를 반환.
		///   - 이미지 파일 여부 반환.
		///   - 카메라 지원 여부를 반환.
		///   - Bitmap 이미지 확대 및 축소 (With Letter Box).
		///   - Bitmap 이미지 확대 및 축소.
		///   - Formatted XML 포맷의 데이터 파싱.
		///   - 소수점으로 변환.
		///   - Generic Control 정보 가져오기.
		///   - Dual Extrude 지원 여부 반환.
		///   - GCode 압축 지원 여부.
		///   - Wifi 연결 지원 여부 반환.
		///   - Bianry 지원 여부 반환.
		///   - 장비 이름 반환.
		///   - Nick 이름 반환.
		///   - Device 이름 & Nick 이름 분리.
		///   - Device ID 배열 반환.
		///   - Base Device ID 반환.
		///   - Base Device ID 반환 (문자열 기반).
		///   - file 복호화에 필요한 Key를 리턴함.
		///   - file 복호화.
		///   - support matrial type 평가 리턴.
		/// </summary>
		public static bool m_bStringGCodeSaveEnabled = false;
		/// <summary>
		/// Returns "revision : " followed by the trimmed first line of the file, or a fixed message
		/// when the file is missing or reading fails. An empty file makes ReadLine return null, so
		/// Trim throws and the result becomes the read-error message rather than an empty revision.
		/// </summary>
		public static string GetRevision(string strRevisionFilePath)
		{
			string strResult;
			if (File.Exists(strRevisionFilePath))
			{
				StreamReader streamReader = null;
				try
				{
					// FileShare.Read lets other readers keep the file open at the same time; if
					// another process holds it open for writing, the open fails and lands in the
					// catch below.
					streamReader = new StreamReader(new FileStream(strRevisionFilePath, FileMode.Open, FileAccess.Read, FileShare.Read));
					strResult = "revision : " + streamReader.ReadLine().Trim();
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
					strResult = "error while file reading";
				}
			}
			else
			{
				strResult = "revision file not exists";
			}
			return strResult;
		}
		
		// HY_DEVICE_UNKNOWN 이면 HyOptionManager.GetInstance().PrintSetting.SelectedDevice 를 반환 
		public static string GetAllFileFilter(HyDeviceName eDevice = HyDeviceName.HY_DEVICE_UNKNOWN)
		{
			if (eDevice == HyDeviceName.HY_DEVICE_UNKNOWN)
				eDevice = HyOptionManager.GetInstance().PrintSetting.SelectedDevice;

			// The returned string uses the WinForms file-dialog filter format: a label and its
			// pattern list alternate, separated by '|', with ';' between patterns. The default
			// label sits in the first group, so any base ID not listed here, including an unknown
			// one, gets the filter without *.hfb.
			switch(StringEnum.GetBaseDeviceID(eDevice)) {
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_110DS:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_110LS:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_111F:
				default:
					return "Supported Files|*.stl;*.obj;*.3mf;*.hvs;*.hfs;*.g;*.gcode;*.bmp;*.jpg;*.png" +
						"|3D files|*.stl;*.obj;*.3mf" +
						"|STL Files|*.stl" +
						"|OBJ Files|*.obj" +
						"|Gcode Files|*.hvs;*.hfs;*.g;*.gcode" +
						"|Image Files|*.bmp;*.jpg;*.png" +
						"|All files|*.*";

				// This is the default filter with *.hfb added to both the supported group and the
				// GCode group.
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE_PLUS:
					return "Supported Files|*.stl;*.obj;*.3mf;*.hvs;*.hfb;*.hfs;*.g;*.gcode;*.bmp;*.jpg;*.png" +
						"|3D files|*.stl;*.obj;*.3mf" +
						"|STL Files|*.stl" +
						"|OBJ Files|*.obj" +
						"|Gcode Files|*.hvs;*.hfb;*.hfs;*.g;*.gcode" +
						"|Image Files|*.bmp;*.jpg;*.png" +
						"|All files|*.*";
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_PLUS:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A22:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A31:
					// Returns text identical to the SINGLE_PLUS case, so the two strings match
					// only while both are edited together.
					return "Supported Files|*.stl;*.obj;*.3mf;*.hvs;*.hfb;*.hfs;*.g;*.gcode;*.bmp;*.jpg;*.png" +
						"|3D files|*.stl;*.obj;*.3mf" +
						"|STL Files|*.stl" +
						"|OBJ Files|*.obj" +
						"|Gcode Files|*.hvs;*.hfb;*.hfs;*.g;*.gcode" +
						"|Image Files|*.bmp;*.jpg;*.png" +
						"|All files|*.*";
			}
		}

		// HY_DEVICE_UNKNOWN 이면 HyOptionManager.GetInstance().PrintSetting.SelectedDevice 를 반환 
		public static string GetGCodeFileFilter(HyDeviceName eDevice = HyDeviceName.HY_DEVICE_UNKNOWN)
		{
			if (eDevice == HyDeviceName.HY_DEVICE_UNKNOWN)
				eDevice = HyOptionManager.GetInstance().PrintSetting.SelectedDevice;

			switch(StringEnum.GetBaseDeviceID(eDevice)) {
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_110DS:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_110LS:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_111F:
				default:
					// Older and unlisted base IDs may open text .hvs and .hfs GCode as well as
					// .hfb, whatever the value of m_bStringGCodeSaveEnabled.
					return "GCode-Files|*.hvs;*.HVS;*.Hvs;*.hfb;*.HFB;*.Hfb;*.hfs;*.HFS;*.Hfs";

				case HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE_PLUS:
					// With the static flag off, SINGLE_PLUS offers only binary .hfb; with it on,
					// the text .hvs and .hfs patterns are appended. The flag is read on each call,
					// so changing it affects the next dialog that is built.
					if (m_bStringGCodeSaveEnabled == false)
						return "GCode-Files|*.hfb;*.HFB;*.Hfb";
					else
						return "GCode-Files|*.hfb;*.HFB;*.Hfb;*.hvs;*.HVS;*.Hvs;*.hfs;*.HFS;*.Hfs";
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_PLUS:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A22:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A31:
					// Uses the same flag logic as SINGLE_PLUS, with .cfb listed ahead of .hfb;
					// .cfb has only lowercase and uppercase patterns.
					if (m_bStringGCodeSaveEnabled == false)
						return "GCode-Files|*.cfb;*.CFB;*.hfb;*.HFB;*.Hfb";
					else
						return "GCode-Files|*.cfb;*.CFB;*.hfb;*.HFB;*.Hfb;*.hvs;*.HVS;*.Hvs;*.hfs;*.HFS;*.Hfs";
			}
		}

		// HY_DEVICE_UNKNOWN 이면 HyOptionManager.GetInstance().PrintSetting.SelectedDevice 를 반환 
		public static string GetGCodeDefaultExt(bool bIncludeDot = false, HyDeviceName eDevice = HyDeviceName.HY_DEVICE_UNKNOWN)
		{
			if (eDevice == HyDeviceName.HY_DEVICE_UNKNOWN)
				eDevice = HyOptionManager.GetInstance().PrintSetting.SelectedDevice;

			HyBaseDeviceID eBaseDeviceID = StringEnum.GetBaseDeviceID(eDevice);
			string returnValue = "";
			// Example: a SINGLE_PLUS device with bIncludeDot true yields ".hfb", while an unlisted
			// base ID falls to the default and yields "hvs" without a dot.
			switch(eBaseDeviceID) {
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_110DS:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_110LS:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_111F:
				default:
					returnValue = "hvs";
					break;
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE_PLUS:
					returnValue = "hfb";
					break;
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_PLUS:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A22:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A31:
					// cfb is the default for this group even though its dialog filter also accepts
					// .hfb.
					returnValue = "cfb";
					break;
			}

			if(bIncludeDot == true) {
				returnValue = "." + returnValue;
			}
			return returnValue;
		}

		public static string GetFWFileFilter(HyDeviceName eDevice = HyDeviceName.HY_DEVICE_UNKNOWN)
		{
			if (eDevice == HyDeviceName.HY_DEVICE_UNKNOWN)
				eDevice = HyOptionManager.GetInstance().PrintSetting.SelectedDevice;

			switch(StringEnum.GetBaseDeviceID(eDevice)) {
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_110DS:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_110LS:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_111F:
				default:
					// Older and unlisted base IDs take firmware only as .hex, while both newer
					// groups accept a .zip package or a .bin file.
					return "Hex-Files|*.hex";
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE_PLUS:
					return "Package-Files|*.zip;|BIN-Files|*.bin;";
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_PLUS:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A22:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A31:
					return "Package-Files|*.zip;|BIN-Files|*.bin;";
			}
		}

		// HY_DEVICE_UNKNOWN 이면 HyOptionManager.GetInstance().PrintSetting.SelectedDevice 를 반환 
		public static string GetFWDefaultExt(bool bIncludeDot = false, HyDeviceName eDevice = HyDeviceName.HY_DEVICE_UNKNOWN)
		{
			if (eDevice == HyDeviceName.HY_DEVICE_UNKNOWN)
				eDevice = HyOptionManager.GetInstance().PrintSetting.SelectedDevice;

			HyBaseDeviceID eBaseDeviceID = StringEnum.GetBaseDeviceID(eDevice);
			string returnValue = "";
			switch(eBaseDeviceID) {
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_110DS:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_110LS:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_111F:
				default:
					// Pairs with GetFWFileFilter: hex for the older and unknown group and bin for
					// the rest, even though the newer filters also list .zip.
					returnValue = "hex";
					break;
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE_PLUS:
					returnValue = "bin";
					break;
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_PLUS:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A22:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A31:
					returnValue = "bin";
					break;
			}

			if(bIncludeDot == true) {
				returnValue = "." + returnValue;
			}
			return returnValue;
		}

		public static bool IsFDMGCodeFile(string strFileName)
		{
			// Path.GetExtension keeps the leading dot and returns only the last extension, so
			// "part.gcode" gives ".gcode" and "part.gcode.bak" gives ".bak". A name without an
			// extension gives "" and returns false, while a null name makes GetExtension return
			// null and ToLower throw.
			string strExt = Path.GetExtension(strFileName).ToLower();
			// Lowercasing first makes the check case-insensitive. Because strExt holds only one
			// extension, each EndsWith test here behaves like an equality test.
			if(strExt.EndsWith(".hvs") == true || strExt.EndsWith(".g") == true || strExt.EndsWith(".gcode") == true ||
				strExt.EndsWith(".hfb") == true || strExt.EndsWith(".hfs") == true || strExt.EndsWith(".cfb") == true) {
				return true;
			}

			return false;
		}
    
		public static bool IsDLPGCodeFile(string strFileName)
		{
			string strExt = Path.GetExtension(strFileName).ToLower();
			// .hdb is the only DLP GCode extension, and IsBinaryFile also counts it as binary.
			if(strExt.EndsWith(".hdb") == true) {
				return true;
			}

			return false;
		}

		public static bool IsBinaryFile(string strFileName)
		{
			string strExt = Path.GetExtension(strFileName).ToLower();
			// .hfb and .cfb are binary FDM GCode and .hdb is binary DLP GCode, while the text
			// forms .hvs, .hfs, .g and .gcode return false.
			if(strExt.EndsWith(".hdb") == true || strExt.EndsWith(".hfb") == true 
				|| strExt.EndsWith(".cfb") == true) {
				return true;
			}

			return false;
		}

		public static bool IsFDM(HyDeviceName eDevice = HyDeviceName.HY_DEVICE_UNKNOWN)
		{
			// The null check on PrintSetting stops the fallback from throwing when PrintSetting is
			// null; the device then stays HY_DEVICE_UNKNOWN.
			if ((eDevice == HyDeviceName.HY_DEVICE_UNKNOWN) && (HyOptionManager.GetInstance().PrintSetting != null))
				eDevice = HyOptionManager.GetInstance().PrintSetting.SelectedDevice;

			// Every listed base ID returns true, and the statement after the switch also returns
			// true, so the result is true for every device, including an unknown one.
			switch (StringEnum.GetBaseDeviceID(eDevice))
			{
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE_PLUS:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_PLUS:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A22:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A31:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_110DS:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_110LS:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_111F:
					return true;
			}
			return true;
		}

		public static bool IsDLP(HyDeviceName eDevice = HyDeviceName.HY_DEVICE_UNKNOWN)
		{
			if ((eDevice == HyDeviceName.HY_DEVICE_UNKNOWN) && (HyOptionManager.GetInstance().PrintSetting != null))
				eDevice = HyOptionManager.GetInstance().PrintSetting.SelectedDevice;

			// Unlike the other capability checks, this compares the exact device name instead of
			// its base ID. Only HY_DEVICE_3DP_110DS counts, and any other name returns false even
			// if it shares that base ID.
			switch(eDevice) {
				case HyDeviceName.HY_DEVICE_3DP_110DS:
					return true;
			}
			return false;
		}
		
		public static bool IsSupportHangul(HyDeviceName eDevice = HyDeviceName.HY_DEVICE_UNKNOWN)
		{
			if ((eDevice == HyDeviceName.HY_DEVICE_UNKNOWN) && (HyOptionManager.GetInstance().PrintSetting != null))
				eDevice = HyOptionManager.GetInstance().PrintSetting.SelectedDevice;

			// Only the DULE_PRO, STYLE_PLUS, STYLE_NEO_A22 and STYLE_NEO_A31 base IDs return true;
			// the same four decide IsSupportCamera and IsCompressedGCode.
			switch(StringEnum.GetBaseDeviceID(eDevice)) {
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_PLUS:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A22:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A31:
					return true;
			}
			return false;
		}
		
		public static bool IsGCodeFile(string strFileName, HyDeviceName eDevice = HyDeviceName.HY_DEVICE_UNKNOWN)
		{
			if (eDevice == HyDeviceName.HY_DEVICE_UNKNOWN)
				eDevice = HyOptionManager.GetInstance().PrintSetting.SelectedDevice;

			// Because IsFDM is true for every device, the result depends only on the extension;
			// for example, "x.HFB" returns true for any device.
			return IsFDM(eDevice) && GalleDex.IsFDMGCodeFile(strFileName);
		}

		public static bool IsImageFile(string strFileName)
		{
			string strExt = Path.GetExtension(strFileName).ToLower();
			// The check is case-insensitive and accepts .jpeg here, although the dialog filters
			// list only *.jpg.
			if(strExt.EndsWith(".jpg") == true || strExt.EndsWith(".jpeg") == true ||
				strExt.EndsWith(".bmp") == true || strExt.EndsWith(".png") == true) {
				return true;
			}
			return false;
		}

		public static bool IsSupportCamera(HyDeviceName eDevice = HyDeviceName.HY_DEVICE_UNKNOWN)
		{			
			if ((eDevice == HyDeviceName.HY_DEVICE_UNKNOWN) && (HyOptionManager.GetInstance().PrintSetting != null))
				eDevice = HyOptionManager.GetInstance().PrintSetting.SelectedDevice;

			switch(StringEnum.GetBaseDeviceID(eDevice)) {
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_PLUS:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A22:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A31:
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// Scales srcImage to fit inside nWidth by nHeight while keeping its aspect ratio, centers
		/// it, and fills the uncovered bands with BackColor. The smaller of the two axis ratios is
		/// used, so neither side overflows. Example: a 200x100 source drawn into 100x100 gives
		/// ratios 0.5 and 1.0, so the ratio is 0.5 and a 100x50 image is drawn at (0, 25), leaving
		/// 25-pixel bands above and below. The caller owns the returned Bitmap.
		/// </summary>
		public static Bitmap GetScaledBitmapWithLetterBox(Image srcImage, int nWidth, int nHeight, System.Drawing.Color BackColor)
		{
			int nSrcWidth = srcImage.Width;
			int nSrcHeight = srcImage.Height;
			
			Bitmap scaledImageResult = new Bitmap(nWidth, nHeight);
			Graphics graph = Graphics.FromImage(scaledImageResult);
			graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
			graph.SmoothingMode = SmoothingMode.HighQuality;
			graph.PixelOffsetMode = PixelOffsetMode.HighQuality;
			graph.CompositingQuality = CompositingQuality.HighQuality;
			
			double nRatioWidth = ((double) nWidth / (double) nSrcWidth);
			double nRatioHeight = ((double) nHeight / (double) nSrcHeight);
			double nRatio = nRatioWidth < nRatioHeight? nRatioWidth : nRatioHeight;
			
			int nNewHeight = Convert.ToInt32(nSrcHeight * nRatio);
			int nNewWidth = Convert.ToInt32(nSrcWidth * nRatio);
			// Each offset is half the leftover space. Convert.ToInt32 rounds halves to even, so a
			// leftover of 25 pixels gives 12.5 and an offset of 12.
			int nNewX = Convert.ToInt32((nWidth - (nSrcWidth * nRatio)) / 2d);
			int nNewY = Convert.ToInt32((nHeight - (nSrcHeight * nRatio)) / 2d);
			
			// Clear runs before DrawImage so the bands keep BackColor and the image is painted
			// over the cleared area.
			graph.Clear(BackColor);
			graph.DrawImage(srcImage, nNewX, nNewY, nNewWidth, nNewHeight);
			return scaledImageResult;
		}
		
		/// <summary>
		/// Stretches the whole source to exactly width by height without keeping the aspect ratio,
		/// and copies the source DPI into the result; for example, 300x100 into 100x100 squeezes
		/// the image horizontally by three. The caller owns the returned Bitmap.
		/// </summary>
		public static Bitmap ResizeBitmap(Image sourceBMP, int width, int height)
		{
			Rectangle destRect = new Rectangle(0, 0, width, height);
			Bitmap destImage = new Bitmap(width, height);

			destImage.SetResolution(sourceBMP.HorizontalResolution, sourceBMP.VerticalResolution);
			using (Graphics g = Graphics.FromImage(destImage)) {
				// SourceCopy writes source pixels, alpha included, straight into the destination
				// instead of blending them over its empty pixels.
				g.CompositingMode = CompositingMode.SourceCopy;
				g.CompositingQuality = CompositingQuality.HighQuality;
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.SmoothingMode = SmoothingMode.HighQuality;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;

				using (var wrapMode = new ImageAttributes()) {
					// TileFlipXY makes the bicubic filter sample mirrored pixels past the image
					// edges instead of empty ones, which keeps a faint transparent or dark border
					// off the resized image.
					wrapMode.SetWrapMode(WrapMode.TileFlipXY);
					g.DrawImage(sourceBMP, destRect, 0, 0, sourceBMP.Width,
						sourceBMP.Height, GraphicsUnit.Pixel, wrapMode);
				}
			}
			return destImage;
		}
		
		public enum HyImageScaleFitMode {
			FIT_TO_WIDTH,
			FIT_TO_HEIGHT
		}
		
		/// <summary>
		/// Parses one line of XML-like text. A line containing "&lt;Hy" sets only strTitle, the
		/// text after "&lt;Hy" up to the first '_', so "&lt;HyPrint_Setting&gt;" gives "Print".
		/// Otherwise, a line containing "&lt;Key" fills strName and strValue from its quoted
		/// attributes through GetValue. Outputs not found stay empty, a line with both markers
		/// takes only the title branch, and a null strData throws.
		/// </summary>
		public static void ParseDataFromFormattedXml(String strData, out String strName, out String strValue, out String strTitle)
		{
			strName = "";
			strValue = "";
			strTitle = "";
			
			if(strData.Contains("<Hy") == true) {
				int iPos = strData.IndexOf("<Hy");
				if(iPos >= 0) {
					// "_"[0] is the char '_'. Splitting only the text from "<Hy" onward means
					// anything before the marker is ignored, and Split always returns at least one
					// element.
					String [] strParsed = strData.Substring(iPos, strData.Length - iPos).Split("_"[0]);

					if(strParsed.Length > 0) {
						strTitle = strParsed[0].Replace("<Hy", "");
					}
				}
			} else if(strData.Contains("<Key") == true) {
				String strValueTemp = "";
				if(GetValue("name", strData, out strValueTemp) == true) {
					strName = strValueTemp;
				}
	
				if(GetValue("value", strData, out strValueTemp) == true) {
					strValue = strValueTemp;
				}
			}
		}
		
		/// <summary>
		/// Finds the first occurrence of strTag anywhere in strData and returns the text between
		/// the next two double quotes after it; for example, in &lt;Key name="speed"
		/// value="10"/&gt; the tag "value" yields "10". A tag found at index 0 is treated as not
		/// found and returns false. With no opening quote the method returns true with an empty
		/// value, and with no closing quote it takes everything to the end. Matching is by
		/// substring, so an earlier word containing strTag is matched first.
		/// </summary>
		static bool GetValue(string strTag, string strData, out string strValue)
		{
			strValue = "";
			int iPos = strData.IndexOf(strTag);
			if (iPos <= 0) {
				return false;
			}
			
			bool bStart = false;
			for(int i = iPos; i < strData.Length; ++i) {
				if(strData[i] == '\"') {
					if(bStart == true)
						break;
					
					bStart = true;
					continue;
				}
				
				if(bStart == true) {
					strValue += strData[i];
				}
			}
			return true;
		}
		
		/// <summary>
		/// Extracts the first digits-dot-digits run from value and parses it, so "Z12.50mm" gives
		/// 12.5. A sign is not matched, so "-1.5" gives 1.5. Input without a decimal point, such as
		/// "12", matches nothing, so float.Parse throws on the empty match; a null value also
		/// throws inside Match. In both cases the exception is written to the console and 0 is
		/// returned.
		/// </summary>
		public static float ConvertTofloat(string value)
		{
			float nResult = 0;
			try {
				Regex FLOAT_REGEX = new Regex(@"[0-9]+\.[0-9]+");
				nResult = float.Parse(FLOAT_REGEX.Match(value).Value);
			} catch(Exception ex) {
				Console.WriteLine(ex.ToString());
			}
			return nResult;
		}
		
		public static IEnumerable<Control> GetControl(Control control, System.Type type)
		{
			// Returns every descendant of control, at any depth, whose runtime type is exactly
			// type; subclasses do not match and control itself is never included. Each child's
			// descendants come before the direct children in the sequence. The query is lazy, so
			// the tree is walked only when the result is enumerated.
			var controls = control.Controls.Cast<Control>();
			return controls.SelectMany(ctrl => GetControl(ctrl, type)).Concat(controls).Where(c => c.GetType() == type);
		}

		public static bool IsDualExtrude(HyDeviceName eDevice)
		{
			// Only the DULE_PRO base ID counts as dual extrusion; every other base ID returns
			// false.
			HyBaseDeviceID eBaseDeviceID = StringEnum.GetBaseDeviceID(eDevice);
			if (eBaseDeviceID == HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO)
				return true;

			return false;
		}
		
        public static bool IsCompressedGCode(HyDeviceName eDevice)
		{
			switch(StringEnum.GetBaseDeviceID(eDevice))
			{
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_PLUS:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A22:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A31:
					return true;
			}
			return false;
		}

		public static bool IsWifiSupport(HyDeviceName eDevice)
		{
			// SINGLE_PLUS and the four newer base IDs return true. The explicitly listed older IDs
			// and the default case both return false, so the listed IDs behave exactly like
			// unlisted ones.
			switch(StringEnum.GetBaseDeviceID(eDevice))
			{
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE_PLUS:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_PLUS:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A22:
                case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A31:
					return true;

				// 이전 프린터는 Wifi 연결 지원하지 않음
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_110LS:
				case HyBaseDeviceID.HY_BASE_DEVICE_ID_111F:
					return false;
					
				default:
					return false;
			}
		}

		public static bool IsBinarySupport(HyDeviceName eDevice)
		{
			// Uses the same base-ID set as IsWifiSupport, with the same false result for listed
			// older IDs and unknown ones.
			switch(StringEnum.GetBaseDeviceID(eDevice))
			{
			case HyBaseDeviceID.HY_BASE_DEVICE_ID_SINGLE_PLUS:
			case HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO:
			case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_PLUS:
			case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A22:
			case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE_NEO_A31:
                return true;

			// 이전 프린터는 Binary file transfer 지원하지 않음
			case HyBaseDeviceID.HY_BASE_DEVICE_ID_STYLE:
			case HyBaseDeviceID.HY_BASE_DEVICE_ID_110LS:
			case HyBaseDeviceID.HY_BASE_DEVICE_ID_111F:
				return false;
				
			default:
				return false;
			}
		}
    
		// UI 표기에 사용되는 Device Name 리턴 함수
		public static string GetDeviceName(HyDeviceName eDevice, bool withNickname = false)
		{
            // With withNickname true and a non-empty nickname, the result is "Nick (Name)"; in
            // every other case it is the plain name, and SeparateDeviceName takes the combined
            // form apart again.
            string deviceName = StringEnum.GetStringValue(eDevice);
            string deviceNickname = StringEnum.GetNickName(eDevice);
            if (withNickname == false)
                return deviceName;
            else if (string.IsNullOrEmpty(deviceNickname))
                return deviceName;

            return string.Format("{0} ({1})", deviceNickname, deviceName);
        }

        public static string GetDeviceNickName(HyDeviceName eDevice)
        {
            return StringEnum.GetNickName(eDevice);
        }

        // 이름과 닉네임을 분리. 괄호 안에 있는게 이름
        public static string SeparateDeviceName(string deviceName)
        {
            // Returns the text inside the first pair of parentheses, so "Nick (Name)" gives
            // "Name". Empty parentheses give an empty string, and a string without parentheses is
            // returned unchanged.
            MatchCollection tokens = Regex.Matches(deviceName, @"\(([^)]*)\)");
            foreach (Match match in tokens)
            {
                if (match.Success)
                {
                    return match.Groups[1].ToString();
                }
            }
            return deviceName;
        }

        public static HyDeviceName[] GetDeviceIDArray()
		{
			// A new array is built on each call, so callers may change it freely. The order
			// matters to GetBaseId(string), where the first device whose name appears in the host
			// name wins.
			return new HyDeviceName[] {
				HyDeviceName.HY_DEVICE_3DP_210F, HyDeviceName.HY_DEVICE_3DP_220C,
				HyDeviceName.HY_DEVICE_3DP_A15C, HyDeviceName.HY_DEVICE_3DP_A15G,
				HyDeviceName.HY_DEVICE_3DP_A22C, HyDeviceName.HY_DEVICE_3DP_A22G,
				HyDeviceName.HY_DEVICE_3DP_110F, HyDeviceName.HY_DEVICE_3DP_310F,
				HyDeviceName.HY_DEVICE_3DP_320C, HyDeviceName.HY_DEVICE_3DP_321C,
                HyDeviceName.HY_DEVICE_3DP_A30C,
            };
		}

		/// <summary>
		/// The mask keeps only the low byte, so a device value of 0x0203 gives base ID 3.
		/// </summary>
		public static HyBaseDeviceID GetBaseId(HyDeviceName eDevice)
        {
            // 하위 바이트는 BaseDevice Id
            return (HyBaseDeviceID)((int)eDevice & 0xFF);
        }

        public static HyBaseDeviceID GetBaseId(string hostName)
        {
            // Uppercasing and removing spaces on both sides means letter case and spacing do not
            // affect the match, and the host name may carry extra text around the device name. A
            // null hostName throws here.
            var strHost = hostName.ToUpper().Replace(" ", "");

            var arry = GetDeviceIDArray();
            foreach (var devInfo in arry)
            {
                // From device id
                var devName = StringEnum.GetStringValue(devInfo).ToUpper().Replace(" ", "");
                if (strHost.Contains(devName))
                {
                    // 하위 바이트
                    return GetBaseId(devInfo);
                }
            }

            // A host name that contains none of the listed device names yields UNKNOWN.
            return HyBaseDeviceID.HY_BASE_DEVICE_ID_UNKNOWN;
        }

        /// <summary>
        /// file 복호화에 필요한 Key를 리턴함
        /// </summary>
        /// <param name="encryptType">decryptType</param>
        /// <returns>key</returns>
        public static string GetDecryptKey(string encryptType)
        {
            string[] KEY_ARY = { "DENTAL_KEY_PLACEHOLDER", "SPECIFIC_KEY_PLACEHOLDER", "NORMAL_KEY_PLACEHOLDER" };
            // The match is case-sensitive. Any other value, including null, returns an empty
            // string, which Decrypt_AES128 treats as a file that needs no decryption.
            switch (encryptType)
            {
                case "dental":
                    return KEY_ARY[0];
                case "normal":
                    return KEY_ARY[2];
                case "specific":
                    return KEY_ARY[1];
                default:
                    return "";
            }
        }

        /// <summary>
        /// file 복호화
        /// </summary>
        /// <param name="strPath">file path</param>
        /// <param name="encryptType">encryptType</param>
        /// <returns>decrypted string</returns>
        public static string Decrypt_AES128(string strPath, string encryptType)
        {
            // The whole file is read as text; for encrypted types that text must be Base64.
            string content = File.ReadAllText(strPath);

            // 비암호화 파일이나, 비피알을 압축타입 상관없이 진행
            if (string.IsNullOrEmpty(GetDecryptKey(encryptType)))
            {
                return content;
            }

            RijndaelManaged Aes = new RijndaelManaged();
            Aes.Mode = CipherMode.CBC;
            Aes.Padding = PaddingMode.PKCS7;
            // KeySize and BlockSize of 128 give AES-sized Rijndael, so the key assigned below must
            // be exactly 16 bytes.
            Aes.KeySize = 128;
            Aes.BlockSize = 128;

            // FromBase64String throws FormatException on content that is not Base64, and a wrong
            // key normally fails PKCS7 padding removal with a CryptographicException. Neither is
            // caught here, so both reach the caller.
            byte[] encrypted = System.Convert.FromBase64String(content);
            byte[] keybuffer = System.Text.Encoding.UTF8.GetBytes(GetDecryptKey(encryptType));

            // A new byte array is zero-filled, so a key shorter than 16 UTF-8 bytes is padded with
            // zeros and a longer one is cut to its first 16; for example, a 20-byte key uses bytes
            // 0 to 15.
            byte[] key128 = new byte[16];

            int lenOfcopyKey = keybuffer.Length;
            if (lenOfcopyKey > key128.Length)
            {
                lenOfcopyKey = key128.Length;
            }

            Array.Copy(keybuffer, key128, lenOfcopyKey);

            Aes.Key = key128;
            Aes.IV = key128;

            var decryptTrans = Aes.CreateDecryptor();
            byte[] decrypted = decryptTrans.TransformFinalBlock(encrypted, 0, encrypted.Length);

            // The decrypted bytes are decoded as UTF-8 to form the returned text.
            return System.Text.Encoding.UTF8.GetString(decrypted);
        }

		/// <summary>
		/// support matrial type 평가 리턴
		/// </summary>
		/// <param name="material_type"> current matrial type </param>
		/// <returns> support matrial type</returns>
		public static string GetSupportMaterialType(string material_type)
		{
			// Maps a model material to its support material: PLA to PVA, and ABS and ABS-A100 to
			// HIPS. Comparison is exact and case-sensitive, any other name is returned unchanged,
			// and a null argument throws at Equals.
			string material = material_type;

			if (material.Equals("PLA"))
			{
				material = "PVA";
			}
			else if (material.Equals("ABS"))
			{
				material = "HIPS";
			}
            else if (material.Equals("ABS-A100"))
            {
                material = "HIPS";
            }

			return material;
		}
	}
}
