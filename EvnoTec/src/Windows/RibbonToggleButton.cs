/*
 * Declares an empty public class with no members and no behaviour.
 */
namespace EvnoTec.Windows
{
    public class RibbonToggleButton
    {
    }
}
