/*
 * Holds the per-workspace layout of one toolbar (its id, menu group, display flag, orientation,
 * screen coordinates, row count and dock position) in the keyed value stores of the base element.
 * Every setter returns early when the stored value already equals the new one, so UpdateRevision
 * runs only on a real change. Each public constructor fills the values first and then adds the
 * element to its workspace's WorkspaceToolbars collection. FillPropertyBag repairs out-of-range
 * values before publishing the editable properties, and changing ToolbarOrient also raises
 * WSToolbarChanged.
 */
using System;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// This class Stores the toolbar attributes for a toolbar in a Worksapce.
    /// </summary>
    [XmlType]
    [XmlRoot(IsNullable=false)]
    public class WorkspaceToolbar : CustomizationElement
    {

        /// <summary>
        /// Constructs a WorkspaceToolbar element.
        /// </summary>
        /// <param name="parent">
        /// Workspace that owns this WorkspaceToolbar. 
        /// </param>
        /// <param name="puid">
        /// Puid of the toolbar element.
        /// </param>
        /// <seealso cref="EvnoTec.ZaldeLix.Customization.CustomizationReference"/>
        /// 
        public WorkspaceToolbar(Workspace parent, string puid)
            : base(parent)
        {
            // The id is stored before registering, so the collection receives an element that
            // already carries its toolbar id.
            ToolbarId = puid;
            // A null parent, or a parent without a toolbar collection, leaves the element
            // unregistered; WorkspaceToolbarCollection.Add skips an element it already holds by
            // identity unless parsing is in progress.
            Parent?.WorkspaceToolbars?.Add(this);
        }

        /// <summary>
        /// Constructs a WorkspaceToolbar element.
        /// </summary>
        /// <param name="parent">
        /// Workspace that owns this WorkspaceToolbar.
        /// </param>
        /// <param name="dbToolbar">
        /// Toolbar element. This is where workspace toolbar would get default
        /// values of toolbar attributes From. 
        /// </param>
        /// <seealso cref="EvnoTec.ZaldeLix.Customization.CustomizationReference"/>
        /// 
        public WorkspaceToolbar(Workspace parent, Toolbar dbToolbar)
            : base(parent)
        {
            // dbToolbar and its CustomizationSection must both be non-null, since both are
            // dereferenced here to take the default values.
            ToolbarId = dbToolbar.ElementID;
            MenuGroup = dbToolbar.CustomizationSection.MenuGroupName;
            // Display is stored as an int: 1 when the toolbar's visibility is ToolbarVisible.show,
            // 0 for any other value.
            Display = (dbToolbar.ToolbarVisible == ToolbarVisible.show) ? 1 : 0;
            ToolbarOrient = dbToolbar.ToolbarOrient;
            XCoordinate = dbToolbar.XCoordinate;
            YCoordinate = dbToolbar.YCoordinate;
            Rows = dbToolbar.Rows;
            // The dock position is not taken from the toolbar definition; a workspace toolbar
            // built this way starts at row 1, column 1.
            DockRow = 1;
            DockColumn = 1;
            // Registration follows the last assignment, so the element enters the collection fully
            // populated.
            Parent?.WorkspaceToolbars?.Add(this);
        }

        /// <summary>
        /// Constructs a WorkspaceToolbar element.
        /// </summary>
        /// <param name="parent">
        /// Workspace that owns this WorkspaceToolbar.
        /// </param>
        /// <param name="from">
        /// WorkspaceToolbar element. This is where new workspace toolbar would get default
        /// values of toolbar attributes From. 
        /// </param>
        /// <seealso cref="EvnoTec.ZaldeLix.Customization.CustomizationReference"/>
        /// 
        public WorkspaceToolbar(Workspace parent, WorkspaceToolbar from)
            : base(parent)
        {
            // Copies all nine layout values one by one from another workspace toolbar, which must
            // be non-null; RevisionLabel is not copied.
            ToolbarId = from.ToolbarId;
            MenuGroup = from.MenuGroup;
            Display = from.Display;
            ToolbarOrient = from.ToolbarOrient;
            XCoordinate = from.XCoordinate;
            YCoordinate = from.YCoordinate;
            Rows = from.Rows;
            DockRow = from.DockRow;
            DockColumn = from.DockColumn;
            // The copy joins the parent's collection even if the source already belongs to it,
            // because Add compares by identity and this is a new object.
            Parent?.WorkspaceToolbars?.Add(this);
        }

        /// <exclude/>
        internal WorkspaceToolbar()
            : base((ElementBase)null)
        {

        }
        /// <summary>
        /// Menugroup Name for the Toolbar
        /// </summary>
        public string MenuGroup
        {
            get
            {
                return Str["mWsToolBarMenuGroupName"];
            }
            set
            {
                // String == is an ordinal comparison, so a change of case alone counts as a change
                // and updates the revision.
                if (Str["mWsToolBarMenuGroupName"] == value)
                {
                    return;
                }
                Str["mWsToolBarMenuGroupName"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Id of the toolbar element
        /// </summary>
        [XmlAttribute]
        public string ToolbarId
        {
            get
            {
                return Str["mpWsToolBarUID"];
            }
            set
            {
                // Together with MenuGroup, this id is what
                // WorkspaceToolbarCollection.FindWorkspaceToolbar matches on, so changing either
                // can make a later lookup miss this element.
                if (Str["mpWsToolBarUID"] == value)
                {
                    return;
                }
                Str["mpWsToolBarUID"] = value;
                UpdateRevision();
            }
        }

        /// <exclude/>
        [XmlAttribute]
        internal string RevisionLabel
        {
            get
            {
                return Str["mWsToolbarRevisionLabel"];
            }
            set
            {
                if (Str["mWsToolbarRevisionLabel"] == value)
                {
                    return;
                }
                Str["mWsToolbarRevisionLabel"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Shows or Hide Toolbar
        /// </summary>
        [XmlAttribute]
        public int Display
        {
            get
            {
                return ValueForInt32["mWsToolbarDisplay"];
            }
            set
            {
                if (ValueForInt32["mWsToolbarDisplay"] == value)
                {
                    return;
                }
                ValueForInt32["mWsToolbarDisplay"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// ToolbarOrient enumeration
        /// </summary>
        [XmlAttribute]
        public ToolbarOrient ToolbarOrient
        {
            get
            {
                return ValueForToolbarOrient["mWsToolbarOrient"];
            }
            set
            {
                if (ValueForToolbarOrient["mWsToolbarOrient"] == value)
                {
                    return;
                }
                ValueForToolbarOrient["mWsToolbarOrient"] = value;
                // The event fires before UpdateRevision, so handlers see the new orientation
                // already stored but the revision not yet updated.
                FireWSToolbarChanged(this);
                UpdateRevision();
            }
        }

        /// <summary>
        /// x coordinate for toolbar
        /// </summary>
        [XmlAttribute]
        public int XCoordinate
        {
            get
            {
                return ValueForInt32["mWsToolbarXVal"];
            }
            set
            {
                if (ValueForInt32["mWsToolbarXVal"] == value)
                {
                    return;
                }
                ValueForInt32["mWsToolbarXVal"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// y coordinate for toolbar
        /// </summary>
        [XmlAttribute]
        public int YCoordinate
        {
            get
            {
                return ValueForInt32["mWsToolbarYVal"];
            }
            set
            {
                if (ValueForInt32["mWsToolbarYVal"] == value)
                {
                    return;
                }
                ValueForInt32["mWsToolbarYVal"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// number of rows of buttons in the toolbar
        /// </summary>
        [XmlAttribute]
        public int Rows
        {
            get
            {
                return ValueForInt32["mWsToolbarRows"];
            }
            set
            {
                if (ValueForInt32["mWsToolbarRows"] == value)
                {
                    return;
                }
                ValueForInt32["mWsToolbarRows"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Dock Row.
        /// </summary>
        [XmlAttribute]
        public int DockRow
        {
            get
            {
                return ValueForInt32["mWsToolbarDockrow"];
            }
            set
            {
                if (ValueForInt32["mWsToolbarDockrow"] == value)
                {
                    return;
                }
                ValueForInt32["mWsToolbarDockrow"] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Dock Column.
        /// </summary>
        [XmlAttribute]
        public int DockColumn
        {
            get
            {
                return ValueForInt32["mWsToolbarDockcolumn"];
            }
            set
            {
                if (ValueForInt32["mWsToolbarDockcolumn"] == value)
                {
                    return;
                }
                ValueForInt32["mWsToolbarDockcolumn"] = value;
                UpdateRevision();
            }
        }

        /// <exclude/>
        [XmlIgnore]
        public Workspace Parent
        {
            get
            {
                // The cast throws InvalidCastException if the base parent was set to a
                // non-Workspace element through the base type.
                return (Workspace)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        /// <exclude/>
        public event WSToolbarChangedEventHandler WSToolbarChanged;
        private void FireWSToolbarChanged(WorkspaceToolbar wsToolbar)
        {
            // With no subscribers the null-conditional call does nothing; the arguments carry the
            // toolbar passed in, which from the ToolbarOrient setter is this element.
            WSToolbarChanged?.Invoke(this, new WSToolbarChangedEventArgs(wsToolbar));
        }

        /// <exclude/>
        internal override void PostProcess(ElementBase dbWs)
        {
            // Adds nothing to the base behaviour; WorkspaceToolbarCollection.PostProcessCollection
            // calls it for each non-null toolbar, passing the owning workspace.
            base.PostProcess(dbWs);
        }

        /// <exclude/>
        public override void FillPropertyBag(IPropertyBag propBag)
        {
            if (propBag == null)
                return;

            // Orientation is added first and without the extra flag; the remaining entries depend
            // on the values normalised below.
            propBag.AddProperty(this, "ToolbarOrient", LocalDbCuiResources.GetString("ZcUd_PropDirection_DisplayName"), typeof(ToolbarOrient),
                Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_Toolbar_PropToolbarOrient_Description"),
                ToolbarOrient, "", PropertyConverters.EnumDescConverter);
            // True for every orientation except floating; it is passed as the final argument to
            // the coordinate and row entries only.
            bool isFloating = (ToolbarOrient.floating != ToolbarOrient);

            // Int32.MinValue in a coordinate is replaced by 0 through the setter, so filling the
            // bag can itself change the element and update its revision.
            if (Int32.MinValue == XCoordinate)
                XCoordinate = 0;
            if (Int32.MinValue == YCoordinate)
                YCoordinate = 0;
            // Row counts at or below 1 are forced to 1. For example, 0 or -2 become 1 with a
            // revision update, while 1 hits the setter's equality check and nothing changes.
            if (Rows <= 1)
                Rows = 1;

            // The values are read after the repairs above, so the bag never receives
            // Int32.MinValue for a coordinate or a row count under 1.
            propBag.AddProperty(this, "XCoordinate", LocalDbCuiResources.GetString("ZcUd_PropDefaultXLocation_DisplayName"), typeof(int),
                Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_Toolbar_PropDefaultXLocation_Description"),
                XCoordinate, "", PropertyConverters.NumberErrorReflector, isFloating);
            propBag.AddProperty(this, "YCoordinate", LocalDbCuiResources.GetString("ZcUd_PropDefaultYLocation_DisplayName"), typeof(int),
                Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_Toolbar_PropDefaultYLocation_Description"),
                YCoordinate, "", PropertyConverters.NumberErrorReflector, isFloating);
            propBag.AddProperty(this, "Rows", LocalDbCuiResources.GetString("ZcUd_Propyrows_DisplayName"), typeof(int),
                Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_Toolbar_PropRows_Description"),
                Rows, "", PropertyConverters.NumberErrorReflector, isFloating);
        }

        internal override string GetUIDPrefix()
        {
            // Prefix for identifiers generated for this element type: "ID_WST" followed by
            // whatever UserPrefix returns.
            return "ID_WST" + UserPrefix();
        }
    }
}
