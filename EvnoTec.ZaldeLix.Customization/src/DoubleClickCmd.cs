using System.Xml.Serialization;
using System.Security.Permissions;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Defines the macro that is to be executed on a <see cref="DoubleClickAction"/>.
    /// </summary>
    [XmlType]
    public class DoubleClickCmd : CustomizationReference
    {

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DoubleClickCmd class.
        /// </summary>
        public DoubleClickCmd() : base(null) 
        {}

        /// <summary>
        /// Initializes a new instance of the DoubleClickCmd class.  
        /// </summary>
        /// <param name="parent" type="DoubleClickAction"><para>The DoubleClickAction object that is the parent of this element.</para></param>
        public DoubleClickCmd(DoubleClickAction parent) : base(parent) 
        {}

        /// <summary>
        /// Initializes a new instance of the DoubleClickCmd class.  
        /// </summary>
        /// <param name="parent" type="DoubleClickAction"><para>The DoubleClickAction object that is the parent of this element.</para></param>
        /// <param name="dbMenuMacro" type="MenuMacro"><para>The MenuMacro object referenced by this double click command.</para></param>
        public DoubleClickCmd(DoubleClickAction parent, MenuMacro dbMenuMacro) : base(parent, dbMenuMacro != null ? dbMenuMacro.ElementID : null) 
        {}

        /// <summary>
        /// Initializes a new instance of the DoubleClickCmd class.  
        /// </summary>
        /// <param name="parent" type="DoubleClickAction"><para>The DoubleClickAction object that is the parent of this element.</para></param>
        /// <param name="sourceDoubleClickCmd" type="DoubleClickCmd"><para>The DoubleClickCmd element used to initializing this instance.</para></param>
        public DoubleClickCmd(DoubleClickAction parent, DoubleClickCmd sourceDoubleClickCmd): base(parent)
        {
            // Without a parent or a source macro, MacroID stays unset.
            if (this.Parent == null || sourceDoubleClickCmd?.MenuMacroReference == null)
                return;

            // The source macro is cloned into this section, so the copy points at a separate macro
            // with its own ElementID. When no section is reachable, MacroID becomes null.
            MenuMacro mm = (parent.CustomizationSection != null)? parent.CustomizationSection.CloneMenuMacro(sourceDoubleClickCmd.MenuMacroReference, false): null;
            this.MacroID = (mm != null)? mm.ElementID : null;
        }

        #endregion

        #region Overridables/Virtuals

        // PostProcess
        //
        internal override void PostProcess(ElementBase mr)
        {
            base.PostProcess(mr);
        }

        #endregion

        #region IPropertyBag


        /// <summary>
        /// Fills a properties collection with properties of this instance.
        /// </summary>
        /// <param name="propBag"><para>The IPropertyBag instance to fill with properties.</para></param>
		public override void FillPropertyBag(IPropertyBag propBag)
        {
            // A command without a MacroID adds nothing to the property bag.
            if (this.MacroID != null)
                this.addProperties(propBag, false, true);
        }

        #endregion


    }
}
