/*
 * Numbers channel kinds 0 to 3 as plain sequential values, not as bit flags.
 */
namespace EvnoTec.Private.InfoCenterLib
{
    public enum WSChannelType
    {

        WS_Channel_None = 0,

        WS_Channel_Patch = 1,

        WS_Channel_Extension = 2,

        WS_Channel_Message = 3,
    }
}
