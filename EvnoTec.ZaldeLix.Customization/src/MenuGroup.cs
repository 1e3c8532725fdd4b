/*
 * Holds one customization group's named collections of menus, toolbars, shortcuts, panels and
 * macros, each kept under a string key in the base class's typed stores and reached through a
 * property that casts it back. Constructors fill every store with an empty collection owned by
 * this group, and PostProcess does the same after parsing for any store left null, then hands each
 * collection back this group as its owner. A bit array records which kinds of item changed, and
 * renaming the group is passed on to the customization file and to event listeners.
 * MenuGroupItemsCollection keeps the unique-ID table and owner links in step as items come and go,
 * and MenuMacro wraps a list of Macro records whose first entry is the one in use.
 */
using System;
using System.Collections.Specialized;
using System.Collections;
using System.Xml.Serialization;


namespace EvnoTec.ZaldeLix.Customization
{
    /// <exclude />
    [XmlType]
    public class MenuGroup : ElementBase
    {
        /// <exclude />
        public MacroGroupCollection MacroGroups
        {
            // Each getter casts the value stored under its key; a key holds null until
            // ConstructorGuts or PostProcess assigns a collection.
            get { return (MacroGroupCollection)ValueForMacroGroupCollection["mMacroGroups"]; }
        }

        /// <exclude />
        public AcceleratorCollection Accelerators
        {
            get { return (AcceleratorCollection)ValueForAcceleratorCollection["mAccelerators"]; }
        }

        /// <exclude />
        public TemporaryOverrideCollection TemporaryOverrides
        {
            get { return (TemporaryOverrideCollection)ValueForTemporaryOverrideCollection["mTemporaryOverrides"]; }
        }

        /// <exclude />
        public MouseButtonGroupCollection MouseButtons
        {
            get { return (MouseButtonGroupCollection)ValueForMouseButtonGroupCollection["mMouseButtons"]; }
        }

        /// <exclude />
        public DigitizerButtonGroupCollection DigitizerButtons
        {
            get { return (DigitizerButtonGroupCollection)ValueForDigitizerButtonGroupCollection["mDigitizerButtons"]; }
        }

        /// <exclude />
        public PopMenuCollection PopMenus
        {
            get { return (PopMenuCollection)ValueForPopMenuCollection["mPopMenus"]; }
        }

        /// <exclude />
        public ToolbarCollection Toolbars
        {
            get { return (ToolbarCollection)ValueForToolbarCollection["mToolbars"]; }
        }

        /// <exclude />
        public QuickAccessToolbarCollection QuickAccessToolbars
        {
            get { return (QuickAccessToolbarCollection)ValueForQuickAccessToolbarCollection["mQatToolbars"]; }
        }

        /// <exclude />
        public ScreenMenuCollection ScreenMenus
        {
            get { return (ScreenMenuCollection)ValueForScreenMenuCollection["mScreenMenus"]; }
        }

        /// <exclude />
        public ImageMenuCollection ImageMenus
        {
            get { return (ImageMenuCollection)ValueForImageMenuCollection["mImageMenus"]; }
        }

        /// <exclude />
        public TabletMenuCollection TabletMenus
        {
            get { return (TabletMenuCollection)ValueForTabletMenuCollection["mTabletMenus"]; }
        }

        /// <exclude />
        public LspFileCollection LspFiles
        {
            get { return (LspFileCollection)ValueForLspFileCollection["mLspFiles"]; }
        }

        /// <exclude />
        public ObjectTypeCollection QuickPropertiesObjectTypes
        {
            get { return (ObjectTypeCollection)ValueForObjectTypeCollection["mQuickPropertiesObjectTypes"]; }
        }

        /// <exclude />
        public ObjectTypeCollection RolloverTooltipObjectTypes
        {
            // Shares the ObjectTypeCollection store with QuickPropertiesObjectTypes and is told
            // apart only by its key.
            get { return (ObjectTypeCollection)ValueForObjectTypeCollection["mRolloverTooltipObjectTypes"]; }
        }

        /// <exclude />
        public DoubleClickCollection DoubleClickActions
        {
            get { return (DoubleClickCollection)ValueForDoubleClickCollection["mDoubleclickActions"]; }
        }

        /// <exclude />
        public ToolPanelCollection  ToolPanels    { 
            // This store and the ribbon root's store hand back their value without a cast.
            get { return ValueForToolPanelCollection["mToolpanels"]; }
        }

        /// <exclude />
        internal PanelSetCollection PanelSets
        {
            get { return (PanelSetCollection)ValueForPanelSetCollection["mPanelSets"]; }
        }

        /// <exclude />
        public RibbonRoot RibbonRoot
        {
            get { return ValueForRibbonRoot["mRibbonRoot"]; }
        }

        // Dashboard is going to have only one panel
        /// <exclude />
        public PanelSet DashboardPanelSet
        {
            get
            {
                // The dashboard uses the first panel set; with no panel sets this yields null,
                // which PostProcess checks before it creates one.
                if (PanelSets.Count > 0) return PanelSets[0]; else return null;
            }
        }

        /// <summary>
        /// Name of Group (case insensitive)
        /// </summary>
        [XmlAttribute(DataType = "ID")]
        public string Name
        {
            get
            {
                // The stored name keeps the case it was given, but readers always get it
                // upper-cased, so "Acad" is read back as "ACAD".
                if (Str["mName"] == null) return null;
                return Str["mName"].ToUpper();
            }
            set
            {
                // The comparison uses the stored, un-upper-cased text, so setting "ACAD" over a
                // stored "Acad" still counts as a change and goes on.
                if (Str["mName"] == value) return;
                // Spaces are rejected only once the group is attached to a section and no file is
                // being parsed, so a name read from a file or given before attaching is not
                // checked here.
                if (Parent != null && !CustomizationSection.IsParsing &&
                    value != null && value.IndexOf(" ") != -1)
                {
                    throw new System.ArgumentOutOfRangeException("Name", value, LocalDbCuiResources.GetString("ERROR_MenuGroup_Name_Cannot_Contain_Spaces"));
                }
                // The old name is read through the getter, so listeners and UpdateMenuGroupName
                // get it upper-cased.
                string oldName = Name;
                Str["mName"] = value;
                // Listeners are told only on a real rename: not while parsing, and not when either
                // the old or the new name is null, so a first naming or a clearing stays silent.
                if (!CustomizationSection.IsParsing && oldName != null && Str["mName"] != null)
                {
                    // The file update runs before the event, so handlers see the customization
                    // file already carrying the new name; the change is then flagged under the
                    // macro-group bit.
                    GetCUI()?.UpdateMenuGroupName(oldName, Name, false);
                    FireMenuGroupNameChanged(oldName);
                    SetModifiedItems(ItemsCollection.MacroGroups);
                }
            }
        }

        /// <exclude />
        public string DisplayName
        {
            get { return Str["mDisplayname"]; }
            set
            {
                // Unlike Name, a display name is stored with no check and no event; outside
                // parsing only the macro-group modified bit is set.
                Str["mDisplayname"] = value;
                if (!CustomizationSection.IsParsing)
                    SetModifiedItems(ItemsCollection.MacroGroups);
            }
        }
        /// <exclude />
        public enum ItemsCollection
        {
            /// <exclude />
            Accelerators,
            /// <exclude />
            DashboardPanelSets,
            /// <exclude />
            DashboardToolPanels,
            /// <exclude />
            DigitizerButtons,
            /// <exclude />
            DoubleClickActions,
            /// <exclude />
            ImageMenus,
            /// <exclude />
            MacroGroups,
            /// <exclude />
            MouseButtons,
            /// <exclude />
            QuickPropertiesObjectTypes,
            /// <exclude />
            RolloverTooltipObjectTypes,
            /// <exclude />
            PopMenus,
            /// <exclude />
            RibbonRoot,
            /// <exclude />
            ScreenMenus,
            /// <exclude />
            TabletMenus,
            /// <exclude />
            TemporaryOverrides,
            /// <exclude />
            Toolbars,
            /// <exclude />
            QuickAccessToobars,
            /// <exclude />
            LspFile,
        }

        /// <exclude />
        public bool AnyModified
        {
            get
            {
                // No bit array means nothing has been flagged since creation, because the array is
                // made only by SetModifiedItems.
                if (ValueForBitArray["mModifiedItems"] == null) return false;

                // Returns true as soon as any bit is set, for example after
                // SetModifiedItems(Toolbars) alone.
                foreach (bool val in ValueForBitArray["mModifiedItems"])
                    if (val) return true;

                return false;                
            }
        }

        /// <exclude />
        [XmlIgnore]
        internal CustomizationSection Parent
        {
            // Yields null when the base parent is not a CustomizationSection, which
            // SetModifiedItems and the Name setter depend on.
            get { return base.Parent as CustomizationSection; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// Parameterless form with no parent and no name, used where the object is built first and
        /// filled later, such as by parsing.
        /// </summary>
        internal MenuGroup()
            : base(null)
        {
            ConstructorGuts();
        }
        internal MenuGroup(CustomizationSection parent)
            : this(null, parent)
        {
        }
        /// <summary>
        /// The name is set before the collections exist; with a parent and outside parsing a name
        /// containing a space throws here, and since the old name is null no rename is reported.
        /// </summary>
        internal MenuGroup(string name, CustomizationSection parent)
            : base(parent)
        {
            Name = name;
            ConstructorGuts();
        }

        /// <summary>
        /// Gives every store a fresh, empty collection owned by this group, so after construction
        /// none of the typed getters return null.
        /// </summary>
        private void ConstructorGuts()
        {
            ValueForMacroGroupCollection["mMacroGroups"] = new MacroGroupCollection(this);
            ValueForAcceleratorCollection["mAccelerators"] = new AcceleratorCollection(this);
            ValueForTemporaryOverrideCollection["mTemporaryOverrides"] = new TemporaryOverrideCollection(this);
            // Mouse and digitizer button collections are told their prefix when made; PostProcess
            // sets these prefixes again on collections read from a file.
            ValueForMouseButtonGroupCollection["mMouseButtons"] = new MouseButtonGroupCollection(this, BUTTONPREFIX.AUX);
            ValueForDigitizerButtonGroupCollection["mDigitizerButtons"] = new DigitizerButtonGroupCollection(this, BUTTONPREFIX.BUTTONS);
            ValueForPopMenuCollection["mPopMenus"] = new PopMenuCollection(this);
            ValueForToolbarCollection["mToolbars"] = new ToolbarCollection(this);
            ValueForQuickAccessToolbarCollection["mQatToolbars"] = new QuickAccessToolbarCollection(this);
            ValueForScreenMenuCollection["mScreenMenus"] = new ScreenMenuCollection(this);
            ValueForImageMenuCollection["mImageMenus"] = new ImageMenuCollection(this);
            ValueForTabletMenuCollection["mTabletMenus"] = new TabletMenuCollection(this);
            ValueForLspFileCollection["mLspFiles"] = new LspFileCollection(this);
            // The two object-type collections differ only in this flag: false for quick
            // properties, true for rollover tooltips.
            ValueForObjectTypeCollection["mQuickPropertiesObjectTypes"] = new ObjectTypeCollection(this, false);
            ValueForObjectTypeCollection["mRolloverTooltipObjectTypes"] = new ObjectTypeCollection(this, true);
            ValueForDoubleClickCollection["mDoubleclickActions"] = new DoubleClickCollection(this);
            ValueForToolPanelCollection["mToolpanels"] = new ToolPanelCollection(this);
            ValueForPanelSetCollection["mPanelSets"] = new PanelSetCollection(this);
            ValueForRibbonRoot["mRibbonRoot"] = new RibbonRoot(this);
        }

        /// <exclude />
        public MacroGroup FindMacroGroup(string groupName)
        {
            // Returns the first macro group whose Name equals groupName with a plain ==
            // comparison, or null when there is none or the collection is missing.
            if (MacroGroups != null)
            {
                // Search through each of our menu groups and see if it has a matching name
                foreach (MacroGroup macGroup in MacroGroups)
                {
                    if (macGroup != null && macGroup.Name == groupName)
                        return macGroup;
                }
            }

            return null;
        }

        /// <exclude />
        public event MenuGroupNameChangedEventHandler MenuGroupNameChanged;

        /// <summary>
        /// Raises the rename event with the pre-change name; the group itself, already holding the
        /// new name, is the sender.
        /// </summary>
        internal void FireMenuGroupNameChanged(string oldName)
        {
            if (MenuGroupNameChanged != null)
                MenuGroupNameChanged(this, new MenuGroupNameChangedEventArgs(oldName));
        }

        /// <exclude />
        public event MacroNameChangedEventHandler MacroNameChanged;

        /// <exclude />
        public void FireMacroNameChanged(Macro macro, string oldMacroName)
        {
            // Public so that code outside the group can report a macro rename through this group's
            // event.
            if (MacroNameChanged != null)
                MacroNameChanged(this, new MacroNameChangedEventArgs(macro, oldMacroName));
        }

        /// <exclude />
        public event ShortcutKeyChangedEventHandler ShortcutKeyChanged;

        internal void FireShortcutKeyChanged(IShortcutKeyCombo shortcutKey, ShortcutKeyChangeAction action)
        {
            if (ShortcutKeyChanged != null)
                ShortcutKeyChanged(this, new ShortcutKeyChangedEventArgs(shortcutKey, action));
        }

        /// <exclude />
        public event DoubleClickDxfNameChangedEventHandler DoubleClickDxfNameChanged;

        /// <exclude />
        public void FireDoubleClickDxfNameChanged(DoubleClickAction doubleClickAction, string oldActionName)
        {
            // Unlike the other raisers here, the double-click action itself is passed as the
            // sender.
            if (DoubleClickDxfNameChanged != null)
                DoubleClickDxfNameChanged(doubleClickAction, new DoubleClickDxfNameChangedEventArgs(doubleClickAction, oldActionName));
        }

        /// <exclude />        
        public void SetModifiedItems(ItemsCollection ic)
        {
            // The array is created on first use with 20 bits, all false; IsModified and
            // AnyModified treat a missing array as all false.
            if (ValueForBitArray["mModifiedItems"] == null)
                ValueForBitArray["mModifiedItems"] = new System.Collections.BitArray(20, false);

            // The enum value is used directly as the bit index, so MacroGroups sets bit 6.
            ValueForBitArray["mModifiedItems"][(int)ic] = true;

            //if this modified list has changed(Ie, the toolbars get added or removed), force us to rebuild the MNR
            if (ic == ItemsCollection.Toolbars)
            {
                // Only a toolbar change asks the parent section to rebuild; every call goes on to
                // raise the section's modified event.
                Parent.SetMNRRebuildRequired();
            }

            this.CustomizationSection.FireModifiedEvent();
        }

        /// <exclude />
        public bool IsModified(ItemsCollection ic)
        {
            // Reads the bit for one kind of item, giving false while no array has been created.
            return ValueForBitArray["mModifiedItems"] == null ? false : ValueForBitArray["mModifiedItems"][(int)ic];
        }

        /// <exclude />
        internal void ClearModifiedItems()
        {
            // Clears the bits but keeps the array, then raises the section's modified event even
            // when there was no array to clear.
            if (ValueForBitArray["mModifiedItems"] != null)
                ValueForBitArray["mModifiedItems"].SetAll(false);

            this.CustomizationSection.FireModifiedEvent();
        }

        /// <summary>
        /// Runs after the group is read from a file: each store that reading left null gets an
        /// empty collection, and every collection is then given this group as owner through its
        /// post-processing call.
        /// </summary>
        internal override void PostProcess(ElementBase cs)
        {
            base.PostProcess((CustomizationSection)cs);

            //
            // initialize all of the collections to at least the empty collections
            //
            if (MacroGroups == null)
            {
                // With no macro groups read, a new collection is made and a macro group named
                // after this group is created with this group as owner; the local variable is not
                // read again.
                ValueForMacroGroupCollection["mMacroGroups"] = new MacroGroupCollection(this);

                MacroGroup miscMacroGroup = new MacroGroup(Name, CustomizationSection.IsBldEnv(), this);
            }
            else
            {
                foreach (MacroGroup macGroup in MacroGroups)
                {
                    // Macro groups that were read are post-processed one by one with this group as
                    // parent.
                    macGroup.PostProcess(this);
                }
            }

            if (Accelerators == null)
            {
                ValueForAcceleratorCollection["mAccelerators"] = new AcceleratorCollection(this);
            }

            // The null checks after each assignment cannot fail, since a missing collection has
            // just been replaced.
            if (Accelerators != null)
                Accelerators.PostProcessCollection(this);

            if (TemporaryOverrides == null)
            {
                ValueForTemporaryOverrideCollection["mTemporaryOverrides"] = new TemporaryOverrideCollection(this);
            }

            if (TemporaryOverrides != null)
                TemporaryOverrides.PostProcessCollection(this);

            if (MouseButtons == null)
            {
                ValueForMouseButtonGroupCollection["mMouseButtons"] = new MouseButtonGroupCollection(this, BUTTONPREFIX.AUX);
            }
            else
            {
                // Reset the InternalPrefix; ensures file upgraders won't ever have
                // to set this value.
                MouseButtons.InternalPrefix = BUTTONPREFIX.AUX;
            }

            if (MouseButtons != null)
                MouseButtons.PostProcessCollection(this);

            if (DigitizerButtons == null)
            {
                ValueForDigitizerButtonGroupCollection["mDigitizerButtons"] = new DigitizerButtonGroupCollection(this, BUTTONPREFIX.BUTTONS);
            }
            else
            {
                // Reset the InternalPrefix; ensures file upgraders won't ever have
                // to set this value.
                DigitizerButtons.InternalPrefix = BUTTONPREFIX.BUTTONS;
            }

            if (DigitizerButtons != null)
                DigitizerButtons.PostProcessCollection(this);

            if (PopMenus == null)
            {
                ValueForPopMenuCollection["mPopMenus"] = new PopMenuCollection(this);
            }

            if (PopMenus != null)
                PopMenus.PostProcessCollection(this);

            if (Toolbars == null)
            {
                ValueForToolbarCollection["mToolbars"] = new ToolbarCollection(this);
            }

            if (Toolbars != null)
                Toolbars.PostProcessCollection(this);
            
            if (ToolPanels == null)
            {
                ValueForToolPanelCollection["mToolpanels"] = new ToolPanelCollection(this);
            }

            if (ToolPanels != null)
                ToolPanels.PostProcessCollection(this);

            if (PanelSets == null)
            {
                ValueForPanelSetCollection["mPanelSets"] = new PanelSetCollection(this);
            }
            // When there is no dashboard panel set and the group has a section, one is made with
            // this group as owner; creating it marks the section modified, so a section that was
            // clean before is made clean again.
            if (DashboardPanelSet == null && this.CustomizationSection != null)
            {
                // Avoid setting the IsModified flag for something treated as blank on save.
                bool oldModified = this.CustomizationSection.IsModified;
                PanelSet dashboardPanelSet = new PanelSet(this);
                if (!oldModified)
                    this.CustomizationSection.makeClean();
            }
            
            if (PanelSets != null)
                PanelSets.PostProcessCollection(this);
           
            // The ribbon root is accessed through its store key, not the property, and is
            // post-processed in every case.
            if (ValueForRibbonRoot["mRibbonRoot"] == null)
            {
                ValueForRibbonRoot["mRibbonRoot"] = new RibbonRoot(this);
            }
            ValueForRibbonRoot["mRibbonRoot"].PostProcess(this);

            if (QuickAccessToolbars == null)
            {
                ValueForQuickAccessToolbarCollection["mQatToolbars"] = new QuickAccessToolbarCollection(this);
            }
            // From here on collections are post-processed with no null check, because each was
            // just replaced when missing.
            QuickAccessToolbars.PostProcessCollection(this);

            if (ScreenMenus == null)
            {
                ValueForScreenMenuCollection["mScreenMenus"] = new ScreenMenuCollection(this);
            }
            ScreenMenus.PostProcessCollection(this);

            if (ImageMenus == null)
            {
                ValueForImageMenuCollection["mImageMenus"] = new ImageMenuCollection(this);
            }
            ImageMenus.PostProcessCollection(this);

            if (TabletMenus == null)
            {
                ValueForTabletMenuCollection["mTabletMenus"] = new TabletMenuCollection(this);
            }
            TabletMenus.PostProcessCollection(this);

            if (LspFiles == null)
            {
                ValueForLspFileCollection["mLspFiles"] = new LspFileCollection(this);
            }
            LspFiles.PostProcessCollection(this);

            if (DoubleClickActions == null)
            {
                ValueForDoubleClickCollection["mDoubleclickActions"] = new DoubleClickCollection(this);
            }
            DoubleClickActions.PostProcessCollection(this);

            if (QuickPropertiesObjectTypes == null)
            {
                ValueForObjectTypeCollection["mQuickPropertiesObjectTypes"] = new ObjectTypeCollection(this, false);
            }
            // The object-type collections are post-processed through their keys, which hold the
            // same objects the two properties return.
            ValueForObjectTypeCollection["mQuickPropertiesObjectTypes"].PostProcessCollection(this);

            if (RolloverTooltipObjectTypes == null)
            {
                ValueForObjectTypeCollection["mRolloverTooltipObjectTypes"] = new ObjectTypeCollection(this, true);
            }
            ValueForObjectTypeCollection["mRolloverTooltipObjectTypes"].PostProcessCollection(this);

            // Last step: removes the first '&' from the main macro name of every menu macro,
            // skipping null items and nameless macros.
            if (MacroGroups != null)
            {
                foreach (MacroGroup macGrp in MacroGroups)
                {
                    foreach (MenuMacro macItem in macGrp.MenuMacros)
                    {
                        // Check that the item isn't null
                        if (macItem == null) 
                            continue;

                        if (macItem.macro == null || macItem.macro.Name == null) continue;
                        String macname = macItem.macro.Name;
                        // For "&Open" the index is 0 and the name becomes "Open"; "A&B&C" becomes
                        // "AB&C", since only the first one is removed.
                        int t = macname.IndexOf("&");
                        if (t != -1)
                        {
                            // Remove the first ampersand
                            macname = macname.Remove(t,1);
                            // A name that was only "&" would become empty, so it is left
                            // unchanged.
                            if (macname.Length > 0)
                                macItem.macro.Name = macname;
                        }
                    }
                }
            }
        }
    }

    /// <exclude />
    public class MenuGroupItemsCollection : CollectionDataMgd
    {

        /// <exclude />
        public CustomizationElement this[int index]
        {
            // Items are cast to CustomizationElement on read; an item of another type throws here.
            get { return (CustomizationElement)List[index]; }
        }

        /// <exclude />
        public MenuGroup Owner
        {
            get
            {
                // The owner is kept through a WeakReference, so this collection does not keep its
                // group alive and Owner can turn null once the group is collected.
                if (ValueForWeakReference["mOwner"] == null)
                    return null;
                else
                    return ValueForWeakReference["mOwner"].Target as MenuGroup;
            }
            set
            {
                // The first assignment creates the weak reference and later ones retarget it, so
                // setting null keeps the wrapper and only clears its target.
                if (ValueForWeakReference["mOwner"] == null)
                {
                    ValueForWeakReference["mOwner"] = new WeakReference(value);
                }
                else
                {
                    ValueForWeakReference["mOwner"].Target = value;
                }
            }
        }

        internal MenuGroupItemsCollection(MenuGroup owner)
        {
            Owner = owner;
        }

        protected override void OnClear()
        {
            // Every item's ID is dropped from the UID table before the base clear runs, while the
            // items are still in the list.
            foreach (object obj in this.List)
            {
                RemoveReferences(obj);
            }
            base.OnClear();
        }

        protected override void OnRemoveComplete(int index, object obj)
        {
            // Removal counts as a change only outside parsing, but the removed item's ID leaves
            // the UID table in both cases.
            if (!CustomizationSection.IsParsing)
            {
                OnModified();
            }
            RemoveReferences(obj);
        }

        protected override void OnSetComplete(int index, object objOld, object objNew)
        {
            // Replacing an item is handled as dropping the old one's ID and then running the
            // insert logic for the new one.
            RemoveReferences(objOld);
            OnInsertComplete(index, objNew);
        }

        /// <summary>
        /// Removes the element's ID from the owning section's UID table; it does nothing when the
        /// owner, its section or the table is missing or the object is not a CustomizationElement.
        /// </summary>
        protected virtual void RemoveReferences(object obj)
        {
            if (Owner != null)
            {
                CustomizationElement ce = obj as CustomizationElement;
                if (ce != null)
                {
                    if (Owner.CustomizationSection != null)
                    {
                        if (Owner.CustomizationSection.UIDTable != null)
                            Owner.CustomizationSection.UIDTable.Remove(ce.ElementID);
                    }
                }
            }
        }

        /// <exclude />
        internal virtual void PostProcessCollection(MenuGroup owner)
        {
            // Called from MenuGroup.PostProcess, so collections read from a file point back to
            // their group.
            Owner = owner;
        }


        /// <exclude />
        public virtual int IndexOf(string elementId)
        {
            // Returns the position of the first element whose ElementID matches through
            // Util.IsEqualNoCase, or -1 for a null or empty ID or when nothing matches.
            if (List == null || String.IsNullOrEmpty(elementId)) return -1;

            int cnt = List.Count;
            for (int x = 0; x < cnt; ++x)
            {
                // Items that are not CustomizationElements are compared as a null ID, which cannot
                // match, since empty IDs were rejected above.
                CustomizationElement custEl = List[x] as CustomizationElement;
                if (Util.IsEqualNoCase(custEl != null ? custEl.ElementID : null, elementId))
                    return x;
            }
            return -1;
        }

        /// <summary>
        /// Sets the modified flag.
        /// Sets Owner reference of the item to be added.
        /// Re-assigns the element ID when the item is not the one registered under it.
        /// </summary>
        protected override void OnInsertComplete(int idx, object obj)
        {
            // While parsing, an insert changes nothing, so parent links and IDs are set later by
            // PostProcess.
            if (CustomizationSection.IsParsing)
                return;

            // If there's no Owner, there's nothing to do. 
            if (Owner == null)
                return;

            OnModified();

            // The inserted object is re-parented to this collection's owner group before its ID is
            // checked.
            ElementBase el = obj as ElementBase;
            if (el != null)
                el.Parent = Owner;

            CustomizationElement customEl = obj as CustomizationElement;
            if (customEl != null)
            {
                CustomizationElement tmp = null;

                // The element's ID is looked up in the customization file; if that ID leads to a
                // different object, or there is no file, the ID is written back through its own
                // setter.
                CustWrap cuiFile = Owner.GetCUI();
                if (cuiFile != null)
                {
                    tmp = cuiFile.getMenuObj(customEl.ElementID) as CustomizationElement;
                }

                if (tmp != customEl)
                {
                    customEl.ElementID = customEl.ElementID;
                }
            }
        }

        /// <summary>
        /// Sets the modified flag.
        /// </summary>
        protected virtual void OnModified()
        {
            // The collection marks itself changed through its first element, so with an empty list
            // or no owner nothing is marked.
            if (Owner != null && List != null && List.Count > 0 && List[0] != null && (List[0] is ElementBase))
                ((ElementBase)List[0]).SetIsModified();
        }

        /// <exclude />
        public virtual CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
        {
            // The base version always returns null without using its arguments.
            return null;
        }

        /// <summary>
        /// Moves items within this group collection.
        /// </summary>
        /// <param name="tabItemInsertBefore"></param>
        /// <param name="movedItems"></param>
        public void MoveItems(object tabItemInsertBefore, ArrayList movedItems)
        {
            // A target that is not in this list stops the move before anything changes; a null
            // target means moving to the end.
            if (tabItemInsertBefore != null && List.IndexOf(tabItemInsertBefore) < 0)
                return;

            // Moved items are gathered in a temporary collection with the same owner; adding to it
            // runs its insert handler, which can re-parent the item and mark the owner modified.
            MenuGroupItemsCollection mgic = new MenuGroupItemsCollection(Owner);
            int insertionPoint = tabItemInsertBefore == null ? -1 : this.List.IndexOf(tabItemInsertBefore);

            // For each of the selected items, remove from own list, and
            // add to new list of 'moved items'
            foreach (object movedItem in movedItems)
            {
                CustomizationElement elt = movedItem as CustomizationElement;
                if (elt != null)
                {
                    // Each removal before the target moves the target one place left, so the
                    // insert position is lowered to keep pointing at it.
                    int removedAt = this.List.IndexOf(elt);
                    mgic.List.Add(elt);
                    this.List.Remove(elt);
                    // For [A,B,C,D] moving A and C before D: the target starts at 3, removing A
                    // (at 0) makes it 2, removing C (at 1) makes it 1, leaving [B,D].
                    if (removedAt >= 0 && removedAt < insertionPoint)
                        insertionPoint--;
                }
            }

            // With no target the items go to the end, using the count after removal.
            insertionPoint = tabItemInsertBefore == null ? this.Count : insertionPoint;

            // Insert the collected moved items back into this group..
            foreach (CustomizationElement elt in mgic)
            {
                // Items go back in the order given in movedItems, each one after the previous, so
                // the example gives [B,A,C,D]; an item not in the list before is also inserted.
                List.Insert(insertionPoint++, elt);
            }
        }
    }

    // ----------------------------------------------------------------------------
    //
    // MenuMacro
    // 
    /// <exclude />
    [XmlType]
    public class MenuMacro : CustomizationElement
    {
        /// <exclude />
        [XmlElement("Macro", typeof(Macro))]
        public MacroCollection Macros { get; set; } = new MacroCollection();  // Note: normally only 1, except for user/citizen mods

        /// <exclude />
        public string UserData
        {
            get { return Str["mUserData"]; }
            set
            {
                // Setting the same value again is ignored so the revision is not bumped
                // needlessly.
                if (Str["mUserData"] == value)
                    return;

                Str["mUserData"] = value;
                UpdateRevision();
            }
        }
        /// <exclude />
        [XmlIgnore]
        public Macro macro
        {
            // This is the main macro.
            get
            {
                // Always the first record; throws when the list is empty.
                Macro mac = Macros[0];
                return mac;
            }
        }

        /// <exclude />
        [XmlIgnore]
        public MacroGroup Parent
        {
            // The parent is cast to MacroGroup; a parent of another type throws here.
            get { return (MacroGroup)(base.Parent); }
            set { base.Parent = value; }
        }

        internal MenuMacro()
            : base(null)
        {
        }

        /// <exclude />
        public MenuMacro(MacroGroup parent, string name, string command, string tag)
            : this(parent, name, command, tag, null, MacroType.Any, null, null, null)
        {
        }

        /// <exclude />
        public MenuMacro(MacroGroup parent, string name, string command, string tag, MacroType macroType)
            : this(parent, name, command, tag, null, macroType, null, null, null)
        {
        }

        internal MenuMacro(MacroGroup parent, string name, string command, string tag, string helpStr, MacroType mType, string smlImage, string lgImage, string labelID)
            : base(parent)
        {
            // Without a tag the element keeps whatever ID the base constructor gave it.
            if (tag != null)
                ElementID = tag;

            // A single macro record is built from the given fields and becomes the main macro; the
            // menu macro is then registered with its parent group.
            Macro mac = new Macro(name, command, helpStr, mType, smlImage, lgImage, labelID, this);
            Macros.Add(mac);
            Parent.AddMacro(this);
        }

        /// <exclude />
        public MenuMacro(MenuMacro menuMacIn, MacroGroup parent, bool DeepClone)
            : base(parent)
        {
            // With a null source this yields an empty menu macro, yet it is still registered with
            // the parent.
            if (menuMacIn != null)
            {
                if (ElementID != menuMacIn.ElementID)
                    ElementID = menuMacIn.ElementID;

                // A deep clone copies every macro record, keeping both records of a modified
                // macro; otherwise only the main one is copied.
                if (DeepClone)
                {
                    foreach (Macro smc in menuMacIn.Macros)
                    {
                        Macro newMac = new Macro(smc, this);
                        Macros.Add(newMac);
                    }
                }
                else
                {
                    Macro newMac = new Macro(menuMacIn.macro, this);
                    Macros.Add(newMac);
                }

                // User data goes through its setter, which bumps the revision when the value
                // differs.
                UserData = menuMacIn.UserData;
            }

            Parent.AddMacro(this);
        }

        /// <summary>
        /// Adds the main macro's properties and an ElementID property that is read-only for class-Z
        /// items outside the build environment, or whenever the section is read-only.
        /// </summary>
        private void addProperties(IPropertyBag bag)
        {
            macro.addProperties(bag, true, false);

            string internalIDDesc = String.Format(LocalDbCuiResources.GetString("PROP_Description_UID"), LocalDbCuiResources.GetString("NAME_MenuMacro"));
            bool bReadOnly = (isCitizenZ() && !CustomizationSection.IsBldEnv()) || CustomizationSection.ReadOnly;
            bag.AddProperty(this, "ElementID", LocalDbCuiResources.GetString("PROP_Name_UID"), typeof(System.String), Util.PROP_CAT_Advanced, internalIDDesc, ElementID, bReadOnly);
        }
        /// <exclude />
        [System.Diagnostics.Conditional("DEBUG")]
        internal void AssertConsistency()
        {
            // Only runs in DEBUG builds; the loops pair every record with every other one and have
            // empty bodies.
            foreach (Macro mac in Macros)
            {
                foreach (Macro mac2 in Macros)
                {
                }
            }
        }

        // Sanitation

        /// <exclude />
        public bool Replace(MenuMacro newMac)
        {
            // Returns true without copying when either side has no main macro; otherwise copies
            // name, command, help, type and both images into this menu macro's main record and
            // returns true.
            if (macro == null || newMac == null || newMac.macro == null)
                return true;

            macro.Name = newMac.macro.Name;
            macro.Command = newMac.macro.Command;
            macro.HelpString = newMac.macro.HelpString;
            macro.type = newMac.macro.type;
            macro.SmallImage = newMac.macro.SmallImage;
            macro.LargeImage = newMac.macro.LargeImage;
            return true;
        }

        /// <summary>
        /// Hands the rename to every non-null macro record, not just the main one.
        /// </summary>
        internal void RenameMenuGroup(string oldGroupName, string newGroupName)
        {
            // rename all commands with the old menu group name
            foreach (Macro mac in Macros)
            {
                if (mac != null)
                {
                    mac.RenameMenuGroup(oldGroupName, newGroupName);
                }
            }
        }
        /// <summary>
        /// Collects the small and large image paths of every record that Util.IsImagePath accepts,
        /// skipping empty values and paths StringArrayUtilities.Contains already finds in the list.
        /// </summary>
        internal void FindImages(StringCollection images)
        {
            foreach (Macro mac in Macros)
            {
                if (!Util.IsEmpty(mac.SmallImage) && Util.IsImagePath(mac.SmallImage))
                {
                    if (!StringArrayUtilities.Contains(images, mac.SmallImage, true))
                        images.Add(mac.SmallImage);
                }

                if (!Util.IsEmpty(mac.LargeImage) && Util.IsImagePath(mac.LargeImage))
                {
                    if (!StringArrayUtilities.Contains(images, mac.LargeImage, true))
                        images.Add(mac.LargeImage);
                }
            }

        }
        /// <exclude />
        public bool isCitizenZ()
        {
            // A menu macro with no parent is never class Z or class A.
            return Parent == null ? false : Parent.IsClassZ();
        }

        /// <exclude />
        public bool isCitizenA()
        {
            return Parent == null ? false : Parent.IsClassA();
        }

        /// <exclude />
        public bool isModified()
        {
            // True only when there are exactly two records: one macro or three count as
            // unmodified.
            return !(Macros == null || Macros.Count != 2);
        }

        /// <exclude />
        public bool isUserSource()
        {
            // Any item that is not class Z, including one with no parent, counts as user source.
            return !isCitizenZ();
        }

        /// <summary>
        /// Fills only the blank fields of the main macro from the given values and leaves set ones
        /// alone; the type is taken only while still Any, and the result is always true.
        /// </summary>
        internal bool Merge(string name, string helpString, MacroType type, string smlImage, string lrgImage)
        {
            // partner files are supposed to be "parallel" or "compatible"
            // so no need to check the contents thereof...
            if (macro.Name == null || macro.Name.Length == 0)
                if (name != null) macro.Name = name;
            if (macro.HelpString == null || macro.HelpString.Length == 0)
                macro.HelpString = helpString;

            if (macro.type == MacroType.Any && type != MacroType.Any)
                macro.type = type;

            if (Util.IsEmpty(macro.SmallImage))
                macro.SmallImage = smlImage;

            if (Util.IsEmpty(macro.LargeImage))
                macro.LargeImage = lrgImage;

            return true;
        }

        internal override void PostProcess(ElementBase macGrp)
        {
            // Post-processes each non-null macro record with this menu macro as its parent.
            base.PostProcess((MacroGroup)macGrp);

            foreach (Macro mac in Macros)
            {
                if (mac != null)
                    mac.PostProcess(this);
            }
        }

        /// <exclude />
        public override void FillPropertyBag(IPropertyBag propBag)
        {
            if (propBag == null)
                return;
            
            // The display name property is bound to the main macro object, not to this element, so
            // edits go straight to the macro.
            bool bReadOnly = CustomizationSection.ReadOnly;
            propBag.AddProperty(macro, "Name", LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"), typeof(System.String), Util.PROP_CAT_Macro, LocalDbCuiResources.GetString("ZcUd_MenuMacro_PropCommandName_Description"), macro.Name, bReadOnly);
            macro.addProperties(propBag, true, false);

            String elID = LocalDbCuiResources.GetString("ZcUd_MenuMacro_PropElementID_Description");
            // The ElementID property is read-only under the same rule addProperties uses.
            bool bReadOnlyElID = (isCitizenZ() && !CustomizationSection.IsBldEnv()) || CustomizationSection.ReadOnly;
            propBag.AddProperty(this, "ElementID", LocalDbCuiResources.GetString("ZcUd_PropElementID_DisplayName"), typeof(System.String), Util.PROP_CAT_Advanced, elID, ElementID, bReadOnlyElID);

            addInternalUseProperties(propBag);
        }

        /// <exclude />
        public void duplicateMe(Macro mac)
        {
            // Copies a record only when it belongs to this menu macro and the section is not in
            // the build environment.
            if (mac == null || Macros == null) return;

            if (Macros.Contains(mac) && !CustomizationSection.IsBldEnv())
            {
                // A copy is made when the record has no user change yet or is the only one, so a
                // second record can take the user's edits; the existing record's revision is
                // bumped first.
                if (!mac.UserModified() ||
                    Macros.Count == 1)
                {
                    // create duplicate from current userified macro, instead of from Citizen source
                    Macro newMac = new Macro(mac, this, true);   // create a REAL DUPLICATE of the current macro
                    mac.UpdateRevision();

                    if (mac.CompatibilityRevision != null)
                        mac.CompatibilityRevision.SerializedUserVersion = CustomizationSection.IsBldEnv() ? 0 : 1;

                    // After this the menu macro normally holds two records, which is what
                    // isModified and ResetToDefault test for.
                    Macros.Add(newMac);   // duplicate was in Citizen version, so duplicate it with current
                    return;
                }
            }

            // other conditions, or if macro was already modified, just update it.
            mac.UpdateRevision();
        }
        internal override string GetUIDPrefix()
        {
            // Element IDs made for menu macros start with "ID_MM" followed by the user prefix.
            return "ID_MM" + UserPrefix();
        }

        /// <exclude />
        public void ResetToDefault()
        {
            // Only class-Z items can be reset; anything else returns with no change and no
            // modified mark.
            if (!isCitizenZ() || Macros == null) return;	// must be in Citizen Z to Reset

            int macrosCount = Macros.Count;

            // With two records the first is the user copy: it is killed and removed, and the
            // remaining record is reported as renamed from the user copy's name.
            if (macrosCount == 2)
            {
                // This is a user value (not Stack Z)
                // if only 2 records follow this logic
                string oldName = Macros[0].Name;   
                macro?.Kill();
                Macros.Remove(0);
                // The event goes through the parent group's parent; when either parent is missing
                // the event is skipped.
                Parent?.Parent?.FireMacroNameChanged(Macros[0], oldName);
            }

            // 1 in Stack Z means empty or no user values for this item.
            SetIsModified();
        }

        // Overriden to not do anything for now.
        /// <exclude />
        public override void SetRevision()
        {
        }
    }

    /// <exclude />
    public class MenuMacroCollection : CollectionBase
    {
        /// <exclude />
        public MenuMacroCollection()
        {
        }

        /// <exclude />
        public MenuMacro this[int index]
        {
            get
            {
                // Items are cast to MenuMacro on read; any other type throws here.
                return ((MenuMacro)List[index]);
            }

            set
            {
                List[index] = value;
            }
        }

        /// <exclude />
        public ArrayList AllTags
        {
            get
            {
                // Gathers the tags of each item's main macro, keeping one copy of each and sorting
                // the result with ArrayList.Sort; items with no main macro or no tags are skipped.
                ArrayList retval = new ArrayList();
                foreach (MenuMacro mact in List)
                {
                    if (mact != null && mact.macro != null && mact.macro.Tags != null)
                    {
                        foreach (string s in mact.macro.Tags)
                        {
                            if (!retval.Contains(s))
                                retval.Add(s);
                        }
                    }
                }
                retval.Sort();
                return retval;
            }
        }

        protected override void OnClear()
        {
            foreach (object obj in this.List)
            {
                RemoveReferences(obj);
            }
            base.OnClear();
        }

        /// <summary>
        /// The section is reached through the first item, so nothing is removed when the list is
        /// empty, as it is after its last item has been removed.
        /// </summary>
        protected void RemoveReferences(object obj)
        {            
            CustomizationElement ce = obj as CustomizationElement;
            if (List.Count > 0)
            {
                this[0].CustomizationSection.UIDTable.Remove(ce != null ? ce.ElementID : null);
            }
        }

        /// <exclude />
		public void Add(MenuMacro dbMenuMacro)
        {
            // Duplicates are refused except while parsing, when items are added unchecked.
            if (CustomizationSection.IsParsing || !this.Contains(dbMenuMacro))
                List.Add(dbMenuMacro);
        }

        /// <exclude />
		public bool Contains(MenuMacro value)
        {
            return (List.Contains(value));
        }

        /// <exclude />
		public void CopyTo(MenuMacro[] array, int index)
        {
            List.CopyTo(array, index);
        }

        /// <exclude />
		public int IndexOf(MenuMacro item)
        {
            return (List.IndexOf(item));
        }

        /// <exclude />
		public int IndexOf(string macroID)
        {
            // Walks the list until an item's ElementID matches through Util.IsEqualNoCase;
            // reaching the end gives -1.
            int macCount = List.Count;
            int i = 0;

            while(i < macCount)
            {
                MenuMacro mac = List[i] as MenuMacro;
                if (Util.IsEqualNoCase(mac != null ? mac.ElementID : null, macroID))
                    break;
                ++i;
            }

            if (i >= macCount)
                i = -1;

            return i;
        }

        /// <exclude />
		public void Remove(int index)
        {
            List.RemoveAt(index);
        }

        /// <exclude />
        public void Remove(MenuMacro element)
        {
            // A missing element is ignored rather than passed on to List.Remove.
            if (List.Contains(element))
                List.Remove(element);
        }

        /// <exclude />
		public void Insert(int index, MenuMacro value)
        {
            List.Insert(index, value);
        }

        protected override void OnInsertComplete(int idx, object obj)
        {
            // While parsing an insert does nothing; otherwise the element's ID is looked up in the
            // customization file found through the first item, and the result is not kept.
            if (CustomizationSection.IsParsing)
                return;

            CustomizationElement customEl = obj as CustomizationElement;
            if (customEl != null)
            {
                CustomizationElement tmp = null;
                if (List.Count > 0)
                {
                    tmp = this[0].GetCUI()?.getMenuObj(customEl.ElementID) as CustomizationElement;
                }
            }
        }

        protected override void OnRemoveComplete(int idx, object o)
        {
            // UID cleanup on removal runs only outside parsing, and only while items remain in the
            // list.
            if (!CustomizationSection.IsParsing)
            {
                RemoveReferences(o);
            }
        }
    }
}
