/*
 * Models one workspace of a CustomizationSection: its pop menus, toolbars, dockable windows,
 * ribbon root, quick access toolbar and several display toggles, with names and descriptions
 * stored as translatable strings. Most public setters ignore an unchanged value, raise Modified
 * and then call UpdateRevision, which marks the section's workspaces modified. StatusBar and the
 * internal AppStatusBar are kept consistent through UpdateAppStatusbar. The parented constructors
 * share ConstructorGuts, which builds the child collections, applies defaults, adds the workspace
 * to the parent's Workspaces and loads dockable windows from the registry. PostProcess runs over a
 * loaded workspace to post-process the child collections and register the string IDs of its name
 * and description.
 */
namespace EvnoTec.ZaldeLix.Customization
{
    using System;
    using System.CodeDom;
    using System.Drawing.Design;
    using System.Xml;
    using System.Xml.Serialization;

    [XmlType]
    public class Workspace : CustomizationElement
    {
        internal enum DockWndProperty { mWorkspaceDockableWindowName, mDockFloat, mOrientation, mAllowDock, mAutoHide, mUseTransparency, mTransparencyAmount, mWorkspaceDockableWindowDisplay, mWorkspaceDockableWindowXVal, mWorkspaceDockableWindowYVal, mWorkspaceDockableWindowWidth, mWorkspaceDockableWindowHeight, mWorkspaceDockableWindowDockXVal, mWorkspaceDockableWindowDockYVal, mWorkspaceDockableWindowDockWidth, mWorkspaceDockableWindowDockheight, mAnchorPosition, mCommandName, mCommandPosition, mClassName, mDefaultGroup }

        internal enum WsQATProperty { mMenuGroupName, mpUID, mWorkSpaceQatOrientation }

        public WorkspacePopMenuCollection WorkspacePopMenus
        {
            get
            {
                return this.ValueForWorkspacePopMenuCollection["mWorkspacePopMenus"];
            }
        }

        public WorkspaceToolbarCollection WorkspaceToolbars
        {
            get
            {
                return this.ValueForWorkspaceToolbarCollection["mWorkspaceToolbars"];
            }
        }

        public WorkspaceDockableWindowCollection DockableWindows
        {
            get
            {
                return this.ValueForWorkspaceDockableWindowCollection["mDockableWindows"];
            }
        }

        /// <summary>
        /// Read-only here; SerializedDefaultWorkspace writes the same mDefaultWorkspace slot.
        /// </summary>
        [XmlAttribute]
        public bool DefaultWorkspace
        {
            get
            {
                return this.ValueForBoolean["mDefaultWorkspace"];
            }
        }

        /// <summary>
        /// The new text goes through XlateString.Assign with this workspace as owner; after a real
        /// change, Modified is raised before the revision is updated.
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get
            {
                return XlateString.ToString(this.ValueForXlateString["mWorkspaceName"]);
            }
            set
            {
                if (this.Name == value)
                {
                    return;
                }
                this.ValueForXlateString["mWorkspaceName"] =
                    XlateString.Assign(this, this.ValueForXlateString["mWorkspaceName"], value);
                this.FireModifiedEvent();
                this.UpdateRevision();
            }
        }

        /// <summary>
        /// Stores the XlateString as given, with no Modified event and no revision update, unlike
        /// Name.
        /// </summary>
        internal XlateString SerializedName
        {
            get
            {
                return this.ValueForXlateString["mWorkspaceName"];
            }
            set
            {
                this.ValueForXlateString["mWorkspaceName"] = value;
            }
        }

        /// <summary>
        /// Unlike Name, this setter raises no Modified event of its own; UpdateRevision raises only
        /// the section's event.
        /// </summary>
        [XmlIgnore]
        public string Description
        {
            get
            {
                return XlateString.ToString(this.ValueForXlateString["mWorkspaceDescription"]);
            }
            set
            {
                if (this.Description == value)
                {
                    return;
                }
                this.ValueForXlateString["mWorkspaceDescription"] =
                    XlateString.Assign(this, this.ValueForXlateString["mWorkspaceDescription"], value);
                this.UpdateRevision();
            }
        }

        [XmlElement("Description")]
        internal XlateString SerializedDescription
        {
            get
            {
                return this.ValueForXlateString["mWorkspaceDescription"];
            }
            set
            {
                this.ValueForXlateString["mWorkspaceDescription"] = value;
            }
        }

        /// <summary>
        /// Null throws. A root that already has a parent is stored as given. A root with no parent
        /// first has the UIDs cleared on every tab reference and on each panel inside it, skipping
        /// null entries, and is then stored and post-processed with this workspace. The revision is
        /// updated in both cases.
        /// </summary>
        public WSRibbonRoot WorkspaceRibbonRoot
        {
            get
            {
                return this.ValueForWSRibbonRoot["mWorkspaceRibbonRoot"];
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("WorkspaceRibbonRoot cannot be set to null.");
                }
                if (value.Parent != null)
                {
                    this.ValueForWSRibbonRoot["mWorkspaceRibbonRoot"] = value;
                }
                else
                {
                    if (value.WorkspaceTabs != null)
                    {
                        foreach (WSRibbonTabSourceReference wsribbonTabSourceReference in value.WorkspaceTabs)
                        {
                            if (wsribbonTabSourceReference?.Panels == null)
                            {
                                continue;
                            }
                            foreach (WSRibbonPanelSourceReference wsribbonPanelSourceReference in wsribbonTabSourceReference.Panels)
                            {
                                wsribbonPanelSourceReference?.NullifyUID();
                            }
                            wsribbonTabSourceReference.NullifyUID();
                        }
                    }
                    this.ValueForWSRibbonRoot["mWorkspaceRibbonRoot"] = value;
                    this.ValueForWSRibbonRoot["mWorkspaceRibbonRoot"].PostProcess(this);
                }
                this.UpdateRevision();
            }
        }

        /// <summary>
        /// After storing the value, UpdateAppStatusbar(true) recomputes AppStatusBar from it, and
        /// the events follow.
        /// </summary>
        [XmlAttribute]
        public ApplicationAndDrawingStatusBarsToggle StatusBar
        {
            get
            {
                return this.ValueForApplicationAndDrawingStatusBarsToggle["mStatusBars"];
            }
            set
            {
                if (this.ValueForApplicationAndDrawingStatusBarsToggle["mStatusBars"] == value)
                {
                    return;
                }
                this.ValueForApplicationAndDrawingStatusBarsToggle["mStatusBars"] = value;
                this.UpdateAppStatusbar(true);
                this.FireModifiedEvent();
                this.UpdateRevision();
            }
        }

        /// <summary>
        /// A null toolbar is still stored, but only a non-null one is given this workspace as
        /// parent and triggers a revision update.
        /// </summary>
        public WorkspaceQuickAccessToolbar WorkspaceQuickAccessToolbar
        {
            get
            {
                return this.ValueForWorkspaceQuickAccessToolbar["mWorkspaceQATToolbar"];
            }
            set
            {
                this.ValueForWorkspaceQuickAccessToolbar["mWorkspaceQATToolbar"] = value;
                if (value == null)
                {
                    return;
                }
                value.Parent = this;
                this.UpdateRevision();
            }
        }

        /// <summary>
        /// ScrollBars, ScreenMenus, LayoutModelTabs, Script, NavigationBar and MenuBar all follow
        /// the same pattern: no-op on an equal value, otherwise store, raise Modified and update
        /// the revision.
        /// </summary>
        [XmlAttribute]
        public OnOffIgnoreToggle ScrollBars
        {
            get
            {
                return this.ValueForOnOffIgnoreToggle["mScrollbars"];
            }
            set
            {
                if (this.ValueForOnOffIgnoreToggle["mScrollbars"] == value)
                {
                    return;
                }
                this.ValueForOnOffIgnoreToggle["mScrollbars"] = value;
                this.FireModifiedEvent();
                this.UpdateRevision();
            }
        }

        [XmlAttribute]
        public OnOffIgnoreToggle ScreenMenus
        {
            get
            {
                return this.ValueForOnOffIgnoreToggle["mScreenMenus"];
            }
            set
            {
                if (this.ValueForOnOffIgnoreToggle["mScreenMenus"] == value)
                {
                    return;
                }
                this.ValueForOnOffIgnoreToggle["mScreenMenus"] = value;
                this.FireModifiedEvent();
                this.UpdateRevision();
            }
        }

        [XmlAttribute]
        public OnOffIgnoreToggle LayoutModelTabs
        {
            get
            {
                return this.ValueForOnOffIgnoreToggle["mLayoutModelTabs"];
            }
            set
            {
                if (this.ValueForOnOffIgnoreToggle["mLayoutModelTabs"] == value)
                {
                    return;
                }
                this.ValueForOnOffIgnoreToggle["mLayoutModelTabs"] = value;
                this.FireModifiedEvent();
                this.UpdateRevision();
            }
        }

        /// <summary>
        /// Updates the revision on change but raises no Modified event of its own.
        /// </summary>
        public ModelLayoutIgnoreToggle StartOn
        {
            get
            {
                return this.ValueForModelLayoutIgnoreToggle["mStartOn"];
            }
            set
            {
                if (this.ValueForModelLayoutIgnoreToggle["mStartOn"] == value)
                {
                    return;
                }
                this.ValueForModelLayoutIgnoreToggle["mStartOn"] = value;
                this.UpdateRevision();
            }
        }

        /// <summary>
        /// Writes the slot that DefaultWorkspace reads, ignores unchanged values and updates the
        /// revision without raising Modified.
        /// </summary>
        internal bool SerializedDefaultWorkspace
        {
            get
            {
                return this.ValueForBoolean["mDefaultWorkspace"];
            }
            set
            {
                if (this.ValueForBoolean["mDefaultWorkspace"] == value)
                {
                    return;
                }
                this.ValueForBoolean["mDefaultWorkspace"] = value;
                this.UpdateRevision();
            }
        }

        [XmlAttribute]
        public string Script
        {
            get
            {
                return this.Str["mScript"];
            }
            set
            {
                if (this.Str["mScript"] == value)
                {
                    return;
                }
                this.Str["mScript"] = value;
                this.FireModifiedEvent();
                this.UpdateRevision();
            }
        }

        [XmlAttribute]
        public OnOffIgnoreToggle NavigationBar
        {
            get
            {
                return this.ValueForOnOffIgnoreToggle["mNavigationBars"];
            }
            set
            {
                if (this.ValueForOnOffIgnoreToggle["mNavigationBars"] == value)
                {
                    return;
                }
                this.ValueForOnOffIgnoreToggle["mNavigationBars"] = value;
                this.FireModifiedEvent();
                this.UpdateRevision();
            }
        }

        [XmlAttribute]
        public MenuBarToggle MenuBar
        {
            get
            {
                return this.ValueForMenuBarToggle["mMenuBar"];
            }
            set
            {
                if (this.ValueForMenuBarToggle["mMenuBar"] == value)
                {
                    return;
                }
                this.ValueForMenuBarToggle["mMenuBar"] = value;
                this.FireModifiedEvent();
                this.UpdateRevision();
            }
        }

        /// <summary>
        /// Setting this always calls UpdateAppStatusbar(false), which can change StatusBar to
        /// match.
        /// </summary>
        internal StatusBarToggle AppStatusBar
        {
            get
            {
                return this.ValueForStatusBarToggle["mAppStatusBar"];
            }
            set
            {
                this.ValueForStatusBarToggle["mAppStatusBar"] = value;
                this.UpdateAppStatusbar(false);
            }
        }

        /// <summary>
        /// Hides the base Parent; a base parent that is not a CustomizationSection makes the
        /// getter's cast throw.
        /// </summary>
        [XmlIgnore]
        public new CustomizationSection Parent
        {
            get
            {
                return (CustomizationSection)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        /// <summary>
        /// Parentless construction skips ConstructorGuts: it builds the collections and an
        /// ownerless ribbon root and sets no registration, registry loading or name, and it derives
        /// AppStatusBar from the default StatusBar value.
        /// </summary>
        internal Workspace() : base(null)
        {
            this.ValueForWorkspacePopMenuCollection["mWorkspacePopMenus"] = new WorkspacePopMenuCollection(this);
            this.ValueForWorkspaceToolbarCollection["mWorkspaceToolbars"] = new WorkspaceToolbarCollection(this);
            this.ValueForWorkspaceDockableWindowCollection["mDockableWindows"] =
                new WorkspaceDockableWindowCollection(this);
            this.ValueForWSRibbonRoot["mWorkspaceRibbonRoot"] = new WSRibbonRoot();
            this.ValueForOnOffIgnoreToggle["mNavigationBars"] = OnOffIgnoreToggle.ignore;
            this.UpdateAppStatusbar(true);
        }

        internal Workspace(CustomizationSection parent) : base(parent)
        {
            this.ConstructorGuts(parent);
        }

        /// <summary>
        /// Rejects a null or empty name. On a clash, digits are appended starting at 1 until the
        /// name is free: if "Draft" and "Draft1" exist, the result is "Draft2". ConstructorGuts has
        /// already added the workspace to the parent before it is named.
        /// </summary>
        public Workspace(CustomizationSection parent, string name) : base(parent)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name", "Cannot create a dbWs with null or empty name.");
            }
            this.ConstructorGuts(this.Parent);
            if (parent?.Workspaces != null && parent.Workspaces.IndexOfWorkspaceName(name) >= 0)
            {
                bool isNameFree = false;
                var suffix = 1;
                var baseName = name;
                while (!isNameFree)
                {
                    name = baseName + suffix;
                    if (parent.Workspaces.IndexOfWorkspaceName(name) == -1)
                    {
                        isNameFree = true;
                    }
                    suffix++;
                }
            }
            this.Name = name;
        }

        /// <summary>
        /// Copies only the name, ID, description and display settings through the public setters,
        /// so each copy that changes a value raises events and updates the revision. The ElementID
        /// is taken only when the IDs differ ignoring case. Collections, ribbon root, quick access
        /// toolbar and the default flag are not copied.
        /// </summary>
        public Workspace(CustomizationSection parent, Workspace source) : base(parent)
        {
            this.ConstructorGuts(this.Parent);
            if (source != null)
            {
                this.Name = source.Name;
                if (!Util.IsEqualNoCase(this.ElementID, source.ElementID))
                {
                    this.ElementID = source.ElementID;
                }
                this.Description = source.Description;
                this.ScreenMenus = source.ScreenMenus;
                this.ScrollBars = source.ScrollBars;
                this.LayoutModelTabs = source.LayoutModelTabs;
                this.StartOn = source.StartOn;
                this.StatusBar = source.StatusBar;
                this.NavigationBar = source.NavigationBar;
                this.MenuBar = source.MenuBar;
                this.Script = source.Script;
            }
            this.UpdateAppStatusbar(true);
        }

        /// <summary>
        /// Collections are created first, then defaults are applied through the setters, which do
        /// nothing for values already equal. The default StatusBar of ApplicationOnly sets
        /// AppStatusBar to on. After the defaults, the workspace is added to the parent's list, its
        /// dockable windows are loaded from the registry and the section's workspaces are marked
        /// modified.
        /// </summary>
        private void ConstructorGuts(CustomizationSection parent)
        {
            this.ValueForWorkspacePopMenuCollection["mWorkspacePopMenus"] = new WorkspacePopMenuCollection(this);
            this.ValueForWorkspaceToolbarCollection["mWorkspaceToolbars"] = new WorkspaceToolbarCollection(this);
            this.ValueForWorkspaceDockableWindowCollection["mDockableWindows"] =
                new WorkspaceDockableWindowCollection(this);
            this.ValueForWSRibbonRoot["mWorkspaceRibbonRoot"] = new WSRibbonRoot(this);
            this.Name = null;
            this.Description = null;
            this.ScreenMenus = OnOffIgnoreToggle.ignore;
            this.ScrollBars = OnOffIgnoreToggle.ignore;
            this.LayoutModelTabs = OnOffIgnoreToggle.ignore;
            this.StartOn = ModelLayoutIgnoreToggle.ignore;
            this.StatusBar = ApplicationAndDrawingStatusBarsToggle.ApplicationOnly;
            this.UpdateAppStatusbar(true);
            this.NavigationBar = OnOffIgnoreToggle.ignore;
            this.MenuBar = MenuBarToggle.off;
            this.Script = null;
            parent?.Workspaces?.Add(this);
            this.DockableWindows?.PopulateFromRegistry();
            this.CustomizationSection?.SetWorkspacesAreModified();
        }

        /// <summary>
        /// Marks the owning section's workspaces as modified instead of any element-level flag;
        /// UpdateRevision calls this before raising the section's event.
        /// </summary>
        public override void SetIsModified()
        {
            this.Parent?.SetWorkspacesAreModified();
        }

        /// <summary>
        /// With true, StatusBar is copied into AppStatusBar: the default value and
        /// DrawingStatusBarOnly give off and anything else gives on, with no events. With false,
        /// AppStatusBar is mapped back: any value other than the default gives the StatusBar member
        /// with numeric value 1, and the default gives 0. StatusBar is stored and the events raised
        /// only when that result differs.
        /// </summary>
        private void UpdateAppStatusbar(bool bFromStatusBar)
        {
            if (bFromStatusBar)
            {
                if (this.StatusBar == default(ApplicationAndDrawingStatusBarsToggle) ||
                    this.StatusBar == ApplicationAndDrawingStatusBarsToggle.DrawingStatusBarOnly)
                {
                    this.ValueForStatusBarToggle["mAppStatusBar"] = StatusBarToggle.off;
                    return;
                }
                this.ValueForStatusBarToggle["mAppStatusBar"] = StatusBarToggle.on;
                return;
            }
            var statusBarsValue = this.ValueForStatusBarToggle["mAppStatusBar"] != default(StatusBarToggle) ? 1 : 0;
            var applicationAndDrawingStatusBarsToggle = (ApplicationAndDrawingStatusBarsToggle)statusBarsValue;
            if (applicationAndDrawingStatusBarsToggle == this.ValueForApplicationAndDrawingStatusBarsToggle["mStatusBars"])
            {
                return;
            }
            this.ValueForApplicationAndDrawingStatusBarsToggle["mStatusBars"] = applicationAndDrawingStatusBarsToggle;
            this.FireModifiedEvent();
            this.UpdateRevision();
        }

        /// <summary>
        /// A null argument does nothing. Base processing runs before the child collections and the
        /// ribbon root, and the description and name strings are then handed to the section's UID
        /// table.
        /// </summary>
        internal override void PostProcess(ElementBase cuixDb)
        {
            if (cuixDb == null)
            {
                return;
            }
            base.PostProcess(cuixDb);
            this.WorkspacePopMenus.PostProcessCollection(this);
            this.WorkspaceToolbars.PostProcessCollection(this);
            this.DockableWindows.PostProcessCollection(this);
            this.WorkspaceRibbonRoot.PostProcess(this);
            var uidtable = this.CustomizationSection.UIDTable;
            uidtable?.PostProcessXlateString(this.ValueForXlateString["mWorkspaceDescription"]);
            uidtable?.PostProcessXlateString(this.ValueForXlateString["mWorkspaceName"]);
        }

        /// <summary>
        /// Replacing a workspace with another element is not supported and always throws.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Lists name, description, menu bar and scroll bars with localized labels, then the
        /// internal-use properties, which appear only in the build environment.
        /// </summary>
        public override void FillPropertyBag(IPropertyBag propBag)
        {
            if (propBag == null)
            {
                return;
            }
            propBag.AddProperty(this, "Name", LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"), typeof(string),
                Util.PROP_CAT_General,
                LocalDbCuiResources.GetString("ZcUd_WorkspaceConfig_PropName_Description"),
                this.Name);
            var description = LocalDbCuiResources.GetString("ZcUd_WorkspaceConfig_PropDescription_Description");
            propBag.AddProperty(this, "Description", LocalDbCuiResources.GetString("ZcUd_PropDescription_DisplayName"),
                typeof(string), Util.PROP_CAT_General, description, this.Description);
            propBag.AddProperty(this, "MenuBar", LocalDbCuiResources.GetString("ZcUd_PropMenuBar_DisplayName"),
                typeof(MenuBarToggle), Util.PROP_CAT_Display,
                LocalDbCuiResources.GetString("ZcUd_WorkspaceConfig_PropMenuBar_Description"),
                this.MenuBar, "", PropertyConverters.EnumDescConverter);
            propBag.AddProperty(this, "ScrollBars", LocalDbCuiResources.GetString("ZcUd_PropScrollBars_DisplayName"),
                typeof(OnOffIgnoreToggle), Util.PROP_CAT_Display,
                LocalDbCuiResources.GetString("ZcUd_WorkspaceConfig_PropScrollBars_Description"),
                this.ScrollBars, "", PropertyConverters.EnumDescConverter);
            this.addInternalUseProperties(propBag);
        }

        /// <summary>
        /// Workspace IDs start with "ID_WS" followed by the result of UserPrefix().
        /// </summary>
        internal override string GetUIDPrefix()
        {
            return "ID_WS" + this.UserPrefix();
        }
    }
}
