/*
 * Declares the managed view of a COM dual interface whose implementation sits behind the runtime's
 * interop layer. Its properties carry settings and status values, and its methods cover polling,
 * saving settings, channel sign-up, channel queries and an install check. Each member has a DispId
 * so late-bound callers reach it through IDispatch, while early-bound calls bind by vtable
 * position. That means the declaration order is part of the contract. Strings cross as BSTR, and
 * objects cross as VARIANT or IDispatch.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    /// <summary>
    /// ComImport marks the type as implemented by a COM object, and the Guid is the interface ID
    /// used when a COM object is cast to it. Such a cast throws InvalidCastException if the object
    /// does not answer to that ID.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual
                | TypeLibTypeFlags.FNonExtensible
                | TypeLibTypeFlags.FDispatchable)]
    [Guid("88B29A5C-509F-4A06-85E2-0D778E34CAAE")]
    public interface ICommCntrManager
    {

        /// <summary>
        /// Arrives as an IDispatch pointer wrapped for managed use. Callers see only object, so
        /// they need late binding or a cast to a known COM interface.
        /// </summary>
        [DispId(2)]
        object ProductProfileInterface
        {
            // InternalCall with MethodCodeType.Runtime leaves no managed body, and the interop
            // stub makes the call. Because PreserveSig is not set, a failing HRESULT surfaces as
            // an exception.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// No member takes DispId 1. Dispatch identifiers need not be contiguous, but each one must
        /// be unique within the interface.
        /// </summary>
        [DispId(3)]
        int PollingFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(4)]
        int ProcessId
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// There is no setter, so managed code can only read this 64-bit unsigned value.
        /// </summary>
        [DispId(5)]
        ulong LastUpdateTime
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(6)]
        string LastUpdateLocalTimeString
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(7)]
        string CountryCode
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// On a COM interface, bool marshals as VARIANT_BOOL by default, with true as -1 and false
        /// as 0.
        /// </summary>
        [DispId(8)]
        bool PreviewMode
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(9)]
        string DataPollingURL
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(11)]
        bool EnableCommunicationCenter
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// A short is a 16-bit COM integer, so values outside -32768 to 32767 cannot be set.
        /// </summary>
        [DispId(12)]
        short MaintenancePatchNotificationOption
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(13)]
        bool EnableNonPatchNotifications
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(14)]
        string LocalPatchListLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(18)]
        string UserDataFilePath
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(19)]
        short WizardCompletedStep
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(20)]
        int DataState
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// Both arguments cross as VARIANT and only the first carries [In]. Neither is passed by
        /// ref, so the callee cannot replace the caller's second object reference.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SignupChannels([In][MarshalAs(UnmanagedType.Struct)] object ChannelIds, [MarshalAs(UnmanagedType.Struct)] object SignupStatuses);

        [DispId(22)]
        string ProductPath
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(24)]
        bool EnableBubbleNotification
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }


        /// <summary>
        /// DispId 10 is declared after DispId 24. Dispatch calls resolve by DispId and ignore this
        /// order, but vtable calls bind by position, so moving any member shifts every later slot.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SaveCADMgrSetting();

        /// <summary>
        /// The VARIANT result is unpacked into object, and its runtime type is whatever the COM
        /// side stores. Callers should test the type before casting.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetChannelsAndContents([In] bool bWithContents, [In] bool bSignedUpChannelsOnly);

        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void StartDataPollingThread([In] int delayMinutes);

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void StopDataPollingThread();

        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void PollDataNow();

        /// <summary>
        /// The int comes straight back from the COM call; this side gives the number no meaning.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int MsiCanInstall([In] int Type, [In][MarshalAs(UnmanagedType.BStr)] string ProductCode);
    }
}
