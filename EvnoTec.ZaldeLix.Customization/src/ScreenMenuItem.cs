/*
 * Manages the screen menus of a menu group and the items inside each one.
 * ScreenMenuCollection.Clone checks for a name clash and handles it according to the
 * ContainerCloneAction: it renames the copy with a prefix and counter, copies the source into the
 * existing menu, or throws. It then copies each source item through
 * ScreenMenuItemCollection.Clone. That builds a ScreenMenuItem whose constructor clones the macro
 * through CustomizationSection and places the item in its parent's list. Item names live in the
 * translatable-string slot "mScreenMenuItemName", which PostProcess fills from the referenced
 * macro when loading left it empty.
 */
using System;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	public class ScreenMenuCollection: MenuGroupItemsCollection
	{
		internal ScreenMenuCollection( MenuGroup owner ): base( owner )
		{
		}

		public ScreenMenu this[ int index ]
		{
			get
			{
				return (ScreenMenu) List[ index ];
			}
			set
			{
				List[ index ] = value;
			}
		}

		/// <summary>
		/// Base processing runs first, then the owning group is passed to PostProcess on each
		/// non-null screen menu; null entries in the list are skipped rather than throwing.
		/// </summary>
		internal override void PostProcessCollection(MenuGroup owner)
		{
			base.PostProcessCollection(owner);
			foreach( ScreenMenu sm in List )
			{
				if( sm != null )
				{
					sm.PostProcess(owner);
				}
			}
		}

		public void Add( ScreenMenu screenMenu )
		{
			List.Add( screenMenu );
		}

		public bool Contains( ScreenMenu value )
		{
			return List.Contains( value );
		}

		public void Remove( int index )
		{
            List.RemoveAt(index);
		}

		/// <summary>
		/// Removing an element that is not in the list does nothing.
		/// </summary>
		public void Remove( ScreenMenu element )
		{
            if (List.Contains(element))
            {
                List.Remove(element);
            }
		}

		public void Insert( int index, ScreenMenu value )
		{
			List.Insert( index, value );
		}

		public int IndexOf( ScreenMenu value )
		{
			return List.IndexOf( value );
		}

		public void CopyTo( ScreenMenu[] array, int index )
		{
			List.CopyTo( array, index );
		}

		/// <summary>
		/// A source that is not a ScreenMenu throws InvalidCastException. An insertBefore of
		/// another type becomes null, which leads to index -1 in the typed overload.
		/// </summary>
		public override CustomizationElement Clone( CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action )
		{
			ScreenMenu sourceMenu = source as ScreenMenu;
			ScreenMenu menuToInsertBefore = insertBefore as ScreenMenu;   
			if( sourceMenu == null )
			{
				throw new System.InvalidCastException( "Invalid type." );
			}
			return Clone( sourceMenu, menuToInsertBefore, ref action );
		}

		/// <summary>
		/// Returns null for a null source. An insertBefore that is null or not in this collection
		/// leaves index at -1 when the new menu is constructed.
		/// </summary>
		public ScreenMenu Clone( ScreenMenu sourceScreenMenu, ScreenMenu insertBefore, ref ContainerCloneAction cAction )
		{
			if( sourceScreenMenu == null )
				return null;

			int index = -1;
			if( insertBefore != null )
			{
				index = IndexOf( insertBefore );
			}

			bool isValid = true;
			string basename = sourceScreenMenu.Name; 
			string sourceName = basename;
			// The clash test is an exact, case-sensitive comparison of the source name against
			// every existing menu name.
			foreach( object o in this )
			{
				ScreenMenu destScreenMenu = o as ScreenMenu;
				if( sourceName == destScreenMenu?.Name )
				{
					isValid = false;
					break;
				}
			}

			string name = sourceScreenMenu.Name;
			ScreenMenu newScreenMenu = null;
			if( isValid == true )
			{
				newScreenMenu = new ScreenMenu( sourceScreenMenu, Owner, index );
                newScreenMenu.Name = name;
			}
			else
			{
				// Only a clashing name reaches this switch. An action other than Rename, Replace
				// or Check leaves newScreenMenu null, so the method returns null and copies no
				// items.
				switch( cAction )
				{
					case ContainerCloneAction.Rename:
					{
						//add a prefix to the arg name
						basename = LocalDbCuiResources.GetString("ID_MENU0048") + " " + basename;      

						// The counter is appended with no space. For a clashing "Main" with prefix
						// P, the loop tries "P Main1", then "P Main2", and so on, rescanning the
						// whole collection each time until no menu has that name.
						int num = 1;
						while( isValid == false )
						{
							name = basename + num.ToString();
							isValid = true;
							foreach( object o in this )
							{
								ScreenMenu destScreenMenu = o as ScreenMenu;
								if( name == destScreenMenu?.Name )
								{
									isValid = false;
									break;
								}
							}
							num++;
						}
						newScreenMenu = new ScreenMenu( sourceScreenMenu, Owner, index );
						newScreenMenu.Name = name;
					}
					break;
					// Replace reuses the first existing menu with the same name and copies the
					// source into it. insertBefore's index is not used on this path.
					case ContainerCloneAction.Replace:
					{
						foreach( object o in this )
						{
							ScreenMenu destScreenMenu = o as ScreenMenu;
							if( name == destScreenMenu?.Name )
							{
								newScreenMenu = destScreenMenu;
								break;
							}
						}
						if(newScreenMenu == null )
						{
							throw new System.ArgumentNullException();
						}
						newScreenMenu.Replace( sourceScreenMenu );
					}
					break;
					case ContainerCloneAction.Check:
						throw new DuplicateContainerException();
				}
			}

			// Source items are cloned into the resulting menu in source order. Each is appended,
			// because insertBefore is null.
			if( newScreenMenu != null && sourceScreenMenu.ScreenMenuItems != null )
			{
				foreach( ScreenMenuItem sItem in sourceScreenMenu.ScreenMenuItems )
				{
					newScreenMenu.ScreenMenuItems.Clone( sItem, null );
				}
			}
			return newScreenMenu;
		}
	} //class ScreenMenuCollection



	[ XmlType ]
	public class ScreenMenuItem: CustomizationReference
	{
		#region Public Members

		/// <summary>
		/// An item with no macro ID is a blank line. The property has no setter, so blank-line
		/// status can only change through MacroID.
		/// </summary>
		[ XmlAttribute ]
		public bool BlankLine
		{ 
			get => MacroID == null;
		}

		[ XmlIgnore ]
		public string Name
		{
			get => XlateString.ToString( ValueForXlateString[ "mScreenMenuItemName" ] );
			// The value is stored, and the revision bumped, only when it actually changes, so
			// assigning the same name does not mark the item modified.
			set
			{
				if( Name != value )
				{
					ValueForXlateString[ "mScreenMenuItemName" ] = XlateString.Assign( this, ValueForXlateString[ "mScreenMenuItemName" ], value ); ;
					UpdateRevision( );
				}
			}
		}

		/// <summary>
		/// Gives direct access to the stored XlateString without calling UpdateRevision, unlike the
		/// Name setter.
		/// </summary>
		internal XlateString SerializedName
		{
			get => ValueForXlateString[ "mScreenMenuItemName" ];
			set => ValueForXlateString[ "mScreenMenuItemName" ] = value;
		}

		[XmlIgnore]
		public ScreenMenu Parent
		{
			get => (ScreenMenu) base.Parent;
			set => base.Parent = value;
		}

		#endregion //Public Members


		#region Private Constructors

		internal ScreenMenuItem(): base( null )
		{
		}

		#endregion //Private Constructors


		#region Public Constructors

		public ScreenMenuItem( ScreenMenu parent ) 
			: this( parent, null )
		{
		}

		public ScreenMenuItem( ScreenMenu parent, MenuMacro dbMenuMacro )
			: this( parent, dbMenuMacro, -1 )
		{
		}

		public ScreenMenuItem( ScreenMenu parent, MenuMacro dbMenuMacro, int index ) 
			: this( parent, dbMenuMacro, null, index )
		{
		}

		/// <summary>
		/// The element ID comes from the macro, or is null when there is no macro, which makes a
		/// blank line. Blank lines get no name; otherwise an explicit name wins over the macro's
		/// name. An index in [0, Count) inserts there and anything else appends: with 3 items,
		/// index 1 inserts before the second, while 3 or -1 append.
		/// </summary>
		public ScreenMenuItem( ScreenMenu parent, MenuMacro dbMenuMacro, string name, int index ) 
			: base( parent, dbMenuMacro != null ? dbMenuMacro.ElementID : null )
		{
			if( !BlankLine )
			{
				Name = name ?? dbMenuMacro?.macro.Name;
			}
			if( Parent?.ScreenMenuItems != null )
			{
				if( index > -1 && index < Parent.ScreenMenuItems.Count )
				{
					Parent.ScreenMenuItems.Insert( index, this);
				}
				else
				{
					Parent.ScreenMenuItems.Add(this);
				}
			}
		}

		/// <summary>
		/// When the source is not blank, its macro is cloned through the customization section and
		/// the copy takes the clone's ID and the source's name. A blank source yields a blank copy.
		/// A null source yields an item that is never added to the parent's list.
		/// </summary>
		public ScreenMenuItem( ScreenMenu parent, ScreenMenuItem screenMenuItem, int index )
			: base( parent )
		{
			if( screenMenuItem != null )
			{
				if( !screenMenuItem.BlankLine )
				{
					MenuMacro clonedMenuMacro = this.CustomizationSection.CloneMenuMacro( 
						screenMenuItem.MenuMacroReference, false );
					MacroID = clonedMenuMacro.ElementID;
					Name = screenMenuItem.Name;
				}
				if( Parent?.ScreenMenuItems != null )
				{
					if( index > -1 && index < Parent.ScreenMenuItems.Count )
					{
						Parent.ScreenMenuItems.Insert( index, this );
					}
					else
					{
						Parent.ScreenMenuItems.Add(this);
					}
				}
			}
		}
		#endregion //Public Constructors


		#region Public and Internal Methods

		/// <summary>
		/// An item loaded without a name but with a macro reference takes the macro's name. The
		/// slot is written directly, so no revision update happens here.
		/// </summary>
		internal override void PostProcess( ElementBase obj )
		{
			base.PostProcess( (ScreenMenu) obj);
            if (Name == null && MenuMacroReference != null)
            {
                ValueForXlateString["mScreenMenuItemName"] = 
					XlateString.Assign(this, ValueForXlateString["mScreenMenuItemName"], 
					MenuMacroReference.macro.Name);
            }
		}

		/// <summary>
		/// A non-ScreenMenuItem argument throws. The macro ID is always copied, but the element ID
		/// is changed only when it differs ignoring case, so a case-only difference keeps the
		/// existing ID.
		/// </summary>
		public override void Replace( CustomizationElement item )
		{
			if( !(item is ScreenMenuItem screenMenuItemItem) )
			{
				throw new System.InvalidCastException( LocalDbCuiResources.GetString( "API_Invalid_Type" ) );
			}

			MacroID = screenMenuItemItem.MacroID;
			if( !Util.IsEqualNoCase( ElementID, screenMenuItemItem.ElementID ) )
			{
				ElementID = screenMenuItemItem.ElementID;
			}
		}

		/// <summary>
		/// Blank lines expose no properties. The Name entry is added only for a non-null bag, but
		/// addProperties is called either way.
		/// </summary>
		public override void FillPropertyBag( IPropertyBag propBag )
		{
			if( BlankLine )
			{
				return;
			}
			if( propBag != null )
			{
				propBag.AddProperty( this, "Name", 
					LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"), 
					typeof( string ), Util.PROP_CAT_Display_Name,
					LocalDbCuiResources.GetString( "ZcUd_PopMenuItem_PropName_Description" ), 
					Name );
			}

			addProperties(propBag, false, true);
		}

		internal override string GetUIDPrefix()
		{
			return "ID_SM_SMI" + UserPrefix();
		}

		#endregion //Public and Internal Methods
	} //class ScreenMenuItem



	public class ScreenMenuItemCollection: CustomizationCollection
	{
		protected ScreenMenu Owner => base.Owner as ScreenMenu;

		public ScreenMenuItem this[ int index ]
		{
			get
			{
				return (ScreenMenuItem) List[ index ];
			}
			set
			{
				List[ index ] = value;
			}
		}

		internal ScreenMenuItemCollection( CustomizationElement owner ): base( owner )
		{
		}

		/// <summary>
		/// After base validation, any value that is not a ScreenMenuItem is rejected with
		/// InvalidCastException.
		/// </summary>
		protected override void OnValidate(object value)
		{
			base.OnValidate( value );
			if( !(value is ScreenMenuItem) )
			{
				throw new System.InvalidCastException( "Invalid type." );
			}
		}

		/// <summary>
		/// Outside parsing, an item already in the list is silently ignored. While parsing, the
		/// duplicate check is skipped.
		/// </summary>
		public void Add( ScreenMenuItem screenMenuItem )
		{
            if (!CustomizationSection.IsParsing && Contains(screenMenuItem)) { return; }
			OnInsert( List.Count, screenMenuItem );
			List.Add( screenMenuItem );
		}

		public bool Contains( ScreenMenuItem value )
		{
			return List.Contains( value );
		}

		public void Insert( int index, ScreenMenuItem value )
		{
			List.Insert( index, value );
		}

		public int IndexOf( ScreenMenuItem value )
		{
			return List.IndexOf( value );
		}

		public void Remove( int index )
		{
			List.RemoveAt( index );
		}

        public void Remove(ScreenMenuItem element)
        {
            if (List.Contains(element))
            {
                List.Remove(element);
            }
		}

		public void CopyTo( ScreenMenuItem[] array, int index )
		{
			List.CopyTo( array, index );
		}

		/// <summary>
		/// If insertBefore is given but not found in this collection, nothing is created and null
		/// is returned. OnModified fires only when an item was created.
		/// </summary>
		public ScreenMenuItem Clone( ScreenMenuItem sourceMenuItem, ScreenMenuItem insertBefore )
		{
			ScreenMenuItem newScreenMenuItem = null;
			if( insertBefore != null )
			{
				int index = IndexOf( insertBefore );
				if( index != -1 )
				{
					newScreenMenuItem = new ScreenMenuItem( Owner, sourceMenuItem, index );
				}
			}
			else
			{
				newScreenMenuItem = new ScreenMenuItem( Owner, sourceMenuItem, -1 );
			}

			if( newScreenMenuItem != null )
			{
				OnModified( );
			}
			return newScreenMenuItem;
		}

		/// <summary>
		/// Both ends are inclusive. Removing from the higher index down keeps the remaining target
		/// indexes from shifting: for (5, 2) the bounds swap to 2..5 and indexes 5, 4, 3, 2 are
		/// removed, four items in all.
		/// </summary>
		public void RemoveRange(int startIndex, int endIndex)
		{
            if (startIndex > endIndex) //ensures items removed from the bottom of the list back to the top
            {
                int temp = startIndex;
                startIndex = endIndex;
                endIndex = temp;
            }

            for (int i = endIndex; i >= startIndex; i -- )
            {
                List.RemoveAt(i);
            }
		}

	} //class ScreenMenuItemCollection
}
