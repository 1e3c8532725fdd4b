/*
 * The flags start at 1 << 1, leaving bit 0 unused. For example, NeverHideText | NeverCollapsePanel
 * gives 4 | 16 = 20.
 */
namespace EvnoTec.Windows
{
    public enum RibbonResizeStyles
    {

        None = 0,

        NeverResizeItemWidth = ( 1 << 1 ),

        NeverHideText = ( 1 << 2 ),

        NeverChangeImageSize = ( 1 << 3 ),

        NeverCollapsePanel = ( 1 << 4 ),

        NeverTrimTitle = ( 1 << 5 ),

        NeverCollapseItem = ( 1 << 6 ),
    }
}
