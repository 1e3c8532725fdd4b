/*
 * Four auto-hide choices; unnumbered, so None is 0 and TruncatePanelBar is 3.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true)]
    public enum RibbonAutoHideMode
    {
        None,

        HidePanelBar,

        HidePanel,

        TruncatePanelBar,

    }
}
