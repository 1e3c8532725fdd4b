/*
 * Declares a notification record exposed to COM as a dual interface: five read-write strings plus
 * an integer display count.
 */
using System;
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    [Guid("9363051A-F2E1-4228-99F9-AD9329D46D2F")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IERenewalNotify
    {

        [DispId(1)]
        string Message
        {
            get;
            set;
        }

        [DispId(2)]
        string MessageClass
        {
            get;
            set;
        }

        [DispId(3)]
        string MessageHeader
        {
            get;
            set;
        }

        [DispId(4)]
        string MessageID
        {
            get;
            set;
        }

        [DispId(5)]
        string URL
        {
            get;
            set;
        }

        /// <summary>
        /// This is the only non-string member. As an int it can hold negative values, and nothing
        /// in this interface forbids them.
        /// </summary>
        [DispId(6)]
        int DisplayTimes
        {
            get;
            set;
        }
    }
}
