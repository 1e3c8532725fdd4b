/*
 * Declares a dual-interface collection with a status and a description. Items go in through Add
 * and come back through getNext. Without ComImport this is an ordinary managed interface, and the
 * Guid identifies it to COM.
 */
using System;
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    [Guid("14562601-EFBB-42B1-9070-64F20B1E5641")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IELearningCollection
    {

        [DispId(1)]
        int Status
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
        void Add(object pDispCourseResult);

        /// <summary>
        /// No count or reset is declared, so getNext is the only way to walk the items.
        /// </summary>
        [DispId(4)]
        object getNext();
    }
}
