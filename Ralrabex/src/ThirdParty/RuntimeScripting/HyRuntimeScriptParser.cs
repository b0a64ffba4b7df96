using System;
using System.Collections.Generic;
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.ThirdParty.RuntimeScripting
{
    public class HyRuntimeScriptParser
    {
        public HyRuntimeScriptParser()
        {
        }

        /// <summary>
        /// Splits only on CRLF and skips blank lines; each line's first word names its command (an
        /// unknown word gives the empty command). A null strText throws.
        /// </summary>
        public List< HyRuntimeScriptCommand > ParseText( string strText )
        {
            List< HyRuntimeScriptCommand > listCommand = new List<HyRuntimeScriptCommand>();

            string [] listString = strText.Split( new string [] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries );

            string strCommand = string.Empty;
            foreach ( string strCurrent in listString )
            {
                strCommand = strCurrent.Trim();

                HyRuntimeScriptCommand command = new HyRuntimeScriptCommand();
                command.CommandType = (HyRuntimeCommandType)StringEnum.GetEnumByStringValue<HyRuntimeCommandType>(strCommand.Split(' ')[0].ToLower());
                listCommand.Add(command);
            }

            return listCommand;
        }
    }
}
