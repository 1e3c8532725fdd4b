using System;
using System.Collections.Specialized;
using System.Xml.Serialization;

using EvnoTec.ZaldeLix.Customization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Collection of individual tool panels.
    /// </summary>
    /// <undocumented/>
    [XmlType]
    public class ToolPanelCollection : MenuGroupItemsCollection
    {
        #region Public properties

        /// <summary>
        /// Iterate through all the aliases for the tool panels and return them in a StringCollection 
        /// </summary>
        /// <returns>a StringCollection of aliases.  </returns>
        /// <anonymous/>
        public StringCollection AllAliases
        {
            get
            {
                // Aliases are upper-cased before the duplicate check, so "tp1" and "TP1" appear
                // once, as "TP1". Null panels and panels without aliases are skipped, and an empty
                // collection yields an empty StringCollection.
                StringCollection allAliases = new StringCollection();
                //loop through each tool panel
                foreach (ToolPanel testTB in List)
                {
                    //if the tool panel is null or does not have any aliases, skip to the next.
                    if (testTB?.Aliases == null)
                        continue;
                    
                    foreach (string alias in testTB.Aliases)
                        if (!allAliases.Contains(alias.ToUpper()))
                            allAliases.Add(alias.ToUpper());
                    
                }
                return allAliases;
            }
        }

        #endregion		// end of public Properties

        #region methods required by parent classes

        //The new methods are for managing the class from the outside
        //the old methods provide the parsing mechanism for this class.
        internal ToolPanelCollection()
            : base(null)
        {
        }

        internal ToolPanelCollection(MenuGroup owner)
            : base(owner)
        {
        }

        internal override void PostProcessCollection(MenuGroup owner)
        {
            // The base class runs first, then each panel with the same owner.
            base.PostProcessCollection(owner);
            foreach (ToolPanel tp in List)
                tp.PostProcess(owner);
        }
        /// <summary>
        /// Return a ToolPanel at a given index or set the ToolPanel at an index
        /// </summary>
        /// <returns>If a getter, returns a ToolPanel</returns>
        /// <undocumented/>
        public ToolPanel this[int index]
        {
            get { return (ToolPanel)List[index]; }
            set { List[index] = value; }
        }

        #endregion

        #region methods required by parent classes

        /// <summary> 
        /// Add a new <see cref="ToolPanel"/> to the collection.
        /// If the tool panel is already in the collection, this method does not add it again.
        /// </summary>
        /// <param name="dbToolPanel">ToolPanel to add</param>
        public void Add(ToolPanel dbToolPanel)
        {
            // While parsing, panels are appended without the Contains check, so the collection
            // keeps what was read, duplicates included. Otherwise adding an instance already
            // present does nothing.
            if (CustomizationSection.IsParsing || !(Contains(dbToolPanel)))
                List.Add(dbToolPanel);
        }


        //will add a toolpanel BEFORE obj.  
        /// <summary>
        /// Add a new toolpanel with the given menu owner.
        /// </summary>
        /// <param name="toolpanel">The tool panel to add</param>
        /// <param name="obj">The menu owner</param>
        /// <undocumented/>
        public bool AddToolPanel(ToolPanel toolpanel, object obj)
        {
            // Inserts before obj when it is in the list. A null or absent obj appends instead.
            // Always returns true.
            int index = -1;
            if (obj != null)
                index = List.IndexOf(obj);

            if ((obj != null) && (index != -1))
                List.Insert(index, toolpanel);
            else
                List.Add(toolpanel);

            return true;
        }


        /// <summary>
        /// Does the collection contain the given object
        /// </summary>
        /// <returns>true if it does contain it, false otherwise.</returns>
        /// <param name="value">item to check for</param>
        public bool Contains(ToolPanel value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// Insert a <see cref="ToolPanel"/> at a given index
        /// </summary>
        /// <param name="index">Index to insert at</param>
        /// <param name="value">tool panel to insert</param>
        public void Insert(int index, ToolPanel value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Find the index of a given <see cref="ToolPanel"/>
        /// </summary>
        /// <returns>The index, -1 if not found</returns>
        /// <param name="value">Item to 'find'</param>
        public int IndexOf(ToolPanel value)
        {
            return List.IndexOf(value);
        }


        /// <summary>
        /// Remove a ToolPanel at the given index
        /// </summary>
        /// <param name="index">Index to remove from</param>
        public void Remove(int index)
        {
            List.RemoveAt(index);
        }

        /// <summary>
        /// Remove a <see cref="ToolPanel"/> from the collection.
        /// </summary>
        /// <param name="dbToolPanel">ToolPanel to remove</param>
        public void Remove(ToolPanel dbToolPanel)
        {
            // Removing a panel that is not in the list does nothing.
            if (List.Contains(dbToolPanel))
                List.Remove(dbToolPanel);
        }

        /// <summary>
        /// Copy items to the given array starting at the given index
        /// </summary>
        /// <param name="array">Array to copy items to</param>
        /// <param name="index">Index to start copying at</param>
        public void CopyTo(ToolPanel[] array, int index)
        {
            List.CopyTo(array, index);
        }

        /// <summary>
        /// Clones the source <see cref="ToolPanel"/>.
        /// Users should not use this method and instead use the overload for 
        /// ToolPanel Clone.  Only to be used by CUI code.
        /// </summary>
        /// <param name="source"> Is a <c>CustomizationElement</c></param> 
        /// <param name="insertBefore"> Is a <c>CustomizationElement</c></param>
        /// <return> Is a <c>CustomizationElement</c></return>
        /// <anonymous/>
        public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore,
                                                   ref ContainerCloneAction action)
        {
            // An insertBefore that is not a ToolPanel becomes null here. A source that is neither
            // a ToolPanel nor a Toolbar, null included, throws InvalidCastException.
            ToolPanel insTbr = insertBefore as ToolPanel;
            ToolPanel tp = source as ToolPanel;

            if (tp == null)
            {
                Toolbar srcTbr = source as Toolbar;
                if (srcTbr != null)
                    return Clone(srcTbr, insTbr, ref action);

                throw new InvalidCastException(@"Invalid type.");
            }

            return Clone(tp, insTbr, ref action);
        }

        /// <summary>
        /// Performs a clone from source to target.
        /// </summary>
        /// <returns>The newly cloned item</returns>
        /// <param name="sourceToolPanel">Source to clone</param>
        /// <param name="insertBefore">Insert before this tool panel</param>
        /// <param name="action">Setting that will determine what to do in the event of duplicates</param>
        public ToolPanel Clone(ToolPanel sourceToolPanel, ToolPanel insertBefore, ref ContainerCloneAction action)
        {
            // All duplicate handling happens in the Toolbar overload.
            return Clone((Toolbar)sourceToolPanel, insertBefore, ref action);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Copies a toolbar into this collection as a tool panel, and returns null for a null
        /// source. A duplicate is a case-insensitive match on the name or, if the name is free, on
        /// any alias. For a duplicate, action decides the outcome: Check throws. Rename copies
        /// under a new name and drops aliases already in use. Replace updates the matching panel in
        /// place, looked up by alias first and then by name.
        /// </summary>
        internal ToolPanel Clone(Toolbar sourceToolbar, ToolPanel insertBefore, ref ContainerCloneAction action)
        {
            if (sourceToolbar == null)
                return null;

            // find the index of the toolpanel to insert BEFORE
            int i = -1;
            // When insertBefore is null or not in the list, i stays -1 and is passed to the
            // ToolPanel constructor unchanged.
            if (insertBefore != null)
                i = IndexOf(insertBefore);

            //determine if the tool panel is there.  Use the name and all aliases
            ToolPanel toolPanel = null;
            string dupAlias = null;
            bool bIsDuplicate = !IsNameFree(sourceToolbar.Name);

            // Aliases are only checked when the name is free. So dupAlias stays null when the name
            // alone collides, and toolPanel holds the first panel owning a matching alias.
            if (sourceToolbar.Aliases != null && !bIsDuplicate && sourceToolbar.Aliases.Count > 0)
            {
                foreach (string a in sourceToolbar.Aliases)
                {
                    toolPanel = FindToolPanelWithAlias(a);
                    if (toolPanel != null)
                    {
                        bIsDuplicate = true;
                        dupAlias = a;
                        break;
                    }
                }
            }
            //If the toolbar is dealing with a duplicate
            if (bIsDuplicate)
            {
                //Check if we want to toss an error if we have a duplicate
                if (action == ContainerCloneAction.Check)
                { //throw exception if we are beginning to try to clone a duplicate alias
                    // dupAlias is null here when the name, not an alias, was the duplicate.
                    throw new DuplicateContainerException(dupAlias);
                }
                //should we try and recover by renaming the new tool panel?
                else if (action == ContainerCloneAction.Rename)
                {
                    //Start suffixing the name with a number in case the
                    //flyout name itself is the problem as in a Flyout05 that
                    //already exists
                    int count = 0;
                    // The counter is appended straight to the name with no separator. For a source
                    // named "Panel" the candidates run "<prefix> Panel", "<prefix> Panel1",
                    // "<prefix> Panel2" and so on.
                    string newName = LocalDbCuiResources.GetString(@"ID_MENU0048") + @" " + sourceToolbar.Name.ToString();

                    //While the name is in use...
                    string newAlias = newName.Trim();
                    newAlias = newAlias.Replace(" ", "_");
                    // Both the name and its alias must be free. The alias is the name trimmed with
                    // spaces turned into underscores, e.g. "<prefix>_Panel1".
                    while (!IsNameFree(newName) || FindToolPanelWithAlias(newAlias) != null)
                    {
                        count++;
                        newName = LocalDbCuiResources.GetString(@"ID_MENU0048") + @" " + sourceToolbar.Name.ToString() + count.ToString(); 
                        newAlias = newName.Trim();
                        newAlias = newAlias.Replace(" ", "_");
                    }

                    //clone the toolbar
                    toolPanel = new ToolPanel(sourceToolbar, Owner, i);

                    //set its name to the modified string
                    toolPanel.Name = newName;
                    // if any aliases are dups, remove them
                    if (toolPanel.Aliases != null)
                        for (int nRemoveAlias = toolPanel.Aliases.Count - 1; nRemoveAlias >= 0; nRemoveAlias -= 1)
                            if (FindToolPanelWithAlias(toolPanel.Aliases[nRemoveAlias]) != null)
                                toolPanel.Aliases.Remove(nRemoveAlias);

                    // since the new toolpanel now has a new name, add an alias for it
                    toolPanel.Aliases?.Add(newAlias);
                }
                else if (action == ContainerCloneAction.Replace)
                {
                    //find the local toolpanel
                    if (toolPanel == null)
                        toolPanel = FindToolPanelWithName(sourceToolbar.Name.ToString());
                    //Replace the values in the local toolpanel
                    if (toolPanel != null)
                        toolPanel.Replace(sourceToolbar);
                }
            }
            else
                //If the toolbar is not dealing with a duplicate, just create the new one.
                toolPanel = new ToolPanel(sourceToolbar, Owner, i);

            //now we can deal with the objects contained within the toolbar
            foreach (object obj in sourceToolbar.ToolbarItems)
            {
                // Each item is copied into toolPanel with index -1. In the Replace case that is
                // the existing panel, so the source items are added alongside its current ones.
                if (obj is ToolbarButton)
                    new ToolbarButton((ToolbarButton)obj, toolPanel, -1);
                if (obj is ToolbarFlyout)
                    new ToolbarFlyout((ToolbarFlyout)obj, toolPanel, -1);
                if (obj is ToolbarControl)
                    new ToolbarControl((ToolbarControl)obj, toolPanel, -1);
            }

            if (toolPanel != null)
                toolPanel.SetIsModified();

            return toolPanel;

        }

        /// <summary>
        /// Given an alias, find the associated tool panel
        /// </summary>
        /// <param name="toolPanelAlias">the alias to find, cannot be null</param>
        /// <returns>the target tool panel, null if not found</returns>
        /// <undocumented/>
        public ToolPanel FindToolPanelWithAlias(string toolPanelAlias)
        {
            // A null alias finds nothing. Matching is case-insensitive, and the first panel in
            // list order wins. Null panels and panels without aliases are skipped.
            if (toolPanelAlias == null)
                return null;
            
            foreach (ToolPanel tp in List)
            {
                if (tp?.Aliases == null)
                    continue;
                
                foreach (string alias in tp.Aliases)
                    if (Util.IsEqualNoCase(alias, toolPanelAlias))
                        return tp;
            }

            return null;
        }


        /// <summary>
        /// Given a toolPanel name, find the associated <see cref="ToolPanel"/> 
        /// </summary>
        /// <param name="toolPanelName">the 'name' of the desired toolpanel</param>
        /// <returns>the target ToolPanel</returns>
        /// <undocumented/>
        public ToolPanel FindToolPanelWithName(string toolPanelName)
        {
            if (toolPanelName == null)
                return null;
            
            foreach (ToolPanel tp in List)
            {
                // Matching is case-insensitive, and the first match in list order is returned.
                if (tp?.Name != null && Util.IsEqualNoCase(tp.Name, toolPanelName))
                    return tp;
            }
            return null;
        }

        /// <summary>
        /// Is a toolpanel name free. Useful for renaming
        /// things and avoiding dups.
        /// </summary>
        /// <param name="toolPanelName">name to find, cannot be null</param>
        /// <returns>true if no tool panel uses the name</returns>
        /// <undocumented/>
        public bool IsNameFree(string toolPanelName)
        {
            // A null name is reported as not free, so callers never take it as usable.
            if (toolPanelName == null)
                return false;
            
            foreach (ToolPanel tp in List)
            {
                if (tp?.Name != null && Util.IsEqualNoCase(tp.Name, toolPanelName))
                    return false;
            }

            return true;
        }

        public string NextName()
        {
            string newName;
            // Tries TOOL_PANEL_1 through TOOL_PANEL_9999 in order and returns the lowest free one,
            // compared case-insensitively. Returns null when all 9999 are taken.
            for (int i = 1; i < 10000; i++)
            {
                newName = @"TOOL_PANEL_" + i;
                if (IsNameFree(newName))
                    return newName;
            }

            return null;
        }
        #endregion
    }

}
