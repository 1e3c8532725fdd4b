using System;
using System.Xml.Serialization;

using EvnoTec.ZaldeLix.Customization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Toolbar flyouts are containers that hold Toolbar Buttons in a collapsed state.  When the flyout is expanded 
    /// by the user, the buttons show up horizontally if on a floating toolbar or vertically if on a docked toolbar.
    /// </summary>
    [XmlType]
    [XmlRoot(IsNullable=false)]
    public class ToolbarFlyout : ToolbarItemBase
    {
        #region Public properties

        /// <summary>
        /// Name of the flyout.  Use this name to identify the flyout.
        /// </summary>
        /// <value>
        /// <c>string</c>
        /// </value>
        /// <anonymous/>
        /// <news/>
        [XmlIgnore]
        public string FlyoutName
        {
            get { return XlateString.ToString(ValueForXlateString["mFlyoutName"]); }
            set
            {
                // Same text returns early, so no revision change is recorded.
                if (FlyoutName == value)
                    return;
                ValueForXlateString["mFlyoutName"] = XlateString.Assign(this,
                                                                         ValueForXlateString["mFlyoutName"], value);
                UpdateRevision();
            }
        }
	  [XmlElement("FlyoutName")]
        internal XlateString SerializedFlyoutName
        {
            // Raw access to the stored value, bypassing the equality check and UpdateRevision.
            get { return ValueForXlateString["mFlyoutName"]; }
            set { ValueForXlateString["mFlyoutName"] = value; }
        }
        /// <summary>
        /// Description of the flyout that shows up in Tooltips and properties palettes.  This is also displayed 
        /// in the About dialog box when a user hovers the mouse over the button.
        /// </summary>
        /// <value>
        /// <c>string</c>
        /// </value>
        /// <anonymous/>
        /// <news/>
        [XmlIgnore]
        public string Description
        {
            get { return XlateString.ToString(ValueForXlateString["mFlyoutDescription"]); }
            set
            {
                if (Description == value)
                    return;
                ValueForXlateString["mFlyoutDescription"] = XlateString.Assign(this,
                                                                               ValueForXlateString["mFlyoutDescription"], value);
                UpdateRevision();
            }
        }
	  [XmlElement("Description")]
        internal XlateString SerializedDescription
        {
            get { return ValueForXlateString["mFlyoutDescription"]; }
            set { ValueForXlateString["mFlyoutDescription"] = value; }
        }
        /// <summary>
        /// Specifies the 16x16 icon for the flyout, only one icon should stay in the toolbar button combine the third icon.
        /// </summary> 
        /// <value>
        /// <c>bitmap</c>
        /// </value>
        /// <anonymous/>
        /// <news/>
        public string SmallImage
        {
            get { return Str["mFlyoutSmallImage"]; }
            set
            {
                // The old name is captured so ImageUpdated reports both values. The revision is
                // bumped before the event fires, and nothing happens when the value is unchanged.
                if (Str["mFlyoutSmallImage"] != value)
                {
                    string oldImage = Str["mFlyoutSmallImage"];
                    Str["mFlyoutSmallImage"] = value;
                    UpdateRevision();
                    FireImageUpdated(oldImage, value);
                }
            }
        }
        /// <summary>
        /// Specifies the 32x32 icon for the flyout, the Toolbar Button of the flyout loader can specify to show this icon or not.
        /// </summary>
        /// <value>
        /// <c>bitmap</c>
        /// </value>
        /// <anonymous/>
        /// <news/>
        public string LargeImage
        {
            get { return Str["mFlyoutLargeImage"]; }
            set
            {
                // Same rules as SmallImage. Both images raise the same event, whose arguments
                // carry only the old and new names, not which size changed.
                if (Str["mFlyoutLargeImage"] != value)
                {
                    string oldImage = Str["mFlyoutLargeImage"];
                    Str["mFlyoutLargeImage"] = value;
                    UpdateRevision();
                    FireImageUpdated(oldImage, value);
                }
            }
        }
        /// <summary>
        /// Specifies the icon that is displayed and used by this Flyout loader. If <c>true</c> then
        /// the small and large icons will be drawn on this toolbar button independent of 
        /// the selected Flyout item.
        /// </summary>
        /// <value>
        /// <c>bool</c>
        /// </value>
        /// <anonymous/>
        /// <news/>
        [XmlAttribute]
        public bool UseOwnIcon
        {
            get { return ValueForBoolean["mbUseOwnIcon"]; }
            set
            {
                // Only a real change bumps the revision.
                if (ValueForBoolean["mbUseOwnIcon"] != value)
                {
                    ValueForBoolean["mbUseOwnIcon"] = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// If this Flyout is part of a circular reference
        /// </summary>	
        public bool IsCircular
        {
            // Stored without a revision bump.
            get { return ValueForBoolean["mbIsCircularReference"]; }
            set { ValueForBoolean["mbIsCircularReference"] = value; }
        }

        public string Loader
        {
            get { return Str["mFlyoutLoader"]; }
            set { Str["mFlyoutLoader"] = value; }
        }


        /// <summary>
        /// The alias of the toolbar that holds the command for this toolbar button.  The alias is qualified
        /// with the MenuGroup name in which the toolbar resides.  Example: ACAD.TEXTEDIT, where the target
        /// is the TEXTEDIT macro in the ACAD Menugroup.
        /// </summary>
        /// <anonymous/>
        /// <news/>
        [XmlAttribute]
        public string ToolbarReference
        {
            get { return Str["mpFlyoutTargetAlias"]; }
            set
            {
                // The value is stored first, then stripped of its menu group prefix when the
                // flyout has a parent. The change check compares against that stored result: in
                // group ACAD with TEXTEDIT stored, assigning "ACAD.TEXTEDIT" stores TEXTEDIT again
                // and records no change.
                string oldValue = Str["mpFlyoutTargetAlias"];
                Str["mpFlyoutTargetAlias"] = value;
                if (Parent != null)
                    UnqualifyTarget();
                if (oldValue != Str["mpFlyoutTargetAlias"])
                    UpdateRevision();
            }
        }

        [XmlIgnore]
        public string MenuGroup
        {
            get
            {
                // A qualified reference yields its prefix upper-cased. An unqualified one yields
                // the owning group's Name as it stands, which needs Parent.Parent.
                int i = ToolbarReference.IndexOf(".");
                if (i != -1)
                    return ToolbarReference.Substring(0, i).ToUpper();
                else
                {
                    //if alias is not qualified, the alias should have the menugroup
                    return Parent.Parent.Name;
                }
            }

            set
            {
                // Replaces or adds the prefix, then the ToolbarReference setter may strip it
                // again. In group ACAD, setting ACAD on "OTHER.TB" gives "ACAD.TB", which is
                // stored as "TB".
                int i = ToolbarReference.IndexOf(".");
                if (i != -1)
                    ToolbarReference = value + "." + ToolbarReference.Substring(i + 1);
                else
                    ToolbarReference = value + "." + ToolbarReference;
            }
        }

        [XmlIgnore]
        public string UnqualifiedAlias
        {
            get
            {
                // Returns everything after the first dot, so "ACAD.TEXTEDIT" gives "TEXTEDIT". A
                // reference without a dot is returned whole.
                int i = ToolbarReference.IndexOf(".");
                if (i == -1)
                    return ToolbarReference;
                else
                    return ToolbarReference.Substring(i + 1);
            }
        }

        #endregion		// end of public properties

        #region Public events

        public event ImageUpdatedEventHandler ImageUpdated;

        #endregion		// end of public events

        #region Public methods

        internal ToolbarFlyout()
            : base(null)
        {
            ValueForBoolean["mbIsCircularReference"] = false;
        }

        /// <summary>
        /// Constructs an empty Flyout with the given parents and insertion position.
        /// </summary>
        /// <param name="parent"> The toolbar where this flyout resides.</param>
        /// <param name="index"> </param>
        /// <anonymous/>
        /// <news/>
        public ToolbarFlyout(Toolbar parent, int index)
            : base(parent)
        {
            ValueForBoolean["mbIsCircularReference"] = false;
            // Without a parent list the flyout stays detached and no modified event fires. An
            // index outside 0..Count-1 appends.
            if (Parent != null && Parent.ToolbarItems != null)
            {
                if (index > -1 && index < Parent.ToolbarItems.Count)
                    Parent.ToolbarItems.Insert(index, this);
                else
                    Parent.ToolbarItems.Add(this);
                parent.FireModifiedEvent();
            }
        }

        /// <summary>
        /// Constructs a flyout with the given name, dbMenuGroup and alias
        /// </summary>
        /// <param name="name"> the name of the flyout</param>
        /// <param name="description"> flyout description</param>
        /// <param name="dbMenuGroup"> database menu group</param>
        /// <param name="searchAlias"> the alias to search from</param>
        /// <param name="parent"> the toolbar where this flyout resides</param>
        /// <param name="index"> </param>
        /// <anonymous/>
        /// <news/>
        public ToolbarFlyout(string name, string description, string dbMenuGroup, string searchAlias, Toolbar parent,
                             int index)
            : base(parent)
        {
            ValueForBoolean["mbIsCircularReference"] = false;
            // Properties are set before the flyout joins the parent list.
            FlyoutName = name;
            Description = description;
            UseOwnIcon = false;
            // The reference is always written as group.alias, so a null group gives ".alias". With
            // a parent, the setter then strips the prefix if it names the owning group.
            ToolbarReference = dbMenuGroup + "." + searchAlias;
            if (Parent != null && Parent.ToolbarItems != null)
            {
                if (index > -1 && index < Parent.ToolbarItems.Count)
                    Parent.ToolbarItems.Insert(index, this);
                else
                    Parent.ToolbarItems.Add(this);
                parent.FireModifiedEvent();
            }
        }

        /// <summary>
        /// Constructs a flyout with the given properties
        /// </summary>
        /// <param name="name"> the name of the flyout</param>
        /// <param name="uid"> the UID of the flyout. Expected to be an empty string</param>
        /// <param name="refToolbar"> The reference to the toolbar.  Can be empty for a new flyout.</param>
        /// <param name="smlImage"> the small icon file name for the flyout.</param>
        /// <param name="lgImage"> the large icon file name for the flyout.</param>
        /// <param name="bToolbarOwnIcon"> whether the toolbar owns the icon</param>
        /// <param name="parent"> the toolbar where this flyout resides</param>
        /// <param name="index"> </param>
        /// <anonymous/>
        /// <news/>
        public ToolbarFlyout(string name, string uid, string refToolbar, string smlImage, string lgImage,
                             bool bToolbarOwnIcon, Toolbar parent, int index)
            : base(parent)
        {
            ValueForBoolean["mbIsCircularReference"] = false;
            // The supplied uid is used as ElementID as it stands.
            this.ElementID = uid;
            FlyoutName = name;
            ToolbarReference = refToolbar;

            SmallImage = smlImage;
            LargeImage = lgImage;

            UseOwnIcon = bToolbarOwnIcon;

            if (Parent != null && Parent.ToolbarItems != null)
            {
                if (index > -1 && index < Parent.ToolbarItems.Count)
                    Parent.ToolbarItems.Insert(index, this);
                else
                    Parent.ToolbarItems.Add(this);
                parent.FireModifiedEvent();
            }
        }

        /// <summary>
        /// Copy constructor.  This constructor will make a new object based on the passed-in flyout.
        /// It will attempt to clone the associated flyout if it does not exist in the destination
        /// toolbar.
        /// </summary>
        /// <param name="flyIn"> The object to create this object from.</param>
        /// <param name="parent"> </param>
        /// <param name="index"> </param>
        public ToolbarFlyout(ToolbarFlyout flyIn, Toolbar parent, int index)
            : base(parent)
        {
            // A null source leaves an empty, detached flyout.
            if (flyIn == null)
                return;
            ValueForBoolean["mbIsCircularReference"] = false;
            //set all the appropriate variable that are different when we parse this flyout.
            this.ElementID = flyIn.ElementID;
            // When Parent is already set, the prefix is stripped only if it names the destination
            // group.
            ToolbarReference = flyIn.ToolbarReference;

            //get the rest from the existing flyout.
            FlyoutName = flyIn.FlyoutName;
            Description = flyIn.Description;
            UseOwnIcon = flyIn.UseOwnIcon;
            SmallImage = flyIn.SmallImage;
            LargeImage = flyIn.LargeImage;

            if (Parent != null && Parent.ToolbarItems != null)
            {
                if (index > -1 && index < Parent.ToolbarItems.Count)
                    Parent.ToolbarItems.Insert(index, this);
                else
                    Parent.ToolbarItems.Add(this);

                parent.FireModifiedEvent();

                // The target is cloned only when three conditions hold: the source flyout points
                // into its own section's menu group (ignoring case), that section is not the
                // host's enterprise file, and the flyout is not marked circular.
                bool bEnterprise = false;

                if (CustomizationSection.HostServices != null)
                    bEnterprise = (flyIn.CustomizationSection ==
                                   CustomizationSection.HostServices.EnterpriseCUIFile());

                if (Util.IsEqualNoCase(flyIn.MenuGroup, flyIn.CustomizationSection.MenuGroupName) && !bEnterprise &&
                    !flyIn.IsCircular)
                {
                    // The IsToolPanel flags of the source parent and the destination parent choose
                    // which of the four copy paths runs.
                    CloneAttachedToolbar(flyIn, flyIn.Parent.IsToolPanel, parent.IsToolPanel);
                }
            }
        }

        /// <summary>
        /// Copies the toolbar or tool panel a flyout points to into this flyout's section, unless a
        /// container with one of the target's aliases already exists there. The first flag picks
        /// whether the target is looked up among the source's tool panels; the second picks whether
        /// the copy is made as a tool panel.
        /// </summary>
        private void CloneAttachedToolbar(ToolbarFlyout flyIn, bool fromToolPanelOrToolbar, bool toToolPanelOrToolbar)
        {
            if (flyIn == null)
                return;

            if (fromToolPanelOrToolbar == false && flyIn.CustomizationSection != null &&
                flyIn.CustomizationSection.MenuGroup != null && flyIn.CustomizationSection.MenuGroup.Toolbars != null)
            {
                // first, we find the toolbar with the alias filled in in source customizationsection
                Toolbar tb = flyIn.CustomizationSection.MenuGroup.Toolbars.FindToolbarWithAlias(flyIn.UnqualifiedAlias);

                // A target that cannot be found, or that has no alias list, ends the copy.
                if (tb == null || tb.Aliases == null) //a flyout points to something that doesn't exist?!
                    return;

                if (toToolPanelOrToolbar == false)
                {
                    // the flyout is in toolbar, we find the first toolbar associated with 
                    // any of the aliases in the source toolbar
                    // if we cannot find it, we return.
                    Toolbar toolbar = null;
                    // The first alias that already resolves in this section stops the search, and
                    // any match means nothing is cloned.
                    if (tb.Aliases.Count > 0)
                    {
                        foreach (string s in tb.Aliases)
                        {
                            toolbar = CustomizationSection.MenuGroup.Toolbars.FindToolbarWithAlias(s);

                            if (toolbar != null)
                                break;
                        }
                    }

                    if (toolbar != null)
                        return;

                    // Rename gives the copy a numbered name on a clash instead of throwing. The
                    // returned toolbar is not used further.
                    ContainerCloneAction action = ContainerCloneAction.Rename;

                    // first make the associated toolbar in the local cuisection
                    toolbar = Parent?.Parent?.Toolbars?.Clone(tb, null, ref action);
                }
                else
                {
                    // the flyout is in tool panel, we find the first tool panel associated with 
                    // any of the aliases in the source toolbar
                    // if we cannot find it, we return.
                    ToolPanel toolpanel = null;
                    if (tb.Aliases.Count > 0)
                    {
                        foreach (string s in tb.Aliases)
                        {
                            toolpanel = CustomizationSection.MenuGroup.ToolPanels?.FindToolPanelWithAlias(s);

                            if (toolpanel != null)
                                break;
                        }
                    }

                    if (toolpanel != null)
                        return;

                    // first make the associated tool panel in the local cuisection
                    ContainerCloneAction action = ContainerCloneAction.Check;
                    toolpanel = Parent?.Parent?.ToolPanels?.Clone(tb, null, ref action);
                }
            }
            else
            {
                ToolPanel tp = flyIn?.CustomizationSection?.MenuGroup?.ToolPanels?.FindToolPanelWithAlias(flyIn.UnqualifiedAlias);
                // A target that cannot be found, or that has no alias list, ends the copy.
                if (tp == null || tp.Aliases == null) //a flyout points to something that doesn't exist?!
                    return;

                if (toToolPanelOrToolbar == false)
                {
                    // the flyout is in toolbar, we find the first toolbar associated with 
                    // any of the aliases in the source toolpanel
                    // if we cannot find it, we return.
                    Toolbar toolbar = null;
                    if (tp.Aliases.Count > 0)
                    {
                        foreach (string s in tp.Aliases)
                        {
                            toolbar = CustomizationSection.MenuGroup.Toolbars.FindToolbarWithAlias(s);

                            if (toolbar != null)
                                break;
                        }
                    }

                    if (toolbar != null)
                        return;

                    // Rename gives the copy a numbered name on a clash instead of throwing.
                    ContainerCloneAction action = ContainerCloneAction.Rename;
                    // first make the associated toolbar in the local cuisection
                    toolbar = Parent?.Parent?.Toolbars?.Clone(tp, null, ref action);
                }
                else
                {
                    // the flyout is in tool panel, we find the first tool panel associated with 
                    // any of the aliases in the source toolpanel
                    // if we cannot find it, we return.
                    ToolPanel toolpanel = null;
                    if (tp.Aliases.Count > 0)
                    {
                        foreach (string s in tp.Aliases)
                        {
                            toolpanel = CustomizationSection.MenuGroup.ToolPanels?.FindToolPanelWithAlias(s);

                            if (toolpanel != null)
                                break;
                        }
                    }

                    if (toolpanel != null)
                        return;

                    // first make the associated tool panel in the local cuisection
                    ContainerCloneAction action = ContainerCloneAction.Check;
                    toolpanel = Parent?.Parent?.ToolPanels?.Clone(tp, null, ref action);
                }
            }
        }

        private void UnqualifyTarget()
        {
            // Needs both Parent and its Parent. The comparison is ordinal against the upper-cased
            // prefix from MenuGroup, so a group whose Name is not upper case keeps its references
            // qualified.
            MenuGroup m = Parent.Parent;
            if (String.CompareOrdinal(m.Name, MenuGroup) == 0)
                Str["mpFlyoutTargetAlias"] = UnqualifiedAlias;
        }

        /// <summary>
        /// Alert subscribed objects that an image has changed.
        /// </summary>
        /// <param name="oldImage"> </param>
        /// <param name="newImage"></param>
        private void FireImageUpdated(string oldImage, string newImage)
        {
            // Raised only when an image value actually changes.
            ImageUpdated?.Invoke(this, new ImageUpdatedEventArgs(oldImage, newImage));
        }

        internal override void PostProcess(ElementBase tb)
        {
            // Anything that is neither a ToolPanel nor a Toolbar makes the cast throw.
            if (tb is ToolPanel panel)
                base.PostProcess(panel);
            else
                base.PostProcess((Toolbar)tb);

            //if this is migration, use helpstring to set Description
            CustWrap cw = GetCUI();
            // During help-string migration, a migrated string fills the description only when none
            // is set and the flyout has an ElementID. It is assigned through
            // SerializedDescription, so no revision is recorded.
            if ((cw != null) && (cw.IsMigratingHelpStrings()) && ((ElementID != null) && (string.IsNullOrEmpty(this.Description))))
            {
                XlateString xs = cw.LookupMigratedHelpString(ElementID);
                if (xs != null)
                    SerializedDescription = xs;
            }

            //Register the xlatestring first
            if (!string.IsNullOrEmpty(FlyoutName))
                CustomizationSection?.UIDTable?.PostProcessXlateString(ValueForXlateString["mFlyoutName"]);

            // Runs last, so a reference loaded with this flyout's own group prefix is stored
            // unqualified.
            UnqualifyTarget();
        }

        public override void Replace(CustomizationElement item)
        {
            ToolbarFlyout flyIn = item as ToolbarFlyout;

            if (flyIn == null)
                throw new InvalidCastException(LocalDbCuiResources.GetString(@"API_Invalid_Type"));

            FlyoutName = flyIn.FlyoutName;

            // The ToolbarReference assignment below replaces the whole value, so the final
            // reference is flyIn's.
            MenuGroup = flyIn.MenuGroup;
            Description = flyIn.Description;
            LargeImage = flyIn.LargeImage;
            SmallImage = flyIn.SmallImage;
            ToolbarReference = flyIn.ToolbarReference;
            UseOwnIcon = flyIn.UseOwnIcon;

            // A case-only difference keeps the current ElementID.
            if (!Util.IsEqualNoCase(this.ElementID, flyIn.ElementID))
                this.ElementID = flyIn.ElementID;
        }

        public override void FillPropertyBag(IPropertyBag
            propBag)
        {
            if (propBag == null)
                return;

            propBag.AddProperty(this, "FlyoutName", LocalDbCuiResources.GetString(@"ZcUd_PropName_DisplayName"),
                                typeof(System.String),
                                Util.PROP_CAT_General, LocalDbCuiResources.GetString(@"ZcUd_Toolbar_PropName_Description"),
                                FlyoutName);
            string pd = LocalDbCuiResources.GetString(@"ZcUd_ToolbarFlyout_PropDescription_Description");
            propBag.AddProperty(this, "Description", LocalDbCuiResources.GetString(@"ZcUd_PropDescription_DisplayName"),
                                typeof(System.String), Util.PROP_CAT_General, pd, Description);
            propBag.AddProperty(this, "SmallImage", LocalDbCuiResources.GetString(@"ZcUd_PropSmallImage_DisplayName"),
                                typeof(System.String), Util.PROP_CAT_Images,
                                LocalDbCuiResources.GetString(@"ZcUd_PopMenuItem_PropSmallImage_Description"), SmallImage,
                                "EvnoTec.ZaldeLix.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER,
                                "EvnoTec.ZaldeLix.Customization.ImageFileNameValidator");
            propBag.AddProperty(this, "LargeImage", LocalDbCuiResources.GetString(@"ZcUd_PropLargeImage_DisplayName"),
                                typeof(System.String), Util.PROP_CAT_Images,
                                LocalDbCuiResources.GetString(@"ZcUd_PopMenuItem_PropLargeImage_Description"), LargeImage,
                                "EvnoTec.ZaldeLix.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER,
                                "EvnoTec.ZaldeLix.Customization.ImageFileNameValidator");
            propBag.AddProperty(this, "UseOwnIcon", LocalDbCuiResources.GetString(@"ZcUd_PropUseOwnIcon_DisplayName"),
                                typeof(System.Boolean),
                                Util.PROP_CAT_Appearance,
                                LocalDbCuiResources.GetString(@"ZcUd_ToolbarFlyout_PropUseOwnIcon_Description"), UseOwnIcon,
                                "", PropertyConverters.LocalizedBooleanConverter);
            // The reference is shown read-only, and only when the parent is not a ToolPanel.
            if (Parent is ToolPanel == false)
                propBag.AddProperty(this, "ToolbarReference", LocalDbCuiResources.GetString(@"ZcUd_PropPTargetAlias_DisplayName"),
                                    typeof(XlateString),
                                    Util.PROP_CAT_General,
                                    LocalDbCuiResources.GetString(@"ZcUd_ToolbarFlyout_PropPTargetAlias_Description"),
                                    ToolbarReference, true);


            addInternalUseProperties(propBag);
        }

        // This function returns a string to be prepended to UIDs for this flyout.
        internal override string GetUIDPrefix()
        {
            return "ID_TBFLYOUT" + UserPrefix();
        }
        #endregion
    }
}
