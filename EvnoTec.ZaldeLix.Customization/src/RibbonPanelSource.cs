/*
 * Defines a ribbon panel's contents and settings. The constructors create an item collection and a
 * dialog box launcher. The name, key tip, editor visibility and aliases are kept under string keys
 * in typed value tables. Setters return early on an unchanged value and call UpdateRevision only
 * on a real change. CopyFrom copies the settings and then clones each source item into Items,
 * while Replace copies the settings but empties Items. PostProcess runs the base step, then the
 * launcher, then every item, with this panel passed as owner.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	using System;
	using System.Collections.ObjectModel;
	using System.Xml.Serialization;

	/// <summary>
	/// The definition of a ribbon panel: its rows, buttons and other items, which ribbon tabs
	/// reference through <see cref="RibbonPanelSourceReference"/> elements.
	/// </summary>
	public class RibbonPanelSource : RibbonItem, ICustomizationContainer
	{
		/// <summary>
		/// Gets the items of the panel.
		/// </summary>
		public RibbonItemCollection Items
		{
			get { return ValueForRibbonItemCollection["RibbonPanelSource_mItems"]; }
		}

		/// <summary>
		/// Returns the same object as Items, so a change made through either one shows in both.
		/// </summary>
		public CustomizationCollection ContainerCollection
		{
			get { return Items; }
		}

		/// <summary>
		/// Gets the dialog box launcher of the panel.
		/// </summary>
		public RibbonDialogBoxLauncher DialogBoxLauncher
		{
			get { return ValueForRibbonDialogBoxLauncher["RibbonPanelSource_mDialogBoxLauncher"]; }
		}

		/// <summary>
		/// Gets or sets the name of the panel.
		/// </summary>
		[XmlIgnore]
		public string Name
		{
			get { return XlateString.ToString(ValueForXlateString["RibbonPanelSource_msName"]); }
			set
			{
				if (Name == value)
				{
					return;
				}
				// Assign takes the stored XlateString and the new text, and its result replaces
				// the stored entry; the early return above keeps an unchanged name from bumping
				// the revision.
				ValueForXlateString["RibbonPanelSource_msName"] = XlateString.Assign(this, ValueForXlateString["RibbonPanelSource_msName"], value);
				UpdateRevision();
			}
		}

		/// <summary>
		/// Reads and writes the raw stored XlateString under the same key as Name, without Name's
		/// equality check or UpdateRevision call.
		/// </summary>
		internal XlateString SerializedName
		{
			get { return ValueForXlateString["RibbonPanelSource_msName"]; }
			set { ValueForXlateString["RibbonPanelSource_msName"] = value; }
		}

		/// <summary>
		/// Gets the aliases of the panel.
		/// </summary>
		public AliasCollection Aliases
		{
			get
			{
				// The alias collection is created on first read and given this panel, so Aliases
				// never returns null.
				if (ValueForAliasCollection["RibbonPanelSource_mAlias"] == null)
				{
					ValueForAliasCollection["RibbonPanelSource_mAlias"] = new AliasCollection(this);
				}
				return ValueForAliasCollection["RibbonPanelSource_mAlias"];
			}
		}

		/// <summary>
		/// Gets or sets the key tip of the panel (at most 3 characters).
		/// </summary>
		public string KeyTip
		{
			get { return Str["RibbonPanelSource_msKeyTip"]; }
			set
			{
				// A value longer than 3 characters is dropped silently: "ABCD" leaves the old key
				// tip and the revision unchanged. Null passes the length test and clears a key tip
				// that was set.
				if (KeyTip == value || (value != null && value.Length > 3))
				{
					return;
				}
				Str["RibbonPanelSource_msKeyTip"] = value;
				UpdateRevision();
			}
		}

		/// <summary>
		/// Gets or sets whether the customization editor hides the panel.
		/// </summary>
		public bool IsHiddenInEditor
		{
			get { return ValueForBoolean["RibbonPanelSource_mbHiddenInEditor"]; }
			set
			{
				if (IsHiddenInEditor == value)
				{
					return;
				}
				ValueForBoolean["RibbonPanelSource_mbHiddenInEditor"] = value;
				UpdateRevision();
			}
		}

		/// <summary>
		/// Builds a panel with no parent; the items collection still gets this panel as owner,
		/// while the launcher uses its parameterless constructor.
		/// </summary>
		internal RibbonPanelSource()
			: base((CustomizationElement)null)
		{
			ValueForRibbonItemCollection["RibbonPanelSource_mItems"] = new RibbonItemCollection(this);
			ValueForRibbonDialogBoxLauncher["RibbonPanelSource_mDialogBoxLauncher"] = new RibbonDialogBoxLauncher();
		}

		public RibbonPanelSource(RibbonRoot ribbonRoot)
			: base(ribbonRoot)
		{
			ValueForRibbonItemCollection["RibbonPanelSource_mItems"] = new RibbonItemCollection(this);
			// The launcher gets this panel as owner only when a ribbon root is passed; with null
			// it is built as in the internal constructor.
			ValueForRibbonDialogBoxLauncher["RibbonPanelSource_mDialogBoxLauncher"] = ribbonRoot != null ? new RibbonDialogBoxLauncher(this) : new RibbonDialogBoxLauncher();
		}

		public override void CopyFrom(RibbonItem dbItem)
		{
			base.CopyFrom(dbItem);
			// For any other kind of ribbon item, only the base copy is done.
			if (!(dbItem is RibbonPanelSource source))
			{
				return;
			}
			CopyProperties(source);
			// Each item is cloned, not shared: Clone builds a new instance of the item's runtime
			// type, copies it and appends it, since insertBefore is null. Items this panel already
			// holds stay in place, so the copies follow them.
			foreach (RibbonItem item in source.Items)
			{
				Items.Clone(item, null);
			}
		}

		private void CopyProperties(RibbonPanelSource source)
		{
			KeyTip = source.KeyTip;
			IsHiddenInEditor = source.IsHiddenInEditor;
			// A null or empty source name is not copied, so the target keeps its own name.
			if (!string.IsNullOrEmpty(source.Name))
			{
				Name = source.Name;
			}
			DialogBoxLauncher.CopyFrom(source.DialogBoxLauncher);
			// Clearing first means none of the target's earlier aliases remain beside the copied
			// ones.
			Aliases.Clear();
			foreach (string alias in source.Aliases)
			{
				Aliases.Add(alias);
			}
		}

		internal override void GetMenuMacros(Collection<MenuMacro> dbMenuMacroCollection)
		{
			// Only the items contribute macros; the panel adds none of its own, and null items are
			// skipped.
			if (dbMenuMacroCollection == null)
			{
				return;
			}
			foreach (RibbonItem item in Items)
			{
				item?.GetMenuMacros(dbMenuMacroCollection);
			}
		}

		internal override void PostProcess(ElementBase parent)
		{
			base.PostProcess(parent);
			DialogBoxLauncher.PostProcess(this);
			Items.PostProcessCollection(this);
		}

		public override void Replace(CustomizationElement element)
		{
			base.Replace(element);
			// Unlike CopyFrom, this copies the settings but clears Items instead of cloning the
			// source's items, and it throws InvalidCastException for any other element type.
			if (!(element is RibbonPanelSource source))
			{
				throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));
			}
			CopyProperties(source);
			Items.Clear();
		}

		public override void FillPropertyBag(IPropertyBag propBag)
		{
			if (propBag == null)
			{
				return;
			}
			base.FillPropertyBag(propBag);
			// Properties are added in this order. Aliases is typed as a single string when the
			// section is read-only and as a string array otherwise.
			propBag.AddProperty(this, "Name", LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"), typeof(string), Util.PROP_CAT_General, LocalDbCuiResources.GetString("ZcUd_RibbonPanelSource_PropName_Description"), Name);
			propBag.AddProperty(this, "Text", LocalDbCuiResources.GetString("ZcUd_PropDisplayText_DisplayName"), typeof(string), Util.PROP_CAT_General, LocalDbCuiResources.GetString("ZcUd_RibbonPanelSource_PropDisplayText_Description"), Text);
			propBag.AddProperty(this, "KeyTip", LocalDbCuiResources.GetString("ZcUd_PropKeyHints_DisplayName"), typeof(string), Util.PROP_CAT_Access, LocalDbCuiResources.GetString("ZcUd_RibbonSplitButton_PropKeyHints_Description"), KeyTip);
			propBag.AddProperty(this, "Aliases", LocalDbCuiResources.GetString("ZcUd_PropAlias_DisplayName"), CustomizationSection.ReadOnly ? typeof(string) : typeof(string[]), Util.PROP_CAT_Advanced, LocalDbCuiResources.GetString("ZcUd_RibbonPanelSource_PropAlias_Description"), Aliases, "EvnoTec.ZaldeLix.Customization.AliasEditor", PropertyConverters.StringCollectionConverter);
			propBag.AddProperty(this, "ElementID", LocalDbCuiResources.GetString("ZcUd_PropElementID_DisplayName"), typeof(string), Util.PROP_CAT_Advanced, LocalDbCuiResources.GetString("ZcUd_RibbonPanelSource_PropElementID_Description"), ElementID, true);
		}

		internal override string GetUIDPrefix()
		{
			// Generated IDs start with "ID_Panel" followed by whatever UserPrefix returns.
			return "ID_Panel" + UserPrefix();
		}
	}
}
