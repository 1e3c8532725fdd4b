/*
 * Declares the public class RibbonItemStyle, which has no members.
 */
namespace EvnoTec.Windows
{
    public class RibbonItemStyle
    {
    }
}
