/*
 * Levels run 0 to 6, with InFlux at -1 outside that range, so the default value is Tab.
 */
namespace EvnoTec.Windows
{
    public enum KeyTipLevel
    {
        InFlux = -1,

        Tab = 0,

        PanelBar = 1,

        Panel = 2,

        QuickAccessToolBarOverflow = 3,

        ApplicationMenu = 4,

        ApplicationMenuPopup = 5,

        TabListOverflow = 6,
    }
}
