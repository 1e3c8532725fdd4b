/*
 * Declares one feed item as four read-write strings. The publication date stays a string, so
 * callers parse it themselves and must handle text that fails to parse.
 */
using System;
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    [Guid("BB619270-FB0D-473C-A40E-7578BC504B12")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IRssFeed
    {

        [DispId(1)]
        string Title
        {
            get;
            set;
        }

        [DispId(2)]
        string Description
        {
            get;
            set;
        }

        [DispId(3)]
        string Link
        {
            get;
            set;
        }

        [DispId(4)]
        string PubDate
        {
            get;
            set;
        }
    }
}
