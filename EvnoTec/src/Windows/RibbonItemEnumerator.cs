/*
 * Declares the public class RibbonItemEnumerator, which has no members.
 */
namespace EvnoTec.Windows
{
    public class RibbonItemEnumerator
    {
    }
}
