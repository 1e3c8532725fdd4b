/*
 * Defines two sizes; Standard is 0 and therefore the default.
 */
namespace EvnoTec.Windows
{
    [PublicApi]
    public enum RibbonImageSize
    {
        Standard,

        Large
    }
}
