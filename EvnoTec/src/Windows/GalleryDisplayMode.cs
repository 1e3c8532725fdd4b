/*
 * Defines four display modes numbered 0 to 3, with Window as the default.
 */
using System.Windows.Threading;

namespace EvnoTec.Windows
{
    [PublicApi]
    public enum GalleryDisplayMode
    {
        Window,

        ComboBox,

        LargeButton,

        StandardButton
    }
}
