/*
 * ButtonGroup is a set of ButtonItems under a MenuGroup, named by one or more aliases. The public
 * constructors register the new group in the parent's DigitizerButtons collection when the prefix
 * is BUTTONS, and in MouseButtons otherwise. If no alias was supplied, one is generated from that
 * collection's NextAlias. The cloning constructor copies only the aliases;
 * ButtonGroupCollection.Clone copies the items afterwards. PostProcess links each item back to
 * this group, and SetIsModified flags whichever of the parent's two collections holds the group.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
    [XmlType()]
    public class ButtonGroup : CustomizationElement, ICustomizationContainer
    {
        /// <summary>
        /// Gets the ButtonItems list.
        /// </summary>
        /// <value> The button items. </value>
        [XmlElement("ButtonItem", typeof(ButtonItem))]
        public ButtonItemCollection ButtonItems;

        [XmlIgnore()]
        public CustomizationCollection ContainerCollection => ButtonItems;

        #region Properties

        /// <summary>
        /// Gets a string collection of the aliases for this ButtonGroup.
        /// </summary>
        /// <example>
        /// string[] myAliasArray = myButtonGroup.Aliases.ToArray();
        /// </example>
        [XmlElement("Alias", typeof(string))]
        public AliasCollection Aliases
        {
            // The alias collection is created again on demand whenever its table slot is null, so
            // this getter never returns null.
            get
            {
                if (this.ValueForAliasCollection["mButtonGroupAliases"] == null)
                    this.ValueForAliasCollection["mButtonGroupAliases"] = new AliasCollection(this);
                return this.ValueForAliasCollection["mButtonGroupAliases"];
            }
        }

        [XmlIgnore()]
        public new MenuGroup Parent
        {
            // The cast throws InvalidCastException if the base parent is anything other than a
            // MenuGroup.
            get => (MenuGroup)base.Parent;
            set => base.Parent = value;
        }

        #endregion // Properties

        #region Ctors

        /// <summary>
        /// This constructor sets up empty aliases and items but has no parent and is not added to
        /// any collection.
        /// </summary>
        internal ButtonGroup()
          : base(null)
        {
            this.ValueForAliasCollection["mButtonGroupAliases"] = new AliasCollection(this);
            this.ButtonItems = new ButtonItemCollection(this);
        }

        /// <param name="parent">
        /// This constructor will add the newly-created ButtonGroup to the parent's DigitizerButtons
        /// or MouseButtons collection.
        /// </param>
        public ButtonGroup(
          MenuGroup parent,
          StringCollection aliasList,
          BUTTONPREFIX prefix)
          : base(parent)
        {
            this.ValueForAliasCollection["mButtonGroupAliases"] = new AliasCollection(this, aliasList);
            this.ButtonItems = new ButtonItemCollection(this);
            // Any prefix other than BUTTONS sends the group to MouseButtons. If the chosen parent
            // collection is null, the constructor returns early, leaving the group unregistered
            // and without a generated alias. Example: DigitizerButtons holding groups numbered 1
            // and 2 gives the alias "ALTERNATE BUTTONS3".
            if (prefix == BUTTONPREFIX.BUTTONS)
            {
                if (parent?.DigitizerButtons == null)
                    return;
                if (this.ValueForAliasCollection["mButtonGroupAliases"].Count == 0)
                    this.ValueForAliasCollection["mButtonGroupAliases"].Add(parent.DigitizerButtons.NextAlias());
                parent.DigitizerButtons.Add(this);
            }
            else
            {
                if (parent?.MouseButtons == null)
                    return;
                if (this.ValueForAliasCollection["mButtonGroupAliases"].Count == 0)
                    this.ValueForAliasCollection["mButtonGroupAliases"].Add(parent.MouseButtons.NextAlias());
                parent.MouseButtons.Add(this);
            }
        }

        /// <param name="source">
        /// The ButtonGroup being cloned.
        /// </param>
        /// <param name="parent">
        /// This constructor will insert the newly-created ButtonGroup to the parent's DigitizerButtons
        /// or MouseButtons collection before the ButtonGroup specified by the index parameter. An index
        /// of -1 adds the ButtonGroup to the end of the collection.
        /// </param>
        public ButtonGroup(
          ButtonGroup source,
          MenuGroup parent,
          int index,
          BUTTONPREFIX prefix)
          : base(parent)
        {
            // The source's aliases are copied, and a null source throws here. Button items are not
            // copied by this constructor.
            this.ButtonItems = new ButtonItemCollection(this);
            this.ValueForAliasCollection["mButtonGroupAliases"] = new AliasCollection(this, source.Aliases);
            switch (prefix)
            {
                case BUTTONPREFIX.BUTTONS:
                    if (parent?.DigitizerButtons == null)
                        return;
                    if (this.ValueForAliasCollection["mButtonGroupAliases"].Count == 0)
                        this.ValueForAliasCollection["mButtonGroupAliases"].Add(parent.DigitizerButtons.NextAlias());
                    // An index of -1, or any index outside 0 to Count-1, appends the group to the
                    // end.
                    if (index > -1 && index < parent.DigitizerButtons.Count)
                    {
                        parent.DigitizerButtons.Insert(index, this);
                        break;
                    }
                    parent.DigitizerButtons.Add(this);
                    break;
                default:
                    if (parent?.MouseButtons == null)
                        return;
                    if (this.ValueForAliasCollection["mButtonGroupAliases"].Count == 0)
                        this.ValueForAliasCollection["mButtonGroupAliases"].Add(parent.MouseButtons.NextAlias());
                    if (index > -1 && index < parent.MouseButtons.Count)
                    {
                        parent.MouseButtons.Insert(index, this);
                        break;
                    }
                    parent.MouseButtons.Add(this);
                    break;
            }
        }

        #endregion // Ctors

        #region Other Functions

        internal override void PostProcess(ElementBase mbr)
        {
            // The cast throws if the parent passed in is not a MenuGroup. A null item collection
            // is replaced with an empty one before the children are linked to this group.
            base.PostProcess((MenuGroup)mbr);
            if (this.ButtonItems == null)
                this.ButtonItems = new ButtonItemCollection(this);
            foreach (ButtonItem buttonItem in ButtonItems)
                buttonItem?.PostProcess(this);
        }

        public override void FillPropertyBag(IPropertyBag propBag)
        {
            string description = LocalDbCuiResources.GetString("ZcUd_ButtonGroup_PropAlias_Description");
            // In a read-only section, the aliases are shown as a single string. Otherwise they are
            // shown as a string array edited with the alias editor.
            propBag.AddProperty(this, "Aliases", LocalDbCuiResources.GetString("ZcUd_PropAlias_DisplayName"), this.CustomizationSection.ReadOnly ? typeof(string) : typeof(string[]), Util.PROP_CAT_Advanced, description, this.Aliases, "EvnoTec.ZaldeLix.Customization.AliasEditor", PropertyConverters.StringCollectionConverter);
            this.addInternalUseProperties(propBag);
        }

        public override void SetIsModified()
        {
            if (this.Parent == null)
                return;
            // Only membership in MouseButtons is tested. A group in neither collection still marks
            // DigitizerButtons as modified.
            if (this.Parent.MouseButtons != null && this.Parent.MouseButtons.Contains(this))
                this.Parent.SetModifiedItems(MenuGroup.ItemsCollection.MouseButtons);
            else
                this.Parent.SetModifiedItems(MenuGroup.ItemsCollection.DigitizerButtons);
        }

        /// <summary>
        /// Unique IDs for button groups start with "ID_BG", followed by the user prefix.
        /// </summary>
        internal override string GetUIDPrefix() => "ID_BG" + this.UserPrefix();

        #endregion // Other Functions
    }
}
