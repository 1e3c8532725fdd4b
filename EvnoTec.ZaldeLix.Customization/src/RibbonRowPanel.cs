namespace EvnoTec.ZaldeLix.Customization
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using JalraFen;

	/// <summary>
	/// A class that represents a panel within a ribbon row.
	/// </summary>
	public class RibbonRowPanel : AbstractRibbonSubPanel
	{
		/// <summary>
		/// Gets or sets additional behavior when this RibbonRowPanel is being resized.
		/// </summary>
		[MergeProperty(true)]
		[System.Xml.Serialization.XmlAttribute("Shrink")]
		public RibbonRowPanelResizeStyle ResizeStyle
		{
			// Serialized under the attribute name Shrink, so renaming the property does not change
			// the XML.
			get { return ValueForRibbonRowPanelResizeStyle["RibbonRowPanel_mResizeStyle"]; }
			set
			{
				// An equal value returns early and the revision is not bumped.
				if (value == ValueForRibbonRowPanelResizeStyle["RibbonRowPanel_mResizeStyle"])
				{
					return;
				}

				ValueForRibbonRowPanelResizeStyle["RibbonRowPanel_mResizeStyle"] = value;
				UpdateRevision();
			}
		}
		internal RibbonRowPanel()
			: base(null)
		{
			// Both constructors start the resize style at None.
			ValueForRibbonRowPanelResizeStyle["RibbonRowPanel_mResizeStyle"] = RibbonRowPanelResizeStyle.None;
		}

		/// <summary>
		/// Instantiates a new RibbonRowPanel object using the
		/// existing instance of the RibbonRowPanel.
		/// </summary>
		public RibbonRowPanel(RibbonItem dbItem)
			: base(dbItem)
		{
			ValueForRibbonRowPanelResizeStyle["RibbonRowPanel_mResizeStyle"] = RibbonRowPanelResizeStyle.None;
		}

		/// <summary>
		/// Copies the properties and menu macros of the specified RibbonItem
		/// to a RibbonRowPanel.
		/// </summary>
		public override void CopyFrom(RibbonItem dbItem)
		{
			base.CopyFrom(dbItem);
			// A source that is not a row panel leaves ResizeStyle unchanged.
			if (dbItem is RibbonRowPanel dbRowPanel)
			{
				ResizeStyle = dbRowPanel.ResizeStyle;
			}
		}

		private void CopyProperties(RibbonItem source)
		{
			if (source is RibbonRowPanel dbRowPanel)
			{
				ResizeStyle = dbRowPanel.ResizeStyle;
			}
		}

		/// <summary>
		/// Fills the properties belonging to the CUI design interface with
		/// the necessary information to display them in the property browser of the interface.
		/// </summary>
		/// <param name="propBag">
		/// A pointer to the PropertyBag object used to collect the property grid information.
		/// </param>
		public override void FillPropertyBag(IPropertyBag propBag)
		{
			base.FillPropertyBag(propBag);
			if (propBag != null)
			{
				string propDesc = LocalDbCuiResources.GetString("ZcUd_RibbonRowPanel_PropResizeStyle_Description");
				propBag.AddProperty(this, "ResizeStyle", LocalDbCuiResources.GetString("IDS_AdjustSizeStyle"), typeof(RibbonRowPanelResizeStyle), Util.PROP_CAT_Appearance, propDesc, ResizeStyle, "", PropertyConverters.RibbonRowPanelResizeStyleConverter);
			}
		}

		/// <summary>
		/// Verifies whether the given RibbonItem is RibbonRow.
		/// </summary>
		/// <param name="item">
		/// The RibbonItem to check for.
		/// </param>
		/// <returns>
		/// A boolean value indicating whether the RibbonItem
		/// is a RibbonRow.
		/// </returns>
		public static bool IsValidChildType(RibbonItem item)
		{
			// Only rows are valid children of a row panel.
			return item is RibbonRow;
		}

		/// <summary>
		/// Performs a replace operation on a given RibbonRowPanel.
		/// </summary>
		/// <param name="element">
		/// The RibbonRowPanel to be replaced.
		/// </param>
		/// <remarks>
		/// This method also copies the child items of each RibbonRowPanel and
		/// any macros that its items have.  The object that calls
		/// the method will be in the same place in the tree, even if
		/// its parent is different from the caller.
		/// </remarks>
		public override void Replace(CustomizationElement element)
		{
			base.Replace(element);
			// Only ResizeStyle is copied after the base replace. An element of another type does
			// not throw.
			CopyProperties(element as RibbonItem);
		}
	}

	/// <summary>
	/// The item collection of a row. It moves row panels that would sit in a row nested in a row
	/// panel up into the row that encloses that panel.
	/// </summary>
	internal class RibbonRowPanelItemCollection : RibbonItemCollection
	{
		/// <summary>
		/// Creates an instance of a <see cref="RibbonRowPanelItemCollection"/>.
		/// </summary>
		public RibbonRowPanelItemCollection()
			: base(null)
		{
		}

		/// <summary>
		/// Creates an instance of a <see cref="RibbonRowPanelItemCollection"/>
		/// with the specified owner.
		/// </summary>
		/// <param name="owner">
		/// The <see cref="CustomizationElement"/> that contains the collection.
		/// </param>
		public RibbonRowPanelItemCollection(CustomizationElement owner)
			: base(owner)
		{
		}

		/// <summary>
		/// Adds the specified <see cref="RibbonItem"/>. to the collection.
		/// </summary>
		/// <param name="item">
		/// The <see cref="RibbonItem"/> to be added to the collection.
		/// </param>
		public override void Add(RibbonItem item)
		{
			// While parsing, items go in as read, duplicates and nested row panels included;
			// PostProcessCollection moves the panels later. Outside parsing, an item already
			// present is ignored, and a row panel added under a nested row goes to the enclosing
			// row instead.
			if (CustomizationSection.IsParsing)
			{
				this.List.Add(item);
				return;
			}

			// each item can only be added once.
			if (!this.Contains(item))
			{
				// this function is called when a symbiotic object is added
				// we need to move any symbiotic panels to its parent
				if (item is RibbonRowPanel == true && Owner?.Parent is RibbonRowPanel)
				{
					(Owner.Parent.Parent as RibbonRow)?.Items?.Add(item);
				}
				else
				{
					this.List.Add(item);
				}
			}
		}

		/// <summary>
		/// Insert an item into the collection at the specified
		/// position.
		/// </summary>
		/// <param name="index">
		/// The position to insert the item.
		/// </param>
		/// <param name="value">
		/// The item to be added to the collection.
		/// </param>
		public override void Insert(int index, RibbonItem value)
		{
			if (value is RibbonRowPanel)
			{
				// When this row sits inside a row panel, the index is ignored. The value goes into
				// the enclosing row just before that row panel. For example, with the row panel at
				// index 2, the new panel takes index 2 and the row panel moves to 3.
				if (Owner?.Parent is RibbonRowPanel)
				{
					// this function is called when a symbiotic object is added
					// we need to move any symbiotic panels to its parent
					RibbonRow row = Owner.Parent.Parent as RibbonRow;
					row?.Items?.Insert(row.Items.IndexOf(Owner.Parent as RibbonItem), value);
				}
				else
				{
					this.List.Insert(index, value);
				}
			}
			else
			{
				// Items that are not row panels are always inserted at the given index.
				this.List.Insert(index, value);
			}
		}

		internal override void PostProcessCollection(CustomizationElement owner)
		{
			base.PostProcessCollection(owner);

			ArrayList rowPanels = new ArrayList();

			// True when this collection belongs to a row nested in a row panel.
			bool isInSlideoutPanel = Owner?.Parent is RibbonRowPanel;

			//////////////////////////////////////////////////////////////////////////////
			// Go through the row panel items and get rid of symbiotic panels
			// by moving them to the parent of the row containing the row panel
			//////////////////////////////////////////////////////////////////////////////
			foreach (RibbonItem item in List)
			{
				// Each row panel found under a nested row is copied into the enclosing row. The
				// original is removed from here after the loop.
				if (isInSlideoutPanel && item is RibbonRowPanel)
				{
					RibbonRow slideoutPanelsParentRow = Owner?.Parent?.Parent as RibbonRow;
					if (slideoutPanelsParentRow != null)
					{
						// Collected for removal after the loop, because removing from List while
						// enumerating it would throw.
						rowPanels.Add(item);

						// The moved panel is a new instance filled by CopyFrom, not the same
						// object.
						RibbonRowPanel dbRibbonRowPanel = new RibbonRowPanel(slideoutPanelsParentRow);
						dbRibbonRowPanel.CopyFrom(item);
						// Appended at the end of the enclosing row, unlike Insert, which places it
						// before the row panel.
						slideoutPanelsParentRow.Items?.Add(dbRibbonRowPanel);
					}
				}
			}

			// Removed only after enumeration has finished.
			foreach (RibbonItem rowPanel in rowPanels)
			{
				List.Remove(rowPanel);
			}
		}
	}
}
