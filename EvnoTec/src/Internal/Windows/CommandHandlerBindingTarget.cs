/*
 * Declares the public class CommandHandlerBindingTarget, which has no members.
 */
namespace EvnoTec.Internal.Windows
{
    public class CommandHandlerBindingTarget
    {
    }
}
