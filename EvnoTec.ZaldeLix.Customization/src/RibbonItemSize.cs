/*
 * Internal size choice numbered 1 to 3; an unset field holds 0, which matches no member, and
 * descriptions are plain words.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true)]
    internal enum RibbonItemSize
    {
        [DescriptionAttribute("Standard")]
        Standard = 1,

        [DescriptionAttribute("Medium")]
        Medium = 2,

        [DescriptionAttribute("Large")]
        Large = 3,
    }
}
