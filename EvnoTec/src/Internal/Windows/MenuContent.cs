/*
 * Declares the public class MenuContent, which has no members.
 */
namespace EvnoTec.Internal.Windows
{
    public class MenuContent
    {
    }
}
