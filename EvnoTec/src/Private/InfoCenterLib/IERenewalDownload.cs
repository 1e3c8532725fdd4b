/*
 * Declares a dual interface of two read-write strings, a link and a summary, identified by DispId
 * 1 and 2. It has no methods.
 */
using System;
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    [Guid("3AD43920-B864-4F92-8146-2AB7F3957F14")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IERenewalDownload
    {

        [DispId(1)]
        string Link
        {
            get;
            set;
        }

        [DispId(2)]
        string Summary
        {
            get;
            set;
        }
    }
}
