using System.ComponentModel;
using System.Collections;
using System.Xml.Serialization;
using System.Windows.Forms;
using System;

namespace EvnoTec.ZaldeLix.Customization
{
	// =================================================================
	// class TemporaryOverride
	// =================================================================
	[XmlType()]
	public class TemporaryOverride: CustomizationElement, IShortcutKeyCombo 
	{
		//-----------------------------------------------------
		// local variables and properties
		//-----------------------------------------------------

		//-----------------------------------------------------
		// properties to help maintain the OverrideKey when passing it to the interface
		//-----------------------------------------------------
		internal bool WasShiftKeyBefore{get; set;}

		/// <summary>
		/// The setter notifies the parent, syncs the shift pair, then bumps the revision. The pair
		/// sync needs the new key already stored.
		/// </summary>
		[XmlElement("Key")]
		internal OverrideKey Key
		{
			get // internally we don't care about it.
			{
				return this.ValueForOverrideKey["mTmpOverrideKey"];
			}
			set
			{
                // This must be read from the old key before the store.
                // maintainDuplicateShiftOverride uses it to tell whether a pair must be torn down.
                WasShiftKeyBefore = (this.ValueForOverrideKey["mTmpOverrideKey"] != null ? this.ValueForOverrideKey["mTmpOverrideKey"].isShiftKey() : false);

				if (this.ValueForOverrideKey["mTmpOverrideKey"] == value)
					return;

				this.ValueForOverrideKey["mTmpOverrideKey"] = value;

                if (this.Parent != null)
                {
                    this.Parent.FireShortcutKeyChanged(this, ShortcutKeyChangeAction.KeyChanged);
                }

                maintainDuplicateShiftOverride();

				UpdateRevision();
			}
		}

		[XmlIgnore]
		public string Name
		{
			get
			{
                return XlateString.ToString(ValueForXlateString["mTmpOverrideName"]);
			}
			set
			{
				if(Name == value)
					return;

                this.ValueForXlateString["mTmpOverrideName"] = XlateString.Assign(this, this.ValueForXlateString["mTmpOverrideName"], value);

                // Parent is dereferenced without a check, so it must be set before the name
                // changes.
                Parent.FireShortcutKeyChanged(this, ShortcutKeyChangeAction.NameChanged);
				UpdateRevision();
			}
		}

		[XmlElement("Name")]
		internal XlateString SerializedName
		{
			get { return this.ValueForXlateString["mTmpOverrideName"]; }
            set { this.ValueForXlateString["mTmpOverrideName"] = value; }
		}

		[XmlIgnore]
		public string Description
		{
			get
			{
                return XlateString.ToString(this.ValueForXlateString["mTmpOverrideDescription"]);
			}
			set
			{
				if(Description == value)
					return;

                this.ValueForXlateString["mTmpOverrideDescription"] = XlateString.Assign(this, this.ValueForXlateString["mTmpOverrideDescription"], value);
				UpdateRevision();
			}
		}

		[XmlElement("Description")]
		internal XlateString SerializedDescription
		{
			get { return this.ValueForXlateString["mTmpOverrideDescription"]; }
            set { this.ValueForXlateString["mTmpOverrideDescription"] = value; }
		}

        /// <summary>
        /// Fixed two slots: index 0 is the down item, index 1 the up item.
        /// </summary>
        [XmlElement("OverrideItem", typeof(OverrideItem))]
        OverrideItem[] OverrideItems { get; set; } = new OverrideItem[2];

        //-----------------------------------------------------
        // properties exported for smarttrait
        //-----------------------------------------------------

        public OverrideItem DownOverride
        {
            get
            {
                return OverrideItems[0];
            }
            set
            {
                OverrideItems[0] = value;
            }
        }
        
        public OverrideItem UpOverride
        {
            get
            {
                return OverrideItems[1];
            }
            set
            {
                OverrideItems[1] = value;
            }
        }
      
		/// <summary>
		/// An empty string passes code 0 to ResetKeys. A non-empty string that parses to 0 is
		/// ignored, and the key stays as it was.
		/// </summary>
		public string OverrideShortcutKey
		{
			get
			{
				return Key.ToString();
			}
			set
			{
				uint keyCode = 0;	// invalid key
				// empty string equal to KeyCode = 0
				if(value == "")
					ResetKeys(keyCode);
				else
				{
					keyCode = KeyClassifier.ParseOverrideKeyString(value);
					if(keyCode != 0)
						ResetKeys(keyCode);
				}
			}
		}

		[XmlIgnore]
		new public MenuGroup Parent
		{
			get { return (MenuGroup)base.Parent; }
			set { base.Parent = value; }
		}

		//-----------------------------------------------------
		// constructors and associated helper subroutines
		//-----------------------------------------------------
		internal TemporaryOverride() : base(null)
		{
		}

        /// <summary>
        /// Internal constructor that accepts an existing element
        /// </summary>
        /// <param name="parent"> Parent object </param>
        /// <param name="key"> the assignment key </param>
        internal TemporaryOverride(MenuGroup parent, OverrideKey key)
            : base(parent)
        {
            // The key is stored directly, not through Key. No change event fires and no shift twin
            // is made. maintainDuplicateShiftOverride relies on this to build a twin without the
            // twin building its own.
            this.ValueForOverrideKey["mTmpOverrideKey"] = key;

            this.Parent.TemporaryOverrides.Add(this);
        }

		// delay loadding version
        public TemporaryOverride(MenuGroup parent)
            : base(parent)
		{
            // Only an empty key is set. The down and up items stay null until PostProcess creates
            // them.
            this.ValueForOverrideKey["mTmpOverrideKey"] = new OverrideKey(string.Empty);

            this.Parent.TemporaryOverrides.Add(this);
		}

		/// <summary>
		/// Create a new empty Temporary Override
		/// </summary>
		/// <param name="parent">Owner of new override</param>
		/// <param name="dbMenuMacro">macro run when the key is pressed</param>
		public TemporaryOverride(MenuGroup parent, MenuMacro dbMenuMacro): 
			this(parent, null, dbMenuMacro, null, -1)
		{}

		/// <summary>
		/// Create a new Temporary Override from KeyUp and KeyDown MenuMacros
		/// </summary>
		/// <param name="parent">Owner of new override</param>
		/// <param name="menuMacroKeyDown">macro run when the key is pressed</param>
		/// <param name="menuMacroKeyUp">macro run when the key is released</param>
		public TemporaryOverride(MenuGroup parent, MenuMacro menuMacroKeyDown, MenuMacro menuMacroKeyUp):
			this(parent, null, menuMacroKeyDown, menuMacroKeyUp, -1)
		{}

		/// <summary>
		/// Create a new Temporary Override from a Temporary Override, copying its characteristics.
		/// </summary>
		/// <param name="parent">Owner of new override</param>
		/// <param name="source">Source override</param>
		/// <param name="index">insert position</param>
		public TemporaryOverride(MenuGroup parent, TemporaryOverride source, int index):
			this(parent, source, null, null, index)
		{}

		/// <summary>
		/// Without a parent or collection, nothing is set and the override is not added anywhere.
		/// Name and Description go through their setters, which raise parent events.
		/// </summary>
		internal TemporaryOverride(MenuGroup parent, TemporaryOverride source, MenuMacro menuMacroKeyDown, MenuMacro menuMacroKeyUp, int index): 
			base(parent)
		{
			if(Parent == null || Parent.TemporaryOverrides == null)
				return;

			if(source != null)
			{
                // Stored directly, so copying a shift-key source does not create a twin here.
                this.ValueForOverrideKey["mTmpOverrideKey"] = source.Key;
				Name = source.Name;
				Description = source.Description;
			}
			else
			{
                this.ValueForOverrideKey["mTmpOverrideKey"] = new OverrideKey(string.Empty);
				Description = string.Empty;

                // Picks the first name not used case-insensitively: TemporaryOverride1, or
                // TemporaryOverride2 if 1 is taken, and so on.
                string prefix = "TemporaryOverride";
                string newName = string.Empty;
                int idx = 0;
                do
                {
                    idx++;
                    newName = prefix + idx.ToString();
                }
                while (!Parent.TemporaryOverrides.IsNameFree(newName));

                Name = newName;
			}

            // A missing down macro is created new. The up macro is also created when missing, and
            // its command is cleared, so releasing the key runs nothing.
            if (menuMacroKeyDown == null)
            {
                menuMacroKeyDown = Parent.GetCUI()?.CreateNewMenuMacro();
            }
            // because we used unique constructor of OverrideItem, we can't use property creator to create new MenuMacro.
            DownOverride = new OverrideItem(menuMacroKeyDown?.ElementID, OverrideKeyState.Down, this);

            if (menuMacroKeyUp == null)
            {
                menuMacroKeyUp = Parent.GetCUI()?.CreateNewMenuMacro();
                menuMacroKeyUp.macro.Command = string.Empty;
            }
            // because we used unique constructor of OverrideItem, we can't use property creator to create new MenuMacro.
            UpOverride = new OverrideItem(menuMacroKeyUp.ElementID, OverrideKeyState.Up, this);

			// An index outside 0..Count-1, including -1, appends.
			if(index > -1 && index < this.Parent.TemporaryOverrides.Count)
				Parent.TemporaryOverrides.Insert(index, this);
			else
				Parent.TemporaryOverrides.Add(this);
		}

		/// <summary>
		/// internal method to keep a matching override for the other shift key in sync.
		/// </summary>
		private void maintainDuplicateShiftOverride()
		{
			if(Parent == null || Key == null)
				return;

			bool isNowShiftKey = Key.isShiftKey();
			if(!(WasShiftKeyBefore || isNowShiftKey))
				return;

			TemporaryOverrideCollection coll = Parent?.TemporaryOverrides;
			
			// if we used to be a shift key, remove matching shift key from menu group.
			if(WasShiftKeyBefore && coll != null)
			{
				foreach(TemporaryOverride tmpOverride in coll)
				{
					if(tmpOverride?.Name != null && tmpOverride != this && 
						tmpOverride.Key.isShiftKey() && tmpOverride.Name.CompareTo(this.Name) == 0)
					{
						((IList)coll)?.Remove(tmpOverride);
						break;
					}
				}
			}

			// if we are now a shift key, we need to create a new matching shift key.
			if(isNowShiftKey)
			{
				// The twin gets whichever of the two codes this key does not have. The match
				// ignores case.
				OverrideKey newKey;
				// we need to determine whether to use LShift or RShift
				if(string.Compare("0x2A", Key.Code, true) == 0)
					newKey = new OverrideKey("0x36");
				else
					newKey = new OverrideKey("0x2A");
				// This constructor adds the twin to the collection itself.
				var tempOverride = new TemporaryOverride(Parent, newKey);
				tempOverride.Name = this.Name;
				tempOverride.Description = this.Description;
				// because we used unique constructor of OverrideItem, we can't use property creator to manipulate new MenuMacro.
				tempOverride.DownOverride = new OverrideItem(DownOverride.MacroID, DownOverride.KeyState, tempOverride);
				tempOverride.UpOverride = new OverrideItem(UpOverride.MacroID, UpOverride.KeyState, tempOverride);
			}
		}

		/// <summary>
		/// Throws for a code KeyClassifier rejects. An accepted code is mapped through WPF's
		/// key-to-virtual-key conversion and then KeyClassifier.convertKey. Assigning through Key
		/// fires the change event and syncs the shift pair.
		/// </summary>
		internal void ResetKeys(uint keyCode)
		{
			if(!KeyClassifier.isValidOverrideKey(keyCode))
				throw new ArgumentOutOfRangeException("Input invalid scan code!");
			
			uint newCode = 0;
            KeyClassifier.convertKey((Keys)System.Windows.Input.KeyInterop.VirtualKeyFromKey((System.Windows.Input.Key)keyCode), false, ref newCode);
			
			Key = new OverrideKey(newCode);
		}

		#region IShortcutKeyCombo support methods

		public string ShortcutName()
		{
			return Name;
		}

		public string ShortcutKey()
		{
			return Key.ToString();
		}

		public bool IsShiftKey()
		{
			return Key.isShiftKey();
		}

		public bool IsLeftShiftKey()
		{
			return Key.isLeftShiftKey();
		}

		public bool IsRightShiftKey()
		{
			return Key.isRightShiftKey();
		}

		#endregion

		/// <summary>
		/// A null parent leaves the element untouched. Items missing after load get a newly created
		/// macro; present ones are linked to this override.
		/// </summary>
		internal override void PostProcess(ElementBase parent)
		{
			if(parent == null)
				return;

			base.PostProcess((MenuGroup)parent);

            // DownOverride PostProcess stage
            if (DownOverride == null)
            {
                MenuMacro menuMacro = parent.CustomizationSection?.CreateNewMenuMacro();
                DownOverride = new OverrideItem(menuMacro.ElementID, OverrideKeyState.Down, this);
            }
            else
            {
                DownOverride.PostProcess(this);
            }

            // UpOverride PostProcess stage
            if (UpOverride == null)
            {
                MenuMacro menuMacro = parent.CustomizationSection?.CreateNewMenuMacro();
                UpOverride = new OverrideItem(menuMacro.ElementID, OverrideKeyState.Up, this);
            }
            else
            {
                UpOverride.PostProcess(this);
            }

            // Only the description is resolved against the UID table here.
            UIDTable uidTable = CustomizationSection?.UIDTable;
            uidTable?.PostProcessXlateString(this.ValueForXlateString["mTmpOverrideDescription"]);
        }

		#region CustomizationElement overrides

		public override void FillPropertyBag(IPropertyBag propBag)
		{
		}

		public override void SetIsModified()
		{
			this.Parent?.SetModifiedItems(MenuGroup.ItemsCollection.TemporaryOverrides);
		}

		#endregion

		#region ElementBase overrides

		/// <summary>
		/// Key is set through its setter, so the shift pair follows the new key. Both items are
		/// always rebuilt and point at the source's macros, which are shared, not copied.
		/// </summary>
		public override void Replace(CustomizationElement element)
		{
			TemporaryOverride tmpOverride = element as TemporaryOverride;
			if(tmpOverride == null)
				throw new InvalidCastException("Invalid type.");
			Description = tmpOverride.Description;
			Key = tmpOverride.Key;
			Name = tmpOverride.Name;
			
			MenuMacro upMenuMacro = null;
			MenuMacro downMenuMacro = null;
			if(tmpOverride.UpOverride != null)
			{
				upMenuMacro = tmpOverride.UpOverride.MenuMacroReference;
			}
			if(tmpOverride.DownOverride != null)
			{
				downMenuMacro = tmpOverride.DownOverride.MenuMacroReference;
			}

			// take care of anonymous items
			if(downMenuMacro == null)
				downMenuMacro = Parent?.GetCUI()?.CreateNewMenuMacro();
			// because we used unique constructor of OverrideItem, we can't use property creator to manipulate new MenuMacro.
			DownOverride = new OverrideItem(downMenuMacro.ElementID, OverrideKeyState.Down, this);
			
			// A missing up macro is created with an empty command, the same as in the constructor.
			if(upMenuMacro?.macro == null)
			{
				upMenuMacro = Parent?.GetCUI()?.CreateNewMenuMacro();
				upMenuMacro.macro.Command = string.Empty;
			}
			// because we used unique constructor of OverrideItem, we can't use property creator to manipulate new MenuMacro.
			UpOverride = new OverrideItem(upMenuMacro.ElementID, OverrideKeyState.Up, this);

			if(!Util.IsEqualNoCase(this.ElementID, tmpOverride.ElementID))
				this.ElementID = tmpOverride.ElementID;
		}

		#endregion

		#region Smarttrait helper methods

		internal override string GetUIDPrefix()
		{
			return "ID_OVR" + UserPrefix();
		}

		#endregion
	}

	// =================================================================
	// class TemporaryOverrideCollection
	// =================================================================
	public class TemporaryOverrideCollection : MenuGroupItemsCollection 
	{
		//-----------------------------------------------------
		// local variables and constructors
		//-----------------------------------------------------
		public new TemporaryOverride this[int index] 
		{
			get { return (TemporaryOverride)List[index]; }
			set { List[index] = value; }
		}

		// constructor
		internal TemporaryOverrideCollection(MenuGroup owner): base(owner) {}

		// When the object is "new"ed by the serializer, the constructor doesnt have
		// a valid link to the parent collection.  Once the object is completely
		// deserialized, we traverse the tree one more time and call this function
		// This prevents dependencies (and recursion) when we read the XML file
		internal override void PostProcessCollection(MenuGroup owner)
		{
			base.PostProcessCollection(owner);
			foreach(TemporaryOverride item in List)
				if (item != null)
					item.PostProcess(owner);
		}

		//-----------------------------------------------------
		// collection support
		//-----------------------------------------------------
		public void Add(TemporaryOverride temporaryOverride) 
		{
			List.Add(temporaryOverride);
		}

		public bool Contains(TemporaryOverride value) 
		{
			return List.Contains(value);
		}

		public void Insert(int index, TemporaryOverride value) 
		{
			List.Insert(index, value);
		}
	
		public int IndexOf(TemporaryOverride value) 
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Out-of-range indices are ignored. Nothing happens unless the down macro can be traced to
		/// its parent's macro list and the key is set.
		/// </summary>
		public void Remove(int index) 
		{
			if (index <= -1 || index >= List.Count)
				return;

			TemporaryOverride element = this[index];
			if(element?.DownOverride?.MenuMacroReference?.Parent?.MenuMacros == null)
				return;

            if (element.Key == null)
                return;

			// Need to remove the corresponding MenuMacros also
			element.DownOverride.MenuMacroReference.Parent.MenuMacros.Remove(element.DownOverride.MenuMacroReference);
			// The up macro is removed only if it too can be traced to a macro list.
			element.UpOverride?.MenuMacroReference?.Parent?.MenuMacros?.Remove(element.UpOverride.MenuMacroReference);

			// At this point, we know that the corresponding macro element exists.  If it is
			// not shared, we will remove it as well.
			bool isShiftKey = element.Key.isShiftKey();
			List.RemoveAt(index);

			// now it's tricky again. we are shift key, 
			// need to remove the unique one.
			if(!isShiftKey)
				return;
			
			// The twin is taken out with List.RemoveAt, not with this method, so no macros are
			// removed for it.
			foreach(TemporaryOverride tmpOverride in List)
			{
				if(tmpOverride?.Key != null && tmpOverride.Key.isShiftKey() &&
					tmpOverride.Name != null && tmpOverride.Name.CompareTo(element.Name) == 0)
				{
					List.RemoveAt(this.IndexOf(tmpOverride));
					break;
				}
			}
		}

		public void Remove(TemporaryOverride element)
		{
			if(Contains(element))
				Remove(IndexOf(element));
		}

		public void CopyTo(TemporaryOverride[] array, int index) 
		{
			List.CopyTo(array, index);
		}

		#region CustomizationCollection overrides

		/// <summary>
		/// The clone action is ignored. The copy keeps the source name without consulting
		/// IsNameFree.
		/// </summary>
		public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
		{
			TemporaryOverride tmpOvlSource = source as TemporaryOverride;
			TemporaryOverride tmpOvlInsertBefore = insertBefore as TemporaryOverride;

			if(tmpOvlSource == null)
				throw new InvalidCastException("Invalid type.");

			return Clone(tmpOvlSource, tmpOvlInsertBefore);
		}

		//-----------------------------------------------------
		// clone operation
		//-----------------------------------------------------

		/// <summary>
		/// Clone operation that properly registeres the new temporaryOverride in the database.
		/// We are always using local macro for temporary override
		/// </summary>
		/// <param name="sourceTemporaryOverride">TemporaryOverride object to inherit from</param>
		/// <param name="insertBefore">insert position</param>
		public TemporaryOverride Clone(TemporaryOverride sourceTemporaryOverride, TemporaryOverride insertBefore)
		{
			if(Owner == null)
				return null;

			int insertAt = -1;
			if(insertBefore != null)
				insertAt = IndexOf(insertBefore);

			// clone up menu
			MenuMacro upMenuMacro = null;
			MenuMacro downMenuMacro = null;

			// clone up menu
			if(sourceTemporaryOverride?.UpOverride?.MenuMacroReference != null)
			{
				// only local menu macroes
				bool bNeedCloning = true;
				MenuMacro mMU = Owner.CustomizationSection.FindMenuMacro(sourceTemporaryOverride.UpOverride.MenuMacroReference.ElementID);
				if(mMU != null && mMU.macro.type == MacroType.Overrides)
				{
					bNeedCloning = false;
					// if the base reference is referenced I cannot override with cloning so a reference on a temporary override
					foreach(TemporaryOverride toItem in List)
						if(toItem?.DownOverride?.MenuMacroReference != null && toItem?.UpOverride?.MenuMacroReference != null &&
							(toItem.DownOverride.MenuMacroReference.ElementID == mMU.ElementID ||
							toItem.UpOverride.MenuMacroReference.ElementID == mMU.ElementID))
							bNeedCloning = true;
				}
				if(!bNeedCloning)
					upMenuMacro = sourceTemporaryOverride.UpOverride.MenuMacroReference;
				else
					upMenuMacro = Owner.CustomizationSection?.CloneMenuMacro(sourceTemporaryOverride.UpOverride.MenuMacroReference, false);
			}

			// clone down menu
			if(sourceTemporaryOverride?.DownOverride?.MenuMacroReference != null)
			{
				// only local menu macroes
				bool bNeedCloning = true;
				MenuMacro mMD = Owner.CustomizationSection?.FindMenuMacro(sourceTemporaryOverride.DownOverride.MenuMacroReference.ElementID);
				if(mMD != null && mMD.macro.type == MacroType.Overrides)
				{
					bNeedCloning = false;
					// if the base reference is referenced I cannot override with cloning so a reference on a temporary override
					foreach(TemporaryOverride toItem in List)
						if(toItem?.DownOverride?.MenuMacroReference != null && toItem?.UpOverride?.MenuMacroReference != null &&
							(toItem.DownOverride.MenuMacroReference.ElementID == mMD.ElementID ||
							toItem.UpOverride.MenuMacroReference.ElementID == mMD.ElementID))
							bNeedCloning = true;
				}
				if(!bNeedCloning)
					downMenuMacro = sourceTemporaryOverride.DownOverride?.MenuMacroReference;
				else
					downMenuMacro = Owner.CustomizationSection?.CloneMenuMacro(sourceTemporaryOverride.DownOverride.MenuMacroReference, false);
			}

			return new TemporaryOverride(Owner, sourceTemporaryOverride, downMenuMacro, upMenuMacro, insertAt);
		}

		/// <summary>
		/// Comparison ignores case, and entries without a name never block a name.
		/// </summary>
		public bool IsNameFree(string name)
		{
			if(List == null)
				return true;

			foreach(TemporaryOverride item in List)
				if(item?.Name != null && Util.IsEqualNoCase(item.Name, name))
					return false;

			return true;
		}

		/// <summary>
		/// Temporary Override with specified name.
		/// </summary>
		/// <param name="toName">name to lookup</param>
		/// <returns>a TemporaryOverride object</returns>
		public TemporaryOverride FindTemporaryOverrideWithName(string toName)
		{
			// Returns the first match ignoring case. A null name finds nothing.
			if(toName == null)
				return null;

			foreach(TemporaryOverride item in List)
				if(item?.Name != null && Util.IsEqualNoCase(item.Name, toName))
					return item;

			return null;
		}

		#endregion
	}
}
