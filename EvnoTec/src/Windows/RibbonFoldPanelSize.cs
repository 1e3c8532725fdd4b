/*
 * Defines three sizes numbered 0 to 2, with Small as the default.
 */
namespace EvnoTec.Windows
{
    [PublicApi]
    public enum RibbonFoldPanelSize
    {
        Small,

        Medium,

        Large
    }
}
