/*
 * Change state, unnumbered: None 0, New 1, Modified 2.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    public enum UpdateType
    {
        None,

        New,

        Modified,
    }
}
