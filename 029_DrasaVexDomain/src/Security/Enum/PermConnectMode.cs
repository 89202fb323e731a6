/*
 * Two values, Off 0 and On 1, each with alias names.
 */
namespace DrasaVex.Domain.Security.Enum
{
    public enum PermConnectMode
    {
        Off,
        Blacklist = Off,
        On,
        Whitelist = On,
        IndividualList = On,
        ServerPower = On
    }
}
