using System;
using System.Xml.Serialization;
using System.Collections.Specialized;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// Represents a collection of Toolbar objects owned by either the <see cref="MenuGroup"/> (ToolbarCollection) or a <see cref="Workspace"/>.
	/// </summary>
	[XmlType]
	public class ToolbarCollection : MenuGroupItemsCollection
	{
		/// <summary>
		/// Obtains or assigns a Toolbar object by index in this collection.
		/// </summary>
		public Toolbar this[ int index ]
		{
			get { return (Toolbar)List[index]; }
			set { List[ index ] = value; }
		}

		/// <summary>
		/// Return all the aliases from this collection.
		/// </summary>
		public StringCollection AllAliases
		{
			get
			{
				StringCollection allAliases = new StringCollection();
				// Aliases are upper-cased before the duplicate check, so "Draw" and "DRAW" produce
				// a single "DRAW". A null alias is added once as null.
				foreach( Toolbar tb in List )
				{
					if( tb?.Aliases != null )
					{
						foreach( string a in tb.Aliases )
						{
							if( !allAliases.Contains( a?.ToUpper() ) )
								allAliases.Add( a?.ToUpper() );
						}
					}
				}
				return allAliases;
			}
		}

    internal ToolbarCollection() : base( null ) { }

    internal ToolbarCollection(MenuGroup owner) : base( owner ) { }

    internal override void PostProcessCollection( MenuGroup owner )
		{
			// Base processing runs before each toolbar's own PostProcess.
			base.PostProcessCollection( owner );
			foreach( Toolbar tb in List )
			{
				tb?.PostProcess( owner );
			}
		}

		/// <summary>
		/// Adds a Toolbar object to the collection.
		/// </summary>
		/// <param name="dbToolbar"> Toolbar to add to collection.</param>

		public void Add(Toolbar dbToolbar)
		{
			// While parsing, entries are added without the duplicate check. Otherwise a toolbar
			// already in the list is not added again.
			if( CustomizationSection.IsParsing || !Contains( dbToolbar ) )
				List.Add( dbToolbar );
		}

		/// <summary>
		/// Verifies if a Toolbar object is in the collection.
		/// </summary>
		/// <param name="value">Toolbar object to be found in the collection.</param>
		public bool Contains(Toolbar value)
		{
			return List.Contains( value );
		}

		/// <summary>
		/// Adds a toolbar to the collection at a specified index.
		/// </summary>
		/// <param name="index">Index at which the toolbar is inserted.</param>
		/// <param name="value">Toolbar object to insert in the collection.</param>
		public void Insert(int index, Toolbar value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// Returns the index of a toolbar element in the collection.
		/// </summary>
		/// <param name="value">Toolbar element to find in the collection.</param>
		public int IndexOf(Toolbar value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Removes a toolbar element at a specified index from the collection.
		/// </summary>
		/// <param name="index">The index at which the element will be removed.</param>
		public void Remove(int index)
		{
			List.RemoveAt(index);
		} 

		/// <summary>
		/// Removes a specified toolbar element from the collection.
		/// </summary>
		/// <param name="dbToolbar">Toolbar element to remove from the collection.</param>
		public void Remove( Toolbar dbToolbar )
		{
			// Removing a toolbar that is not present is a no-op.
			if( List.Contains( dbToolbar ) )
				List.Remove( dbToolbar );
		}

		/// <summary>
    /// See the base class method.
    /// </summary>
    /// <param name="array">See the base class method.</param>
    /// <param name="index">See the base class method.</param>
		public void CopyTo(Toolbar[] array, int index)
		{
			List.CopyTo( array, index );
		}

    /// <summary>
    /// See Customization Interface Method.
    /// </summary>
    public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
    {
      // An insertBefore that is not a Toolbar is treated as no anchor.
      Toolbar sourceReferenceTb = insertBefore as Toolbar;

      Toolbar sourceTB = source as Toolbar;
      if (sourceTB != null)
        return Clone(sourceTB, sourceReferenceTb, ref action);

      PopMenu sourcePopMenu = source as PopMenu;
      if (sourcePopMenu != null)
        return CloneFromPopmenu(sourcePopMenu, sourceReferenceTb, ref action);

      // Only Toolbar and PopMenu sources are accepted.
      throw new InvalidCastException("Invalid type.");
    }

    /// <summary>
    /// Clones a Toolbar item and inserts it in the collection.
    /// </summary>
    /// <param name="sourceToolbar">The source to clone a Toolbar from.</param>
    /// <param name="insertBefore">The Toolbar element that will be referenced by the newly created object by insertion ordering.
    /// New object will be inserted just before the Toolbar sent in parameter in the current collection.</param>
    /// <param name="action">
		/// The type of action (Check, Cancel, Rename, Overwrite) to take in case an object with the same name or alias 
		/// already exist in this collection before cloning.
		/// </param>
    /// <exception cref="DuplicateContainerException">If it already contains an element with the name or alias.</exception>
    /// <returns>A new cloned Toolbar object.</returns>
    public Toolbar Clone( Toolbar sourceToolbar, Toolbar insertBefore, ref ContainerCloneAction action)
		{
			if(sourceToolbar == null)
				return null;

			// -1 is passed on when there is no anchor or the anchor is not in this collection.
			int index = -1;

			if( insertBefore != null )
				index = IndexOf( insertBefore );

			Toolbar newToolbar = null;
			string aliasExisting = null;
			// A null name counts as taken, because IsNameFree returns false for null.
			bool exists = !IsNameFree( sourceToolbar.Name );

			// test existence of aliases
			if( sourceToolbar.Aliases != null && !exists && sourceToolbar.Aliases.Count > 0 )
			{
				foreach( string alias in sourceToolbar.Aliases )
				{
					// The clashing toolbar is kept in newToolbar and is the one the Replace branch
					// overwrites.
					newToolbar = FindToolbarWithAlias( alias );
					if( newToolbar != null )
					{
						exists = true;
						aliasExisting = alias;
						break;
					}
				}
			}

			if( exists )
			{
				// throw error
				if( action == ContainerCloneAction.Check )
					throw new DuplicateContainerException( aliasExisting );
				// use another name
				else if( action == ContainerCloneAction.Rename )
				{
					int count = 0;
					// Candidate names are the resource prefix, a space and the source name, then
					// the same with 1, 2, ... appended. The alias is the trimmed name with spaces
					// as underscores. For prefix P and source Draw: "P Draw", then "P Draw1" with
					// alias "P_Draw1".
					string name = LocalDbCuiResources.GetString( "ID_MENU0048" ) + " " + sourceToolbar.Name.ToString();
					string alias = name.Trim();
					alias = alias.Replace( " ", "_" );
					while( !IsNameFree( name ) || FindToolbarWithAlias( alias ) != null )
					{
						count++;
						name = LocalDbCuiResources.GetString( "ID_MENU0048" ) + " " + sourceToolbar.Name.ToString() + count.ToString();
						alias = name.Trim();
						alias = alias.Replace( " ", "_" );
					}
					newToolbar = new Toolbar( sourceToolbar, Owner, index );
					newToolbar.Name = name;
					// change this alias to one of a non duplicate toolbar
					if( newToolbar.Aliases != null )
					{
						// Walking from the end keeps the remaining indices valid as entries are
						// removed.
						for( int i = newToolbar.Aliases.Count - 1; i >= 0; i-- ) 
						{
							if( FindToolbarWithAlias( newToolbar.Aliases[ i ] ) != null )
								newToolbar.Aliases.Remove( i);
						}
						// The new unique alias is added after clashing ones are pruned.
						newToolbar.Aliases.Add( alias );
					}
				}
				// overwrite toolbar
				else if( action == ContainerCloneAction.Replace )
				{
					// An alias match found above wins over a name match.
					if( newToolbar == null )
						newToolbar = FindToolbarWithName( sourceToolbar.Name.ToString() );
					if( newToolbar != null )
						newToolbar.Replace( sourceToolbar );
				}
			}
			else
				newToolbar = new Toolbar( sourceToolbar, Owner, index );

			// Items are copied in source order, each appended at the end (-1).
			if( sourceToolbar?.ToolbarItems != null )
			{
				foreach( object tbitem in sourceToolbar.ToolbarItems )
				{
					if( tbitem is ToolbarButton )
						new ToolbarButton( (ToolbarButton)tbitem, newToolbar, -1 );
					if( tbitem is ToolbarFlyout )
						new ToolbarFlyout( (ToolbarFlyout)tbitem, newToolbar, -1 );
					if( tbitem is ToolbarControl )
						new ToolbarControl( (ToolbarControl)tbitem, newToolbar, -1 );
				}
			}

			// newToolbar may be null here, for example Replace with no match, and null is then
			// returned.
			if( newToolbar != null )
				newToolbar.SetIsModified();

			return newToolbar;
		}

    /// <summary>
    /// Clones a Toolbar item and inserts it in the collection.
    /// </summary>
    /// <param name="sourceMenu">The source to clone a Toolbar from.</param>
		/// <param name="insertBefore">The Toolbar element that will be referenced by the newly created object by insertion ordering. 
		/// New object will be inserted just before the Toolbar sent in parameter in the current collection.</param>
		/// <param name="action">
		/// The type of action (Check, Cancel, Rename, Overwrite) to take in case an object with the same name or alias 
		/// already exist in this collection before cloning.
		/// </param>
		/// <returns>A new cloned Toolbar object.</returns>
		/// <exception cref="DuplicateContainerException">If it already contains an element with the name or alias.</exception>
		private Toolbar CloneFromPopmenu( PopMenu sourceMenu, Toolbar insertBefore, ref ContainerCloneAction action )
		{
			if( sourceMenu?.PopMenuItems == null )
				return null;

			int index = -1;

			if( insertBefore != null )
				index = IndexOf( insertBefore );

			// if name exists in the container
			if( !IsNameFree( sourceMenu.DisplayName ) )
			{
				// throw error
				if( action == ContainerCloneAction.Check )
					throw new DuplicateContainerException( null );
				// overwrite element
				else if( action == ContainerCloneAction.Replace )
				{
					// Non-null here, because IsNameFree just found a toolbar with this name using
					// the same case-insensitive match.
					Toolbar newToolbar = FindToolbarWithName( sourceMenu.DisplayName );
					// clear fields
					newToolbar.ToolbarItems.Clear();
						
					// add the pop menu items as toolbar buttons to the Toolbar
					foreach( PopMenuItemBase item in sourceMenu.PopMenuItems )
					{
						PopMenuItem pitem = item as PopMenuItem;
						if( pitem != null )
						{
							// Every PopMenuItem becomes a button, and separators stay separators
							// because their MacroID is never set. Other PopMenuItemBase kinds are
							// skipped.
							ToolbarButton tbitem = new ToolbarButton( newToolbar );
							if( tbitem != null && !pitem.IsSeparator )
							{
								// This path reuses the source MacroID, while a new toolbar gets
								// cloned macros.
								tbitem.MacroID = pitem.MacroID;
								tbitem.Name = pitem.DisplayName;
							}
						}
					}
					return newToolbar;
				}
			}
			// rename the duplicates with numbers.
			string name = sourceMenu.DisplayName;
			string alias = name.Trim();
			alias = alias.Replace( " ", "_" );

			int count = 0;
			while( !IsNameFree( name ) || FindToolbarWithAlias( alias ) != null)
			{
				count++;
				name = LocalDbCuiResources.GetString( "ID_MENU0048" ) + " " + sourceMenu.DisplayName.ToString() + count.ToString();
				alias = name.Trim();
				alias = alias.Replace( " ", "_" );
			}

			// add the popmenu items to the Toolbar.
			Toolbar addedToolbar = new Toolbar( name, Owner, index );
			// The alias is added only when the toolbar has an alias list.
			addedToolbar.Aliases?.Add( alias );
						
			foreach( PopMenuItemBase item in sourceMenu.PopMenuItems )
			{
				PopMenuItem pitem = item as PopMenuItem;
				if( pitem != null )
				{
					ToolbarButton tbitem = new ToolbarButton( addedToolbar );
					if( tbitem != null && !pitem.IsSeparator )
					{
						// Each button gets its own cloned macro. If the section is null, MacroID
						// becomes null and the button is a separator.
						MenuMacro macro = tbitem.CustomizationSection?.CloneMenuMacro( pitem.MenuMacroReference, false );
#pragma warning disable 0618
						tbitem.MacroID = macro?.ElementID;
#pragma warning restore 0618
            tbitem.Name = pitem.DisplayName;
					}
				}
			}

			addedToolbar.SetIsModified();

			return addedToolbar;
		}
		
		/// <summary>
		/// Checks if a name is free in the specified Toolbar collection.
		/// </summary>
		/// <param name="toolbarName">The name to check for in the collection.</param>
		/// <returns>
		/// <b>true</b> if name is not found in the collection; otherwise, <b>false</b>.
		/// </returns>
		public bool IsNameFree( string toolbarName )
		{
			if( toolbarName == null )
				return false;
			
			foreach( Toolbar tb in List )
			{
				// Toolbars with a null name never block a name.
				if( tb.Name != null && Util.IsEqualNoCase( tb.Name, toolbarName ) )
					return false;
			}
			return true;
		}
		
		/// <summary>
		/// Searches for a toolbar element with a given alias.
		/// </summary>
		/// <param name="toolbarAlias">The alias of the toolbar to find.</param>
		/// <returns>
		/// A Toolbar element with the given alias; otherwise, <b>null</b> if not found.
		/// </returns>
		public Toolbar FindToolbarWithAlias( string toolbarAlias )
		{
			if( toolbarAlias == null )
				return null;

			// A qualified alias must start with this menu group's name, ignoring case, and that
			// prefix is stripped with its dot. In group ACAD, "ACAD.TEXTEDIT" looks up "TEXTEDIT",
			// while "OTHER.TEXTEDIT" returns null. Owner and its section must be set.
			if( toolbarAlias.Contains( "." ) )
			{
				if( !toolbarAlias.StartsWith( Owner.CustomizationSection.MenuGroupName, StringComparison.InvariantCultureIgnoreCase ) )
					return null;
				else
					toolbarAlias = toolbarAlias.Substring( Owner.CustomizationSection.MenuGroupName.Length + 1 );
			}
			
			foreach( Toolbar tb in List )
			{
				if( tb?.Aliases != null )
				{
					foreach( string alias in tb.Aliases )
					{
						if( Util.IsEqualNoCase( alias, toolbarAlias ) )
							return tb;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Searches for a toolbar element with a given name.
		/// </summary>
		/// <param name="toolbarName">The name of the toolbar to find.</param>
		/// <returns>
		/// A Toolbar element with the given name; otherwise, <b>null</b> if not found.
		/// </returns>
		public Toolbar FindToolbarWithName( string toolbarName )
		{
			if( toolbarName == null )
				return null;
			
			foreach( Toolbar tb in List )
			{
				if( tb?.Name != null && Util.IsEqualNoCase( tb.Name, toolbarName ) )
					return tb;
			}
			return null;
		}

		/// <summary>
		/// Search by ElementID.
		/// </summary>
		/// <param name="uid">The ElementID to find.</param>
		/// <returns>
		/// A Toolbar element with the given ElementID; otherwise, <b>null</b> if not found.
		/// </returns>
		public Toolbar FindToolbarWithUID( string uid )
		{
			if( string.IsNullOrEmpty( uid ) )
				return null;
			
			foreach( Toolbar tb in List )
			{
				// Toolbars with a null Name are skipped even when their ElementID matches.
				if( tb?.Name != null && Util.IsEqualNoCase( tb.ElementID, uid ) )
					return tb;
			}
			return null;
		}

		///<summary>
		/// Adds a new Toolbar element to collection. The new object will be inserted 
		/// by insertion ordering.
		///</summary>
		///<param name="toolbar">The toolbar to add.</param>
		///<param name="obj">The object before which to insert the new element in collection.</param>
		/// <returns>
		/// Always <b>true</b>.
		/// </returns>
		public bool AddToolbar(Toolbar toolbar, object obj)
		{
			int index = -1;
			// A non-null obj that is not in the list leaves the collection unchanged. A null obj
			// appends.
			if ( obj != null )
			{
				index = List.IndexOf( obj );
				if( index != -1 )
				{
					List.Insert( index, toolbar );
				}
			}
			else
			{
				List.Add( toolbar );
			}
			return true;
		}
	}
}
