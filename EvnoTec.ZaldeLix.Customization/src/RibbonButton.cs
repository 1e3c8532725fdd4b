/*
 * Holds a ribbon button's style, key tip and group name in keyed value tables, and every setter
 * skips unchanged values before calling UpdateRevision. CopyFrom first copies the base item data
 * and then, when the source is also a RibbonButton, these three values. Replace does the same
 * through CopyProperties after the base replacement. FillPropertyBag adds the button's own
 * editable entries after the base entries, and it makes the style read-only when the button sits
 * in a RibbonFoldPanel.
 */
using System;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// 
	/// ZALDELIX RibbonButton Class
	/// 
	/// This class supports both RibbonMenuButton and RibbonCommandButton Types.
	/// </summary>
	public class RibbonButton : RibbonItem
	{
		#region Properties

		/// <summary>
		/// 
		/// [R/W] Dynamic Property
		/// 
		/// </summary>
		public RibbonButtonStyle ButtonStyle
		{
			get
			{
				// Both accessors use this exact key spelling, so any change must be made in both
				// places.
				return ValueForRibbonButtonStyle["RibbonButotn_mButtonStyle"];
			}
			set
			{
				if (ButtonStyle == value)
					return;

				ValueForRibbonButtonStyle["RibbonButotn_mButtonStyle"] = value;
				UpdateRevision();
			}
		}

		/// <summary>
		/// 
		/// [R/W] Property, maximum length 3
		/// 
		/// </summary>
		public string KeyTip
		{
			get
			{
				return Str["RibbonButton_msKeyTip"];
			}
			set
			{
				if (KeyTip != value)
				{
					// A key tip longer than three characters is ignored silently and the old value
					// stays; for example, "ABCD" leaves the key tip unchanged, while null or "AB"
					// is stored.
					if (value != null && value.Length > 3)
						return;

					Str["RibbonButton_msKeyTip"] = value;
					UpdateRevision();
				}
			}
		}

		/// <summary>
		/// 
		/// [R/W] Property
		/// 
		/// </summary>
		public string GroupName
		{
			get
			{
				string groupName = XlateString.ToString(ValueForXlateString["RibbonButton_msGroupName"]);

				// A missing group name reads as an empty string, so callers never get null from
				// this getter.
				if (string.IsNullOrEmpty(groupName))
					groupName = "";

				return groupName;
			}
			set
			{
				if (GroupName == value)
					return;

				ValueForXlateString["RibbonButton_msGroupName"] = XlateString.Assign(this, ValueForXlateString["RibbonButton_msGroupName"], value);
				UpdateRevision();
			}
		}

		// Serialization helper
		internal XlateString SerializedGroupName
		{
			get
			{
				return ValueForXlateString["RibbonButton_msGroupName"];
			}
			set
			{
				ValueForXlateString["RibbonButton_msGroupName"] = value;
			}
		}
		#endregion

		/// <summary>
		/// 
		/// Constructor
		/// 
		/// </summary>
		internal RibbonButton()
			: base(null)
		{
			// Both constructors give every new button the same default Id.
			Id = "ZcRibbonButton";
		}

		public RibbonButton(CustomizationElement parent)
			: base(parent)
		{
			Id = "ZcRibbonButton";
		}

		#region Internal Methods

		public override void CopyFrom(RibbonItem dbItem)
		{
			// The base item data is copied first; the button-specific values follow only when the
			// source is a RibbonButton, so any other RibbonItem source copies just the base part.
			base.CopyFrom(dbItem);

			if (dbItem is RibbonButton)
			{
				// Each value goes through its setter, so unchanged values are skipped and changed
				// ones update the revision.
				GroupName = ((RibbonButton)dbItem).GroupName;
				ButtonStyle = ((RibbonButton)dbItem).ButtonStyle;
				KeyTip = ((RibbonButton)dbItem).KeyTip;
			}
		}

		private void CopyProperties(RibbonItem source)
		{
			// Copies the same three values that CopyFrom does, for use by Replace after its type
			// check.
			if (source is RibbonButton)
			{
				GroupName = ((RibbonButton)source).GroupName;
				ButtonStyle = ((RibbonButton)source).ButtonStyle;
				KeyTip = ((RibbonButton)source).KeyTip;
			}
		}
		#pragma warning disable 1591  // ignore the warning on missing summary descriptions

		public override void FillPropertyBag(IPropertyBag propBag)
		{
			base.FillPropertyBag(propBag);

			string resConsts = LocalDbCuiResources.GetString("ID_INFO3015");
			// The resource text from ID_INFO3015 is inserted into the ElementID description's
			// format string.
			string idDesc = string.Format(LocalDbCuiResources.GetString("ZcUd_RibbonToggleButton_PropertyElementID_Description"), resConsts);
			propBag.AddProperty(this, "ElementID", LocalDbCuiResources.GetString("ZcUd_PropElementID_DisplayName"), typeof(string), Util.PROP_CAT_Advanced, idDesc, ElementID, true);
			propBag.AddProperty(this, "Text", LocalDbCuiResources.GetString("ZcUd_PropDisplayText_DisplayName"), typeof(string), Util.PROP_CAT_Display_Name, LocalDbCuiResources.GetString("ZcUd_RibbonTabSource_PropDisplayText_Description"), Text);
			// The button style cannot be edited when the button's parent is a RibbonFoldPanel.
			bool isReadOnly = (Parent != null && Parent is RibbonFoldPanel) ? true : false;
			propBag.AddProperty(this, "ButtonStyle", LocalDbCuiResources.GetString("ZcUd_PropButtonStyle_DisplayName"), typeof(RibbonButtonStyle), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_RibbonToggleButton_PropertyButtonStyle_Description"), ButtonStyle, "", PropertyConverters.RibbonButtonStyleConverter, isReadOnly);
			propBag.AddProperty(this, "KeyTip", LocalDbCuiResources.GetString("ZcUd_PropKeyHints_DisplayName"), typeof(string), Util.PROP_CAT_Access, LocalDbCuiResources.GetString("ZcUd_RibbonSplitButton_PropKeyHints_Description"), KeyTip);
			propBag.AddProperty(this, "GroupName", LocalDbCuiResources.GetString("ZcUd_PropGroupName_DisplayName"), typeof(string), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_RibbonCommandButton_PropGroupName_Description"), GroupName);
		}

		/// <summary>
		/// 
		/// Copy the modified values from 'element'
		/// 
		/// </summary>
		public override void Replace(CustomizationElement element)
		{
			// The base replacement runs before the type check, so a non-button element reaches
			// base.Replace before the InvalidCastException below.
			base.Replace(element);

			RibbonButton btnSource = element as RibbonButton;

			if (btnSource == null)
				throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));

			CopyProperties(btnSource);
		}

		#endregion
	}
}
