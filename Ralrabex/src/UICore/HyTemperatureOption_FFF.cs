/*
 * Supplies the FFF temperature-option profile type. Its three overrides report success without
 * touching strFileName, and it adds no fields to HyTemperatureOptionBase.
 */
using System;

namespace Ralrabex.UICore
{
    #region HyTemperatureOption_FFF

    [Serializable]
    public class HyTemperatureOption_FFF : PrintOption.HyTemperatureOptionBase
    {
        public override bool CreateDefaultProfile()
        {
            return true;

        }

        public override bool Load(string strFileName)
        {
            return true;
            
        }
        
        public override bool Save(string strFileName)
        {
             

            return true;
        }
    }

    #endregion
}
