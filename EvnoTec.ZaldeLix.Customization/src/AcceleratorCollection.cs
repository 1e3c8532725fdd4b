/*
 * AcceleratorCollection is a typed list of MenuAccelerator objects owned by a MenuGroup. Its
 * insert and remove hooks keep the customization file's macro reference records in step with the
 * list. On insert outside parsing, it registers the item's macro and raises a shortcut key change
 * on the owner. On remove or clear, it drops the item's macro reference. While
 * CustomizationSection.IsParsing is set, the modified flag and the insert bookkeeping are skipped.
 */
namespace EvnoTec.ZaldeLix.Customization
{
    public class AcceleratorCollection : MenuGroupItemsCollection
    {
        internal AcceleratorCollection(MenuGroup owner)
          : base(owner)
        {
        }

        public MenuAccelerator this[int index]
        {
            get => (MenuAccelerator)this.List[index];
            set => this.List[index] = value;
        }

        public void Add(MenuAccelerator menuAccelerator) => this.List.Add(menuAccelerator);
        public bool Contains(MenuAccelerator value) => this.List.Contains(value);
        public void Insert(int index, MenuAccelerator value) => this.List.Insert(index, value);
        public int IndexOf(MenuAccelerator value) => this.List.IndexOf(value);
        public void Remove(int index) => this.List.RemoveAt(index);

        public void Remove(MenuAccelerator element)
        {
            // Removing an element that is not in the list does nothing.
            if (!this.List.Contains(element))
                return;
            this.List.Remove(element);
        }

        public void CopyTo(MenuAccelerator[] array, int index) => this.List.CopyTo(array, index);

        protected override void OnValidate(object value)
        {
            base.OnValidate(value);
            // Every value stored through List must be a MenuAccelerator. Anything else throws
            // InvalidCastException.
            if (!(value is MenuAccelerator))
                throw new System.InvalidCastException("Invalid type.");
        }

        protected override void OnClear()
        {
            // References are dropped for every item while the items can still be enumerated,
            // before the base class empties the list.
            foreach (object obj in this.List)
                this.RemoveReferences(obj);
            base.OnClear();
        }

        protected override void OnRemoveComplete(int idx, object obj)
        {
            // The modified flag is raised only outside parsing. References are removed in both
            // cases, and RemoveReferences checks the parsing state itself.
            if (!CustomizationSection.IsParsing)
                this.OnModified();
            this.RemoveReferences(obj);
        }

        protected override void RemoveReferences(object obj)
        {
            // During parsing the base bookkeeping is skipped, but the macro reference is still
            // removed when the item is both a CustomizationElement and an IReference. A null CUI
            // ends quietly.
            if (!CustomizationSection.IsParsing)
                base.RemoveReferences(obj);
            CustomizationElement customizationElement = obj as CustomizationElement;
            if (!(obj is IReference reference))
                return;
            customizationElement?.GetCUI()?.RemoveMacroRef(reference.MacroID, customizationElement);
        }

        internal override void PostProcessCollection(MenuGroup owner)
        {
            base.PostProcessCollection(owner);
            foreach (MenuAccelerator menuAccelerator in this.List)
                menuAccelerator.PostProcess(owner);
        }

        protected override void OnInsertComplete(int idx, object obj)
        {
            // During parsing nothing happens, not even the base hook, so the references loaded
            // from the file are left as they are.
            if (CustomizationSection.IsParsing)
                return;
            base.OnInsertComplete(idx, obj);
            if (this.Owner == null)
                return;
            // A macro reference is registered only when the item has a non-null MacroID. The
            // owner's shortcut-changed event fires only for items that implement
            // IShortcutKeyCombo.
            if (obj is IReference reference && obj is CustomizationElement element && reference.MacroID != null)
                element.GetCUI().AddMacroRef(reference.MacroID, element);
            if (!(obj is IShortcutKeyCombo keyCombo))
                return;
            this.Owner.FireShortcutKeyChanged(keyCombo, ShortcutKeyChangeAction.KeyChanged);
        }

        public override CustomizationElement Clone(
          CustomizationElement source,
          CustomizationElement insertBefore,
          ref ContainerCloneAction action)
        {
            // Only accelerators can be cloned here. An insertBefore that is not a MenuAccelerator
            // becomes null.
            if (!(source is MenuAccelerator))
                throw new System.InvalidCastException("Invalid type.");
            return (CustomizationElement)this.Clone((MenuAccelerator)source, insertBefore as MenuAccelerator);
        }

        public MenuAccelerator Clone(
          MenuAccelerator sourceMenuAccelerator,
          MenuAccelerator insertBefore)
        {
            // The index stays -1 when insertBefore is null or is not in this list. It is passed
            // with this collection's owner to the MenuAccelerator constructor.
            int index = -1;
            if (insertBefore != null)
                index = this.IndexOf(insertBefore);
            return new MenuAccelerator(sourceMenuAccelerator, this.Owner, index);
        }
    }
}
