/*
 * Declares a course record with name, id and description strings that also holds child items.
 * Items are added with Add and walked with getNext.
 */
using System;
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    [Guid("E5BDB0E6-B31A-406D-BAB5-7592D0884496")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IELearningCourse
    {

        [DispId(1)]
        string CourseName
        {
            get;
            set;
        }

        [DispId(2)]
        string Id
        {
            get;
            set;
        }

        [DispId(3)]
        string Description
        {
            get;
            set;
        }

        /// <summary>
        /// The parameter name points at module results, but its type is object, so nothing in the
        /// signature restricts what is added.
        /// </summary>
        [DispId(4)]
        void Add(object pDispModuleResult);

        [DispId(5)]
        object getNext();
    }
}
