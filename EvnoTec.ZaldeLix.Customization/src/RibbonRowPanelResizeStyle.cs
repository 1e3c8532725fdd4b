/*
 * Five row panel resize choices, unnumbered, so None is 0 and DoNotResize 4; inserting a member in
 * the middle would shift the numbers of every later one.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true)]
    public enum RibbonRowPanelResizeStyle
    {

        [DescriptionAttribute("IDS_None")]
        None,

        [DescriptionAttribute("IDS_NeverHideText")]
        NeverHideText,

        [DescriptionAttribute("IDS_NeverWrap")]
        NeverWrap,

        [DescriptionAttribute("IDS_NeverShrink")]
        NeverShrink,

        [DescriptionAttribute("IDS_DoNotResize")]
        DoNotResize,
    }
}
