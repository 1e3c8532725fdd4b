/*
 * Image sizes None 0, Standard 1 and Large 3; no member is 2, and no XmlType attribute is applied
 * here.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    public enum RibbonImageSize
    {
        [DescriptionAttribute("None")]
        None = 0,

        [DescriptionAttribute("Standard")]
        Standard = 1,

        [DescriptionAttribute("Large")]
        Large = 3,
    }
}
