/*
 * Models tablet menus, each a grid of Rows × Columns cells with aliases and a list of items, and
 * the collections that hold them. Every public constructor goes through ConstructorGuts, which
 * creates fresh alias and item collections, turns a zero dimension into 1, and registers the menu
 * with its parent group. Cloning parallels screen menus, but TabletMenuCollection.Clone performs
 * no name check and always builds a new menu before copying items into it. Tablet items carry no
 * name. TabletMenuItemCollection.Insert clamps an overlarge index and resets the item's parent.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Specialized;

namespace EvnoTec.ZaldeLix.Customization
{
	[ XmlType ]
	public class TabletMenu : CustomizationElement, ICustomizationContainer
	{
		#region Public Members
		
		/// <summary>
		/// Blank lines will be recorded as TabletMenuItems with no Command Macro element.
		/// BlankLine is a read-only property and is calculated relative to Macro IDs
		/// </summary>
		[XmlElement("TabletMenuItem", typeof(TabletMenuItem))]
		public TabletMenuItemCollection TabletMenuItems
		{
			get => ValueForTabletMenuItemCollection["mTabletMenuItems"];
		}

		[XmlIgnore]
		public CustomizationCollection ContainerCollection => TabletMenuItems;


		/// <summary>
		/// This attribute is calculated from the Rows and Columns attributes
		/// </summary>
		[XmlAttribute]
		public int TabletArea
		{ 
			// For a menu of 25 rows and 25 columns this yields 625. There is no setter, so the
			// value changes only through Rows and Columns.
			get => ValueForInt32["mTabletMenuRows"] * ValueForInt32["mTabletMenuColumns"];
		}

		[XmlIgnore]
		public MenuGroup Parent
		{
			get => (MenuGroup) base.Parent;
			set => base.Parent = value;
		}

		[XmlElement("Alias", typeof(string))]
		public AliasCollection Aliases
		{
			// The collection is created on first access if it is missing, so this getter never
			// returns null.
			get
			{
				if (ValueForAliasCollection["mTableMenuAliases"] == null)
				{
					ValueForAliasCollection["mTableMenuAliases"] = new AliasCollection(this);
				}
				return ValueForAliasCollection["mTableMenuAliases"];
			}
		}

		/// <summary>
		///	Indicates the number of rows for cells in this TabletMenu
		/// </summary>
		[XmlAttribute]
		public int Rows
		{
			get => ValueForInt32["mTabletMenuRows"];
			// Unlike the constructors, this setter does not turn 0 into 1. The revision is bumped
			// only on a real change.
			set
			{
				if( ValueForInt32["mTabletMenuRows"] != value )
				{
					ValueForInt32["mTabletMenuRows"] = value;
					UpdateRevision( );
				}
			}
		}

		/// <summary>
		/// Indicates the number of columns for cells in this TabletMenu
		/// </summary>
		[XmlAttribute]
		public int Columns
		{
			get => ValueForInt32["mTabletMenuColumns"];
			set
			{
				if( ValueForInt32["mTabletMenuColumns"] != value )
				{
					ValueForInt32["mTabletMenuColumns"] = value;
					UpdateRevision( );
				}
			}
		}

		#endregion //Public Members


		#region Private Constructors

		/// <summary>
		/// Starts with empty item and alias collections and a null parent.
		/// </summary>
		internal TabletMenu(): base( null )
		{
			ValueForTabletMenuItemCollection[ "mTabletMenuItems" ] = new TabletMenuItemCollection( this );
			ValueForAliasCollection["mTableMenuAliases"] = new AliasCollection( this );
		}
		#endregion //Private Constructors


		#region Public Constructors

		/// <summary>
		/// Defaults to a 25 × 25 grid with no aliases, appended to the parent's menus.
		/// </summary>
		public TabletMenu( MenuGroup parent ) : base( parent )
		{
			ConstructorGuts( parent, null, 25, 25, -1 );
		}

		public TabletMenu( MenuGroup parent, StringCollection aliases ) : 
			this( parent, aliases, 25, 25 )
		{
		}

		public TabletMenu( MenuGroup parent, StringCollection aliases, int rows, 
			int columns ) : base( parent )
		{
			AliasCollection destAliases = new AliasCollection( this, aliases );
			ConstructorGuts( parent, destAliases, rows, columns, -1 );
		}

		public TabletMenu( TabletMenu sourceMenu, MenuGroup parent) : 
			this(sourceMenu, parent, -1)
		{
		}

		/// <summary>
		/// Copies only the aliases and grid size. The items are copied afterwards by
		/// TabletMenuCollection.Clone.
		/// </summary>
		public TabletMenu( TabletMenu sourceMenu, MenuGroup parent, int index ): base( parent )
		{
			ConstructorGuts( parent, sourceMenu.Aliases, sourceMenu.Rows, sourceMenu.Columns, index );
		}
		#endregion //Public Constructors


		#region Public and Internal Methods

		/// <summary>
		/// The item constructor appends the new blank item to this menu's item list, so the local
		/// variable needs no further use.
		/// </summary>
		public void AddBlankLine( )
		{
			TabletMenuItem tmi = new TabletMenuItem( this );
		}

		/// <summary>
		/// Any existing item list is replaced with an empty one. A zero row or column count becomes
		/// 1, while negatives are kept: rows 0 and columns 4 give a 1 × 4 grid with area 4. An
		/// index in [0, Count) inserts at that position among the parent's menus and anything else
		/// appends.
		/// </summary>
		private void ConstructorGuts( MenuGroup parent, AliasCollection aliases, int rows, 
			int columns, int index )
		{
            ValueForAliasCollection["mTableMenuAliases"] = new AliasCollection( this, aliases );

			ValueForTabletMenuItemCollection["mTabletMenuItems"] = 
				new TabletMenuItemCollection(this);
			ValueForInt32["mTabletMenuRows"] = rows == 0 ? 1 : rows;;
			ValueForInt32["mTabletMenuColumns"] = columns == 0 ? 1 : columns;
			if (Parent?.TabletMenus != null)
			{
				if (index > -1 && index < Parent.TabletMenus.Count)
				{
					Parent.TabletMenus.Insert(index, this);
				}
				else
				{
					Parent.TabletMenus.Add(this);
				}
			}
		}

		/// <summary>
		/// Recreates the item collection if loading left it null, then passes this menu to
		/// PostProcess on each item.
		/// </summary>
		internal override void PostProcess( ElementBase tmr )
		{
			base.PostProcess( (MenuGroup) tmr );
			if( ValueForTabletMenuItemCollection["mTabletMenuItems"] == null )
			{
				ValueForTabletMenuItemCollection["mTabletMenuItems"] = new TabletMenuItemCollection(this);
			}

			if( TabletMenuItems == null )
			{
				return;
			}
			foreach( TabletMenuItem tmi in TabletMenuItems )
			{
				tmi.PostProcess(this);
			}
		}

		/// <summary>
		/// Tablet menus contribute no properties to the bag.
		/// </summary>
		public override void FillPropertyBag( IPropertyBag propBag )
		{
		}

		/// <summary>
		/// Reports the change to the parent group under the TabletMenus category. A menu with no
		/// parent reports nothing.
		/// </summary>
		public override void SetIsModified()
		{
			Parent?.SetModifiedItems(MenuGroup.ItemsCollection.TabletMenus);
		}

		internal override string GetUIDPrefix()
		{
			return "ID_TM" + UserPrefix();
		}

		#endregion //Public and Internal Methods
	} //class TabletMenu



	public class TabletMenuCollection : MenuGroupItemsCollection
	{
		public TabletMenu this[ int index ]
		{
			get
			{
				return (TabletMenu) List[ index ];
			}
			set
			{
				List[ index ] = value;
			}
		}

		internal TabletMenuCollection( MenuGroup owner ): base( owner )
		{
		}

		/// <summary>
		/// Base processing runs first, then each non-null tablet menu is post-processed with the
		/// owning group.
		/// </summary>
		internal override void PostProcessCollection(MenuGroup owner)
		{
			base.PostProcessCollection(owner);
			foreach( TabletMenu tm in List )
			{
				if( tm != null )
				{
					tm.PostProcess(owner);
				}
			}
		}

		public void Add( TabletMenu tabletMenu )
		{
			List.Add( tabletMenu );
		}

		public bool Contains( TabletMenu value )
		{
			return List.Contains( value );
		}

		public void Insert( int index, TabletMenu value )
		{
			List.Insert( index, value );
		}

		public int IndexOf( TabletMenu value )
		{
			return List.IndexOf( value );
		}

		public void Remove( int index )
		{
			List.RemoveAt( index );
		}

		public void Remove( TabletMenu element )
		{
            if (List.Contains(element))
            {
                List.Remove(element);
            }
		}

		public void CopyTo( TabletMenu[] array, int index )
		{
			List.CopyTo( array, index );
		}

		/// <summary>
		/// The clone action is ignored, so a copy with a duplicate name is never renamed, replaced
		/// or rejected here. A non-TabletMenu source throws InvalidCastException.
		/// </summary>
		public override CustomizationElement Clone( CustomizationElement source, 
			CustomizationElement insertBefore, ref ContainerCloneAction action )
		{
			TabletMenu sourceMenu = source as TabletMenu;
			TabletMenu menuToInsertBefore = insertBefore as TabletMenu;   
			
			if( sourceMenu == null )
			{
				throw new System.InvalidCastException( "Invalid type." );
			}
			return Clone( sourceMenu, menuToInsertBefore );
		}

		/// <summary>
		/// An insertBefore that is null or absent gives index -1, which appends the new menu.
		/// Source items are then cloned and appended in order.
		/// </summary>
		public TabletMenu Clone( TabletMenu sourceTabletMenu, TabletMenu insertBefore )
		{
			int index = -1;
			if( insertBefore != null )
			{
				index = IndexOf( insertBefore );
			}

			TabletMenu newTabletMenu = new TabletMenu( sourceTabletMenu, Owner, index );

			if( newTabletMenu != null && sourceTabletMenu?.TabletMenuItems != null )
			{
				foreach( TabletMenuItem sItem in sourceTabletMenu.TabletMenuItems )
				{
					newTabletMenu.TabletMenuItems.Clone( sItem, null );
				}
			}
			return newTabletMenu;
		}


	} //class TabletMenuCollection



	[ XmlType ]
	public class TabletMenuItem: CustomizationReference
	{
		#region Public Members
		
		/// <summary>
		/// Blank lines will be recorded as TabletMenuItems with no Command Macro element.
		/// BlankLine is a read-only property and is calculated relative to Macro IDs
		/// </summary>
		[XmlAttribute]
		public bool BlankLine
		{ 
			get => MacroID == null;

		}
		
		[XmlIgnore]
		public TabletMenu Parent
		{
			get => (TabletMenu) base.Parent;
			set => base.Parent = value;
		}
		#endregion //Public Members


		#region Private Constructors

		internal TabletMenuItem(): base( null )
		{
		}
		#endregion Private Constructors


		#region Public Constructors

		public TabletMenuItem( TabletMenu parent ) 
			: this( parent, null )
		{
		}

		public TabletMenuItem( TabletMenu parent, MenuMacro dbMenuMacro )
			: this( parent, dbMenuMacro, -1 )
		{
		}

		/// <summary>
		/// The element ID is the macro's, or null for a blank line. Placement follows the same
		/// index rule as menus: positions in [0, Count) insert, everything else appends.
		/// </summary>
		public TabletMenuItem( TabletMenu parent, MenuMacro dbMenuMacro, int index)
			: base( parent, dbMenuMacro != null ? dbMenuMacro.ElementID : null )
		{
			if( Parent?.TabletMenuItems != null )
			{
				if (index > -1 && index < Parent.TabletMenuItems.Count)
				{
					Parent.TabletMenuItems.Insert(index, this);
				}
				else
				{
					Parent.TabletMenuItems.Add(this);
				}
			}
		}

		/// <summary>
		/// A non-blank source has its macro cloned and the copy takes the clone's ID. A null source
		/// produces an item that is not added to any list.
		/// </summary>
		public TabletMenuItem( TabletMenu parent, TabletMenuItem tabletMenuItem, int index ) : base( parent )
		{
			if( tabletMenuItem != null)
			{
				if( !tabletMenuItem.BlankLine )
				{
					MenuMacro clonedMenuMacro = this.CustomizationSection.CloneMenuMacro( 
						tabletMenuItem.MenuMacroReference, false );
					MacroID = clonedMenuMacro.ElementID;
				}
				if (Parent?.TabletMenuItems != null)
				{
					if( index > -1 && index < Parent.TabletMenuItems.Count )
					{
						Parent.TabletMenuItems.Insert( index, this );
					}
					else
					{
						Parent.TabletMenuItems.Add(this);
					}
				}
			}
		}

		#endregion //Public Constructors


		#region Public and Internal Methods

		internal override void PostProcess( ElementBase obj )
		{
			base.PostProcess( (TabletMenu) obj);
		}

		/// <summary>
		/// Throws for a non-TabletMenuItem. The element ID is replaced only when it differs
		/// ignoring case.
		/// </summary>
		public override void Replace( CustomizationElement item )
		{
			if( !(item is TabletMenuItem tabletMenuItemItem) )
			{
				throw new System.InvalidCastException( LocalDbCuiResources.GetString( "API_Invalid_Type" ) );
			}

			MacroID = tabletMenuItemItem.MacroID;
			if( !Util.IsEqualNoCase( ElementID, tabletMenuItemItem.ElementID ) )
			{
				ElementID = tabletMenuItemItem.ElementID;
			}
		}

		/// <summary>
		/// Blank lines expose nothing. Other items also add the internal-use properties.
		/// </summary>
		public override void FillPropertyBag( IPropertyBag propBag )
		{
			if( BlankLine )
			{
				return;
			}
			addProperties( propBag, false, true);
			addInternalUseProperties( propBag );
		}

		internal override string GetUIDPrefix()
		{
			return "ID_TM_TMI" + UserPrefix();
		}

		#endregion //Public and Internal Methods

	} //class TabletMenuItem



	public class TabletMenuItemCollection: CustomizationCollection
	{
		protected TabletMenu Owner => base.Owner as TabletMenu;

		public TabletMenuItem this[ int index ]
		{
			get
			{
				return (TabletMenuItem) List[ index ];
			}
			set
			{
				List[ index ] = value;
			}
		}

		internal TabletMenuItemCollection( CustomizationElement owner ): base( owner )
		{
		}

		/// <summary>
		/// After base validation, anything other than a TabletMenuItem is rejected.
		/// </summary>
		protected override void OnValidate(object value)
		{
			base.OnValidate( value );
			if( !(value is TabletMenuItem) )
			{
				throw new System.InvalidCastException( "Invalid type." );
			}
		}

		/// <summary>
		/// Outside parsing, an item already present is ignored. During parsing, duplicates are
		/// allowed.
		/// </summary>
		public void Add( TabletMenuItem tabletMenuItem )
		{
            if (!CustomizationSection.IsParsing && Contains(tabletMenuItem)) { return; }
			OnInsert( List.Count, tabletMenuItem );
				List.Add( tabletMenuItem );
		}

		public bool Contains( TabletMenuItem item )
		{
			return List.Contains( item );
		}

		/// <summary>
		/// An index past the end is clamped to Count, which appends. A negative index is not
		/// clamped and is rejected by the underlying list. Every inserted item has its Parent set
		/// to this collection's owner.
		/// </summary>
		public void Insert( int index, TabletMenuItem item )
		{
			if( index > List.Count )
			{
				index = List.Count;
			}
			List.Insert( index, item );
			item.Parent= Owner;
		}

		/// <summary>
		///	Used for paste operation; places the first element in startIndex,
		/// then increments the index for each subsequent element
		/// </summary>
		public void InsertRange( int startIndex, System.Collections.ArrayList newItems )
		{
			// Entries that are not TabletMenuItems are skipped without advancing the position, so
			// inserted items stay contiguous: starting at 2 with [a, x, b], a goes to 2 and b to
			// 3.
			int currentIndex = startIndex;
			for( int i = 0; i < newItems.Count; i++ )
			{
				TabletMenuItem newItem = newItems[ i ] as TabletMenuItem;
				if( newItem != null )
				{
					this.Insert( currentIndex, newItem );
					currentIndex ++;
				}
			}
		}

		public int IndexOf( TabletMenuItem item )
		{
			return List.IndexOf( item );
		}

		public void Remove( int index )
		{
			List.RemoveAt( index );
		}

		public void Remove( TabletMenuItem element )
		{
            if (List.Contains(element))
            {
                List.Remove(element);
            }
		}

		/// <summary>
		/// Bounds are inclusive and may be given in either order. Working downward keeps each
		/// remaining index valid after earlier removals.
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

		public void CopyTo( TabletMenuItem[] array, int index )
		{
			List.CopyTo( array, index );
		}

		/// <summary>
		/// An insertBefore that is not found yields null and no modification event. A null
		/// insertBefore appends the copy.
		/// </summary>
		public TabletMenuItem Clone( TabletMenuItem sourceMenuItem, TabletMenuItem insertBefore )
		{
			TabletMenuItem newTabletMenuItem = null;
			if( insertBefore != null )
			{
				int index = IndexOf( insertBefore );
				if( index != -1 )
				{
					newTabletMenuItem = new TabletMenuItem( Owner, sourceMenuItem, index );
				}
			}
			else
			{
				newTabletMenuItem = new TabletMenuItem( Owner, sourceMenuItem, -1 );
			}

			if( newTabletMenuItem != null )
			{
				OnModified( );
			}
			return newTabletMenuItem;
		}

	} //class TabletMenuItemCollection

}
