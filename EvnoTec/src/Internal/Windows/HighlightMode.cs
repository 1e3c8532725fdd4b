/*
 * Two highlight modes, None and Default, valued zero and one.
 */
namespace EvnoTec.Internal.Windows
{
    public enum HighlightMode
    {
        None,

        Default
    }
}
