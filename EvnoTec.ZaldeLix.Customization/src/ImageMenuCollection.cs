/*
 * Typed list of a menu group's image menus with pass-through list operations. Clone copies a menu
 * into this group, keeping its title when that title is unused. When the title is taken, the
 * ContainerCloneAction chooses between renaming, replacing the existing menu with that title, or
 * throwing DuplicateContainerException. The source's items are then cloned into the result.
 */
using System;
using System.Collections;

namespace EvnoTec.ZaldeLix.Customization
{
	public class ImageMenuCollection : MenuGroupItemsCollection
	{
		public new ImageMenu this[int index]
		{
			get
			{
				return (ImageMenu)base.List[index];
			}
			set
			{
				base.List[index] = value;
			}
		}

		internal ImageMenuCollection(MenuGroup owner)
			: base(owner)
		{
		}

		internal override void PostProcessCollection(MenuGroup owner)
		{
			base.PostProcessCollection(owner);
			foreach (ImageMenu item in base.List)
			{
				item.PostProcess(owner);
			}
		}

		public void Add(ImageMenu dbImageMenu)
		{
			base.List.Add(dbImageMenu);
		}

		public bool Contains(ImageMenu value)
		{
			return base.List.Contains(value);
		}

		public void Insert(int index, ImageMenu value)
		{
			base.List.Insert(index, value);
		}

		public int IndexOf(ImageMenu value)
		{
			return base.List.IndexOf(value);
		}

		public void Remove(int index)
		{
			base.List.RemoveAt(index);
		}

		public void Remove(ImageMenu element)
		{
			// Removing a menu that is not present does nothing.
			if (base.List.Contains(element))
			{
				base.List.Remove(element);
			}
		}

		public void CopyTo(ImageMenu[] array, int index)
		{
			base.List.CopyTo(array, index);
		}

		public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
		{
			ImageMenu imageMenu = source as ImageMenu;
			// Only ImageMenu sources are accepted; an insertBefore of another type becomes null,
			// so the copy is appended.
			ImageMenu insertBeforeMenu = insertBefore as ImageMenu;
			if (imageMenu == null)
			{
				throw new InvalidCastException("Invalid type.");
			}
			return Clone(imageMenu, insertBeforeMenu, ref action);
		}

		public ImageMenu Clone(ImageMenu sourceImageMenu, ImageMenu insertBefore, ref ContainerCloneAction cAction)
		{
			int index = -1;
			if (insertBefore != null)
			{
				// IndexOf gives -1 when insertBefore is absent, which makes the new menu append.
				index = IndexOf(insertBefore);
			}
			bool isTitleFree = true;
			string dialogTitle = sourceImageMenu.DialogTitle;
			foreach (object item in this)
			{
				if (dialogTitle == (item as ImageMenu)?.DialogTitle)
				{
					isTitleFree = false;
					break;
				}
			}
			string newTitle = sourceImageMenu.DialogTitle;
			ImageMenu imageMenu = null;
			if (isTitleFree)
			{
				imageMenu = new ImageMenu(sourceImageMenu, base.Owner, index);
				imageMenu.DialogTitle = newTitle;
			}
			else
			{
				switch (cAction)
				{
				case ContainerCloneAction.Rename:
				{
					// Rename puts a resource word and a space before the title, then appends 1, 2,
					// ... until no menu in this group has that title.
					dialogTitle = LocalDbCuiResources.GetString("ID_MENU0048") + " " + dialogTitle;
					long suffix = 1L;
					while (!isTitleFree)
					{
						newTitle = dialogTitle + suffix;
						isTitleFree = true;
						foreach (object item in this)
						{
							if (newTitle == (item as ImageMenu)?.DialogTitle)
							{
								isTitleFree = false;
								break;
							}
						}
						suffix++;
					}
					imageMenu = new ImageMenu(sourceImageMenu, base.Owner, index);
					imageMenu.DialogTitle = newTitle;
					break;
				}
				case ContainerCloneAction.Replace:
				{
					foreach (object item in this)
					{
						ImageMenu existing = item as ImageMenu;
						if (newTitle == existing?.DialogTitle)
						{
							imageMenu = existing;
							break;
						}
					}
					if (imageMenu == null)
					{
						throw new ArgumentNullException();
					}
					// Replace keeps the existing menu but clears its items; the loop below refills
					// them from the source.
					imageMenu.Replace(sourceImageMenu);
					break;
				}
				case ContainerCloneAction.Check:
					throw new DuplicateContainerException();
				}
			}
			// Any other action value leaves no result, so null is returned and nothing is cloned.
			if (imageMenu == null)
			{
				return imageMenu;
			}
			foreach (ImageMenuItem imageMenuItem in sourceImageMenu.ImageMenuItems)
			{
				imageMenu.ImageMenuItems.Clone(imageMenuItem, null);
			}
			return imageMenu;
		}
	}
}
