using System;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// This object represents a workspace element's ribbon definition.
    /// </summary>
    public class WSRibbonRoot : CustomizationElement
    {

        /// <summary>
        /// Constructs a WSRibbonRoot.
        /// </summary>
        public WSRibbonRoot()
            :base((ElementBase)null)
        {
            // The public constructor leaves the root without a parent and gives it a tab
            // collection with no owner; PostProcess later points that collection back at this
            // root. Both panel title flags start true, while auto-hide and lock modes keep their
            // stored defaults.
            ValueForBoolean["mShowPanelTitleInHorizontalOrientation"] = true;
            ValueForBoolean["mShowPanelTitleInVerticalOrientation"] = true;
            ValueForWorkspaceRibbonTabCollection["mWorkspaceTabs"] = new WorkspaceRibbonTabCollection();
        }

        /// <exclude/>
        internal WSRibbonRoot(Workspace parent)
            :base(parent)
        {
            ValueForBoolean["mShowPanelTitleInHorizontalOrientation"] = true;
            ValueForBoolean["mShowPanelTitleInVerticalOrientation"] = true;
            // Here the tab collection is created already owned by this root, so PostProcess only
            // reasserts that ownership.
            ValueForWorkspaceRibbonTabCollection["mWorkspaceTabs"] = new WorkspaceRibbonTabCollection(this);
        }

        /// <summary>
        /// Gets a collection of ribbon tabs in this workspace.
        /// </summary>
        /// <remarks>
        /// The order of tab references in this collection is significant.
        /// The tab reference element with the lowest index in this reference
        /// collection is placed first in the tab order in the ribbon.
        /// </remarks>
        public WorkspaceRibbonTabCollection WorkspaceTabs
        {
            get
            {
                return ValueForWorkspaceRibbonTabCollection["mWorkspaceTabs"];
            }
        }

        /// <summary>
        /// Gets or sets the auto-hide mode of the ribbon.
        /// </summary>
        public RibbonAutoHideMode AutoHideMode
        {
            get
            {
                return ValueForRibbonAutoHideMode["mAutoHideMode"];
            }
            set
            {
                // Assigning the current value returns early, so UpdateRevision runs only on a real
                // change. The setters below follow the same rule.
                if (this.AutoHideMode == value)
                {
                    return;
                }
                ValueForRibbonAutoHideMode["mAutoHideMode"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Gets or sets the lock mode of the ribbon.
        /// </summary>
        public RibbonLockModes LockMode
        {
            get
            {
                return ValueForRibbonLockModes["mLockMode"];
            }
            set
            {
                if (this.LockMode == value)
                {
                    return;
                }
                ValueForRibbonLockModes["mLockMode"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Gets or sets whether panel titles are shown in a horizontal orientation in this workspace.
        /// </summary>
        public bool ShowPanelTitleInHorizontalOrientation
        {
            get
            {
                return ValueForBoolean["mShowPanelTitleInHorizontalOrientation"];
            }
            set
            {
                if (this.ShowPanelTitleInHorizontalOrientation == value)
                {
                    return;
                }
                ValueForBoolean["mShowPanelTitleInHorizontalOrientation"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Gets or sets whether panel titles are shown in a vertical orientation in this workspace.
        /// </summary>
        public bool ShowPanelTitleInVerticalOrientation
        {
            get
            {
                return ValueForBoolean["mShowPanelTitleInVerticalOrientation"];
            }
            set
            {
                if (this.ShowPanelTitleInVerticalOrientation == value)
                {
                    return;
                }
                ValueForBoolean["mShowPanelTitleInVerticalOrientation"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Finds a tab reference within this ribbon root that is for the specified menu group
        /// and element id of the tab.
        /// </summary>
        /// <remarks>
        /// Will return null if no matching tab reference is present in the workspace.
        /// </remarks>
        /// <param name="sMenuGroupName">
        /// The menu group name of the tab reference to search for.
        /// </param>
        /// <param name="id">
        /// The element id of the tab reference to search for.
        /// </param>
        /// <returns>
        /// Returns a WSRibbonTabSourceReference mapped to the ribbon tab identified
        /// by the menu group name and element id supplied if found, otherwise null.
        /// </returns>
        public WSRibbonTabSourceReference FindTabReference(string sMenuGroupName, string id)
        {
            // A null or empty argument returns null without scanning the tabs.
            if (System.String.IsNullOrEmpty(sMenuGroupName) || System.String.IsNullOrEmpty(id))
            {
                return null;
            }

            foreach (WSRibbonTabSourceReference tabSourceReference in this.WorkspaceTabs)
            {
                // Null entries are skipped and matching is ordinal, so it is case-sensitive. If
                // two references share a menu group and tab id, the one earlier in tab order wins.
                if (tabSourceReference != null && System.String.CompareOrdinal(sMenuGroupName, tabSourceReference.MenuGroup) == 0 &&
                    System.String.CompareOrdinal(id, tabSourceReference.TabId) == 0)
                {
                    return tabSourceReference;
                }
            }
            return null;
        }

        /// <summary>
        /// Clears this ribbon root of all registered tabs.
        /// </summary>
        /// <exclude/>
        internal void Clear()
        {
            // Does nothing when the tab collection is missing.
            WorkspaceTabs?.Clear();
        }

        /// <summary>
        /// Makes a copy of this ribbon root.
        /// </summary>
        /// <returns>
        /// The copy of this ribbon root instance.
        /// </returns>
        public WSRibbonRoot Clone()
        {
            // Creating the copy from the runtime type makes a derived root clone to its own type,
            // so that type needs a public parameterless constructor. The clone comes from that
            // constructor and has no parent workspace.
            WSRibbonRoot copy = (WSRibbonRoot)Activator.CreateInstance(this.GetType());
            copy.CopyFrom(this);

            return copy;
        }

        /// <exclude/>
        private void CopyProperties(WSRibbonRoot item)
        {
            // Copies only the four scalar settings and leaves tab references alone. Each value
            // goes through its setter, so the revision moves only for values that differ.
            this.AutoHideMode = item.AutoHideMode;
            this.LockMode = item.LockMode;
            this.ShowPanelTitleInHorizontalOrientation = item.ShowPanelTitleInHorizontalOrientation;
            this.ShowPanelTitleInVerticalOrientation = item.ShowPanelTitleInVerticalOrientation;
        }

        /// <exclude/>
        internal override void PostProcess(ElementBase parent)
        {
            base.PostProcess(parent);
            
            // Set the owner back to this instance
            this.ValueForWorkspaceRibbonTabCollection["mWorkspaceTabs"].Owner = this;
            // Null entries are skipped. Every other tab reference is post-processed with this root
            // as parent, after the collection owner has been reset.
            foreach (WSRibbonTabSourceReference sourceReference in this.WorkspaceTabs)
            {
                if (sourceReference != null)
                {
                    sourceReference.PostProcess(this);
                }
            }
        }

        /// <summary>
        /// Replace this element with the one passed in. Clears the ribbon root's 
        /// collection of WSRibbonTabSourceReferences to be empty.
        /// </summary>
        /// <param name="element">
        /// The element to replace this one with. This element must be
        /// of the same underlying type as this element
        /// </param>
        public override void Replace(CustomizationElement element)
        {
            // base.Replace runs before the type check, so an argument that is not a WSRibbonRoot
            // throws InvalidCastException only after the base part has been applied.
            base.Replace(element);
            WSRibbonRoot ribbon = element as WSRibbonRoot;
            if (ribbon == null)
            {
                throw new System.InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));
            }
            this.CopyProperties(ribbon);
            // Tabs are not taken from the replacement, so after Replace this root always holds no
            // tab references.
            this.WorkspaceTabs.Clear();
        }

        /// <summary>
        /// Copies the state of an existing WSRibbonRoot to this
        /// the current instance.
        /// </summary>
        /// <param name="item">
        /// The source of the copy.
        /// </param>
        public virtual void CopyFrom(WSRibbonRoot item)
        {
            // Copied references are appended, not substituted, so any tabs already on this root
            // stay in front of them. A null item throws NullReferenceException.
            foreach(WSRibbonTabSourceReference tabReference in item.WorkspaceTabs)
            {
                WSRibbonTabSourceReference copy = new WSRibbonTabSourceReference();
                // The parent is attached before the state copy, so the new reference already
                // belongs to this root while its own CopyFrom runs.
                copy.Parent = this;
                copy.CopyFrom(tabReference);
                // If this root has no tab collection, the copy is dropped.
                this.WorkspaceTabs?.Add(copy);
            }
            this.AutoHideMode = item.AutoHideMode;
            this.LockMode = item.LockMode;
            this.ShowPanelTitleInHorizontalOrientation = item.ShowPanelTitleInHorizontalOrientation;
            this.ShowPanelTitleInVerticalOrientation = item.ShowPanelTitleInVerticalOrientation;
        }
    }
}
