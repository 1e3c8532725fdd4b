/*
 * Five split button behaviors numbered 1 to 5; the drop-down and split pairs each come in a follow
 * and a no-follow form, and SplitFollowStaticText is a fifth. An unset field holds 0, matching
 * none.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true)]
    public enum RibbonSplitButtonBehavior
    {

        [DescriptionAttribute("IDS_DropDownFollow")]
        DropDownFollow = 1,

        [DescriptionAttribute("IDS_DropDownNoFollow")]
        DropDownNoFollow = 2,

        [DescriptionAttribute("IDS_SplitFollow")]
        SplitFollow = 3,

        [DescriptionAttribute("IDS_SplitNoFollow")]
        SplitNoFollow = 4,

        [DescriptionAttribute("IDS_SplitFollowStaticText")]
        SplitFollowStaticText = 5,
    }
}
