/*
 * Models a screen menu in a menu group: translatable name and description, aliases, a start line
 * and an ordered list of items, one per line. Every public constructor with a parent ends in
 * ConstructorGuts. ConstructorGuts creates the item list, optionally fills it with blank lines,
 * sets the properties and adds the menu to its group's ScreenMenus. PostProcess rebuilds the item
 * links and resolves the translatable strings after loading. Changes are reported to the parent
 * group rather than to the menu itself.
 */
namespace EvnoTec.ZaldeLix.Customization
{
    using System.Collections.Specialized;
    using System.Xml;
    using System.Xml.XPath;
    using System.Xml.Serialization;

    [XmlType]
    public class ScreenMenu : CustomizationElement, ICustomizationContainer
    {
        [XmlElement("ScreenMenuItem", typeof(ScreenMenuItem))]
        public ScreenMenuItemCollection ScreenMenuItems
        {
            get
            {
                return ValueForScreenMenuItemCollection["mScreenMenuItems"];
            }
        }

        /// <summary>
        /// Exposes the items as the container's children, which lets container walks such as
        /// RibbonUtil.IssueElementID reach them.
        /// </summary>
        [XmlIgnore]
        public CustomizationCollection ContainerCollection
        {
            get
            {
                return ScreenMenuItems;
            }
        }

        /// <summary>
        /// Created lazily if absent, so the getter never returns null.
        /// </summary>
        [XmlElement("Alias", typeof(string))]
        public AliasCollection Aliases
        {
            get
            {
                if (ValueForAliasCollection["mScreenMenuAliases"] == null)
                {
                    ValueForAliasCollection["mScreenMenuAliases"] = new AliasCollection(this);
                }
                return ValueForAliasCollection["mScreenMenuAliases"];
            }
        }

        [XmlIgnore]
        public string Name
        {
            get
            {
                return XlateString.ToString(ValueForXlateString["mScreenMenuName"]);
            }
            set
            {
                if (Name == value)
                {
                    return;
                }
                ValueForXlateString["mScreenMenuName"] = XlateString.Assign(this, ValueForXlateString["mScreenMenuName"], value);
                UpdateRevision();
            }
        }

        /// <summary>
        /// Raw XlateString for XML. It bypasses the equality check and UpdateRevision.
        /// </summary>
        [XmlElement("Name")]
        internal XlateString SerializedName
        {
            get
            {
                return ValueForXlateString["mScreenMenuName"];
            }
            set
            {
                ValueForXlateString["mScreenMenuName"] = value;
            }
        }
        [XmlIgnore]
        public string Description
        {
            get
            {
                return XlateString.ToString(ValueForXlateString["mScreenMenuDescription"]);
            }
            set
            {
                if (Description == value)
                {
                    return;
                }
                ValueForXlateString["mScreenMenuDescription"] = XlateString.Assign(this, ValueForXlateString["mScreenMenuDescription"], value);
                UpdateRevision();
            }
        }

        [XmlElement("Description")]
        internal XlateString SerializedDescription
        {
            get
            {
                return ValueForXlateString["mScreenMenuDescription"];
            }
            set
            {
                ValueForXlateString["mScreenMenuDescription"] = value;
            }
        }

        [XmlAttribute]
        public int StartLine
        {
            get
            {
                return ValueForInt32["mScreenMenuStartLine"];
            }
            set
            {
                if (ValueForInt32["mScreenMenuStartLine"] == value)
                {
                    return;
                }
                ValueForInt32["mScreenMenuStartLine"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Hides the base parent with a typed view. The getter's cast throws InvalidCastException
        /// if the stored parent is not a MenuGroup.
        /// </summary>
        [XmlIgnore]
        public MenuGroup Parent
        {
            get
            {
                return (MenuGroup)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        /// <summary>
        /// The line count is the item count. Growing the menu adds one blank line per missing item:
        /// with 22 lines, setting 25 gives iAmount 3 and three AddBlankLine calls. An equal value
        /// changes nothing.
        /// </summary>
        public int NumLines
        {
            get
            {
                return ScreenMenuItems.Count;
            }
            set
            {
                int iAmount = value - ScreenMenuItems.Count;
                if (iAmount < 0)
                {
                    ScreenMenuItems.RemoveRange(value, ScreenMenuItems.Count - 1);
                }
                if (iAmount <= 0)
                {
                    return;
                }
                for (int i = 0; i < iAmount; i++)
                {
                    AddBlankLine();
                }
            }
        }
        /// <summary>
        /// Creates an empty item list and aliases without a parent, and does not register the menu
        /// anywhere.
        /// </summary>
        internal ScreenMenu()
          : base((ElementBase)null)
        {
            ValueForScreenMenuItemCollection["mScreenMenuItems"] = new ScreenMenuItemCollection(this);
            ValueForAliasCollection["mScreenMenuAliases"] = new AliasCollection(this);
        }

        public ScreenMenu(MenuGroup parent)
          : base((ElementBase)parent)
        {
            bool bCreateMenu = false;
            string sMenuName = null;
            string sDefaultName = "ScreenMenu";
            int index = 1;
            if (Parent?.ScreenMenus != null)
            {
                while (!bCreateMenu)
                {
                    sMenuName = sDefaultName + index;
                    bCreateMenu = true;
                    foreach (ScreenMenu sm in Parent.ScreenMenus)
                    {
                        // Exact, case-sensitive comparison, so "screenmenu1" does not block
                        // "ScreenMenu1".
                        if (sMenuName == sm.Name)
                        {
                            bCreateMenu = false;
                            break;
                        }
                    }
                    index++;
                }
            }
            ConstructorGuts(sMenuName, null, null, 3, true, -1);
        }

        public ScreenMenu(
          MenuGroup parent,
          string name)
          : this(parent, name, null, null, 3, true)
        { }
        public ScreenMenu(
          MenuGroup parent,
          string name,
          StringCollection aliases,
          int start,
          bool createBlankMenuItems)
          : this(parent, name, null, aliases, start, createBlankMenuItems)
        { }
        public ScreenMenu(
          MenuGroup parent,
          string name,
          string description,
          StringCollection aliasList,
          int start,
          bool createBlankMenuItems)
          : base((ElementBase)parent)
        {
            AliasCollection aliases = new AliasCollection(this, aliasList);
            ConstructorGuts(name, description, aliases, start, createBlankMenuItems, -1);
        }
        public ScreenMenu(ScreenMenu sourceMenu, MenuGroup parent)
         : this(sourceMenu, parent, -1)
        { }
        /// <summary>
        /// Copies name, description, aliases and start line but no items, and creates no blank
        /// lines. With a null source, ConstructorGuts is skipped, so no item list is created here
        /// and the menu is not added to the group.
        /// </summary>
        public ScreenMenu(ScreenMenu sourceMenu, MenuGroup parent, int index)
          : base((ElementBase)parent)
        {
            if (sourceMenu != null)
            {
                ConstructorGuts(sourceMenu.Name, sourceMenu.Description, sourceMenu.Aliases, sourceMenu.StartLine, false, index);
            }
        }

        private void ConstructorGuts(
          string name,
          string description,
          AliasCollection aliasList,
          int start,
          bool createBlankMenuItems,
          int index)
        {
            // The item list must exist before the blank lines are added, since each new
            // ScreenMenuItem attaches to this menu.
            ValueForScreenMenuItemCollection["mScreenMenuItems"] = new ScreenMenuItemCollection(this);
            if (createBlankMenuItems)
            {
                for (int i = 0; i < 22; i++)
                {
                    AddBlankLine();
                }
            }
            Name = name;
            Description = description;
            ValueForAliasCollection["mScreenMenuAliases"] = new AliasCollection(this, aliasList);
            StartLine = start;
            // Registration comes last, after every property is set. An in-range index inserts the
            // menu there; -1 or any other index appends it.
            if (Parent?.ScreenMenus == null)
            {
                return;
            }
            if (index > -1 && index < Parent.ScreenMenus.Count)
            {
                Parent.ScreenMenus.Insert(index, this);
            }
            else
            {
                Parent.ScreenMenus.Add(this);
            }
        }

        /// <summary>
        /// Marks the parent group's ScreenMenus collection as modified. Without a parent it does
        /// nothing.
        /// </summary>
        public override void SetIsModified()
        {
            Parent?.SetModifiedItems(MenuGroup.ItemsCollection.ScreenMenus);
        }

        /// <summary>
        /// The created item is not stored here, so growing the line count depends on
        /// ScreenMenuItem's constructor attaching the item to this menu.
        /// </summary>
        public void AddBlankLine()
        {
            new ScreenMenuItem(this);
        }

        /// <summary>
        /// The parent must be a MenuGroup, or the cast throws. A missing item list is recreated
        /// before each non-null item is post-processed with this menu as parent. The name and
        /// description are then resolved through the section's UID table.
        /// </summary>
        internal override void PostProcess(ElementBase smr)
        {
            base.PostProcess((MenuGroup)smr);
            if (ScreenMenuItems == null)
            {
                ValueForScreenMenuItemCollection["mScreenMenuItems"] = new ScreenMenuItemCollection(this);
            }
            foreach (CustomizationElement smr2 in ScreenMenuItems)
            {
                if (smr2 != null)
                {
                    smr2.PostProcess(this);
                }
            }
            UIDTable uidTable = CustomizationSection.UIDTable;
            uidTable.PostProcessXlateString(ValueForXlateString["mScreenMenuDescription"]);
            uidTable.PostProcessXlateString(ValueForXlateString["mScreenMenuName"]);
        }

        /// <summary>
        /// Adopts the aliases, name, description and start line of the source. It also adopts the
        /// ElementID when the two differ beyond case. All items are then removed. A null source
        /// leaves the menu unchanged.
        /// </summary>
        public void Replace(ScreenMenu sourceMenu)
        {
            if (sourceMenu != null)
            {
                Aliases.Clear();
                foreach (string alias in sourceMenu.Aliases)
                {
                    Aliases.Add(alias);
                }
                Name = sourceMenu.Name;
                Description = sourceMenu.Description;
                StartLine = sourceMenu.StartLine;
                if (!Util.IsEqualNoCase(ElementID, sourceMenu.ElementID))
                {
                    ElementID = sourceMenu.ElementID;
                }
                ScreenMenuItems.Clear();
            }
        }
        public override void FillPropertyBag(IPropertyBag propBag)
        { }
        internal override string GetUIDPrefix()
        {
            return "ID_SM" + UserPrefix();
        }
    }
}
