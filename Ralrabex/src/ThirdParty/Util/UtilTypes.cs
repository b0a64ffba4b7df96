/*
 * Declares a callback that is given the address a ping reached, the kinds of data header, and the
 * outcomes of a device check.
 */
using System.Net;

namespace Ralrabex.ThirdParty.Util
{
    public delegate void Event_PingSuccessResult(IPAddress oAddress);

    public enum HyDataHeaderType
    {
        HY_DATA_HEADER_TEMPERATURE_GRAPH = 0,
        HY_DATA_HEADER_DLP_EXPORT = 1,
        HY_DATA_HEADER_FDM_EXPORT = 2,
        /// <summary>
        /// Each FDM kind has a compressed form one value higher: 2 and 3, then 4 and 5.
        /// </summary>
        HY_DATA_HEADER_FDM_EXPORT_COMPRESS = 3,
        HY_DATA_HEADER_FDM = 4,
        HY_DATA_HEADER_FDM_COMPRESS = 5,
    }

    /// <summary>
    /// NOT_FOUND is zero and is the default check result.
    /// </summary>
    public enum HyDeviceCheckState
    {
        NOT_FOUND = 0,
        NEW = 1,
        ALREADY_CONNECT = 2,
        REMOVED = 3,
    }
}
