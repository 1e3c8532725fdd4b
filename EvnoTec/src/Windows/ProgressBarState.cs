/*
 * Uses explicit values 0 to 3; None, at 0, is the default.
 */
namespace EvnoTec.Windows
{
    [PublicApi]
    public enum ProgressBarState
    {
        None = 0,

        Normal = 1,

        Error = 2,

        Paused = 3
    }
}
