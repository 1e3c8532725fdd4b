using System;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// This class represents a collection of WorkspaceToolbar objects.
    /// An instance of this class is accessible through the WorkspaceToolbars property of a Workspace.
    /// </summary>
    [XmlType]
    public class WorkspaceToolbarCollection : CustomizationCollection
    {
        /// <exclude/>
        internal WorkspaceToolbarCollection()
            : base(null)
        {
            
        }
        /// <exclude/>
        internal WorkspaceToolbarCollection(Workspace owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Gets an WorkspaceToolbar object by its integer index.
        /// </summary>
        public WorkspaceToolbar this[int index]
        {
            get
            {
                // This cast depends on OnValidate admitting only WorkspaceToolbar items.
                return (WorkspaceToolbar)(this.List[index]);
            }
            set
            {
                this.List[index] = value;
            }
        }


        /// <summary>
        /// Gets the wsToolbar with the matching toolbar element
        /// </summary>
        /// <param name="toolbarElementId">
        /// ElementID for the toolbar element that we are trying to find a matching WorkspaceToolbar for.
        /// </param>
        /// <param name="dbMenuGroup">
        /// MenuGroup that the toolbar belongs to, for which the WorkspaceToolbar is trying to find a match for.
        /// </param>
        /// <seealso cref="EvnoTec.ZaldeLix.Customization.CustomizationReference"/>
        /// <seealso cref="EvnoTec.ZaldeLix.Customization.WorkspaceToolbar"/>
        public WorkspaceToolbar FindWorkspaceToolbar(string toolbarElementId, string dbMenuGroup)
        {
            foreach (WorkspaceToolbar item in List)
            {
                // Both keys are compared through Util.IsEqualNoCase. Null entries are skipped, and
                // the first match in list order wins, so later toolbars with the same MenuGroup
                // and ToolbarId are never returned.
                if (item != null &&
                    Util.IsEqualNoCase(item.MenuGroup, dbMenuGroup) &&
                    Util.IsEqualNoCase(item.ToolbarId, toolbarElementId))
                {
                    return item;
                }
            }
            // When nothing matches, the result is null rather than an exception, so callers must
            // check it.
            return null;
        }

        /// <summary>
        /// Gets/Sets the Workspace instance to which this collection belongs to.
        /// </summary>
        public Workspace Owner
        {
            get
            {
                // A null owner casts to null, but an owner of another type throws
                // InvalidCastException.
                return (Workspace)base.Owner;
            }
            set
            {
                base.Owner = value;
            }
        }

        /// <exclude/>
        protected override void OnValidate(object value)
        {
            base.OnValidate(value);
            // A null value also fails this type test, so only WorkspaceToolbar instances get past
            // it.
            if (!(value is WorkspaceToolbar))
            {
                throw new System.InvalidCastException("Invalid type.");
            }
        }

        /// <summary>
        /// Add a WorkspaceToolbar to this collection.
        /// </summary>
        public void Add(WorkspaceToolbar dbWsToolbar)
        {
            // Outside parsing, a toolbar already in the list is skipped silently. While
            // CustomizationSection.IsParsing is set, duplicates are kept as loaded.
            if (!(CustomizationSection.IsParsing) && Contains(dbWsToolbar))
            {
                return;
            }
            // OnInsert is called before the append, with the index equal to the current count,
            // which is the slot the toolbar will take.
            this.OnInsert(this.List.Count, dbWsToolbar);
            this.List.Add(dbWsToolbar);
        }
        /// <summary>
        /// Determines whether or not a WorkspaceToolbar is a member of this collection, based on its identity.
        /// </summary>
        public bool Contains(WorkspaceToolbar value)
        {
            return this.List.Contains(value);
        }

        /// <summary>
        /// Inserts the specified WorkspaceToolbar into the collection
        /// at the position of the specified index.
        /// </summary>
        public void Insert(int index, WorkspaceToolbar value)
        {
            this.List.Insert(index, value);
        }

        /// <summary>
        /// Gets the 0-based index of the specified WorkspaceToolbar.
        /// </summary>
        public int IndexOf(WorkspaceToolbar value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Remove the Toolbar at the appropriate index
        /// </summary>
        /// <param name="index">
        /// index to remove the element from.
        /// </param>
        public void Remove(int index)
        {
            this.List.RemoveAt(index);
        }

        /// <summary>
        /// Remove the WorkspaceToolbar
        /// </summary>
        public void Remove(WorkspaceToolbar dbWsToolbar)
        {
            // Removing a toolbar that is not in the list does nothing.
            if (List.Contains(dbWsToolbar))
            {
                this.List.Remove(dbWsToolbar);
            }
        }

        /// <exclude/>
        public void CopyTo(WorkspaceToolbar[] array, int index)
        {
            this.List.CopyTo(array, index);
        }

        /// <exclude/>
        internal override void PostProcessCollection(CustomizationElement ws)
        {
            // The cast throws if ws is not a Workspace, and base processing runs before the
            // toolbars are handled.
            base.PostProcessCollection((Workspace)ws);
            foreach (WorkspaceToolbar toolbarSource in List)
            {
                // Null entries are skipped, and each toolbar receives the ws argument itself
                // rather than this collection's Owner.
                if (toolbarSource != null)
                {
                    toolbarSource.PostProcess(ws);
                }
            }
        }
    }
}
