/*
 * Defines two styles: None is 0 and the default, and NoResize is 1.
 */
namespace EvnoTec.Windows
{
    [PublicApi]
    public enum RibbonFoldPanelResizeStyle
    {
        None,

        NoResize
    }
}
