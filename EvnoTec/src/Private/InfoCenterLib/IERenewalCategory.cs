/*
 * Declares a titled category that holds child objects, added through Add and read back one at a
 * time through getNext. Both methods use object, so no item type is enforced.
 */
using System;
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    [Guid("3113DC31-60E0-437F-9DED-09EDC08AE276")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IERenewalCategory
    {

        [DispId(1)]
        string Title
        {
            get;
            set;
        }

        [DispId(2)]
        void Add(object pDispDownloadResult);

        [DispId(3)]
        object getNext();
    }
}
