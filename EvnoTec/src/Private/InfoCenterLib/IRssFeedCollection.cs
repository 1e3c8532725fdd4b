/*
 * Declares a feed channel with title, description, link, language and date strings. It holds items
 * added with Add and read back in turn with getNext.
 */
using System;
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    [Guid("0FE80482-5761-4D2B-BCA7-15398808A5E1")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IRssFeedCollection
    {

        [DispId(1)]
        string Title
        {
            get;
            set;
        }

        [DispId(2)]
        string Description
        {
            get;
            set;
        }

        [DispId(3)]
        string Link
        {
            get;
            set;
        }

        [DispId(4)]
        string Language
        {
            get;
            set;
        }

        [DispId(5)]
        string PubDate
        {
            get;
            set;
        }

        /// <summary>
        /// Add takes object, so the signature does not limit items to feed entries. DispIds 6 and 7
        /// follow the five properties.
        /// </summary>
        [DispId(6)]
        void Add(object pDispRssItem);

        [DispId(7)]
        object getNext();
    }
}
