/*
 * Defines three dock sides; Bottom is 0 and therefore the default.
 */
namespace EvnoTec.Private.Windows
{
    internal enum PanelTitleBarDock
    {
        Bottom,
        Left,
        Right
    }
}
