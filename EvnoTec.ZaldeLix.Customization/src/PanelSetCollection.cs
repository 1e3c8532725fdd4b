using System;
using System.Collections;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// The PanelSets held by a MenuGroup.
    /// </summary>
    internal class PanelSetCollection : MenuGroupItemsCollection
    {
        #region Properties

        /// <summary>
        /// PanelSet element at the given index.
        /// </summary>
        public PanelSet this[int index]
        {
            get { return List[index] as PanelSet; }
            set { List[index] = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        internal PanelSetCollection(MenuGroup owner)
            : base(owner)
        {
        }
        #endregion

        #region Overrides
        /// <summary>
        /// The base runs first, then each non-null set is post-processed against the owner.
        /// </summary>
        internal override void PostProcessCollection(MenuGroup owner)
        {
            base.PostProcessCollection(owner);

            if (List != null)
            {
                // Non-PanelSet entries are not expected here, because the foreach casts each
                // element.
                foreach (PanelSet panelSet in List)
                {
                    if (panelSet != null)
                    {
                        panelSet.PostProcess(owner);
                    }
                }
            }
        }
        #endregion

        #region IEnumberable interface
        /// <summary>
        /// Adds an PanelSet to the collection.
        /// </summary>
        /// <param name="PanelSet">An PanelSet object to add.</param>
        public void Add(PanelSet panelSet)
        {
            // First check if already added.  If we are parsing it
            // is OK because sometimes we add before we parse
            if (CustomizationSection.IsParsing || !Contains(panelSet))
                List.Add(panelSet);
        }

        /// <summary>
        /// Check whether the specified PanelSet already exists in the collection.
        /// </summary>
        /// <param name="value">PanelSet object to check.</param>
        /// <returns>true if that PanelSet exists in the collection, false otherwise</returns>
        public bool Contains(PanelSet value)
        {
            return (List.Contains(value));
        }

        /// <summary>
        /// Inserts an PanelSet into the collection at a specific index.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="PanelSet">An PanelSet object to add.</param>
        public void Insert(int index, PanelSet value)
        {
            // No duplicate check, unlike Add.
            List.Insert(index, value);
        }

        /// <summary>
        /// Find the given PanelSet within the collection.
        /// </summary>
        /// <param name="value">PanelSet object to find.</param>
        /// <returns>
        /// Index of the given PanelSet value, if not found -1 (as spec'ied by IList interface)
        /// </returns>
        public int IndexOf(PanelSet value)
        {
            return (List.IndexOf(value));
        }

        /// <summary>
        /// Clones a PanelSet
        /// </summary>
        public override CustomizationElement Clone(CustomizationElement source,
            CustomizationElement insertBefore, ref ContainerCloneAction action)
        {
            PanelSet sourceUI = source as PanelSet;
            // An insertBefore of another type becomes null, so the clone is appended.
            PanelSet insertBeforeUI = insertBefore as PanelSet;

            if (sourceUI == null)
                throw new InvalidCastException("Invalid type.");

            // The incoming action is ignored. A PanelSet is always cloned, never checked or
            // replaced.
            return (Clone(sourceUI, insertBeforeUI));
        }

        /// <summary>
        /// See <see cref="Clone(CustomizationElement,CustomizationElement,ref ContainerCloneAction)"/>.
        /// </summary>
        public PanelSet Clone(PanelSet sourcePanelSet, PanelSet insertBefore)
        {
            // Stays -1 if insertBefore is null or absent, which makes the copy constructor append
            // the clone.
            int idx = -1;
            if (insertBefore != null)
                idx = IndexOf(insertBefore);

            // Forced clone into current collection
            // End of collection insertion is signified by given
            // index of -1
            PanelSet clone = new PanelSet(this.Owner, sourcePanelSet, idx);

            if (clone == null)
            {
                return null;
            }

            // need to handle dereferencing toolpanelsrefs
            ContainerCloneAction action = ContainerCloneAction.Rename;

            if (clone.Panels != null && sourcePanelSet.Panels != null)
            {
                foreach (Panel panel in sourcePanelSet.Panels)
                {
                    // A null insertBefore appends each panel, so the source order is kept.
                    clone.Panels.Clone(panel, null, ref action);
                }
            }

            return (clone);
        }
        #endregion
    }
}
