namespace EvnoTec.ZaldeLix.Customization
{
	using System;
	using System.Xml;
	using System.ComponentModel;

	using JalraFen;

	/// <summary>
	/// A class representing a split button
	/// </summary>
	public class RibbonSplitButton : RibbonItem, IImageContainer, ICustomizationContainer
	{
		/// <summary>
		/// Gets a collection of all items contained in the split button.
		/// </summary>
		[MergeProperty(false)]
		public RibbonItemCollection Items { get { return ValueForRibbonItemCollection["RibbonSplitButton_mItems"]; } }
		/// <summary>
		/// Returns the same collection object as Items, for code that works with any container.
		/// </summary>
		public CustomizationCollection ContainerCollection { get { return Items; } }

		/// <summary>
		/// Gets the command for a ribbon split button
		/// </summary>
		[Browsable(false)]
		public RibbonSplitButtonCommand Command { get { return ValueForRibbonSplitButtonCommand["RibbonSplitButton_mCommand"]; } }

		/// <summary>
		/// Gets or sets the list style of the split button.  Indicates what type
		/// of button is displayed with the drop down list when the panel is
		/// shrinked.
		/// </summary>
		[MergeProperty(true)]
		[System.Xml.Serialization.XmlAttribute("ListStyle")]
		public RibbonSplitButtonListStyle ListStyle
		{
			get { return ValueForRibbonSplitButtonListStyle["RibbonSplitButton_mListStyle"]; }
			set
			{
				// Assigning the current value returns early, so UpdateRevision runs only on a real
				// change.
				if (this.ListStyle == value)
				{
					return;
				}
				ValueForRibbonSplitButtonListStyle["RibbonSplitButton_mListStyle"] = value;
				UpdateRevision();
			}
		}

		/// <summary>
		/// Gets or sets the click behavior of the ribbon split button.
		/// </summary>
		[MergeProperty(true)]
		[System.Xml.Serialization.XmlAttribute("Behavior")]
		public RibbonSplitButtonBehavior Behavior
		{
			get { return ValueForRibbonSplitButtonBehavior["mBehavior"]; }
			set
			{
				if (this.Behavior == value)
				{
					return;
				}
				ValueForRibbonSplitButtonBehavior["mBehavior"] = value;
				UpdateRevision();
			}
		}

		/// <summary>
		/// Gets or sets the small icon for the ribbon split button
		/// </summary>
		[MergeProperty(true),
		System.Xml.Serialization.XmlAttribute("SmallImage")]
		public string SmallImage
		{
			get { return Str["RibbonSplitButton_msSmallImage"]; }
			set
			{
				if (this.Str["RibbonSplitButton_msSmallImage"] == value)
				{
					return;
				}
				// The old name is kept so ImageUpdated can report both values. The revision is
				// updated before handlers run.
				string old = this.Str["RibbonSplitButton_msSmallImage"];
				this.Str["RibbonSplitButton_msSmallImage"] = value;
				UpdateRevision();
				FireImageUpdated(old, value);
			}
		}

		/// <summary>
		/// Gets or sets the large icon for the ribbon split button
		/// </summary>
		[MergeProperty(true),
		System.Xml.Serialization.XmlAttribute("LargeImage")]
		public string LargeImage
		{
			get { return Str["RibbonSplitButton_msLargeImage"]; }
			set
			{
				if (this.Str["RibbonSplitButton_msLargeImage"] == value)
				{
					return;
				}
				string old = this.Str["RibbonSplitButton_msLargeImage"];
				this.Str["RibbonSplitButton_msLargeImage"] = value;
				UpdateRevision();
				FireImageUpdated(old, value);
			}
		}

		/// <summary>
		/// Gets or sets the appearance of the ribbon split button when a panel is expanded
		/// </summary>
		[MergeProperty(true)]
		[System.Xml.Serialization.XmlAttribute("ButtonStyle")]
		public RibbonButtonStyle ButtonStyle
		{
			get { return ValueForRibbonButtonStyle["RibbonButtonStyle_mButtonStyle"]; }
			set
			{
				if (this.ButtonStyle == value)
				{
					return;
				}
				ValueForRibbonButtonStyle["RibbonButtonStyle_mButtonStyle"] = value;
				UpdateRevision();
			}
		}

		/// <summary>
		/// Gets or sets the keytip for the ribbon split button
		/// </summary>
		[MergeProperty(true)]
		[System.Xml.Serialization.XmlAttribute("KeyTip")]
		public string KeyTip
		{
			get { return Str["RibbonSplitButton_msKeyTip"]; }
			set
			{
				// Key tips longer than three characters are ignored without an error. "AB" is
				// stored, while "ABCD" leaves the old value. Null passes the check and clears the
				// tip.
				if (this.KeyTip == value || value != null && value.Length > 3)
				{
					return;
				}

				Str["RibbonSplitButton_msKeyTip"] = value;
				UpdateRevision();
			}
		}

		/// <summary>
		/// Gets or sets whether the ribbon split button is grouped with other items.
		/// </summary>
		[MergeProperty(true)]
		[System.Xml.Serialization.XmlAttribute("IsGrouped")]
		public bool Grouping
		{
			get { return ValueForBoolean["RibbonSplitButton_mbGrouping"]; }
			set
			{
				if (this.Grouping == value)
				{
					return;
				}
				ValueForBoolean["RibbonSplitButton_mbGrouping"] = value;
				UpdateRevision();
			}
		}

        /// <summary>
        /// Gets or sets the tooltip title for the button.
        /// </summary>
        [MergeProperty(true)]
		[System.Xml.Serialization.XmlAttribute("TooltipTitle")]
		public string TooltipTitle
		{
			get
			{
				string ttTitle = XlateString.ToString(ValueForXlateString["RibbonSplitButton_msTooltipTitle"]);
				// Null becomes an empty string so callers never get null. The setter compares
				// against this normalized value, so assigning "" to an empty title changes
				// nothing.
				if (string.IsNullOrEmpty(ttTitle))
				{
					ttTitle = "";
				}
				return ttTitle;
			}
			set
			{
				if (this.TooltipTitle == value)
				{
					return;
				}
				// Assign receives this element and the stored XlateString, and its result replaces
				// the stored one.
				ValueForXlateString["RibbonSplitButton_msTooltipTitle"] = XlateString.Assign(this, ValueForXlateString["RibbonSplitButton_msTooltipTitle"], value);
				UpdateRevision();
			}
		}

		/// <summary>
		/// Writing here skips the equality check and UpdateRevision.
		/// </summary>
		internal XlateString SerializedTooltipTitle
		{
			get { return ValueForXlateString["RibbonSplitButton_msTooltipTitle"]; }
			set { ValueForXlateString["RibbonSplitButton_msTooltipTitle"] = value; }
		}
		/// <summary>
		/// Gets or sets the description for the element.
		/// </summary>
		[MergeProperty(true),
	System.Xml.Serialization.XmlAttribute("Description")]
		public virtual string Description
		{
			get
			{
				// Unlike TooltipTitle, the result is not turned into an empty string here.
				return XlateString.ToString(ValueForXlateString["RibbonSplitButton_msDescription"]);
			}

			set
			{
				if (this.Description == value)
				{
					return;
				}
				ValueForXlateString["RibbonSplitButton_msDescription"] = XlateString.Assign(this, ValueForXlateString["RibbonSplitButton_msDescription"], value);
				UpdateRevision();
			}
		}

		/// <summary>
		/// Like SerializedTooltipTitle, writing here skips the equality check and UpdateRevision.
		/// </summary>
		internal XlateString SerializedDescription
		{
			get { return ValueForXlateString["RibbonSplitButton_msDescription"]; }
			set { ValueForXlateString["RibbonSplitButton_msDescription"] = value; }
		}

		/// <summary>
		/// Occurs when one of the images of the ribbon split button is changed
		/// </summary>
		public event ImageUpdatedEventHandler ImageUpdated;

		/// <summary>
		/// Used where no parent is known, for example by Activator in CopyItems. Unlike the public
		/// constructor, the command is created here without an owner.
		/// </summary>
		internal RibbonSplitButton()
			: base(null)
		{
			this.Id = "ZcRibbonSplitButton"; // NOXLATE
			ValueForRibbonItemCollection["RibbonSplitButton_mItems"] = new RibbonItemCollection(this);
			ValueForRibbonSplitButtonCommand["RibbonSplitButton_mCommand"] = new RibbonSplitButtonCommand();
		}

		/// <summary>
		/// Creates a <see cref="RibbonSplitButton"/>.
		/// </summary>
		/// <param name="parent">
		/// The parent element of this element.
		/// </param>
		public RibbonSplitButton(CustomizationElement parent)
			: base(parent)
		{
			this.Id = "ZcRibbonSplitButton"; // NOXLATE
			ValueForRibbonItemCollection["RibbonSplitButton_mItems"] = new RibbonItemCollection(this);
			ValueForRibbonSplitButtonCommand["RibbonSplitButton_mCommand"] = new RibbonSplitButtonCommand(this);
		}

		/// <summary>
		/// With no subscribers this does nothing.
		/// </summary>
		private void FireImageUpdated(string oldImage, string newImage)
		{
			ImageUpdated?.Invoke(this, new ImageUpdatedEventArgs(oldImage, newImage));
		}

		internal override void GetMenuMacros(System.Collections.ObjectModel.Collection<MenuMacro> dbMenuMacroCollection)
		{
			// A null target collection is ignored. Child macros are collected in Items order, and
			// null entries are skipped.
			if (dbMenuMacroCollection == null)
			{
				return;
			}

			foreach (RibbonItem item in Items)
			{
				if (item != null)
				{
					item.GetMenuMacros(dbMenuMacroCollection);
				}
			}
		}

		internal override void PostProcess(ElementBase parent)
		{
			// The base runs first. Then the children and the command are each post-processed with
			// this button as parent.
			base.PostProcess(parent);

			Items?.PostProcessCollection(this);
			ValueForRibbonSplitButtonCommand["RibbonSplitButton_mCommand"].PostProcess(this);
		}

		/// <summary>
		/// Performs a replace operation on a given RibbonSplitButton.
		/// </summary>
		/// <param name="element">
		/// The RibbonSplitButton to be replaced.
		/// </param>
		/// <remarks>
		/// This method also copies the child items of each object and
		/// any macros those child items have.  The RibbonSplitButton that calls
		/// the method will be in the same place in the tree, even if
		/// its parent is different from the caller.
		/// </remarks>
		public override void Replace(CustomizationElement element)
		{
			base.Replace(element);

			RibbonSplitButton dbRibbonSplitButton = element as RibbonSplitButton;
			if (dbRibbonSplitButton == null)
			{
				throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));
			}

			CopyProperties(dbRibbonSplitButton);
			// Items are emptied before copying so the result holds exactly the source's children,
			// not a merge of old and new.
			Items.Clear();
			CopyItems(dbRibbonSplitButton);
		}

		/// <summary>
		/// Fills the RibbonSplitButton information needed to display
		/// RibbonSplitButton properties in the property browser of the interface.
		/// </summary>
		/// <param name="propBag">
		/// A pointer to the PropertyBag object used to collect the property grid information.
		/// </param>
		public override void FillPropertyBag(IPropertyBag propBag)
		{
			if (propBag == null)
			{
				return;
			}

			string propDesc = LocalDbCuiResources.GetString("ZcUd_RibbonToggleButton_PropertyElementID_Description");
			propBag.AddProperty(this, "ElementID", LocalDbCuiResources.GetString("ZcUd_PropElementID_DisplayName"), typeof(string), Util.PROP_CAT_Advanced, propDesc, this.ElementID, true);

			propBag.AddProperty(this, "Text", LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"), typeof(string), Util.PROP_CAT_Display_Name, LocalDbCuiResources.GetString("ZcUd_RibbonSplitButton_PropName_Description"), this.Text);

			propDesc = LocalDbCuiResources.GetString("ZcUd_RibbonSplitButton_PropExplain_Description");
			propBag.AddProperty(this, "Description", LocalDbCuiResources.GetString("ZcUd_PropDescription_DisplayName"), typeof(string), Util.PROP_CAT_Display_Name, propDesc, this.Description);

			propBag.AddProperty(this, "Behavior", LocalDbCuiResources.GetString("ZcUd_PropBehavior_DisplayName"), typeof(RibbonSplitButtonBehavior), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_RibbonSplitButton_PropBehavior_Description"), this.Behavior, "", PropertyConverters.RibbonSplitButtonBehaviorConverter);
			propBag.AddProperty(this, "ListStyle", LocalDbCuiResources.GetString("ZcUd_PropListStyle_DisplayName"), typeof(RibbonSplitButtonListStyle), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_RibbonSplitButton_PropListStyle_Description"), this.ListStyle, "", PropertyConverters.RibbonSplitButtonListStyleConverter);

			// ButtonStyle is shown read-only when the button sits in a RibbonFoldPanel.
			bool isReadOnly = Parent != null && Parent is RibbonFoldPanel;
			propBag.AddProperty(this, "ButtonStyle", LocalDbCuiResources.GetString("ZcUd_PropButtonStyle_DisplayName"), typeof(RibbonButtonStyle), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_RibbonToggleButton_PropertyButtonStyle_Description"), this.ButtonStyle, "", PropertyConverters.RibbonButtonStyleConverter, isReadOnly);

			propBag.AddProperty(this, "Grouping", LocalDbCuiResources.GetString("ZcUd_PropGrouping_DisplayName"), typeof(bool), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_RibbonSplitButton_PropGrouping_Description"), this.Grouping, "", PropertyConverters.LocalizedBooleanConverter);
			propBag.AddProperty(this, "KeyTip", LocalDbCuiResources.GetString("ZcUd_PropKeyHints_DisplayName"), typeof(string), Util.PROP_CAT_Access, LocalDbCuiResources.GetString("ZcUd_RibbonSplitButton_PropKeyHints_Description"), this.KeyTip);
			// Both image properties get the file-name editor and validator, named here by type
			// string.
			propBag.AddProperty(this, "SmallImage", LocalDbCuiResources.GetString("ZcUd_PropSmallImage_DisplayName"), typeof(string), Util.PROP_CAT_Images, LocalDbCuiResources.GetString("ZcUd_PopMenuItem_PropSmallImage_Description"), this.SmallImage, "EvnoTec.ZaldeLix.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER, "EvnoTec.ZaldeLix.Customization.ImageFileNameValidator");

			propBag.AddProperty(this, "LargeImage", LocalDbCuiResources.GetString("ZcUd_PropLargeImage_DisplayName"), typeof(string), Util.PROP_CAT_Images, LocalDbCuiResources.GetString("ZcUd_PopMenuItem_PropLargeImage_Description"), this.LargeImage, "EvnoTec.ZaldeLix.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER, "EvnoTec.ZaldeLix.Customization.ImageFileNameValidator");
			propBag.AddProperty(this, "TooltipTitle", LocalDbCuiResources.GetString("ZcUd_PropTooltipTitle_DisplayName"), typeof(string), Util.PROP_CAT_Access, LocalDbCuiResources.GetString("ZcUd_RibbonSplitButton_PropTooltipTitle_Description"), this.TooltipTitle);
		}

		/// <summary>
		/// Copies one RibbonSplitButton's properties, menu macros and child items
		/// to an existing RibbonSplitButton.
		/// </summary>
		/// <param name="dbItem">
		/// The RibbonSplitButton whose properties, menu macros and child items
		/// will be added to an existing instance of RibbonSplitButton.
		/// </param>
		public override void CopyFrom(RibbonItem dbItem)
		{
			base.CopyFrom(dbItem);

			// If the source is not a split button or has no item collection, only the base copy
			// happens.
			if (!(dbItem is RibbonSplitButton dbRibbonSplitButton) || dbRibbonSplitButton.Items == null)
			{
				return;
			}

			// Unlike Replace, existing Items are not cleared first, so the source's children are
			// appended after any already present.
			CopyProperties(dbItem);
			CopyItems(dbRibbonSplitButton);

		}

		/// <summary>
		/// Adds a copy of each of the source's child items to this RibbonSplitButton's items.
		/// </summary>
		private void CopyItems(RibbonSplitButton source)
		{
			foreach (RibbonItem item in source.Items)
			{
				// nonPublic is true so internal parameterless constructors are reached. An item
				// type without a parameterless constructor makes this throw. The null check only
				// drops results that are not RibbonItems.
				RibbonItem newItem = Activator.CreateInstance(item.GetType(), true) as RibbonItem;
				if (newItem != null)
				{
					// When this button has no parent, the copy keeps whatever parent its own
					// constructor gave it.
					if (this.Parent != null)
					{
						newItem.Parent = this;
					}
					// Parent is set before CopyFrom so that a child which is itself a split button
					// sees a parent in its own CopyItems and passes it on to the grandchildren.
					newItem.CopyFrom(item);
					Items.Add(newItem);
				}
			}
		}

		/// <summary>
		/// Copies the properties of the specified RibbonItem
		/// to a RibbonSplitButton.
		/// </summary>
		private void CopyProperties(RibbonItem source)
		{
			if (source is RibbonSplitButton dbRibbonSplitButton)
			{
				// Each value goes through its setter, so only changed values call UpdateRevision,
				// and image changes raise ImageUpdated.
				ListStyle = dbRibbonSplitButton.ListStyle;
				SmallImage = dbRibbonSplitButton.SmallImage;
				LargeImage = dbRibbonSplitButton.LargeImage;
				Behavior = dbRibbonSplitButton.Behavior;
				ButtonStyle = dbRibbonSplitButton.ButtonStyle;
				KeyTip = dbRibbonSplitButton.KeyTip;
				Grouping = dbRibbonSplitButton.Grouping;
				// The command gets this button as its parent before copying, because the internal
				// constructor creates the command without an owner.
				this.ValueForRibbonSplitButtonCommand["RibbonSplitButton_mCommand"].Parent = this;
				this.ValueForRibbonSplitButtonCommand["RibbonSplitButton_mCommand"].CopyFrom(dbRibbonSplitButton.Command);
				TooltipTitle = dbRibbonSplitButton.TooltipTitle;
				// An empty source description leaves the current one unchanged, while TooltipTitle
				// above is always overwritten.
				if (!string.IsNullOrEmpty(dbRibbonSplitButton.Description))
				{
					Description = dbRibbonSplitButton.Description.ToString();
				}
			}
		}
	}
}
