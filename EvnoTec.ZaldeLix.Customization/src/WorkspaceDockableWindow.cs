/*
 * Holds the workspace-level customization records for docked tool windows, pop menu references,
 * the quick access toolbar reference and ribbon panel references, together with typed collections
 * for them. Each element keeps its settings in typed slot arrays inherited from
 * CustomizationElement, indexed by the Workspace.DockWndProperty or Workspace.WsQATProperty enums.
 * Property setters return early on an unchanged value and otherwise call UpdateRevision. Most
 * constructors attach the new element to the parent workspace, either through the matching
 * collection's Add or, for the toolbar, by replacing the workspace's single
 * WorkspaceQuickAccessToolbar. After loading, PostProcessCollection walks a collection and calls
 * PostProcess on each non-null element. Add skips an item the collection already holds, except
 * while the customization section is parsing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Windows;
namespace EvnoTec.ZaldeLix.Customization
{
    #region WorkspaceDockableWindow class
    /// <summary>
    /// One dockable window entry of a workspace. Each property reads and writes one slot of a typed
    /// value array, chosen by its Workspace.DockWndProperty index. Several of these values are
    /// three-state toggles, so "ignore" is a legal value distinct from yes or no.
    /// </summary>
    [XmlType]
    [XmlRoot(IsNullable = false)]
    public class WorkspaceDockableWindow : CustomizationElement
    {
        /// <summary> Parent of this workspace dockable window.  </summary>
        [XmlIgnore]
        public new Workspace Parent
        {
            get
            {
                // The "as" cast yields null when the base parent is missing or is not a Workspace,
                // so callers in this class test Parent for null before using it.
                return base.Parent as Workspace;
            }
            set
            {
                base.Parent = value;
            }
        }

        /// <summary>
        /// Gives the raw XlateString in the name slot. Unlike Name, its setter neither compares
        /// values nor calls UpdateRevision, and PostProcess hands this same slot to the UID table.
        /// </summary>
        internal XlateString SerializedName
        {
            get
            {
                return this.ValueForXlateString[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowName];
            }
            set
            {
                this.ValueForXlateString[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowName] = value;
            }
        }
        /// <summary> Name of the dockable window.  </summary>
        [XmlIgnore]
        public string Name
        {
            get
            {
                // Converts the stored XlateString to plain text through XlateString.ToString, so
                // Name and SerializedName read the same slot.
                return XlateString.ToString(this.ValueForXlateString[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowName]);
            }
            set
            {
                // Compares on the text form returned by the getter. Assigning the same text again
                // therefore leaves the slot and the revision untouched.
                if (this.Name == value)
                    return;

                // XlateString.Assign receives this element, the current slot value and the new
                // text, and the slot then holds whatever Assign returns.
                this.ValueForXlateString[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowName] = XlateString.Assign(this, this.ValueForXlateString[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowName], value);
                UpdateRevision();
            }
        }

        /// <summary> Whether the window is visible or not.  </summary>
        [XmlAttribute]
        public YesNoIgnoreToggle Display
        {
            get
            {
                return this.ValueForYesNoIgnoreToggle[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowDisplay];
            }
            set
            {
                if (this.ValueForYesNoIgnoreToggle[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowDisplay] == value)
                    return;

                this.ValueForYesNoIgnoreToggle[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowDisplay] = value;
                UpdateRevision();
            }
        }

        /// <summary> Whether the window is docked or floating.  </summary>
        [XmlAttribute]
        public DockedFloatingIgnoreToggle DockFloat
        {
            get
            {
                return this.ValueForDockedFloatingIgnoreToggle[(int)Workspace.DockWndProperty.mDockFloat];
            }
            set
            {
                if (this.ValueForDockedFloatingIgnoreToggle[(int)Workspace.DockWndProperty.mDockFloat] == value)
                    return;

                this.ValueForDockedFloatingIgnoreToggle[(int)Workspace.DockWndProperty.mDockFloat] = value;
                UpdateRevision();
            }
        }
        

        /// <summary> orientation. </summary>
        public DockableWindowOrient Orientation
        {
            get
            {
                // Raw stored orientation. The value shown to users comes from OrientationProperty,
                // which overrides this one whenever DockFloat is floating or ignore.
                return this.ValueForDockableWindowOrient[(int)Workspace.DockWndProperty.mOrientation];
            }
            set
            {
                if (this.ValueForDockableWindowOrient[(int)Workspace.DockWndProperty.mOrientation] == value)
                    return;
                this.ValueForDockableWindowOrient[(int)Workspace.DockWndProperty.mOrientation] = value;
                UpdateRevision();
            }

        }

        /// <summary> Whether or not the window can be docked.  </summary>
        public YesNoIgnoreToggle AllowDock
        {
            get
            {
                return this.ValueForYesNoIgnoreToggle[(int)Workspace.DockWndProperty.mAllowDock];
            }
            set
            {
                if (this.ValueForYesNoIgnoreToggle[(int)Workspace.DockWndProperty.mAllowDock] == value)
                    return;

                this.ValueForYesNoIgnoreToggle[(int)Workspace.DockWndProperty.mAllowDock] = value;
                UpdateRevision();
            }
        }

        /// <summary> Whether or not the window can be auto hide.  </summary>
        public OnOffIgnoreToggle AutoHide
        {
            get
            {
                return this.ValueForOnOffIgnoreToggle[(int)Workspace.DockWndProperty.mAutoHide];
            }
            set
            {
                if (this.ValueForOnOffIgnoreToggle[(int)Workspace.DockWndProperty.mAutoHide] == value)
                    return;

                this.ValueForOnOffIgnoreToggle[(int)Workspace.DockWndProperty.mAutoHide] = value;
                UpdateRevision();
            }
        }

        /// <summary> Whether to use transparency or not.  </summary>
        public YesNoIgnoreToggle UseTransparency
        {
            get
            {
                return this.ValueForYesNoIgnoreToggle[(int)Workspace.DockWndProperty.mUseTransparency];
            }
            set
            {
                if (this.ValueForYesNoIgnoreToggle[(int)Workspace.DockWndProperty.mUseTransparency] == value)
                    return;

                this.ValueForYesNoIgnoreToggle[(int)Workspace.DockWndProperty.mUseTransparency] = value;
                UpdateRevision();
            }
        }

        /// <summary> Amount of transparency to use  </summary>
        public int TransparencyAmount
        {
            get
            {
                // The setter stores any int unchanged. FillPropertyBag pairs this value with
                // PropertyConverters.NumberErrorReflector.
                return this.ValueForInt32[(int)Workspace.DockWndProperty.mTransparencyAmount];
            }
            set
            {
                if (this.ValueForInt32[(int)Workspace.DockWndProperty.mTransparencyAmount] == value)
                    return;

                this.ValueForInt32[(int)Workspace.DockWndProperty.mTransparencyAmount] = value;
                UpdateRevision();
            }
        }

        /// <summary> X coordinate for dockable window. </summary>
        public int XCoordinate
        {
            get
            {
                return this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowXVal];
            }
            set
            {
                if (this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowXVal] == value)
                    return;

                this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowXVal] = value;
                UpdateRevision();
            }
        }

        /// <summary> Y coordinate for dockable window. </summary>
        public int YCoordinate
        {
            get
            {
                return this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowYVal];
            }
            set
            {
                if (this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowYVal] == value)
                    return;

                this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowYVal] = value;
                UpdateRevision();
            }
        }

        /// <summary> height of the window.  </summary>
        public int Height
        {
            get
            {
                return this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowHeight];
            }
            set
            {
                if (this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowHeight] == value)
                    return;

                // Don't validate in the parsing time, height, width will be validated when set the size limit for screen. 
                if ((Parent != null) && !CustomizationSection.IsParsing &&
                    Util.ScreenHeight() < value)
                {
                    // Builds the message by filling the resource format with 0 and the current
                    // screen height as the range bounds. The test is strict, so with a screen
                    // height of 1080 a value of 1080 is accepted and 1081 throws. A value is
                    // checked only when the window has a parent and the section is not parsing.
                    string strFormatError = LocalDbCuiResources.GetString("IDS_ValueRange");
                    throw new ArgumentOutOfRangeException("Height", value, string.Format(strFormatError, new object[] { 0, Util.ScreenHeight() }));
                }

                // This line is reached when the value passed the screen check or the check was
                // skipped, which happens during parsing or when there is no parent.
                this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowHeight] = value;
                UpdateRevision();
            }
        }

        /// <summary> width of the window. </summary>
        public int Width
        {
            get
            {
                return this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowWidth];
            }
            set
            {
                if (this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowWidth] == value)
                    return;
                // Don't validate in the parsing time, height, width will be validated when set the size limit for screen.
                if ((Parent != null) && !CustomizationSection.IsParsing &&
                    Util.ScreenWidth() < value)
                {
                    // Same rule as Height, checked against Util.ScreenWidth(). For example, with a
                    // screen width of 1920 a value of 2000 throws ArgumentOutOfRangeException, and
                    // the stored width stays as it was.
                    string strFormatError = LocalDbCuiResources.GetString("IDS_ValueRange");
                    throw new ArgumentOutOfRangeException("Width", value, string.Format(strFormatError, new object[] { 0, Util.ScreenWidth() }));
                }

                this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowWidth] = value;
                UpdateRevision();
            }
        }

        /// <summary> DockColumn position when docked. </summary>
        public int DockColumn
        {
            get
            {
                return this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowDockXVal];
            }
            set
            {
                if (this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowDockXVal] == value)
                    return;

                this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowDockXVal] = value;
                UpdateRevision();
            }
        }

        /// <summary> DockRow position when docked. </summary>
        public int DockRow
        {
            get
            {
                return this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowDockYVal];
            }
            set
            {
                if (this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowDockYVal] == value)
                    return;

                this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowDockYVal] = value;
                UpdateRevision();
            }
        }

        /// <summary> Width when docked  </summary>
        [XmlAttribute]
        public int DockWidth
        {
            get
            {
                return this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowDockWidth];
            }
            set
            {
                if (this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowDockWidth] == value)
                    return;

                this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowDockWidth] = value;
                UpdateRevision();
            }
        }

        /// <summary> height when docked.  </summary>
        public int DockHeight
        {
            get
            {
                return this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowDockheight];
            }
            set
            {
                if (this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowDockheight] == value)
                    return;

                this.ValueForInt32[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowDockheight] = value;
                UpdateRevision();
            }
        }

        /// <summary> Name of the default group of this window. </summary>
        public string DefaultGroup
        {
            get
            {
                // The value lives in the shared Str array, not an XlateString slot, so the text is
                // stored exactly as given. The setter compares with the C# string == operator,
                // which is ordinal and case-sensitive.
                return Str[(int)Workspace.DockWndProperty.mDefaultGroup];
            }
            set
            {
                if (Str[(int)Workspace.DockWndProperty.mDefaultGroup] == value)
                    return;
                Str[(int)Workspace.DockWndProperty.mDefaultGroup] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Class identifier of the window. IndexOfClassName matches on it, and PopulateFromRegistry
        /// fills it from its table of class identifiers.
        /// </summary>
        public string ClassName
        {
            get
            {
                return this.Str[(int)Workspace.DockWndProperty.mClassName];
            }
            set
            {
                if (this.Str[(int)Workspace.DockWndProperty.mClassName] == value)
                    return;

                this.Str[(int)Workspace.DockWndProperty.mClassName] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Name of the command that toggles display of this dockable window.
        /// </summary>
        internal string CommandName
        {
            get
            {
                // isCommandLine, isRibbon, IndexOfCommandName and GetRibbonDisplay read this text.
                // They choose converters and detect duplicate entries from it.
                return Str[(int)Workspace.DockWndProperty.mCommandName];
            }
            set
            {
                if (Str[(int)Workspace.DockWndProperty.mCommandName] == value)
                    return;
                Str[(int)Workspace.DockWndProperty.mCommandName] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Position of the command that toggles display of the dockable window.
        /// </summary>
        internal int CommandPosition
        {
            get
            {
                return ValueForInt32[(int)Workspace.DockWndProperty.mCommandPosition];
            }

            set
            {
                if (ValueForInt32[(int)Workspace.DockWndProperty.mCommandPosition] == value)
                    return;
                ValueForInt32[(int)Workspace.DockWndProperty.mCommandPosition] = value;
                UpdateRevision();
            }
        }

        /// <summary>
        /// Anchor position of the dockable window.
        /// </summary>
        internal int AnchorPosition
        {
            get
            {
                return ValueForInt32[(int)Workspace.DockWndProperty.mAnchorPosition];
            }

            set
            {
                if (ValueForInt32[(int)Workspace.DockWndProperty.mAnchorPosition] == value)
                    return;
                ValueForInt32[(int)Workspace.DockWndProperty.mAnchorPosition] = value;
                UpdateRevision();
            }
        }


        /// <summary>
        /// The combined direction used by the property grid. DockFloat wins when it is floating or
        /// ignore. Only when DockFloat is docked does the stored Orientation come through.
        /// </summary>
        [XmlIgnore]
        internal DockableWindowOrient OrientationProperty
        {
            get
            {
                // Example: with DockFloat docked and Orientation holding a docked side, the getter
                // returns that side. If DockFloat is floating, it returns floating whatever
                // Orientation holds.
                DockedFloatingIgnoreToggle toggleVal = DockFloat;
                if (DockedFloatingIgnoreToggle.floating == toggleVal)
                {
                    return DockableWindowOrient.floating;
                }
                else if (DockedFloatingIgnoreToggle.ignore == toggleVal)
                {
                    return DockableWindowOrient.ignore;
                }
                else
                {
                    return Orientation;
                }
            }
            set
            {
                // Orientation is stored first. DockFloat is then derived from the same value, so
                // the two fields agree with what the getter will return afterwards.
                Orientation = value;
                if (value == DockableWindowOrient.floating)
                {
                    DockFloat = DockedFloatingIgnoreToggle.floating;
                }
                else if (value == DockableWindowOrient.ignore)
                {
                    DockFloat = DockedFloatingIgnoreToggle.ignore;
                }
                else
                {
                    DockFloat = DockedFloatingIgnoreToggle.docked;
                }
                // Fires after both fields are written, so any listener sees a consistent
                // Orientation and DockFloat pair.
                Util.FirePropertyUpdated(this);
            }
        }

        /// <summary>
        /// Builds an element with a null base parent. It adds itself to no collection and sets no
        /// values.
        /// </summary>
        internal WorkspaceDockableWindow()
            : base(null)
        {
        }

        /// <summary>
        /// Sets only the class name and the name. Every other slot keeps its initial value until it
        /// is loaded.
        /// </summary>
        public WorkspaceDockableWindow(Workspace parent, string className)
        : base(parent)
        {
            ClassName = className;
            Name = null; // will load at parsing

            // The window adds itself to the parent's DockableWindows only when both exist. Without
            // a parent, the caller must add it to a collection by hand.
            if (Parent != null && Parent.DockableWindows!=null)
            {
                Parent.DockableWindows.Add(this);
            }
        }

        /// <summary>
        /// Constructor to use when adding a new WS Dockable Window.
        /// </summary>
        public WorkspaceDockableWindow(Workspace parent, string className, string name, string command)
            : base(parent)
        {
            // Fills every field with an explicit value for a newly added window. The toggles and
            // the orientation start as ignore, and the sizes and anchor values start at 0.
            ClassName = className;
            Name = name;
            CommandName = command;
            Display = YesNoIgnoreToggle.no;
            Orientation = DockableWindowOrient.ignore;
            DockFloat = DockedFloatingIgnoreToggle.ignore;
            AllowDock = YesNoIgnoreToggle.ignore;
            AutoHide = OnOffIgnoreToggle.ignore;
            UseTransparency = YesNoIgnoreToggle.ignore;
            // Display was set to no above and is set again here. The value that remains is ignore.
            Display = YesNoIgnoreToggle.ignore;
            // Coordinates and dock positions start at Int32.MinValue, while sizes start at 0.
            XCoordinate = Int32.MinValue;
            YCoordinate = Int32.MinValue;
            Height = 0;
            Width = 0;
            DockColumn = Int32.MinValue;
            DockRow = Int32.MinValue;
            DockWidth = 0;
            DockHeight = 0;
            DefaultGroup = "";
            CommandPosition = 0;
            AnchorPosition = 0;
            // No null check here, so this constructor needs a non-null parent whose
            // DockableWindows is non-null. Otherwise it throws NullReferenceException.
            Parent.DockableWindows.Add(this);
        }

        /// <summary> Constructor copies from input dockable window.  </summary>
        public WorkspaceDockableWindow(Workspace parent, WorkspaceDockableWindow from)
            : base(parent)
        {
            // With a null source, the new element keeps its initial values and is not added to the
            // parent's collection.
            if (from == null)
            {
                return;
            }
            ClassName = from.ClassName;
            Name = from.Name;
            CommandName = from.CommandName;
            Display = from.Display;
            Orientation = from.Orientation;
            AllowDock = from.AllowDock;
            AutoHide = from.AutoHide;
            DockFloat = from.DockFloat;
            UseTransparency = from.UseTransparency;
            TransparencyAmount = from.TransparencyAmount;
            XCoordinate = from.XCoordinate;
            YCoordinate = from.YCoordinate;
            // The size is clamped to the screen before the setter runs, so the setter's range
            // check cannot throw. Example: copying a height of 1200 onto a screen 1080 high stores
            // 1080.
            Height = from.Height > Util.ScreenHeight() ? Util.ScreenHeight() : from.Height;
            Width = from.Width > Util.ScreenWidth() ? Util.ScreenWidth() : from.Width;
            DockColumn = from.DockColumn;
            DockRow = from.DockRow;
            DockWidth = from.DockWidth;
            DockHeight = from.DockHeight;
            DefaultGroup = from.DefaultGroup;
            CommandPosition = from.CommandPosition;

            // The copy adds itself to the parent's collection only after all fields are set. The
            // collection's Add duplicate check then sees a fully populated element.
            if(Parent!=null && Parent.DockableWindows!=null)
            {
                Parent.DockableWindows.Add(this);
            }
        }

        /// <summary>
        /// Public access to the internal CommandName. GetRibbonDisplay reads the command name
        /// through this method.
        /// </summary>
        public string getCommandName()
        {
            return CommandName;
        }

        internal override void PostProcess(ElementBase dbWs)
        {
            // The cast throws InvalidCastException when dbWs is not a Workspace. The base class is
            // post-processed before the name is handed on.
            base.PostProcess((Workspace)dbWs);

           // Both null-conditional operators let the name step pass silently when there is no
           // customization section or no UID table.
           UIDTable uidTable = CustomizationSection?.UIDTable;

            uidTable?.PostProcessXlateString
                  (ValueForXlateString[(int)Workspace.DockWndProperty.mWorkspaceDockableWindowName]);
        }

        public override void FillPropertyBag(IPropertyBag propBag)
        {
            if (propBag == null)
            {
                return;
            }

            // True only when the effective direction is neither floating nor ignore, that is, a
            // docked direction. The flag is passed as the extra argument for AllowDock and
            // AutoHide only.
            bool directionGray = DockableWindowOrient.floating != OrientationProperty && !(DockableWindowOrient.ignore == OrientationProperty);

            propBag.AddProperty(this, "Display", LocalDbCuiResources.GetString("ZcUd_PropyDisplay_DisplayName"),
            typeof(YesNoIgnoreToggle), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_ESW_PropDisplay_Description"),
            Display, "", PropertyConverters.EnumDescConverter);
            // The property is registered under the name "OrientationProperty", so edits go through
            // the combined setter that keeps DockFloat in step. Command line and ribbon windows
            // get OrientationConverter, and all others get EnumDescConverter.
            propBag.AddProperty(this, "OrientationProperty", LocalDbCuiResources.GetString("ZcUd_PropDirection_DisplayName"),
            typeof(DockableWindowOrient), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_ESW_PropOrientation_Description"),
            OrientationProperty, "", isCommandLine() || isRibbon() ? PropertyConverters.OrientationConverter : PropertyConverters.EnumDescConverter);
            propBag.AddProperty(this, "AllowDock", LocalDbCuiResources.GetString("ZcUd_PropyAllowDock_DisplayName"),
            typeof(YesNoIgnoreToggle), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_ESW_PropAllowDock_Description"),
            AllowDock, "", PropertyConverters.EnumDescConverter, directionGray);
            propBag.AddProperty(this, "AutoHide", LocalDbCuiResources.GetString("ZcUd_PropyAutoHide_DisplayName"),
            typeof(OnOffIgnoreToggle), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_ESW_PropAutoHide_Description"),
            AutoHide, "", PropertyConverters.EnumDescConverter, directionGray);
            propBag.AddProperty(this, "UseTransparency", LocalDbCuiResources.GetString("ZcUd_PropyUseTransparency_DisplayName"),
            typeof(YesNoIgnoreToggle), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_ESW_PropUseTransparency_Description"),
            UseTransparency, "", PropertyConverters.EnumDescConverter);
            propBag.AddProperty(this, "TransparencyAmount", LocalDbCuiResources.GetString("ZcUd_PropyTransparencyDegree_DisplayName"),
            typeof(int), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_ESW_PropTransparencyDegree_Description"),
            TransparencyAmount, "", PropertyConverters.NumberErrorReflector);
            propBag.AddProperty(this, "Height", LocalDbCuiResources.GetString("ZcUd_PropyHeight_DisplayName"),
            typeof(int), Util.PROP_CAT_Size, LocalDbCuiResources.GetString("ZcUd_ESW_PropHeight_Description"),
            Height, "", PropertyConverters.NumberErrorReflector);
            propBag.AddProperty(this, "Width", LocalDbCuiResources.GetString("ZcUd_PropyWidth_DisplayName"),
            typeof(int), Util.PROP_CAT_Size, LocalDbCuiResources.GetString("ZcUd_ESW_ProppWidth_Description"),
            Width, "", PropertyConverters.NumberErrorReflector);

          
            // The internal-use properties are added last, after all the visible appearance and
            // size entries.
            addInternalUseProperties(propBag);
        }

        private bool isCommandLine()
        {
            // Exact, case-sensitive match, so a window named "commandline" is not treated as the
            // command line.
            return "COMMANDLINE" == CommandName;
        }

        private bool isRibbon()
        {
            // Both spellings count as the ribbon, matching the "_RIBBON" rule in
            // IndexOfCommandName and the test in GetRibbonDisplay.
            return ("RIBBON" == CommandName || "_RIBBON" == CommandName);
        }

        internal override string GetUIDPrefix()
        {
            // The UID prefix for dockable window elements is "ID_WSE" followed by UserPrefix().
            return "ID_WSE" + UserPrefix();
        }
    }
    #endregion

    #region WorkspaceDockableWindowCollection class
    /// <summary>
    /// Typed list of a workspace's dockable windows. Its lookups go by class name, command name or
    /// display name, and each returns the first match.
    /// </summary>
    [XmlType]
    public class WorkspaceDockableWindowCollection : CustomizationCollection
    {
        [XmlAttribute]
        internal string Name
        {
            get;
            set;
        }

        /// <summary> The owner of this collection.</summary>
        [XmlIgnore]
        public new Workspace Owner
        {
            get
            {
                return base.Owner as Workspace;
            }
            set
            {
                base.Owner = value;
            }
        }

        /// <summary>
        /// Casts the stored item. OnValidate rejects anything that is not a
        /// WorkspaceDockableWindow.
        /// </summary>
        public WorkspaceDockableWindow this[int index]
        {
            get
            {
                return (WorkspaceDockableWindow)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary> Don't create a new workspace when deserializing.  </summary>
        internal WorkspaceDockableWindowCollection()
            : base((CustomizationElement)null)
        {
        }

        /// <summary>
        /// Stores the workspace as the owner, which the Owner property later reads back with an
        /// "as" cast.
        /// </summary>
        internal WorkspaceDockableWindowCollection(Workspace owner)
        : base(owner)
        {
        }

        /// <summary> Initialize the workspace dockable window.  </summary>
        public void PopulateFromRegistry()
        {
            // The three tables are parallel. Entry i of wdcUidList, wdcCmdName and wdcNameKeys
            // describes the same window, and the loop reads all three by the length of this first
            // table. Any new entry must be added to all three at the same index.
            string[] wdcUidList = new string[] {
                     "{B1AC3ED0-9573-4569-A97A-D9CAE382F5D2}",  // command line .
                     "{D5CF410D-3E11-4D0C-AE69-A75C9B788C47}",  // Ribbon
                     "{6D32A2D9-832E-11D2-A83C-0060B0872C0B}",  // Properties
                     "{ACA19CF8-C061-4301-8E75-49DACFF072AD}",  // Quick calc.
                     "{B17B40A6-2761-4BCC-BC48-2B8A465AA5EB}",  // ToolPalettes
                     "{B371F8AA-7FF7-11D2-BA58-0060B0B5E151}",  // AdCenter
                     "{6E78A793-D347-4A7F-ADAD-68ECCE185906}",  // Layer
                     "{31D92D19-A62D-41F3-9E42-5DB22593874E}",  // Referenced
                     "{50001004-85D4-4627-A901-FF1770701964}",   // voice toolbar.
                     "{5E19273A-1BE4-CB8C-BB5B-8F99E6A48B5A}", //Sheet set.
                     "{843F6C62-0180-A64F-02C7-857470B35FB0}" //Point cloud

            };

            string[] wdcCmdName = new string[] {
                     "COMMANDLINE",             // command line
                     "RIBBON",                  // Ribbon
                     "PROPERTIES",              // Properties
                     "QuickCalc",               // quick calculator
                     "TOOLPALETTES",            // Tool palette.
                     "ADCENTER",                // Design center
                     "LAYER",                   // Layer
                     "XREFPANEL",               // referenced managaer.
                     "VOICEMANPANEL",           // voice management tool bar
                     "SHEETSETPANEL",           // Sheet set.
                     "POINTCLOUDPANEL"          //Point cloud

            };

            string[] wdcNameKeys = new string[] {
                      "ID_INFO3015",             // command line
                      "ID_WSESW16",              // Ribbon
                      "ID_CUI3460",              // Properties
                      "ID_WSESW10",              // Quick calculator
                      "ID_WSESW11",              // Tool palette.
                      "ID_WSESW13",              // Design center
                      "ID_WSESW17",              // Layer
                      "ID_WSESW18",              // Reference manager
                      "ID_WSESW19",              // Voice Manager
                      "ID_WSESW15",              // Sheet set
                      "ID_WSESW20"              // Point cloud
            };

            // Builds the default window list from these fixed tables. Windows that are already
            // present are left alone, so calling this again adds only missing entries.
            for (int i = 0; i < wdcUidList.Length; ++i)
            {
                    // An entry is added only when neither its class identifier nor its command
                    // name is already present. Asking for "RIBBON" also matches an existing
                    // "_RIBBON", so a workspace holding either spelling does not get a second
                    // ribbon.
                    if (-1 == IndexOfClassName(wdcUidList[i]) &&
                        -1 == IndexOfCommandName(wdcCmdName[i]))
                    {
                        // The reference is not used after this line. The four-argument constructor
                        // itself adds the window to Owner.DockableWindows.
                        WorkspaceDockableWindow dockableTool =
                           new WorkspaceDockableWindow(Owner, wdcUidList[i],
                                                       LocalDbCuiResources.GetString(wdcNameKeys[i]),
                                                       wdcCmdName[i]);
                        // The modified flag is set once for each window added, and only when the
                        // owner has a CUI. Owner must be non-null here, or this line throws.
                        if (Owner.GetCUI() != null)
                        {
                            Owner.CustomizationSection.SetWorkspacesAreModified();
                        }
                    }
            }
        }

        #region Overrides

        /// <summary>
        /// Rejects any item that is not a WorkspaceDockableWindow, with InvalidCastException, after
        /// the base validation runs.
        /// </summary>
        protected override void OnValidate(object value)
        {
            base.OnValidate(value);

            if (!(value is WorkspaceDockableWindow))
            {
                throw new InvalidCastException("Invalid type.");
            }
        }
        #endregion


        public void Add(WorkspaceDockableWindow workspaceDockableWindow)
        {
            // Outside parsing, an item already in the list is ignored. While parsing, the Contains
            // test is skipped and every item is appended.
            if (!CustomizationSection.IsParsing && Contains(workspaceDockableWindow))
            {
                return;
            }
            {
                // OnInsert is called with the append position, that is the current count, before
                // the item goes into the list.
                base.OnInsert(List.Count, workspaceDockableWindow);
                List.Add(workspaceDockableWindow);
            }
        }

        public bool Contains(WorkspaceDockableWindow value)
        {
            return List.Contains(value);
        }

        public void Insert(int index, WorkspaceDockableWindow value)
        {
            List.Insert(index, value);
        }

        public int IndexOf(WorkspaceDockableWindow value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Returns the first index whose ClassName matches, or -1 when none does.
        /// </summary>
        public int IndexOfClassName(string className)
        {
            for (int i = 0, n = Count; i < n; ++i)
            {
                // String.Compare is case-sensitive and culture-aware here. Two nulls compare
                // equal, so a null argument matches a window with a null class name.
                if (String.Compare(className, ((WorkspaceDockableWindow)List[i]).ClassName) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the first index whose CommandName matches, or -1 when none does.
        /// </summary>
        public int IndexOfCommandName(string commandName)
        {
            for (int i = 0, n = Count; i < n; ++i)
            {
                if (String.Compare(commandName, ((WorkspaceDockableWindow)List[i]).CommandName) == 0)
                {
                    return i;
                }
                //Handles duplicate check for ribbon dockable window.
                if ("RIBBON" == commandName && 0 == String.Compare("_RIBBON", ((WorkspaceDockableWindow)List[i]).CommandName))
                {
                    // The rule works one way only. A request for "RIBBON" finds "_RIBBON", but a
                    // request for "_RIBBON" does not find "RIBBON".
                    return i;
                }
            }
            return -1;            
        }

        /// <summary> Find Dockable Window by name. </summary>
        public WorkspaceDockableWindow FindDockableWindow(string windowName)
        {
            // A null name returns null immediately, without scanning the list.
            if (windowName == null)
            {
                return null; // can't match anything to a NULL string
            }
            else
            {
                foreach (WorkspaceDockableWindow dw in List)
                {
                    // Skips null entries and windows with no name. The comparison goes through
                    // Util.IsEqualNoCase, and the first window that matches is returned.
                    if (dw != null && dw.Name != null && Util.IsEqualNoCase(dw.Name, windowName))
                    {
                        return dw;
                    }
                }
            }
            return null;
        }

        public YesNoIgnoreToggle GetRibbonDisplay()
        {
            foreach (WorkspaceDockableWindow dw in List)
            {
                if (dw != null)
                {
                    // Returns the Display value of the first ribbon window under either spelling.
                    // When there is no ribbon entry, the result is ignore.
                    if ("RIBBON" == dw.getCommandName() || "_RIBBON" == dw.getCommandName())
                    {
                        return dw.Display;
                    }
                }
            }

            return YesNoIgnoreToggle.ignore;
        }
        public void Remove(int index)
        {
            List.RemoveAt(index);
        }

        public void Remove(WorkspaceDockableWindow workspaceDockableWindow)
        {
            // Checks membership first, so removing an item that is not in the list does nothing.
            if (List.Contains(workspaceDockableWindow))
            {
                List.Remove(workspaceDockableWindow);
            }
        }

        public void CopyTo(WorkspaceDockableWindow[] array, int index)
        {
            List.CopyTo(array, index);
        }

        internal override void PostProcessCollection(CustomizationElement owner)
        {
            // The cast throws when the owner is not a Workspace. After the base step, each
            // non-null element is post-processed with this collection's Owner, not with the
            // argument.
            base.PostProcessCollection((Workspace)owner);
            foreach (WorkspaceDockableWindow element in List)
            { 
                if (element != null)
                {
                    element.PostProcess(Owner);
                }
            } 
        }
    }

    #endregion


    #region WorkspacePopMenu class
    /// <summary>
    /// A workspace's reference to one pop menu, identified by menu group and pop menu ID. Unlike
    /// the dockable window, it keeps these values in public fields serialized as XML attributes, so
    /// assigning them calls no UpdateRevision.
    /// </summary>
    [XmlType]
    [XmlRoot(IsNullable = false)]
    public class WorkspacePopMenu : CustomizationElement
    {
        /// <summary> Parent of this workspace pop menu.  </summary>
        [XmlIgnore]
        public new Workspace Parent
        {
            get
            {
                return base.Parent as Workspace;
            }
            set
            {
                base.Parent = value;
            }
        }

        [XmlAttribute]
        public string MenuGroup;

        [XmlAttribute]
        public string PopMenuID;

        [XmlAttribute]
        public string RevisionLabel;

        [XmlAttribute]
        public int Display;
        //0 = hidden. 1 = displayed.

        internal WorkspacePopMenu()
            : base(null)
        {
        }

        /// <summary>
        /// Sets only the pop menu ID and adds the reference to the parent's WorkspacePopMenus when
        /// both exist. Display keeps its initial value.
        /// </summary>
        public WorkspacePopMenu(Workspace parent, string pUid)
        : base(parent)
        {
            PopMenuID = pUid;
            if (Parent != null && Parent.WorkspacePopMenus != null)
            {
                Parent.WorkspacePopMenus.Add(this);
            }
        }

        public WorkspacePopMenu(Workspace parent, PopMenu dbPopMenu)
            : base(parent)
        {
            // A null pop menu leaves both the ID and the menu group null. A pop menu without a
            // customization section also leaves the menu group null.
            PopMenuID = dbPopMenu != null ? dbPopMenu.ElementID : null;
            MenuGroup = dbPopMenu == null ? null : (dbPopMenu.CustomizationSection == null ? null : dbPopMenu.CustomizationSection.MenuGroupName);
            if (Parent != null && Parent.WorkspacePopMenus != null)
            {
                Parent.WorkspacePopMenus.Add(this);
            }
            // Display is set to 1 after the element has been added to the collection.
            Display = 1;
        }

        /// <summary> Constructor copies from input PopMenu.  </summary>
        public WorkspacePopMenu(Workspace parent, WorkspacePopMenu from)
            : base(parent)
        {
            // With a null source, the copy returns before it is added to the parent's collection.
            if (from == null)
            {
                return;
            }
            PopMenuID = from.PopMenuID;
            MenuGroup = from.MenuGroup;
            Display = from.Display;
            // No null check here, so a non-null source needs a parent with a non-null
            // WorkspacePopMenus.
            Parent.WorkspacePopMenus.Add(this);
        }

        internal override void PostProcess(ElementBase dbWs)
        {
            base.PostProcess((Workspace)dbWs);
        }

        /// <summary>
        /// The UID prefix for pop menu references is "ID_WSP" followed by UserPrefix().
        /// </summary>
        internal override string GetUIDPrefix()
        {
            return "ID_WSP" + UserPrefix();
        }
    }
    #endregion

    #region WorkspacePopMenuCollection class
    /// <summary>
    /// Typed list of a workspace's pop menu references, looked up by menu group together with
    /// element ID.
    /// </summary>
    [XmlType()]
    public class WorkspacePopMenuCollection : CustomizationCollection
    {
        /// <summary> The owner of this collection.</summary>
        [XmlIgnore]
        public new Workspace Owner
        {
            get
            {
                return base.Owner as Workspace;
            }
            set
            {
                base.Owner = value;
            }
        }

        public WorkspacePopMenu this[int index]
        {
            get
            {
                return (WorkspacePopMenu)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary> Don't create a new element when deserializing.  </summary>
        internal WorkspacePopMenuCollection()
            : base((CustomizationElement)null)
        {
        }

        internal WorkspacePopMenuCollection(Workspace parent)
            : base(parent)
        {
        }

        public WorkspacePopMenu FindWorkspacePopMenu(string popMenuElementId, string MenuGroup)
        {
            foreach (WorkspacePopMenu wspm in List)
            {
                // Both the menu group and the pop menu ID must match, each compared through
                // Util.IsEqualNoCase. The first entry that matches is returned, and null when none
                // does.
                if (wspm != null && Util.IsEqualNoCase(wspm.MenuGroup, MenuGroup) && Util.IsEqualNoCase(wspm.PopMenuID, popMenuElementId))
                {
                    return wspm;
                }
            }
            return null;
        }

        protected override void OnValidate(object value)
        {
            base.OnValidate(value);
            if (!(value is WorkspacePopMenu))
            {
                throw new InvalidCastException("Invalid type.");
            }
        }

        /// <summary>
        /// Follows the same duplicate rule as the dockable window collection: it skips items
        /// already present unless the section is parsing, and calls OnInsert with the append
        /// position before adding.
        /// </summary>
        public void Add(WorkspacePopMenu dbWsPopMenu)
        {
            if (!CustomizationSection.IsParsing && Contains(dbWsPopMenu))
            {
               return;
            }
            {
                OnInsert(List.Count, dbWsPopMenu);
                List.Add(dbWsPopMenu);
            }
        }

        public bool Contains(WorkspacePopMenu element)
        {
            return List.Contains(element);
        }

        public void Insert(int index, WorkspacePopMenu element)
        {
            List.Insert(index, element);
        }

        public int IndexOf(WorkspacePopMenu element)
        {
            return List.IndexOf(element);
        }

        public void Remove(int index)
        {
            List.RemoveAt(index);
        }

        public void Remove(WorkspacePopMenu dbWsPopMenu)
        {
            if (List.Contains(dbWsPopMenu))
            {
                List.Remove(dbWsPopMenu);
            }
        }

        public void CopyTo(WorkspacePopMenu[] array, int index)
        {
            List.CopyTo(array, index);
        }

        internal override void PostProcessCollection(CustomizationElement ws)
        {
            base.PostProcessCollection((Workspace)ws);
            foreach (WorkspacePopMenu element in List)
            {
                if (element != null)
                {
                    // Unlike the dockable window collection, each element receives the owner
                    // passed in as the argument, not the Owner property.
                    element.PostProcess(ws);
                }
            }
        }
    }
    #endregion

    #region WorkspaceQuickAccessToolbar class
    /// <summary>
    /// A workspace's reference to one quick access toolbar, identified by menu group and toolbar
    /// ID, with an orientation. Its values live in the Str and orientation slots indexed by
    /// Workspace.WsQATProperty.
    /// </summary>
    [XmlType]
    [XmlRoot(IsNullable = false)]
    public class WorkspaceQuickAccessToolbar : CustomizationElement
    {
        /// <summary>
        /// Stored in the shared Str array. An unchanged value skips both the write and
        /// UpdateRevision.
        /// </summary>
        public string MenuGroup
        {
            get { return Str[(int)Workspace.WsQATProperty.mMenuGroupName]; }
            set
            {
                if (Str[(int)Workspace.WsQATProperty.mMenuGroupName] == value)
                    return;
                Str[(int)Workspace.WsQATProperty.mMenuGroupName] = value;
                UpdateRevision();
            }
        }

        [XmlAttribute]
        public string ToolbarId
        {
            get { return Str[(int)Workspace.WsQATProperty.mpUID]; }
            set
            {
                if (Str[(int)Workspace.WsQATProperty.mpUID] == value)
                    return;
                Str[(int)Workspace.WsQATProperty.mpUID] = value;
                UpdateRevision();
            }
        }

        public QuickAccessToolbarOrientation Orientation
        {
            get
            {
                return ValueForQuickAccessToolbarOrientation[(int)Workspace.WsQATProperty.mWorkSpaceQatOrientation];
            }
            set
            {
                // Compares through the getter, so setting the current orientation again does not
                // touch the revision.
                if (Orientation == value)
                    return;

                ValueForQuickAccessToolbarOrientation[(int)Workspace.WsQATProperty.mWorkSpaceQatOrientation] = value;
                UpdateRevision();
            }
        }
        /// <summary> Parent of this workspace QAT.  </summary>
        [XmlIgnore]
        public new Workspace Parent
        {
            get
            {
                return base.Parent as Workspace;
            }
            set
            {
                base.Parent = value;
            }
        }
        /// <summary>
        /// Public parameterless form with a null base parent. It attaches to no workspace, and
        /// Clone relies on it.
        /// </summary>
        public WorkspaceQuickAccessToolbar()
            : base(null)
        {
        }

        public WorkspaceQuickAccessToolbar(Workspace parent, string puid)
        : base(parent)
        {
            ToolbarId = puid;
            if (Parent != null)
            {
                // A workspace holds one toolbar reference, so this assignment replaces any
                // reference the parent already had.
                Parent.WorkspaceQuickAccessToolbar = this;//hook it up to the Parent (the workspace)
            }
        }

        /// <summary>
        /// Takes its ID and menu group from the toolbar when one is given. It attaches to the
        /// parent even when the toolbar is null.
        /// </summary>
        public WorkspaceQuickAccessToolbar(Workspace parent,
        QuickAccessToolbar qatToolbar)
        : base(parent)
        {
            if (null != qatToolbar)
            {
                ToolbarId = qatToolbar.ElementID;
                if (null != qatToolbar.CustomizationSection)
                    MenuGroup = qatToolbar.CustomizationSection.MenuGroupName;
            }
            if (Parent != null)
            {
                Parent.WorkspaceQuickAccessToolbar = this;//hook it up to the Parent (the workspace)
            }
        }
        /// <summary> Constructor copies from input toolbar.  </summary>
        public WorkspaceQuickAccessToolbar(Workspace parent,
        WorkspaceQuickAccessToolbar fromWQAT)
        : base(parent)
        {
            // Copies only the ID and the menu group. The new reference then replaces the parent's
            // current one.
            if (null != fromWQAT)
            {
                ToolbarId = fromWQAT.ToolbarId;
                MenuGroup = fromWQAT.MenuGroup;
            }
            if (Parent != null)
            {
                Parent.WorkspaceQuickAccessToolbar = this;//hook it up to the Parent (the workspace)
            }
        }

        internal override void PostProcess(ElementBase dbWs)
        {
            base.PostProcess(dbWs);
        }
        /// <summary>
        /// The copy is built with no parent, so it is not attached to any workspace. It carries
        /// MenuGroup and ToolbarId only.
        /// </summary>
        public WorkspaceQuickAccessToolbar Clone()
        {
            return new WorkspaceQuickAccessToolbar { MenuGroup = MenuGroup, ToolbarId = ToolbarId };
        }
        public override void FillPropertyBag(IPropertyBag propBag)
        {
            if (propBag != null)
            {
                // Orientation is the only property this element puts into the property bag, and it
                // passes true as the extra argument.
                propBag.AddProperty(this, "Orientation", LocalDbCuiResources.GetString("ZcUd_PropDirection_DisplayName"),
                typeof(QuickAccessToolbarOrientation), Util.PROP_CAT_Appearance, LocalDbCuiResources.GetString("ZcUd_WSQuickAccessToolbarRoot_PropOrientation_Description"),
                Orientation, "", PropertyConverters.EnumDescConverter, true);
            }
        }
        /// <summary>
        /// The UID prefix for toolbar references is "ID_WSQATREF" followed by UserPrefix().
        /// </summary>
        internal override string GetUIDPrefix()
        {
            return "ID_WSQATREF" + UserPrefix();
        }
    }
    #endregion

    #region WorkspaceRibbonPanelCollection class
    /// <summary>
    /// Typed list of the ribbon panel references that belong to one ribbon tab reference, rather
    /// than to a workspace.
    /// </summary>
    [XmlType()]
    public class WorkspaceRibbonPanelCollection : CustomizationCollection
    {
        /// <summary> The owner of this collection.</summary>
        [XmlIgnore]
        public new WSRibbonTabSourceReference Owner
        {
            get
            {
                return base.Owner as WSRibbonTabSourceReference;
            }
            set
            {
                base.Owner = value;
            }
        }

        public WSRibbonPanelSourceReference this[int index]
        {
            get
            {
                return (WSRibbonPanelSourceReference)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary> Don't create a new element when deserializing.  </summary>
        internal WorkspaceRibbonPanelCollection()
            : base((CustomizationElement)null)
        {
        }

        internal WorkspaceRibbonPanelCollection(WSRibbonTabSourceReference owner)
        : base(owner)
        {
        }

        protected override void OnValidate(object value)
        {
            base.OnValidate(value);
            if (!(value is WSRibbonPanelSourceReference))
            {
                throw new InvalidCastException("Invalid type.");
            }
        }

        /// <summary>
        /// Same rule as the other collections: a duplicate is skipped outside parsing, and OnInsert
        /// runs with the append position before the item is added.
        /// </summary>
        public void Add(WSRibbonPanelSourceReference wsPanel)
        {
            if (!CustomizationSection.IsParsing && Contains(wsPanel))
            {
                return;
            }
            OnInsert(List.Count, wsPanel);
            List.Add(wsPanel);
        }

        public bool Contains(WSRibbonPanelSourceReference value)
        {
            return List.Contains(value);
        }

        public void Insert(int index, WSRibbonPanelSourceReference value)
        {
            List.Insert(index, value);
        }

        public int IndexOf(WSRibbonPanelSourceReference value)
        {
            return List.IndexOf(value);
        }

        public void Remove(int index)
        {
            List.RemoveAt(index);
        }

        public void Remove(WSRibbonPanelSourceReference panel)
        {
            if (List.Contains(panel))
            {
                List.Remove(panel);
            }
        }

        public void CopyTo(WSRibbonPanelSourceReference[] array, int index)
        {
            List.CopyTo(array, index);
        }

        internal override void PostProcessCollection(CustomizationElement owner)
        {
            // The "as" cast hands null to the base instead of throwing when the owner has another
            // type. This differs from the Workspace casts in the other collections.
            base.PostProcessCollection(owner as WSRibbonTabSourceReference);
            foreach (WSRibbonPanelSourceReference element in List)
            {
                if (element != null)
                {
                    // Each non-null panel reference is post-processed with this collection's
                    // Owner, the tab reference, not with the argument.
                    element.PostProcess(Owner);
                }
            }
        }
    }
    #endregion

}
