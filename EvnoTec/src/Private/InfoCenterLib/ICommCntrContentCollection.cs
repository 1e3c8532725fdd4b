/*
 * Declares an imported COM collection of content items with a count, an index getter returning a
 * VARIANT, an enumerator, and Add, which takes the item as an IDispatch pointer.
 */
namespace EvnoTec.Private.InfoCenterLib
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("F97F788D-D2E6-48AD-8DB3-32FCE9DE0681"), TypeLibType((short) 0x10C0)]
    public interface ICommCntrContentCollection
    {
        [DispId(2)]
        uint Count { [DispId(2)] get; }
        [DispId(3)]
        object this[uint index] { [return: MarshalAs(UnmanagedType.Struct)] [DispId(3)] get; }
        [DispId(4)]
        IEnumerator _NewEnum { [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="")] [DispId(4)] get; }
        [DispId(1)]
        void Add([In, MarshalAs(UnmanagedType.IDispatch)] object pDispContent);
    }
}
