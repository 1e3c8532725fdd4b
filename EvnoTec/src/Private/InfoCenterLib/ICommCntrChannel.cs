/*
 * Declares an imported COM interface for a channel record. Through it, managed code gets and sets
 * the channel's identifier, type, text, flags and landing page, and reads its content collection.
 */
namespace EvnoTec.Private.InfoCenterLib
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Flags 0x10C0 mark the interface dual, dispatchable and non-extensible. Calls therefore go
    /// through vtable slots in declaration order as well as through these DispIds, so members must
    /// not be reordered.
    /// </summary>
    [ComImport, Guid("A7C94532-C203-47FC-B1C4-61063D96C6B3"), TypeLibType((short) 0x10C0)]
    public interface ICommCntrChannel
    {
        [DispId(1)]
        string ChannelID { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(1)] set; }
        [DispId(2)]
        WSChannelType ChannelType { [DispId(2)] get; [param: In] [DispId(2)] set; }
        [DispId(3)]
        string DisplayString { [return: MarshalAs(UnmanagedType.BStr)] [DispId(3)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(3)] set; }
        [DispId(4)]
        string Description { [return: MarshalAs(UnmanagedType.BStr)] [DispId(4)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(4)] set; }
        [DispId(5)]
        bool DefaultOn { [DispId(5)] get; [param: In] [DispId(5)] set; }
        [DispId(6)]
        bool UserSignedUp { [DispId(6)] get; [param: In] [DispId(6)] set; }
        /// <summary>
        /// Read-only, and handed back as a bare IDispatch pointer typed as object.
        /// </summary>
        [DispId(7)]
        object ContentCollection { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(7)] get; }
        [DispId(8)]
        string LandingPageURL { [return: MarshalAs(UnmanagedType.BStr)] [DispId(8)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(8)] set; }
    }
}
