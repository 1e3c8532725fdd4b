/*
 * Adds a gallery display mode to a ribbon control; its setter calls UpdateRevision only when the
 * mode changes. CopyFrom and Replace take the mode over after the base copy when the source is
 * also a RibbonGalleryControl, and FillPropertyBag lists it under the appearance category.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// A ribbon gallery control.
	/// </summary>
	public class RibbonGalleryControl : RibbonControl
	{
		/// <summary>
		/// Gets or sets how the gallery is shown.
		/// </summary>
		public GalleryDisplayMode DisplayMode
		{
			get { return ValueForGalleryDisplayMode["RibbonGalleryControl_mDisplayMode"]; }
			set
			{
				if (DisplayMode == value)
				{
					return;
				}
				ValueForGalleryDisplayMode["RibbonGalleryControl_mDisplayMode"] = value;
				UpdateRevision();
			}
		}

		internal RibbonGalleryControl()
			: base(null)
		{
		}

		public RibbonGalleryControl(CustomizationElement parent)
			: base(parent)
		{
		}

		public override void CopyFrom(RibbonItem dbItem)
		{
			base.CopyFrom(dbItem);
			// A source of another ribbon type leaves this control's display mode unchanged.
			if (dbItem is RibbonGalleryControl gallery)
			{
				DisplayMode = gallery.DisplayMode;
			}
		}

		public override void Replace(CustomizationElement element)
		{
			base.Replace(element);
			if (element is RibbonGalleryControl gallery)
			{
				DisplayMode = gallery.DisplayMode;
			}
		}

		public override void FillPropertyBag(IPropertyBag propBag)
		{
			// Returning before the base call means a null bag gets no properties at all.
			if (propBag == null)
			{
				return;
			}
			base.FillPropertyBag(propBag);
			propBag.AddProperty(this, "DisplayMode", LocalDbCuiResources.GetString("ZcUd_PropDisplayMode_DisplayName"), typeof(GalleryDisplayMode), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_RibbonGalleryControl_PropDisplayMode_Description"), DisplayMode, "", PropertyConverters.GalleryDisplayModeConverter);
		}
	}
}
