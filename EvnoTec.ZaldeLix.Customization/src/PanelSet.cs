using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// PanelSet interface
    /// </summary>
    public class PanelSet : CustomizationElement, ICustomizationContainer
    {
        /// <summary>
        /// Get the panel collection
        /// </summary>
        public PanelCollection Panels
        {
            // Every constructor must store the collection under "mPanels" before this is read,
            // otherwise the cast or the later access fails.
            get { return (PanelCollection)ValueForPanelCollection["mPanels"]; }
        }

        /// <summary>
        /// Collection that contains this element
        /// </summary>
        public CustomizationCollection ContainerCollection
        {
            get { return (Panels); }
        }

        #region Constructors
        /// <summary>
        /// Used without a parent, so the set is not registered with any MenuGroup.
        /// </summary>
        internal PanelSet()
            : base(null)
        {
            ValueForPanelCollection["mPanels"] = new PanelCollection(this);
        }

        /// <summary>
        /// PanelSet constructor
        /// </summary>
        internal PanelSet(MenuGroup parent)
            : base(parent)
        {
            // The collection exists before the set is added to the parent. The parent must be
            // non-null here.
            ValueForPanelCollection["mPanels"] = new PanelCollection(this);
            parent.PanelSets.Add(this);
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        internal PanelSet(MenuGroup parent, PanelSet source, int index)
            : base(parent)
        {
            ValueForPanelCollection["mPanels"] = new PanelCollection(this);
            // Takes the source ElementID, or null when there is no source. The setter is skipped
            // when the IDs are equal ignoring case.
            if (!Util.IsEqualNoCase(ElementID, source != null ? source.ElementID : null))
            {
                ElementID = source != null ? source.ElementID : null;
            }

            if (parent?.PanelSets != null)
            {
                // An index of -1 or past the end appends. For example, with 3 sets, index 3
                // appends.
                if (index > -1 && index < parent.PanelSets.Count)
                {
                    parent.PanelSets.Insert(index, this);
                }
                else
                {
                    parent.PanelSets.Add(this);
                }
            }
               
            //panelsets do not need name so we skip that work
        }
        #endregion

        #region File Parsing call backs
        /// <summary>
        /// Called when parsing is done to verify integrity.
        /// </summary>
        internal override void PostProcess(ElementBase mg)
        {
            // Base processing runs first, then each non-null panel is processed with this set as
            // its parent.
            base.PostProcess(mg);

            foreach (Panel element in Panels)
                if (element != null)
                    element.PostProcess(this);
        }
        #endregion

        /// <summary>
        /// Modify the containing MenuGroup.
        /// </summary>
        public override void SetIsModified()
        {
            // Does nothing unless the parent is a MenuGroup.
            if (Parent != null && Parent is MenuGroup)
            {
                ((MenuGroup)Parent).SetModifiedItems(MenuGroup.ItemsCollection.DashboardPanelSets);
            }
        }

        /// <summary>
        /// Get the UID prefix
        /// </summary>
        internal override string GetUIDPrefix()
        {
            return "ID_PST" + UserPrefix();
        }
    }
}
