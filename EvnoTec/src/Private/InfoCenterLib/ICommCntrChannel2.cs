/*
 * Declares a second imported channel interface whose DispIds continue at 9 after
 * ICommCntrChannel's 1 to 8. It adds two landing-page formatter strings, passed as BSTRs.
 */
namespace EvnoTec.Private.InfoCenterLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("4C68232B-7AD5-4DBF-B159-EB7FEFB72283"), TypeLibType((short) 0x10C0)]
    public interface ICommCntrChannel2
    {
        [DispId(9)]
        string LandingPageRemoteFormatter { [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(9)] set; }
        [DispId(10)]
        string LandingPageLocalFormatter { [return: MarshalAs(UnmanagedType.BStr)] [DispId(10)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(10)] set; }
    }
}
