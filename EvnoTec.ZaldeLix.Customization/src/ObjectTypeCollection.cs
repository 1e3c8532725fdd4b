namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Collection of the object types of the Quick Properties or of the rollover tooltips.
    /// </summary>
    public class ObjectTypeCollection : MenuGroupItemsCollection
    {
        /// <summary>
        /// Gets whether the collection holds the rollover tooltips.
        /// </summary>
        public bool IsRooloverTooltip
        {
            get { return this.ValueForBoolean["mIsRolloverTooltip"]; }
        }

        internal ObjectTypeCollection(MenuGroup owner, bool isRolloverTooltip) : base(owner)
        {
            // Fixed at construction; the property has no setter.
            this.ValueForBoolean["mIsRolloverTooltip"] = isRolloverTooltip;
        }

        internal override void PostProcessCollection(MenuGroup owner)
        {
            base.PostProcessCollection(owner);
            foreach (ObjectType objectType in this.List)
            {
                // Null entries are skipped rather than post-processed.
                if (objectType != null)
                    objectType.PostProcess(owner);
            }
        }

        /// <summary>
        /// Adds an object type to the end of the collection.
        /// </summary>
        public int Add(ObjectType objectType)
        {
            // Only the tooltip collection forces the flag. Adding to the Quick Properties
            // collection leaves an existing true flag as it is.
            if (this.IsRooloverTooltip)
                objectType.IsTooltip = true;
            return this.List.Add(objectType);
        }
    }
}
