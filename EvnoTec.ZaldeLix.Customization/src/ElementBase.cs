/*
 * Base for customization elements that hold their parent through a WeakReference stored via
 * ValueForWeakReference under the key "mParent", so a child does not keep its parent alive.
 * CustomizationSection walks parents up to the root, and GetCUI and SetIsModified build on that
 * chain.
 */
using System;
using System.Xml.Serialization;
using System.Security.Permissions;

namespace EvnoTec.ZaldeLix.Customization {
	/// <summary>
	/// Represents an element that inherit from a parent element.
	/// </summary>
	public abstract class ElementBase : ElementDataMgd {
		#region Properties

        [XmlIgnore]
        public ElementBase Parent
        {
            get
            {
                // Null when no parent was ever set or the parent has been collected.
                return (this.ValueForWeakReference["mParent"]?.Target) as ElementBase;
            }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException("PostProcessable.Parent cannot be set to null.");

                // An existing WeakReference is reused by retargeting it.
                if (this.ValueForWeakReference["mParent"] == null)
                    this.ValueForWeakReference["mParent"] = new WeakReference(value);
                else
                    this.ValueForWeakReference["mParent"].Target = value;
            }
        }

        public CustomizationSection CustomizationSection
        {
            get
            {
                if(this is CustomizationSection)
                    return (this as CustomizationSection);

                ElementBase par = this.Parent;
                if (par == null)
                    return null;

                // For an action under a menu group under a section, the walk stops at the section;
                // a root of any other type yields null.
                while (par.Parent != null)
                    par = par.Parent;

                return (par as CustomizationSection);
            }
        }


        #endregion
        #region Constructors
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="parent">
		/// Sets parent of this element.
		/// </param>
		protected ElementBase (ElementBase parent) {
            // The null check is needed because the setter throws on null.
            if (parent != null)
                this.Parent = parent;
        }

		#endregion
		#region Overridables/Virtuals

        // PostProcess
        //
        internal virtual void PostProcess (ElementBase parent) {
            Parent = parent;
        }

		#endregion
		#region Protected Members

        internal CustWrap GetCUI()
        {
            if (this is CustomizationSection)
                return (this as CustomizationSection).CUI;

           return this.CustomizationSection?.CUI;
        }

        public virtual void SetIsModified()
        {
            // Propagation stops below a CustomizationSection.
            if (this.Parent != null && !(this.Parent is CustomizationSection))
            {
                this.Parent.SetIsModified();
            }

        }

        #endregion

	}
}
