/*
 * Ribbon panel animation modes; None, valued zero, is the only member.
 */
namespace EvnoTec.Internal.Windows
{
    public enum RibbonPanelAnimationMode
    {
        None
    }
}
