using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Collection of panels owned by a panel set.
    /// </summary>
    public class PanelCollection : CustomizationCollection
    {
        #region Properties
        /// <summary>
        /// Null when the base owner is not a PanelSet.
        /// </summary>
        protected PanelSet Owner
        {
            get { return base.Owner as PanelSet; }
        }

        /// <summary>
        /// Panel element at the given index.
        /// </summary>
        public Panel this[int index]
        {
            // Returns null instead of throwing if the slot holds something other than a Panel.
            get { return List[index] as Panel; }
            // Goes through List, so OnValidate rejects non-Panel values.
            set { List[index] = value; }
        }

        /// <summary>
        /// Return all aliases of all Panel elements, upper case only.
        /// </summary>
        public StringCollection AllAliases
        {
            get
            {
                // Distinct aliases of every panel, upper-cased before the duplicate test. For
                // example, panels with aliases "a", "A" and "b" give "A", "B".
                StringCollection all = new StringCollection();

                foreach (Panel panel in List)
                    foreach (string alias in panel.Aliases)
                        if (!all.Contains(alias.ToUpper()))
                            all.Add(alias.ToUpper());

                return all;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        internal PanelCollection(CustomizationElement owner)
            : base(owner)
        {
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Override base OnValidate method
        /// </summary>
        protected override void OnValidate(object value)
        {
            base.OnValidate(value);

            // Null is rejected here as well, because null is not a Panel.
            if (!(value is Panel))
                throw new InvalidCastException("Invalid type.");
        }
        #endregion

        #region IEnumerable interface
        /// <summary>
        /// Adds an Panel to the collection.
        /// </summary>
        /// <param name="Panel">An Panel object to add.</param>
        public void Add(Panel panel)
        {
            // First check if already added.  If we are parsing it
            // is OK because sometimes we add before we parse
            if (!CustomizationSection.IsParsing && Contains(panel))
                return;

            // The index passed is the append position, which equals the current count before the
            // add.
            OnInsert(List.Count, panel);
            List.Add(panel);
        }

        /// <summary>
        /// Check whether the specified Panel already exists in the collection.
        /// </summary>
        /// <param name="value">Panel object to check.</param>
        /// <returns>true if that Panel exists in the collection, false otherwise</returns>
        public bool Contains(Panel value)
        {
            // Matches by Panel equality, not by name or alias.
            return (List.Contains(value));
        }

        /// <summary>
        /// Inserts an Panel into the collection at a specific index.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="Panel">An Panel object to add.</param>
        public void Insert(int index, Panel value)
        {
            // Unlike Add, there is no duplicate check here.
            List.Insert(index, value);
        }

        /// <summary>
        /// Find the given Panel within the collection.
        /// </summary>
        /// <param name="value">Panel object to find.</param>
        /// <returns>
        /// Index of the given Panel value, if not found -1 (as spec'ied by IList interface)
        /// </returns>
        public int IndexOf(Panel value)
        {
            return (List.IndexOf(value));
        }

        /// <summary>
        /// Removes the Panel at the specified index in the collection
        /// </summary>
        /// <param name="index"></param>
        public void Remove(int index)
        {
            // Throws ArgumentOutOfRangeException for an index outside the list.
            List.RemoveAt(index);
        }

        /// <summary>
        /// Removes the specified Panel from the collection.  If the Panel does not exist in the collection, no action is taken.
        /// </summary>
        /// <param name="element">The Panel to remove from the collection</param>
        public void Remove(Panel element)
        {
            // The Contains guard keeps CollectionBase from throwing ArgumentException for a
            // missing panel.
            if (List.Contains(element))
                List.Remove(element);
        }

        /// <summary>
        /// Copies the elements of the colleciton to an array.
        /// </summary>
        /// <param name="array">Array to copy to.</param>
        /// <param name="index">Index where to start copying.</param>
        public void CopyTo(Panel[] array, int index)
        {
            List.CopyTo(array, index);
        }

        /// <summary>
        /// Clones a Panel into this PanelCollection.  Name and alias
        /// collisions are handled according to the given action.
        /// If insertBefore = null, the clone is added to to end of collection
        /// </summary>
        public Panel Clone(Panel sourcePanel, Panel insertBefore, ref ContainerCloneAction action)
        {
            #region Parameter checking
            // An incomplete source yields null and does not mark the collection modified.
            if ((sourcePanel == null) ||
                (sourcePanel.Aliases == null) ||
                (sourcePanel.Name == null))
            {
                return null;
            }
            #endregion

            #region Clone hit detection
            // First, determine if source panel is already in collection
            // Compare name since name cannot be cloned
            int index = -1;
            // Stays -1 when insertBefore is null or not in this collection, and is passed on as
            // the position for the new Panel.
            if (insertBefore != null)
                index = IndexOf(insertBefore);

            Panel clone = null;
            string colliding = null;

            // ok, check aliases within the panelset
            bool isCollision = !IsNameFree(sourcePanel.Name);

            // Aliases are checked only when the name is free. On a name collision, clone and
            // colliding both stay null.
            if (!isCollision && (sourcePanel.Aliases.Count > 0))
            {
                // Check by alias also.
                foreach (string alias in sourcePanel.Aliases)
                {
                    // On an alias hit, clone holds the existing owner of that alias, and the
                    // Replace branch reuses it.
                    clone = FindPanelWithAlias(alias);
                    if (clone != null)
                    {
                        isCollision = true;
                        colliding = alias;
                        break;
                    }
                }
            }

            #endregion

            #region Collision management
            // With an action other than Check, Rename or Replace, the result is the
            // alias-colliding panel unchanged, or null on a name collision.
            if (isCollision)
            {
                if (action == ContainerCloneAction.Check)
                {
                    // colliding is null when the collision came from the name, not an alias.
                    throw new DuplicateContainerException(colliding);
                }
                else if (action == ContainerCloneAction.Rename)
                {
                    int idx = 0;

                    // With resource text P and source name Layers, this tries "P Layers" with
                    // alias "P_Layers", then "P Layers1" with "P_Layers1", "P Layers2", and so on.
                    string cloneName = LocalDbCuiResources.GetString("ID_MENU0048") + " " + sourcePanel.Name.ToString();
                    string cloneAlias = cloneName.Trim();
                    cloneAlias = cloneAlias.Replace(" ", "_");

                    // Loops until both the name and the derived alias are unused. The counter is
                    // appended without a space.
                    while (!IsNameFree(cloneName) || (FindPanelWithAlias(cloneAlias) != null))
                    {
                        idx++;
                        cloneName = LocalDbCuiResources.GetString("ID_MENU0048") + " " + sourcePanel.Name.ToString() + idx.ToString();
                        cloneAlias = cloneName.Trim();
                        cloneAlias = cloneAlias.Replace(" ", "_");
                    }

                    clone = new Panel(Owner, sourcePanel, index);
                    clone.Name = cloneName;

                    // Remove any conflicting aliases
                    if (clone.Aliases != null)
                    {
                        // Walks backwards so that removing an entry does not shift the entries
                        // still to be checked.
                        for (int i = clone.Aliases.Count - 1; i >= 0; i--)
                        {
                            if (FindPanelWithAlias(clone.Aliases[i]) != null)
                                clone.Aliases.Remove(i);
                        }
                    }

                    // now set our one, unique, alias
                    clone.Aliases?.Add(cloneAlias);
                }
                else if (action == ContainerCloneAction.Replace)
                {
                    // Null here means the collision was by name, so the target is looked up by
                    // name.
                    if (clone == null)
                    {
                        clone = FindPanelWithName(sourcePanel.Name.ToString());
                    }

                    // Overwrites the existing panel in place. No new panel is created.
                    clone?.Replace(sourcePanel);
                }
            }
            else
            {
                clone = new Panel(Owner, sourcePanel, index);
            }
            #endregion

            // Only a produced or replaced panel marks the collection modified.
            if (clone != null)
            {
                OnModified();
            }
            return clone;
        }

        /// <summary>
        /// Determines if the name is free or taken by a Panel.
        /// If taken, it does not mean the name cannot be used,
        /// it only means that this Name is not unique.
        /// </summary>
        public bool IsNameFree(string panelName)
        {
            // A null name is never reported as free.
            if (panelName == null)
            {
                return false;
            }
            
            foreach (Panel current in List)
            {
                // Comparison ignores case and skips null entries and unnamed panels.
                if ((current?.Name != null) && Util.IsEqualNoCase(current.Name, panelName))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Finds a Panel with a given alias. Returns null if no Panel matches
        /// the given alias.
        /// </summary>
        public Panel FindPanelWithAlias(string panelAlias)
        {
            if (panelAlias == null)
            {
                return null;
            }

            // Returns the first panel in list order whose alias matches, ignoring case.
            foreach (Panel current in List)
            {
                if (current?.Aliases != null)
                {
                    foreach (string currentAlias in current.Aliases)
                    {
                        if (Util.IsEqualNoCase(currentAlias, panelAlias))
                            return current;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a Panel with a given name.  Does not match aliases.
        /// Returns null of no panel matches the given name.
        /// </summary>
        public Panel FindPanelWithName(string panelName)
        {
            if (panelName == null)
            {
                return null;
            }

            foreach (Panel panel in List)
            {
                // Case-insensitive name match. Aliases are not considered.
                if ((panel?.Name != null) && Util.IsEqualNoCase(panel.Name, panelName))
                    return panel;
            }
            return null;
        }
        #endregion
    }
}
