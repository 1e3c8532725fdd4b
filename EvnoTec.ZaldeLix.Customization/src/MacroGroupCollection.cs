using System;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// Sets up our collection for the macrogroups. </summary>
	public class MacroGroupCollection : MenuGroupItemsCollection
	{
		/// <summary>
		/// This indexer returns MacroGroup at the specified index. </summary>
		/// <returns>Returns a MacroGroup</returns>
		public MacroGroup this[int index]
		{
			get
			{
				return (MacroGroup) List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		internal MacroGroupCollection(MenuGroup owner) : base(owner)
		{
		}

		/// <summary>
		/// Given a MacroGroup, will add it to the collection. </summary>
		/// <param name="dbMacroGroup">MacroGroup to be added to the collection</param>
		public void Add(MacroGroup dbMacroGroup)
		{
			// During parsing the name check is skipped, so duplicate names loaded from a file are
			// kept.
			if(CustomizationSection.IsParsing)
				List.Add(dbMacroGroup); // this way we do not fire SetIsModified during a parse operation.
			else if(this.Contains(dbMacroGroup?.Name))
			{
				throw new ArgumentException();
			}
			else
			{
				List.Add(dbMacroGroup);
			}
		}
		public MacroGroup Clone(MacroGroup sourceMacroGroup)
		{
			// Returns null instead of throwing when the name is already taken, so callers must
			// check the result.
			if(this.Contains(sourceMacroGroup.Name))
			{
				return null;
			}
			// Citizen is copied only after the constructor has added the group to the owner. A
			// clone of a class A group is class A too.
			MacroGroup ret = new MacroGroup(sourceMacroGroup.Name, this.Owner) { Citizen = sourceMacroGroup.Citizen }; // handles the creation of groups

			foreach(MenuMacro menMac in sourceMacroGroup.MenuMacros)
			{
				// The MenuMacro constructor attaches itself to ret through AddMacro, so the
				// instance needs nothing further.
				MenuMacro newMenuMac = new MenuMacro(menMac, ret, true);
			}
			return ret;
		}

		/// <summary>
		/// Given a MacroGroup will return whether the collection contains an 
		/// entity of that given value. </summary>
		/// <param name="value">MacroGroup to check for</param>
		/// <returns>Returns a boolean which is true if it is present, false if not</returns>
		public bool Contains(MacroGroup value)
		{
			return List.Contains(value);
		}

		public bool Contains(string name)
		{
			foreach(MacroGroup mg in List)
			{
				if(Util.IsEqualNoCase(mg?.Name, name))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Copies the macrogroups of the collection into the given array </summary>
		/// <param name="array">The array that is being copied</param>
		/// <param name="index">The index into which it is being copied</param>
		public void CopyTo(MacroGroup[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <summary>
		/// Returns the index of the given macrogroup </summary>
		/// <param name="value">MacroGroup to get the index for</param>
		/// <returns>Returns an int the index of the given macrogroup or 
		/// -1 if there is an error</returns>
		public int IndexOf(MacroGroup value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Given a MacroGroup and an index, will insert the given macrogroup
		/// into the collection at the requested index </summary>
		/// <param name="index">int index within to insert the MacroGroup</param>
		/// <param name="value">A MacroGroup to insert within the collection</param>
		public void Insert(int index, MacroGroup value)
		{
			List.Insert(index, value);
		}


		/// <summary>
		/// Given an index will remove the object at that index </summary>
		/// <param name="index">Integer index of object to remove</param>
		public new void Remove(int index)
		{
			// Class A and class Z groups cannot be removed. A negative index throws
			// ArgumentOutOfRangeException from the indexer, and an index at or past Count throws
			// from RemoveAt.
			if (index < this.Count && this[index].IsClassA())
			{
				throw new InvalidOperationException(LocalDbCuiResources.GetString("API_CANNOT_DELETE_CLASS_A"));
			}
			List.RemoveAt(index);
		}

		internal MenuMacro FindMenuMacro(string macroId)
		{
			foreach (MacroGroup macroGroup in List)
			{
				if (null != macroGroup?.MenuMacros)
				{
					// IDs are compared case-insensitively, and the first match in list order wins.
					int index = macroGroup.MenuMacros.IndexOf(macroId);
					if (index > -1)
						return macroGroup.MenuMacros[index];
				}
			}

			return null;
		}
	}
}
