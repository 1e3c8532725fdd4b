/*
 * Declares the public class RibbonImageSource, which has no members.
 */
namespace EvnoTec.Private.Windows
{
    public class RibbonImageSource
    {
    }
}
