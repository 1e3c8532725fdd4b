/*
 * Models a popup menu in a menu group, with a localizable name and description, an alias list, and
 * items that are either entries or references to other popmenus. Aliases of the form POP plus a
 * number classify the menu: 500 to 998 or 0 make it a shortcut, while 1 to 499 give its pop alias.
 * Constructors set the name, aliases and element ID, then place the menu in the group's PopMenus
 * at a given index or at the end. After parsing, PostProcess completes the items, may fill an
 * empty description from migrated help strings, and registers the strings with the UID table.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// PopMenu interface
    /// </summary>
    [XmlType]
    public class PopMenu : CustomizationElement, ICustomizationContainer
    {
        /// <summary>
        /// Returns true if this object is a shortcut.
        /// </summary>
        public bool IsShortcut
        {
            // A menu counts as a shortcut exactly when ShortcutAlias finds a qualifying POP alias.
            get { return ShortcutAlias != null; }
        }

        /// <summary>
        /// Get the popmenu item collection
        /// </summary>
        [XmlElement("PopMenuItem", typeof(PopMenuItem))]
        [XmlElement("PopMenuRef", typeof(PopMenuRef))]
        public PopMenuItemCollection PopMenuItems
        {
            get { return (PopMenuItemCollection)ValueForPopMenuItemCollection["mPopMenuItems"]; }
        }

        /// <summary>
        /// Collection that contains this element
        /// </summary>
        public CustomizationCollection ContainerCollection
        {
            get { return (PopMenuItems); }
        }

        #region MenuGroupInterface
        /// <summary>
        /// Has diesel expressions 
        /// </summary>
        [XmlAttribute]
        public bool HasDiesel
        {
            // This is computed from the current name on each read.
            get { return XlateStringRef.ContainsDiesel(Name); }
        }

        /// <summary>
        /// filter diesel code. Only return the none diesel code string. 
        /// </summary>
        public string DisplayName
        {
            get
            {
                // remove the diesel code
                return XlateStringRef.GetDisplayName(Name);
            }
        }

        /// <summary>
        /// Menu group that contains this popmenu
        /// </summary>
        [XmlIgnore]
        public MenuGroup Parent
        {
            get { return (MenuGroup)base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// Alias name for this PopMenu.
        /// </summary>
        [XmlElement("Alias", typeof(string))]
        public AliasCollection Aliases
        {
            get
            {
                // The collection is created on the first read if it is missing, so Aliases never
                // returns null and callers can enumerate it directly.
                if (ValueForAliasCollection["mPopMenuAliases"] == null)
                {
                    ValueForAliasCollection["mPopMenuAliases"] = new AliasCollection(this);
                }
                return ValueForAliasCollection["mPopMenuAliases"];
            }
        }

        /// <summary>
        /// True if this is a top level menu with an alias defined
        /// </summary>
        [XmlIgnore]
        public bool TopLevelMenu
        {
            // Any alias at all, including a shortcut alias, makes this true.
            get { return (Aliases != null) && (Aliases.Count > 0); }
        }

        /// <summary>
        /// Name is the localizable name used for this popmenu
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get
            {
                return (XlateString.ToString(ValueForXlateString["mPopMenuName"] as XlateString));
            }
            set
            {
                // A null or empty name is rejected, but whitespace-only text passes this check.
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentOutOfRangeException("Name cannot be blank.");

                // Assigning the current name does nothing and leaves the revision as it is.
                if (Name == value)
                    return;

                ValueForXlateString["mPopMenuName"] =
                    XlateString.Assign(this, (XlateString)ValueForXlateString["mPopMenuName"], value);

                UpdateRevision();
            }
        }

        /// <summary>
        /// See <see cref="Name"/>
        /// </summary>
        [XmlElement("Name")]
        internal XlateString SerializedName
        {
            // The serializer uses this to store the XlateString directly, with no blank check and
            // no revision update.
            get { return (XlateString)ValueForXlateString["mPopMenuName"]; }
            set { ValueForXlateString["mPopMenuName"] = value; }
        }

        /// <summary>
        /// Description is the textual description used by this popmenu
        /// </summary>
        [XmlIgnore]
        public string Description
        {
            get
            {
                return (XlateString.ToString(ValueForXlateString["mPopMenuDescription"] as XlateString));
            }
            set
            {
                // Unlike Name, a null or empty description is accepted.
                if (Description == value)
                    return;

                ValueForXlateString["mPopMenuDescription"] =
                    XlateString.Assign(this, (XlateString)ValueForXlateString["mPopMenuDescription"], value);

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
            get { return (XlateString)ValueForXlateString["mPopMenuDescription"]; }
            set { ValueForXlateString["mPopMenuDescription"] = value; }
        }

        /// <summary>
        /// First alias of the form POPn with n between 500 and 998, or POP0.
        /// Null if there is none.
        /// </summary>
        public string ShortcutAlias
        {
            get
            {
                foreach (string alias in Aliases)
                {
                    // The prefix test ignores case, so pop600 qualifies just as POP600 does.
                    if (alias.ToUpper().StartsWith("POP"))
                    {
                        int number = -1;
                        try
                        {
                            // The text after the prefix must parse as an integer. POPUP, or a bare
                            // POP with an empty remainder, throws FormatException and that alias
                            // is skipped.
                            number = int.Parse(alias.Substring(3));
                        }
                        catch (FormatException)
                        {
                            continue;
                        }

                        // Examples: POP500, POP998 and POP0 are returned, while POP999, POP12 and
                        // POP-5 are not and the search moves on.
                        if ((number > 499 && number < 999) || number == 0)
                            return alias;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// First alias of the form POPn with n between 1 and 499. Otherwise the
        /// first alias, unless this popmenu is a shortcut.
        /// </summary>
        public string PopAlias
        {
            get
            {
                // An empty alias list has no pop alias.
                if (Aliases.Count == 0)
                    return null;

                foreach (string alias in Aliases)
                {
                    if (alias.ToUpper().StartsWith("POP"))
                    {
                        int number = -1;
                        try
                        {
                            number = int.Parse(alias.Substring(3));
                        }
                        catch (FormatException)
                        {
                            continue;
                        }

                        // Examples: POP1 and POP499 are returned at once, while POP0 and POP500
                        // fall through.
                        if (number > 0 && number < 500)
                            return alias;
                    }
                }

                // Without a numbered POP alias, a shortcut menu has no pop alias. Aliases {MyMenu,
                // POP600} give null, while {MyMenu} alone gives MyMenu.
                if (ShortcutAlias != null)
                    return null;

                // The first alias in list order wins, whatever its form.
                return Aliases[0];
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// PopMenu constructor
        /// </summary>
        internal PopMenu()
            : base(null)
        {
            // The parameterless form creates only the empty item and alias collections, leaving
            // the name and parent unset.
            ValueForPopMenuItemCollection["mPopMenuItems"] = new PopMenuItemCollection(this);
            ValueForAliasCollection["mPopMenuAliases"] = new AliasCollection(this);
        }

        /// <summary>
        /// PopMenu constructor
        /// </summary>
        public PopMenu(string name, StringCollection aliasList, string tag, MenuGroup dbMenuGroup)
            : base(dbMenuGroup)
        {
            // The given string list is wrapped in an alias collection owned by this menu, and
            // ConstructorGuts then builds its own collection from it.
            AliasCollection list = new AliasCollection(this, aliasList);
            ConstructorGuts(name, null, list, tag, dbMenuGroup, -1);
        }

        /// <summary>
        /// PopMenu constructor
        /// </summary>
        public PopMenu(PopMenu popIn, MenuGroup dbMenuGroup, int index)
            : base(dbMenuGroup)
        {
            // The items of popIn are not copied; ConstructorGuts creates a fresh, empty item
            // collection.
            ConstructorGuts(popIn.Name, popIn.Description, popIn.Aliases, popIn.ElementID, dbMenuGroup, index);
        }

        /// <summary>
        /// Shared code from all PopMenu constructors
        /// </summary>
        private void ConstructorGuts(string name, string description,
            AliasCollection aliasList, string tag, MenuGroup dbMenuGroup, int index)
        {
            // The Name setter runs first, so a null or empty name throws before any aliases, items
            // or parent placement are set up.
            Name = name;
            // A null tag leaves ElementID unchanged.
            if (tag != null)
            {
                ElementID = tag;
            }

            // A new alias collection owned by this menu is built from aliasList.
            ValueForAliasCollection["mPopMenuAliases"] = new AliasCollection(this, aliasList);
            ValueForPopMenuItemCollection["mPopMenuItems"] = new PopMenuItemCollection(this);

            // Add this element to the element collection if it has not been added already.
            if (Parent?.PopMenus != null)
            {
                // Example: with 3 popmenus, index 1 inserts at position 1, while -1 or any index
                // of 3 and above goes through Add.
                if (index > -1 && index < Parent.PopMenus.Count)
                {
                    Parent.PopMenus.Insert(index, this);
                }
                else
                {
                    Parent.PopMenus.Add(this);
                }
                    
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
            PopMenu src = element as PopMenu;
            // Null, or any element that is not a PopMenu, throws InvalidCastException.
            if (src == null)
                throw new InvalidCastException("Invalid type.");

            // Don't want to clone aliases, so do this instead
            if (Aliases != null)
            {
                // Aliases are copied entry by entry into this menu's existing collection, which
                // keeps its identity.
                Aliases.Clear();
                foreach (string alias in src.Aliases)
                    Aliases.Add(alias);
            }

            Description = src.Description;

            // ElementID is assigned only when it differs without regard to case, so a difference
            // in case alone keeps the current ID.
            if (!Util.IsEqualNoCase(ElementID, src.ElementID))
                ElementID = src.ElementID;

            // Name and Aliases should NOT be cloned 
            src.Name = src.Name;

            // All items are removed, and none are copied from the source.
            PopMenuItems.Clear();
        }
        #endregion

        #region File parser call backs
        /// <summary>
        /// Called from the parser when parsing is done, to verify integrity.
        /// </summary>
        internal override void PostProcess(ElementBase dbMenuGroup)
        {
            base.PostProcess(dbMenuGroup);

            // If no item collection exists, an empty one is created before the items are visited.
            if (PopMenuItems == null)
                ValueForPopMenuItemCollection["mPopMenuItems"] = new PopMenuItemCollection(this);

            // Each non-null item, whether an entry or a reference, is post-processed with this
            // menu as its parent.
            if (PopMenuItems != null)
                foreach (CustomizationElement element in PopMenuItems)
                    if (element != null)
                        element.PostProcess(this);

            CustWrap cust = GetCUI();

            // This only happens if we are converting a Typ/Mnu
            if (cust != null)
            {
                // A migrated help string is used only when the menu has an element ID and no
                // description of its own, so an existing description is never overwritten.
                if (cust.IsMigratingHelpStrings() && (ElementID != null))
                {
                    if (string.IsNullOrEmpty(Description))
                    {
                        XlateString desc = cust.LookupMigratedHelpString(ElementID);
                        if (desc != null)
                        {
                            // This is assigned through SerializedDescription, which bypasses the
                            // Description setter and its revision update.
                            SerializedDescription = desc;
                        }
                    }
                }
            }


            // The description and name strings are registered with the UID table last, after any
            // migrated description is in place.
            this.CustomizationSection.UIDTable
                .PostProcessXlateString(ValueForXlateString["mPopMenuDescription"] as XlateString);
            this.CustomizationSection.UIDTable
                .PostProcessXlateString(ValueForXlateString["mPopMenuName"] as XlateString);
        }
        #endregion

        #region UI support methods
        /// <summary>
        /// Fill property bag
        /// </summary>
        public override void FillPropertyBag(IPropertyBag propBag)
        {
            // A null bag adds nothing.
            if (propBag == null)
            {
                return;
            }

            propBag.AddProperty(
                this,
                "Name",
                LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"),
                typeof(string),
                Util.PROP_CAT_General,
                LocalDbCuiResources.GetString("ZcUd_PopMenu_PropName_Description"),
                Name);

            string desc = LocalDbCuiResources.GetString("ZcUd_PopMenuRef_PropDescription_Description");

            propBag.AddProperty(
               this,
               "Description",
               LocalDbCuiResources.GetString("ZcUd_PropDescription_DisplayName"),
               typeof(string),
               Util.PROP_CAT_General,
               desc,
               Description);

            desc = LocalDbCuiResources.GetString("ZcUd_PopMenu_PropAlias_Description");

            // When the section is read-only, Aliases is listed as a plain string; otherwise it is
            // listed as string[] with the AliasEditor and the string collection converter.
            propBag.AddProperty(
               this,
                "Aliases",
               LocalDbCuiResources.GetString("ZcUd_PropAlias_DisplayName"),
               (this.CustomizationSection.ReadOnly ? (typeof(string)) : (typeof(string[]))),
               Util.PROP_CAT_Advanced,
               desc,
               Aliases,
               "EvnoTec.ZaldeLix.Customization.AliasEditor",
               PropertyConverters.StringCollectionConverter);

            desc = LocalDbCuiResources.GetString("ZcUd_PopMenu_PropElementId_Description");
            propBag.AddProperty(
                this,
                "ElementID",
                LocalDbCuiResources.GetString("ZcUd_PropElementID_DisplayName"),
                typeof(string),
                Util.PROP_CAT_Advanced,
                desc,
                ElementID,
                true);

            // The internal-use properties are appended after the general and advanced ones.
            addInternalUseProperties(propBag);
        }

        /// <summary>
        /// Get the property bag of the sub-menu
        /// </summary>
        public void GetPropertyBagForSubMenu(IPropertyBag propBag)
        {
            // A null bag adds nothing.
            if (propBag == null)
            {
                return;
            }

            // The Name property
            propBag.AddProperty(
                this,
                "Name",
                LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"),
                typeof(string),
                Util.PROP_CAT_General,
                LocalDbCuiResources.GetString("ZcUd_PopMenu_PropName_Description"),
                Name);

            //the Description property
            string desc = LocalDbCuiResources.GetString("ZcUd_PopMenuRef_PropDescription_Description");

            propBag.AddProperty(
               this,
               "Description",
               LocalDbCuiResources.GetString("ZcUd_PropDescription_DisplayName"),
               typeof(string),
               Util.PROP_CAT_General,
               desc,
               Description);

            //The ElementId property
            desc = LocalDbCuiResources.GetString("ZcUd_PopMenu_PropElementId_Description");
            // Unlike FillPropertyBag, this adds no Aliases property and no internal-use properties
            // for a sub-menu.
            propBag.AddProperty(
                this,
                "ElementID",
                LocalDbCuiResources.GetString("ZcUd_PropElementID_DisplayName"),
                typeof(string),
                Util.PROP_CAT_Advanced,
                desc,
                ElementID,
                true);
        }
        #endregion

        /// <summary>
        /// Modify containing menu group
        /// </summary>
        public override void SetIsModified()
        {
            // Without a parent menu group nothing is marked; otherwise the group records that its
            // PopMenus changed.
            if (Parent != null)
            {
                Parent.SetModifiedItems(MenuGroup.ItemsCollection.PopMenus);
            }
        }

        internal override string GetUIDPrefix()
        {
            // Popmenu UIDs take the ID_PM prefix followed by UserPrefix().
            return "ID_PM" + UserPrefix();
        }
    }
}
