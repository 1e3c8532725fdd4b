/*
 * Panel resize styles; ResizeEqually, valued zero, is the only member.
 */
namespace EvnoTec.Windows
{
    public enum ResizeStyle
    {
        ResizeEqually
    }
}
