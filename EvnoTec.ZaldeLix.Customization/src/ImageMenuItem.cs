/*
 * Entry of an image menu that refers to a menu macro by ID and names a slide and a slide library;
 * an item with no macro ID is a blank line. Constructors set the text and slide fields, then add
 * the item to the parent's item list at an index or at the end. The copy constructor clones the
 * source's macro through the section, and PostProcess fills a missing name from the macro.
 */
using System;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	[XmlType]
	public class ImageMenuItem : CustomizationReference
	{
		[XmlAttribute]
		public bool BlankLine
		{
			get
			{
				// Derived only from MacroID, with no separate flag, so an item with a null macro
				// ID is blank.
				return base.MacroID == null;
			}
		}

		[XmlIgnore]
		public string Name
		{
			get
			{
				return XlateString.ToString((XlateString)base.ValueForXlateString["ImageMenuItem_mName"]);
			}
			set
			{
				if (Name != value)
				{
					base.ValueForXlateString["ImageMenuItem_mName"] = XlateString.Assign(this, (XlateString)base.ValueForXlateString["ImageMenuItem_mName"], value);
					UpdateRevision();
				}
			}
		}

		/// <summary>
		/// Raw XlateString form of the name. Setting it skips the revision update that Name
		/// performs.
		/// </summary>
		internal XlateString SerializedName
		{
			get
			{
				return (XlateString)base.ValueForXlateString["ImageMenuItem_mName"];
			}
			set
			{
				base.ValueForXlateString["ImageMenuItem_mName"] = value;
			}
		}

		[XmlAttribute]
		public string SlideLibrary
		{
			get
			{
				return base.Str["mSlideLibrary"];
			}
			set
			{
				if (base.Str["mSlideLibrary"] != value)
				{
					base.Str["mSlideLibrary"] = value;
					UpdateRevision();
				}
			}
		}

		[XmlAttribute]
		public string SlideName
		{
			get
			{
				return base.Str["mSlideName"];
			}
			set
			{
				if (base.Str["mSlideName"] != value)
				{
					base.Str["mSlideName"] = value;
					UpdateRevision();
				}
			}
		}

		[XmlIgnore]
		public new ImageMenu Parent
		{
			get
			{
				return (ImageMenu)base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		internal ImageMenuItem()
			: base(null)
		{
		}

		public ImageMenuItem(ImageMenu parent)
			: this(parent, (MenuMacro)null)
		{
		}

		public ImageMenuItem(ImageMenu parent, MenuMacro dbMenuMacro)
			: this(parent, dbMenuMacro, null, null, null, -1)
		{
		}

		public ImageMenuItem(ImageMenu parent, MenuMacro dbMenuMacro, int index)
			: this(parent, dbMenuMacro, null, null, null, index)
		{
		}

		public ImageMenuItem(ImageMenu parent, MenuMacro dbMenuMacro, string slideName, string slideLibrary)
			: this(parent, dbMenuMacro, null, slideName, slideLibrary, -1)
		{
		}

		public ImageMenuItem(ImageMenu parent, MenuMacro dbMenuMacro, string slideName, string slideLibrary, int index)
			: this(parent, dbMenuMacro, null, slideName, slideLibrary, index)
		{
		}

		public ImageMenuItem(ImageMenu parent, MenuMacro dbMenuMacro, string name, string slideName, string slideLibrary, int index)
			: base(parent, dbMenuMacro?.ElementID)
		{
			if (!BlankLine)
			{
				// Blank lines get no name. Otherwise an explicit name wins, and a null name falls
				// back to the macro's name.
				string itemName = name;
				if (name == null)
				{
					itemName = dbMenuMacro?.macro?.Name;
				}
				Name = itemName;
			}
			SlideName = slideName;
			SlideLibrary = slideLibrary;
			// With no parent or no item list, the item stays detached from any menu.
			if (Parent?.ImageMenuItems == null)
			{
				return;
			}
			// Index -1 or any index not below Count appends; for example, index 2 in a list of two
			// adds the item as the third.
			if (index > -1 && index < Parent.ImageMenuItems.Count)
			{
				Parent.ImageMenuItems.Insert(index, this);
			}
			else
			{
				Parent.ImageMenuItems.Add(this);
			}
		}

		public ImageMenuItem(ImageMenu parent, ImageMenuItem dbImageMenuItem, int index)
			: base(parent)
		{
			// A null source leaves only what the base constructor set, and the item is not added
			// to the parent.
			if (dbImageMenuItem == null)
			{
				return;
			}
			if (!dbImageMenuItem.BlankLine)
			{
				// The macro is cloned rather than shared. With no section or a null clone, MacroID
				// becomes null and the item turns blank.
				MenuMacro menuMacro = CustomizationSection?.CloneMenuMacro(dbImageMenuItem.MenuMacroReference, false);
				base.MacroID = ((menuMacro != null) ? menuMacro.ElementID : null);
				Name = dbImageMenuItem.Name;
			}
			SlideName = dbImageMenuItem.SlideName;
			SlideLibrary = dbImageMenuItem.SlideLibrary;
			if (Parent?.ImageMenuItems == null)
			{
				return;
			}
			if (index > -1 && index < Parent.ImageMenuItems.Count)
			{
				Parent.ImageMenuItems.Insert(index, this);
			}
			else
			{
				Parent.ImageMenuItems.Add(this);
			}
		}

		internal override void PostProcess(ElementBase obj)
		{
			base.PostProcess((ImageMenu)obj);
			// Fills a missing name from the referenced macro after loading; an existing name is
			// kept.
			if (Name == null && base.MenuMacroReference?.macro != null)
			{
				Name = base.MenuMacroReference.macro.Name;
			}
		}

		public override void FillPropertyBag(IPropertyBag propBag)
		{
			if (propBag == null)
			{
				return;
			}
			// Blank lines show only the slide fields; other items also show the name and the base
			// class's properties.
			if (!BlankLine)
			{
				propBag.AddProperty(this, "Name", LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"), typeof(string), Util.PROP_CAT_Display_Name, LocalDbCuiResources.GetString("ZcUd_PopMenuItem_PropName_Description"), Name);
				addProperties(propBag, false, true);
			}
			propBag.AddProperty(this, "SlideLibrary", "Slide library", typeof(string), Util.PROP_CAT_Slide, "Specifies the name of the slide library that contains the slide image.", SlideLibrary);
			propBag.AddProperty(this, "SlideName", "Slide label", typeof(string), Util.PROP_CAT_Slide, "Specifies either the name of the image in the slide library or name of the image file.", SlideName);
		}

		internal override string GetUIDPrefix()
		{
			return "ID_IMI" + UserPrefix();
		}

		public override void Replace(CustomizationElement item)
		{
			ImageMenuItem imageMenuItem = item as ImageMenuItem;
			if (imageMenuItem == null)
			{
				throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));
			}
			// Copies the slide fields, the macro ID and the ElementID, but not the Name.
			SlideName = imageMenuItem.SlideName;
			SlideLibrary = imageMenuItem.SlideLibrary;
			base.MacroID = imageMenuItem.MacroID;
			if (!Util.IsEqualNoCase(ElementID, imageMenuItem.ElementID))
			{
				ElementID = imageMenuItem.ElementID;
			}
		}
	}
}
