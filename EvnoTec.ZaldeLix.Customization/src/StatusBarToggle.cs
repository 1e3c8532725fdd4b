/*
 * Internal off and on switch, 0 and 1, with lowercase member names used as written.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;

    internal enum StatusBarToggle
    {
        [DescriptionAttribute("IDS_Off")]
        off = 0,

        [DescriptionAttribute("IDS_On")]
        on = 1,
    }
}
