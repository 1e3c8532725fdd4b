/*
 * COM interface bound by GUID, extending IWebServiceManager with nothing more.
 */
using System.Runtime.InteropServices;

namespace EvnoTec.Private.InfoCenterLib
{
    [ComImport]
    [Guid("6D6A0291-CE74-41E9-B9D2-652F4DCF077E")]
    public interface WebServiceManager : IWebServiceManager
    {
    }
}
