/*
 * Models one panel inside a panel set. It holds a localizable name and description, a list of
 * aliases, small and large image strings, and optional upper and lower tool panel references.
 * Setters skip unchanged values and call UpdateRevision after a change, and the image setters also
 * raise ImageUpdated with the old and new value. The references store only an alias, and
 * UpperToolPanel and LowerToolPanel resolve that alias through the menu group's tool panels on
 * each read. Construction, copying and Replace put the panel into its parent set's collection and
 * clone any referenced tool panels with renaming.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Panel interface
    /// </summary>
    public class Panel : CustomizationElement, IImageContainer
    {
        /// <summary>
        /// Panel name
        /// </summary>
        // Localizable descriptive name.
        [XmlIgnore]
        public string Name
        {
            get
            {
                return (XlateString.ToString(ValueForXlateString["mPanelName"] as XlateString));
            }
            set
            {
                // A null or empty name is rejected, but whitespace-only text passes this check.
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentOutOfRangeException("Name cannot be blank.");

                // Assigning the current name does nothing, so the revision is not bumped.
                if (Name == value)
                    return;

                // Assign receives the current XlateString and the new text, and its result
                // replaces the stored entry.
                ValueForXlateString["mPanelName"] =
                    XlateString.Assign(this, (XlateString)ValueForXlateString["mPanelName"], value);

                UpdateRevision();
            }
        }

        /// <summary>
        /// See <see cref="Name"/>
        /// </summary>
        [XmlElement("Name")]
        internal XlateString SerializedName
        {
            // The serializer reads and writes the stored XlateString directly, and this setter
            // skips the blank check and the UpdateRevision call that Name performs.
            get { return (XlateString)ValueForXlateString["mPanelName"]; }
            set { ValueForXlateString["mPanelName"] = value; }
        }

        /// <summary>
        /// Panel alias
        /// </summary>
        [XmlElement("Alias", typeof(string))]
        public AliasCollection Aliases
        {
            // There is no setter, because the constructors create the collection and callers and
            // XML aliases add to it in place.
            get { return (AliasCollection)ValueForAliasCollection["mPanelAliases"]; }
        }

        /// <summary>
        /// Get or set the small image
        /// </summary>
        public string SmallImage
        {
            get { return (Str["mPanelSmallImage"]); }
            set
            {
                if (Str["mPanelSmallImage"] == value)
                    return;

                // The old value is captured before the overwrite so that the event can report both
                // values.
                string oldImage = Str["mPanelSmallImage"];
                Str["mPanelSmallImage"] = value;
                UpdateRevision();
                // This is raised after UpdateRevision, and only when the value actually changed.
                FireImageUpdated(oldImage, value);
            }
        }

        /// <summary>
        /// Get or set the large image
        /// </summary>
        public string LargeImage
        {
            get { return (Str["mPanelLargeImage"]); }
            set
            {
                if (Str["mPanelLargeImage"] == value)
                    return;

                string oldImage = Str["mPanelLargeImage"];
                // The order is the same as in SmallImage: store the value, update the revision,
                // then notify with the old and new value.
                Str["mPanelLargeImage"] = value;
                UpdateRevision();
                FireImageUpdated(oldImage, value);
            }
        }


        /// <summary>
        /// Panel description
        /// </summary>
        [XmlIgnore]
        public string Description
        {
            get
            {
                return (XlateString.ToString(ValueForXlateString["mPanelDescription"] as XlateString));
            }
            set
            {
                // Unlike Name, a null or empty description is accepted.
                if (Description == value)
                    return;

                ValueForXlateString["mPanelDescription"] =
                    XlateString.Assign(this, (XlateString)ValueForXlateString["mPanelDescription"], value);

                UpdateRevision();
            }
        }

        /// <summary>
        /// See <see cref="Description"/>
        /// </summary>
        [XmlElement("Description")]
        internal XlateString SerializedDescription
        {
            // This reads and writes the stored entry with no revision update, like SerializedName.
            get { return (XlateString)ValueForXlateString["mPanelDescription"]; }
            set { ValueForXlateString["mPanelDescription"] = value; }
        }

        /// <summary>
        /// Upper panel
        /// </summary>
        public ToolPanelRef UpperPanel
        {
            get { return ValueForToolPanelRef["mUpperPanel"] as ToolPanelRef; }
            set
            {
                // Setting the same reference instance again returns early.
                if (value == ValueForToolPanelRef["mUpperPanel"])
                    return;

                ValueForToolPanelRef["mUpperPanel"] = value;
                // While the parser is running, the back link is not set here; PostProcess later
                // passes this panel to each reference.
                if (!CustomizationSection.IsParsing && (ValueForToolPanelRef["mUpperPanel"] != null))
                    ((ToolPanelRef)(ValueForToolPanelRef["mUpperPanel"])).Parent = this;

                UpdateRevision();
            }
        }

        /// <summary>
        /// Get the upper toolpanel
        /// </summary>
        public ToolPanel UpperToolPanel
        {
            get
            {
                // With no reference there is no tool panel. Otherwise the stored PanelReference
                // alias is looked up anew on every read rather than cached.
                if (ValueForToolPanelRef["mUpperPanel"] == null)
                    return null;

                return (this.CustomizationSection.MenuGroup.ToolPanels.FindToolPanelWithAlias
                    (((ToolPanelRef)(ValueForToolPanelRef["mUpperPanel"])).PanelReference));
            }
        }

        /// <summary>
        /// Lower panel
        /// </summary>
        public ToolPanelRef LowerPanel
        {
            get { return ValueForToolPanelRef["mLowerPanel"] as ToolPanelRef; }
            set
            {
                if (value == ValueForToolPanelRef["mLowerPanel"])
                    return;

                ValueForToolPanelRef["mLowerPanel"] = value;
                if (!CustomizationSection.IsParsing && (ValueForToolPanelRef["mLowerPanel"] != null))
                    ((ToolPanelRef)(ValueForToolPanelRef["mLowerPanel"])).Parent = this;

                UpdateRevision();
            }
        }

        /// <summary>
        /// Get the lower toolpanel
        /// </summary>
        public ToolPanel LowerToolPanel
        {
            get
            {
                // This uses the same alias lookup as UpperToolPanel, for the lower reference.
                if (ValueForToolPanelRef["mLowerPanel"] == null)
                    return null;

                return (this.CustomizationSection.MenuGroup.ToolPanels.FindToolPanelWithAlias
                    (((ToolPanelRef)(ValueForToolPanelRef["mLowerPanel"])).PanelReference));
            }
        }

        /// <summary>
        /// Panel set that contains this panel
        /// </summary>
        [XmlIgnore]
        public PanelSet Parent
        {
            // The explicit cast throws InvalidCastException if the base parent is some other
            // element type.
            get { return (PanelSet)base.Parent; }
            set { base.Parent = value; }
        }

        #region Events
        /// <summary>
        /// Raised when image associated with this element has been updated
        /// </summary>
        public event ImageUpdatedEventHandler ImageUpdated;
        #endregion

        #region Constructors
        /// <summary>
        /// Panel constructor
        /// </summary>
        internal Panel()
            : base(null)
        {
            // This creates only the empty alias collection; no name, parent or references are set
            // here.
            ValueForAliasCollection["mPanelAliases"] = new AliasCollection(this);
        }

        /// <summary>
        /// Panel constructor
        /// </summary>
        public Panel(PanelSet parent)
            : this(parent, null, null)
        {
        }

        /// <summary>
        /// Panel constructor
        /// </summary>
        public Panel(string name, PanelSet parent)
            : this(name, parent, null, null)
        {
        }

        /// <summary>
        /// Panel constructor
        /// </summary>
        internal Panel(string name, PanelSet parent, ToolPanelRef upper, ToolPanelRef lower)
            : base(parent)
        {
            // All the work, including the null-name check and the add to the parent's collection,
            // happens in ConstructGuts.
            ConstructGuts(name, parent, upper, lower);
        }

        /// <summary>
        /// Panel constructor
        /// </summary>
        internal Panel(PanelSet parent, ToolPanelRef upper, ToolPanelRef lower)
            : base(parent)
        {
            bool isFree = false;
            string panelName = null;
            // The default name is this resource prefix followed by a counter that starts at 1.
            string panelTmp = LocalDbCuiResources.GetString("IDS_PANEL");
            int idx = 1;

            // Without a parent collection the loop is skipped, panelName stays null, and
            // ConstructGuts throws ArgumentNullException.
            if (Parent?.Panels != null)
            {
                // Example: if prefix1 is taken as a name, and prefix2 is free as a name but is an
                // alias of another panel, both are rejected and prefix3 is chosen. IsNameFree
                // compares names without regard to case.
                while (!isFree)
                {
                    panelName = panelTmp + idx.ToString();
                    isFree = Parent.Panels.IsNameFree(panelName);

                    if (isFree && Parent.Panels.FindPanelWithAlias(panelName) != null)
                    {
                        isFree = false;
                    }

                    // The counter advances even on the successful pass, so idx ends one past the
                    // chosen number; only panelName is used afterwards.
                    ++idx;
                }
            }

            ConstructGuts(panelName, parent, upper, lower);
        }

        /// <summary>
        /// Panel copy constructor
        /// </summary>
        public Panel(PanelSet parent, Panel source, int index)
            : base (parent)
        {
            // A null source leaves the panel with no name, aliases or references, and the panel is
            // not added to the parent.
            if (source == null)
            {
                return;
            }

            // make sure default panel name is already setup properly
            Name = source.Name;
            Description = source.Description;

            // setup values from copy source
            this.ValueForAliasCollection["mPanelAliases"] = new AliasCollection(this, source.Aliases);

            // All ToolPanels within Panel are always cloned.
            // We may need to rename the ToolPanel being cloned here
            ContainerCloneAction action = ContainerCloneAction.Rename;

            // Each referenced tool panel is cloned into the menu group's tool panels with Rename,
            // so the copy gets its own tool panel. The action is passed by ref, so the lower clone
            // uses whatever value the upper clone left in it.
            if (source.UpperToolPanel != null)
            {
                ToolPanel temp = this.CustomizationSection?.MenuGroup?.ToolPanels?.Clone(source.UpperToolPanel, null, ref action);
                // The new reference is not kept in a variable; this panel and the position are
                // handed to its constructor.
                new ToolPanelRef(temp, this, PanelPosition.Upper);
            }


            if (source.LowerToolPanel != null)
            {
                ToolPanel temp = this.CustomizationSection?.MenuGroup?.ToolPanels?.Clone(source.LowerToolPanel, null, ref action);
                new ToolPanelRef(temp, this, PanelPosition.Lower);
            }

            // setup images
            Str["mPanelLargeImage"] = source.LargeImage;
            // The images are written to the store directly, so they cause no ImageUpdated event
            // and no revision change.
            Str["mPanelSmallImage"] = source.SmallImage;

            // Add this guy to parent collection
            if (Parent?.Panels == null)
            {
                return;
            }
            
            // Example: with 4 panels, index 2 inserts before the current third panel, while -1 or
            // any index of 4 and above appends.
            if (index > -1 && index < Parent.Panels.Count)
            {
                Parent.Panels.Insert(index, this);
            }
            else
            {
                Parent.Panels.Add(this);
            }

            // The parent passed to the constructor is notified here, after the panel is already in
            // the collection.
            parent.FireModifiedEvent();
        }

        /// <summary>
        /// Shared code from all Panel constructors
        /// </summary>
        private void ConstructGuts(string name, PanelSet parent,
            ToolPanelRef upper, ToolPanelRef lower)
        {
            // If only a lower reference is given, it moves to the upper slot, so a single tool
            // panel always takes the upper position.
            if ((upper == null) && (lower != null))
            {
                upper = lower;
                lower = null;
            }

            // These go through the setters, so each reference gets this panel as its parent unless
            // parsing is in progress.
            UpperPanel = upper;
            LowerPanel = lower;

            if (name == null)
            {
                throw new ArgumentNullException(name, "Create Panel with null name");
            }

            Name = name;

            // The new alias collection starts with the name as its only alias and replaces any
            // earlier collection.
            ValueForAliasCollection["mPanelAliases"] = new AliasCollection(this)
            {
                name
            };

            // Add skips a panel that is already present unless parsing is in progress. With no
            // parent or no collection, the panel stays unattached.
            parent?.Panels?.Add(this);
        }

        /// <summary>
        /// See <see cref="ImageUpdated"/>.
        /// </summary>
        private void FireImageUpdated(string oldImage, string newImage)
        {
            // With no subscribers, nothing is raised.
            if (ImageUpdated != null)
            {
                ImageUpdated(this, new ImageUpdatedEventArgs(oldImage, newImage));
            }
        }
        #endregion

        #region Utility functions
        /// <summary>
        /// Overwrites the element with data from a given source.
        /// </summary>
        /// <param name="element"></param>
        public override void Replace(CustomizationElement element)
        {
            // Only another Panel can be copied; anything else, including null, throws
            // InvalidCastException.
            Panel src = element as Panel;
            if (src == null)
                throw new InvalidCastException("Invalid type.");

            // Aliases are not copied, so this panel keeps its own.
            Name = src.Name;
            Description = src.Description;

            // Upper panel and lower panel clone their sources
            // and re-attach to this now.
            ContainerCloneAction action = ContainerCloneAction.Rename;

            // A source tool panel is cloned with Rename. A source with no tool panel clears the
            // matching reference on this panel.
            if (src.UpperToolPanel != null)
            {
                ToolPanel clone = this.CustomizationSection?.MenuGroup?.ToolPanels?.Clone
                    (src.UpperToolPanel, null, ref action);
                new ToolPanelRef(clone, this, PanelPosition.Upper);
            }
            else
                UpperPanel = null;

            if (src.LowerToolPanel != null)
            {
                ToolPanel clone = this.CustomizationSection?.MenuGroup?.ToolPanels?.Clone
                    (src.LowerToolPanel, null, ref action);
                new ToolPanelRef(clone, this, PanelPosition.Lower);
            }
            else
                LowerPanel = null;

            // The images bypass the setters, so only the final FireModifiedEvent signals the
            // change.
            Str["mPanelLargeImage"] = src.LargeImage;
            Str["mPanelSmallImage"] = src.SmallImage;

            FireModifiedEvent();
        }
        #endregion

        #region File parser call backs
        /// <summary>
        /// Called from the parser when parsing is done, to verify integrity.
        /// </summary>
        internal override void PostProcess(ElementBase pst)
        {
            // Base processing runs first.
            base.PostProcess(pst);

            // A parsed panel with no alias gets its name as its only alias.
            if (Aliases.Count <= 0)
                Aliases.Add(Name);

            ((ToolPanelRef)ValueForToolPanelRef["mUpperPanel"])?.PostProcess(this);
            ((ToolPanelRef)ValueForToolPanelRef["mLowerPanel"])?.PostProcess(this);
            // The name's XlateString is handed to the section's UID table after both references
            // are processed.
            this.CustomizationSection.UIDTable.PostProcessXlateString(ValueForXlateString["mPanelName"] as XlateString);
        }
        #endregion

        #region UI support methods
        /// <summary>
        /// Fill property bag
        /// </summary>
        public override void FillPropertyBag(IPropertyBag propBag)
        {
        }
        #endregion

        internal override string GetUIDPrefix()
        {
            // Panel UIDs take the ID_PNL prefix, as opposed to ID_PST for panel sets and ID_PM for
            // popmenus.
            return "ID_PNL" + UserPrefix();
        }
    }
}
