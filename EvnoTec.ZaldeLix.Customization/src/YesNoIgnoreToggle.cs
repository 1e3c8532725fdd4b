/*
 * Three-way choice, no 0, yes 1, ignore 2, with lowercase names that XmlSerializer writes as
 * given.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true)]
    public enum YesNoIgnoreToggle
    {
        [DescriptionAttribute("IDS_No")]
        no = 0,

        [DescriptionAttribute("IDS_Yes")]
        yes = 1,

        [DescriptionAttribute("IDS_Ignore")]
        ignore = 2,
    }
}
