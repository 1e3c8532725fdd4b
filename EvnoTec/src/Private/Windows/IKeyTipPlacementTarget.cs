/*
 * Given a dock side, returns an adjusted key-tip rectangle or a transform for that side.
 */
using System.Windows;
using System.Windows.Media;

namespace EvnoTec.Private.Windows
{
    internal interface IKeyTipPlacementTarget
    {
        Rect AdjustKeyTipLocation(PanelTitleBarDock dock, Rect keyTipRect);
        Transform GetTransform(PanelTitleBarDock dock);
    }
}
