/*
 * Base element that keeps a Revision in its value store under mRevision, plus an optional
 * compatibility revision under mCompatibleRevision. Constructors attach a revision only when a
 * parent is given, either a new one or one from CustomizationSection.GetRev(). UpdateRevision
 * stamps the current version, marks the element modified through the overridable SetIsModified and
 * then raises the section's modified event. Internal-use properties for update version and update
 * type are added to a property bag only in the build environment.
 */
namespace EvnoTec.ZaldeLix.Customization
{
    using System;
    using System.Xml.Serialization;

    public abstract class VersionableElement : ElementBase
    {
        internal Revision Revision
        {
            get
            {
                return this.ValueForRevision["mRevision"];
            }
        }

        /// <summary>
        /// Write-only: the revision is replaced as given, with no version stamping and no events.
        /// </summary>
        internal Revision SerializedRevision
        {
            set
            {
                this.ValueForRevision["mRevision"] = value;
            }
        }

        /// <summary>
        /// Without a stored revision the current version is reported, so an element with no
        /// revision reads as up to date.
        /// </summary>
        public Version ModifiedRevision
        {
            get
            {
                if (this.ValueForRevision["mRevision"] != null)
                {
                    return this.ValueForRevision["mRevision"].Compatibility;
                }
                return Version.CurrentVersion;
            }
        }

        internal Revision CompatibilityRevision
        {
            get
            {
                return this.ValueForRevision["mCompatibleRevision"];
            }
            set
            {
                this.ValueForRevision["mCompatibleRevision"] = value;
            }
        }

        internal bool IsCompatible
        {
            get
            {
                return true;
            }
        }

        public event EventHandler Modified;

        /// <summary>
        /// The cast to Revision selects the internal constructor, so a parented element gets its
        /// revision from CustomizationSection.GetRev().
        /// </summary>
        protected VersionableElement(ElementBase parent) : this(parent, (Revision)null)
        {
        }

        /// <summary>
        /// A parentless element gets no revision, and the Version overload wraps the given version
        /// in a new Revision.
        /// </summary>
        protected VersionableElement(ElementBase parent, Version revision) : base(parent)
        {
            if (parent == null)
            {
                return;
            }
            this.ValueForRevision["mRevision"] = new Revision(revision);
        }

        /// <summary>
        /// A supplied revision is passed to a new Revision instead of being stored as given; a null
        /// revision falls back to the section's GetRev().
        /// </summary>
        internal VersionableElement(ElementBase parent, Revision revision) : base(parent)
        {
            if (parent == null)
            {
                return;
            }
            if (revision != null)
            {
                this.ValueForRevision["mRevision"] = new Revision(revision);
                return;
            }
            this.ValueForRevision["mRevision"] = CustomizationSection.GetRev();
        }

        public virtual void SetRevision()
        {
            this.UpdateRevision();
        }

        /// <summary>
        /// Does nothing without a parent or a containing section. It updates Compatibility on the
        /// existing revision in place, or creates one at the current version. SetIsModified runs
        /// before the section's event, so listeners see the element already marked modified; this
        /// element's own Modified event is not raised here.
        /// </summary>
        internal virtual void UpdateRevision()
        {
            if (this.Parent == null)
            {
                return;
            }
            var customizationSection = this.CustomizationSection;
            if (customizationSection == null)
            {
                return;
            }
            if (this.ValueForRevision["mRevision"] != null)
            {
                this.ValueForRevision["mRevision"].Compatibility = Version.CurrentVersion;
            }
            else
            {
                this.ValueForRevision["mRevision"] = new Revision(Version.CurrentVersion);
            }
            this.SetIsModified();
            customizationSection.FireModifiedEvent();
        }

        public void FireModifiedEvent()
        {
            Modified?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Adds nothing unless there is a property bag, the element belongs to a section and
        /// CustomizationSection.IsZcadBldEnv() is true. Without a revision the values shown are 0
        /// and the default UpdateType.
        /// </summary>
        public void addInternalUseProperties(IPropertyBag propBag)
        {
            if (propBag == null || this.CustomizationSection == null ||
                !CustomizationSection.IsZcadBldEnv())
            {
                return;
            }
            propBag.AddProperty(this, "", "UpdateVersion", typeof(int), Util.PROP_CAT_Internal,
                "New UI added in an update should be marked with the appropriate version. This property is only used for new/updated controls delivered in a seamless update.",
                this.Revision != null ? this.Revision.UpdateVersion : 0, "",
                PropertyConverters.NOCONVERTER);
            propBag.AddProperty(this, "ListStyle", "UpdateType", typeof(UpdateType), Util.PROP_CAT_Internal,
                "Indicate whether this update is a new or modified control. This property is only used for new/updated controls delivered in a seamless update.",
                this.Revision != null ? this.Revision.UpdateType : default(UpdateType), "",
                PropertyConverters.UpdateTypeConverter);
        }

        /// <summary>
        /// False when there is no revision; otherwise true only when UserVersion is above zero.
        /// </summary>
        public bool UserModified()
        {
            if (this.Revision == null)
            {
                return false;
            }
            return this.Revision.UserVersion > 0;
        }
    }
}
