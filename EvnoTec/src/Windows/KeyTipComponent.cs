/*
 * Defines four component kinds numbered 0 to 3, with Ribbon as the default.
 */
namespace EvnoTec.Windows
{
    internal enum KeyTipComponent
    {
        Ribbon,

        ApplicationMenu,

        QuickAccessToolBar,

        RibbonTabList
    }
}
