/*
 * Declares the public class TabTheme, which has no members.
 */
namespace EvnoTec.Internal.Windows
{
    public class TabTheme
    {
    }
}
