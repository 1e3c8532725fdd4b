/*
 * Declares a COM dual interface whose methods take a URL or address plus request details. They
 * return an integer status, a bool, or a VARIANT result unpacked into object, and callers must
 * check that object's runtime type before use.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("6D6A0291-CE74-41E9-B9D2-652F4DCF077E")]
    public interface IWebServiceManager
    {
        /// <summary>
        /// Only IsActive carries InternalCall. The other members of this ComImport interface still
        /// route through the COM wrapper, and failing HRESULTs become exceptions because
        /// PreserveSig is absent.
        /// </summary>
        [DispId(1)]
        int GetSubAwareStatus([MarshalAs(UnmanagedType.BStr)] string url, [In][MarshalAs(UnmanagedType.BStr)] string clientinfo);

        [DispId(2)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object GetELearning([MarshalAs(UnmanagedType.BStr)] string url, [In][MarshalAs(UnmanagedType.BStr)] string clientinfo);

        /// <summary>
        /// allLanguages crosses as VARIANT_BOOL and noOfResults as a 32-bit integer, with no range
        /// check on this side.
        /// </summary>
        [DispId(3)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object GetWebSearchResult([MarshalAs(UnmanagedType.BStr)] string url, [In][MarshalAs(UnmanagedType.BStr)] string searchText, bool allLanguages, int noOfResults, [In][MarshalAs(UnmanagedType.BStr)] string upiPath);

        [DispId(4)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object GetRssFeed([MarshalAs(UnmanagedType.BStr)] string address, [In] bool isOnlyHeader);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsActive();

        [DispId(6)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object GetSubStatus([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string userid, [In][MarshalAs(UnmanagedType.BStr)] string clientinfo);
    }
}
