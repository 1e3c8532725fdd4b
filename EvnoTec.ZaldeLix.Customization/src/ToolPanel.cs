using System;
using System.Xml.Serialization;
using EvnoTec.ZaldeLix.Customization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// This class contains a <see cref="ToolbarItemCollection"/>
    /// and is used to display toolbar buttons.
    /// </summary>
    [XmlType]
    public class ToolPanel : Toolbar, ICustomizationContainer
    {
        #region Public properties

        /// <summary>
        /// Returns the <see cref="MenuGroup"/> that owns the tool panel.
        /// </summary>
        /// <value>
        /// <c>MenuGroup</c>
        /// </value>
        [XmlIgnore]
        public new MenuGroup Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// The number of rows in the tool panel.  
        /// </summary>
        /// <value>
        /// <c>int</c>
        /// </value>
        public int Rows
        {
            get
            {
                // Counting starts at 1, so an empty panel or one with no row breaks has one row.
                // Each button flagged IsRowBreak adds a row, so five items with two breaks give 3
                // rows.
                int i = 1;	// start at 1
                for (int nButton = 0; nButton < ToolbarItems.Count; nButton++)
                {
                    // Flyouts and controls cast to null here and never count as row breaks.
                    ToolbarButton button = ToolbarItems[nButton] as ToolbarButton;

                    if (button != null && button.IsRowBreak)
                        i++;
                }
                return i;
            }
        }

        #endregion		// end of public properties

        #region Public methods

        //we don't want to guess what the index should be here so we
        //we do not need to offer a constructor that sets an index.
        //MenuGroups have their index set when the clone() method is called
        internal ToolPanel()
            : base(true)
        {
        }

        /// <summary>
        /// Create a tool panel with a given <see cref="MenuGroup"/> as owner.
        /// </summary>
        /// <param name="parent"></param>
        /// <undocumented/>
        public ToolPanel(MenuGroup parent)
            : this(parent, false)
        {
        }


        /// <summary>
        /// Create a tool panel with a given <see cref="MenuGroup"/> as owner.
        /// <undocumented/>
        /// </summary>
        /// <param name="parent"></param>
        public ToolPanel(MenuGroup parent, bool bForFlyout)
            : base(true, parent)
        {
            bool bFree = false;
            string newName = null;
            // Tries names like ToolPanel1, ToolPanel2 and so on until one is free both as a panel
            // name and as an alias. If ToolPanel1 and ToolPanel2 are taken, the result is
            // ToolPanel3.
            string baseName = bForFlyout == true ? @"Flyout" : @"ToolPanel";
            int i = 1;
            //Check that there are not any duplicates.  If there are, increment i and try again.
            if (Parent != null && Parent.ToolPanels != null)
                while (bFree == false)
                {
                    newName = baseName + i;
                    bFree = Parent.ToolPanels.IsNameFree(newName);
                    //It is possible for an alias to exist with this same name
                    if (bFree)
                        if (Parent.ToolPanels.FindToolPanelWithAlias(newName) != null)
                            bFree = false;
                    i++;
                }
            //apply the name, no description and a UID
            Name = newName;
            // Without a parent or a ToolPanels collection the loop never runs, so Name and the
            // added alias are null. An index of -1 appends at the end.
            ConstructorGuts(newName, null, null, parent, -1);
        }

        /// <summary>
        /// Constructs a tool panel with the given name and toolbar
        /// <undocumented/>
        /// </summary>
        /// <param name="name"> name of the tool panel</param>
        /// <param name="parent"> Is a <c>MenuGroup</c> </param>
        /// <anonymous/>
        /// <news/>
        public ToolPanel(string name, MenuGroup parent)
            : base(true, parent)
        {
            ConstructorGuts(name, null, null, parent, -1);
        }

        /// <summary>
        /// Constructs a toolbar with the given name, description and UID.
        /// <undocumented/>
        /// </summary>
        /// <param name="name"> Toolbar name</param>
        /// <param name="description"> Toolbar description</param>
        /// <param name="UID"> UID for the toolbar.  If UID is null, one will be generated.</param>
        /// <param name="parent"> Is a <c>MenuGroup</c></param>
        /// <anonymous/>
        /// <news/>
        public ToolPanel(string name, string description, string UID, MenuGroup parent)
            : base(true, parent)
        {
            ConstructorGuts(name, description, UID, parent, -1);
        }

        /// <summary>
        /// Constructs a new toolbar as a copy of the given toolbar.
        /// The toolbar will not have any buttons.  They must
        /// be added after this toolbar is created.
        /// </summary>
        public ToolPanel(ToolPanel toolpanelIn, MenuGroup parent, int index)
            : this((Toolbar)toolpanelIn, parent, index)
        {
        }

        internal ToolPanel(Toolbar toolbarIn, MenuGroup parent, int index) : base(true, parent)
        {
            // A null source, or a source whose Aliases is null, returns before anything is copied
            // or inserted, so the new panel is left out of the parent's collection.
            if (toolbarIn == null)
                return;

            if (toolbarIn.Aliases == null)
                return;

            //clone the name of the incoming toolbar into this new one
            Name = toolbarIn.Name;
            Description = toolbarIn.Description;

            //get all of the aliases
            foreach (string alias in toolbarIn.Aliases)
                Aliases.Add(alias);

            //if the UID is not null in the incoming toolbar, use it for this toobar's UID
            if (!Util.IsEqualNoCase(this.ElementID, toolbarIn.ElementID))
                this.ElementID = toolbarIn.ElementID;

            //manage where in the collection this new toolbar goes
            if (Parent != null && Parent.ToolPanels != null)
            {
                // Any index out of range, -1 included, appends instead of throwing.
                if (index > -1 && index < Parent.ToolPanels.Count)
                    Parent.ToolPanels.Insert(index, this);
                else
                    Parent.ToolPanels.Add(this);
            }
        }

        #endregion		// end of public methods

        #region Private methods

        /// <summary>
        /// Every caller in this class passes -1 as index, so the panel is always appended.
        /// </summary>
        private void ConstructorGuts(string name, string description, string UID, MenuGroup parent, int index)
        {
            //start with name/description
            Name = name;
            Description = description;

            // A null UID keeps whatever ElementID the base constructor set.
            if (UID != null)
                this.ElementID = UID;

            //toolbars need at a minimum one alias
            Aliases.Add(name);

            //figure out where we are going in the collection
            if (Parent != null && Parent.ToolPanels != null)
            {
                if (index > -1 && index < Parent.ToolPanels.Count)
                    Parent.ToolPanels.Insert(index, this);
                else
                    Parent.ToolPanels.Add(this);
            }
        }
        #endregion

        #region methods required by parent classes

        /// <summary>
        /// called by menugroup
        /// </summary>
        /// <param name="tbr"></param>
        internal override void PostProcess(ElementBase tbr)
        {
            base.PostProcess(tbr);

            // Child items are post-processed before the alias fallback below, each with this panel
            // as parent.
            foreach (CustomizationElement custElem in ToolbarItems)
                custElem.PostProcess(this);

            //if we didn't find any aliases, create one based on the name.
            if (Aliases != null && Aliases.Count <= 0)
            {
                if (Parent != null && Parent.ToolPanels != null)
                {
                    // The current name is kept as the alias when it is free. Otherwise the panel
                    // is renamed with NextName and that name becomes the alias.
                    if ((Name != null) && Parent.ToolPanels.IsNameFree(Name))
                    {
                        //Add the alias to the list.
                        Aliases.Add(Name);
                    }
                    else
                    {
                        Name = Parent.ToolPanels.NextName();
                        Aliases.Add(Name);
                    }
                }
            }

            //if this is migration, use helpstring to set Description
            CustWrap cw = GetCUI();
            // Help-string migration fills the description only when it is empty and an ElementID
            // exists to look it up by.
            if ((cw != null) && (cw.IsMigratingHelpStrings()) && ((ElementID != null) && (string.IsNullOrEmpty(this.Description))))
            {
                XlateString xs = cw.LookupMigratedHelpString(ElementID);
                if (xs != null)
                    SerializedDescription = xs;
            }

            // This runs after the migration so that a migrated description is processed too.
            CustomizationSection?.UIDTable?.PostProcessXlateString(SerializedDescription);
            CustomizationSection?.UIDTable?.PostProcessXlateString(SerializedName);
        }

        public override void Replace(CustomizationElement element)
        {
            ToolPanel tp = element as ToolPanel;

            if (tp == null)
                throw new InvalidCastException(LocalDbCuiResources.GetString(@"API_Invalid_Type"));

            Name = tp.Name;
            Description = tp.Description;
            // Name, description and ID are taken from the source, but items are cleared rather
            // than copied, and aliases are left unchanged.
            ToolbarItems.Clear();
            if (!Util.IsEqualNoCase(this.ElementID, tp.ElementID))
                this.ElementID = tp.ElementID;
            FireModifiedEvent();
        }

        #endregion

        #region Public methods       
        /// <summary>
        /// Get the index of the last button in the given row
        /// </summary>
        /// <param name="row">the requested row</param>
        /// <returns>the index of the button that contains the given row break</returns>        
        /// <undocumented/>
        public int indexOfRowBreak(int row)
        {
            // For the last row, or any row past it, this returns Count, one past the last index,
            // and not the index of a break.
            if (row >= Rows)
            {
                if (ToolbarItems != null)
                    return ToolbarItems.Count;
            }

          
           // The last item of a row sits one before the start of the next row. For items [A,
           // B(break), C], row 1 starts at 0, row 2 starts at 2, so row 1 ends at B, index 1.
           return indexOfRowStart(row + 1) -1;
        }

        /// <summary>
        /// Get the index of the first button in the given row
        /// </summary>
        /// <param name="row">start of this row</param>
        /// <returns>the index of the first button in a row</returns>        
        /// <undocumented/>
        public int indexOfRowStart(int row)
        {
            // Rows are numbered from 1. Row 1 or lower gives 0, and a row past the last gives
            // Count. A break button stays the last item of its row.
            int rowCntr = 1;
            int count = 0;

            if (ToolbarItems == null)
                return count;

            while (rowCntr < row && count < ToolbarItems.Count)
            {
                ToolbarButton button = ToolbarItems[count] as ToolbarButton;

                if (button != null && button.IsRowBreak)
                    rowCntr++;

                count++;
            }

            return count;
        }
        /// <summary>
        /// Does nothing.
        /// </summary>
        /// <param name="propBag">
        /// Is a <see cref="IPropertyBag"/>
        /// </param>
        public override void FillPropertyBag(IPropertyBag propBag)
        {
        }

        public override void SetIsModified()
        {
            // With no parent, the modification is not recorded anywhere.
            if (Parent != null)
                Parent.SetModifiedItems(MenuGroup.ItemsCollection.DashboardToolPanels);
        }

        // This function returns a string to be prepended to UIDs for this tool panel.
        internal override string GetUIDPrefix()
        {
            return "ID_TPL" + UserPrefix();
        }
        #endregion
    }
}
