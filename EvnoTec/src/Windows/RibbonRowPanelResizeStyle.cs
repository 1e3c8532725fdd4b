/*
 * Declares an enum whose only member, None, has the value zero.
 */
namespace EvnoTec.Windows
{
    public enum RibbonRowPanelResizeStyle
    {
        None
    }
}
