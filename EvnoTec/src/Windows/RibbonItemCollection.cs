/*
 * Declares the public class RibbonItemCollection, which has no members.
 */
namespace EvnoTec.Windows
{
    public class RibbonItemCollection
    {
    }
}
