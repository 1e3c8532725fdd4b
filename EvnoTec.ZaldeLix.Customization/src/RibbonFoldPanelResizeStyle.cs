/*
 * Two resize choices; unnumbered, so None is 0, which is also the value an unset field holds.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true)]
    public enum RibbonFoldPanelResizeStyle
    {
        [DescriptionAttribute("IDS_None")]
        None,

        [DescriptionAttribute("IDS_DoNotResize")]
        DoNotResize,

    }
}
