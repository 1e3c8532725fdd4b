namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// A property of an object type, found by its dispatch id or by its GUID.
    /// </summary>
    public class ObjectProperty : ObjectPropertyBase
    {
        /// <summary>
        /// Gets or sets the dispatch id of the property; -23 means none.
        /// </summary>
        public int dispid
        {
            get { return this.ValueForInt32["mDispid"]; }
            set
            {
                // An equal value returns early, so the revision changes only on a real edit.
                if (this.ValueForInt32["mDispid"] == value)
                    return;

                this.ValueForInt32["mDispid"] = value;
                this.UpdateRevision();
            }
        }

        /// <summary>
        /// Gets or sets the GUID of the property.
        /// </summary>
        public string guid
        {
            get { return this.Str["mGuid"]; }
            set
            {
                // String == is ordinal, so a GUID differing only in letter case counts as a change
                // and bumps the revision.
                if (this.Str["mGuid"] == value)
                    return;

                this.Str["mGuid"] = value;
                this.UpdateRevision();
            }
        }

        /// <summary>
        /// Gets or sets whether the property is found by its GUID rather than by its dispatch id.
        /// </summary>
        public bool compareByGuid
        {
            get { return this.ValueForBoolean["mCompareByGuid"]; }
            set
            {
                if (this.ValueForBoolean["mCompareByGuid"] == value)
                    return;

                this.ValueForBoolean["mCompareByGuid"] = value;
                this.UpdateRevision();
            }
        }

        /// <summary>
        /// Initializes a new instance of the ObjectProperty class.
        /// </summary>
        public ObjectProperty()
        {
            // New properties start with the no-dispatch-id marker until one is assigned.
            this.ValueForInt32["mDispid"] = -23;
        }
    }
}
