namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Base of the entries of a property collection: a property or a category of properties.
    /// </summary>
    public abstract class ObjectPropertyBase : VersionableElement
    {
        /// <summary>
        /// Gets or sets the state of the entry; 1 means it is shown.
        /// </summary>
        public int state
        {
            get { return this.ValueForInt32["mState"]; }
            set
            {
                if (this.ValueForInt32["mState"] == value)
                    return;

                this.ValueForInt32["mState"] = value;
                this.UpdateRevision();
            }
        }

        /// <summary>
        /// Gets or sets the name of the entry.
        /// </summary>
        public string Name
        {
            get { return XlateString.ToString(this.ValueForXlateString["mName"]); }
            set
            {
                // The resolved text is compared, so assigning the same text to a translated name
                // changes nothing.
                if (this.Name == value)
                    return;

                this.ValueForXlateString["mName"] = XlateString.Assign(this, this.ValueForXlateString["mName"], value);
                this.UpdateRevision();
            }
        }

        /// <summary>
        /// Raw access that skips the equality check and UpdateRevision; PostProcess uses it.
        /// </summary>
        internal XlateString SerializedName
        {
            get { return this.ValueForXlateString["mName"]; }
            set { this.ValueForXlateString["mName"] = value; }
        }

        protected ObjectPropertyBase() : base(null)
        {
            // New entries start out shown.
            this.ValueForInt32["mState"] = 1;
            this.ValueForXlateString["mName"] = new XlateString(string.Empty);
        }

        internal override void PostProcess(ElementBase parent)
        {
            base.PostProcess(parent);
            // The name string is registered with the UID table only after the base post-processing
            // has run.
            this.CustomizationSection.UIDTable.PostProcessXlateString(this.SerializedName);
        }
    }
}
