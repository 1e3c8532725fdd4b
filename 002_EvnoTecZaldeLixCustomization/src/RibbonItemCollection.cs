namespace EvnoTec.ZaldeLix.Customization
{
	using System;
	using System.Collections;

	/// <summary>
	/// A collection of ribbon elements, such as the items of a panel, row or split button.
	/// </summary>
	public class RibbonItemCollection : CustomizationCollection
	{
		/// <summary>
		/// Gets or sets the <see cref="RibbonItem"/> at the given index.
		/// </summary>
		public new RibbonItem this[int index]
		{
			get { return (RibbonItem)List[index]; }
			set { List[index] = value; }
		}

		public RibbonItemCollection()
			: base(null)
		{
		}

		public RibbonItemCollection(CustomizationElement owner)
			: base(owner)
		{
		}

		protected override void OnValidate(object value)
		{
			base.OnValidate(value);
			if (!(value is RibbonItem))
			{
				throw new InvalidCastException("Invalid type.");
			}
		}

		internal override void PostProcessCollection(CustomizationElement owner)
		{
			base.PostProcessCollection(owner);
			foreach (RibbonItem item in new ArrayList(List))
			{
				item.PostProcess(owner);
			}
		}

		/// <summary>
		/// Adds a <see cref="RibbonItem"/> at the end of the collection, once.
		/// </summary>
		public virtual void Add(RibbonItem item)
		{
			if (CustomizationSection.IsParsing || !Contains(item))
			{
				List.Add(item);
			}
		}

		/// <summary>
		/// Inserts a <see cref="RibbonItem"/> at the given position.
		/// </summary>
		public virtual void Insert(int index, RibbonItem value)
		{
			List.Insert(index, value);
		}

		public bool Contains(RibbonItem value)
		{
			return List.Contains(value);
		}

		public int IndexOf(RibbonItem value)
		{
			return List.IndexOf(value);
		}

		public void Remove(RibbonItem value)
		{
			if (List.Contains(value))
			{
				List.Remove(value);
			}
		}

		/// <summary>
		/// Copies a <see cref="RibbonItem"/> into this collection in front of insertBefore, or at the end.
		/// </summary>
		/// <returns>The new item.</returns>
		public RibbonItem Clone(RibbonItem source, RibbonItem insertBefore)
		{
			int index = insertBefore != null ? IndexOf(insertBefore) : -1;
			RibbonItem item = (RibbonItem)Activator.CreateInstance(source.GetType(), true);
			if (Owner != null)
			{
				item.Parent = Owner;
			}
			item.CopyFrom(source);
			if (index > -1)
			{
				Insert(index, item);
			}
			else
			{
				Add(item);
			}
			return item;
		}
	}
}
