/*
 * Docked is 1 and Floating 2, so an unset field holding 0 is neither orientation.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true)]
    public enum RibbonPanelOrient
    {
        [DescriptionAttribute("IDS_Docked")]
        Docked = 1,

        [DescriptionAttribute("IDS_Floatingg")]
        Floating = 2,
    }
}
