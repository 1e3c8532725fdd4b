using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Common base of the items of a PopMenu: menu items and references to sub-menus.
    /// </summary>
    public abstract class PopMenuItemBase : CustomizationElement
    {
        /// <summary>
        /// PopMenu that holds this item
        /// </summary>
        [XmlIgnore]
        public new PopMenu Parent
        {
            get { return (PopMenu)base.Parent; }
            set { base.Parent = value; }
        }

        internal PopMenuItemBase(PopMenu parent)
            : base((ElementBase)parent)
        {
        }

        /// <summary>
        /// Inserts this item into the parent's item collection.
        /// </summary>
        protected void InsertInParent(int index)
        {
            // Without a parent or an item collection, the item stays detached.
            if (Parent?.PopMenuItems == null)
                return;
            // Any index outside 0..Count-1, including -1 and Count itself, appends.
            if (index > -1 && index < Parent.PopMenuItems.Count)
                Parent.PopMenuItems.Insert(index, this);
            else
                Parent.PopMenuItems.Add(this);
        }
    }
}
