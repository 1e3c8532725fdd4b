/*
 * Describes a ribbon toggle button: a button style and a key tip of up to three characters on top
 * of the common ribbon item data. Both constructors give the element the fixed Id
 * "ZcRibbonToggleButton". CopyFrom and Replace copy the style and key tip from another toggle
 * button. FillPropertyBag exposes text, ID, style and key tip.
 */
namespace EvnoTec.ZaldeLix.Customization
{
    using System;
    using System.Xml.Serialization;

    public class RibbonToggleButton : RibbonItem
    {
        public RibbonButtonStyle ButtonStyle
        {
            get
            {
                return ValueForRibbonButtonStyle["RibbonToggleButton_mButtonStyle"];
            }
            set
            {
                if (ButtonStyle == value)
                {
                    return;
                }
                ValueForRibbonButtonStyle["RibbonToggleButton_mButtonStyle"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Longer than three characters is ignored, keeping the previous key tip. Null is accepted,
        /// and equal values skip UpdateRevision.
        /// </summary>
        public string KeyTip
        {
            get
            {
                return Str["RibbonToggleButton_msKeyTip"];
            }
            set
            {
                if (KeyTip == value || (value != null && value.Length > 3))
                {
                    return;
                }
                Str["RibbonToggleButton_msKeyTip"] = value;
                UpdateRevision();
            }
        }
        internal RibbonToggleButton()
          : base((CustomizationElement)null)
        {
            // Every instance gets the same Id, whatever its parent.
            Id = "ZcRibbonToggleButton";
        }
        public RibbonToggleButton(CustomizationElement parent)
          : base(parent)
        {
            Id = "ZcRibbonToggleButton";
        }
        /// <summary>
        /// Style and key tip are copied only from another toggle button; other RibbonItem sources
        /// get just the base copy.
        /// </summary>
        public override void CopyFrom(RibbonItem dbItem)
        {
            base.CopyFrom(dbItem);
            RibbonToggleButton rtb = dbItem as RibbonToggleButton;
            if (rtb != null)
            {
                ButtonStyle = rtb.ButtonStyle;
                KeyTip = rtb.KeyTip;
            }
        }
        private void CopyProperties(RibbonItem source)
        {
            RibbonToggleButton rtb = source as RibbonToggleButton;
            if (rtb != null)
            {
                ButtonStyle = rtb.ButtonStyle;
                KeyTip = rtb.KeyTip;
            }
        }
        public override void FillPropertyBag(IPropertyBag propBag)
        {
            if (propBag == null)
            {
                return;
            }
            base.FillPropertyBag(propBag);
            propBag.AddProperty(this, "Text", LocalDbCuiResources.GetString("ZcUd_PropDisplayText_DisplayName"), typeof(string), Util.PROP_CAT_Display_Name, LocalDbCuiResources.GetString("ZcUd_RibbonTabSource_PropDisplayText_Description"), Text);
            string sDesc = LocalDbCuiResources.GetString("ZcUd_RibbonToggleButton_PropertyElementID_Description");
            propBag.AddProperty(this, "ElementID", LocalDbCuiResources.GetString("ZcUd_PropElementID_DisplayName"), typeof(string), Util.PROP_CAT_Advanced, sDesc, ElementID, true);
            // True only when the button sits in a RibbonFoldPanel. This flag is passed as the last
            // argument of the ButtonStyle property.
            bool isReadOnly = Parent != null && Parent is RibbonFoldPanel;
            propBag.AddProperty(this, "ButtonStyle", LocalDbCuiResources.GetString("ZcUd_PropButtonStyle_DisplayName"), typeof(RibbonButtonStyle), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_RibbonToggleButton_PropertyButtonStyle_Description"), ButtonStyle, "", PropertyConverters.RibbonButtonStyleConverter, isReadOnly);
            propBag.AddProperty(this, "KeyTip", LocalDbCuiResources.GetString("ZcUd_PropKeyHints_DisplayName"), typeof(string), Util.PROP_CAT_Access, LocalDbCuiResources.GetString("ZcUd_RibbonSplitButton_PropKeyHints_Description"), KeyTip);
        }
        /// <summary>
        /// A non-toggle-button element raises InvalidCastException after base.Replace has run.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element);
            RibbonToggleButton ribButton = element as RibbonToggleButton;
            if (ribButton == null)
            {
                throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));
            }
            CopyProperties(ribButton);
        }
    }
}
