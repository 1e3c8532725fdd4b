using System;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// Represents a ToolbarButton in a Toolbar object.
	/// </summary>
	[XmlType]
	public class ToolbarButton : ToolbarItemBase, IReference
	{
		/// <summary>
		/// True if buttons represents a line of separation (IsSeparator), doesn't have a menu macro associated with it.
		/// False if this button has a menu macro associated with it.
		/// </summary>
		[XmlAttribute]
		public bool IsSeparator
		{
			// A button counts as a separator exactly when MacroID is null. There is no stored
			// flag, so setting MacroID to null turns a button into a separator, while an empty
			// string still counts as a non-separator.
			get { return MacroID == null; }
		}

		/// <summary>
		/// The references object of this toolbar button.
		/// </summary>
		public virtual string MacroID
		{
			get
			{ return Str["mToolbarButtonMacroID"]; }
			set
			{
				// Unchanged values return early, so the revision and the macro reference table
				// change only on a real change.
				if (Str["mToolbarButtonMacroID"] != value)
				{
					// The previous ID is kept so the reference update can move this button from
					// the old macro key to the new one. MenuMacroReference is read after the new
					// ID is stored, so it resolves through the new macro.
					string oldId = Str["mToolbarButtonMacroID"];
					Str["mToolbarButtonMacroID"] = value;
					// While parsing, the reference update is skipped, but the revision is still
					// bumped.
					if (!CustomizationSection.IsParsing)
						MenuMacroReference?.GetCUI()?.UpdateMacroRef(oldId, Str["mToolbarButtonMacroID"], this);
					UpdateRevision();
				}
			}
		}
  	
		/// <summary>
		/// The state of the new row flag for this button. If true, button becomes a row break for the toolbar.
		/// </summary>
		public bool IsRowBreak
		{
			get
			{ return ValueForBoolean["mToolbarButtonIsRowBreak"]; }
			set
			{ ValueForBoolean["mToolbarButtonIsRowBreak"] = value; }
		}

    /// <summary>
    /// The TB loader reference.
    /// </summary>
    public string Loader
    {
      get
      { return Str["m_ToolbarButtonLoader"]; }
      set
      { Str["m_ToolbarButtonLoader"] = value; }
    }

    public bool DrawSeparator
    {
      get
      { return ValueForBoolean["m_drawSeparator"]; }
      set
      { ValueForBoolean["m_drawSeparator"] = value; }
    }

		/// <summary>
		/// String representing the displayed name of the Toolbar Button in the user interface.
		/// </summary>
		/// <remarks>
    /// &amp; denotes a keyboard accelerator.
    /// </remarks>
		[XmlIgnore]
		public string Name
		{
			get
			{
				return XlateString.ToString(ValueForXlateString["mToolbarButtonName"]);
			}
			set
			{
				// Same text returns early, so no revision change is recorded.
				if( Name == value )
					return;
				ValueForXlateString["mToolbarButtonName"] = XlateString.Assign( this, 
					ValueForXlateString["mToolbarButtonName"], value );
				UpdateRevision();
			}
		}

		/// <summary>
		/// Reads and writes the stored translatable value directly, with no equality check and no
		/// UpdateRevision.
		/// </summary>
		internal XlateString SerializedName
		{
			get
			{
				return ValueForXlateString["mToolbarButtonName"];
			}
			set
			{
				ValueForXlateString["mToolbarButtonName"] = value;
			}
		}

		/// <summary>
		/// When it exists, this object points to the menu macro referenced by the Toolbar button. 
		/// null otherwise.
		/// </summary>
		public MenuMacro MenuMacroReference
		{
			get
			{
				// Null or empty IDs return null without consulting the UID table.
				if (string.IsNullOrEmpty(MacroID))
					return null;
				// The cast throws InvalidCastException if the ID maps to an element that is not a
				// MenuMacro. A null section yields null.
				return (MenuMacro)((CustomizationSection)CustomizationSection)?.UIDTable[MacroID];	
			}
		}

    internal ToolbarButton() : base(null) { }

	/// <summary>
	/// Constructs a new ToolbarButton.
	/// </summary>
	/// <param name="parent">The Toolbar that is a parent to this button.</param>
	public ToolbarButton( Toolbar parent ) 
			: base( parent )
		{
			// Starts with a null MacroID, so a new button is a separator until a macro is
			// assigned.
			Str["mToolbarButtonMacroID"] = null;
 			Parent?.ToolbarItems?.Add(this);
			parent?.FireModifiedEvent();
		}

	/// <summary>
	/// Constructs a new ToolbarButton.
	/// </summary>
	/// <param name="parent">The Toolbar that is a parent to this button.</param>
	/// <param name="index">The position in which to insert the button in the parent toolbar.</param>
	public ToolbarButton( Toolbar parent, int index ) 
			: base( parent )
		{
			Str["mToolbarButtonMacroID"] = null;
      // Without a parent list the button stays detached and no modified event fires. An index
      // outside 0..Count-1 appends: with 3 items, index 3 or -1 puts the button at position 3.
      if (Parent?.ToolbarItems == null) return;
      if (index > -1 && index < Parent.ToolbarItems.Count )
        Parent.ToolbarItems.Insert(index, this);
      else
        Parent.ToolbarItems.Add(this);
      parent.FireModifiedEvent();
		}

	/// <summary>
	/// Constructs a new ToolbarButton.
	/// </summary>
	/// <param name="macroId">The menu macro ID referenced by this Toolbar button.</param>
	/// <param name="name">The name of the Toolbar button object displayed in the user interface.</param>
	/// <param name="parent">The Toolbar that is a parent to this button.</param>
	/// <param name="index">The position in which to insert the button in the parent toolbar.</param>
	/// <remarks>
  /// &amp; denotes a keyboard accelerator.
  /// </remarks>
	public ToolbarButton( string macroId, string name, Toolbar parent, int index ) 
			: base( parent )
		{
			Str["mToolbarButtonMacroID"] = macroId;

            // A null name is filled from the referenced macro. An explicit empty string is kept.
            if (name == null && !string.IsNullOrEmpty(MacroID))
            {
                MenuMacro macro = (MenuMacro)((CustomizationSection)CustomizationSection)?.UIDTable[macroId];
                name = macro?.macro?.Name;
            }

			// The name is set before the button joins the parent list.
			Name = name;
            if (Parent?.ToolbarItems == null) return;
            if (index > -1 && index < Parent.ToolbarItems.Count)
              Parent.ToolbarItems.Insert(index, this);
            else
              Parent.ToolbarItems.Add(this);
            parent.FireModifiedEvent();
		}

    /// <summary>
    /// Constructs a new ToolbarButton.
    /// </summary>
    /// <param name="source">The toolbar button to copy.</param>
    /// <param name="parent">The Toolbar that is a parent to this button.</param>
    /// <param name="index">The position in which to insert the button in the parent toolbar.</param>
    public ToolbarButton(ToolbarButton source, Toolbar parent, int index)
        : base(parent)
    {
      // A null source leaves a detached button with no macro and no name.
      if (source == null) return;

      if (!source.IsSeparator)
      {
        // Non-separators get their own cloned macro rather than sharing the source's, so the
        // copy's MacroID differs from the source's.
        MenuMacro macro = CustomizationSection.CloneMenuMacro(source.MenuMacroReference, false);
#pragma warning disable 0618
        // Written to the store directly, bypassing the MacroID setter, so no reference update or
        // revision bump happens here.
        Str["mToolbarButtonMacroID"] = macro.ElementID;
#pragma warning restore 0618
      }
			Name = source.Name;
			IsRowBreak = source.IsRowBreak;

			// the button is inserted in the parent even if it is a row break.
      if (Parent?.ToolbarItems == null) return;
      if (index > -1 && index < Parent.ToolbarItems.Count)
        Parent.ToolbarItems.Insert(index, this);
      else
        Parent.ToolbarItems.Add(this);
      parent.FireModifiedEvent();
    }

    internal override void PostProcess( ElementBase tb )
		{
			// Anything that is neither a ToolPanel nor a Toolbar makes the cast throw.
			if( tb is ToolPanel )
				base.PostProcess( (ToolPanel)tb );
			else
				base.PostProcess( (Toolbar)tb );

			// Row breaks and separators carry no display name to resolve or register.
			if( !IsRowBreak && !IsSeparator )
			{
				CustWrap cui = GetCUI();
				// When the file gave no name, the referenced macro's name is used.
				if( ValueForXlateString[ "mToolbarButtonName" ] == null )
				{
					MenuMacro macro=cui?.getMenuMacro( MacroID );
					Name = macro?.macro?.Name;
				}
				CustomizationSection.UIDTable.PostProcessXlateString( ValueForXlateString[ "mToolbarButtonName" ] );
			}

			// Every button, including separators and row breaks, is registered here.
			CustomizationReference.AddMacroRef( this );
		}

		/// <summary>
		/// Replaces this Toolbar button with the button supplied.
		/// </summary>
		/// <param name="item">ToolbarButton to copy.</param>
		/// <exception cref="System.InvalidCastException">
		/// If item is not a ToolbarButton.
		/// </exception>
		public override void Replace( CustomizationElement item )
		{
			ToolbarButton replaceTo = item as ToolbarButton;
			if( replaceTo == null )
			{
				throw new System.InvalidCastException( LocalDbCuiResources.GetString( "API_Invalid_Type" ) );
			}
			Name = replaceTo.Name;
			// MacroID goes through its setter, so the macro reference table is updated.
			MacroID = replaceTo.MacroID;
			// A case-only difference keeps the current ElementID.
			if ( !Util.IsEqualNoCase( ElementID, replaceTo.ElementID ) )
				ElementID = replaceTo.ElementID;
			return;
		}

    /// <summary>
    /// See <see cref="Customization.ICustomizationElement.FillPropertyBag"/>
    /// </summary>
    public override void FillPropertyBag( IPropertyBag propBag )
    {
      if( propBag == null )
        return;

      // if it is a separator catch early and return.
      if (IsSeparator)
      {
        propBag.AddProperty( this, "IsSeparator", LocalDbCuiResources.GetString( "IDS_IsSeparator" ),
                      typeof( Boolean ), Util.PROP_CAT_General, "",
                      IsSeparator, "", PropertyConverters.LocalizedBooleanConverter, true );

        return;
      }

      // add Name first
      propBag.AddProperty( this, "Name", LocalDbCuiResources.GetString( "ZcUd_PropName_DisplayName" ),
                           typeof( String ), Util.PROP_CAT_Display_Name,
                            LocalDbCuiResources.GetString( "ZcUd_PopMenuItem_PropName_Description" ),
                            Name );

      // add MenuMacro properties here
      addProperties( propBag, true, true ); // adding the name again
      addInternalUseProperties( propBag );
    }

    protected void addProperties( IPropertyBag propBag, bool includeImages, bool includeName )
    {
      // The macro's own properties are listed first, then this button's read-only MacroID.
      MenuMacroReference?.macro?.addProperties(propBag, includeImages, includeName);

      // Add this to the properties bag
      string descr = LocalDbCuiResources.GetString( "ZcUd_MenuMacro_PropElementID_Description" );

      // attributes
      propBag?.AddProperty( this, "MacroID", LocalDbCuiResources.GetString( "ZcUd_PropElementID_DisplayName" ),
                            typeof( String ), Util.PROP_CAT_Advanced, descr, MacroID,
                            true /* read only */ );
    }

		internal override string GetUIDPrefix()
		{
			return "ID_TBBTN" + UserPrefix();
		}
	}
}
