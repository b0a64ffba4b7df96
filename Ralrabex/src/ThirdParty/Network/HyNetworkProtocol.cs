/*
 * Names four network protocols: WebDAV, FTP, SMB and HTTP.
 */
namespace Ralrabex.ThirdParty.Network
{
    public enum HyNetworkProtocol
    {
        WebDAV = 0,
        FTP = 1,
        SMB = 2,
        HTTP = 3,
    }
}
