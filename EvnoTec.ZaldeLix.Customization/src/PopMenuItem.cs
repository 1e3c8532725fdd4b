using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// A menu item of a PopMenu: runs a menu macro, or is a separator when it has none.
    /// </summary>
    [XmlType]
    public class PopMenuItem : PopMenuItemBase, IReference
    {
        /// <summary>
        /// True if this item has no menu macro and draws a separator line.
        /// </summary>
        [XmlAttribute]
        public bool IsSeparator
        {
            // Only a null MacroID makes a separator. An empty MacroID is not a separator, although
            // MenuMacroReference returns null for it.
            get { return MacroID == null; }
        }

        /// <summary>
        /// ElementID of the menu macro run by this item.
        /// </summary>
        public string MacroID
        {
            get { return Str["mPopMenuItemMacroID"]; }
            set
            {
                // An unchanged id returns early, so neither the macro references nor the revision
                // change.
                if (Str["mPopMenuItemMacroID"] == value)
                    return;
                // The old id is read before the overwrite so the reference update can move this
                // item from the old macro to the new one.
                string oldId = Str["mPopMenuItemMacroID"];
                Str["mPopMenuItemMacroID"] = value;
                // During parsing no references are updated here. PostProcess registers them
                // through AddMacroRef instead.
                if (!CustomizationSection.IsParsing)
                    GetCUI()?.UpdateMacroRef(oldId, value, this);
                UpdateRevision();
            }
        }

        /// <summary>
        /// The menu macro run by this item, null if there is none.
        /// </summary>
        public MenuMacro MenuMacroReference
        {
            get
            {
                if (string.IsNullOrEmpty(MacroID))
                    return null;
                // The result is null when the element under that id is not a MenuMacro.
                return CustomizationSection?.UIDTable[MacroID] as MenuMacro;
            }
        }

        /// <summary>
        /// Name shown in the menu; &amp; marks the mnemonic and a leading $, ! or ~ a diesel expression.
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get { return ValueForXlateStringRef["mPopMenuItemNameRef"]?.Text; }
            set
            {
                // Only the text is compared, so setting equal text leaves the reference and the
                // revision untouched.
                if (Name == value)
                    return;
                // Null removes the reference. An existing reference is edited in place, keeping
                // its identity. Otherwise a new reference owned by this item is created.
                if (value == null)
                    ValueForXlateStringRef["mPopMenuItemNameRef"] = null;
                else if (ValueForXlateStringRef["mPopMenuItemNameRef"] != null)
                    ValueForXlateStringRef["mPopMenuItemNameRef"].Text = value;
                else
                    ValueForXlateStringRef["mPopMenuItemNameRef"] = new XlateStringRef(value, this);
                UpdateRevision();
            }
        }

        /// <summary>
        /// See <see cref="Name"/>
        /// </summary>
        [XmlElement("NameRef")]
        internal XlateStringRef SerializedNameRef
        {
            get { return ValueForXlateStringRef["mPopMenuItemNameRef"]; }
            set { ValueForXlateStringRef["mPopMenuItemNameRef"] = value; }
        }

        /// <summary>
        /// Name without mnemonic markers, diesel evaluated.
        /// </summary>
        public string DisplayName
        {
            get { return XlateStringRef.GetDisplayName(Name); }
        }

        /// <summary>
        /// True if the name holds a diesel expression.
        /// </summary>
        [XmlAttribute]
        public bool HasDiesel
        {
            get { return XlateStringRef.ContainsDiesel(Name); }
        }

        /// <summary>
        /// The loader reference.
        /// </summary>
        [XmlAttribute]
        public string Loader
        {
            get { return Str["mPopMenuItemLoader"]; }
            set { Str["mPopMenuItemLoader"] = value; }
        }

        /// <summary>
        /// Diesel expression of the legacy format, put in front of the name after loading.
        /// </summary>
        public string OldDieselString
        {
            get { return Str["mPopMenuItemOldDiesel"]; }
            set { Str["mPopMenuItemOldDiesel"] = value; }
        }

        /// <summary>
        /// Mnemonic character of the legacy format, marked in the name after loading.
        /// </summary>
        public string OldMnemonic
        {
            get { return Str["mPopMenuItemOldMnemonic"]; }
            set { Str["mPopMenuItemOldMnemonic"] = value; }
        }

        /// <summary>
        /// Mnemonic position of the legacy format (-1 for none), marked in the name after loading.
        /// </summary>
        public int OldMnemonicIndex
        {
            get { return ValueForInt32["mPopMenuItemOldMnemonicIndex"]; }
            set { ValueForInt32["mPopMenuItemOldMnemonicIndex"] = value; }
        }

        internal PopMenuItem()
            : base(null)
        {
            // -1 means no legacy mnemonic, so FixupLegacyName marks none unless the loaded data
            // sets an index.
            OldMnemonicIndex = -1;
        }

        /// <summary>
        /// Creates a menu item that runs a menu macro (a separator if the macro is null)
        /// and inserts it into the parent at the index, or at the end when the index is -1.
        /// </summary>
        /// <param name="dbMenuMacro">Macro run by the item, or null for a separator</param>
        /// <param name="name">Name of the item; null takes the macro's name</param>
        /// <param name="parent">PopMenu that holds the item</param>
        /// <param name="index">Insert position</param>
        public PopMenuItem(MenuMacro dbMenuMacro, string name, PopMenu parent, int index)
            : base(parent)
        {
            OldMnemonicIndex = -1;
            // Writing Str directly, rather than MacroID, skips the macro reference update and the
            // revision bump during construction.
            Str["mPopMenuItemMacroID"] = dbMenuMacro?.ElementID;
            if (!IsSeparator)
                Name = name ?? dbMenuMacro.macro?.Name;
            InsertInParent(index);
        }

        /// <summary>
        /// Creates a copy of a menu item, its macro cloned into this item's customization section,
        /// and inserts it into the parent at the index, or at the end when the index is -1.
        /// </summary>
        public PopMenuItem(PopMenuItem source, PopMenu parent, int index)
            : base(parent)
        {
            OldMnemonicIndex = -1;
            if (!source.IsSeparator)
            {
                // With no section, or no macro returned by the clone, MacroID stays null and the
                // copy becomes a separator that still carries the name.
                MenuMacro macro = CustomizationSection?.CloneMenuMacro(source.MenuMacroReference, false);
                Str["mPopMenuItemMacroID"] = macro?.ElementID;
                Name = source.Name;
            }
            // Loader is copied for separators too.
            Loader = source.Loader;
            InsertInParent(index);
        }

        internal override void PostProcess(ElementBase parent)
        {
            // The parent must be a PopMenu; any other type throws InvalidCastException here.
            base.PostProcess((PopMenu)parent);

            if (SerializedNameRef != null)
            {
                // The reference is post-processed before its text gets the legacy mnemonic and
                // diesel prefix merged in.
                SerializedNameRef.PostProcess(this);
                SerializedNameRef.Text = XlateStringRef.FixupLegacyName(SerializedNameRef.Text,
                    OldMnemonicIndex, OldMnemonic, OldDieselString);
            }
            else if (!IsSeparator)
            {
                // Without a stored name, a menu item takes the name of its macro. This needs the
                // macro to be resolvable in UIDTable by now.
                Name = MenuMacroReference?.macro?.Name;
            }

            // The macro reference is registered here because the MacroID setter skips that while
            // parsing.
            CustomizationReference.AddMacroRef(this);
        }

        internal override string GetUIDPrefix()
        {
            return "ID_PMI" + UserPrefix();
        }
    }
}
