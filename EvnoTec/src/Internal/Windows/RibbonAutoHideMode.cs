/*
 * Ribbon auto-hide modes; None, valued zero, is the only member.
 */
namespace EvnoTec.Internal.Windows
{
    public enum RibbonAutoHideMode
    {
        None
    }
}
