using System;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Collection of the properties and property categories of an object type or of a category.
    /// </summary>
    public class PropertyCollection : CollectionDataMgd
    {
        /// <summary>
        /// Gets the entry at the given index.
        /// </summary>
        public ObjectPropertyBase this[int index]
        {
            get { return (ObjectPropertyBase)this.List[index]; }
        }

        /// <summary>
        /// The owner is held through a WeakReference, so this collection does not keep it alive.
        /// The getter yields null when no owner was set or it has been collected. The setter reuses
        /// an existing reference instead of allocating a new one.
        /// </summary>
        internal VersionableElement Owner
        {
            get { return this.ValueForWeakReference["mOwner"]?.Target as VersionableElement; }
            set
            {
                if (this.ValueForWeakReference["mOwner"] == null)
                    this.ValueForWeakReference["mOwner"] = new WeakReference(value);
                else
                    this.ValueForWeakReference["mOwner"].Target = value;
            }
        }

        internal PropertyCollection(VersionableElement owner)
        {
            this.Owner = owner;
        }

        /// <summary>
        /// This runs after parsing. Inserts made while parsing skip parenting in OnInsertComplete,
        /// so the owner is assigned here and pushed down to every item.
        /// </summary>
        internal void PostProcessCollection(VersionableElement owner)
        {
            this.Owner = owner;
            foreach (ObjectPropertyBase item in this.List)
                item.PostProcess(owner);
        }

        /// <summary>
        /// Adds an entry to the end of the collection.
        /// </summary>
        public int Add(ObjectPropertyBase item)
        {
            return this.List.Add(item);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            // While parsing, or with no owner, an inserted item gets no Parent and no revision
            // bump; PostProcessCollection sets the owner later.
            if (CustomizationSection.IsParsing || this.Owner == null)
                return;

            ((ElementBase)value).Parent = this.Owner;
            this.Owner.UpdateRevision();
        }

        /// <summary>
        /// A removal bumps the owner's revision only outside parsing, and is skipped when the owner
        /// is gone.
        /// </summary>
        protected override void OnRemoveComplete(int index, object value)
        {
            if (!CustomizationSection.IsParsing)
                this.Owner?.UpdateRevision();
        }
    }
}
