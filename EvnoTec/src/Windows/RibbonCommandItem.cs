/*
 * Declares the public class RibbonCommandItem, which has no members.
 */
namespace EvnoTec.Windows
{
    public class RibbonCommandItem
    {
    }
}
