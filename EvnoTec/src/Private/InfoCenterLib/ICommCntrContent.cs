/*
 * Declares an imported COM interface for one content item. It exposes the item's identity, text,
 * software class identifiers, parameter variant, target URL, launch date, status and type as
 * settable properties.
 */
namespace EvnoTec.Private.InfoCenterLib
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType((short) 0x10C0), Guid("DBA1E13D-CD77-4E57-AD32-4A69B39D5092")]
    public interface ICommCntrContent
    {
        [DispId(1)]
        string ContentID { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(1)] set; }
        [DispId(2)]
        string Name { [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(2)] set; }
        [DispId(3)]
        string Description { [return: MarshalAs(UnmanagedType.BStr)] [DispId(3)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(3)] set; }
        [DispId(4)]
        string swClassProgId { [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(4)] set; }
        [DispId(5)]
        string swClassGUID { [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(5)] set; }
        /// <summary>
        /// vArrParameters travels as a VARIANT in both directions, so the managed object holds
        /// whatever array or value the server puts in it.
        /// </summary>
        [DispId(6)]
        object vArrParameters { [DispId(6)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [DispId(6)] set; }
        [DispId(7)]
        string TargetURL { [DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(7)] set; }
        /// <summary>
        /// LaunchDate is a 64-bit unsigned value, and the interface gives it no unit.
        /// </summary>
        [DispId(8)]
        ulong LaunchDate { [DispId(8)] get; [param: In] [DispId(8)] set; }
        [DispId(9)]
        bool ValidURL { [DispId(9)] get; [param: In] [DispId(9)] set; }
        /// <summary>
        /// StatusCode is a 16-bit short and StatusString is a separate BSTR; nothing in this
        /// declaration keeps the two in step.
        /// </summary>
        [DispId(10)]
        short StatusCode { [DispId(10)] get; [param: In] [DispId(10)] set; }
        [DispId(11)]
        string StatusString { [return: MarshalAs(UnmanagedType.BStr)] [DispId(11)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(11)] set; }
        [DispId(12)]
        WSContentType ContentType { [DispId(12)] get; [param: In] [DispId(12)] set; }
    }
}
