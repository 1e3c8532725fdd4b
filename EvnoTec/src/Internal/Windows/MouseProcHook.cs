/*
 * Declares the public class MouseProcHook, which has no members.
 */
namespace EvnoTec.Internal.Windows
{
    public class MouseProcHook
    {
    }
}
