/*
 * Three tab choices 0 to 2: add only, merge only, or merge or add; AddTabOnly is 0, the unset
 * default.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true)]
    public enum TabWorkspaceBehavior
    {
        [DescriptionAttribute("IDS_AddTabOnly")]
        AddTabOnly = 0,

        [DescriptionAttribute("IDS_MergeTabOnly")]
        MergeTabOnly = 1,

        [DescriptionAttribute("IDS_MergeOrAddTab")]
        MergeOrAddTab = 2,
    }
}
