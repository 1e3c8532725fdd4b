/*
 * Declares the public class RibbonItemBindings, which has no members.
 */
namespace EvnoTec.Windows
{
    public class RibbonItemBindings
    {
    }
}
