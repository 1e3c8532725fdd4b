/*
 * Declares two imported COM interfaces. The first is a channel collection that holds channels,
 * compares or updates itself against another collection, answers channel lookups and keeps
 * name/value attributes. The second is a maintenance-patch interface that checks a product and
 * applies a patch from a URL. Channels and collections pass as IDispatch objects, and variants
 * pass as object.
 */
namespace EvnoTec.Private.InfoCenterLib
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("475402A6-FF7D-496C-9180-630DC4ADA801"), TypeLibType((short) 0x10C0)]
    public interface ICommCntrChannelCollection
    {
        [DispId(2)]
        uint Count { [DispId(2)] get; }
        [DispId(3)]
        object this[uint index] { [return: MarshalAs(UnmanagedType.Struct)] [DispId(3)] get; }
        [DispId(4)]
        IEnumerator _NewEnum { [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="")] [DispId(4)] get; }
        /// <summary>
        /// Add has DispId 1 but is declared after Count, the indexer and _NewEnum. Vtable slots
        /// follow declaration order, not DispId, so moving it changes the layout.
        /// </summary>
        [DispId(1)]
        void Add([In, MarshalAs(UnmanagedType.IDispatch)] object pDispChannel);
        [DispId(5)]
        int Compare([In, MarshalAs(UnmanagedType.IDispatch)] object pExistingDispChannelCollection);
        [DispId(6)]
        int HasPatchAvailable();
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object HasExtensionAvailable();
        /// <summary>
        /// Every result comes back through out parameters, and the message IDs arrive as a VARIANT
        /// in pVarArrMessageIds.
        /// </summary>
        [DispId(8)]
        void HasChannel([In, MarshalAs(UnmanagedType.BStr)] string ChannelID, [In] bool bGetMessageIds, out bool bHasChannel, out bool bSignedUp, [MarshalAs(UnmanagedType.Struct)] out object pVarArrMessageIds);
        [DispId(9)]
        void Update([In, MarshalAs(UnmanagedType.IDispatch)] object pExistingDispChannelCollection);
        [DispId(10)]
        void PutAttribute([In, MarshalAs(UnmanagedType.BStr)] string attrName, [In, MarshalAs(UnmanagedType.BStr)] string attrValue);
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttributeByName([In, MarshalAs(UnmanagedType.BStr)] string attrName);
        /// <summary>
        /// Neither this call nor GetNextAttribute takes a cursor, so the iteration position is held
        /// by the COM object between calls.
        /// </summary>
        [DispId(12)]
        void BeginAttributesIter();
        [DispId(13)]
        void GetNextAttribute([MarshalAs(UnmanagedType.BStr)] out string attrName, [MarshalAs(UnmanagedType.BStr)] out string attrValue);
        [DispId(14)]
        void RemoveAttribute([In, MarshalAs(UnmanagedType.BStr)] string attrName);
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetExtensionProductGUIDs([In] bool bUninstalledExtensionsOnly);
    }

    [ComImport, Guid("07ADDC36-6450-4661-A6C4-DED6453A004B"), TypeLibType((short) 0x10C0)]
    public interface ICommCntrMaintenancePatch
    {
        /// <summary>
        /// StatusString is in/out: the caller's BSTR goes in and may be replaced on return.
        /// </summary>
        [DispId(1)]
        short IsUpToDate([In, MarshalAs(UnmanagedType.BStr)] string ProductMsiGUID, [In, MarshalAs(UnmanagedType.Struct)] object vArrInputData, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string StatusString);
        [DispId(2)]
        short ApplyPatch([In, MarshalAs(UnmanagedType.BStr)] string ProductMsiGUID, [In, MarshalAs(UnmanagedType.BStr)] string PatchURL);
    }
}
