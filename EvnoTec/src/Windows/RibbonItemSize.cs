/*
 * Defines two sizes; Standard is 0 and therefore the default.
 */
using System.Windows.Controls;

namespace EvnoTec.Windows
{
    [PublicApi]
    public enum RibbonItemSize
    {
        Standard,

        Large
    }
}
