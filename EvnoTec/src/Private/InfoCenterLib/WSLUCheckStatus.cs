/*
 * Status values are distinct powers of two, so they can be combined with bitwise OR; for example,
 * 16 | 32 gives 48.
 */
using System;
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    [Guid("0039F9D8-5FA0-48FC-8375-61648C57A1B7")]
    public enum WSLUCheckStatus
    {

        wsLuFlagsNone = 0,

        wsLuPatchAvailable = 1,

        wsLuPatchNone = 2,

        wsLuPatchlistCorrupt = 4,

        wsLuPatchlistDownloadError = 8,

        wsLuPatchDownloadError = 16,

        wsLuPatchApplyError = 32,

        wsLuUnknownError = 128,
    }
}
