/*
 * Declares an enum whose only member, Line, has the value zero.
 */
namespace EvnoTec.Windows
{
    public enum RibbonSeparatorStyle
    {
        Line
    }
}
