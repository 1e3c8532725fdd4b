using System;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// 
	/// Collection of toolbars objects
	/// 
	/// </summary>
	[XmlType]
	public class QuickAccessToolbarCollection : MenuGroupItemsCollection
	{
		internal QuickAccessToolbarCollection(MenuGroup owner)
			: base(owner)
		{
		}

		/// <summary>
		/// The base post-process runs first, then every toolbar is post-processed with the owning
		/// group.
		/// </summary>
		internal override void PostProcessCollection(MenuGroup owner)
		{
			base.PostProcessCollection(owner);
			foreach (QuickAccessToolbar tbr in List)
				tbr.PostProcess(owner);
		}
		
		/// <summary>
		/// 
		/// Add a toolbar object
		/// 
		/// </summary>
		/// <param name="qatToolbar">Ref toolbar object</param>
		public void Add(QuickAccessToolbar qatToolbar)
		{
			// While parsing, an instance is appended even if already present. Otherwise the same
			// instance is added at most once.
			if (CustomizationSection.IsParsing)
				List.Add(qatToolbar);
			else if (!Contains(qatToolbar))
				List.Add(qatToolbar);
		}

		/// <summary>
		///  Add a QATToolbar to the collection
		/// </summary>
		public bool AddQATToolbar(QuickAccessToolbar qatToolbar, object obj)
		{
			// No duplicate check is made and the result is always true. A null or absent obj
			// appends; otherwise the toolbar goes before obj.
			int index = -1;

			if (obj != null)
				index = List.IndexOf(obj);

			if ((obj == null) || (index == -1))
				List.Add(qatToolbar);
			else
				List.Insert(index, qatToolbar);
			return true;
		}

		/// <summary>
		/// 
		/// Check if a toolbar exists in the container
		/// 
		/// </summary>
		/// <param name="value">Toolbar object</param>
		/// <returns>Flag to indicate true or false</returns>
		public bool Contains(QuickAccessToolbar value)
		{
			return List.Contains(value);
		}

		///	<summary>
		///	
		///	Insert in the list an QuickAccessToolbar element
		///	
		///	</summary>
		///	<param name="index">position - index</param>
		///	<param name="value">QuickAccessToolbar Item</param>
		///	<returns>(none)</returns>
		public void Insert(int index, QuickAccessToolbar value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// 
		/// Removes an element at the index provided
		/// 
		/// </summary>
		/// <param name="index">Value of the index</param>
		public void Remove(int index)
		{
			List.RemoveAt(index);
		}

		/// <summary>
		/// 
		/// Remove a toolbar object
		/// 
		/// </summary>
		/// <param name="qatToolbar">Toolbar Item</param>
		public void Remove(QuickAccessToolbar qatToolbar)
		{
			// Removing a toolbar that is not in the list does nothing.
			if (List.Contains(qatToolbar))
				List.Remove(qatToolbar);
		}

		/// <summary>
		/// 
		/// Gets the index
		/// 
		/// </summary>
		/// <param name="value">Toolbar object</param>
		public int IndexOf(QuickAccessToolbar value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// 
		/// Copy the collection to an array
		/// 
		/// </summary>
		/// <param name="array">Array of toolbars</param>
		/// <param name="index">Index at which copying begins</param>
		public void CopyTo(QuickAccessToolbar[] array, int index)
		{
			List.CopyTo(array, index);
		}

		public new QuickAccessToolbar this[int index]
		{
			get
			{
				return (QuickAccessToolbar)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		public QuickAccessToolbar Clone(QuickAccessToolbar source, QuickAccessToolbar insertBefore)
		{
			int index = -1;
			if (insertBefore != null)
				index = IndexOf(insertBefore);
			// The copy constructor inserts the new toolbar into Owner's list itself. No name or
			// alias conflict is resolved here.
			return new QuickAccessToolbar(source, Owner, index);
		}

		public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
		{
			// An insertBefore that is not a toolbar is treated as null, which appends.
			QuickAccessToolbar tbr = source as QuickAccessToolbar;
			QuickAccessToolbar tbrBefore = insertBefore as QuickAccessToolbar;

			if (tbr == null)
				throw new InvalidCastException("Invalid type.");

			return CloneQuickAccessToolbar(tbr, tbrBefore, ref action);
		}

		public QuickAccessToolbar CloneQuickAccessToolbar(QuickAccessToolbar source, QuickAccessToolbar insertBefore, ref ContainerCloneAction action)
		{
			int index = -1;
			if (insertBefore != null)
				index = IndexOf(insertBefore);

			QuickAccessToolbar cloneQATToolbar = null;
			string nameAliasString = null;
			// A blank source name is replaced by a generated unique name, so the clone never keeps
			// an empty name.
			string candidateName = (!string.IsNullOrEmpty(source.Name)) ? source.Name : QuickAccessToolbar.GenerateUniqueName(Owner);
			bool isDuplicate = !IsNameFree(candidateName);

			// Aliases are checked only when the name is free. The first toolbar owning a source
			// alias is kept for the Replace branch.
			if (!isDuplicate && source.Aliases.Count > 0)
			{
				foreach (string alias in source.Aliases)
				{
					cloneQATToolbar = FindToolbarWithAlias(alias);
					if (cloneQATToolbar != null)
					{
						isDuplicate = true;
						nameAliasString = alias;
						break;
					}
				}
			}

			if (isDuplicate)
			{
				// For a name conflict nameAliasString stays null, so the exception then carries
				// null.
				if (action == ContainerCloneAction.Check)
					throw new DuplicateContainerException(nameAliasString);

				if (action == ContainerCloneAction.Rename)
				{
					int toolbarId = 0;
					// The rename is the resource prefix, a space and the name, with an alias of
					// the same text with spaces turned into underscores. For example, for name
					// "Tools", "<prefix> Tools" gets alias "<prefix>_Tools". On a clash the loop
					// tries "<prefix> Tools 1", "<prefix> Tools 2" and so on until both name and
					// alias are free.
					string nameMenuGroup = LocalDbCuiResources.GetString("ID_MENU0048") + " " + candidateName;
					string newAlias = nameMenuGroup.Trim();
					newAlias = newAlias.Replace(" ", "_");
					
					while (!IsNameFree(nameMenuGroup) || FindToolbarWithAlias(newAlias) != null)
					{
						toolbarId++;
						nameMenuGroup = LocalDbCuiResources.GetString("ID_MENU0048") + " " + candidateName + " " + toolbarId.ToString();
						newAlias = nameMenuGroup.Trim();
						newAlias = newAlias.Replace(" ", "_");
					}

					// The copy is already in the list before renaming, and the Name setter raises
					// its change event.
					cloneQATToolbar = new QuickAccessToolbar(source, Owner, index);
					cloneQATToolbar.Name = nameMenuGroup;

					if (cloneQATToolbar.Aliases != null)
					{
						// The loop walks backward so Remove(x) does not shift indexes still to
						// visit. Every copied alias already used in this collection is dropped
						// before the new alias is added.
						for (int x = cloneQATToolbar.Aliases.Count -1; x >= 0; x--)
						{
							if (FindToolbarWithAlias(cloneQATToolbar.Aliases[x]) != null)
								cloneQATToolbar.Aliases.Remove(x);
						}
						cloneQATToolbar.Aliases.Add(newAlias);
					}
				}
				else if (action == ContainerCloneAction.Replace)
				{
					// For a name conflict the target is found by name. The existing toolbar is
					// overwritten in place and nothing is inserted.
					if (cloneQATToolbar == null)
						cloneQATToolbar = FindToolbarWithName(candidateName);

					if (cloneQATToolbar != null)
					{
						// Replace clears the items and takes the name and description, then
						// CopyFrom refills the items. The existing aliases stay.
						cloneQATToolbar.Replace(source);
						cloneQATToolbar.CopyFrom(source);
					}
				}
			}
			else
			{
				cloneQATToolbar = new QuickAccessToolbar(source, Owner, index);

				// These differ only when the source name was blank and a generated name was used.
				if (cloneQATToolbar.Name != candidateName)
					cloneQATToolbar.Name = candidateName;
			}

			if (cloneQATToolbar != null)
				cloneQATToolbar.SetIsModified();

			return cloneQATToolbar;
		}

		/// <summary>
		/// 
		/// Check if toolbar name is free
		/// 
		/// </summary>
		/// <param name="toolbarName">Toolbar name</param>
		/// <returns>Flag to indicate true or false</returns>
		public bool IsNameFree(string toolbarName)
		{
			// Null is never free; the comparison ignores case.
			if (toolbarName == null)
				return false;

			foreach (QuickAccessToolbar tbr in List)
			{
				if (tbr.Name != null && Util.IsEqualNoCase(tbr.Name, toolbarName))
					return false;
			}

			return true;
		}

		/// <summary>
		/// 
		/// Find toolbar with an alias
		/// 
		/// </summary>
		/// <param name="toolbarAlias">Toolbar alias</param>
		/// <returns>Toolbar object</returns>
		public QuickAccessToolbar FindToolbarWithAlias(string toolbarAlias)
		{
			if (toolbarAlias == null)
				return null;

			// A dotted alias must start with this group's menu group name, compared without case.
			// That prefix plus one character is then stripped, e.g. "Custom.QAT1" becomes "QAT1".
			// This requires Owner and its CustomizationSection.
			if (toolbarAlias.Contains("."))
			{
				if (!toolbarAlias.StartsWith(Owner.CustomizationSection.MenuGroupName, StringComparison.InvariantCultureIgnoreCase))
					return null;

				toolbarAlias = toolbarAlias.Substring(Owner.CustomizationSection.MenuGroupName.Length + 1);
			}

			foreach (QuickAccessToolbar tbr in List)
			{
				foreach (string alias in tbr.Aliases)
				{
					// The first match in list order wins.
					if (Util.IsEqualNoCase(alias, toolbarAlias))
						return tbr;
				}
			}

			return null;
		}

		/// <summary>
		/// 
		/// Find toolbar with a name
		/// 
		/// </summary>
		/// <param name="toolbarName">Toolbar name</param>
		/// <returns>Toolbar object</returns>
		public QuickAccessToolbar FindToolbarWithName(string toolbarName)
		{
			if (toolbarName == null)
				return null;

			foreach (QuickAccessToolbar tbr in List)
			{
				if (tbr.Name != null && Util.IsEqualNoCase(tbr.Name, toolbarName))
					return tbr;
			}

			return null;
		}
	}
}
