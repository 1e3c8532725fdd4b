/*
 * Declares a response holding an end date, a subscription flag and a value string. It also keeps
 * two separate object lists, categories and notifications, each with its own Add and getNext pair.
 */
using System;
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    [Guid("9F655EA7-56AD-416B-B604-F21FEC9728A8")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IERenewalResponse
    {

        [DispId(1)]
        string EndDate
        {
            get;
            set;
        }

        [DispId(2)]
        bool UserOnSubscription
        {
            get;
            set;
        }

        /// <summary>
        /// DispIds 1, 2 and 7 go to properties and 3 to 6 go to methods, so any new member needs an
        /// identifier not yet used.
        /// </summary>
        [DispId(7)]
        string UPIValue
        {
            get;
            set;
        }

        [DispId(3)]
        void AddCategory(object pDispCategoryResult);

        [DispId(4)]
        object getNextCategory();

        [DispId(5)]
        void AddNotify(object pDispCategoryResult);

        [DispId(6)]
        object getNextNotify();
    }
}
