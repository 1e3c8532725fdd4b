/*
 * Declares an imported COM controller that reports network presence, logs messages, and gets and
 * destroys per-process manager objects keyed by an integer process ID.
 */
namespace EvnoTec.Private.InfoCenterLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType((short) 0x10C0), Guid("510855C2-85B4-4FF6-9C5D-6328F22C6EFE")]
    public interface ICommCntrController
    {
        [DispId(1)]
        bool IsOnNetwork();
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommCntrManager GetCommCntrManager([In] int ProcessId);
        [DispId(3)]
        void DestroyCommCntrManager(int ProcessId);
        [DispId(4)]
        void LogMessage([In] short MsgLogLevel, [In, MarshalAs(UnmanagedType.BStr)] string CallerId, [In, MarshalAs(UnmanagedType.BStr)] string Message);
        /// <summary>
        /// Returns two counts, live first and then dead, through out integers rather than a return
        /// value.
        /// </summary>
        [DispId(5)]
        void DestroyDeadManagers(out int pLiveManagerCount, out int pDeadManagerCount);
        [DispId(6)]
        WebServiceManager GetWebServiceManager([In] int ProcessId);
        [DispId(7)]
        void DestroyWebserviceManager(int ProcessId);
    }
}
