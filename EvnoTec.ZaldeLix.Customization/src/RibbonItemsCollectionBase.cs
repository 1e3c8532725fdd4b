namespace EvnoTec.ZaldeLix.Customization
{
	using System;
	using System.Collections;

	/// <summary>
	/// The base of the typed collections of ribbon elements: those of the ribbon root and the tab sources, and the items of a panel, row or split button.
	/// </summary>
	/// <typeparam name="T">The type of the elements.</typeparam>
	public abstract class RibbonItemsCollectionBase<T> : CustomizationCollection where T : RibbonItem
	{
		/// <summary>
		/// Gets or sets the element at the given index.
		/// </summary>
		public new T this[int index]
		{
			get { return (T)List[index]; }
			set { List[index] = value; }
		}

		protected RibbonItemsCollectionBase(CustomizationElement owner)
			: base(owner)
		{
		}

		protected override void OnValidate(object value)
		{
			// Rejecting anything that is not a T keeps the indexer's cast valid.
			base.OnValidate(value);
			if (!(value is T))
			{
				throw new InvalidCastException("Invalid type.");
			}
		}

		internal override void PostProcessCollection(CustomizationElement owner)
		{
			base.PostProcessCollection(owner);
			// A snapshot is enumerated, so items added to or removed from the list during
			// post-processing do not break the loop.
			foreach (T item in new ArrayList(List))
			{
				item.PostProcess(owner);
			}
		}

		/// <summary>
		/// Adds an element at the end of the collection, once.
		/// </summary>
		public virtual void Add(T item)
		{
			// While parsing, duplicates are accepted as read. Otherwise an item already present is
			// silently not added again.
			if (CustomizationSection.IsParsing || !Contains(item))
			{
				List.Add(item);
			}
		}

		/// <summary>
		/// Inserts an element at the given position.
		/// </summary>
		public virtual void Insert(int index, T value)
		{
			List.Insert(index, value);
		}

		public bool Contains(T value)
		{
			return List.Contains(value);
		}

		public int IndexOf(T value)
		{
			return List.IndexOf(value);
		}

		public void Remove(T value)
		{
			// A value that is absent is ignored, with no exception.
			if (List.Contains(value))
			{
				List.Remove(value);
			}
		}

		/// <summary>
		/// Copies an element into this collection in front of insertBefore, or at the end.
		/// </summary>
		/// <returns>The new element.</returns>
		public virtual T Clone(T source, T insertBefore)
		{
			// An insertBefore that is not in the collection gives -1, and the copy is appended.
			int index = insertBefore != null ? IndexOf(insertBefore) : -1;
			// The true argument allows non-public constructors; several item types have only
			// internal parameterless ones.
			T item = (T)Activator.CreateInstance(source.GetType(), true);
			if (Owner != null)
			{
				// The parent is set before CopyFrom, so the copy already sits in the owner's tree
				// while its properties are copied.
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

		/// <summary>
		/// See <see cref="Clone(T, T)"/>; source must be a T.
		/// </summary>
		public virtual CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
		{
			// A source of the wrong type throws rather than returning null.
			if (!(source is T item))
			{
				throw new InvalidCastException("Invalid type.");
			}
			return Clone(item, insertBefore as T);
		}
	}
}
