/*
 * Names one of three printing methods; [Serializable] lets serialized objects store the value.
 */
using System;

namespace Ralrabex.ThirdParty.Util
{
    [Serializable]
    public enum HyPrintingMethod
    {
        FDM,
        DLP,
        SLA,
    };

}
