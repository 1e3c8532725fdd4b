/*
 * Declares a dual-interface record of five read-write strings describing a module. Progress and
 * last access are strings as well, so any numeric or date parsing falls to the caller.
 */
using System;
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    [Guid("46D0D36B-2B84-4AE6-B678-55E395FA3C8E")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IELearningModule
    {

        [DispId(1)]
        string ModuleName
        {
            get;
            set;
        }

        [DispId(2)]
        string Id
        {
            get;
            set;
        }

        [DispId(3)]
        string Description
        {
            get;
            set;
        }

        [DispId(4)]
        string Progress
        {
            get;
            set;
        }

        [DispId(5)]
        string LastAccess
        {
            get;
            set;
        }
    }
}
