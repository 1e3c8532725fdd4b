/*
 * Three resize choices numbered 0 to 2, with Default at 0, so an unset field or a zero read back
 * means Default.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true)]
    public enum RibbonPanelResizeStyle
    {
        [DescriptionAttribute("IDS_CollapseLast")]
        Default = 0,

        [DescriptionAttribute("IDS_Default")]
        NoCollapse = 1,

        [DescriptionAttribute("IDS_NoCollapse")]
        CollapseLast = 2,
    }
}
