/*
 * Uses the same numbers as WSChannelType for None, Patch, Extension and Message, 0 to 3.
 */
namespace EvnoTec.Private.InfoCenterLib
{
    public enum WSContentType
    {

        WS_Content_None = 0,

        WS_Content_Patch = 1,

        WS_Content_Extension = 2,

        WS_Content_Message = 3,
    }
}
