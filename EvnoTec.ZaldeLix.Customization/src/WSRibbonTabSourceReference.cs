namespace EvnoTec.ZaldeLix.Customization
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Xml.Serialization;

    /// <summary>
    /// Workspace reference to a ribbon tab source and its panels
    /// </summary>
    [XmlType, XmlRoot(IsNullable = false)]
    public class WSRibbonTabSourceReference : CustomizationElement
    {
        /// <summary>
        /// The UID of the RibbonTabSource that this item is referencing
        /// </summary>
        [XmlAttribute]
        public string TabId;

        /// <summary>
        /// Contained ribbon panel source references
        /// </summary>
        public WorkspaceRibbonPanelCollection Panels => ValueForWorkspaceRibbonPanelCollection["mPanels"];
        
        /// <summary>
        /// Get or Set the menu group
        /// </summary>
        public string MenuGroup
        {
            get => Str["msMenuGroupName"];
            set
            {
                // Assigning an equal value returns early, so the revision only moves on a real
                // change.
                if (Str["msMenuGroupName"] == value)
                {
                    return;
                }
                Str["msMenuGroupName"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Get or Set the Show state of the element
        /// </summary>
        public bool Show
        {
            get => ValueForBoolean["mbShow"];
            set
            {
                if (Show == value)
                {
                    return;
                }
                ValueForBoolean["mbShow"] = value;
                UpdateRevision();
            }
        }

		/// <summary>
		/// Get or Set the Active state of the element
		/// </summary>
		public bool IsActive
        {
            get => ValueForBoolean["mbIsActive"];
            set
            {
                if (IsActive == value)
                {
                    return;
                }
                ValueForBoolean["mbIsActive"] = value;
                UpdateRevision();
            }
        }

		/// <summary>
		/// Get or Set the tool palette group name.
		/// </summary>
		public string ToolPaletteGroupName
        {
            // Never returns null: a missing XlateString or a null Text comes back as "".
            get
            {
                String mstr = XlateString.ToString(ValueForXlateString["msToolPaletteGroupName"]);
                if (string.IsNullOrEmpty(mstr))
                {
                    mstr = "";
                }
                return mstr;

            }
            set
            {
                // Because the getter maps null to "", assigning null over "" still gets past this
                // check and stores an XlateString whose Text is "".
                if (ToolPaletteGroupName == value)
                {
                    return;
                }
                // The single-argument constructor gives Xlate false, and any old UID goes away
                // with the replaced instance.
                ValueForXlateString["msToolPaletteGroupName"] = new XlateString(value);
                if (!string.IsNullOrEmpty(ValueForXlateString["msToolPaletteGroupName"].UID))
                {
                    ValueForXlateString["msToolPaletteGroupName"].UID = "";
                }

                // A string ID is issued only when the element is attached to a parent and a
                // section. A detached element, such as one built by Create or Clone, keeps no
                // issued UID.
                if (Parent != null && CustomizationSection != null)
                {
                    ValueForXlateString["msToolPaletteGroupName"].UID = CustomizationSection.UIDTable.IssueStringID(value);
                }

                UpdateRevision();
            }
        }

        /// <summary>
        /// Raw access for serialization. It bypasses the equality check, UID issuing and
        /// UpdateRevision.
        /// </summary>
        internal XlateString SerializedToolPaletteGroupName
        {
            get => ValueForXlateString["msToolPaletteGroupName"];
            set => ValueForXlateString["msToolPaletteGroupName"] = value;
        }

        /// <summary>
        /// RibbonTabSource that links to this item (GET and SET)
        /// </summary>
        public RibbonTabSource TabSource
        {
            get => ValueForRibbonTabSource["mTabSource"];
            // Unlike the other setters, this one does not call UpdateRevision.
            set => ValueForRibbonTabSource["mTabSource"] = value;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public WSRibbonTabSourceReference()
            :base(null)
        {

            // default value for the menu group
            Str["msMenuGroupName"] = "";
            // Show starts true, so a new reference is visible until told otherwise.
            ValueForBoolean["mbShow"] = true;

            // init the panels
            ValueForWorkspaceRibbonPanelCollection["mPanels"] = new WorkspaceRibbonPanelCollection();
        }

        /// <summary>
        /// Create an instance
        /// </summary>
        /// <param name="parent">Parent object</param>
        public WSRibbonTabSourceReference(WSRibbonRoot parent)
            : base(parent)
        {
            // default value for the menu group
            Str["msMenuGroupName"] = "";
            ValueForBoolean["mbShow"] = true;

            // init the kids
            ValueForWorkspaceRibbonPanelCollection["mPanels"] = new WorkspaceRibbonPanelCollection(this);
        }

        /// <summary>
        /// Instance factory
        /// </summary>
        /// <param name="tabSource">TabSource</param>
        /// <returns>A new instance of class</returns>
        public static WSRibbonTabSourceReference Create(RibbonTabSource tabSource)
        {
            // A null source yields null rather than an empty reference.
            if (tabSource == null)
            {
                return null;
            }

            // The parameterless constructor leaves the element detached. MenuGroup may become null
            // when the source has no menu group.
            WSRibbonTabSourceReference referenceTab = new WSRibbonTabSourceReference()
            {
                TabId = tabSource.ElementID,
                MenuGroup = tabSource.MenuGroup?.Name,
            };

            foreach (RibbonPanelSourceReference refSource in tabSource.Items)
            {
                WSRibbonPanelSourceReference newElem = WSRibbonPanelSourceReference.Create(refSource);
                if (newElem != null)
                {
                    // Parent is set before Add so the panel already points at this tab when the
                    // collection receives it.
                    newElem.Parent = referenceTab;
                    referenceTab.Panels?.Add(newElem);
                }
            }

            return referenceTab;
        }

        /// <summary>
        /// Find out the tab Source 
        /// </summary>
        /// <param name="cuiFiles">cui file collection</param>
        /// <returns>RibbonTabSource</returns>
        public RibbonTabSource FindTabSource(Collection<CustomizationSection> cuiFiles)
        {
            foreach (CustomizationSection _cui in cuiFiles)
            {
                // Sections without a menu group or ribbon root are skipped rather than failing.
                if (_cui?.MenuGroup?.RibbonRoot != null) 
                {
                    // Ordinal compare against the upper-cased name, so a match needs MenuGroupName
                    // stored in upper case. The first matching section ends the search even when
                    // FindTab returns null there.
                    if (String.CompareOrdinal(_cui.MenuGroupName, this.MenuGroup?.ToUpper()) == 0)
                    {
                        return _cui.MenuGroup.RibbonRoot.FindTab(TabId);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Find the embedded ribbon panel source reference
        /// </summary>
        /// <param name="panelId">The id to look for</param>
        /// <returns>The WSRibbonPanelSourceReference or null</returns>
        public WSRibbonPanelSourceReference Find(string panelId)
        {
            if (string.IsNullOrEmpty(panelId))
            {
                return null;
            }

            foreach (WSRibbonPanelSourceReference item in Panels)
            {
                // Case-insensitive, current-culture comparison; the first matching panel wins and
                // null entries are skipped.
                if (item != null &&
                    string.Compare(panelId, item.PanelId, true, CultureInfo.CurrentCulture) == 0)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Set the parent of this element and its panels
        /// </summary>
        /// <param name="parent">The parent object</param>
        public void SetParent(WSRibbonRoot parent)
        {
            PostProcess(parent);
        }

        internal override void PostProcess(ElementBase parent)
        {
            base.PostProcess(parent);

            // The parameterless constructor builds the collection without an owner, so the owner
            // is set here before the panels are processed.
            ValueForWorkspaceRibbonPanelCollection["mPanels"].Owner = this;
            foreach (WSRibbonPanelSourceReference refPanel in Panels)
            {
                if (refPanel != null)
                {
                    // Recurses so every panel gets this tab as its parent.
                    refPanel.PostProcess(this);
                }
            }
        }
        /// <summary>
        /// When an item is replaced, the internal guts need to be swapped as if
        /// the new item was deserialized
        /// </summary>
        /// <param name="element">Element to replace this item with</param>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element);

            WSRibbonTabSourceReference newTabSource = element as WSRibbonTabSourceReference;

            // base.Replace has already run when this throws. After the check only the simple
            // properties are taken over, and the panel list is emptied rather than filled from
            // element.
            if (newTabSource == null)
            {
                throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));
            }

            // Copy our simple attributes
            CopyProperties(newTabSource);

            // Remove old links, etc
            Panels.Clear();
        }
        /// <summary>
        /// Copy all the "PROPERTIES" of this element into the property bag
        /// </summary>
        /// <param name="propBag">Property Bag</param>
        public override void FillPropertyBag(IPropertyBag propBag)
        {
            if (propBag != null)
            {
                // Show is the only property offered to the property bag.
                propBag.AddProperty(this, "Show", LocalDbCuiResources.GetString("ZcUd_PropyDisplay_DisplayName"), typeof(Boolean), Util.PROP_CAT_Appearance,
                    LocalDbCuiResources.GetString("ZcUd_RibbonPanelSource_PropShow_Description"), Show, "",
                    PropertyConverters.LocalizedBooleanConverter);
            }
        }

        /// <summary>
        /// Clone this tab source reference .
        /// </summary>
        /// <returns>A copy of this ribbon tab source reference </returns>
        public WSRibbonTabSourceReference Clone()
        {
            // CreateInstance on the runtime type makes a derived type clone to itself; that type
            // needs a public parameterless constructor. The clone starts detached.
            WSRibbonTabSourceReference clone = (WSRibbonTabSourceReference)System.Activator.CreateInstance(GetType());
            clone?.CopyFrom(this);

            return clone;
        }

        /// <summary>
        /// Clone a WSRibbonTabSourceReference element
        /// </summary>
        /// <param name="item">element to copy</param>
        public virtual void CopyFrom(WSRibbonTabSourceReference item)
        {
            // A null source, or one without a panel collection, copies nothing at all, not even
            // TabId.
            if (item?.Panels == null)
            {
                return;
            }

            // Copy panels
            foreach (WSRibbonPanelSourceReference panel in item.Panels)
            {
                WSRibbonPanelSourceReference panelClone = new WSRibbonPanelSourceReference();
                // Panel clones get a parent only when this element has one; detached clones such
                // as from Clone leave it unset.
                if (Parent != null)
                {
                    panelClone.Parent = this;
                }
                panelClone.CopyFrom(panel);
                // Panels are appended, so panels already present are kept.
                Panels.Add(panelClone);
            }

            TabId = item.TabId;
            MenuGroup = item.MenuGroup;
            Show = item.Show;
            IsActive = item.IsActive;
            // An empty source name is skipped, leaving the current tool palette group name in
            // place.
            if (!string.IsNullOrEmpty(item.ToolPaletteGroupName))
            {
                ToolPaletteGroupName = item.ToolPaletteGroupName;
            }
        }

        /// <summary>
        /// Copy the properties of the specified item into this element instance
        /// </summary>
        /// <param name="item">Item to copy the properties from</param>
        private void CopyProperties(WSRibbonTabSourceReference item)
        {
            // item must be non-null; Replace checks the type before calling this.
            TabId = item.TabId;
            // Copy our simple attributes
            MenuGroup = item.MenuGroup;
            Show = item.Show;
            IsActive = item.IsActive;
            if (!string.IsNullOrEmpty(item.ToolPaletteGroupName))
            {
                ToolPaletteGroupName = item.ToolPaletteGroupName;
            }
        }

        /// <summary>
        /// Internal Use Only
        /// </summary>
        /// <returns>The UID prefix for this class</returns>
        internal override string GetUIDPrefix()
        {
            return "ID_WSRTSREF" + UserPrefix();
        }
    } // class
} // namespace
