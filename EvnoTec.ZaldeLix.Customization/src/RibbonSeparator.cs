namespace EvnoTec.ZaldeLix.Customization
{
	using System;
	using System.Xml.Serialization;
	using JalraFen;

	/// <summary>
	/// Represents a separator element on a ribbon panel.
	/// </summary>
	public class RibbonSeparator : RibbonItem
	{
		/// <summary>
		/// Gets or sets the visual appearance of the separator.
		/// </summary>
		[MergeProperty(true),
		XmlAttribute("Display")]
		public RibbonSeparatorStyle SeparatorStyle
		{
			get { return ValueForRibbonSeparatorStyle["RibbonSeparator_mSeparatorStyle"]; }

			set
			{
				// This early return keeps UpdateRevision from running when the assigned value is
				// unchanged.
				if (this.SeparatorStyle == value)
				{
					return;
				}

				ValueForRibbonSeparatorStyle["RibbonSeparator_mSeparatorStyle"] = value;
				UpdateRevision();
			}
		}

		/// <summary>
		/// Creates a <see cref="RibbonSeparator"/>.
		/// </summary>
		internal RibbonSeparator() : base(null)
		{
			// Every separator gets the same fixed Id, marked as not to be translated.
			this.Id = "ZcRibbonSeparator"; // NOXLATE
		}

		/// <summary>
		/// Creates a <see cref="RibbonSeparator"/> with the specified parent.
		/// </summary>
		/// <param name="parent">
		/// The parent element of this element.
		/// </param>
		public RibbonSeparator(CustomizationElement parent)
			: base(parent)
		{
			this.Id = "ZcRibbonSeparator"; // NOXLATE
		}

		/// <summary>
		/// Fills the RibbonSeparator information needed to display
		/// RibbonSeparator properties in the property browser of the interface.
		/// </summary>
		/// <param name="propBag">
		/// A pointer to the PropertyBag object used to collect the property grid information.
		/// </param>
		public override void FillPropertyBag(IPropertyBag propBag)
		{
			base.FillPropertyBag(propBag);

			// The null check guards only this addition; base.FillPropertyBag has already received
			// the same bag.
			if (propBag != null)
			{
				string propDesc = LocalDbCuiResources.GetString("ZcUd_RibbonSeparator_PropertySeparatorStyle_Description");
				propBag.AddProperty(this, "SeparatorStyle", LocalDbCuiResources.GetString("IDS_SeparatorStyle"), typeof(RibbonSeparatorStyle), Util.PROP_CAT_Appearance, propDesc, this.SeparatorStyle, "", PropertyConverters.RibbonSeparatorStyleConverter);
			}
		}

		/// <summary>
		/// Performs a replace operation on a given RibbonSeparator.
		/// </summary>
		/// <param name="element">
		/// The RibbonSeparator to be replaced.
		/// </param>
		/// <remarks>
		/// This method also copies the macros in this RibbonSeparator.
		/// </remarks>
		public override void Replace(CustomizationElement element)
		{
			base.Replace(element);

			// base.Replace has already run when a non-separator is rejected, so the exception
			// comes after the base part of the replace.
			if (!(element is RibbonSeparator dbRibbonSeparator))
			{
				throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));
			}

			CopyProperties(dbRibbonSeparator);
		}

		/// <summary>
		/// Copies one RibbonSeparator's properties to another existing
		/// RibbonSeparator.
		/// </summary>
		/// <param name="dbItem">
		/// The RibbonSeparator to be copied from.
		/// </param>
		public override void CopyFrom(RibbonItem dbItem)
		{
			base.CopyFrom(dbItem);

			// Unlike Replace, a non-separator source is accepted silently, and only the base
			// properties are copied.
			if (!(dbItem is RibbonSeparator dbRibbonSeparator))
			{
				return;
			}
			this.SeparatorStyle = dbRibbonSeparator.SeparatorStyle;
		}

		private void CopyProperties(RibbonItem source)
		{
			if (!(source is RibbonSeparator dbRibbonSeparator))
			{
				return;
			}
			this.SeparatorStyle = dbRibbonSeparator.SeparatorStyle;
		}
	}
}
