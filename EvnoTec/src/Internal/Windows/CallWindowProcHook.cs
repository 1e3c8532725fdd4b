/*
 * Declares the public class CallWindowProcHook, which has no members.
 */
namespace EvnoTec.Internal.Windows
{
    public class CallWindowProcHook
    {
    }
}
