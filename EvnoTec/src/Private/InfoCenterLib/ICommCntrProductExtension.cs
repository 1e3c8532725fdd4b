/*
 * Declares a single-method COM dual interface: HasExtension takes its input data as a VARIANT and
 * returns a 16-bit integer, reachable by DispId 1 or through the vtable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual
                | TypeLibTypeFlags.FNonExtensible
                | TypeLibTypeFlags.FDispatchable)]
    [Guid("D295C4A2-DBE3-420C-9682-29B852ADDFC1")]
    public interface ICommCntrProductExtension
    {

        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        short HasExtension([In][MarshalAs(UnmanagedType.Struct)] object vArrInputData);
    }
}
