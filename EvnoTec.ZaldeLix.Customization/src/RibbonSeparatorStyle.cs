/*
 * Line is 1 and Spacer 2; an unset field holds 0, which names neither separator style.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true)]
    public enum RibbonSeparatorStyle
    {
        [DescriptionAttribute("IDS_Line")]
        Line = 1,

        [DescriptionAttribute("IDS_Spacer")]
        Spacer = 2,

    }
}
