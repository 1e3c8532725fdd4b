/*
 * Flags that combine by bitwise OR; LockAll is 7, the three single locks 1, 2 and 4 together.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System;
    using System.Xml.Serialization;

    [XmlTypeAttribute(AnonymousType = true)]
    [Flags]
    public enum RibbonLockModes
    {
        None = 0,

        LockDockedPanels = 1,

        LockFloatingPanels = 2,

        LockTabs = 4,

        LockAll = 7,
    }
}
