/*
 * Defines five resize steps numbered 0 to 4 in declaration order, from ResizeItemWidth first to
 * CollapsePanel last.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace EvnoTec.Private.Windows
{
    internal enum RibbonResizePass
    {
        ResizeItemWidth,

        HideText,

        ChangeImageSize,

        CollapseItem,

        CollapsePanel,
    }
}
