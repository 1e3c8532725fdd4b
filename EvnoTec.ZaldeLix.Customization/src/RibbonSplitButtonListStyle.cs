/*
 * List styles numbered 1 to 3, from Icon to Descriptive; an unset field holds 0, which matches no
 * member.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true)]
    public enum RibbonSplitButtonListStyle
    {

        [DescriptionAttribute("IDS_Icon")]
        Icon = 1,

        [DescriptionAttribute("IDS_IconText")]
        IconText = 2,

        [DescriptionAttribute("IDS_Descriptive")]
        Descriptive = 3,
    }
}
