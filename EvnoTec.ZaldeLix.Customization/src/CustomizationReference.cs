/*
 * A customization element that points to a menu macro by MacroID, kept in the string store under
 * "mRefMacroID". Changing MacroID outside parsing moves the element's entry in the CUI macro
 * reference map from the old ID to the new one and bumps its revision. Elements loaded from a file
 * register their reference in PostProcess instead. MenuMacroReference resolves the ID through the
 * section's UID table.
 */
using System;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	public abstract class CustomizationReference : CustomizationElement, IReference
	{
		//Members
		internal const string mRefMacroID = "mRefMacroID";

        public string MacroID
		{
			get { return Str[mRefMacroID]; }
			set
			{
				// Setting the current value again does nothing, so the revision is not touched.
				if (Str[mRefMacroID] == value)
					return;
				string oldMacroId = Str[mRefMacroID];
				Str[mRefMacroID] = value;
				if (!EvnoTec.ZaldeLix.Customization.CustomizationSection.IsParsing)
					Parent?.GetCUI()?.UpdateMacroRef(oldMacroId, Str[mRefMacroID], this);
				UpdateRevision();
			}
		}

		public MenuMacro MenuMacroReference
		{
            get
            {
                if (string.IsNullOrEmpty(MacroID))
                    return null;
                // A null or empty MacroID yields null without a table lookup.
                return (MenuMacro)this.CustomizationSection.UIDTable[MacroID];
            }

        }

		//Methods

		protected CustomizationReference(ElementBase parent) : base(parent) { }

		protected CustomizationReference(ElementBase parent, string macroID)
			: this(parent, macroID,
				   Version.CurrentVersion) { }

		protected CustomizationReference(ElementBase parent, string macroID, Version revision)
			: base(parent, revision)
		{
            // The constructor stores the ID but does not register a macro reference. That happens
            // in PostProcess or when the element is inserted into a collection.
            Str[mRefMacroID] = macroID;
        }

		internal override void PostProcess(ElementBase obj)
		{
			base.PostProcess(obj);
			if (MacroID != null)
				GetCUI()?.AddMacroRef(MacroID, this);
		}

		/// <summary>
		/// Registers any IReference element that has a non-null MacroID. Other elements are
		/// ignored.
		/// </summary>
		internal static void AddMacroRef(CustomizationElement element)
		{
			var reference = element as IReference;
			if (reference != null && reference.MacroID != null)
				element?.GetCUI()?.AddMacroRef(reference.MacroID, element);
		}

		/// <summary>
		/// The referenced macro's properties are added first, then MacroID as its own property in
		/// the advanced category, passed with true as the last argument.
		/// </summary>
		protected void addProperties(IPropertyBag propBag, bool includeImages, bool includeName)
		{
			MenuMacroReference?.macro?.addProperties(propBag, includeImages, includeName);
			var macroIDCategoryName = Util.PROP_CAT_Advanced;
			var tiDesc = LocalDbCuiResources.GetString("ZcUd_MenuMacro_PropElementID_Description");
			if (propBag != null)
                propBag.AddProperty(this, "MacroID", LocalDbCuiResources.GetString("ZcUd_PropElementID_DisplayName"),
					typeof(string), macroIDCategoryName,
					tiDesc, MacroID, true);
		}
	}
}
