/*
 * Typed list of an image menu's items. OnValidate rejects anything that is not an ImageMenuItem,
 * and Clone makes copies with the item copy constructor, which inserts each copy into the owner.
 */
using System;


namespace EvnoTec.ZaldeLix.Customization
{
	public class ImageMenuItemCollection : CustomizationCollection
	{
		protected new ImageMenu Owner => base.Owner as ImageMenu;

		public new ImageMenuItem this[int index]
		{
			get
			{
				return (ImageMenuItem)base.List[index];
			}
			set
			{
				base.List[index] = value;
			}
		}

		internal ImageMenuItemCollection(CustomizationElement owner)
			: base(owner)
		{
		}

		protected override void OnValidate(object value)
		{
			base.OnValidate(value);
			if (!(value is ImageMenuItem))
			{
				throw new InvalidCastException("Invalid type.");
			}
		}

		public void Add(ImageMenuItem dbImageMenuItem)
		{
			// Outside parsing, adding an item that is already present does nothing; during parsing
			// duplicates go through. OnInsert runs before the item is added.
			if (!CustomizationSection.IsParsing && Contains(dbImageMenuItem))
			{
				return;
			}
			OnInsert(base.List.Count, dbImageMenuItem);
			base.List.Add(dbImageMenuItem);
		}

		public bool Contains(ImageMenuItem value)
		{
			return base.List.Contains(value);
		}

		public void CopyTo(ImageMenuItem[] array, int index)
		{
			base.List.CopyTo(array, index);
		}

		public void Remove(int index)
		{
			base.List.RemoveAt(index);
		}

		public void Remove(ImageMenuItem element)
		{
			if (base.List.Contains(element))
			{
				base.List.Remove(element);
			}
		}

		public void Insert(int index, ImageMenuItem value)
		{
			base.List.Insert(index, value);
		}

		public int IndexOf(ImageMenuItem value)
		{
			return base.List.IndexOf(value);
		}

		public ImageMenuItem Clone(ImageMenuItem sourceMenuItem, ImageMenuItem insertBefore)
		{
			ImageMenuItem imageMenuItem = null;
			if (insertBefore != null)
			{
				int insertIndex = IndexOf(insertBefore);
				// If insertBefore is not in this list, no copy is made and null is returned; a
				// null insertBefore appends the copy.
				if (insertIndex != -1)
				{
					imageMenuItem = new ImageMenuItem(Owner, sourceMenuItem, insertIndex);
				}
			}
			else
			{
				imageMenuItem = new ImageMenuItem(Owner, sourceMenuItem, -1);
			}
			if (imageMenuItem != null)
			{
				// The collection is flagged as modified only when a copy was actually made.
				OnModified();
			}
			return imageMenuItem;
		}
	}
}
