/*
 * New-data kinds are powers of two from 1 to 512, so several can be reported in one value; for
 * example, Patch | Message gives 9.
 */
namespace EvnoTec.Private.InfoCenterLib {
    public enum WSNewDataType {

        WS_NewData_None = 0,

        WS_NewData_Patch = 1,

        WS_NewData_Extension = 2,

        WS_NewData_Channel = 4,

        WS_NewData_Message = 8,

        WS_NewData_Wizard = 16,

        WS_NewData_NetworkError = 32,

        WS_NewData_ServerError = 64,

        WS_NewData_UnknownError = 128,

        WS_NewData_UnknownProdLoc = 256,

        WS_NewData_UnknownCountry = 512,
    }
}
