/*
 * Hide 0 and show 1; the lowercase names are the text XmlSerializer writes and reads.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true)]
    public enum ToolbarVisible
    {
        [DescriptionAttribute("IDS_Hide")]
        hide = 0,

        [DescriptionAttribute("IDS_Show")]
        show = 1,
    }
}
