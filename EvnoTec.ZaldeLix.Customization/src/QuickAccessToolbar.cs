/*
 * Represents a Quick Access Toolbar whose name, description, aliases and ribbon items are kept in
 * keyed value tables rather than fields, with the plain-string properties hidden from XML and the
 * raw XlateString values serialized through internal helper properties. Public setters skip
 * unchanged values, store the new value, then call UpdateRevision, and renaming also raises
 * QATToolbarNameChanged with the previous name. The public constructors create the item
 * collection, apply a given ID, generate a unique name when none is set, seed the aliases and then
 * add the toolbar to the parent MenuGroup's toolbar list, either at a valid index or at the end.
 * The copy constructor and CopyFrom duplicate another toolbar's aliases, text and items into fresh
 * element instances.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// 
	/// Quick Access Toolbar node
	/// 
	/// </summary>
	/// 

	[XmlType]
	public class QuickAccessToolbar : CustomizationElement, ICustomizationContainer
	{
		#region Properties

		/// <summary>
		/// Collection of aliases assigned to this toolbar.
		/// </summary>
		[XmlElement("Alias", typeof(string))]
		public AliasCollection Aliases
		{
			get
			{
				// There is no setter, so the alias collection can only be swapped by the
				// constructors, which store a new AliasCollection under this key.
				return ValueForAliasCollection["mQatAliases"];
			}
		}



		/// <summary>
		/// 
		/// Collection of toolbar items in the Quick Access Toolbar
		/// 
		/// </summary>
		[XmlElement(typeof(RibbonItem))]
		public RibbonItemCollection RibbonItems { 
			get
			{
				// Read-only as well; ConstructorGuts, the copy constructor and the internal
				// constructors each store a new RibbonItemCollection under this key.
				return ValueForRibbonItemCollection["mToolbarCollection"];
			} 
		}

		/// <summary>
		/// Exposes the ribbon items through the container interface, so generic container code
		/// works on the same collection that RibbonItems returns.
		/// </summary>
		CustomizationCollection ICustomizationContainer.ContainerCollection
		{
			get { return RibbonItems; }
		}

		/// <summary>
		/// 
		/// Toolbar description
		/// 
		/// </summary>
		[XmlIgnore()]
		public string Description
		{
			get
			{
				return XlateString.ToString(ValueForXlateString["mQatDescription"]);
			}
			set
			{
				// Returning early on an equal value keeps an unchanged assignment from bumping the
				// revision.
				if (Description == value)
					return;
				// XlateString.Assign gets the owner and the current stored value and returns the
				// value to store back under the same key.
				ValueForXlateString["mQatDescription"] = XlateString.Assign(this, ValueForXlateString["mQatDescription"], value);
				UpdateRevision();
			}
		}

		// Serialization helper
		[XmlElement("Description")]
		internal XlateString SerializedDescription
		{
			get
			{
				// Reads and writes the raw stored value directly, so loading it skips the equality
				// check and UpdateRevision that the Description setter does.
				return ValueForXlateString["mQatDescription"];
			}
			set
			{
				ValueForXlateString["mQatDescription"] = value;
			}
		}

		/// <summary>
		/// 
		/// Toolbar Name
		/// 
		/// </summary>
		[XmlIgnore()]
		public string Name
		{
			get
			{
				return XlateString.ToString(ValueForXlateString["mQatName"]);
			}
			set
			{
				// The blank check comes before the equality check, so null or an empty string is
				// rejected even when the current name is also blank.
				if (string.IsNullOrEmpty(value))
					throw new ArgumentOutOfRangeException("Name cannot be blank.");

				if (Name == value)
					return;

				// The old name is read before the value is replaced, because handlers of the event
				// are given the previous name.
				string oldName = Name;
				ValueForXlateString["mQatName"] = XlateString.Assign(this, ValueForXlateString["mQatName"], value);
				UpdateRevision();

				// The event is raised only after the new name is stored and the revision is
				// updated, so handlers reading Name see the new value.
				FireQATToolbarNameChanged(this, oldName);
			}
		}

		// Serialization helper
		[XmlElement("Name")]
		internal XlateString SerializedName
		{
			get
			{
				// Like SerializedDescription, this sets the stored name without the blank check,
				// revision update or name-changed event.
				return ValueForXlateString["mQatName"];
			}
			set
			{
				ValueForXlateString["mQatName"] = value;
			}
		}

		/// <summary>
		///
		/// Pointer to the parent MenuGroup
		/// 
		/// </summary>
		[XmlIgnore()]
		public MenuGroup Parent
		{
			get
			{
				// The base parent is cast to MenuGroup, and the setter below only accepts a
				// MenuGroup, so values set through this property always cast back.
				return (MenuGroup)base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}
		#endregion

		#region Event Handling

		public delegate void QuickAccessToolbarNameChangedEventHandler(object sender, QuickAccessToolbarNameChangedEventArgs e);

		public event QuickAccessToolbarNameChangedEventHandler QATToolbarNameChanged;

		/// <summary>
		/// The event arguments keep their values in keyed tables (Str and
		/// ValueForQuickAccessToolbar), as the elements themselves do.
		/// </summary>
		public sealed class QuickAccessToolbarNameChangedEventArgs : EventArgsDataMgd
		{
			public string OldToolbarName
			{
				get
				{
					return Str["oldToolbarName"];
				}
			}

			public QuickAccessToolbar ToolbarChanged
			{
				get
				{
					return ValueForQuickAccessToolbar["toolbarChanged"];
				}
			}

			public QuickAccessToolbarNameChangedEventArgs(QuickAccessToolbar dbToolbar, string oldName)
			{
				Str["oldToolbarName"] = oldName;
				ValueForQuickAccessToolbar["toolbarChanged"] = dbToolbar;
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// 
		/// Default Constructor
		/// 
		/// </summary>
		internal QuickAccessToolbar()
			: base(null)
		{
			// Only creates the empty item and alias collections: no ID is set, no name is
			// generated and the toolbar is not added to any parent list.
			ValueForRibbonItemCollection["mToolbarCollection"] = new RibbonItemCollection(this);
			ValueForAliasCollection["mQatAliases"] = new AliasCollection(this);
		}

		public QuickAccessToolbar(MenuGroup parent)
			: base(parent)
		{
			// An index of -1 makes ConstructorGuts append to the parent's list, and a null alias
			// list makes it seed the aliases with the toolbar name.
			ConstructorGuts(null, -1, null);
		}

		public QuickAccessToolbar(string UID, MenuGroup parent)
			: base(parent)
		{
			ConstructorGuts(UID, -1, null);
		}

		internal QuickAccessToolbar(MenuGroup parent, Revision revision)
			: base(parent, revision)
		{
			// Like the parameterless constructor, this only creates empty collections and does not
			// generate a name or add itself to the parent's toolbar list.
			ValueForRibbonItemCollection["mToolbarCollection"] = new RibbonItemCollection(this);
			ValueForAliasCollection["mQatAliases"] = new AliasCollection(this);
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public QuickAccessToolbar(QuickAccessToolbar toolbarIn, MenuGroup parent, int index)
			: base(parent)
		{
			if (toolbarIn != null)
			{
				// The aliases are copied from the source into a new collection owned by this
				// toolbar.
				ValueForAliasCollection["mQatAliases"] = new AliasCollection(this, toolbarIn.Aliases);
				ValueForRibbonItemCollection["mToolbarCollection"] = new RibbonItemCollection(this);

				// The ID is taken from the source only when the two IDs differ ignoring case.
				if (!Util.IsEqualNoCase(ElementID, toolbarIn.ElementID))
					ElementID = toolbarIn.ElementID;

				// CopyFrom runs after the item collection exists because it adds the copied items
				// to that collection.
				CopyFrom(toolbarIn);
			}

			if (Parent == null || Parent.QuickAccessToolbars == null)
				return;

			// Only an index from 0 to Count-1 inserts, and any other value appends; for example,
			// with 3 toolbars an index of 1 inserts at position 1, while 3 or -1 adds at the end.
			if (index > -1 && index < Parent.QuickAccessToolbars.Count)
				Parent.QuickAccessToolbars.Insert(index, this);
			else
				Parent.QuickAccessToolbars.Add(this);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// 
		/// Constructor helper
		/// 
		/// </summary>
		private void ConstructorGuts(string UID, int index, AliasCollection aliasList)
		{
			// The item collection is created first, so it exists before the name is generated and
			// before the toolbar is added to the parent.
			ValueForRibbonItemCollection["mToolbarCollection"] = new RibbonItemCollection(this);

			if (UID != null)
				ElementID = UID;

			// The name is settled before the aliases, because the default alias list is built from
			// Name.
			if (string.IsNullOrEmpty(Name))
				GenerateUniqueName();

			if (aliasList != null)
				ValueForAliasCollection["mQatAliases"] = new AliasCollection(this, aliasList);
			else
				ValueForAliasCollection["mQatAliases"] = new AliasCollection(this) { Name };

			if (Parent == null || Parent.QuickAccessToolbars == null)
				return;

			if (index > -1 && index < Parent.QuickAccessToolbars.Count)
				Parent.QuickAccessToolbars.Insert(index, this);
			else
				Parent.QuickAccessToolbars.Add(this);
		}

		/// <summary>
		/// Fire the QuickAccessToolbar Name changed event.
		/// </summary>	
		private void FireQATToolbarNameChanged(QuickAccessToolbar dbToolbar, string oldToolbarName)
		{
			// The null check skips creating the event arguments when no handler is attached.
			if (QATToolbarNameChanged != null)
				QATToolbarNameChanged(this, new QuickAccessToolbarNameChangedEventArgs(dbToolbar, oldToolbarName));
		}


		#endregion 


		#region Internal Methods

		internal override void PostProcess(ElementBase tbr)
		{
			base.PostProcess(tbr);

			// After the base post-processing, the owned ribbon items are post-processed with this
			// toolbar as their owner.
			if (RibbonItems != null) RibbonItems.PostProcessCollection(this);
		}


		#endregion

		#region Disable Warnings

		#pragma warning disable 1591

		public override void FillPropertyBag(IPropertyBag propBag)
		{
			// A null property bag leaves nothing to fill, so the method returns without adding
			// properties.
			if (propBag == null)
				return;

			propBag.AddProperty(this, "Name", LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"), typeof(string), Util.PROP_CAT_General, LocalDbCuiResources.GetString("ZcUd_QuickAccessToolbar_PropName_Description"), Name);
			propBag.AddProperty(this, "Description", LocalDbCuiResources.GetString("ZcUd_PropDescription_DisplayName"), typeof(string), Util.PROP_CAT_General, LocalDbCuiResources.GetString("ZcUd_QuickAccessToolbar_PropDescription_Description"), Description);

			string alias_description = LocalDbCuiResources.GetString("ZcUd_QuickAccessToolbar_PropAlias_Description");
			// A read-only section shows the aliases as a single string, while an editable one
			// shows them as a string array edited through the alias editor.
			propBag.AddProperty(this, "Aliases", LocalDbCuiResources.GetString("ZcUd_PropAlias_DisplayName"), CustomizationSection.ReadOnly ? typeof(string) : typeof(string[]), Util.PROP_CAT_Advanced, alias_description, Aliases, "EvnoTec.ZaldeLix.Customization.AliasEditor", PropertyConverters.StringCollectionConverter);

			string idDescription = LocalDbCuiResources.GetString("ZcUd_QuickAccessToolbar_PropElementId_Description");
			propBag.AddProperty(this, "ElementID", LocalDbCuiResources.GetString("ZcUd_PropElementID_DisplayName"), typeof(string), Util.PROP_CAT_Advanced, idDescription, ElementID, true);

			addInternalUseProperties(propBag);
		}

		public override void SetIsModified()
		{
			// Marks the parent MenuGroup's toolbar collection as modified; a toolbar without a
			// parent records nothing.
			if (Parent != null)
				Parent.SetModifiedItems(MenuGroup.ItemsCollection.QuickAccessToobars);
		}


		/// <summary>
		/// 
		/// Generate a unique name for this toolbar
		/// 
		/// </summary>
		public void GenerateUniqueName()
		{
			// Goes through the Name setter, so the revision is updated and the name-changed event
			// is raised.
			Name = QuickAccessToolbar.GenerateUniqueName(Parent);
		}

		/// <summary>
		/// 
		/// Generate a unique name
		/// 
		/// </summary>
		static internal string GenerateUniqueName(MenuGroup dbMenuGroup)
		{
			// Without a menu group or a toolbar list, there is nothing to check against, so null
			// is returned.
			if (dbMenuGroup == null || dbMenuGroup.QuickAccessToolbars == null)
				return null;

			bool unique = false;
			string uniqueName = null;
			string baseName = LocalDbCuiResources.GetString("ID_INFO4001");

			// Counting starts at 1 and stops at the first number whose name is free both as a
			// toolbar name and as an alias; for example, if "<base> 1" is already a toolbar's
			// name, the result is "<base> 2" unless that name is also in use.
			for (int a = 1; !unique; a++)
			{
				// The invariant culture keeps the digits of the suffix the same under every
				// locale.
				uniqueName = baseName + " " + a.ToString(CultureInfo.InvariantCulture);
				unique = dbMenuGroup.QuickAccessToolbars.IsNameFree(uniqueName);

				if (unique && dbMenuGroup.QuickAccessToolbars.FindToolbarWithAlias(uniqueName) != null)
					unique = false;
			}

			return uniqueName;
		}

		/// <summary>
		/// Copy all the values from element to this instance
		/// 
		/// Note: All collections are replaced.
		/// </summary>
		public override void Replace(CustomizationElement element)
		{
			QuickAccessToolbar tbrSrc = element as QuickAccessToolbar;

			// Any element that is not a QuickAccessToolbar, including null, is rejected with
			// InvalidCastException.
			if (tbrSrc == null)
				throw new InvalidCastException("Invalid type.");

			if (!Util.IsEqualNoCase(ElementID, tbrSrc.ElementID))
				ElementID = tbrSrc.ElementID;

			// update the private members
			ValueForXlateString["mQatName"] = tbrSrc.ValueForXlateString["mQatName"];
			ValueForXlateString["mQatDescription"] = tbrSrc.ValueForXlateString["mQatDescription"];
			// Only the item list is emptied and the aliases are left as they are; the collection's
			// clone code calls CopyFrom after Replace to refill the items.
			ValueForRibbonItemCollection["mToolbarCollection"].Clear();
		}

		internal void CopyFrom(QuickAccessToolbar source)
		{
			if (source == null)
				return;

			// copy the simple properites
			if (!string.IsNullOrEmpty(source.Name))
				Name = source.Name;
			Description = source.Description;


			// copy the toolbar item list
			foreach (RibbonItem tbItem in source.ValueForRibbonItemCollection["mToolbarCollection"])
			{
				// Passing true lets Activator use a non-public parameterless constructor, such as
				// RibbonButton's internal one, to create an item of the same runtime type as the
				// source.
				RibbonItem copyItem = (RibbonItem)Activator.CreateInstance(tbItem.GetType(), true);
				// The parent is set before the values are copied, so the copy already belongs to
				// this toolbar while CopyFrom runs.
				copyItem.Parent = this;
				copyItem.CopyFrom(tbItem);
				// The copies are appended, so items already in this toolbar stay; for example,
				// copying 2 items into a toolbar that holds 3 leaves 5.
				ValueForRibbonItemCollection["mToolbarCollection"].Add(copyItem);
			}
		}

		#endregion

		internal override string GetUIDPrefix()
		{
			// The ID prefix is the fixed "ID_QATB" followed by whatever UserPrefix returns.
			return "ID_QATB" + UserPrefix();
		}
		
	}
}
