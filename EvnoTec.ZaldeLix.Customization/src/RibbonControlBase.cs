using System.Security.Permissions;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// Encapsulates the base properties and methods of the Ribbon controls.
	/// </summary>
	public class RibbonControlBase : RibbonItem
    {
        #region Constructor

        /// <summary>
        /// Adds no members; the parameterless constructor gives RibbonItem a null parent.
        /// </summary>
        public RibbonControlBase() : base(null) { }

        public RibbonControlBase(CustomizationElement parent) : base(parent) { }
        #endregion
    }
}
