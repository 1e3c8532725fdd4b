using System;
using System.Xml.Serialization;
using System.Collections.Specialized;
using System.Windows.Media;
using System.Drawing;

namespace EvnoTec.ZaldeLix.Customization
{

	/// <summary>
	/// This class is our base class for Menu Macros.  Creates our Macro objects
	/// which are essentially the meat of our custom objects.  This is our input, output,
	/// and containing class for macros with a CLI and help string.
	/// </summary>
	[XmlType]
	public class Macro : VersionableElement, IImageContainer
	{
		public ImageSource SmallImageSource
		{
			get
			{
				return GetImageSourceHelper(true);
			}
		}

		public ImageSource LargeImageSource
		{
			get
			{
				return GetImageSourceHelper(false);
			} 
		}
		public Bitmap SmallImageBitmap
		{
			get
			{
				return GetImageBitmapHelper(true);
			}
		}

		public Bitmap LargeImageBitmap
		{
			get
			{
				return GetImageBitmapHelper(false);
			}
		}
		
		internal Macro() : base(null)
		{
		}

    /// <summary>
    /// Constructor  </summary>
    /// <param name="name">/name= </param>
    /// <param name="command">/command= </param>
    /// <param name="helpStr">/helpStr= </param>
    /// <param name="mType">/mType= </param>
    /// <param name="smlImage">/smlImage= </param>
    /// <param name="lgImage">/lgImage= </param>
    /// <param name="labelID">/labelID= </param>
    /// <param name="parent">/Parent= </param>
		public Macro(string name, string command, string helpStr, 
			MacroType mType, string smlImage, string lgImage, string labelID, MenuMacro parent) : base(parent) 
		{
			// The Name setter rejects empty text, so an empty name takes the command text instead.
			if(string.IsNullOrEmpty(name))
			{
				name = command;
			}

			this.Name = name;

			this.Command = command;

			// Help text is kept only when both the text and its label ID are given.
			if(helpStr != null && labelID != null)
			{
				this.SerializedHelpString = new XlateString(helpStr, labelID);
			}

			// With a CUI wrapper, the images are registered as loose images and the names it
			// returns are stored. Without one, the names are kept as given.
			if (GetCUI() != null)
			{
				this.Str["mSmallImage"] = GetCUI().addLooseImage(smlImage, this.CustomizationSection);
				this.Str["mLargeImage"] = GetCUI().addLooseImage(lgImage, this.CustomizationSection);
			}
			else
			{
				this.Str["mSmallImage"] = smlImage;
				this.Str["mLargeImage"] = lgImage;
			}

			this.type = mType;

			this.Parent = parent;
			this.CompatibilityRevision = new Revision(Version.TwoThousandSix);
		}

	/// <summary>
	/// Constructor to make a copy </summary>
	/// <param name="macIn">A macro to copy from </param>
	/// <param name="parent">The parent of this macro </param>
		public Macro(Macro macIn, MenuMacro parent) : this(macIn, parent, false) { }

	   /// <summary>
	   /// With preserveRevision the source's revision goes to the base. Otherwise the base gets
	   /// null. Translatable strings and the tooltip are wrapped in new objects rather than shared
	   /// with the source.
	   /// </summary>
	   internal Macro(Macro macIn, MenuMacro parent, bool preserveRevision) : base(parent, preserveRevision ? macIn.Revision : null) 
	    {
            if (macIn == null)
                return;

            this.ValueForXlateString["mMacroName"] = new XlateString(macIn.ValueForXlateString["mMacroName"]);
            this.Str["mCommand"] = macIn.Str["mCommand"];
            if (macIn.ValueForXlateString["mHelpstring"] != null)
	            this.ValueForXlateString["mHelpstring"] = new XlateString(macIn.ValueForXlateString["mHelpstring"]);
            CustWrap cw = GetCUI();
            // Images are registered against the source's customization section, not this macro's.
            this.Str["mSmallImage"] = cw != null ? cw.addLooseImage(macIn.SmallImage, macIn.CustomizationSection) : macIn.SmallImage;
            this.Str["mLargeImage"] = cw != null ? cw.addLooseImage(macIn.LargeImage, macIn.CustomizationSection) : macIn.LargeImage;
            this.ValueForMacroType["mType"] = macIn.type;
            if (macIn.ValueForXlateString["mClicmd"] != null)
                this.ValueForXlateString["mClicmd"] = new XlateString(macIn.ValueForXlateString["mClicmd"]);
            this.ValueForToolTip["mTooltip"] = new ToolTip(this, macIn.ToolTip);
			if (null != macIn.CompatibilityRevision)
				this.CompatibilityRevision = new Revision(macIn.CompatibilityRevision);
	    }


		/// <summary>
		/// Parentless constructor that writes fields directly: no empty-name check, revision update
		/// or loose-image registration. The help string is wrapped even when null.
		/// </summary>
		internal Macro(string name, string command, string helpStr, 
			string smlImage, string lgImage) : base(null)
		{
			if(string.IsNullOrEmpty(name))
			{
				name = command;
			}

			this.ValueForXlateString["mMacroName"] = new XlateString(name);
			this.Str["mCommand"] = command;
			this.Str["mSmallImage"] = smlImage;
			this.Str["mLargeImage"] = lgImage;
			this.ValueForXlateString["mHelpstring"] = new XlateString(helpStr);
		}
		/// <summary>
		/// Name This is the text that is displayed
		/// throughout the application for the user.  When localized, this contains the 
		/// displayed name for the given locale.
		/// </summary>
		/// <value>Gets or sets the name for a Macro.</value>
		[XmlIgnore]
		public string Name
		{
			get
			{
				return XlateString.ToString(this.ValueForXlateString["mMacroName"]);
			}
			set 
			{
				// An unchanged value returns early, so no revision bump or rename event happens.
				if (this.Name == value)
					return;
				// Captured before assignment so the rename event can report the previous name.
				string oldN = this.Name;

				
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentOutOfRangeException("Name", value, LocalDbCuiResources.GetString("ID_DLG0025"));
				}
				this.ValueForXlateString["mMacroName"] = XlateString.Assign(this, this.ValueForXlateString["mMacroName"], value);



				this.UpdateRevision();

				// The rename notice goes three levels up the parent chain. Any missing link skips
				// it silently.
				this.Parent?.Parent?.Parent?.FireMacroNameChanged(this, oldN);
			}
		}

		/// <summary>
		/// Serializer path: it writes the field directly, bypassing the empty check, revision
		/// update and rename event.
		/// </summary>
		[XmlElement("Name")]
		internal XlateString SerializedName
		{
			get
			{
				return this.ValueForXlateString["mMacroName"];
			}
			set
			{
				this.ValueForXlateString["mMacroName"] = value;
			}
		}


		/// <summary>
		/// Gives access to a collection of tags assigned to the macro. </summary>
		/// <value>Returns a string collection</value>		
		[XmlElement("Tags", typeof(string))] // overide the CollectionBase to get ArrayList Serialized
		public StringCollection Tags
		{
			get
			{
                // Created on first read so callers always get a collection. Creating it does not
                // bump the revision.
                if (this.ValueForStringCollection["mTags"] == null)
				    this.ValueForStringCollection["mTags"] = new StringCollection();
			    return this.ValueForStringCollection["mTags"];
			}
			set
			{
                // This compares references. Assigning a different instance bumps the revision even
                // when its contents match.
                if (this.ValueForStringCollection["mTags"] == value)
			    	return;
			    this.ValueForStringCollection["mTags"] = value;
			    this.UpdateRevision();
			}
		}

		/// <summary>
		/// Given a string containing macro language, assigns it to the 
		/// command property. </summary>
		/// <value>Returns or assigns the command property.</value>
		public string Command
		{
			get
			{
				return this.Str["mCommand"];
			}
			set
			{
				if (this.Str["mCommand"] == value)
					return;
				this.Str["mCommand"] = value;
				this.UpdateRevision();
			}
		}

		/// <summary>
		/// Brief description of the command which appears
		/// on the statusbar when the command is active </summary>
		/// <value>Returns or assigns the HelpString property to give a simple
		/// description of what the macro does.</value>
		[XmlIgnore]
		public string HelpString
		{
			get
			{
				return XlateString.ToString(this.ValueForXlateString["mHelpstring"]);
			}
			set
			{
				if (this.HelpString == value)
					return;

				this.ValueForXlateString["mHelpstring"] = XlateString.Assign(this, this.ValueForXlateString["mHelpstring"], value);
				this.UpdateRevision();
			}
		}

		[XmlElement("HelpString")]
		internal XlateString SerializedHelpString
		{
			get
			{
				return this.ValueForXlateString["mHelpstring"];
			}
			set
			{
				this.ValueForXlateString["mHelpstring"] = value;
			}
		}

		/// <summary>
		/// Filename of the small image to be used for this macro </summary>
		/// <value>Sets or Gets the small image property.</value>
		public string SmallImage
		{
			get
			{
				return this.Str["mSmallImage"];
			}
			set
			{
				// The current value is passed so the helper can compare it and report it as the
				// old image.
				this.SetImageHelper(value, this.Str["mSmallImage"], true);
			}
		}

		/// <summary>
		/// Filename of the large image to be used for this macro </summary>
		/// <value>Gets or Sets the LargeImage property</value>
		public string LargeImage
		{
			get
			{
				return this.Str["mLargeImage"];
			}
			set
			{
				this.SetImageHelper(value, this.Str["mLargeImage"], false);
			}
		}

	    /// <summary>
	    /// Given a ToolTip, will assign it as the tooltip for the macro.
	    /// A ToolTip is similar to a Macro in that it provides English
	    /// for the user to understand the macro.  It also provides the extended
	    /// help string and allows you to have a second macro to be executed
	    /// when the tool is double clicked.  </summary>
	    /// <value>Gets or Sets the ToolTip</value>
		public ToolTip ToolTip
		{
			get
			{
                // Created on first read with this macro as owner.
                if (this.ValueForToolTip["mTooltip"] == null)
                    this.ValueForToolTip["mTooltip"] = new ToolTip(this);
		        return this.ValueForToolTip["mTooltip"];
			}
			set
			{
                // Unlike the other setters, this one neither compares nor updates the revision.
                this.ValueForToolTip["mTooltip"] = value; 
			}
		}

		/// <summary>
		/// Provides some different command for command line invocation.
		/// This command will not be executed when this tool is invoked from
		/// the toolbar, right click menu or pull down menu.  </summary>
		/// <value>Gets or Sets the command for CLI interface access.</value>
		public string CLICommand
		{
			get
			{
				return XlateString.ToString(this.ValueForXlateString["mClicmd"]);
			}
			set
			{
				if (this.CLICommand == value) 
					return;

				this.ValueForXlateString["mClicmd"] = XlateString.Assign(this, this.ValueForXlateString["mClicmd"], value);
				this.UpdateRevision();
				
			}
		}

		internal XlateString SerializedCLICommand
		{
			get
			{
				return this.ValueForXlateString["mClicmd"];
			}
			set
			{
				this.ValueForXlateString["mClicmd"] = value;
			}
		}

        /// <summary>
        /// Macro type indicates the desired context in which this macro
        /// is usable.  eg: MacroType.Drawing means that this macro is only
        /// usable once a drawing is open.  MacroType.Application means
        /// that the macro is usable either in or outside a drawing
        /// </summary>
        /// <value>
        /// type gets or sets the type of macro.  This allows you to
        /// specify when this particular macro should be made available.
        /// </value>
		[XmlAttribute]
		public MacroType type
		{
			get
			{
                return this.ValueForMacroType["mType"];
			}
			set
			{
                if (this.ValueForMacroType["mType"] == value)
			    	return;
			    this.ValueForMacroType["mType"] = value;
			    this.UpdateRevision();
			}
		}

		/// <summary>
		/// Gets or sets the parent.
		/// </summary>
		[XmlIgnore]
		public MenuMacro Parent
		{
			get
			{
				return (MenuMacro)base.Parent;
			}
			set 
			{
				base.Parent = value;
			}
		}

		/// <summary>
		/// Returns a string representation of the macro. </summary>
		public override String ToString()
		{
			return (" Macro name: " + this.Name);
		}

        /// <summary>
        /// During export and conversion of the macro, the images must 
        /// be converted to the loose file format and the name must
        /// be made localized and so forth.
        /// </summary>
        /// <param name="mMac"></param>
		internal override void PostProcess(ElementBase mMac)
		{
			// mMac must be a MenuMacro, or the cast throws InvalidCastException.
			base.PostProcess((MenuMacro)mMac);
			// Names flagged by ContainsDiesel are replaced by their display name. This goes
			// through the Name setter, so it bumps the revision and raises the rename event.
			if(XlateStringRef.ContainsDiesel(this.Name)) 
			{
				this.Name = XlateStringRef.GetDisplayName(this.Name);
			}

			CustWrap cw = GetCUI();

			if(cw != null)
			{
				// Migrated help text is looked up by the parent's element ID and fills only an
				// empty help string. An existing one is never overwritten. It is assigned through
				// the serialized property, so there is no revision update.
				if(cw.IsMigratingHelpStrings())
				{
					if(this.Parent != null)
					{
						if(string.IsNullOrEmpty(this.HelpString))
						{
							XlateString xs = cw.LookupMigratedHelpString(this.Parent.ElementID);
							if(xs != null)
							{
								this.SerializedHelpString = xs;
							}
						}
					}

				}
				// Only loose file-system images are registered again. Other image kinds stay as
				// stored.
				if(MenuPackage.GetImageType(this.Str["mSmallImage"], this.CustomizationSection.CUIFileName) == MenuPackage.ImageType.eFSLooseFile)
				{
					this.Str["mSmallImage"] = cw.addLooseImage(this.Str["mSmallImage"], this.CustomizationSection);
				}
				if(MenuPackage.GetImageType(this.Str["mLargeImage"], this.CustomizationSection.CUIFileName) == MenuPackage.ImageType.eFSLooseFile)
				{
					this.Str["mLargeImage"] = cw.addLooseImage(this.Str["mLargeImage"], this.CustomizationSection);
				} 
			}
			UIDTable uidTable = this.CustomizationSection.UIDTable;
			// Without a UID table, the translatable strings are left unprocessed.
			if (null == uidTable)
				return;
			uidTable.PostProcessXlateString(this.ValueForXlateString["mHelpstring"]);
			uidTable.PostProcessXlateString(this.ValueForXlateString["mMacroName"]);
			// Reading ToolTip creates one if none exists.
			uidTable.PostProcessXlateString(this.ToolTip.SerializedBasicContent);
		}

		/// <summary>
		/// Rewrites group references in the command. With groups A and B, "^C^C=A.POP1" becomes
		/// "^C^C=B.POP1". Matching is case-sensitive and needs the leading "=" and trailing ".".
		/// The change goes through the Command setter, so the revision is bumped.
		/// </summary>
		internal void RenameMenuGroup(string oldGroupName, string newGroupName)
		{
			if (this.Command == null)
				return;
			string oldReference = "=" + oldGroupName + ".";
			if (this.Command.IndexOf(oldReference) > -1)
			{
				this.Command = this.Command.Replace(oldReference, "=" + newGroupName + ".");
			}
		}

		/// <summary>
		/// Clears fields directly, with no revision update or events. Tags, tooltip, type and CLI
		/// command are kept.
		/// </summary>
		public void Kill()
		{
			this.Str["mCommand"] = null;
			this.ValueForXlateString["mMacroName"] = null;
			this.Str["mSmallImage"] = null;
			this.Str["mLargeImage"] = null;
			this.ValueForXlateString["mHelpstring"] = null;
		}

		/// <summary>
		/// Registration happens only with a value, a parent and a CUI, and only for non-resource
		/// images. The registered name is what gets compared and stored, so a value that maps to
		/// the current name changes nothing. Null clears the image without registration.
		/// </summary>
		private void SetImageHelper(string value, string oldValue, bool small)
		{
		    string l_value = value;

			if(l_value != null && Parent != null)
			{
			    if (this.CustomizationSection?.CUI != null && MenuPackage.GetImageType(l_value, this.CustomizationSection.CUIFileName) != MenuPackage.ImageType.eResourceImage)
			    {
			        l_value = this.CustomizationSection.CUI.addLooseImage(l_value, this.CustomizationSection);
			    }
			}
			if(l_value == oldValue)
				return;
			if (small)
			    this.Str["mSmallImage"] = l_value;
			else
			    this.Str["mLargeImage"] = l_value;
			UpdateRevision();

			// A rebuild is requested only for parented macros. The event fires after the new name
			// is stored.
			if (Parent != null)
			    CustomizationSection?.SetMNRRebuildRequired();

			this.FireImageUpdated(oldValue, l_value);

			
		}

		private void FireImageUpdated(string oldImage, string newImage)
		{
			this.ImageUpdated?.Invoke(this, new ImageUpdatedEventArgs(oldImage, newImage, this));
		}

		public event ImageUpdatedEventHandler ImageUpdated;

		private ImageSource GetImageSourceHelper(bool small)
		{
			string imageName = small ? this.Str["mSmallImage"] : this.Str["mLargeImage"];
			// A null or empty image name returns null without asking the host services.
			if(!string.IsNullOrEmpty(imageName))
			{
				return CustomizationSection.HostServices?.GetImageSource(imageName, this.CustomizationSection?.MenuGroupName, small, false);
			}
			else
			{
				return null;
			}
		}

		private Bitmap GetImageBitmapHelper(bool small)
		{
			string imageName = small ? this.Str["mSmallImage"] : this.Str["mLargeImage"];
			if(!string.IsNullOrEmpty(imageName))
			{
				return CustomizationSection.HostServices?.GetBitmap(imageName, this.CustomizationSection?.MenuGroupName, small, false);
			}
			else
			{
				return null;
			}
		}
		public void addProperties(IPropertyBag propBag, bool includeImages, bool includeName)
		{
			// A null bag adds nothing.
			if (propBag == null) return;

			// Name and the internal-use properties are added only with includeName. HelpString,
			// CLICommand, Command and Tags are always added.
			if (includeName)
			{
				propBag.AddProperty(this, "Name", LocalDbCuiResources.GetString("ZcUd_PropCommandName_DisplayName"), typeof(string), Util.PROP_CAT_Macro, LocalDbCuiResources.GetString("ZcUd_MenuMacro_PropCommandName_Description"), this.Name);

				this.addInternalUseProperties(propBag);
			}

			if (includeImages)
			{
				propBag.AddProperty(this, "SmallImage", LocalDbCuiResources.GetString("ZcUd_PropSmallImage_DisplayName"), typeof(string), Util.PROP_CAT_Images, LocalDbCuiResources.GetString("ZcUd_PopMenuItem_PropSmallImage_Description"), this.SmallImage, "EvnoTec.ZaldeLix.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER, "EvnoTec.ZaldeLix.Customization.ImageFileNameValidator");
				propBag.AddProperty(this, "LargeImage", LocalDbCuiResources.GetString("ZcUd_PropLargeImage_DisplayName"), typeof(string), Util.PROP_CAT_Images, LocalDbCuiResources.GetString("ZcUd_PopMenuItem_PropLargeImage_Description"), this.LargeImage, "EvnoTec.ZaldeLix.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER, "EvnoTec.ZaldeLix.Customization.ImageFileNameValidator");
			}

			string cat = Util.PROP_CAT_Macro;
			string hsDescDisplayName = LocalDbCuiResources.GetString("ZcUd_MenuMacro_PropDescription_Description");


			propBag.AddProperty(this, "HelpString", LocalDbCuiResources.GetString("IDS_Descriptive"), typeof(string), cat, hsDescDisplayName, this.HelpString, CustomizationSection.ReadOnly);

			propBag.AddProperty(this, "CLICommand", LocalDbCuiResources.GetString("ZcUd_PropCommandDisplayName_DisplayName"), typeof(string), Util.PROP_CAT_Macro, LocalDbCuiResources.GetString("ZcUd_ToolbarButton_PropCommandDisplayName_Description"), this.CLICommand);

			this.addCommandProperty(propBag, false, false);

			// In read-only sections, Tags is exposed as a plain string rather than a string array.
			propBag.AddProperty(this, "Tags", LocalDbCuiResources.GetString("ZcUd_PropLabel_DisplayName"), CustomizationSection.ReadOnly ? typeof(string) : typeof(string[]), Util.PROP_CAT_Macro, LocalDbCuiResources.GetString("ZcUd_ButtonItem_PropLabel_Description"), Tags, "EvnoTec.ZaldeLix.Customization.TagsEditor", PropertyConverters.StringCollectionConverter);
		}

		public void addToolTipProperty(IPropertyBag bag)
		{
			bag.AddProperty(this.ToolTip, "ExtendedHelpFile", LocalDbCuiResources.GetString("PROP_Name_ToolTip_ExtHelp"), typeof(string), Util.PROP_CAT_Macro, LocalDbCuiResources.GetString("PROP_Description_ToolTip_ExtHelp"), this.ToolTip.ExtendedHelpFile, "Autodesk.AutoCAD.Customization.ExtendedHelpFileEditor", PropertyConverters.DefaultGroupConverter);

			bag.AddProperty(this, "CLICommand", LocalDbCuiResources.GetString("PROP_Name_ToolTip_CLICommand"), typeof(string), Util.PROP_CAT_Macro, LocalDbCuiResources.GetString("PROP_Description_ToolTip_CLIName"), this.CLICommand);
		}

		/// <summary>
		/// Shortcuts use the shortcut category, and isDownKey picks between the two macro labels.
		/// isDownKey is ignored when isShortcut is false.
		/// </summary>
		public void addCommandProperty(IPropertyBag propBag, bool isShortcut, bool isDownKey)
		{
			string propName = "ZcUd_PropMacro_DisplayName";
			string cat = Util.PROP_CAT_Macro;
			string propDesc = "ZcUd_ButtonItem_PropMacro_Description";
			if (isShortcut)
			{
				cat = Util.PROP_CAT_Shortcut;
				if (isDownKey)
				{
					propName = "ZcUd_PropMacro1_DisplayName";
					propDesc = "ZcUd_OverrideRoot_PropMacro1_Description";
				}
				else
				{
					propName = "ZcUd_PropMacro2_DisplayName";
					propDesc = "ZcUd_OverrideRoot_PropMacro2_Description";
				}

			}

			propBag.AddProperty(this, "Command", LocalDbCuiResources.GetString(propName), typeof(string), cat, LocalDbCuiResources.GetString(propDesc), this.Command, "EvnoTec.ZaldeLix.Customization.LongStringEditor", PropertyConverters.NOCONVERTER, this.CustomizationSection.ReadOnly);
		}

		public void prepForUpdate()
		{
			// Parent must be set. Duplication is delegated to it.
			this.Parent.duplicateMe(this);
		}
	}
}
