namespace EvnoTec.ZaldeLix.Customization
{
	using System;

	/// <summary>
	/// A reference from a <see cref="RibbonTabSource"/> to a <see cref="RibbonPanelSource"/>.
	/// </summary>
	public class RibbonPanelSourceReference : RibbonItem
	{
		/// <summary>
		/// Gets or sets the element ID of the referenced panel source.
		/// </summary>
		public string PanelId
		{
			get { return Str["RibbonPanelSourceReference_msPanelId"]; }
			set
			{
				if (PanelId == value)
				{
					return;
				}
				Str["RibbonPanelSourceReference_msPanelId"] = value;
				UpdateRevision();
			}
		}

		/// <summary>
		/// Gets or sets how the panel behaves when the ribbon is resized.
		/// </summary>
		public RibbonPanelResizeStyle ResizeStyle
		{
			get { return ValueForRibbonPanelResizeStyle["RibbonPanelSourceReference_mResizeStyle"]; }
			set
			{
				if (ResizeStyle == value)
				{
					return;
				}
				ValueForRibbonPanelResizeStyle["RibbonPanelSourceReference_mResizeStyle"] = value;
				UpdateRevision();
			}
		}

		public RibbonPanelSourceReference()
			: base(null)
		{
		}

		public override void CopyFrom(RibbonItem dbItem)
		{
			base.CopyFrom(dbItem);
			// Runs after the base copy, so PanelId and ResizeStyle come from the source last.
			CopyProperties(dbItem);
		}

		private void CopyProperties(RibbonItem source)
		{
			// A source that is not a reference leaves PanelId and ResizeStyle unchanged.
			if (source is RibbonPanelSourceReference reference)
			{
				PanelId = reference.PanelId;
				ResizeStyle = reference.ResizeStyle;
			}
		}

		public override void Replace(CustomizationElement element)
		{
			base.Replace(element);
			// By the time this throws, base.Replace has already run.
			if (!(element is RibbonPanelSourceReference))
			{
				throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));
			}
			CopyProperties(element as RibbonItem);
		}

		public override void FillPropertyBag(IPropertyBag propBag)
		{
			if (propBag == null)
			{
				return;
			}
			base.FillPropertyBag(propBag);
			propBag.AddProperty(this, "ResizeStyle", LocalDbCuiResources.GetString("IDS_AdjustSizeStyle"), typeof(RibbonPanelResizeStyle), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_RibbonPanelSourceReference_PropResizeStyle_Description"), ResizeStyle, "", PropertyConverters.RibbonPanelResizeStyleConverter);
		}
	}
}
