/*
 * Enumerates channel response modes, with -1 marking an invalid channel.
 */
using System.IO.Ports;
using System.Management;

namespace Library.Comm
{
    public enum ChannelCfg
    {
        EnINVALID_CHANNEL = -1,
        EnSINGLE_RESPONSE = 1,
        EnMULTI_RESPONSE = 2,
    };
}
