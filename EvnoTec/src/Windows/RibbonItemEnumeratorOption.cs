/*
 * Defines three options numbered 0 to 2, with None as the default.
 */
namespace EvnoTec.Windows
{
    internal enum RibbonItemEnumeratorOption
    {
        None,

        MainPanelItems,

        SlideOutPanelItems,
    }
}
