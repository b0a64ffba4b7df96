/*
 * Bit-flag set of printer connection kinds, stored in one byte.
 */
using System;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Ralrabex.UIs.UIComponents;
using Ralrabex.UICore.JsonDefinition;

namespace Ralrabex.UICore.PrintOption
{
    [Serializable]
    [Flags]
    public enum HySupportedPrintConnectType : byte
    {
        /// <summary>
        /// Members combine by OR, e.g. SERIAL|WIFI is 0x05; NONE (0) means no kind is set.
        /// </summary>
        PRINT_CONNECT_NONE = 0x00, PRINT_CONNECT_SERIAL = 0x01, PRINT_CONNECT_USB = 0x02, PRINT_CONNECT_WIFI = 0x04
    }
}
