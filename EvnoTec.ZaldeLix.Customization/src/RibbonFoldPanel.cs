/*
 * Holds the folding settings of a ribbon sub-panel: a resize style and the default, maximum and
 * minimum item sizes, kept in keyed value stores. Each setter skips an unchanged value and
 * otherwise stores it and calls UpdateRevision. CopyFrom and Replace let the base class copy
 * first, then take over the four settings when the source is also a RibbonFoldPanel.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// A sub-panel of a ribbon panel whose items fold to a smaller size when the ribbon is resized.
	/// </summary>
	public class RibbonFoldPanel : AbstractRibbonSubPanel
	{
		/// <summary>
		/// Gets or sets whether the panel resizes.
		/// </summary>
		public RibbonFoldPanelResizeStyle ResizeStyle
		{
			get { return ValueForRibbonFoldPanelResizeStyle["RibbonFoldPanel_mResizeStyle"]; }
			set
			{
				// Assigning the current value returns early, so copying identical settings makes
				// no UpdateRevision call.
				if (ResizeStyle == value)
				{
					return;
				}
				ValueForRibbonFoldPanelResizeStyle["RibbonFoldPanel_mResizeStyle"] = value;
				UpdateRevision();
			}
		}

		/// <summary>
		/// Gets or sets the size of the items when the panel has room.
		/// </summary>
		public RibbonFoldPanelItemSize DefaultSize
		{
			get { return ValueForRibbonFoldPanelItemSize["RibbonFoldPanel_mDefaultSize"]; }
			set { SetSize("RibbonFoldPanel_mDefaultSize", value); }
		}

		/// <summary>
		/// Gets or sets the largest size of the items.
		/// </summary>
		public RibbonFoldPanelItemSize MaximumSize
		{
			get { return ValueForRibbonFoldPanelItemSize["RibbonFoldPanel_mMaximumSize"]; }
			set { SetSize("RibbonFoldPanel_mMaximumSize", value); }
		}

		/// <summary>
		/// Gets or sets the smallest size of the items.
		/// </summary>
		public RibbonFoldPanelItemSize MinimumSize
		{
			get { return ValueForRibbonFoldPanelItemSize["RibbonFoldPanel_mMinimumSize"]; }
			set { SetSize("RibbonFoldPanel_mMinimumSize", value); }
		}

		internal RibbonFoldPanel()
			: base(null)
		{
			// Written straight into the store, not through the setter, so a new panel starts with
			// a Small minimum without a revision update.
			ValueForRibbonFoldPanelItemSize["RibbonFoldPanel_mMinimumSize"] = RibbonFoldPanelItemSize.Small;
		}

		public RibbonFoldPanel(RibbonItem dbItem)
			: base(dbItem)
		{
			ValueForRibbonFoldPanelItemSize["RibbonFoldPanel_mMinimumSize"] = RibbonFoldPanelItemSize.Small;
		}

		/// <summary>
		/// Shared by the three size setters; the key picks the stored size. For example, setting
		/// MaximumSize to a value it already holds returns without UpdateRevision.
		/// </summary>
		private void SetSize(string key, RibbonFoldPanelItemSize value)
		{
			if (ValueForRibbonFoldPanelItemSize[key] == value)
			{
				return;
			}
			ValueForRibbonFoldPanelItemSize[key] = value;
			UpdateRevision();
		}

		public override void CopyFrom(RibbonItem dbItem)
		{
			base.CopyFrom(dbItem);
			// Runs after base.CopyFrom, so the fold settings go on top of the base copy; a source
			// of another ribbon type copies only the base part.
			CopyProperties(dbItem);
		}

		private void CopyProperties(RibbonItem source)
		{
			if (source is RibbonFoldPanel foldPanel)
			{
				// Uses the public setters, so each differing value triggers its own UpdateRevision
				// and equal values trigger none.
				ResizeStyle = foldPanel.ResizeStyle;
				DefaultSize = foldPanel.DefaultSize;
				MaximumSize = foldPanel.MaximumSize;
				MinimumSize = foldPanel.MinimumSize;
			}
		}

		public override void Replace(CustomizationElement element)
		{
			base.Replace(element);
			// An element that is not a RibbonItem becomes null, fails the type test and leaves the
			// fold settings unchanged.
			CopyProperties(element as RibbonItem);
		}

		public override void FillPropertyBag(IPropertyBag propBag)
		{
			if (propBag == null)
			{
				return;
			}
			base.FillPropertyBag(propBag);
			// ResizeStyle goes under the appearance category and the three sizes under the size
			// category, each with the converter for its enum.
			propBag.AddProperty(this, "ResizeStyle", LocalDbCuiResources.GetString("IDS_AdjustSizeStyle"), typeof(RibbonFoldPanelResizeStyle), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_RibbonFoldPanel_PropResizeStyle_Description"), ResizeStyle, "", PropertyConverters.RibbonFoldPanelResizeStyleConverter);
			propBag.AddProperty(this, "DefaultSize", LocalDbCuiResources.GetString("ZcUd_PropDefaultSize_DisplayName"), typeof(RibbonFoldPanelItemSize), Util.PROP_CAT_Size, LocalDbCuiResources.GetString("ZcUd_RibbonFoldPanel_PropDefaultSize_Description"), DefaultSize, "", PropertyConverters.RibbonFoldPanelItemSizeConverter);
			propBag.AddProperty(this, "MaximumSize", LocalDbCuiResources.GetString("ZcUd_PropMaximumSize_DisplayName"), typeof(RibbonFoldPanelItemSize), Util.PROP_CAT_Size, LocalDbCuiResources.GetString("ZcUd_RibbonFoldPanel_PropMaximumSize_Description"), MaximumSize, "", PropertyConverters.RibbonFoldPanelItemSizeConverter);
			propBag.AddProperty(this, "MinimumSize", LocalDbCuiResources.GetString("ZcUd_PropMinimumSize_DisplayName"), typeof(RibbonFoldPanelItemSize), Util.PROP_CAT_Size, LocalDbCuiResources.GetString("ZcUd_RibbonFoldPanel_PropMinimumSize_Description"), MinimumSize, "", PropertyConverters.RibbonFoldPanelItemSizeConverter);
		}
	}
}
