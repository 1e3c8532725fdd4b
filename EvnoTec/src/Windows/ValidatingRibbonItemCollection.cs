/*
 * Declares an empty public class that holds no state and no members.
 */
namespace EvnoTec.Windows
{
    public class ValidatingRibbonItemCollection
    {
    }
}
