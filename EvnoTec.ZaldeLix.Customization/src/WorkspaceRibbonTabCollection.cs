using System;
using System.Linq;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// This class represents a collection of WSRibbonTabSourceReference objects.
    /// An instance of this class is accessible as the WorkspaceTabs property of a
    /// WSRibbonRoot.
    /// </summary>
    [XmlType]
    public class WorkspaceRibbonTabCollection : CustomizationCollection
    {
        #region Constructors

        /// <exclude/>
        internal WorkspaceRibbonTabCollection()
            : base(null)
        {
        }

        /// <exclude/>
        internal WorkspaceRibbonTabCollection(WSRibbonRoot owner)
            : base(owner)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets an WSRibbonTabSourceReference object by its integer index.
        /// </summary>
        public WSRibbonTabSourceReference this[int index]
        {
            get
            {
                // This cast depends on OnValidate admitting only WSRibbonTabSourceReference items.
                return (WSRibbonTabSourceReference)(this.List[index]);
            }
            set
            {
                this.List[index] = value;
            }
        }

        /// <summary>
        /// Gets / Sets the RibbonRoot that owns this collection of RibbonTabSources.
        /// </summary>
        [XmlIgnore]
        public WSRibbonRoot Owner
        {
            get
            {
                // A null owner casts to null, but any other owner type throws
                // InvalidCastException.
                return (WSRibbonRoot)base.Owner;
            }
            set
            {
                base.Owner = value;
            }
        }

        #endregion

        #region Public Methods

        /// <exclude/>
        protected override void OnValidate(object value)
        {
            base.OnValidate(value);
            // A null value also fails this type test, so only WSRibbonTabSourceReference instances
            // get past it.
            if (!(value is WSRibbonTabSourceReference))
            {
                throw new System.InvalidCastException("Invalid type.");
            }
        }

        /// <summary>
        /// Adds a WSRibbonTabSourceReference object to the tab
        /// </summary>
        public void Add(WSRibbonTabSourceReference wsTab)
        {
            // Outside parsing, an item already in the list is skipped silently. While
            // CustomizationSection.IsParsing is set, duplicates are kept so loaded content is
            // taken as it stands.
            if (!(CustomizationSection.IsParsing) && Contains(wsTab))
            {
                return;
            }
            // OnInsert is called before the item is appended, with the index set to the current
            // count, which is where the item will land.
            this.OnInsert(this.List.Count, wsTab);
            this.List.Add(wsTab);
        }

        /// <summary>
        /// Determines whether or not an WSRibbonTabSourceReference is a member of this collection, based on its identity.
        /// </summary>
        public bool Contains(WSRibbonTabSourceReference value)
        {
            return List.Contains(value);
        }

        /// <exclude/>
        public void CopyTo(WSRibbonTabSourceReference[] array, int index)
        {
            this.List.CopyTo(array, index);
        }

        /// <summary>
        /// Removes the object at the specified ordinal index.
        /// </summary>
        public void Remove(int index)
        {
            this.List.RemoveAt(index);
        }

        /// <summary>
        /// Removes all tabs associated with the menugroup from the ribbon that has the same name as the parameter
        /// </summary>
        public void Remove(WSRibbonTabSourceReference wsTab)
        {
            // Removing an object that is not in the list does nothing.
            if (List.Contains(wsTab))
            {
                this.List.Remove(wsTab);
            }
        }

        /// <summary>
        /// Inserts the specified object into the collection at the position of the specified index.
        /// </summary>
        public void Insert(int index, WSRibbonTabSourceReference value)
        {
            this.List.Insert(index, value);
        }

        /// <summary>
        /// Gets the 0-based index of the specified object in a collection.
        /// </summary>
        public int IndexOf(WSRibbonTabSourceReference value)
        {
            return List.IndexOf(value);
        }

        #endregion

        #region Internal Methods

        /// <exclude/>
        internal override void PostProcessCollection(CustomizationElement owner)
        {
            // The base runs before the items are processed, and an owner that is not a
            // WSRibbonRoot throws InvalidCastException here.
            base.PostProcessCollection((WSRibbonRoot)owner);
            foreach (WSRibbonTabSourceReference item in this.List)
            {
                // Null entries are skipped, and items are post-processed with this collection's
                // Owner rather than the owner argument.
                if (item != null)
                {
                    item.PostProcess((WSRibbonRoot)Owner);
                }
            }
        }

        #endregion
    }
}
