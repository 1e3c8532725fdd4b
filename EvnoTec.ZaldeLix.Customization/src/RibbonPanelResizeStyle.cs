/*
 * Names three ribbon panel resize behaviours, each with a description key; missing-doc warnings
 * are off.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true)]
    public enum RibbonPanelResizeStyle
    {
        /// <summary>
        /// Zero makes this the value of any unset field.
        /// </summary>
        [DescriptionAttribute("IDS_Default")]
        Default = 0,

        [DescriptionAttribute("IDS_NoCollapse")]
        NoCollapse = 1,

        [DescriptionAttribute("IDS_CollapseLast")]
        CollapseLast = 2,
    }
}
