/*
 * Declares the public class MenuWindow, which has no members.
 */
namespace EvnoTec.Internal.Windows
{
    public class MenuWindow
    {
    }
}
