using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization;

/// <summary>
/// Represents a menu item in a single menu group.
/// </summary>
[XmlType]
public class ButtonItem : CustomizationReference
{
	/// <summary>
	/// Returns true if this item is a blank line. This property is
	/// read-only and determined by the value of the MenuMacroReference
	/// property.
	/// </summary>
	[XmlAttribute]
	public bool BlankLine
	{
		get
		{
			return MacroID == null;
		}
	}

	/// <summary>
	/// Returns the parent menu group for this item. Note that an item
	/// can be in only one menu group.
	/// </summary>
	[XmlIgnore]
	public new ButtonGroup Parent
	{
		get
		{
			return (ButtonGroup)base.Parent;
		}
		set
		{
			base.Parent = value;
		}
	}

	// Methods

	/// <summary>
	/// Constructor for deserialization.
	/// </summary>
	internal ButtonItem()
		: base(null)
	{
	}

	/// <summary>
	/// Constructs a blank ButtonItem.
	/// </summary>
	/// <param name="parent">MenuGroup to contain this ButtonItem.</param>
	public ButtonItem(ButtonGroup parent)
		: this(parent, null)
	{
	}

	/// <summary>
	/// Constructs a new ButtonItem. 
	/// </summary>
	/// <param name="parent">MenuGroup to contain this ButtonItem.</param>
	/// <param name="dbMenuMacro">MenuMacro this ButtonItem references.</param>
	public ButtonItem(ButtonGroup parent, MenuMacro dbMenuMacro)
		: this(parent, dbMenuMacro, -1)
	{
	}

	/// <summary>
	/// Constructs a new ButtonItem. 
	/// </summary>
	/// <param name="parent">MenuGroup to contain this ButtonItem.</param>
	/// <param name="dbMenuMacro">MenuMacro this ButtonItem references.</param>
	/// <param name="index">Index within ButtonGroup.ButtonItems at which
	/// to insert this new item.</param>
	public ButtonItem(ButtonGroup parent, MenuMacro dbMenuMacro, int index)
		: base(parent, dbMenuMacro == null ? null : dbMenuMacro.ElementID)
	{
		// Without a parent or its ButtonItems, the item exists but belongs to no collection.
		if (this.Parent == null || this.Parent.ButtonItems == null)
			return;

		// -1, or any index past the end, appends. Example: index 7 with 2 items makes this the
		// third item.
		if (index > -1 && index < this.Parent.ButtonItems.Count)
			this.Parent.ButtonItems.Insert(index, this);
		else
			this.Parent.ButtonItems.Add(this);
	}

	/// <summary>
	/// Constructs a clone of the specified ButtonItem.
	/// </summary>
	/// <param name="parent">ButtonGroup to contain this ButtonItem.</param>
	/// <param name="buttonItem">ButtonItem from which to make a copy.</param>
	/// <param name="index">Index within parent.ButtonItems to insert this
	/// new item.</param>
	public ButtonItem(ButtonGroup parent, ButtonItem buttonItem, int index)
		: base(parent)
	{
		// A null source gives an unattached blank item, because the method returns before adding
		// it to the parent.
		if (buttonItem == null)
			return;

		// Clone this buttonItem's macro
		if (!buttonItem.BlankLine)
		{
			// The copy gets its own cloned macro instead of sharing the source's macro ID.
			MenuMacro newMacro = this.CustomizationSection.CloneMenuMacro(buttonItem.MenuMacroReference,
				false);
			// The macro ID is assigned before the item is inserted, so it enters the collection
			// already non-blank.
			this.MacroID = newMacro.ElementID;
		}

		if (this.Parent == null || this.Parent.ButtonItems == null)
			return;

		if (index > -1 && index < this.Parent.ButtonItems.Count)
			this.Parent.ButtonItems.Insert(index, this);
		else
			this.Parent.ButtonItems.Add(this);
	}

	// Documented in CustomizationElement base class.
	internal override void PostProcess(ElementBase obj)
	{
		base.PostProcess((CustomizationElement)obj);
	}

	/// <summary>
	/// Called by the GetProperties method implemented by
	/// CustomizationElement.
	/// </summary>
	/// <param name="propBag">The IPropertyBag provided by the
	/// caller of GetProperties.</param>
	// Documented in CustomizationElement base class.
	public override void FillPropertyBag(IPropertyBag propBag)
	{
		// Blank lines show only the internal-use properties.
		if (!BlankLine)
			addProperties(propBag, false, true);
		this.addInternalUseProperties(propBag);
	}

	/// <summary>
	/// Retrieve the unique ID prefix for object ID's assigned by the
	/// Customization UI at runtime.
	/// </summary>
	/// <returns>The unique ID prefix for ButtonItem.</returns>
	// Documented in CustomizationElement base class.
	internal override string GetUIDPrefix()
	{
		return "ID_BG_BI" + this.UserPrefix();
	}

	/// <summary>
	/// Replaces the old object with the new definition.
	/// </summary>
	/// <param name="item">The item being replaced.</param>
	/// <exception cref="System.InvalidCastException">
	/// Thrown if item is not a ButtonItem.
	/// </exception>
	// Documented in CustomizationElement base class.
	public override void Replace(CustomizationElement item)
	{
		// Only MacroID and ElementID are taken over; parent and position stay as they are. An
		// ElementID that differs only by case keeps the current spelling.
		ButtonItem menuItem = item as ButtonItem;
		if (menuItem == null)
			throw new InvalidCastException(LocalDbCuiResources.GetString("API_Invalid_Type"));

		// Change its macro id to match
		this.MacroID = menuItem.MacroID;

		// Update the element ID
		if (!Util.IsEqualNoCase(this.ElementID, menuItem.ElementID))
			this.ElementID = menuItem.ElementID;
	}
}

/// <summary>
/// Represents a collection of menu items.
/// </summary>
public class ButtonItemCollection : CustomizationCollection
{
	// Properties

	/// <summary>
	/// Gets owning item.
	/// </summary>
	protected new ButtonGroup Owner
	{
		get
		{
			// An owner that is not a ButtonGroup gives null here, and items cloned with a null
			// parent are attached to no collection.
			return base.Owner as ButtonGroup;
		}
	}

	/// <summary>
	/// Gets/sets element at the given index in the collection.
	/// </summary>
	public new ButtonItem this[int index]
	{
		get
		{
			// Documented in Collection base class.
			return (ButtonItem)List[index];
		}
		set
		{
			// Documented in Collection base class.
			List[index] = value;
		}
	}

	// Methods
	/// <summary>
	/// Constructs a new, empty ButtonItemCollection pane.
	/// </summary>
	/// <param name="owner">Element who is the owner of this collection.</param>
	internal ButtonItemCollection(CustomizationElement owner)
		: base(owner)
	{
	}

	/// <summary>
	/// Constructs a new ButtonItemCollection from a CustomizationCollection.
	/// </summary>
	/// <param name="owner">Element who is the owner of this collection.</param>
	/// <param name="nodes">Collection of ButtonItems.</param>
	internal ButtonItemCollection(CustomizationElement owner, CustomizationCollection nodes)
		: base(owner)
	{
		// Add all items to the new Collection
		foreach (ButtonItem item in nodes)
			this.List.Add(item);
	}

	/// <summary>
	/// Called automatically in Insert, Remove and Clear and throws an
	/// exception if passed a value which is not a ButtonItem.
	/// </summary>
	/// <param name="value">Expected to be a ButtonItem.</param>
	/// <exception cref="InvalidCastException">
	/// Thrown if value is not a ButtonItem.
	/// </exception>
	// Documented in Collection base class.
	protected override void OnValidate(object value)
	{
		base.OnValidate(value);

		// Null is already rejected by the base call; this check rejects other types.
		if (!(value is ButtonItem))
			throw new InvalidCastException("Invalid type.");
	}

	/// <summary>
	/// Add an existing ButtonItem to this ButtonItemCollection.
	/// </summary>
	/// <param name="buttonItem">The ButtonItem to add.</param>
	public void Add(ButtonItem buttonItem)
	{
		// While parsing, the duplicate check is skipped, so the same item can be added twice.
		// Otherwise an item already present is ignored.
		if (CustomizationSection.IsParsing || !this.Contains(buttonItem))
			List.Add(buttonItem);
	}

	/// <summary>
	/// Determines whether a ButtonItem instance is in the ButtonItemCollection.
	/// </summary>
	/// <returns>
	/// <b>true</b> if the ButtonItemCollection contains the specified value, <b>false</b> otherwise.
	/// </returns>
	/// <param name="value">ButtonItem instance to search for.</param>
	public bool Contains(ButtonItem value)
	{
		return List.Contains(value);
	}

	/// <summary>
	/// Inserts an element into the ButtonItemCollection at the specified index.
	/// </summary>
	/// <param name="index">The zero-based index at which value should be inserted.</param>
	/// <param name="value">A ButtonItem to insert.</param>
	/// <exception cref="System.ArgumentOutOfRangeException">
	/// Thrown if index is not a valid index in the ButtonItemCollection.
	/// </exception>
	/// <exception cref="System.InvalidCastException">
	/// Thrown if value is of the wrong type.
	/// </exception>
	public void Insert(int index, ButtonItem value)
	{
		List.Insert(index, value);
	}

	/// <summary>
	/// Returns the zero-based index of the first occurrence of a
	/// ButtonItem in the ButtonItemCollection.
	/// </summary>
	/// <returns>
	/// The zero-based index of the first occurrence of value
	/// in the entire ButtonItemCollection, if found; otherwise, -1.
	/// </returns>
	/// <param name="value">ButtonItem to locate in the ButtonItemCollection.</param>
	public int IndexOf(ButtonItem value)
	{
		return List.IndexOf(value);
	}

	/// <summary>
	/// Removes a ButtonItem from the ButtonItemCollection.
	/// </summary>
	/// <param name="index">Index of the ButtonItem to remove.</param>
	/// <exception cref="System.ArgumentOutOfRangeException">
	/// Thrown if index is not a valid index in the ButtonItemCollection.
	/// </exception>
	public void Remove(int index)
	{
		List.RemoveAt(index);
	}

	/// <summary>
	/// Removes a ButtonItem from the ButtonItemCollection.
	/// </summary>
	/// <param name="element">ButtonItem to remove.</param>
	public void Remove(ButtonItem element)
	{
		// Removing an item that is not present does nothing.
		if (List.Contains(element))
			List.Remove(element);
	}

	/// <summary>
	/// Copies the entire ButtonItemCollection to a compatible one-dimensional
	/// Array, starting at the specified index of the target array.
	/// </summary>
	/// <param name="array">The one-dimensional Array that is the destination of the elements
	/// copied from collection. The Array must have zero-based indexing.</param>
	/// <param name="index">The zero-based index in array at which copying begins.</param>
	public void CopyTo(ButtonItem[] array, int index)
	{
		this.List.CopyTo(array, index);
	}

	/// <summary>
	/// Clones a ButtonItem into this collection.
	/// </summary>
	/// <param name="sourceMenuItem">BottonItem to clone.</param>
	/// <param name="insertBefore">BottonItem before which to insert the new BottonItem.
	/// Can be null.</param>
	public ButtonItem Clone(ButtonItem sourceMenuItem, ButtonItem insertBefore)
	{
		// The ButtonItem constructor itself inserts into the owner's ButtonItems; this method only
		// chooses the index.
		ButtonItem buttonItem = null;
		if (insertBefore != null)
		{
			int index = this.IndexOf(insertBefore);
			// An insertBefore that is not in this collection yields null: nothing is created and
			// no modification is flagged.
			if (index != -1)
				buttonItem = new ButtonItem(Owner, sourceMenuItem, index);
		}
		else
			buttonItem = new ButtonItem(Owner, sourceMenuItem, -1);

		// Only a successful clone flags the collection as modified.
		if (buttonItem != null)
			this.OnModified();

		return buttonItem;
	}
}
