/*
 * Declares a search result list that records its query string. It collects result objects through
 * Add, and they are read back one by one through getNext.
 */
using System;
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    [Guid("7CA53D13-45DA-4C49-9286-C002EF706F4B")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ISearchResultCollection
    {

        [DispId(3)]
        string QueryString
        {
            get;
            set;
        }

        [DispId(1)]
        void Add(object pDispWebSearchResult);

        [DispId(2)]
        object getNext();
    }
}
