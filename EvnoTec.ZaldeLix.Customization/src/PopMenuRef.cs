using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// An item of a PopMenu that opens another PopMenu as its sub-menu.
    /// </summary>
    [XmlType]
    public class PopMenuRef : PopMenuItemBase
    {
        /// <summary>
        /// ElementID of the PopMenu shown as sub-menu.
        /// </summary>
        [XmlAttribute("pUID")]
        public string MenuReference
        {
            get { return Str["mPopMenuRefMenuReference"]; }
            set
            {
                // An unchanged id returns early without a revision bump.
                if (Str["mPopMenuRefMenuReference"] == value)
                    return;
                Str["mPopMenuRefMenuReference"] = value;
                UpdateRevision();
            }
        }

        internal PopMenuRef()
            : base(null)
        {
        }

        /// <summary>
        /// Creates a reference to a sub-menu and inserts it into the parent at the index,
        /// or at the end when the index is -1.
        /// </summary>
        /// <param name="subMenu">PopMenu shown as sub-menu</param>
        /// <param name="parent">PopMenu that holds the reference</param>
        /// <param name="index">Insert position</param>
        public PopMenuRef(PopMenu subMenu, PopMenu parent, int index)
            : base(parent)
        {
            // This writes Str directly, so construction causes no revision bump. A null subMenu
            // leaves the reference null.
            Str["mPopMenuRefMenuReference"] = subMenu?.ElementID;
            InsertInParent(index);
        }

        internal override string GetUIDPrefix()
        {
            // The ID_PMR prefix keeps generated ids of sub-menu references apart from those of
            // menu items, which use ID_PMI.
            return "ID_PMR" + UserPrefix();
        }
    }
}
