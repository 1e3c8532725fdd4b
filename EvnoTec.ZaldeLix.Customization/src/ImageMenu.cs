/*
 * Image menu inside a menu group, holding a dialog title, a description, aliases and an ordered
 * collection of image menu items. The public constructors register the new menu in the parent's
 * ImageMenus list through ConstructorGuts, either at an index or at the end. Replace takes over
 * another menu's aliases, text and ElementID and empties the items. PostProcess walks the items
 * and resolves the translatable strings after loading.
 */
using System;
using System.Collections.Specialized;
using System.Xml.Serialization;


namespace EvnoTec.ZaldeLix.Customization
{
	[XmlType]
	public class ImageMenu : CustomizationElement, ICustomizationContainer
	{
		[XmlElement("ImageMenuItem", typeof(ImageMenuItem))]
		public ImageMenuItemCollection ImageMenuItems => (ImageMenuItemCollection)base.ValueForImageMenuItemCollection["mImageMenuItems"];

		[XmlIgnore]
		public CustomizationCollection ContainerCollection => ImageMenuItems;

		[XmlElement("Alias", typeof(string))]
		public AliasCollection Aliases
		{
			get
			{
				// Created on first read if missing, so callers never get a null alias collection.
				if (((AliasCollection)base.ValueForAliasCollection["mAliases"]) == null)
				{
					base.ValueForAliasCollection["mAliases"] = new AliasCollection(this);
				}
				return (AliasCollection)base.ValueForAliasCollection["mAliases"];
			}
		}

		[XmlIgnore]
		public string DialogTitle
		{
			get
			{
				return XlateString.ToString((XlateString)base.ValueForXlateString["mDialogTitle"]);
			}
			set
			{
				// Compares through the getter, so assigning the same text leaves the revision
				// unchanged.
				if (DialogTitle != value)
				{
					base.ValueForXlateString["mDialogTitle"] = XlateString.Assign(this, (XlateString)base.ValueForXlateString["mDialogTitle"], value);
					UpdateRevision();
				}
			}
		}

		/// <summary>
		/// Raw XlateString for the XML element. Setting it skips the revision update that
		/// DialogTitle performs.
		/// </summary>
		[XmlElement("DialogTitle")]
		internal XlateString SerializedDialogTitle
		{
			get
			{
				return (XlateString)base.ValueForXlateString["mDialogTitle"];
			}
			set
			{
				base.ValueForXlateString["mDialogTitle"] = value;
			}
		}

		[XmlIgnore]
		public string Description
		{
			get
			{
				return XlateString.ToString((XlateString)base.ValueForXlateString["mDescription"]);
			}
			set
			{
				if (Description != value)
				{
					base.ValueForXlateString["mDescription"] = XlateString.Assign(this, (XlateString)base.ValueForXlateString["mDescription"], value);
					UpdateRevision();
				}
			}
		}

		[XmlElement("Description")]
		internal XlateString SerializedDescription
		{
			get
			{
				return (XlateString)base.ValueForXlateString["mDescription"];
			}
			set
			{
				base.ValueForXlateString["mDescription"] = value;
			}
		}

		[XmlIgnore]
		public new MenuGroup Parent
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

		internal ImageMenu()
			: base(null)
		{
			base.ValueForImageMenuItemCollection["mImageMenuItems"] = new ImageMenuItemCollection(this);
			base.ValueForAliasCollection["mAliases"] = new AliasCollection(this);
		}

		public ImageMenu(MenuGroup parent)
			: base(parent)
		{
			// Finds the first unused default title by appending 1, 2, ... to the resource base
			// text. If titles with suffixes 1 and 2 already exist in the group, the loop ends on
			// suffix 3.
			bool isTitleFree = false;
			string newTitle = null;
			string baseTitle = LocalDbCuiResources.GetString("CSTW_DefaultIMName");
			long suffix = 1L;
			while (!isTitleFree)
			{
				newTitle = baseTitle + suffix;
				isTitleFree = true;
				foreach (ImageMenu item in Parent.ImageMenus)
				{
					if (newTitle != item.DialogTitle)
					{
						continue;
					}
					isTitleFree = false;
					break;
				}
				suffix++;
			}
			ConstructorGuts(newTitle, null, null, -1);
		}

		public ImageMenu(MenuGroup parent, string dialogTitle)
			: this(parent, dialogTitle, null, null)
		{
		}

		public ImageMenu(MenuGroup parent, string dialogTitle, StringCollection aliases)
			: this(parent, dialogTitle, null, aliases)
		{
		}

		public ImageMenu(MenuGroup parent, string dialogTitle, string description, StringCollection aliases)
			: base(parent)
		{
			// Wraps the caller's strings in an alias collection; ConstructorGuts then copies it
			// into a new collection owned by this menu.
			AliasCollection aliasList = new AliasCollection(this, aliases);
			ConstructorGuts(dialogTitle, description, aliasList, -1);
		}

		public ImageMenu(ImageMenu imageIn, MenuGroup parent)
			: this(imageIn, parent, -1)
		{
		}

		public ImageMenu(ImageMenu imageIn, MenuGroup parent, int index)
			: base(parent)
		{
			// Copies the title, description and aliases but not the items;
			// ImageMenuCollection.Clone adds the items afterwards.
			ConstructorGuts(imageIn.DialogTitle, imageIn.Description, imageIn.Aliases, index);
		}

		public void AddBlankLine()
		{
			// The item constructor adds itself to this menu's items, and its null macro makes it a
			// blank line.
			new ImageMenuItem(this);
		}

		private void ConstructorGuts(string dialogTitle, string description, AliasCollection aliasList, int index)
		{
			// The item collection is created before the text is set, and the menu joins the
			// parent's list last.
			base.ValueForImageMenuItemCollection["mImageMenuItems"] = new ImageMenuItemCollection(this);
			DialogTitle = dialogTitle;
			Description = description;
			base.ValueForAliasCollection["mAliases"] = new AliasCollection(this, aliasList);
			// Any index outside 0..Count-1, including -1, appends the menu to the end.
			if (index > -1 && index < Parent.ImageMenus.Count)
			{
				Parent.ImageMenus.Insert(index, this);
			}
			else
			{
				Parent.ImageMenus.Add(this);
			}
		}

		public void Replace(ImageMenu imageIn)
		{
			// Null does nothing. Otherwise this instance keeps its place in the parent and takes
			// the other menu's aliases, text and ID.
			if (imageIn == null)
			{
				return;
			}
			Aliases.Clear();
			foreach (string alias in imageIn.Aliases)
			{
				Aliases.Add(alias);
			}
			DialogTitle = imageIn.DialogTitle;
			Description = imageIn.Description;
			// The ID is assigned only when it differs regardless of case.
			if (!Util.IsEqualNoCase(ElementID, imageIn.ElementID))
			{
				ElementID = imageIn.ElementID;
			}
			// Items are cleared, not copied; the caller refills them.
			ImageMenuItems.Clear();
		}

		internal override void PostProcess(ElementBase smr)
		{
			base.PostProcess((MenuGroup)smr);
			foreach (CustomizationElement imageMenuItem in ImageMenuItems)
			{
				imageMenuItem?.PostProcess(this);
			}
			// If there is no UID table, the title and description are left unresolved.
			UIDTable uIDTable = CustomizationSection.UIDTable;
			uIDTable?.PostProcessXlateString((XlateString)base.ValueForXlateString["mDescription"]);
			uIDTable?.PostProcessXlateString((XlateString)base.ValueForXlateString["mDialogTitle"]);
		}

		public override void FillPropertyBag(IPropertyBag propBag)
		{
		}

		public override void SetIsModified()
		{
			// Flags the group's image menu list as modified rather than the menu itself.
			Parent?.SetModifiedItems(MenuGroup.ItemsCollection.ImageMenus);
		}

		internal override string GetUIDPrefix()
		{
			// Image menu IDs begin with this prefix, followed by the user prefix.
			return "ID_IM" + UserPrefix();
		}
	}
}
