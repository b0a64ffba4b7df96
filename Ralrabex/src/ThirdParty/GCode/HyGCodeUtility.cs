/*
 * Builds G-code text, or in the HyGCodeResult subclass an argument string, by appending formatted
 * lines to one shared list. Each Add method formats its values, with floats in invariant culture,
 * and passes the line to _AddGcode. _AddGcode adds ';' for comments and appends a terminator: a
 * newline, or a single space when the instance is a HyGCodeResult. ToExport joins the list in
 * insertion order, and ToHyGCode parses each stored line back into a HyGCode. HyGCodeResult nests
 * the exports of a HyGCodeStart and a HyGCodeEnd as quoted values, and AddLayerControlData reuses
 * the G-code builders before rewrapping their output as a setting keyed by layer.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.UICore;

namespace Ralrabex.ThirdParty.GCode
{
    /*
     * 이 유틸리티는 G코드를 컨트롤 할 수 있도록 도와준다.
     * */

    public class HyGCodeUtility
    {
        /// <summary>
        /// Each entry is one complete line that already carries its own terminator, so ToExport can
        /// simply concatenate the entries.
        /// </summary>
        protected List<string> m_ArrGode;

        public HyGCodeUtility()
        {
            m_ArrGode = new List<string>();
        }

        protected void _AddGcode(string strValue, bool isComment = false)
        {
            // Line Feed 파싱을 위해!!!
            string strLineFeed = "";
            // A HyGCodeResult joins its entries with a single space so the export forms one
            // argument string. All other subclasses end each entry with the platform newline.
            if (this is HyGCodeResult)
                strLineFeed = string.Format("{0}{1}", strValue, HY_GCODE_ARGUMENT_FEED);
            else
                strLineFeed = string.Format("{0}{1}", strValue, System.Environment.NewLine);
            // A comment gets its ';' before the terminator is added, so "M104 S200" as a comment
            // is stored as ";M104 S200" followed by the terminator.
            if (isComment)
                m_ArrGode.Add(";" + strLineFeed);
            else
                m_ArrGode.Add(strLineFeed);
        }

        public void AddPrintSettingOption(string strSettingFilePath)
        {
            // A missing settings file adds nothing and raises no error.
            if (!File.Exists(strSettingFilePath))
                return;
            string[] lines = File.ReadAllLines(strSettingFilePath);

            // Each line of the settings file becomes its own comment line, in file order.
            foreach (string strLine in lines)
            {
                AddComment(strLine);
            }
        }

        public void AddComment(string format, params object[] parameters)
        {
            // The comment text comes from HyTrace.Tools.sprintf applied to the format and
            // parameters.
            string strComment = HyTrace.Tools.sprintf(format, parameters);
            _AddGcode(strComment, true);
        }

        public void AddGCode(HyGCodeType eGCode, bool isComment = false)
        {
            _AddGcode(eGCode.ToString(), isComment);
        }

        public void AddGCode(HyGCodeType eGCode, string strValue, bool isComment = false)
        {
            _AddGcode(string.Format("{0} {1}", eGCode.ToString(), strValue), isComment);
        }

        public void AddGCode(HyGCodeType eGCode, int nValue, bool isComment = false)
        {
            // The integer goes out as an S parameter, so AddGCode(M106, 255) adds "M106 S255".
            _AddGcode(string.Format("{0} S{1}", eGCode.ToString(), nValue), isComment);
        }

        public void AddGCode(HyGCodeType eGCode, float fX, float fY, bool isComment = false)
        {
            // Floats use invariant culture, so 1.5 is written "X1.5" even where the current
            // culture uses a comma.
            _AddGcode(string.Format("{0} X{1} Y{2}", eGCode.ToString(), fX.ToString(CultureInfo.InvariantCulture), fY.ToString(CultureInfo.InvariantCulture)), isComment);
        }

        public void AddGCode(HyGCodeType eGCode, float fX, float fY, float fZ, bool isComment = false)
        {
            _AddGcode(string.Format("{0} X{1} Y{2} Z{3}", eGCode.ToString(), fX.ToString(CultureInfo.InvariantCulture), fY.ToString(CultureInfo.InvariantCulture), fZ.ToString(CultureInfo.InvariantCulture)), isComment);
        }

        public void AddGCodeToZAxis(HyGCodeType eGCode, float fZ, bool isComment = false)
        {
            _AddGcode(string.Format("{0} Z{1}", eGCode.ToString(), fZ.ToString(CultureInfo.InvariantCulture)), isComment);
        }

        public void AddGCodeToZAxis(HyGCodeType eGCode, int nSpeed, float fZ, bool isComment = false)
        {
            _AddGcode(string.Format("{0} F{1} Z{2}", eGCode.ToString(), nSpeed, fZ.ToString(CultureInfo.InvariantCulture)), isComment);
        }

        public void AddGCodeToImageData(HyGCodeType eGCode, int nImageAddress, int nExposureTime, bool isComment = false)
        {
            _AddGcode(string.Format("{0} I{1} S{2}", eGCode.ToString(), nImageAddress, nExposureTime), isComment);
        }

        public void AddGCodeToTemperature(HyGCodeType eGCode, float fTempperature, bool isComment = false)
        {
            _AddGcode(string.Format("{0} S{1}", eGCode.ToString(), fTempperature.ToString(CultureInfo.InvariantCulture)), isComment);
        }

        public void AddGCodeToTemperature(HyGCodeType eGCode, HyExtrudeSelection eExtrudeType, float fTempperature, bool isComment = false)
        {
            // The extruder selection is written as its numeric enum value after T, ahead of the
            // temperature in S.
            _AddGcode(string.Format("{0} T{1} S{2}", eGCode.ToString(), (int)eExtrudeType, fTempperature.ToString(CultureInfo.InvariantCulture)), isComment);
        }

        public void AddGCodeToMove(HyGCodeType eGCode, float feedrate, float fInitializeValue, bool isComment = false)
        {
            _AddGcode(string.Format("{0} F{1} E{2}", eGCode.ToString(), feedrate.ToString(CultureInfo.InvariantCulture), fInitializeValue.ToString(CultureInfo.InvariantCulture)), isComment);
        }

        public void AddGCodeToExposureTime(HyGCodeType eGCode, int nTime, bool isComment = false)
        {
            _AddGcode(string.Format("{0} S{1}", eGCode.ToString(), nTime), isComment);
        }

        public void SetExtrudedValue(HyGCodeType eGCode, float fInitializeValue, bool isComment = false)
        {
            _AddGcode(string.Format("{0} E{1}", eGCode.ToString(), fInitializeValue.ToString(CultureInfo.InvariantCulture)), isComment);
        }

        public void AddSelectionExtrude(HyExtrudeSelection eExtrudeType)
        {
            // This line has only a T parameter and no code name, and it is never a comment.
            _AddGcode(string.Format("T{0}", (int)eExtrudeType));
        }

        ////////////////////////////////////////////////////////////////////////////////////////
        // 디스플레이 메세지
        public void AddGCodeToDisplayMessage(string strDisplayMessage)
        {
            // The message text is appended as is after M117, spaces included, which matches how
            // HyGCode keeps M117 text as a single string.
            _AddGcode(string.Format("{0} {1}", HyGCodeType.M117, strDisplayMessage));
        }

        // Param S
        public void AddParamSValue(HyGCodeType eGCode, float fValue, bool isComment = false)
        {
            _AddGcode(string.Format("{0} S{1}", eGCode.ToString(), fValue.ToString(CultureInfo.InvariantCulture)), isComment);
        }

        /// <summary>
        /// Lines are joined in the order they were added. Each already ends in its terminator, so a
        /// newline-joined export ends with a trailing newline.
        /// </summary>
        public virtual string ToExport()
        {
            string strExport = "";
            foreach (string strLine in m_ArrGode)
            {
                strExport += strLine;
            }
            return strExport;
        }

        public List<HyGCode> ToHyGCode()
        {
            List<HyGCode> arrGCode = new List<HyGCode>();
            foreach (string strLine in m_ArrGode)
            {
                if (string.IsNullOrEmpty(strLine))
                    continue;
                // Each stored line still carries its ';' and terminator. HyGCode trims the
                // terminator and turns ';' lines into comment objects.
                HyGCode oGCode = new HyGCode(strLine);
                arrGCode.Add(oGCode);
            }
            return arrGCode;
        }

        /// <summary>
        /// This is the single space that HyGCodeResult uses between arguments.
        /// </summary>
        private static string HY_GCODE_ARGUMENT_FEED = " ";
    }

    public class HyGCodeStart : HyGCodeUtility
    {
        public HyGCodeStart()
        {

        }
    }

    public class HyGCodeEnd : HyGCodeUtility
    {
        public HyGCodeEnd()
        {

        }
    }

    public class HyGCodeResult : HyGCodeUtility
    {
        public HyGCodeResult()
        {
            // Every result string therefore begins with "-vv" before any other argument.
            _AddGcode("-vv");
        }

        public void AddResultCode(HyGCodeStart oStartCode)
        {
            // The start code's own export, newline-joined, is embedded inside quotes, e.g. -s
            // startCode="G28\nG1 Z5\n" with literal line breaks inside the value.
            _AddGcode(string.Format("-s {0}=\"{1}\"", HyResultCodeName.startCode.ToString(), oStartCode.ToExport()));
        }

        public void AddResultCode(HyGCodeEnd oEndCode)
        {
            _AddGcode(string.Format("-s {0}=\"{1}\"", HyResultCodeName.endCode.ToString(), oEndCode.ToExport()));
        }

        public void AddResultCode(HyResultCodeName eCodeName, float value)
        {
            _AddGcode(string.Format("-s {0}={1}", eCodeName.ToString(), value.ToString(CultureInfo.InvariantCulture)));
        }

        public void AddResultCode(HyResultCodeName eCodeName, bool value)
        {
            // A bool is written as 1 or 0, e.g. "-s name=1".
            _AddGcode(string.Format("-s {0}={1}", eCodeName.ToString(), (value ? "1" : "0")));
        }

        public void AddResultSourcePath(string strPath)
        {
            // The path is quoted so that spaces in it stay within one argument.
            _AddGcode(string.Format("-b \"{0}\"", strPath));
        }

        public void AddResultOutPath(string strPath)
        {
            _AddGcode(string.Format("-o \"{0}\"", strPath));
        }

        public void AddResultGivenMatrix(Engine3D.Model3D.RHMatrix3 oMatrix)
        {
            // The nine matrix entries are written row by row, xx through zz, as one
            // comma-separated list in invariant culture.
            _AddGcode(string.Format(CultureInfo.InvariantCulture, "-m {0},{1},{2},{3},{4},{5},{6},{7},{8}", oMatrix.xx, oMatrix.xy, oMatrix.xz, oMatrix.yx, oMatrix.yy, oMatrix.yz, oMatrix.zx, oMatrix.zy, oMatrix.zz));
        }

        public void AddResultDualExtrudeOffset(float x, float y)
        {
            // Only extruder 1 takes the given offset. Extruders 2 and 3 are reset to 0,0, so
            // AddResultDualExtrudeOffset(18, 0.5) writes six settings: [1].X=18, [1].Y=0.5, and
            // zero for the others.
            _AddGcode(string.Format("-s {0}[1].X={1}", HyResultCodeName.extruderOffset.ToString(), x.ToString(CultureInfo.InvariantCulture)));
            _AddGcode(string.Format("-s {0}[1].Y={1}", HyResultCodeName.extruderOffset.ToString(), y.ToString(CultureInfo.InvariantCulture)));
            _AddGcode(string.Format("-s {0}[2].X={1}", HyResultCodeName.extruderOffset.ToString(), 0));
            _AddGcode(string.Format("-s {0}[2].Y={1}", HyResultCodeName.extruderOffset.ToString(), 0));
            _AddGcode(string.Format("-s {0}[3].X={1}", HyResultCodeName.extruderOffset.ToString(), 0));
            _AddGcode(string.Format("-s {0}[3].Y={1}", HyResultCodeName.extruderOffset.ToString(), 0));
        }

        public void AddLayerControlData(HyLayerControlData oControlData)
        {
            string strGCode = "";
            // The count before the switch marks where the builder's line will land, so that line
            // can be taken back out afterwards.
            int nTarget = m_ArrGode.Count;
            switch (oControlData.Type)
            {
                case HyLayerControlType.HY_LAYER_CONTROL_TYPE_PAUSE:
                    AddGCode(HyGCodeType.M905, 1);
                    break;
                case HyLayerControlType.HY_LAYER_CONTROL_TYPE_FAN_SPEED:
                    // The fan value is truncated to int before it becomes S, so 127.9 is written
                    // as S127.
                    AddGCode(HyGCodeType.M106, (int)(oControlData.Value));
                    break;
                case HyLayerControlType.HY_LAYER_CONTROL_TYPE_BED_TEMP:
                    AddGCodeToTemperature(HyGCodeType.M190, oControlData.Value);
                    break;
                case HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP:
                    AddGCodeToTemperature(HyGCodeType.M104, HyExtrudeSelection.HyExtrudeLeft, oControlData.Value);
                    break;
                case HyLayerControlType.HY_LAYER_CONTROL_TYPE_EXTRUDE2_TEMP:
                    AddGCodeToTemperature(HyGCodeType.M104, HyExtrudeSelection.HyExtrudeRight, oControlData.Value);
                    break;
            }

            // A control type not handled by the switch adds no line, and nothing is wrapped.
            if (m_ArrGode.Count > nTarget)
            {
                strGCode = m_ArrGode[nTarget];
                m_ArrGode.RemoveAt(nTarget);
                // The builder line ended with this class's space terminator. Trimming removes it
                // before the line is placed in quotes, and the wrapped setting then gets its own
                // terminator.
                strGCode = strGCode.TrimEnd();

                HyMaterial_FFF oMat = HyOptionManager.GetInstance().Current.Material as HyMaterial_FFF;
                // With a raft the layer key is shifted down by 5. Fan speed 128 at layer 12
                // becomes -s layerControl:7="M106 S128", and without a raft it is layerControl:12.
                if (oMat.UseRaft && oMat.PlatformAdhesion == "Raft")
                    // 라프는 5개 아래에 생성되는거 확인함
                    _AddGcode(string.Format("-s {0}:{1}=\"{2}\"", HyResultCodeName.layerControl.ToString(), oControlData.LayerIndex - 5, strGCode));
                else
                    _AddGcode(string.Format("-s {0}:{1}=\"{2}\"", HyResultCodeName.layerControl.ToString(), oControlData.LayerIndex, strGCode));
            }
        }

        public override string ToExport()
        {
            // The export ends with "##" when dual extrusion is on and "#" otherwise, right after
            // the last argument's trailing space.
            return base.ToExport() + (HyValue.bDualExtrusion ? "##" : "#");
        }
    }
}
