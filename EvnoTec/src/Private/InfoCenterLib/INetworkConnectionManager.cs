/*
 * Declares a COM dual interface of four parameterless queries, each returning a bool marshaled as
 * VARIANT_BOOL. Every call goes through a runtime-supplied InternalCall stub.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("DF5404E6-AE36-4039-9D88-926D6E8A7630")]
    public interface INetworkConnectionManager
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsConnectedToInternet();

        /// <summary>
        /// It takes no argument, so whatever it compares against is held behind the interface. The
        /// managed side keeps no copy of that state.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool HasConnectedStatusChanged();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool DetectConnectedToInternet();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsActive();
    }
}
