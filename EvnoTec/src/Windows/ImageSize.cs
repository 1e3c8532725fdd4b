/*
 * Defines two image sizes; Standard is 0 and therefore the default.
 */
namespace EvnoTec.Windows
{
    [PublicApi]
    public enum ImageSize
    {
        Standard,

        Large
    }
}
