using System;

using EvnoTec.ZaldeLix.Customization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Collection of individual Toolbar buttons.  This collection can contain buttons, flyouts and controls.
    /// </summary>
    public class ToolbarItemCollection : CustomizationCollection
    {
        #region Public properties

        /// <summary>
        /// Get or set a <see cref="ToolbarItemBase"/> at the given index
        /// </summary>
        /// <param name="index"> the index for the item</param>
        /// <value>Is a <c>ToolbarItemBase</c>
        /// </value>
        /// <anonymous/>
        public ToolbarItemBase this[int index]
        {
            // OnValidate admits only ToolbarItemBase values, so this cast holds for items that
            // went through validation.
            get { return (ToolbarItemBase)List[index]; }
            set { List[index] = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Default constructor for a ToolbarItemCollection
        /// </summary>
        /// <param name="owner">The parent of this collection</param>
        /// <undocumented/>
        public ToolbarItemCollection(CustomizationElement owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Is an item a valid member of the collection
        /// </summary>
        /// <param name="value"> </param>
        /// <undocumented/>
        protected override void OnValidate(object value)
        {
            base.OnValidate(value);
            // Base validation runs first. Any other type is then rejected with
            // InvalidCastException.
            if (!(value is ToolbarItemBase))
                throw new InvalidCastException("Invalid type.");
        }

        /// <summary>
        /// Inserts a <see cref="ToolbarItemBase"/> at the end of the collection
        /// </summary>
        /// <param name="dbToolbarItem">Item to insert</param>
        public void Add(ToolbarItemBase dbToolbarItem)
        {
            //don't add duplicates
            if (!CustomizationSection.IsParsing)
                if (Contains(dbToolbarItem))
                    return;

            // The duplicate check is skipped while parsing, so duplicates read in are kept.
            // OnInsert runs before the add, with the index the item will take.
            OnInsert(List.Count, dbToolbarItem);
            List.Add(dbToolbarItem);
        }


        /// <summary>
        /// Does the collection contain the given <see cref="ToolbarItemBase"/>
        /// </summary>
        /// <returns>true if it contains it, false otherwise</returns>
        /// <param name="value">Item to check for</param>
        public bool Contains(ToolbarItemBase value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// Insert a <see cref="ToolbarItemBase"/> at a given position in the collection
        /// </summary>
        /// <param name="index">Index to insert at</param>
        /// <param name="value">Item to insert</param>
        public void Insert(int index, ToolbarItemBase value)
        {
            // Unlike Add, this does no duplicate check.
            List.Insert(index, value);
        }

        /// <summary>
        /// Return the index of a given <see cref="ToolbarItemBase"/> if it is in the collection
        /// </summary>
        /// <returns>Index of item</returns>
        /// <param name="value">item to check for</param>
        public int IndexOf(ToolbarItemBase value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Remove a <see cref="ToolbarItemBase"/> at a given index
        /// </summary>
        /// <param name="index">Index to remove from</param>
        public void Remove(int index)
        {
            // An out-of-range index throws.
            List.RemoveAt(index);
        }

        /// <summary>
        /// Remove a <see cref="ToolbarItemBase"/> if it is in the collection.
        /// </summary>
        /// <param name="element">Element to remove</param>
        public void Remove(ToolbarItemBase element)
        {
            // Removing an item that is not present does nothing.
            if (List.Contains(element))
                List.Remove(element);
        }

        /// <summary>
        /// Copy items to the given array starting at the given index.
        /// </summary>
        /// <param name="array">Array to copy to</param>
        /// <param name="index">Index to start at</param>
        public void CopyTo(ToolbarItemBase[] array, int index)
        {
            List.CopyTo(array, index);
        }

        /// <summary>
        /// Clone a <see cref="ToolbarItemBase"/> to a given destination
        /// </summary>
        /// <returns>The newly cloned item</returns>
        /// <param name="sourceMenuItem">Toolbar item to clone</param>
        /// <param name="insertBefore">item to insert in front of</param>
        public ToolbarItemBase Clone(ToolbarItemBase sourceMenuItem, ToolbarItemBase insertBefore)
        {
            // -1 means no position, and it is also what IndexOf gives when insertBefore is not in
            // the collection.
            int i = -1;
            ToolbarItemBase tbItem = null;

            if (insertBefore != null)
                i = IndexOf(insertBefore);

            // Types are tested in this order and the first match wins. Any other type yields null.
            if (sourceMenuItem is ToolbarButton)
                tbItem = new ToolbarButton((ToolbarButton)sourceMenuItem, (Toolbar)Owner, i);
            else
                if (sourceMenuItem is ToolbarFlyout)
                    tbItem = new ToolbarFlyout((ToolbarFlyout)sourceMenuItem, (Toolbar)Owner, i);
            else
                    if (sourceMenuItem is ToolbarControl)
                tbItem = new ToolbarControl((ToolbarControl)sourceMenuItem, (Toolbar)Owner, i);

            // OnModified fires only when a clone was made. Unsupported types return null silently.
            if (tbItem != null)
                OnModified();

            return tbItem;
        }

        #endregion
    }
}
