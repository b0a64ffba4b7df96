/*
 * Specializes the print history record for the FFF option types. The constructor calls Initialize,
 * which creates FFF option objects because the runtime type is exactly this class. The typed
 * properties read the base fields through as-casts and return null when a field holds another
 * type; SetPrintSettings fills those fields from an IOptionInterface and SetPrintResult fills the
 * result fields from a positional array.
 */
using System;
using System.Drawing;
using Ralrabex.UICore.PrintOption;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.UICore
{
    /// <summary>
    /// SerializableAttribute is not inherited, so the subclass needs its own.
    /// </summary>
    [Serializable]
    public class HistoryRecord_FDM : HistoryRecordBase
    {
        public HyDevice_FFF FDM_DeviceOption
        {
            get { return m_DeviceOption as HyDevice_FFF; }
            set { this.m_DeviceOption = value; }
        }

        public HyMaterial_FFF FDM_MaterialOption
        {
            get { return m_MaterialOption as HyMaterial_FFF; }
            set { this.m_MaterialOption = value; }
        }

        public HyPrintOption_FFF FDM_PrintOption
        {
            get { return m_PrintOption as HyPrintOption_FFF; }
            set { this.m_PrintOption = value; }
        }

        public HySpeedOption_FFF FDM_SpeedOption
        {
            get { return m_SpeedOption as HySpeedOption_FFF; }
            set { this.m_SpeedOption = value; }
        }

        public HyTemperatureOption_FFF FDM_TemperatureOption
        {
            get { return m_TemperatureOption as HyTemperatureOption_FFF; }
            set { this.m_TemperatureOption = value; }
        }

        #region Constructors
        public HistoryRecord_FDM()
        {
            this.Initialize();
        }
        #endregion Constructors

        public override void SetPrintSettings(IOptionInterface oOptFDM)
        {
            // Each as-cast stores null when the supplied object is not the FFF type, replacing the
            // option created by the constructor.
            this.m_DeviceOption = oOptFDM.Device as HyDevice_FFF;
            this.m_MaterialOption = oOptFDM.Material as HyMaterial_FFF;
            this.m_PrintOption = oOptFDM.PrintOption as HyPrintOption_FFF;
            this.m_SpeedOption = oOptFDM.Speed as HySpeedOption_FFF;
            this.m_TemperatureOption = oOptFDM.Temperature as HyTemperatureOption_FFF;
        }

        public override void SetPrintResult(object[] printResultValues)
        {
            // Expects at least seven elements in this order, each boxed as the exact field type:
            // length and weight as float, two TimeSpans, two DateTimes, then an Image; a boxed
            // double for the length throws InvalidCastException.
            this.m_MaterialCostLength = (float)printResultValues[0];
            this.m_MaterialCostWeight = (float)printResultValues[1];
            this.m_ExpectedPrintTime = (TimeSpan)printResultValues[2];
            this.m_ElapsedTime = (TimeSpan)printResultValues[3];
            this.m_PrintStart = (DateTime)printResultValues[4];
            this.m_PrintEnd = (DateTime)printResultValues[5];
            this.m_PrintPreviewImage = (Image)printResultValues[6];
        }
    }
}
