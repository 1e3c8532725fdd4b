using System;
using System.Collections.ObjectModel;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// This class represents a workspace element's source reference to a ribbon control.
    /// </summary>
    public class WSRibbonPanelSourceReference : CustomizationElement
    {

        /// <summary>
        /// Constructs a WSRibbonPanelSourceReference.
        /// </summary>
        /// <remarks>
        /// Client should ensure that the Id property set appropriately
        /// </remarks>
        public WSRibbonPanelSourceReference()
            :base((ElementBase)null)
        {
            // Both constructors set the same defaults: shown in the tab, with resize order 100.
            ValueForBoolean["mbIsVisibleInTab"] = true;
            ValueForInt32["mPanelResizeOrder"] = 100;
        }

        /// <summary>
        /// Constructs a WSRibbonPanelSourceReference with the specified parent.
        /// </summary>
        /// <param name="parent">
        /// The parent element for this WSRibbonPanelSourceReference.
        /// </param>
        /// <remarks>
        /// Client should ensure that the Id property set appropriately
        /// </remarks>
        public WSRibbonPanelSourceReference(WSRibbonTabSourceReference parent)
            :base(parent)
        {
            // Keep these defaults in step with the parameterless constructor.
            ValueForBoolean["mbIsVisibleInTab"] = true;
            ValueForInt32["mPanelResizeOrder"] = 100;
        }

        /// <exclude/>
        public WSRibbonPanelSourceReference Clone()
        {
            // Creates the runtime type, so a subclass clones as itself and must have a public
            // parameterless constructor. The copy has no parent, so its Orientation setter never
            // searches for a new floating group.
            WSRibbonPanelSourceReference copy = (WSRibbonPanelSourceReference)Activator.CreateInstance(this.GetType());
            copy.CopyFrom(this);

            return copy;
        }

        /// <exclude/>
        private int GetNewFloatingGroup()
        {
            // Returns the smallest positive group id not used by any panel reference in any
            // workspace, this one included. If 1, 2 and 4 are in use, the result is 3. The
            // workspaces are gathered once so every candidate scans the same list. Each candidate
            // rescans every panel, so cost grows with candidates times panels. Returns 0, the
            // value docked panels get, only if no id is free.
            Collection<Workspace> workspaces = new Collection<Workspace>();
            foreach (Workspace ws in this.CustomizationSection.Workspaces)
            {
                workspaces.Add(ws);
            }

            // Assuming existing FloatingGroup Ids will not push int to its limits look for available value
            for (int groupId = 1; groupId < int.MaxValue; groupId++)
            {
                // look for collisions, break if found and try next int
                bool found = false;
                foreach (Workspace ws in workspaces)
                {
                    if (ws?.WorkspaceRibbonRoot?.WorkspaceTabs != null)
                    {
                        foreach (WSRibbonTabSourceReference tabRef in ws.WorkspaceRibbonRoot.WorkspaceTabs)
                        {
                            if (tabRef?.Panels != null)
                            {
                                foreach (WSRibbonPanelSourceReference panelRef in tabRef.Panels)
                                {
                                    if (panelRef != null && panelRef.FloatingGroup == groupId)
                                    {
                                        // Stops the panel loop; the checks on found below leave
                                        // the tab and workspace loops too, so the next candidate
                                        // is tried at once.
                                        found = true;
                                        break;
                                    }
                                }
                                if (found)
                                    break;
                            }
                        }
                        if (found)
                            break;
                    }
                }
                if (!found)
                    return groupId;
            }
            // couldn't find one -- fail silently
            return 0;
        }

        /// <exclude/>
        public static WSRibbonPanelSourceReference Create(RibbonPanelSourceReference panelSourceRef)
        {
            if (panelSourceRef == null)
            {
                return null;
            }

            // Only PanelId is carried over. Every other value keeps the constructor default, and
            // the new reference has no parent.
            WSRibbonPanelSourceReference newRef = new WSRibbonPanelSourceReference();
            newRef.PanelId = panelSourceRef.PanelId;
            return newRef;
        }

        /// <exclude/>
        public RibbonPanelSource FindPanelSource(Collection<CustomizationSection> cuiFiles)
        {
            string panelMg, panelElementID;
            RibbonUtil.SplitId(this.PanelId, out panelMg, out panelElementID);
            // A PanelId without a menu group part falls back to the parent's menu group, but only
            // when the parent is a tab reference.
            if (System.String.IsNullOrEmpty(panelMg) && this.Parent != null)
            {
                WSRibbonTabSourceReference parentTabRef = this.Parent as WSRibbonTabSourceReference;
                if (parentTabRef != null)
                {
                    panelMg = parentTabRef.MenuGroup;
                }
            }
            return RibbonRoot.FindPanelSource(cuiFiles, panelMg, panelElementID);
        }

        /// <summary>
        /// Gets or sets the element ID of the ribbon panel.
        /// </summary>
        public string PanelId
        {
            get
            {
                return Str["msPanelId"];
            }
            set
            {
                Str["msPanelId"] = value;
                // Unlike the other setters, this one updates the revision even when the value is
                // unchanged.
                UpdateRevision();
            }
        }

        /// <summary>
        /// Gets or sets whether the ribbon panel is visible within the ribbon 
        /// tab in this workspace.
        /// </summary>
        public bool Show
        {
            get
            {
                return ValueForBoolean["mbIsVisibleInTab"];
            }
            set
            {
                // Returning early on an unchanged value keeps no-op sets from bumping the
                // revision. The other setters follow the same rule.
                if (this.Show == value)
                {
                    return;
                }
                ValueForBoolean["mbIsVisibleInTab"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Gets or sets the orientation of the ribbon panel in the ribbon
        /// tab of this workspace.
        /// </summary>
        public RibbonPanelOrient Orientation
        {
            get
            {
                return ValueForRibbonPanelOrient["mOrientation"];
            }
            set
            {
                if (this.Orientation == value)
                {
                    return;
                }
                ValueForRibbonPanelOrient["mOrientation"] = value;
                // Changing the orientation also resets FloatingGroup and FloatingOrder
                if (this.ValueForRibbonPanelOrient["mOrientation"] == RibbonPanelOrient.Docked)
                {
                    this.FloatingGroup = 0;
                    this.FloatingOrder = 0;
                }
                else if (this.Parent != null && this.CustomizationSection != null && !Customization.CustomizationSection.IsParsing)
                {
                    // This panel still holds its old group while the search runs, so that old id
                    // is counted as used.
                    this.FloatingGroup = GetNewFloatingGroup();
                    this.FloatingOrder = 1;
                }
                UpdateRevision();
                // Raised after the revision update. It does nothing while parsing.
                Util.FirePropertyUpdated(this);
            }
        }

        /// <summary>
        /// Gets or sets the x coordinate of the ribbon panel's top left corner when
        /// in floating orientation in this workspace. 
        /// </summary>
        /// <remarks>
        /// This value is given in 
        /// coordinates relative to the screen, in pixels.
        /// </remarks>
        public int XCoordinate
        {
            get
            {
                return ValueForInt32["mX"];
            }
            set
            {
                if (this.XCoordinate == value)
                {
                    return;
                }
                ValueForInt32["mX"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Gets or sets the y coordinate of the ribbon panel's top left corner when
        /// in floating orientation in this workspace. 
        /// </summary>
        /// <remarks>
        /// This value is given in 
        /// coordinates relative to the screen, in pixels.
        /// </remarks>
        public int YCoordinate
        {
            get
            {
                return ValueForInt32["mY"];
            }
            set
            {
                if (this.YCoordinate == value)
                {
                    return;
                }
                ValueForInt32["mY"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Gets or sets the order in which panels in this tab appear when the ribbon
        /// is resized to a lesser width and panels become hidden. The lower the number
        /// the earlier in the sequence for hiding and the higher the number the
        /// later in the sequence of panels being hidden. 
        /// </summary>
        public int PanelResizeOrder
        {
            get
            {
                return ValueForInt32["mPanelResizeOrder"];
            }
            set
            {
                if (this.ValueForInt32["mPanelResizeOrder"] == value)
                {
                    return;
                }
                this.ValueForInt32["mPanelResizeOrder"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Gets or sets an integer that is a unique identifier for a stack of floating
        /// ribbon panels in this workspace. This value affects how panels stack on top of each
        /// other when the panels are floating and shown at the same time. Panels with the same
        /// floating group value and floating order value will be placed in a stack in the floating
        /// panel window.
        /// </summary>
        public int FloatingGroup
        {
            get
            {
                return ValueForInt32["mnFloatingGroup"];
            }
            set
            {
                if (this.ValueForInt32["mnFloatingGroup"] == value)
                {
                    return;
                }
                this.ValueForInt32["mnFloatingGroup"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Gets or sets the integer which determines the relative order of floating ribbon panels in the same
        /// floating group. Panels with the same
        /// floating group and floating order value will be placed in a stack in the floating
        /// panel window.
        /// </summary>
        public int FloatingOrder
        {
            get
            {
                return ValueForInt32["mnFloatingOrder"];
            }
            set
            {
                if (this.ValueForInt32["mnFloatingOrder"] == value)
                {
                    return;
                }
                this.ValueForInt32["mnFloatingOrder"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Gets or sets the way that the ribbon panel is oriented when it is floating.
        /// The orientation can be either vertical (height greater than width) or 
        /// horizontal (width greater than height) and can be different for each workspace.
        /// </summary>
        public Orientation FloatingOrientation
        {
            get
            {
                return ValueForOrientation["mnFloatingOrientation"];
            }
            set
            {
                if (this.ValueForOrientation["mnFloatingOrientation"] == value)
                {
                    return;
                }
                this.ValueForOrientation["mnFloatingOrientation"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Gets or sets the ribbon panel's auto-hide mode.
        /// </summary>
        public RibbonAutoHideMode FloatingAutoHideMode
        {
            get
            {
                return ValueForRibbonAutoHideMode["mFloatingAutoHideMode"];
            }
            set
            {
                if (this.ValueForRibbonAutoHideMode["mFloatingAutoHideMode"] == value)
                {
                    return;
                }
                this.ValueForRibbonAutoHideMode["mFloatingAutoHideMode"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Copies the state of an existing WSRibbonPanelSourceReference to this
        /// the current instance.
        /// </summary>
        /// <param name="item">
        /// The source of the copy.
        /// </param>
        public virtual void CopyFrom(WSRibbonPanelSourceReference item)
        {
            // A null source leaves this instance unchanged.
            if (item == null)
            {
                return;
            }
            this.PanelId = item.PanelId;
            this.Show = item.Show;
            // Orientation must be copied before FloatingGroup and FloatingOrder, because its
            // setter resets or reassigns both. Copying them afterwards restores the source's
            // values.
            this.Orientation = item.Orientation;
            this.XCoordinate = item.XCoordinate;
            this.YCoordinate = item.YCoordinate;
            this.FloatingGroup = item.FloatingGroup;
            this.FloatingOrder = item.FloatingOrder;
            this.FloatingOrientation = item.FloatingOrientation;
            this.FloatingAutoHideMode = item.FloatingAutoHideMode;
            this.PanelResizeOrder = item.PanelResizeOrder;
        }

        /// <exclude/>
        public override void FillPropertyBag(IPropertyBag propBag)
        {
            // FloatingGroup, FloatingOrder and FloatingAutoHideMode are not added to the bag.
            if (propBag == null)
                return;

            // True for any orientation other than Floating. It is passed as the last argument only
            // for the coordinate and floating orientation entries.
            bool isFloating = (RibbonPanelOrient.Floating != this.Orientation);
            propBag.AddProperty(this, "Show", LocalDbCuiResources.GetString("ZcUd_PropyDisplay_DisplayName"), typeof(bool), 
                Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_RibbonPanelSource_PropShow_Description"),
                Show, "", PropertyConverters.LocalizedBooleanConverter);
            propBag.AddProperty(this, "Orientation", LocalDbCuiResources.GetString("ZcUd_PropDirection_DisplayName"), typeof(RibbonPanelOrient), 
                Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_RibbonPanelSourceReference_PropOrientation_Description"),
                this.Orientation, "", PropertyConverters.RibbonPanelOrientConverter);            
            propBag.AddProperty(this, "XCoordinate", LocalDbCuiResources.GetString("ZcUd_PropDefaultXLocation_DisplayName"), typeof(int),
                Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("IDS_FloatingRibbonXposition"),
                XCoordinate, "", PropertyConverters.NumberErrorReflector, isFloating);
            propBag.AddProperty(this, "YCoordinate", LocalDbCuiResources.GetString("ZcUd_PropDefaultYLocation_DisplayName"), typeof(int),
                Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("IDS_FloatingRibbonYposition"),
                YCoordinate, "", PropertyConverters.NumberErrorReflector, isFloating);
            propBag.AddProperty(this, "FloatingOrientation", LocalDbCuiResources.GetString("IDS_FloatingOrientation"), typeof(Orientation), 
                Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("IDS_OrientationUsedPanelFloating"),
                FloatingOrientation, "", PropertyConverters.EnumDescConverter, isFloating);
            propBag.AddProperty(this, "PanelResizeOrder", LocalDbCuiResources.GetString("ZcUd_PropPanelResizeOrder_DisplayName"), typeof(int), 
                Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_RibbonPanelSourceReference_PropPanelResizeOrder_Description"),
                PanelResizeOrder, "", PropertyConverters.NumberErrorReflector);
        }

        /// <exclude/>
        internal override string GetUIDPrefix()
        {
            return "ID_WSRPSREF" + UserPrefix();
        }
    }
}
