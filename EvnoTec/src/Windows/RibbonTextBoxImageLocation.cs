/*
 * Declares an enum whose only member, Left, has the value zero.
 */
namespace EvnoTec.Windows
{
    public enum RibbonTextBoxImageLocation
    {
        Left
    }
}
