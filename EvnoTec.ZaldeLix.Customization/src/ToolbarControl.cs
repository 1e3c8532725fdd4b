using System;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
  /// <summary>
  /// Represents a ToolbarControl in a Toolbar object.
  /// </summary>
  [XmlType]
  public class ToolbarControl : ToolbarItemBase
  {
    /// <summary>
    /// The type attribute object indicating the Control Type to use.
    /// </summary>
    [XmlAttribute]
    public ControlType ControlType
    {
      get
      { return ValueForControlType["mToobarControlType"]; }
      set
      {
        // The revision changes only on a real change, so assigning the current type leaves it
        // unchanged.
        if( ValueForControlType[ "mToobarControlType" ] != value )
        {
          ValueForControlType[ "mToobarControlType" ] = value;
          UpdateRevision();
        }
      }
    }

		/// <summary>
    /// The TB loader reference.
    /// </summary>
    public string Loader
    {
      get
      { return Str["mToolBarControlLoader"]; }
      set
      { Str["mToolBarControlLoader"] = value; }
    }

		internal string CustomControlName
		{
			get
			{ return Str[ "mCustomControlName" ]; }
			set
			{ Str[ "mCustomControlName" ] = value; }
		}

    internal ToolbarControl() : base( null ) { }

		/// <summary>
		/// Constructs a ToolbarControl.
		/// </summary>
    /// <param name="ct">The Control Type to use.</param>
    public ToolbarControl( ControlType ct ) : base( null )
    {
      // Writing the stored value directly skips the revision update that the ControlType setter
      // performs.
      ValueForControlType[ "mToobarControlType" ] = ct;
    }

		/// <summary>
		/// Constructs a ToolbarControl.
		/// </summary>
		/// <param name="ct">The Control Type to use.</param>
		/// <param name="parent">The parent Toolbar to add it to.</param>
		public ToolbarControl( ControlType ct, Toolbar parent ) : base( parent )
		{
			ValueForControlType[ "mToobarControlType" ] = ct;
			// Custom controls get a default name, because the ControlType property is not shown
			// for them.
			if( ct == ControlType.CustomControl )
				CustomControlName = "CustomControl";
			Parent.ToolbarItems.Add( this );
			parent.FireModifiedEvent();
		}

	/// <summary>
	/// Constructs a ToolbarControl.
	/// </summary>
	/// <param name="ct">The Control Type to use.</param>
	/// <param name="parent">The parent Toolbar to add it to.</param>
    /// <param name="index">The position in which to create this button.</param>
	public ToolbarControl( ControlType ct, Toolbar parent, int index ) 
			: base( parent )
  {
    ValueForControlType[ "mToobarControlType" ] = ct;
    if( ct == ControlType.CustomControl )
      CustomControlName = "CustomControl";
    // Without a parent or item list the control stays detached and no modified event is raised.
    if (Parent?.ToolbarItems == null) return;
    // Any index outside 0..Count-1 appends instead of inserting. With 3 items, an index of 1
    // inserts at position 1, while -1 or 3 appends.
    if (index > -1 && index < Parent.ToolbarItems.Count)
      Parent.ToolbarItems.Insert(index, this);
    else
      Parent.ToolbarItems.Add(this);
    parent.FireModifiedEvent();
  }

		/// <summary>
    /// Clones a ToolbarControl object that references the specified ToolbarControl object.
    /// </summary>
    /// <param name="source">The ToolbarControl object to clone.</param>
		/// <param name="parent">The parent Toolbar to add it to.</param>
    /// <param name="index">The position in which to create this button.</param>
    public ToolbarControl( ToolbarControl source, Toolbar parent, int index ) 
			: base( parent )
    {
      ValueForControlType[ "mToobarControlType" ] = source.ControlType;
      // A custom control keeps the source's name. Other types carry no name.
      if( ValueForControlType[ "mToobarControlType" ] == ControlType.CustomControl )
        CustomControlName = source.CustomControlName;
      if (Parent?.ToolbarItems == null) return;
      if (index > -1 && index < Parent.ToolbarItems.Count)
        Parent.ToolbarItems.Insert(index, this);
      else
        Parent.ToolbarItems.Add(this);
      parent.FireModifiedEvent();
    }

		internal override void PostProcess( ElementBase tb )
    {
      // The runtime type chooses the base overload. A tb that is neither a ToolPanel nor a Toolbar
      // fails the cast.
      if( tb is ToolPanel )
        base.PostProcess( (ToolPanel)tb );
      else
        base.PostProcess( (Toolbar)tb );
    }

    /// <summary>
    /// Replaces this tool bar control with the control supplied.
    /// </summary>
    /// <param name="item">The ToolbarControl to copy.</param>
    /// <exception cref="System.InvalidCastException">
    /// If the source object is not a ToolbarControl.
    /// </exception>
    public override void Replace( CustomizationElement item )
    {
      ToolbarControl ctrl = item as ToolbarControl;
      // A null item also lands here, because "as" yields null.
      if( ctrl == null )
      {
        throw new System.InvalidCastException( LocalDbCuiResources.GetString( "API_Invalid_Type" ) );
      }
      // Going through the property updates the revision only if the type actually differs.
      ControlType = ctrl.ControlType;
      if (ControlType == ControlType.CustomControl)
        CustomControlName = ctrl.CustomControlName;
      // An ID that differs only in letter case is kept as it is.
      if ( !Util.IsEqualNoCase( ElementID, ctrl.ElementID ) )
        ElementID = ctrl.ElementID;
      return;
    }

    /// <summary>
    /// See <see cref="Customization.ICustomizationElement.FillPropertyBag"/>
    /// </summary>
    public override void FillPropertyBag( IPropertyBag propBag )
    {
      if( propBag == null )
        return;

			// Custom controls list no ControlType. A control that has no parent lists none either.
			// The internal-use properties are always added.
			if( ValueForControlType[ "mToobarControlType" ] != ControlType.CustomControl )
			{
        string popTypeDescripion = LocalDbCuiResources.GetString("ZcUd_ToolbarControl_PropControl_Description");

				// Tool panels and toolbars each use their own converter, which limits the control
				// types that can be chosen.
				if (Parent is ToolPanel)
					propBag.AddProperty(this, "ControlType", LocalDbCuiResources.GetString("ZcUd_PropControl_DisplayName"),
						typeof(ControlType), Util.PROP_CAT_General, popTypeDescripion,
            ControlType, "", PropertyConverters.EnumDescConverterKnownControlType, false);
				else if (Parent != null)
					propBag.AddProperty(this, "ControlType", LocalDbCuiResources.GetString("ZcUd_PropControl_DisplayName"),
						typeof(ControlType), Util.PROP_CAT_General, popTypeDescripion,
            ControlType, "", PropertyConverters.EnumDescConverterToolbarControlType, false);
      }
      addInternalUseProperties( propBag );
    }

    /// <summary>
    /// See <see cref="Customization.ICustomizationElement.FillReadOnlyPropertyBag"/>
    /// </summary>
    public void FillReadOnlyPropertyBag( IPropertyBag bag )
    {
      if (ControlType != ControlType.CustomControl)
      {
        // Add the control property
        bag.AddProperty( this, "ControlType", LocalDbCuiResources.GetString( "PROP_Name_Control" ),
                         typeof( ControlType ), Util.PROP_CAT_General, LocalDbCuiResources.GetString( "PROP_Description_Control" ),
                         ControlType, "", PropertyConverters.EnumDescConverter, true );
      }
    }


    internal override string GetUIDPrefix()
    {
      return "ID_TBCTRL" + UserPrefix();
    }
  }
}
