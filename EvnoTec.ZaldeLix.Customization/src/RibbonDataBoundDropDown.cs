/*
 * Holds the settings of a ribbon drop-down item: list style, button style, small and large image
 * file names, and a key tip, all in the inherited keyed value tables. Every setter ignores equal
 * assignments and bumps the revision on a real change. The image setters also raise ImageUpdated
 * with the old and new names. CopyFrom and Replace copy all five settings through these setters,
 * and FillPropertyBag lists them, with ElementID and Text, for a property browser.
 */
using System;
using System.Text;
using System.Security.Permissions;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// Encapsulates information about a Ribbon data bound drop-down.
	/// </summary>
	public class RibbonDataBoundDropDown : RibbonItem, IImageContainer
    {
        #region Constructor

        /// <summary>
        /// Both constructors assign the same fixed Id. This one leaves the parent null.
        /// </summary>
        public RibbonDataBoundDropDown() : base(null)
        { this.Id = "ZcRibbonDataBoundDropDown"; }
        public RibbonDataBoundDropDown(CustomizationElement parent) : base(parent)
		{ this.Id = "ZcRibbonDataBoundDropDown"; }

        /// <summary>
        /// The base copy always runs; the five settings are copied only from another
        /// RibbonDataBoundDropDown. Images are copied before ButtonStyle, and each image copy that
        /// changes a name raises ImageUpdated.
        /// </summary>
        public override void CopyFrom(RibbonItem dbItem)
        {
            base.CopyFrom(dbItem);
            RibbonDataBoundDropDown sourceButton = dbItem as RibbonDataBoundDropDown;
            if (sourceButton != null)
            {
                this.ListStyle = sourceButton.ListStyle;
                this.SmallImage = sourceButton.SmallImage;
                this.LargeImage = sourceButton.LargeImage;
                this.ButtonStyle = sourceButton.ButtonStyle;
                this.KeyTip = sourceButton.KeyTip;
            }
        }

        /// <summary>
        /// Same copy as CopyFrom without the base copy. Replace calls it.
        /// </summary>
        private void CopyProperties(RibbonItem source)
        {
            RibbonDataBoundDropDown sourceButton = source as RibbonDataBoundDropDown;
            if (sourceButton != null)
            {
                this.ListStyle = sourceButton.ListStyle;
                this.SmallImage = sourceButton.SmallImage;
                this.LargeImage = sourceButton.LargeImage;
                this.ButtonStyle = sourceButton.ButtonStyle;
                this.KeyTip = sourceButton.KeyTip;
            }
        }

        #endregion

        #region Public
        #region Property Browser Implementation
        /// <summary>
        /// The ElementID row takes its description from a different resource key than the other
        /// element types here.
        /// </summary>
        public override void FillPropertyBag(IPropertyBag propBag)
        {
            if (propBag == null)
                return; // nothing to do

            string description = LocalDbCuiResources.GetString("ZcUd_RibbonToggleButton_PropertyElementID_Description");

            propBag.AddProperty(this, "ElementID",
                LocalDbCuiResources.GetString("ZcUd_PropElementID_DisplayName"),
                typeof(string), Util.PROP_CAT_Advanced,
                description,
                ElementID, true);

            // Name
            propBag.AddProperty(this, "Text",
                LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"),
                typeof(string), Util.PROP_CAT_Display_Name,
                LocalDbCuiResources.GetString("ZcUd_RibbonSplitButton_PropName_Description"),
                Text);

            // ListStyle
            propBag.AddProperty(this, "ListStyle",
                LocalDbCuiResources.GetString("ZcUd_PropListStyle_DisplayName"),
                typeof(RibbonSplitButtonListStyle), Util.PROP_CAT_Appearance,
                LocalDbCuiResources.GetString("ZcUd_RibbonSplitButton_PropListStyle_Description"),
                this.ListStyle, "", PropertyConverters.RibbonSplitButtonListStyleConverter);

            // ButtonStyle is listed read-only when the direct parent is a RibbonFoldPanel.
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

            // Smallimage file name

            propBag.AddProperty(this, "SmallImage",
                LocalDbCuiResources.GetString("ZcUd_PropSmallImage_DisplayName"),
                typeof(string), Util.PROP_CAT_Images,
                LocalDbCuiResources.GetString("ZcUd_PopMenuItem_PropSmallImage_Description"),
                SmallImage, "EvnoTec.ZaldeLix.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER,
                "EvnoTec.ZaldeLix.Customization.ImageFileNameValidator");

            // Largeimage file name
            propBag.AddProperty(this, "LargeImage",
                LocalDbCuiResources.GetString("ZcUd_PropLargeImage_DisplayName"),
                typeof(string), Util.PROP_CAT_Images,
                LocalDbCuiResources.GetString("ZcUd_PopMenuItem_PropLargeImage_Description"),
                LargeImage, "EvnoTec.ZaldeLix.Customization.ImageFileNameEditor", PropertyConverters.NOCONVERTER,
                "EvnoTec.ZaldeLix.Customization.ImageFileNameValidator");
        }

        /// <summary>
        /// Private, so only this class's image setters raise the event. Nothing is raised without
        /// subscribers.
        /// </summary>
        private void FireImageUpdated(string oldImage, string newImage)
        {
            if (this.ImageUpdated != null)
                this.ImageUpdated(this, new ImageUpdatedEventArgs(oldImage, newImage));
        }

        /// <summary>
        /// base.Replace runs first, so the base state is already replaced when a mismatched element
        /// causes InvalidCastException.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element);

            RibbonDataBoundDropDown newElement = element as RibbonDataBoundDropDown;
            if (newElement == null)
                throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));

            this.CopyProperties(newElement);
        }
        #endregion
        #endregion

        #region Public Properties
        /// <summary>
        /// Uses the split-button list-style enum as its type.
        /// </summary>
        public RibbonSplitButtonListStyle ListStyle
        {
            get
            {
                return ValueForRibbonSplitButtonListStyle["RibbonDataBoundDropDown_mListStyle"];
            }

            set
            {
                if (ListStyle != value)
                {
                    ValueForRibbonSplitButtonListStyle["RibbonDataBoundDropDown_mListStyle"] = value;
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
                return ValueForRibbonButtonStyle["RibbonDataBoundDropDown_mButtonStyle"];
            }

            set
            {
                if (ButtonStyle != value)
                {
                    ValueForRibbonButtonStyle["RibbonDataBoundDropDown_mButtonStyle"] = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets or sets the small image.
        /// </summary>
        public string SmallImage
        {
            get
            {
                return Str["RibbonDataBoundDropDown_msSmallImage"];
            }

            set
            {
                // Changes only: assigning "a.bmp" twice stores it, bumps the revision and raises
                // ImageUpdated once.
                if (Str["RibbonDataBoundDropDown_msSmallImage"] != value)
                {
                    string sOldImage = Str["RibbonDataBoundDropDown_msSmallImage"];
                    Str["RibbonDataBoundDropDown_msSmallImage"] = value;
                    UpdateRevision();
                    FireImageUpdated(sOldImage, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the large image.
        /// </summary>
        public string LargeImage
        {
            get
            {
                return Str["RibbonDataBoundDropDown_msLargeImage"];
            }

            set
            {
                // Same change-only behavior as SmallImage, reporting the previous large image as
                // the old name.
                if (Str["RibbonDataBoundDropDown_msLargeImage"] != value)
                {
                    string strOldImage = Str["RibbonDataBoundDropDown_msLargeImage"];
                    Str["RibbonDataBoundDropDown_msLargeImage"] = value;
                    UpdateRevision();
                    FireImageUpdated(strOldImage, value);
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
                return Str["RibbonDataBoundDropDown_msKeyTip"];
            }

            set
            {
                if (KeyTip != value)
                {
                    // Key tips longer than three characters are ignored; null, "" and up to three
                    // characters are stored.
                    if (value == null || value.Length <= 3)
                    {
                        Str["RibbonDataBoundDropDown_msKeyTip"] = value;
                        UpdateRevision();
                    }
                }
            }
        }
        #endregion

        #region Event handler
        /// <summary>
        /// Raised by the image setters only when a name actually changes.
        /// </summary>
        public event ImageUpdatedEventHandler ImageUpdated;
        #endregion
    }
}
