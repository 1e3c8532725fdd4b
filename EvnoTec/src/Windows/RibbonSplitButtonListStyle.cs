/*
 * Declares an enum whose only member, List, has the value zero.
 */
namespace EvnoTec.Windows
{
    public enum RibbonSplitButtonListStyle
    {
        List
    }
}
