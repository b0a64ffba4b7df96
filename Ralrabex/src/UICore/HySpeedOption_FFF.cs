/*
 * Supplies the FFF speed-option profile type. Its three overrides report success without touching
 * strFileName, and it adds no fields to HySpeedOptionBase.
 */
using System;

namespace Ralrabex.UICore
{
    #region HySpeedOption_FFF

    [Serializable]
    public class HySpeedOption_FFF : PrintOption.HySpeedOptionBase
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
