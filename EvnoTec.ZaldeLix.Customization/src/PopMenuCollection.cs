using System;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// The pull-down, shortcut and sub-menus of a MenuGroup.
    /// </summary>
    [XmlType]
    public class PopMenuCollection : MenuGroupItemsCollection
    {
        /// <summary>
        /// Get or set the PopMenu at the given index
        /// </summary>
        public new PopMenu this[int index]
        {
            get { return (PopMenu)List[index]; }
            set { List[index] = value; }
        }

        internal PopMenuCollection(MenuGroup owner)
            : base(owner)
        {
        }

        internal override void PostProcessCollection(MenuGroup owner)
        {
            base.PostProcessCollection(owner);
            // The base pass runs first, then each PopMenu is post-processed with this group as
            // owner. Null entries are skipped.
            foreach (PopMenu pop in List)
                pop?.PostProcess(owner);
        }

        /// <summary>
        /// Adds a PopMenu at the end of the collection and returns its index.
        /// </summary>
        public int Add(PopMenu popMenu)
        {
            // Outside parsing, adding a PopMenu that is already in the collection returns its
            // current index and adds nothing. While parsing, every entry is appended as read.
            if (!CustomizationSection.IsParsing && Contains(popMenu))
                return IndexOf(popMenu);
            return List.Add(popMenu);
        }

        public bool Contains(PopMenu value)
        {
            return List.Contains(value);
        }

        public void Insert(int index, PopMenu value)
        {
            List.Insert(index, value);
        }

        public int IndexOf(PopMenu value)
        {
            return List.IndexOf(value);
        }

        public void Remove(int index)
        {
            List.RemoveAt(index);
        }

        public void Remove(PopMenu popMenu)
        {
            if (List.Contains(popMenu))
                List.Remove(popMenu);
        }

        public void CopyTo(PopMenu[] array, int index)
        {
            List.CopyTo(array, index);
        }

        /// <summary>
        /// See the base class method.
        /// </summary>
        public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
        {
            PopMenu sourcePopMenu = source as PopMenu;
            if (sourcePopMenu == null)
                throw new InvalidCastException("Invalid type.");
            return Clone(sourcePopMenu, insertBefore as PopMenu, ref action);
        }

        /// <summary>
        /// Clones a PopMenu with its items into this collection, before another PopMenu or at the end.
        /// </summary>
        /// <param name="sourcePopMenu">PopMenu to clone</param>
        /// <param name="insertBefore">PopMenu before which the clone is inserted, or null</param>
        /// <param name="action">What to do when a PopMenu with the same name or alias exists already:
        /// Check throws, Rename gives the clone a new name and alias, Replace overwrites the existing one.</param>
        /// <exception cref="DuplicateContainerException">If the name or an alias exists and action is Check.</exception>
        /// <returns>The new or overwritten PopMenu</returns>
        public PopMenu Clone(PopMenu sourcePopMenu, PopMenu insertBefore, ref ContainerCloneAction action)
        {
            if (sourcePopMenu == null)
                return null;

            // -1 means no insert position. IndexOf also yields -1 when insertBefore is not in this
            // collection, so that case is treated the same as a null insertBefore.
            int index = -1;
            if (insertBefore != null)
                index = IndexOf(insertBefore);

            PopMenu newPop = null;
            string aliasExisting = null;
            // The name is checked first. Aliases are searched only when the name is free, so on a
            // name clash newPop and aliasExisting stay null.
            bool exists = !IsNameFree(sourcePopMenu.Name);
            if (!exists)
            {
                foreach (string alias in sourcePopMenu.Aliases)
                {
                    // The first source alias found in this collection decides. newPop keeps the
                    // PopMenu that holds it, and Replace overwrites that one.
                    newPop = FindPopWithAlias(alias);
                    if (newPop != null)
                    {
                        exists = true;
                        aliasExisting = alias;
                        break;
                    }
                }
            }

            if (!exists)
                return CloneItems(sourcePopMenu, new PopMenu(sourcePopMenu, Owner, index));

            if (action == ContainerCloneAction.Check)
                throw new DuplicateContainerException(aliasExisting);

            if (action == ContainerCloneAction.Rename)
            {
                // The candidates are the prefix itself, then prefix+"1", prefix+"2" and so on,
                // until one matches no PopMenu name, ignoring case.
                string prefix = LocalDbCuiResources.GetString("ID_MENU0048") + " " + sourcePopMenu.Name;
                string name = prefix;
                int count = 0;
                while (!IsNameFree(name))
                {
                    count++;
                    name = prefix + count.ToString();
                }
                newPop = new PopMenu(sourcePopMenu, Owner, index);
                newPop.Name = name;
                // The clashing aliases are copied, so they are dropped. A source with any aliases
                // gets one fresh alias from its own range, pull-down or shortcut.
                if (newPop.Aliases.Count > 0)
                {
                    newPop.Aliases.Clear();
                    newPop.Aliases.Add(NextAlias(sourcePopMenu.IsShortcut));
                }
                return CloneItems(sourcePopMenu, newPop);
            }

            if (action == ContainerCloneAction.Replace)
            {
                // On a name clash the target is looked up by name here. On an alias clash it is
                // the PopMenu already found with that alias.
                if (newPop == null)
                    newPop = FindPopWithName(sourcePopMenu.Name);
                if (newPop != null)
                {
                    newPop.Replace(sourcePopMenu);
                    CloneItems(sourcePopMenu, newPop);
                }
            }
            return newPop;
        }

        /// <summary>
        /// Clones a sub-menu of another customization section, with its items, at the end of this collection.
        /// </summary>
        internal PopMenu CloneSubMenu(PopMenu sourcePopMenu)
        {
            // This path runs none of the name or alias checks of Clone and always appends at the
            // end.
            return CloneItems(sourcePopMenu, new PopMenu(sourcePopMenu, Owner, -1));
        }

        private static PopMenu CloneItems(PopMenu sourcePopMenu, PopMenu targetPopMenu)
        {
            // Passing a null insertBefore keeps the source order. A sub-menu reference whose
            // sub-menu is missing yields null and is left out of the target.
            foreach (PopMenuItemBase item in sourcePopMenu.PopMenuItems)
                targetPopMenu.PopMenuItems.Clone(item, null);
            // The target is marked modified even when the source has no items.
            targetPopMenu.SetIsModified();
            return targetPopMenu;
        }

        /// <summary>
        /// Checks if no PopMenu in this collection has the given name.
        /// </summary>
        public bool IsNameFree(string popMenuName)
        {
            // A null name counts as taken, so cloning a nameless PopMenu always takes the clash
            // path.
            if (popMenuName == null)
                return false;
            return FindPopWithName(popMenuName) == null;
        }

        /// <summary>
        /// Searches for the PopMenu with a given alias.
        /// </summary>
        /// <returns>The PopMenu, or null if not found.</returns>
        public PopMenu FindPopWithAlias(string popMenuAlias)
        {
            if (popMenuAlias == null)
                return null;
            foreach (PopMenu pop in List)
            {
                if (pop?.Aliases == null)
                    continue;
                foreach (string alias in pop.Aliases)
                {
                    // Aliases match ignoring case, so "pop4" finds a PopMenu holding "POP4".
                    if (Util.IsEqualNoCase(alias, popMenuAlias))
                        return pop;
                }
            }
            return null;
        }

        private PopMenu FindPopWithName(string popMenuName)
        {
            foreach (PopMenu pop in List)
            {
                // Matching ignores case and skips null entries and PopMenus without a name.
                if (pop?.Name != null && Util.IsEqualNoCase(pop.Name, popMenuName))
                    return pop;
            }
            return null;
        }

        /// <summary>
        /// First free alias POPn: n from 1 to 499 for a pull-down menu, from 500 to 998 for a shortcut menu.
        /// </summary>
        /// <param name="shortcut">true for a shortcut menu</param>
        /// <returns>The alias, or null if the range is used up.</returns>
        public string NextAlias(bool shortcut)
        {
            // The two ranges are searched independently. With POP1 to POP3 taken, a pull-down gets
            // "POP4", while a shortcut still starts at "POP500".
            int last = shortcut ? 998 : 499;
            for (int number = shortcut ? 500 : 1; number <= last; number++)
            {
                if (FindPopWithAlias("POP" + number.ToString()) == null)
                    return "POP" + number.ToString();
            }
            return null;
        }
    }
}
