namespace EvnoTec.ZaldeLix.Customization
{
	using System.Collections.ObjectModel;

	/// <summary>
	/// The base class of the ribbon elements.
	/// </summary>
	public abstract class RibbonItem : CustomizationElement
	{
		/// <summary>
		/// Gets or sets the identifier of the ribbon element.
		/// </summary>
		public string Id
		{
			get { return Str["RibbonItem_msId"]; }
			set
			{
				if (Id == value)
				{
					return;
				}
				Str["RibbonItem_msId"] = value;
				UpdateRevision();
			}
		}

		/// <summary>
		/// Gets or sets the text of the ribbon element.
		/// </summary>
		public virtual string Text
		{
			get { return Str["RibbonItem_msText"]; }
			set
			{
				if (Text == value)
				{
					return;
				}
				Str["RibbonItem_msText"] = value;
				UpdateRevision();
			}
		}

		/// <summary>
		/// Gets the menu group that contains this element.
		/// </summary>
		public MenuGroup MenuGroup
		{
			// Null while the element belongs to no customization section.
			get { return CustomizationSection?.MenuGroup; }
		}

		/// <summary>
		/// Set directly without a revision bump, so changing it never marks the element as
		/// modified.
		/// </summary>
		internal bool IsFirstImageControlInPanel
		{
			get { return ValueForBoolean["RibbonItem_mbIsFirstImageControlInPanel"]; }
			set { ValueForBoolean["RibbonItem_mbIsFirstImageControlInPanel"] = value; }
		}

		protected RibbonItem(CustomizationElement parent)
			: base(parent)
		{
		}

		/// <summary>
		/// Unlike the Text setter, this does not call UpdateRevision.
		/// </summary>
		protected void SetTextNoUpdate(string text)
		{
			Str["RibbonItem_msText"] = text;
		}

		/// <summary>
		/// Does nothing outside a customization section. Subclasses choose the prefix through
		/// GetUIDPrefix.
		/// </summary>
		internal void IssueUID()
		{
			CustomizationSection cs = CustomizationSection;
			if (cs != null)
			{
				Str[UidString] = cs.UIDTable.IssueUID(null, GetUIDPrefix(), this);
			}
		}

		/// <summary>
		/// Gets the menu macro that this element runs, or null.
		/// </summary>
		public virtual MenuMacro GetMenuMacro()
		{
			return null;
		}

		/// <summary>
		/// A null collection, or an element without a macro, adds nothing.
		/// </summary>
		internal virtual void GetMenuMacros(Collection<MenuMacro> dbMenuMacroCollection)
		{
			MenuMacro macro = GetMenuMacro();
			if (dbMenuMacroCollection != null && macro != null)
			{
				dbMenuMacroCollection.Add(macro);
			}
		}

		/// <summary>
		/// Returns the menu macro for macroId of the source element, cloned into this
		/// customization section when the source lives in another one.
		/// </summary>
		protected MenuMacro CloneMenuMacro(string macroId, RibbonItem source)
		{
			CustomizationSection sourceCs = source?.CustomizationSection;
			if (string.IsNullOrEmpty(macroId) || sourceCs == null)
			{
				return null;
			}
			MenuMacro macro = sourceCs.getMenuMacro(macroId);
			// Outside another section, the source's own macro instance is returned. It is cloned
			// only when the two elements are in different sections.
			if (macro == null || CustomizationSection == null || CustomizationSection == sourceCs)
			{
				return macro;
			}
			return CustomizationSection.CloneMenuMacro(macro, true);
		}

		/// <summary>
		/// Copies the properties of another ribbon element to this one.
		/// </summary>
		public virtual void CopyFrom(RibbonItem dbItem)
		{
			CopyProperties(dbItem);
		}

		public override void Replace(CustomizationElement element)
		{
			base.Replace(element);
			CopyProperties(element as RibbonItem);
		}

		/// <summary>
		/// A null source leaves Id and Text unchanged. Each assignment bumps the revision only if
		/// the value differs.
		/// </summary>
		private void CopyProperties(RibbonItem source)
		{
			if (source == null)
			{
				return;
			}
			Id = source.Id;
			Text = source.Text;
		}
	}
}
