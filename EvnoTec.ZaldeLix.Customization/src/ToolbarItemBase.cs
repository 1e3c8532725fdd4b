using System.Xml.Serialization;

using EvnoTec.ZaldeLix.Customization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Common base class to handle shared properties, methods, and events
    /// </summary>
    /// <undocumented/>
    public class ToolbarItemBase : CustomizationElement
    {
        #region Public properties

        ///<summary>
        ///Parent of this item
        ///</summary>
        ///<value>
        ///<c>Toolbar </c>
        ///</value>
        ///<anonymous/>
        ///<news/>
        [XmlIgnore]
        public Toolbar Parent
        {
            // The cast assumes the base parent is a Toolbar or null. Null passes through.
            get { return (Toolbar)base.Parent; }
            set { base.Parent = value; }
        }

        #endregion		// end of public properties

        #region Public methods


        //we don't want to guess what the index should be here so we
        //we do not need to offer a constructor that sets an index.
        //ToolbarItems have their index set when the clone() method is called				

        internal ToolbarItemBase(Toolbar parent)
            : base((ElementBase)parent)
        {
        }
        #endregion
    }
}
