/*
 * Declares the public class RibbonCommandItemCollection, which has no members.
 */
namespace EvnoTec.Windows
{
    public class RibbonCommandItemCollection
    {
    }
}
