/*
 * Models a ribbon button whose action is a menu macro named by MacroID. Its settings live in the
 * inherited keyed value tables, and the revision moves only on real changes. MenuMacroReference
 * resolves the macro afresh on every read. The property browser, macro collection and ButtonStyle
 * image notification all go through that lookup. Copying from another button or from a Macro
 * re-targets MacroID to a cloned macro when the source belongs to a different customization
 * section. PostProcess registers the macro reference only once the ID is found in the section's
 * UID table.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Collections.ObjectModel;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// Represents the Ribbon Command button.
	/// </summary>
	public class RibbonCommandButton : RibbonItem, IImageContainer, IReference
    {
        #region Members

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonCommandButton"/> class.
        /// </summary>
        internal RibbonCommandButton() : base(null)
        {
            // Both constructors assign the same fixed Id. This one leaves the parent null.
            this.Id = "ZcRibbonCommandButton";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonCommandButton"/> class.
        /// </summary>
        /// <param name="parent"></param>
        public RibbonCommandButton(CustomizationElement parent) : base(parent)
        {
            this.Id = "ZcRibbonCommandButton";
        }

        /// <summary>
        /// Runs the base copy first. The style, macro, key tip, group and tooltip title follow only
        /// when the source is also a RibbonCommandButton; any other source gets only the base copy.
        /// </summary>
        public override void CopyFrom(RibbonItem dbItem)
        {
            base.CopyFrom(dbItem);
            RibbonCommandButton sourceButton = dbItem as RibbonCommandButton;
            if (sourceButton != null)
            {
                this.ButtonStyle = sourceButton.ButtonStyle;
                this.MacroID = sourceButton.MacroID;
                this.KeyTip = sourceButton.KeyTip;
                this.GroupName = sourceButton.GroupName;
                this.TooltipTitle = sourceButton.TooltipTitle;

                // The source's MacroID has just been taken. If the clone helper returns a macro,
                // MacroID is redirected to that macro's ElementID; otherwise the source's ID
                // stands.
                MenuMacro macro = CloneMenuMacro(this.MacroID, sourceButton);
                if (macro != null)
                    this.MacroID = macro.ElementID;
            }
        }

        /// <summary>
        /// Same field copy as CopyFrom but without base.CopyFrom. Replace calls it after
        /// base.Replace has already handled the base state.
        /// </summary>
        private void CopyProperties(RibbonItem source)
        {
            RibbonCommandButton sourceButton = source as RibbonCommandButton;
            if (sourceButton != null)
            {
                this.ButtonStyle = sourceButton.ButtonStyle;
                this.MacroID = sourceButton.MacroID;
                this.KeyTip = sourceButton.KeyTip;
                this.GroupName = sourceButton.GroupName;
                this.TooltipTitle = sourceButton.TooltipTitle;

                MenuMacro macro = CloneMenuMacro(this.MacroID, sourceButton);
                if (macro != null)
                    this.MacroID = macro.ElementID;
            }
        }

        /// <summary>
        /// Makes the button a plain launcher for a Macro: style reset to SmallWithoutText, key tip
        /// and group cleared, tooltip title taken from the macro's Name. A null macro leaves
        /// everything unchanged.
        /// </summary>
        public void CopyFrom(Macro dbMacro)
        {
            if (dbMacro != null)
            {
                this.ButtonStyle = RibbonButtonStyle.SmallWithoutText;
                this.KeyTip = "";
                this.GroupName = "";
                this.TooltipTitle = dbMacro.Name;

                // If both sections exist and differ, the macro's parent MenuMacro is cloned into
                // this section and the clone's ElementID is used; a null clone leaves MacroID at
                // its previous value. Otherwise, including when either section is null, the
                // parent's ElementID is used directly, or null when there is no parent.
                if (dbMacro.CustomizationSection != null && this.CustomizationSection != null &&
                    dbMacro.CustomizationSection != this.CustomizationSection)
                {
                    MenuMacro macro = this.CustomizationSection.CloneMenuMacro(dbMacro.Parent, true);
                    if (macro != null)
                        this.MacroID = macro.ElementID;
                }
                else
                    this.MacroID = dbMacro.Parent != null ? dbMacro.Parent.ElementID : null;
            }
        }
        #endregion

        #region IReference Members

        public override MenuMacro GetMenuMacro()
        {
            return this.MenuMacroReference;
        }

        /// <summary>
        /// Appends this button's resolved macro to the caller's collection. A null collection or an
        /// unresolved macro adds nothing, so callers can gather macros across many items without
        /// their own checks.
        /// </summary>
        internal override void GetMenuMacros(Collection<MenuMacro> dbMenuMacroCollection)
        {
            if (dbMenuMacroCollection == null)
                return;

            MenuMacro macro = this.MenuMacroReference;
            if (macro != null)
                dbMenuMacroCollection.Add(macro);
        }

        /// <summary>
        /// After base processing, the button is registered as a macro reference only when the
        /// section has a UID table and MacroID is a key in it. An ID that doesn't resolve is kept
        /// but not registered.
        /// </summary>
        internal override void PostProcess(ElementBase parent)
        {
            base.PostProcess(parent);

            CustomizationSection cs = this.CustomizationSection;
            if (cs != null)
            {
                if (cs.UIDTable != null && this.MacroID != null && cs.UIDTable.Contains(this.MacroID))
                    CustomizationReference.AddMacroRef(this);
            }
        }

        #endregion

        #region Event handler
        /// <summary>
        /// Raised only by the ButtonStyle setter, and only when a macro reference resolves.
        /// </summary>
        public event ImageUpdatedEventHandler ImageUpdated;
        #endregion

        #region Public

        /// <summary>
        /// base.Replace runs before the type check. When element is not a RibbonCommandButton, the
        /// base state has therefore already been replaced by the time InvalidCastException is
        /// thrown.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element);

            RibbonCommandButton newElement = element as RibbonCommandButton;
            if (newElement == null)
                throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));

            CopyProperties(newElement);
        }

        #region Property Browser Implementation
        /// <summary>
        /// The referenced macro's own properties are added first, then this button's rows.
        /// </summary>
        public override void FillPropertyBag(IPropertyBag propBag)
		{
			if (propBag == null)
				return; // nothing to do

            if (this.MenuMacroReference != null)
                this.MenuMacroReference.macro.addProperties(propBag, true, true);

			propBag.AddProperty(this, "Text",
				LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"),
				typeof(string), Util.PROP_CAT_Display_Name,
				LocalDbCuiResources.GetString("ZcUd_RibbonSplitButton_PropName_Description"),
				Text);

			// Element ID
			string description = LocalDbCuiResources.GetString("ZcUd_MenuMacro_PropElementID_Description");

			propBag.AddProperty(this, "ElementID",
				LocalDbCuiResources.GetString("ZcUd_PropElementID_DisplayName"),
				typeof(string), Util.PROP_CAT_Advanced,
				description,
				ElementID, true);

			// ButtonStyle is listed read-only when the button's direct parent is a
			// RibbonFoldPanel.
			bool bReadOnly = this.Parent != null && this.Parent is RibbonFoldPanel;
			// The ButtonStyle property 
			propBag.AddProperty(this, "ButtonStyle",
				LocalDbCuiResources.GetString("ZcUd_PropButtonStyle_DisplayName"),
				typeof(RibbonButtonStyle),
				Util.PROP_CAT_Appearance,
				LocalDbCuiResources.GetString("ZcUd_RibbonToggleButton_PropertyButtonStyle_Description"),
				ButtonStyle, "", PropertyConverters.RibbonButtonStyleConverter, bReadOnly);

			// Key hint
			propBag.AddProperty(this, "KeyTip",
				LocalDbCuiResources.GetString("ZcUd_PropKeyHints_DisplayName"),
				typeof(string), Util.PROP_CAT_Access,
				LocalDbCuiResources.GetString("ZcUd_RibbonSplitButton_PropKeyHints_Description"),
				KeyTip);

            // Group properties
			propBag.AddProperty(this, "GroupName",
				LocalDbCuiResources.GetString("ZcUd_PropGroupName_DisplayName"),
				typeof(string), Util.PROP_CAT_Appearance,
				LocalDbCuiResources.GetString("ZcUd_RibbonCommandButton_PropGroupName_Description"),
				GroupName);

            // tool tip title
			propBag.AddProperty(this, "TooltipTitle",
				LocalDbCuiResources.GetString("ZcUd_PropTooltipTitle_DisplayName"),
				typeof(string), Util.PROP_CAT_Access,
				LocalDbCuiResources.GetString("ZcUd_RibbonSplitButton_PropTooltipTitle_Description"),
				TooltipTitle);
		}
		#endregion
		#endregion

        #region Public Properties
        /// <summary>
        /// Gets the display name for the command button.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return XlateStringRef.GetDisplayName(this.Text);
            }
        }

        /// <summary>
        /// Gets or sets the macro ID.
        /// </summary>
        public string MacroID
        {
            get
            {
                return Str["RibbonCommandButton_msMacroId"];
            }

            set
            {
                // Equal assignments are ignored, so the revision only moves on a real change.
                if (MacroID != value)
                {
                    Str["RibbonCommandButton_msMacroId"] = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets or sets the button properties such as style, size and text position.
        /// </summary>
        public RibbonButtonStyle ButtonStyle
        {
            get
            {
                return ValueForRibbonButtonStyle["RibbonCommandButton_mButtonStyle"];
            }

            set
            {
                if (ButtonStyle != value)
                {
                    ValueForRibbonButtonStyle["RibbonCommandButton_mButtonStyle"] = value;
                    UpdateRevision();

                    // The event reports the macro image that fits the new size. Any style other
                    // than LargeWithText or LargeWithHorizontalText picks SmallImage:
                    // SmallWithoutText gives SmallImage, LargeWithText gives LargeImage. The same
                    // name is passed as both old and new image, together with the macro. No
                    // resolved macro means no event.
                    if (this.MenuMacroReference != null)
                    {
                        string sMicroID = (value != RibbonButtonStyle.LargeWithText &&
                            value != RibbonButtonStyle.LargeWithHorizontalText) ?
                            this.MenuMacroReference.macro.SmallImage : this.MenuMacroReference.macro.LargeImage;
                        if (this.ImageUpdated != null)
                            this.ImageUpdated(this, new ImageUpdatedEventArgs(sMicroID, sMicroID,
                                this.MenuMacroReference.macro));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the character that is underlined on the command.
        /// </summary>
        public string KeyTip
        {
            get
            {
                return Str["RibbonCommandButton_msKeyTip"];
            }

            set
            {
                if (KeyTip != value)
                {
                    // Key tips longer than three characters are dropped without error. "ABCD"
                    // keeps the old value, while null, "" and "AB" are stored.
                    if (value == null || value.Length <= 3)
                    {
                        Str["RibbonCommandButton_msKeyTip"] = value;
                        UpdateRevision();
                    }
                }
            }
        }

        public string GroupName
        {
            get
            {
                // Null or empty translated text is normalized to "", so readers never get null.
                // The setter compares the incoming value against this normalized form.
                string sGroup = XlateString.ToString(ValueForXlateString["RibbonCommandButton_msGroupName"]);
                if (string.IsNullOrEmpty(sGroup))
                    sGroup = "";
                return sGroup;
            }

            set
            {
                if (GroupName != value)
                {
                    // XlateString.Assign receives the existing XlateString and the new text, and
                    // its result replaces the stored entry.
                    ValueForXlateString["RibbonCommandButton_msGroupName"] = XlateString.Assign(this,
                        ValueForXlateString["RibbonCommandButton_msGroupName"], value);
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Raw access to the stored XlateString for serialization. Unlike GroupName it neither
        /// normalizes to "" nor calls UpdateRevision.
        /// </summary>
        internal XlateString SerializedGroupName
        {
            get
            { 
                return ValueForXlateString["RibbonCommandButton_msGroupName"]; 
            }
            set
            { 
                ValueForXlateString["RibbonCommandButton_msGroupName"] = value; 
            }
        }

        public string TooltipTitle
        {
            get
            {
                // Same normalization as GroupName: a missing title reads as "".
                string sTitle = XlateString.ToString(ValueForXlateString["RibbonCommandButton_msTooltipTitle"]);
                if (string.IsNullOrEmpty(sTitle))
                    sTitle = "";
                return sTitle;
            }

            set
            {
                if (TooltipTitle != value)
                {
                    ValueForXlateString["RibbonCommandButton_msTooltipTitle"] = XlateString.Assign(this,
                        ValueForXlateString["RibbonCommandButton_msTooltipTitle"], value);
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Raw tooltip-title access for serialization, without normalization or a revision update.
        /// </summary>
        internal XlateString SerializedTooltipTitle
        {
            get
            { 
                return ValueForXlateString["RibbonCommandButton_msTooltipTitle"]; 
            }
            set
            { 
                ValueForXlateString["RibbonCommandButton_msTooltipTitle"] = value; 
            }
        }

        public MenuMacro MenuMacroReference
        {
            get
            {
                // Resolved on each read, never cached. It returns null without a MenuGroup;
                // otherwise it returns that group's section lookup for the current MacroID.
                return this.MenuGroup == null ? null :
                    this.MenuGroup.CustomizationSection.getMenuMacro(this.MacroID);
            }
        }
        #endregion
    }
}
