/*
 * Keeps one toolbar's settings and items in keyed value stores on the base element. Every setter
 * skips unchanged values and calls UpdateRevision, and the Serialized* properties give
 * XmlSerializer the raw XlateString objects. Most constructors pass their arguments to
 * ConstructorGuts, which fills the fields and then registers the toolbar in the parent MenuGroup's
 * Toolbars. Once the XML tree has loaded, PostProcess links the child items and translatable
 * strings to this toolbar. FillPropertyBag exposes the editable fields to a property editor.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Xml.Serialization;
using System;

namespace EvnoTec.ZaldeLix.Customization
{
	// =================================================================
	// class Toolbar
	// =================================================================
	[XmlType()]
	public class Toolbar : CustomizationElement, ICustomizationContainer
	{
		//-----------------------------------------------------
		// local variables, internal component objects, and associated properties
		//-----------------------------------------------------
        [XmlElement("Alias", typeof(string))]
		public AliasCollection Aliases
		{
			// Getter only. Every constructor puts a collection in the store under this key, either
			// directly or through ConstructorGuts.
			get { return this.ValueForAliasCollection["mToolbarAliases"]; }
		}

        /// <summary>
        /// These three attributes map element names to item subtypes, so flyouts, buttons and
        /// controls share one collection and keep their order in the XML.
        /// </summary>
        [XmlElement("ToolbarFlyout", typeof(ToolbarFlyout))]
        [XmlElement("ToolbarButton", typeof(ToolbarButton))]
        [XmlElement("ToolbarControl", typeof(ToolbarControl))]
        public ToolbarItemCollection ToolbarItems
        {
            get { return this.ValueForToolbarItemCollection["mToolbarItemCollection"]; }
        }

		/// <summary>
		/// Returns the same ToolbarItems collection through the ICustomizationContainer interface,
		/// so generic container code sees the toolbar's items.
		/// </summary>
		public CustomizationCollection ContainerCollection
		{
			get { return ToolbarItems; }
		}

		/// <summary>
		/// Only the two constructors that take a bool write this flag, and they set it to true.
		/// Every other constructor leaves the stored value as it is.
		/// </summary>
		internal bool IsToolPanel
		{
			get { return this.ValueForBoolean["mIsToolPanel"]; }
		}

		// public read/write properties

		[XmlIgnore]
		public string Description
		{
			get
			{
                return XlateString.ToString(this.ValueForXlateString["mToolbarDescription"]);
			}
			set
			{
				// Comparing the display strings first means assigning the current text does not
				// bump the revision.
				if(Description == value)
					return;

                // XlateString.Assign takes this element and the existing XlateString and returns
                // the object to store. The getter then reads the text back through
                // XlateString.ToString.
                this.ValueForXlateString["mToolbarDescription"] = XlateString.Assign(this, this.ValueForXlateString["mToolbarDescription"], value);
				UpdateRevision();
			}
		}

		[XmlElement("Description")]
		internal XlateString SerializedDescription
		{
			get { return this.ValueForXlateString["mToolbarDescription"]; }
            set { this.ValueForXlateString["mToolbarDescription"] = value; }
		}

		[XmlIgnore]
		public string Name
		{
			get
			{
                return XlateString.ToString(this.ValueForXlateString["mToolbarName"]);
			}
			set
			{
				// A null or empty name always throws. Because ConstructorGuts assigns Name, any
				// constructor given a blank name throws too.
				if(string.IsNullOrEmpty(value))
					throw new ArgumentOutOfRangeException("Name cannot be blank.");
			
				if(Name == value)
					return;

				// The old name is captured before the store changes, so the event can report both
				// the toolbar and its previous name.
				string old = Name;
                this.ValueForXlateString["mToolbarName"] = XlateString.Assign(this, this.ValueForXlateString["mToolbarName"], value);
				UpdateRevision();

				FireToolbarNameChanged(this, old); 
			}
		}

		[XmlElement("Name")]
		internal XlateString SerializedName
		{
			get { return this.ValueForXlateString["mToolbarName"]; }
            set { this.ValueForXlateString["mToolbarName"] = value; }
		}

		[XmlAttribute]
		public ToolbarOrient ToolbarOrient
		{
			get
			{
                return this.ValueForToolbarOrient["mToolbarOrient"];
			}
			set
			{
				if (this.ValueForToolbarOrient["mToolbarOrient"] == value)
					return;

                this.ValueForToolbarOrient["mToolbarOrient"] = value;
				UpdateRevision();
				// Of the layout setters, only orientation also calls Util.FirePropertyUpdated.
				// Visibility, coordinates and rows only update the revision.
				Util.FirePropertyUpdated(this);
			}
		}

		[XmlAttribute]
		public ToolbarVisible ToolbarVisible
        {
			get
			{
				return this.ValueForToolbarVisible["ToolbarVisible"];
			}
			set
			{
				if (this.ValueForToolbarVisible["ToolbarVisible"] == value)
					return;

                this.ValueForToolbarVisible["ToolbarVisible"] = value;
				UpdateRevision();
			}
		}

		[XmlAttribute]
		public int XCoordinate
		{
			get
			{
                return this.ValueForInt32["mToolbarXVal"];
			}
			set
			{
				if (this.ValueForInt32["mToolbarXVal"] == value)
					return;

				this.ValueForInt32["mToolbarXVal"] = value;
				UpdateRevision();
			}
		}

		[XmlAttribute]
		public int YCoordinate
		{
			get
			{
                return this.ValueForInt32["mToolbarYVal"];
			}
			set
			{
				if (this.ValueForInt32["mToolbarYVal"] == value)
					return;

				this.ValueForInt32["mToolbarYVal"] = value;
				UpdateRevision();
			}
		}

		[XmlAttribute]
		public int Rows
		{
            get
            {
                return this.ValueForInt32["mToolbarRows"];
            }
			set
			{
				if (this.ValueForInt32["mToolbarRows"] == value)
					return;

                this.ValueForInt32["mToolbarRows"] = value;
				UpdateRevision();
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
		internal Toolbar() : base(null)
		{
			// Has no parent because of base(null). Creates empty item and alias collections so
			// deserialized content has somewhere to go.
			this.ValueForToolbarItemCollection["mToolbarItemCollection"] = new ToolbarItemCollection(this);
			this.ValueForAliasCollection["mToolbarAliases"] = new AliasCollection(this);
		}

		// delayed loading version - assumes parent is set
        public Toolbar(MenuGroup parent)
            : base(parent)
		{
			// Counts up from 1 until prefix+idx is both a free toolbar name and not an alias of
			// any toolbar. For example, if <prefix>1 is taken and <prefix>2 is an alias, the loop
			// picks <prefix>3. Parent must not be null here.
			bool isFree = false;
			string name = null;
            string prefix = LocalDbCuiResources.GetString("ID_INFO3729");
			int idx =1;
			while(!isFree) 
			{
				name = prefix + idx.ToString();
				isFree = Parent.Toolbars.IsNameFree(name);
				if(isFree && Parent.Toolbars.FindToolbarWithAlias(name) != null)
					isFree = false;
				idx++;
			}

			// ConstructorGuts assigns the same name again, and that second assignment returns
			// early because the value is unchanged.
			this.Name = name;
            // The alias list starts with the generated name. Defaults are visible, floating at
            // 200,200, one row, and appended to the end because the index is -1.
            ConstructorGuts(name, null, null, new AliasCollection(this) { name }, true, ToolbarOrient.floating, 200, 200, 1, parent, -1);
		}

		public Toolbar(string name, MenuGroup parent)
            : base(parent)
		{
            ConstructorGuts(name, null, null, new AliasCollection(this) { name }, true, ToolbarOrient.floating, 200, 200, 1, parent, -1);
		}

		// version inserting at a given position
		internal Toolbar(string name, MenuGroup parent, int index)
            : base(parent)
		{
			// The index is passed on, so ConstructorGuts inserts the toolbar at that position when
			// it is within range.
			ConstructorGuts(name, null, null, new AliasCollection(this) { name }, true, ToolbarOrient.floating, 200, 200, 1, parent, index);
		}

		// alternate constructor taking all parameters
		public Toolbar(string name, string description, string UID, StringCollection aliasList,
						 bool bToolbarOn, ToolbarOrient orient,int xval, int yval, int rows, MenuGroup parent)
            : base(parent)
		{
			// Wraps the caller's StringCollection. ConstructorGuts then builds another
			// AliasCollection from this one before storing it.
			var aliases = new AliasCollection(this, aliasList);

			ConstructorGuts(name, description, UID, aliases, bToolbarOn, orient, xval, yval, rows, parent, -1);
		}

		// Toolbar copy constructor - WARNING, this isn't the way cloning is supposed to be done
		//                            It doesn't assign unique id's to elements, etc
		public Toolbar(Toolbar toolbarIn, MenuGroup parent, int index): base(parent)
		{
			// Copies name, description, aliases, orientation, visibility, ID and layout, but
			// starts with an empty item collection, so the source's items are not brought over.
			Name = toolbarIn.Name;
			Description = toolbarIn.Description;
			
			this.ValueForAliasCollection["mToolbarAliases"] = new AliasCollection(this, toolbarIn.Aliases);

			this.ValueForToolbarItemCollection["mToolbarItemCollection"] = new ToolbarItemCollection(this);

			ToolbarOrient = toolbarIn.ToolbarOrient;
			ToolbarVisible = toolbarIn.ToolbarVisible;
			// The ElementID setter is called only when the IDs differ, ignoring case.
			if(!Util.IsEqualNoCase(this.ElementID, toolbarIn.ElementID))
				this.ElementID = toolbarIn.ElementID;

			XCoordinate = toolbarIn.XCoordinate;
			YCoordinate = toolbarIn.YCoordinate;
			Rows = toolbarIn.Rows;

			// Unlike ConstructorGuts, this path does not check Parent for null before registering.
			if(index > -1 && index < Parent.Toolbars.Count)
				Parent.Toolbars.Insert(index, this);
			else
				Parent.Toolbars.Add(this);
		}

		internal Toolbar(bool isToolPanel): this()
		{
			this.ValueForBoolean["mIsToolPanel"] = true;
		}

		internal Toolbar(bool isToolPanel, MenuGroup parent): base(parent)
		{
			// Also creates its own empty item and alias collections, because this constructor does
			// not chain to the parameterless one.
			this.ValueForBoolean["mIsToolPanel"] = true;

			this.ValueForToolbarItemCollection["mToolbarItemCollection"] = new ToolbarItemCollection(this);

			this.ValueForAliasCollection["mToolbarAliases"] = new AliasCollection(this);
		}

		private void ConstructorGuts(string name, string description, string UID, AliasCollection aliasList,
				bool bToolbarOn, ToolbarOrient orient, int xval, int yval, int rows, 
				MenuGroup parent, int index)
		{
			// The item collection is created first, before any other field is set.
			this.ValueForToolbarItemCollection["mToolbarItemCollection"] = new ToolbarItemCollection(this);

			Name = name;
			Description = description;
			// A null UID keeps the ElementID the base element already has. Any other value
			// replaces it.
			if(UID != null)
				ElementID = UID;
			
			this.ValueForAliasCollection["mToolbarAliases"] = new AliasCollection(this, aliasList);

			ToolbarOrient = orient;
			// The boolean becomes show or hide.
			ToolbarVisible = bToolbarOn ? ToolbarVisible.show : ToolbarVisible.hide;

			XCoordinate = xval;
			YCoordinate = yval;
			Rows = rows;

			// Without a parent collection the toolbar is fully built but not registered anywhere.
			if(Parent?.Toolbars == null)
				return;

			// With three toolbars, index 1 inserts at position 1. Index 3 or -1 appends at the
			// end.
			if(index > -1 && index < Parent.Toolbars.Count)
				Parent.Toolbars.Insert(index, this);
			else
				Parent.Toolbars.Add(this);
		}

		//-----------------------------------------------------
		// event forwarding support
		//-----------------------------------------------------
		public event ToolbarNameChangedEventHandler ToolbarNameChanged;

		private void FireToolbarNameChanged(Toolbar dbToolbar, string oldToolbarName)
		{
			// Checks for subscribers before raising, so renaming a toolbar with no handlers does
			// nothing further.
			if(ToolbarNameChanged != null)
				ToolbarNameChanged(this, new ToolbarNameChangedEventArgs(dbToolbar, oldToolbarName));
		}

		//-----------------------------------------------------
		// support methods - PostProcess
		//-----------------------------------------------------

		internal override void PostProcess(ElementBase tbr)
		{
			// The base runs first. Then each non-null item is post-processed with this toolbar as
			// its parent.
			base.PostProcess(tbr);

			foreach(CustomizationElement item in ToolbarItems) 
				if (item != null)
					item.PostProcess(this);
			
			CustWrap oCustWrap = GetCUI();
			// Runs only when the CUI is migrating help strings, the toolbar has an ID, and its
			// description is empty. The legacy help text is looked up by ElementID.
			if(oCustWrap != null && oCustWrap.IsMigratingHelpStrings() && ElementID != null && string.IsNullOrEmpty(this.Description))
			{
				// Check description string table to see if legacy help string available 
				XlateString helpText = oCustWrap.LookupMigratedHelpString(ElementID);
				// Goes through SerializedDescription, whose setter neither calls Assign nor
				// UpdateRevision.
				if(helpText != null)
					this.SerializedDescription = helpText;
			}

            // Without a UID table the two strings are left unprocessed. Otherwise both the
            // description and the name are handed to it.
            if (this.CustomizationSection?.UIDTable == null)
                return;

            this.CustomizationSection.UIDTable.PostProcessXlateString(this.ValueForXlateString["mToolbarDescription"]);
            this.CustomizationSection.UIDTable.PostProcessXlateString(this.ValueForXlateString["mToolbarName"]);
		}

		//-----------------------------------------------------
		// CustomizationElement overrides
		//-----------------------------------------------------
		public override void Replace(CustomizationElement element)
		{
			Toolbar toolbar = element as Toolbar;
			if(toolbar == null)
				throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));

			// Copies name, description, layout and ID from the other toolbar. It clears this
			// toolbar's items without adding the other toolbar's, and leaves aliases untouched.
			Name = toolbar.Name;
			Description = toolbar.Description;

			// remove old items, add new
			ToolbarItems.Clear();

			ToolbarOrient = toolbar.ToolbarOrient;
			ToolbarVisible = toolbar.ToolbarVisible;
			XCoordinate = toolbar.XCoordinate;
			YCoordinate = toolbar.YCoordinate;
			Rows = toolbar.Rows;
			
			if(!Util.IsEqualNoCase(this.ElementID, toolbar.ElementID))
				this.ElementID = toolbar.ElementID;

			// After the copy, FireModifiedEvent is raised once for the whole replacement.
			FireModifiedEvent();
		}

		public override void FillPropertyBag(IPropertyBag propBag)
		{
			if(propBag == null)
				return;
			
			// X, Y and Rows are editable only when the orientation is not floating.
			bool allowEdit = ToolbarOrient.floating != this.ToolbarOrient;

			// Name
			propBag.AddProperty(
				this,											// object
				"Name",												// name
				LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"),    // display name
				typeof(string),									// type
				Util.PROP_CAT_General,							// category
				LocalDbCuiResources.GetString("ZcUd_Toolbar_PropName_Description"), // description
				Name);											// current value

			// Description
			string desc = LocalDbCuiResources.GetString("ZcUd_Toolbar_PropDescription_Description");
			propBag.AddProperty(
				this,											// object
				"Description",									// name
				LocalDbCuiResources.GetString("ZcUd_PropDescription_DisplayName"), // display name
				typeof(string),									// type
				Util.PROP_CAT_General,							// category
				desc,
				Description);									// current value

			// Toolbar Direction
			propBag.AddProperty(
				this,									// object
				"ToolbarOrient",						// name
                LocalDbCuiResources.GetString("ZcUd_PropDirection_DisplayName"),	// display name
				typeof(ToolbarOrient),					// type
				Util.PROP_CAT_Appearance,				// category
                LocalDbCuiResources.GetString("ZcUd_Toolbar_PropDirection_Description"),
				ToolbarOrient,							// current value
				"",
				PropertyConverters.EnumDescConverter);	// type of editor to use (user friendly string)

			// Toolbar X Coordinate
			propBag.AddProperty(
				this,										// object
				"XCoordinate",								// name
                LocalDbCuiResources.GetString("ZcUd_PropDefaultXLocation_DisplayName"),		// display name
				typeof(int),								// type
				Util.PROP_CAT_Appearance,					// category
                LocalDbCuiResources.GetString("ZcUd_Toolbar_PropDefaultXLocation_Description"),
				XCoordinate,
				"",
				PropertyConverters.NumberErrorReflector,	// type of editor to use (user friendly string)
				allowEdit);

			// Toolbar Y Coordinate
			propBag.AddProperty(
				this,										// object
				"YCoordinate",								// name
                LocalDbCuiResources.GetString("ZcUd_PropDefaultYLocation_DisplayName"),		// display name
				typeof(int),								// type
				Util.PROP_CAT_Appearance,					// category
                LocalDbCuiResources.GetString("ZcUd_Toolbar_PropDefaultYLocation_Description"),
				YCoordinate,
				"",
				PropertyConverters.NumberErrorReflector,	// type of editor to use (user friendly string)
				allowEdit);

			// Toolbar Number of Rows
			propBag.AddProperty(
				this,									// object
				"Rows",									// name
                LocalDbCuiResources.GetString("ZcUd_Propyrows_DisplayName"),			// display name
				typeof(int),							// type
				Util.PROP_CAT_Appearance,				// category
                LocalDbCuiResources.GetString("ZcUd_Toolbar_PropRows_Description"),
				Rows,
				"",
				PropertyConverters.NumberErrorReflector,// type of editor to use (user friendly string)
				allowEdit);								

			// Aliases user interface
			desc = LocalDbCuiResources.GetString("ZcUd_Toolbar_PropAlias_Description");
			// Whether the section is read-only decides how aliases are shown: a read-only section
			// gets a plain string, otherwise a string array edited with AliasEditor.
			propBag.AddProperty(
				this,														// object
				"Aliases",													// name
                LocalDbCuiResources.GetString("ZcUd_PropAlias_DisplayName"),				// display name
                this.CustomizationSection.ReadOnly ? typeof(string) : typeof(string[]),			// type
				Util.PROP_CAT_Advanced,																// category
				desc,									// desc
				Aliases,
				"EvnoTec.ZaldeLix.Customization.AliasEditor",									// specific editor to use
				PropertyConverters.StringCollectionConverter);								// type of editor to use (user friendly string)

			// Unique ID
			desc = LocalDbCuiResources.GetString("ZcUd_Toolbar_PropId_Description");
			// The trailing true marks ElementID as read-only in the editor.
			propBag.AddProperty(
				this,														// object
				"ElementID",												// name
                LocalDbCuiResources.GetString("ZcUd_PropElementID_DisplayName"),						// display name
				typeof(string),												// type
				Util.PROP_CAT_Advanced,										// category
				desc,														// desc
				ElementID,													// current value
				true); // read-only property

			// Internal-use properties are added after all the toolbar's own entries.
			addInternalUseProperties(propBag);
		}

		//-----------------------------------------------------
		// support methods - macros
		//-----------------------------------------------------

		// Find images referered from this element
		internal void FindImages(StringCollection images)
		{
			// iterate items
			foreach(ToolbarItemBase toolbarItem in ToolbarItems)
			{
				// item is a flyout
				var toolbarButton = toolbarItem as ToolbarFlyout;
				// Only flyout items add images. A small or large image path is added when it is
				// not empty, passes IsImagePath, and is not already in the collection. The caller
				// must pass a non-null collection.
				if(toolbarButton != null)
				{
					if(toolbarButton != null)
					{
						if(!Util.IsEmpty(toolbarButton.SmallImage) && Util.IsImagePath(toolbarButton.SmallImage) && 
							!StringArrayUtilities.Contains(images, toolbarButton.SmallImage, true))
							images.Add(toolbarButton.SmallImage);
						
						if(!Util.IsEmpty(toolbarButton.LargeImage) && Util.IsImagePath(toolbarButton.LargeImage) && 
							!StringArrayUtilities.Contains(images, toolbarButton.LargeImage, true))
							images.Add(toolbarButton.LargeImage);
					}
				}
			}
		}

		#region ElementBase overrides

		public override void SetIsModified()
		{
			// Without a parent this does nothing. Otherwise it marks the parent's Toolbars
			// collection as modified.
			this.Parent?.SetModifiedItems(MenuGroup.ItemsCollection.Toolbars);
		}

		#endregion

		#region Smarttrait helper methods

		internal override string GetUIDPrefix()
		{
			// New toolbar UIDs start with "ID_TB" followed by UserPrefix().
			return "ID_TB" + UserPrefix();
		}

		#endregion;
	}
}
