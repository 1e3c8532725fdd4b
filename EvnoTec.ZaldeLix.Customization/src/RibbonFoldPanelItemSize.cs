/*
 * Three item sizes numbered from 1, so the default value 0 of an unset field matches no named
 * member.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true)]
    public enum RibbonFoldPanelItemSize
    {
        [DescriptionAttribute("IDS_Small")]
        Small = 1,

        [DescriptionAttribute("IDS_Medium")]
        Medium = 2,

        [DescriptionAttribute("IDS_Large")]
        Large = 3,

    }
}
