/*
 * Defines three dock sides for the tab bar; Top is 0 and therefore the default.
 */
namespace EvnoTec.Private.Windows
{
    public enum RibbonTabBarDock
    {
        Top,
        Left,
        Right
    }
}
