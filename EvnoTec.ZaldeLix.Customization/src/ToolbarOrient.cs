/*
 * Toolbar placements, floating 1 then top, bottom, left and right 2 to 5; lowercase names are what
 * XmlSerializer writes, so renaming one changes stored XML.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true)]
    public enum ToolbarOrient
    {
        [DescriptionAttribute("IDS_Floating")]
        floating = 1,

        [DescriptionAttribute("IDS_Top")]
        top = 2,

        [DescriptionAttribute("IDS_Bottom")]
        bottom = 3,

        [DescriptionAttribute("IDS_Left")]
        left = 4,

        [DescriptionAttribute("IDS_Right")]
        right = 5,
    }
}
