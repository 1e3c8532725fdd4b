using System.Collections.Generic;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// An object type whose properties are shown in the Quick Properties palette or in its rollover tooltip.
    /// </summary>
    public class ObjectType : CustomizationElement
    {
        /// <summary>
        /// Gets or sets the class name of the object type.
        /// </summary>
        public string ClassName
        {
            get { return this.Str["mClassName"]; }
            set
            {
                if (this.Str["mClassName"] == value)
                    return;

                this.Str["mClassName"] = value;
                this.UpdateRevision();
            }
        }

        /// <summary>
        /// Gets or sets the name of the object type as it is displayed.
        /// </summary>
        public string DisplayName
        {
            get { return XlateString.ToString(this.ValueForXlateString["mDisplayName"]); }
            set
            {
                // The resolved text is compared, so re-assigning the same display text leaves the
                // revision unchanged.
                if (this.DisplayName == value)
                    return;

                this.ValueForXlateString["mDisplayName"] = XlateString.Assign(this, this.ValueForXlateString["mDisplayName"], value);
                this.UpdateRevision();
            }
        }

        internal XlateString SerializedDisplayName
        {
            get { return this.ValueForXlateString["mDisplayName"]; }
            set { this.ValueForXlateString["mDisplayName"] = value; }
        }

        /// <summary>
        /// Gets or sets whether the object type is an entity type rather than a custom type.
        /// </summary>
        public bool IsEntityType
        {
            get { return this.ValueForBoolean["mIsEntityType"]; }
            set
            {
                if (this.ValueForBoolean["mIsEntityType"] == value)
                    return;

                this.ValueForBoolean["mIsEntityType"] = value;
                this.UpdateRevision();
            }
        }

        /// <summary>
        /// Gets or sets whether the object type belongs to the rollover tooltips rather than to the Quick Properties.
        /// </summary>
        public bool IsTooltip
        {
            get { return this.ValueForBoolean["mIsTooltip"]; }
            // Setting this does not call UpdateRevision. It decides which menu group collection
            // SetIsModified marks.
            set { this.ValueForBoolean["mIsTooltip"] = value; }
        }

        /// <summary>
        /// Gets the properties of the object type.
        /// </summary>
        public PropertyCollection PropCollection
        {
            get { return this.ValueForPropertyCollection["mPropCollection"]; }
        }

        /// <summary>
        /// Gets the subtypes of the object type.
        /// </summary>
        public List<ObjectSubtype> SubtypeList
        {
            get { return this.ValueForListObjectSubtype["mSubtypeList"]; }
        }

        /// <summary>
        /// Initializes a new instance of the ObjectType class.
        /// </summary>
        public ObjectType() : base(null)
        {
            this.ValueForXlateString["mDisplayName"] = new XlateString(string.Empty);
            // New object types start as entity types.
            this.ValueForBoolean["mIsEntityType"] = true;
            this.ValueForPropertyCollection["mPropCollection"] = new PropertyCollection(this);
            // Both collections are created here and have no setters, so the getters never return
            // null.
            this.ValueForListObjectSubtype["mSubtypeList"] = new List<ObjectSubtype>();
        }

        internal override void PostProcess(ElementBase parent)
        {
            base.PostProcess(parent);
            this.CustomizationSection.UIDTable.PostProcessXlateString(this.SerializedDisplayName);
            this.PropCollection.PostProcessCollection(this);
            // Subtypes get this object type as their parent, not the menu group.
            foreach (ObjectSubtype subtype in this.SubtypeList)
                subtype.PostProcess(this);
        }

        /// <summary>
        /// Marks the Quick Properties or the rollover tooltips of the parent menu group as modified.
        /// </summary>
        public override void SetIsModified()
        {
            // A subtype's parent is its ObjectType, not a MenuGroup, so it falls through to the
            // base handling.
            MenuGroup menuGroup = this.Parent as MenuGroup;
            if (menuGroup == null)
                base.SetIsModified();
            else
                menuGroup.SetModifiedItems(this.IsTooltip ? MenuGroup.ItemsCollection.RolloverTooltipObjectTypes : MenuGroup.ItemsCollection.QuickPropertiesObjectTypes);
        }
    }
}
