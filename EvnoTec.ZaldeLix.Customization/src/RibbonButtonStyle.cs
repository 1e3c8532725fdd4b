/*
 * Five ribbon button layouts numbered 0 to 4; each member carries a DescriptionAttribute string,
 * so code that reads descriptions gets that text rather than the member name, while XML
 * serialization writes the member name.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true)]
    public enum RibbonButtonStyle
    {
        [DescriptionAttribute("IDS_LargeWithText")]
        LargeWithText = 0,

        [DescriptionAttribute("IDS_LargeWithHorizontalText")]
        LargeWithHorizontalText = 1,

        [DescriptionAttribute("IDS_LargeWithoutText")]
        LargeWithoutText = 2,

        [DescriptionAttribute("IDS_SmallWithText")] 
        SmallWithText = 3,

        [DescriptionAttribute("IDS_SmallWithoutText")]
        SmallWithoutText = 4,
    }
}
