using System;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// The items of a PopMenu: PopMenuItem and PopMenuRef elements.
    /// </summary>
    public class PopMenuItemCollection : CustomizationCollection
    {
        protected new PopMenu Owner => base.Owner as PopMenu;

        /// <summary>
        /// Get or set the item at the given index
        /// </summary>
        public new PopMenuItemBase this[int index]
        {
            get { return (PopMenuItemBase)List[index]; }
            set { List[index] = value; }
        }

        internal PopMenuItemCollection(PopMenu owner)
            : base(owner)
        {
        }

        protected override void OnValidate(object value)
        {
            base.OnValidate(value);
            // The base validation runs first. Only PopMenuItem and PopMenuRef style items are
            // admitted after it.
            if (!(value is PopMenuItemBase))
                throw new InvalidCastException("Invalid type.");
        }

        /// <summary>
        /// Adds an item at the end of the collection and returns its index.
        /// </summary>
        public int Add(PopMenuItemBase item)
        {
            // Outside parsing, an item already present keeps its place and its index is returned.
            if (!CustomizationSection.IsParsing && Contains(item))
                return IndexOf(item);
            return List.Add(item);
        }

        public bool Contains(PopMenuItemBase value)
        {
            return List.Contains(value);
        }

        public void Insert(int index, PopMenuItemBase value)
        {
            List.Insert(index, value);
        }

        public int IndexOf(PopMenuItemBase value)
        {
            return List.IndexOf(value);
        }

        public void Remove(int index)
        {
            List.RemoveAt(index);
        }

        public void Remove(PopMenuItemBase element)
        {
            if (List.Contains(element))
                List.Remove(element);
        }

        public void CopyTo(PopMenuItemBase[] array, int index)
        {
            List.CopyTo(array, index);
        }

        /// <summary>
        /// Clones an item into this collection before another item, or at the end.
        /// A reference to a sub-menu of another customization section brings a clone of that sub-menu along.
        /// </summary>
        /// <returns>The new item, or null for a reference whose sub-menu does not exist</returns>
        public PopMenuItemBase Clone(PopMenuItemBase sourceItem, PopMenuItemBase insertBefore)
        {
            int index = -1;
            if (insertBefore != null)
                index = IndexOf(insertBefore);

            PopMenuItem sourceMenuItem = sourceItem as PopMenuItem;
            if (sourceMenuItem != null)
                return new PopMenuItem(sourceMenuItem, Owner, index);

            PopMenuRef sourceRef = sourceItem as PopMenuRef;
            if (sourceRef == null)
                throw new InvalidCastException("Invalid type.");

            // The sub-menu is looked up in the section of the source reference, not in this one.
            PopMenu subMenu = sourceRef.CustomizationSection?.getPopMenu(sourceRef.MenuReference);
            // A sub-menu from another section is cloned into this owner's menu group. One from the
            // same section is referenced as it is.
            if (subMenu != null && subMenu.CustomizationSection != Owner?.CustomizationSection)
                subMenu = Owner?.Parent?.PopMenus?.CloneSubMenu(subMenu);
            // No item is created when the sub-menu is missing or there is no menu group to clone
            // it into.
            if (subMenu == null)
                return null;
            return new PopMenuRef(subMenu, Owner, index);
        }
    }
}
