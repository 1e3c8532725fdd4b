using System;
using System.Collections;
using System.Collections.ObjectModel;

using JalraFen;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// A class representing a row in a ribbon panel.
	/// </summary>
	public class RibbonRow : RibbonItem, ICustomizationContainer
	{
		/// <summary>
		/// A collection used to store child items of the row.
		/// </summary>
		[MergeProperty(false)]
		public RibbonItemCollection Items { get { return ValueForRibbonItemCollection["RibbonRow_mItems"]; } }
		public CustomizationCollection ContainerCollection { get { return Items; } }

		internal bool IsInSlideoutPanel
		{
			get { return ValueForBoolean["RibbonRow_mbIsInSlideoutPanel"]; }
			set { ValueForBoolean["RibbonRow_mbIsInSlideoutPanel"] = value; }
		}

		/// <summary>
		/// Instantiates a new RibbonRow object.
		/// </summary>
		public RibbonRow()
			: base(null)
		{
			// The row-panel collection moves row panels added under a nested row up into the
			// enclosing row.
			ValueForRibbonItemCollection["RibbonRow_mItems"] = new RibbonRowPanelItemCollection(this);
			ValueForBoolean["RibbonRow_mbIsInSlideoutPanel"] = false;
		}

		/// <summary>
		/// Instanitates a new RibbonRow object using existing
		/// ribbon row object.
		/// </summary>
		public RibbonRow(RibbonItem dbItem)
			: base(dbItem)
		{
			ValueForRibbonItemCollection["RibbonRow_mItems"] = new RibbonRowPanelItemCollection(this);
			ValueForBoolean["RibbonRow_mbIsInSlideoutPanel"] = false;
		}

		internal override void GetMenuMacros(Collection<MenuMacro> dbMenuMacroCollection)
		{
			if (dbMenuMacroCollection == null)
			{
				return;
			}
			foreach (RibbonItem item in Items)
			{
				if (item != null)
				{
					item.GetMenuMacros(dbMenuMacroCollection);
				}
			}
		}

		/// <summary>
		/// Copies one RibbonRow's properties, menu macros and child items
		/// to an existing RibbonRow.
		/// </summary>
		/// <param name="dbItem">
		/// The row whose properties, menu macros and child items
		/// will be added to an existing instance of RibbonRow.
		/// </param>
		public override void CopyFrom(RibbonItem dbItem)
		{
			base.CopyFrom(dbItem);
			// For a source that is not a row, only Id and Text are copied.
			if (!(dbItem is RibbonRow dbRibbonRow))
			{
				return;
			}

			CopyProperties(dbItem);
			// Appends to the existing items. Replace clears them first, CopyFrom does not.
			CopyItems(dbRibbonRow);
		}

		/// <summary>
		/// Adds a copy of each of the source's child items to this RibbonRow's items.
		/// </summary>
		private void CopyItems(RibbonRow source)
		{
			foreach (RibbonItem item in source.Items)
			{
				// Non-public constructors are allowed. A type that does not yield a RibbonItem is
				// skipped.
				RibbonItem newItem = Activator.CreateInstance(item.GetType(), true) as RibbonItem;
				if (newItem != null)
				{
					// Children get a parent only when this row has one. The parent is set before
					// CopyFrom so copying happens inside the tree.
					if (Parent != null)
					{
						newItem.Parent = this;
					}
					newItem.CopyFrom(item);
					// Goes through the row-panel collection, so a copied row panel may land in an
					// enclosing row rather than here.
					Items.Add(newItem);
				}
			}
		}

		private void CopyProperties(RibbonItem dbItem)
		{
			if (dbItem is RibbonRow dbRibbonRow)
			{
				IsInSlideoutPanel = dbRibbonRow.IsInSlideoutPanel;
			}
		}

		internal override void PostProcess(ElementBase parent)
		{
			// With no items, the base post-processing is skipped as well.
			if (Items == null)
			{
				return;
			}
			base.PostProcess(parent);

			// Row panels are gathered into a separate list first, so items added to this row while
			// they post-process do not disturb the loop.
			ArrayList rowPanels = new ArrayList();
			foreach (RibbonItem item in Items)
			{
				if (item is RibbonRowPanel)
				{
					rowPanels.Add(item);
				}
			}

			foreach (RibbonItem item in rowPanels)
			{
				if (item != null)
				{
					item.PostProcess(this);
				}
			}
			Items.PostProcessCollection(this);
		}
		/// <remarks>
		/// This method also copies the child items of each object and
		/// any macros those child items have.  The object that calls
		/// the method will be in the same place in the tree, even if
		/// its parent is different from the caller.
		/// </remarks>
		public override void Replace(CustomizationElement element)
		{
			base.Replace(element);

			RibbonRow dbRibbonRow = element as RibbonRow;
			if (dbRibbonRow == null)
			{
				throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));
			}

			CopyProperties(dbRibbonRow);
			// Clearing first means the row ends up holding exactly copies of the source's items.
			Items.Clear();
			CopyItems(dbRibbonRow);
		}
	}
}
