/*
 * A ribbon control for standard Quick Access Toolbar items: its Text setter stores the value
 * through SetTextNoUpdate, and its property bag adds Id and Text entries after the base control's
 * entries.
 */
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	public class QuickAccessToolbarStandardItem : RibbonControlBase
	{
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				// Assigning Text goes through SetTextNoUpdate rather than through the base setter.
				SetTextNoUpdate(value);
			}
		}

		public QuickAccessToolbarStandardItem()
			: base(null)
		{
		}

		public QuickAccessToolbarStandardItem(CustomizationElement parent)
			: base(parent)
		{
		}

		public override void FillPropertyBag(IPropertyBag propBag)
		{
			base.FillPropertyBag(propBag);
			// Runs after base.FillPropertyBag, so these two entries come after the base control's
			// properties.
			propBag.AddProperty(this, "Id", LocalDbCuiResources.GetString("ZcUd_PropID_DisplayName"), typeof(string), Util.PROP_CAT_Advanced, LocalDbCuiResources.GetString("ZcUd_QuickAccessToolbarStandardItem_PropId_Description"), Id, true);
			propBag.AddProperty(this, "Text", LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"), typeof(string), Util.PROP_CAT_Display_Name, LocalDbCuiResources.GetString("ZcUd_RibbonGalleryControl_PropName_Description"), Text, true);
		}		
	}
}
