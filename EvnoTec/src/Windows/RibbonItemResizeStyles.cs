/*
 * The bit flags run up to 0x10. NoResize is 0, so HasFlag(NoResize) is true for every value.
 */
namespace EvnoTec.Windows
{
    [PublicApi]
    public enum RibbonItemResizeStyles
    {
        NoResize = 0x00,

        ChangeSize = 0x01,

        HideText = 0x02,

        ResizeWidth = 0x04,

        ResizeHeight = 0x08,

        Collapse = 0x10
    }
}
