/*
 * Declares the outgoing event interface as a pure IDispatch interface with three methods. It is
 * paired with a managed-only interface of three events whose delegates copy those method
 * signatures.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{

    /// <summary>
    /// InterfaceIsIDispatch means calls on this interface are dispatched by DispId, not by vtable
    /// slot.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("6CA42314-CE20-464A-8325-FFFBFB1A7184")]
    public interface _ICommCntrManagerEvents
    {
        /// <summary>
        /// PreserveSig keeps the signature exactly as declared, so no HRESULT is translated into an
        /// exception on these calls.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void NewDataState([In] int typeOfNewData);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnState();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnDemandState();
    }

    /// <summary>
    /// ComVisible(false) and FHidden keep this event interface out of COM and type-library views.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ICommCntrManagerEvents_Event
    {
        event _ICommCntrManagerEvents_NewDataStateEventHandler NewDataState;
        event _ICommCntrManagerEvents_OnDemandStateEventHandler OnDemandState;
        event _ICommCntrManagerEvents_OnStateEventHandler OnState;
    }
    public delegate void _ICommCntrManagerEvents_NewDataStateEventHandler([In] int typeOfNewData);
    public delegate void _ICommCntrManagerEvents_OnDemandStateEventHandler();
    public delegate void _ICommCntrManagerEvents_OnStateEventHandler();
}
