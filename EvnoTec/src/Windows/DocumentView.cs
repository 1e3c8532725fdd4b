/*
 * Defines four view sizes numbered 0 to 3, with Icons as the default.
 */
namespace EvnoTec.Windows
{
    public enum DocumentView
    {
        Icons,

        Small,

        Medium,

        Large,
    }
}
