namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// A category that groups properties of an object type.
    /// </summary>
    public class ObjectPropertyCategory : ObjectPropertyBase
    {
        /// <summary>
        /// Gets or sets the id of the category.
        /// </summary>
        public int categoryId
        {
            get { return this.ValueForInt32["mCategoryId"]; }
            set
            {
                if (this.ValueForInt32["mCategoryId"] == value)
                    return;

                this.ValueForInt32["mCategoryId"] = value;
                this.UpdateRevision();
            }
        }

        /// <summary>
        /// Gets the properties in the category.
        /// </summary>
        public PropertyCollection PropertyList
        {
            get { return this.ValueForPropertyCollection["mPropertyList"]; }
        }

        /// <summary>
        /// Initializes a new instance of the ObjectPropertyCategory class.
        /// </summary>
        public ObjectPropertyCategory()
        {
            // The list is created here and has no setter, so PropertyList is never null; change
            // its contents, not the collection.
            this.ValueForPropertyCollection["mPropertyList"] = new PropertyCollection(this);
        }

        internal override void PostProcess(ElementBase parent)
        {
            base.PostProcess(parent);
            // The properties are post-processed with this category as their parent, after the
            // category itself.
            this.PropertyList.PostProcessCollection(this);
        }
    }
}
