using System;
using System.Xml.Serialization;


namespace EvnoTec.ZaldeLix.Customization {

    /// <summary>
	/// Menu Accelerator class allows you to specify a binding between a menu macro
	/// and a Accelerator key combination.  The accelerator shortcut corresponds to the
	/// Windows accelerator (aka menu hotkey). </summary>
	/// 
	[XmlType]
	public class MenuAccelerator : CustomizationReference, IShortcutKeyCombo
	{

		/// <summary>
		/// Magic support for serialization. Valid values for virtual and accelerator
		/// should be disjoint.</summary>
		/// <value>The accelerator keycombo for this accelerator</value>
		internal AcceleratorKeyCombo KeyCombo
		{
			get
			{
			    return this.ValueForAcceleratorKeyCombo["mAcceleratorKeyCombo"];
			}

			set
			{
                // Skipping an unchanged combo keeps the change event and the revision bump from
                // firing on a no-op assignment.
                if (this.ValueForAcceleratorKeyCombo["mAcceleratorKeyCombo"] == value)
			    	return;
			    this.ValueForAcceleratorKeyCombo["mAcceleratorKeyCombo"] = value;

			    // Listeners are notified before the revision is updated. With no parent, only the
			    // revision changes.
			    this.Parent?.FireShortcutKeyChanged(this, ShortcutKeyChangeAction.KeyChanged);

			    this.UpdateRevision();
			}
		}

		/// <summary>
		/// This string format represents a true key read input as %abcd for % sign
		/// with the a, b, or d letter. This gets converted to an accelerator key 
		/// combination and is used to display data in the shortcut keys tab
		/// in the property pane. </summary>
		/// <value>Returns or sets a true key</value>
		public string AcceleratorShortcutKey
		{
			get
			{
			    return this.KeyCombo?.ToString();
			}
			set
			{
				// The check compares display strings, so setting the text already shown does
				// nothing. Null equals the current value only when no combo is set.
				if(value == this.KeyCombo?.ToString())
					return;

			    // Null is treated as clearing the key, giving an empty combo rather than a null
			    // one.
			    if (value == null)
			        value = "";

			    // Empty text skips validation.
			    if (value.Length != 0)
			        AcceleratorKeyCombo.IsValidKey(value);

			    this.KeyCombo = new AcceleratorKeyCombo(value);
			}
		}

		public string AccKeys
		{
			get
			{
			    return this.KeyCombo?.AccKeys();
			}
		}

		public string AccelChar
		{
			get
			{
			    return this.KeyCombo?.AccelChar();
			}
		}

		public string VirtualChar
		{
			get
			{
			    return this.KeyCombo?.VirtualChar();
			}
		}

		[XmlIgnore]
		public string Name
		{
			get
			{
			    // The name is that of the referenced menu macro's first macro. It is null when
			    // there is no reference or no macro.
			    return this.MenuMacroReference?.macro?.Name;
			}
			set
			{
                // Renaming changes the shared macro, so every element using the same menu macro
                // sees the new name. The event still fires when there was nothing to rename.
                if (this.MenuMacroReference?.macro != null)
                {
                    this.MenuMacroReference.macro.Name = value;
                }

			    this.Parent?.FireShortcutKeyChanged(this, ShortcutKeyChangeAction.NameChanged);
			}
		}

		/// <summary>
		/// Gets or sets the parent.
		/// </summary>
		[XmlIgnore]
		public MenuGroup Parent
		{
			get
			{
				return (MenuGroup) base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

	    internal MenuAccelerator() : base(null)
		{
		}
	
		/// <summary>
	/// Constructor  </summary>
	/// <param name="dbMenuMacro">/MenuMacro= </param>
	/// <param name="parent">/Parent= </param>
		public MenuAccelerator(MenuMacro dbMenuMacro, MenuGroup parent) : this(dbMenuMacro, null, null, false, parent, -1)
		{
		}

		/// <summary>
		/// Constructor which takes a menuaccelerator </summary>
		/// <param name="dbMenuMacro">/MenuMacro= </param>
		/// <param name="parent">/Parent= </param>
		/// <param name="index">/MenuMacro= </param>
		public MenuAccelerator(MenuMacro dbMenuMacro, MenuGroup parent, int index) : this(dbMenuMacro, null, null, false, parent, index) { }

		/// <summary>
	/// Constructor  </summary>
	/// <param name="dbMenuMacro">/MenuMacro= </param>
	/// <param name="acceleratorKeys">/accelkeys= </param>
	/// <param name="key">/key= </param>
	/// <param name="useVirtual">/useVirtual= </param>
	/// <param name="parent">/Parent= </param>
		internal MenuAccelerator(MenuMacro dbMenuMacro, string acceleratorKeys , string key, bool useVirtual, MenuGroup parent) : this(dbMenuMacro, acceleratorKeys, key, useVirtual, parent, -1)
		{
		}

		internal MenuAccelerator(MenuMacro dbMenuMacro, string acceleratorKeys , string key, bool useVirtual, MenuGroup parent, int index) : base(parent, dbMenuMacro?.ElementID)
		{
            // This constructor returns before storing any key combo. An accelerator without a
            // parent collection therefore has no combo and is not added anywhere.
            if (this.Parent?.Accelerators == null)
                return;
            acceleratorKeys = acceleratorKeys ?? "";
            key = key ?? "";
            // With no keys at all the virtual flag is dropped, so an empty combo is always the
            // non-virtual kind.
            if (acceleratorKeys.Length == 0 && key.Length == 0)
                useVirtual = false;
            this.ValueForAcceleratorKeyCombo["mAcceleratorKeyCombo"] = new AcceleratorKeyCombo(acceleratorKeys, key, useVirtual);
			// An index in 0..Count-1 inserts at that position, and -1 or anything past the end
			// appends. With 3 accelerators, index 2 inserts before the last and index 3 appends.
			if(index > -1 && index < this.Parent.Accelerators.Count)
			{
				this.Parent.Accelerators.Insert(index, this);
			}
			else
			{
				this.Parent.Accelerators.Add(this);
			}
		}



		/// <summary>
		/// Constructor for menuAccelerator object which takes a MenuMacro instance
		/// and a shortcut keycombo and creates a MenuAccelerator instance. </summary>
		/// <param name="dbMenuMacro">Reference to a MenuMacro</param>
		/// <param name="acceleratorKeyCombination">String containing the key combination for
		/// the accelerator</param>
		/// <param name="parent">Parent MenuMacro instance because menuAccelerator objects are stored in
		/// the accelerators collection of the |CUIDATA::MENU_GROUP::MenuMacro::Accelerators collection.</param>
		public MenuAccelerator(MenuMacro dbMenuMacro, string acceleratorKeyCombination, MenuGroup parent) : this(dbMenuMacro, acceleratorKeyCombination, parent, -1)
		{
		}

		/// <summary>
		/// Constructor for menuAccelerator object which takes a MenuMacro instance
		/// and a shortcut keycombo and creates a MenuAccelerator instance. </summary>
		/// <param name="dbMenuMacro">Reference to a MenuMacro</param>
		/// <param name="acceleratorKeyCombination">String containing the key combination for
		/// the accelerator</param>
		/// <param name="parent">Parent MenuMacro instance because menuAccelerator objects are stored in
		/// the accelerators collection of the |CUIDATA::MENU_GROUP::MenuMacro::Accelerators collection.</param>
		/// <param name="index">Index</param>
		public MenuAccelerator(MenuMacro dbMenuMacro, string acceleratorKeyCombination, MenuGroup parent, int index) : base(parent, dbMenuMacro?.ElementID)
		{
		    acceleratorKeyCombination = acceleratorKeyCombination ?? "";
            // Unlike the constructor above, the combo is stored before the parent check, so a
            // detached accelerator still carries its keys.
            this.ValueForAcceleratorKeyCombo["mAcceleratorKeyCombo"] = new AcceleratorKeyCombo(acceleratorKeyCombination);
            if (this.Parent?.Accelerators == null)
                return;
			if(index > -1 && index < this.Parent.Accelerators.Count)
			{
				this.Parent.Accelerators.Insert(index, this);
			}
			else
			{
				this.Parent.Accelerators.Add(this);
			}
		}




		/// <summary>
		/// Clone constructor. Constructor which takes a menuaccelerator </summary>
		/// <param name="sourceAccelerator">Accelerator to clone</param>
		/// <param name="parent">menu group to add clone into.</param>
		public MenuAccelerator(MenuAccelerator sourceAccelerator, MenuGroup parent) : this(sourceAccelerator, parent, -1)
		{
		}


		/// <summary>
		/// Clone constructor. Constructor which takes a menuaccelerator </summary>
		/// <param name="sourceAccelerator">Accelerator to clone</param>
		/// <param name="parent">menu group to add clone into.</param>
		/// <param name="index">Index within the parent accelerators collection.</param>
		public MenuAccelerator(MenuAccelerator sourceAccelerator, MenuGroup parent, int index) : base(parent)
		{
            if (sourceAccelerator?.MenuMacroReference != null)
            {
                // The referenced menu macro is copied through the section, and this accelerator
                // points at the copy's ID, not the source's. parent must be non-null whenever the
                // source has a reference.
                MenuMacro mm = parent.CustomizationSection.CloneMenuMacro(sourceAccelerator.MenuMacroReference, false);
                this.MacroID = mm.ElementID;
            }

			this.ValueForAcceleratorKeyCombo["mAcceleratorKeyCombo"] = new AcceleratorKeyCombo(sourceAccelerator?.KeyCombo);
            if (this.Parent?.Accelerators == null)
                return;
			if(index > -1 && index < this.Parent.Accelerators.Count)
			{
				this.Parent.Accelerators.Insert(index, this);
			}
			else
			{
				this.Parent.Accelerators.Add(this);
			}
		}


		/// <summary>
		/// Gets the name of the shortcut.
		/// </summary>
		/// <returns>returns a string containing the name of the shortcut (or Menu Macro)</returns>
		public string ShortcutName()
		{
			return this.MenuMacroReference?.macro?.Name; 
		}

		/// <summary>
		/// Gets the shortcut key.
		/// </summary>
		/// <returns>returns the shortcut key</returns>
		public string ShortcutKey()
		{
			return this.AcceleratorShortcutKey; 
		}

		internal override void PostProcess(ElementBase mr)
		{
			// The cast throws InvalidCastException if mr is not a MenuGroup.
			base.PostProcess((MenuGroup)mr);
		}

		/// <summary>
		/// Fills the given PropertyBag with the properties of this MenuAccelerator </summary>
		/// <param name="propBag">PropertyBag to fill</param>
		public override void FillPropertyBag(IPropertyBag propBag)
		{
			propBag.AddProperty(this, "Name", LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"), typeof(string), Util.PROP_CAT_General, LocalDbCuiResources.GetString("ZcUd_PopMenuItem_PropName_Description"), this.Name);

            // Macro properties are listed only when the accelerator refers to a macro.
            if (this.MacroID != null)
            {
                this.addProperties(propBag, false, false);
            }

			string cat = Util.PROP_CAT_Access;
			string pokeDescDisplayName = LocalDbCuiResources.GetString("ZcUd_MenuAccelerator_PropKey_Description");

			// The editor is named by its type name, and the value goes through no converter.
			propBag.AddProperty(this, "AcceleratorShortcutKey", LocalDbCuiResources.GetString("ZcUd_PropKey_DisplayName"), typeof(string), cat, pokeDescDisplayName, this.AcceleratorShortcutKey, "EvnoTec.ZaldeLix.Customization.AcceleratorKeysEditor", PropertyConverters.NOCONVERTER);
			this.addInternalUseProperties(propBag);
		}

		public override void SetIsModified()
		{
			// Only the Accelerators slot of the owning menu group is flagged.
			this.Parent?.SetModifiedItems(MenuGroup.ItemsCollection.Accelerators);
		}

		/**
	 * Returns a prefix that makes a string unique  for xlate table indexing
	 * 
	 * @return a prefix of characters that makes a string unique across the uidTable
	 */
		internal override string GetUIDPrefix()
		{
			// In the UID table, the "ID_MA" prefix keeps accelerator IDs apart from menu macro
			// IDs, which use "ID_MM".
			return "ID_MA" + this.UserPrefix();
		}
	}
}
