/*
 * Represents a dialog box launcher: a command holder with a key tip, created under a
 * RibbonPanelSource. All command and macro handling comes from RibbonCommandHolder. This class
 * adds only the key tip, which it copies on CopyFrom and Replace and lists in the property browser
 * once a command ID is set.
 */
using System;
using System.Security.Permissions;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// Encapsulates information about the Ribbon dialog box launcher.
	/// </summary>
	public class RibbonDialogBoxLauncher : RibbonCommandHolder
    {
        #region Members

        internal RibbonDialogBoxLauncher() : base(null)
        { }
        public RibbonDialogBoxLauncher(RibbonPanelSource dbPanelSource) : base(dbPanelSource)
		{
		}

        #region Public

        public override void CopyFrom(RibbonItem dbItem)
        {
            // The holder copy maps the command first; the key tip follows only from another
            // launcher.
            base.CopyFrom(dbItem);
            RibbonDialogBoxLauncher sourceLauncher = dbItem as RibbonDialogBoxLauncher;
            if (sourceLauncher != null)
                this.KeyTip = sourceLauncher.KeyTip;
        }

        private void CopyProperties(RibbonItem source)
        {
            RibbonDialogBoxLauncher sourceLauncher = source as RibbonDialogBoxLauncher;
            if (sourceLauncher != null)
                this.KeyTip = sourceLauncher.KeyTip;
        }

        #region Property Browser Implementation
        /// <summary>
        /// Does not call the holder's FillPropertyBag, so no macro properties are listed. The
        /// KeyTip row appears only when CommandID is non-empty.
        /// </summary>
        public override void FillPropertyBag(IPropertyBag propBag)
		{
			if (propBag == null)
				return; // nothing to do

			// Element ID
			string description = LocalDbCuiResources.GetString("ZcUd_MenuMacro_PropElementID_Description");

			propBag.AddProperty(this, "CommandID",
				LocalDbCuiResources.GetString("ZcUd_PropElementID_DisplayName"),
				typeof(string), Util.PROP_CAT_Advanced,
				description,
				CommandID, true);

			if (!string.IsNullOrEmpty(CommandID))
			{
				// Key hint
				propBag.AddProperty(this, "KeyTip",
					LocalDbCuiResources.GetString("ZcUd_PropKeyHints_DisplayName"),
					typeof(string), Util.PROP_CAT_Access,
					LocalDbCuiResources.GetString("ZcUd_RibbonSplitButton_PropKeyHints_Description"),
					KeyTip);
			}
		}
		#endregion

        public override void Replace(CustomizationElement element)
        {
            // base.Replace already requires a RibbonCommandHolder and copies its command through
            // the holder's private CopyProperties. This step then requires a launcher and copies
            // the key tip.
            base.Replace(element);

            RibbonDialogBoxLauncher newElement = element as RibbonDialogBoxLauncher;
            if (newElement == null)
                throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));

            this.CopyProperties(newElement);
        }
        #endregion
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the character that is underlined on the command.
        /// </summary>
        public string KeyTip
        {
            get
            {
                return Str["RibbonDialogBoxLauncher_msKeyTip"];
            }

            set
            {
                if (KeyTip != value)
                {
                    // Key tips longer than three characters are ignored; null and "" are stored.
                    if (value == null || value.Length <= 3)
                    {
                        Str["RibbonDialogBoxLauncher_msKeyTip"] = value;
                        UpdateRevision();
                    }
                }
            }
        }
        #endregion
    }
}
