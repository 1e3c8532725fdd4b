/*
 * Declares a single search hit as seven read-write properties: an integer code, a subscription
 * flag, and five strings for text, date, content type, title and address.
 */
using System;
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    [Guid("A9FB634D-FF13-49BE-8510-9FE41EA810EA")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IWebSearchResult
    {

        [DispId(1)]
        int ContentCode
        {
            get;
            set;
        }

        [DispId(2)]
        string ResultText
        {
            get;
            set;
        }

        [DispId(3)]
        string PublishedDate
        {
            get;
            set;
        }

        [DispId(4)]
        string ContentType
        {
            get;
            set;
        }

        [DispId(5)]
        string ResultTitle
        {
            get;
            set;
        }

        /// <summary>
        /// As a bool on a dual interface, this crosses to COM clients as VARIANT_BOOL, with true as
        /// -1 and false as 0.
        /// </summary>
        [DispId(6)]
        bool IsSubscriptionContent
        {
            get;
            set;
        }

        [DispId(7)]
        string Url
        {
            get;
            set;
        }
    }
}
