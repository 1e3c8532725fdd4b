/*
 * Keeps an ordered list of customization elements for one owner element and keeps the owner's
 * bookkeeping in step as items change. When items are inserted, removed, set or cleared, it
 * registers or drops macro references in the CUI, sets each item's Parent, re-checks its element
 * ID and removes UIDs from the owner's UID table. Each change also bumps the owner's revision and
 * raises its modified event, unless a BeginUpdate/EndUpdate pair folds them into one call or a
 * section is being parsed.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

namespace EvnoTec.ZaldeLix.Customization
{
	public class CustomizationCollection : CollectionDataMgd
	{
		//Member
		internal bool IsBeginUpdate { get; set; } = false;

		/// <summary>
		/// The owner is held through a WeakReference stored under "mCCowner", so the collection
		/// does not keep it alive. The getter yields null if no owner was set or it has been
		/// collected. The setter makes the WeakReference on first use and retargets it after that.
		/// </summary>
		protected CustomizationElement Owner
		{
			get
			{
				return ValueForWeakReference["mCCowner"]?.Target as CustomizationElement;
			}

			set
			{
				if (Owner == null)
					ValueForWeakReference["mCCowner"] = new WeakReference(value);
				else
					ValueForWeakReference["mCCowner"].Target = value;
			}
		}

		public CustomizationElement this[int index]
		{
			get { return (CustomizationElement)this.List[index]; }
			set { this.List[index] = value; }
		}

		protected CustomizationCollection(CustomizationElement owner)
		{
			Owner = owner;
		}

		protected override void OnClear()
		{
			foreach (var value in this.List)
			{
				RemoveReferences(value);
			}
			base.OnClear();
		}

		/// <summary>
		/// Undoes the insert-time bookkeeping for one item: drops its macro reference from the CUI
		/// and its ElementID from the owner section's UID table. Items that are not
		/// CustomizationElement are left alone.
		/// </summary>
		protected virtual void RemoveReferences(object value)
		{
			CustomizationElement ce = value as CustomizationElement;
			IReference reference = value as IReference;
			if (reference != null)
				ce?.GetCUI().RemoveMacroRef(reference.MacroID, ce);
			if (Owner != null && ce != null)
			{
                Owner.CustomizationSection?.UIDTable.Remove(ce.ElementID);
			}
		}

		/// <summary>
		/// Does nothing when there is no owner. Callers skip it during parsing and while
		/// IsBeginUpdate is set.
		/// </summary>
		protected virtual void OnModified()
		{
			if (Owner == null)
				return;
			Owner.SetRevision();
			Owner.FireModifiedEvent();
		}

		internal virtual void PostProcessCollection(CustomizationElement owner)
		{
			Owner = owner;
		}

		public virtual bool Contains(CustomizationElement customElement)
		{
			// Matches by ElementID with ==, so the match is case-sensitive, unlike
			// IndexOf(string).
			if (List == null || customElement == null)
				return false;
			foreach (CustomizationElement item in List)
				if (item?.ElementID == customElement.ElementID)
					return true;
			return false;
		}

		public virtual int IndexOf(string elementId)
		{
			if (List == null || string.IsNullOrEmpty(elementId))
				return -1;
			for (var i = 0; i < List.Count; i++)
				if (Util.IsEqualNoCase((List[i] as CustomizationElement)?.ElementID, elementId))
					return i;
			return -1;
		}

		protected override void OnInsertComplete(int index, object value)
		{
			// During parsing, post-processing does the registration, so the method returns before
			// any bookkeeping.
			if (!IsBeginUpdate && !EvnoTec.ZaldeLix.Customization.CustomizationSection.IsParsing)
				OnModified();
			if (EvnoTec.ZaldeLix.Customization.CustomizationSection.IsParsing)
			{
				//This is called from post processing after load. There is no need for any further book keeping
				return;
			}
			if (Owner == null)
			{
				return;
			}
			CustomizationElement ce = value as CustomizationElement;
			IReference reference = value as IReference;
			if (reference != null && ce != null && reference.MacroID != null)
				Owner.CustomizationSection?.CUI.AddMacroRef(reference.MacroID, ce);
			// Workspace items keep their own Parent.
			if (ce != null && !(ce is Workspace))
				ce.Parent = Owner;
			if (ce != null)
			{
				//fix uid if it clashes with one already registered.
				CustomizationSection cs = Owner.CustomizationSection;
				if (cs != null)
				{
					var existingElement = cs.CUI?.getMenuObj(ce.ElementID) as CustomizationElement;
					// Assigning the ID to itself runs the ElementID setter, which now has a Parent
					// and so sends the ID through UIDTable.IssueUID.
					if (existingElement != ce)
                        ce.ElementID = ce.ElementID;
				}
			}
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			if (!IsBeginUpdate && !EvnoTec.ZaldeLix.Customization.CustomizationSection.IsParsing)
				OnModified();
			RemoveReferences(value);
		}

		/// <summary>
		/// A replaced slot is handled as a removal of the old value followed by an insert of the
		/// new one, so the insert side also raises the modified notification.
		/// </summary>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			RemoveReferences(oldValue);
			OnInsertComplete(index, newValue);
		}

		public void BeginUpdate()
		{
			IsBeginUpdate = true;
		}

		public void EndUpdate()
		{
			// The flag is not counted, so nested BeginUpdate calls end at the first EndUpdate,
			// which raises a single modified notification.
			if (IsBeginUpdate)
				OnModified();
			IsBeginUpdate = false;
		}

		public virtual void Replace(CustomizationElement existElement, CustomizationElement newElement)
		{
			var index = List.IndexOf(existElement);
			// Only acts when existElement is in this list; the element's own Replace does the
			// work.
			if (index > -1)
				existElement.Replace(newElement);
		}

		//Move the inserted items to the place before the tabItemInsertBefore element
		public void MoveItems(object tabItemInsertBefore, ArrayList movedItems)
		{
			if (tabItemInsertBefore != null && List.IndexOf(tabItemInsertBefore) < 0)
				return;
			// The scratch collection of the same type only buffers the moved items in their given
			// order.
			var tempList = (CustomizationCollection)Activator.CreateInstance(this.GetType(), true);
			tempList.Owner = Owner;
			var insertIndex = tabItemInsertBefore == null ? -1 : List.IndexOf(tabItemInsertBefore);
			foreach (var ele in movedItems)
			{
				var ce = ele as CustomizationElement;
				if (ce != null)
				{
					var removedAt = List.IndexOf(ce);
					tempList.List.Add(ce);
					List.Remove(ce);
					// Each removal ahead of the target shifts it left. Example: [A,B,C,D], insert
					// before D, move [A,C]: index 3 drops to 2 after A, then to 1 after C, leaving
					// [B,D], and the inserts give [B,A,C,D].
					if (removedAt >= 0 && removedAt < insertIndex)
						insertIndex--;
				}
			}
			// With no target element the moved items are appended at the end.
			insertIndex = tabItemInsertBefore == null ? Count : insertIndex;
			foreach (var ele in tempList)
				List.Insert(insertIndex++, ele);
		}
	}
}
