/*
 * Defines a ribbon tab: a translatable name, key tip, display and workspace settings, aliases and
 * an ordered collection of panel references. CopyFrom copies the settings and builds new panel
 * references. When the source belongs to another menu group, CopyFrom also copies any referenced
 * panel this root lacks, so the references still resolve. Replace takes the settings but empties
 * the panel references. FillPropertyBag lists the editable settings for a property grid.
 */
namespace EvnoTec.ZaldeLix.Customization
{
    using System;
    using System.Xml.Serialization;

    public class RibbonTabSource : RibbonItem, ICustomizationContainer
    {

        /// <summary>
        /// Holds the panels on this tab as references by panel ID. It is created in both
        /// constructors; only the public one passes this tab as owner.
        /// </summary>
        public RibbonPanelSourceReferenceCollection Items
        {
            get
            {
                return ValueForRibbonPanelSourceReferenceCollection["RibbonTabSource_mItems"];
            }
        }

        public CustomizationCollection ContainerCollection
        {
            get
            {
                return Items as CustomizationCollection;
            }
        }

        /// <summary>
        /// Reads and writes the translatable value through XlateString helpers. The setter returns
        /// early on an equal value, so the revision changes only on a real rename.
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get
            {
                return XlateString.ToString(ValueForXlateString["RibbonTabSource_msName"]);
            }
            set
            {
                if (Name == value)
                {
                    return;
                }
                ValueForXlateString["RibbonTabSource_msName"] = XlateString.Assign(this, ValueForXlateString["RibbonTabSource_msName"], value);
                UpdateRevision();
            }
        }

        /// <summary>
        /// Raw XlateString access for serialization. It bypasses the equality check and
        /// UpdateRevision.
        /// </summary>
        internal XlateString SerializedName
        {
            get
            {
                return ValueForXlateString["RibbonTabSource_msName"];
            }
            set
            {
                ValueForXlateString["RibbonTabSource_msName"] = value;
            }
        }
        /// <summary>
        /// Created lazily on first read, so this getter never returns null.
        /// </summary>
        public AliasCollection Aliases
        {
            get
            {
                if (ValueForAliasCollection["RibbonTabSource_mAlias"] == null)
                {
                    ValueForAliasCollection["RibbonTabSource_mAlias"] = new AliasCollection(this);
                }
                return ValueForAliasCollection["RibbonTabSource_mAlias"];
            }
        }

        /// <summary>
        /// Values longer than three characters are silently ignored: "AB" is stored, "ABCD" leaves
        /// the old key tip in place. Null is accepted.
        /// </summary>
        public string KeyTip
        {
            get
            {
                return Str["RibbonTabSource_msKeyTip"];
            }
            set
            {
                if (KeyTip == value || (value != null && value.Length > 3))
                {
                    return;
                }
                Str["RibbonTabSource_msKeyTip"] = value;
                UpdateRevision();
            }
        }

        [XmlAttribute]
        public DefaultDisplay DefaultDisplay
        {
            get
            {
                return ValueForDefaultDisplay["RibbonTabSource_mDefaultDisplay"];
            }
            set
            {
                if (ValueForDefaultDisplay["RibbonTabSource_mDefaultDisplay"] == value)
                {
                    return;
                }
                ValueForDefaultDisplay["RibbonTabSource_mDefaultDisplay"] = value;
                UpdateRevision();
            }
        }

        [XmlAttribute]
        public TabWorkspaceBehavior WorkspaceBehavior
        {
            get
            {
                return ValueForTabWorkspaceBehavior["RibbonTabSource_mWorkspaceBehavior"];
            }
            set
            {
                if (ValueForTabWorkspaceBehavior["RibbonTabSource_mWorkspaceBehavior"] == value)
                {
                    return;
                }
                ValueForTabWorkspaceBehavior["RibbonTabSource_mWorkspaceBehavior"] = value;
                UpdateRevision();
            }
        }

        public ContextualTabDisplayType DisplayType
        {
            get
            {
                return ValueForContextualTabDisplayType["RibbonTabSource_mDisplayType"];
            }
            set
            {
                if (DisplayType == value)
                {
                    return;
                }
                ValueForContextualTabDisplayType["RibbonTabSource_mDisplayType"] = value;
                UpdateRevision();
            }
        }
        internal RibbonTabSource()
          : base((CustomizationElement)null)
        {
            ValueForRibbonPanelSourceReferenceCollection["RibbonTabSource_mItems"] = new RibbonPanelSourceReferenceCollection();
        }

        public RibbonTabSource(RibbonRoot ribbonRoot)
          : base(ribbonRoot)
        {
            ValueForRibbonPanelSourceReferenceCollection["RibbonTabSource_mItems"] = new RibbonPanelSourceReferenceCollection(this);
        }

        /// <summary>
        /// The settings are copied only when the source is a tab source with a non-null Items. In
        /// every other case only the base copy runs. Each source reference becomes a new reference
        /// added to this tab's Items.
        /// </summary>
        public override void CopyFrom(RibbonItem dbItem)
        {
            base.CopyFrom(dbItem);
            RibbonTabSource rts = dbItem as RibbonTabSource;
            if (rts?.Items == null)
            {
                return;
            }
            CopyProperties(dbItem);
            foreach (RibbonPanelSourceReference reference in rts.Items)
            {
                RibbonPanelSourceReference newRef = new RibbonPanelSourceReference();
                // The new reference gets this tab as its parent only when this tab already has a
                // parent.
                if (Parent != null)
                {
                    newRef.Parent = this;
                }
                newRef.CopyFrom(reference);
                Items.Add(newRef);
                // This block runs only when both tabs sit in sections with menu groups. A panel ID
                // missing from this root but found in the source root is copied into a new panel
                // owned by this root. The copy is given the reference's ID and added to this
                // root's panel sources.
                if (this.CustomizationSection?.MenuGroup?.RibbonRoot != null)
                {
                    if (rts.CustomizationSection?.MenuGroup != null)
                    {
                        RibbonPanelSource ribPanelSource = this.CustomizationSection.MenuGroup.RibbonRoot.FindPanel(reference.PanelId);
                        if (ribPanelSource == null)
                        {
                            ribPanelSource = rts.CustomizationSection.MenuGroup.RibbonRoot.FindPanel(reference.PanelId);
                            if (ribPanelSource != null)
                            {
                                RibbonPanelSource panel = new RibbonPanelSource(this.CustomizationSection.MenuGroup.RibbonRoot);
                                panel.CopyFrom(ribPanelSource);
                                panel.ElementID = reference.PanelId;
                                newRef.PanelId = panel.ElementID;
                                this.CustomizationSection.MenuGroup.RibbonRoot.RibbonPanelSources.Add(panel);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Name is copied only when the source name is non-empty, so an empty source name keeps the
        /// current one. Aliases are cleared and refilled in the source's order.
        /// </summary>
        private void CopyProperties(RibbonItem dbItem)
        {
            RibbonTabSource rts = dbItem as RibbonTabSource;
            if (rts == null)
            {
                return;
            }
            KeyTip = rts.KeyTip;
            DefaultDisplay = rts.DefaultDisplay;
            WorkspaceBehavior = rts.WorkspaceBehavior;
            DisplayType = rts.DisplayType;
            if (!string.IsNullOrEmpty(rts.Name))
            {
                Name = rts.Name.ToString();
            }
            Aliases?.Clear();
            if (rts.Aliases == null)
            {
                return;
            }
            foreach (string alias in rts.Aliases)
            {
                Aliases?.Add(alias);
            }
        }

        /// <summary>
        /// Returns the first reference whose PanelId matches id ordinally. Null or empty id returns
        /// null.
        /// </summary>
        public RibbonPanelSourceReference Find(
          string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            foreach (RibbonPanelSourceReference reference in Items)
            {
                if (string.CompareOrdinal(reference?.PanelId, id) == 0)
                {
                    return reference;
                }
            }
            return null;
        }

        /// <summary>
        /// After the base step, every panel reference is post-processed with this tab as parent.
        /// </summary>
        internal override void PostProcess(ElementBase parent)
        {
            base.PostProcess(parent);
            Items?.PostProcessCollection(this);
        }

        /// <summary>
        /// Copies the settings from another tab source, then clears all panel references; none of
        /// the source's references are carried over.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element);
            RibbonTabSource rts = element as RibbonTabSource;
            if (rts == null)
            {
                throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));
            }
            CopyProperties(rts);
            Items.Clear();
        }

        /// <summary>
        /// A null bag returns before the base properties are added.
        /// </summary>
        public override void FillPropertyBag(IPropertyBag propBag)
        {
            if (propBag == null)
            {
                return;
            }
            base.FillPropertyBag(propBag);
            string sDesc = LocalDbCuiResources.GetString("ZcUd_RibbonTabSource_PropDisplayText_Description2");
            propBag.AddProperty(this, "Name", LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"), typeof(string), Util.PROP_CAT_General, sDesc, Name);
            sDesc = LocalDbCuiResources.GetString("ZcUd_RibbonTabSource_PropDisplayText_Description2");
            propBag.AddProperty(this, "Text", LocalDbCuiResources.GetString("ZcUd_PropDisplayText_DisplayName"), typeof(string), Util.PROP_CAT_General, sDesc, Text);
            propBag.AddProperty(this, "DefaultDisplay", LocalDbCuiResources.GetString("ZcUd_PropDefaultDisplayText_DisplayName"), typeof(DefaultDisplay), Util.PROP_CAT_PartialFileBehavior, LocalDbCuiResources.GetString("ZcUd_RibbonTabSource_PropDefaultDisplayType_Description"), DefaultDisplay, "", PropertyConverters.EnumDescConverter);
            propBag.AddProperty(this, "WorkspaceBehavior", LocalDbCuiResources.GetString("ZcUd_PropWorkspaceBehavior_DisplayName"), typeof(TabWorkspaceBehavior), Util.PROP_CAT_PartialFileBehavior, LocalDbCuiResources.GetString("ZcUd_RibbonTabSource_PropWorkspaceBehavior_Description"), WorkspaceBehavior, "", PropertyConverters.EnumDescConverter);
            propBag.AddProperty(this, "KeyTip", LocalDbCuiResources.GetString("ZcUd_PropKeyHints_DisplayName"), typeof(string), Util.PROP_CAT_Access, LocalDbCuiResources.GetString("ZcUd_RibbonSplitButton_PropKeyHints_Description"), KeyTip);
            sDesc = LocalDbCuiResources.GetString("ZcUd_RibbonTabSource_PropAlias_Description");
            // In a read-only section the aliases are offered as a single string; otherwise they
            // are offered as a string array with the named alias editor.
            propBag.AddProperty(this, "Aliases", LocalDbCuiResources.GetString("ZcUd_PropAlias_DisplayName"), CustomizationSection.ReadOnly ? typeof(string) : typeof(string[]), Util.PROP_CAT_Advanced, sDesc, Aliases, "EvnoTec.ZaldeLix.Customization.AliasEditor", PropertyConverters.StringCollectionConverter);
            sDesc = LocalDbCuiResources.GetString("ZcUd_RibbonTabSource_PropElementID_Description");
            propBag.AddProperty(this, "ElementID", LocalDbCuiResources.GetString("ZcUd_PropElementID_DisplayName"), typeof(string), Util.PROP_CAT_Advanced, sDesc, ElementID, true);
            propBag.AddProperty(this, "DisplayType", LocalDbCuiResources.GetString("ZcUd_PropDisplayType_DisplayName"), typeof(ContextualTabDisplayType), Util.PROP_CAT_General, LocalDbCuiResources.GetString("ZcUd_RibbonTabSource_PropDisplayType_Description"), DisplayType, "", PropertyConverters.ContextualTabDisplayTypeConverter);
        }

    }
}
