using System;
using System.Collections.Generic;

namespace Ralrabex.ThirdParty.RuntimeScripting
{
    public class HyRuntimeScriptParser
    {
        public HyRuntimeScriptParser()
        {
        }

        /// <summary>
        /// Splits only on CRLF and skips blank lines. It currently returns an empty list, and a
        /// null strText throws.
        /// </summary>
        public List< HyRuntimeScriptCommand > ParseText( string strText )
        {
            List< HyRuntimeScriptCommand > listCommand = new List<HyRuntimeScriptCommand>();

            string [] listString = strText.Split( new string [] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries );

            string strCommand = string.Empty;
            foreach ( string strCurrent in listString )
            {
                strCommand = strCommand.Trim();
            }

            return listCommand;
        }
    }
}
