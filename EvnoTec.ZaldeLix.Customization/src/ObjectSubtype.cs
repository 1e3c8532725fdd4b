namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// A subtype of an object type, told apart by its GUID.
    /// </summary>
    public class ObjectSubtype : ObjectType
    {
        /// <summary>
        /// Gets or sets the GUID of the subtype.
        /// </summary>
        public string GUID
        {
            // Apart from the members inherited from ObjectType, this GUID is the only extra field
            // of a subtype.
            get { return this.Str["mSubtypeGUID"]; }
            set
            {
                if (this.Str["mSubtypeGUID"] == value)
                    return;

                this.Str["mSubtypeGUID"] = value;
                this.UpdateRevision();
            }
        }
    }
}
