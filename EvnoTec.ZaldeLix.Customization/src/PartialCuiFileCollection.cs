/*
 * Adds owner handling to CuiFileCollectionBase. The owning CommonItems is set either by the
 * constructor or, after parsing, by PostProcessCollection, so a collection built with the
 * parameterless constructor gets its owner later.
 */
using System.IO;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// PartialCuiFile collection support
    /// </summary>
    public class PartialCuiFileCollection : CuiFileCollectionBase
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        internal PartialCuiFileCollection()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        internal PartialCuiFileCollection(CommonItems owner)
        {
            Owner = owner;
        }
        #endregion

        #region File parsing call back functions
        /// <summary>
        /// This is virtual so that derived collections can extend the post-parse step; here it only
        /// records the owner.
        /// </summary>
        internal virtual void PostProcessCollection(CommonItems owner)
        {
            Owner = owner;
        }
        #endregion
    }
}
