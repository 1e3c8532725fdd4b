using System.Xml.Serialization;

using EvnoTec.ZaldeLix.Customization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// References a toolpanel
    /// </summary>
    public class ToolPanelRef : VersionableElement
    {
        #region Public properties

        /// <summary>
        /// ToolPanel reference.  
        /// </summary>
        /// <value>
        /// Is a <c>string</c>
        /// </value>
        [XmlAttribute]
        public string PanelReference
        {
            get { return Str["mToolPanelRefUID"]; }
            set
            {
                // The revision is bumped only when the string value actually changes.
                if (Str["mToolPanelRefUID"] != value)
                {
                    Str["mToolPanelRefUID"] = value;
                    UpdateRevision();
                }
            }
        }
        /// <summary>
        /// Parent ribbon class containing the panel.
        /// </summary>
        /// <value>
        /// Is a <c>Panel</c>
        /// </value>
        [XmlIgnore]
        public Panel Parent
        {
            // The cast assumes the base parent is a Panel or null.
            get { return (Panel)base.Parent; }
            set
            {
                //only update the revision when the parent actually changes
                if (value != Parent)
                {
                    base.Parent = value;
                    UpdateRevision();
                }
            }
        }

        #endregion		// end of public properties

        #region methods required by parent classes

        internal ToolPanelRef()
            : base((ElementBase)null)
        {
        }

        public ToolPanelRef(ToolPanel tp, Panel parent, PanelPosition ps)
            : base((ElementBase)parent)
        {
            // The panel is referenced by its first alias. A panel with no aliases leaves the
            // reference unset.
            if (tp?.Aliases != null && tp.Aliases.Count > 0)
                PanelReference = tp.Aliases[0];

            //manage where in the panel this reference goes
            if (parent != null)
                switch (ps)
                {
                    case PanelPosition.Upper:
                        parent.UpperPanel = this;
                        break;
                    case PanelPosition.Lower:
                        parent.LowerPanel = this;
                        break;
                }
        }

        /// <summary>
        /// called by Panel
        /// </summary>
        /// <param name="panel">Is a <c>ElementBase</c></param>
        internal override void PostProcess(ElementBase panel)
        {
            base.PostProcess(panel);
        }
        #endregion
    }
}
