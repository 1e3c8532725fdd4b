/*
 * COM interface bound by GUID, joining ICommCntrManager with its event interface.
 */
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    [ComImport]
    [Guid("88B29A5C-509F-4A06-85E2-0D778E34CAAE")]
    public interface CommCntrManager : ICommCntrManager, _ICommCntrManagerEvents_Event
    {
    }
}
