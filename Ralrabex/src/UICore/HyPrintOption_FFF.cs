/*
 * Supplies the FFF print-option profile type. It declares no fields, and its default-creation,
 * load and save overrides all report success without reading or writing strFileName.
 */
using System;
using System.Windows.Forms;
using Ralrabex;
using Ralrabex.UICore.JsonDefinition;
using Ralrabex.ThirdParty.Json;

namespace Ralrabex.UICore
{
    #region HyPrintOption_FFF

    [Serializable]
    public class HyPrintOption_FFF : PrintOption.HyPrintOptionBase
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
