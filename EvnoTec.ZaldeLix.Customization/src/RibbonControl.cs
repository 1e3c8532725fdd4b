/*
 * Models a generic ribbon control with optional width limits, small and large image file names and
 * a key tip, all kept in the inherited keyed value tables. Widths start as NaN, meaning unset.
 * Each width setter checks the range 50–1000 and the other width before storing, and silently
 * ignores values that fail. Image setters raise ImageUpdated with the old and new names. CopyFrom
 * and Replace copy the five properties through these setters, so the same checks and events apply
 * to copies.
 */
using System;
using System.Security.Permissions;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// Defines the common interface for Ribbon controls.
	/// </summary>
	public class RibbonControl : RibbonControlBase, IImageContainer
    {
        #region Members

        /// <summary>
        /// Both constructors call this so that MinWidth and MaxWidth start as NaN. It writes the
        /// table directly, bypassing the setters and UpdateRevision.
        /// </summary>
        internal void Init()
        {
            this.ValueForDouble["RibbonControl_mfMinWidth"] = double.NaN;
            this.ValueForDouble["RibbonControl_mfMaxWidth"] = double.NaN;
        }
        internal RibbonControl() : base(null)
        {
            this.Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonControl"/> class.
        /// </summary>
        /// <param name="parent"></param>
        public RibbonControl(CustomizationElement parent) : base(parent)
		{
            this.Init();
		}

        /// <summary>
        /// Each width setter checks against this control's current other width, so the copied pair
        /// can be taken only in part. Example: with a current MaxWidth of 200, copying MinWidth 300
        /// is rejected, then MaxWidth 400 is accepted.
        /// </summary>
        public override void CopyFrom(RibbonItem dbItem)
        {
            base.CopyFrom(dbItem);
            RibbonControl sourceControl = dbItem as RibbonControl;
            if (sourceControl != null)
            {
                this.MinWidth = sourceControl.MinWidth;
                this.MaxWidth = sourceControl.MaxWidth;
                this.SmallImage = sourceControl.SmallImage;
                this.LargeImage = sourceControl.LargeImage;
                this.KeyTip = sourceControl.KeyTip;
            }
        }

        /// <summary>
        /// Same five-property copy as CopyFrom without the base copy. Replace calls it.
        /// </summary>
        private void CopyProperties(RibbonItem source)
        {
            RibbonControl sourceControl = source as RibbonControl;
            if (sourceControl != null)
            {
                this.MinWidth = sourceControl.MinWidth;
                this.MaxWidth = sourceControl.MaxWidth;
                this.SmallImage = sourceControl.SmallImage;
                this.LargeImage = sourceControl.LargeImage;
                this.KeyTip = sourceControl.KeyTip;
            }
        }

        #endregion

        #region Public
        #region Property Browser Implementation
        /// <summary>
        /// Base rows come first. The image rows pass their editor and validator type names as
        /// strings.
        /// </summary>
        public override void FillPropertyBag(IPropertyBag propBag)
		{
			if (propBag == null)
				return; // nothing to do

            base.FillPropertyBag(propBag);

			// ID
			propBag.AddProperty(this, "Id",
				LocalDbCuiResources.GetString("ZcUd_PropID_DisplayName"),
				typeof(string), Util.PROP_CAT_Advanced,
				LocalDbCuiResources.GetString("ZcUd_QuickAccessToolbarStandardItem_PropId_Description"),
				Id, true);

			// Name
			propBag.AddProperty(this, "Text",
				LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"),
				typeof(string), Util.PROP_CAT_Display_Name,
				LocalDbCuiResources.GetString("ZcUd_RibbonGalleryControl_PropName_Description"),
				Text, true);

			// MinWidth
			propBag.AddProperty(this, "MinWidth",
				LocalDbCuiResources.GetString("ZcUd_PropMinWidth_DisplayName"),
				typeof(double), Util.PROP_CAT_Display,
				LocalDbCuiResources.GetString("ZcUd_RibbonGalleryControl_PropMinWidth_Description"),
				double.NaN);

			// MaxWidth
			propBag.AddProperty(this, "MaxWidth",
				LocalDbCuiResources.GetString("ZcUd_PropMaxWidth_DisplayName"),
				typeof(double), Util.PROP_CAT_Display,
				LocalDbCuiResources.GetString("ZcUd_RibbonGalleryControl_PropMaxWidth_Description"),
				double.NaN);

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
        /// Protected so derived controls can raise the event too. Nothing is raised without
        /// subscribers.
        /// </summary>
        protected void FireImageUpdated(string oldImage, string newImage)
        {
            if (this.ImageUpdated != null)
                this.ImageUpdated(this, new ImageUpdatedEventArgs(oldImage, newImage));
        }

        public override void Replace(CustomizationElement element)
        {
            base.Replace(element);

            RibbonControl newElement = element as RibbonControl;
            if (newElement == null)
                throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));

            this.CopyProperties(newElement);
        }
        #endregion
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the minimum size.
        /// </summary>
        public double MinWidth
        {
            get
            {
                return ValueForDouble["RibbonControl_mfMinWidth"];
            }

            set
            {
                if (MinWidth != value)
                {
                    // A value above a set MaxWidth is dropped; a NaN MaxWidth imposes no upper
                    // limit. Next the value must lie within 50–1000. Example: with MaxWidth 200,
                    // the values 300 and 40 are ignored and 120 is stored. NaN fails none of these
                    // comparisons, so assigning NaN returns the width to unset.
                    if (!(double.IsNaN(this.MaxWidth) || !(value > this.MaxWidth)))
                        return;
                    if (!(value < 50.0) && !(value > 1000.0))
                    {
                        if (double.IsNaN(this.MaxWidth) || !(value > this.MaxWidth))
                        {
                            ValueForDouble["RibbonControl_mfMinWidth"] = value;
                            UpdateRevision();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum size.
        /// </summary>
        public double MaxWidth
        {
            get
            {
                return ValueForDouble["RibbonControl_mfMaxWidth"];
            }

            set
            {
                if (MaxWidth != value)
                {
                    // Values outside 50–1000 are ignored, and so are values below a set MinWidth.
                    // Example: with MinWidth 120, the value 100 is ignored and 150 is stored. NaN
                    // passes both checks and clears the limit.
                    if (value < 50.0 || value > 1000.0)
                        return;
                    if (!(double.IsNaN(this.MinWidth) || !(value < this.MinWidth)))
                        return;

                    ValueForDouble["RibbonControl_mfMaxWidth"] = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Gets or sets the large image file name.
        /// </summary>
        public string LargeImage
        {
            get
            {
                return Str["RibbonControl_msLargeImage"];
            }

            // There is no change check: every assignment bumps the revision and raises
            // ImageUpdated, even with the same name.
            set
            {
                string sOldImage = Str["RibbonControl_msLargeImage"];
                Str["RibbonControl_msLargeImage"] = value;
                UpdateRevision();
                FireImageUpdated(sOldImage, value);
            }
        }

        /// <summary>
        /// Gets or sets the small image file name.
        /// </summary>
        public string SmallImage
        {
            get
            {
                return Str["RibbonControl_msSmallImage"];
            }

            // Same as LargeImage: an unconditional store, revision bump and event.
            set
            {
                string sOldImage = Str["RibbonControl_msSmallImage"];
                Str["RibbonControl_msSmallImage"] = value;
                UpdateRevision();
                FireImageUpdated(sOldImage, value);
            }
        }

        /// <summary>
        /// Gets or sets the character that is underlined on the command.
        /// </summary>
        public string KeyTip
        {
            get
            {
                return Str["RibbonControl_msKeyTip"];
            }

            set
            {
                if (KeyTip != value)
                {
                    // Key tips longer than three characters are ignored; null and "" are stored.
                    if (value == null || value.Length <= 3)
                    {
                        Str["RibbonControl_msKeyTip"] = value;
                        UpdateRevision();
                    }
                }
            }
        }
        #endregion

        #region Event handler
        /// <summary>
        /// Raised through FireImageUpdated by both image setters.
        /// </summary>
        public event ImageUpdatedEventHandler ImageUpdated;
        #endregion
    }
}
