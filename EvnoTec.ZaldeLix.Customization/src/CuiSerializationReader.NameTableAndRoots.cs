/*
 * Registers the XML element and attribute names of a customization document in the reader's name
 * table and picks the loader for the element the reader is positioned on. InitIDs stores each
 * registered name in a field. LoadGenericRootElementHandler and LoadMenuRootRElements then compare
 * Reader.LocalName against those fields, so InitIDs has to run before either; until it does, every
 * field is still null and no name matches. The generic handler sends CustSection, WorkspaceRoot
 * and MenuGroup to their own loaders and passes any other element to LoadMenuRootRElements. That
 * method routes each menu-group child root into the matching collection of the MenuGroup and
 * records, in a shared bool array, which roots it has already loaded.
 */
using System;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
    internal partial class CuiSerializationReader : XmlSerializationDataMgd
    {
        /// <summary>
        /// Adds each name to Reader.NameTable and keeps the returned string in a field.
        /// XmlNameTable.Add hands back the one stored instance for equal text, so fields given the
        /// same text end up holding the same string. Examples are CommandName and TTCommandName, or
        /// LSPFile1 and LSPFile2. When Reader.NameTable is null, the ?. operator skips Add and
        /// assigns null to every field, which leaves both load methods below unable to match any
        /// name.
        /// </summary>
        protected override void InitIDs()
        {
            // Each assignment is independent of the others, and a repeated text only returns the
            // existing entry, so the order of these lines has no effect on the stored values.
            CustSection = Reader.NameTable?.Add("CustSection");
            Revision = Reader.NameTable?.Add("Revision");
            ModifiedRev = Reader.NameTable?.Add("ModifiedRev");
            FileVersion = Reader.NameTable?.Add("FileVersion");
            Header = Reader.NameTable?.Add("Header");
            MenuGroup = Reader.NameTable?.Add("MenuGroup");
            ZcCustElement = Reader.NameTable?.Add("ZcCustElement");
            TabletMenuItem = Reader.NameTable?.Add("TabletMenuItem");
            TabletMenu = Reader.NameTable?.Add("TabletMenu");
            TabletMenuRoot = Reader.NameTable?.Add("TabletMenuRoot");
            ImageMenuItem = Reader.NameTable?.Add("ImageMenuItem");
            ImageMenu = Reader.NameTable?.Add("ImageMenu");
            ImageMenuRoot = Reader.NameTable?.Add("ImageMenuRoot");
            ScreenMenuItem = Reader.NameTable?.Add("ScreenMenuItem");
            ScreenMenu = Reader.NameTable?.Add("ScreenMenu");
            ScreenMenuRoot = Reader.NameTable?.Add("ScreenMenuRoot");
            ToolbarButton = Reader.NameTable?.Add("ToolbarButton");
            ToolbarFlyout = Reader.NameTable?.Add("ToolbarFlyout");
            ToolbarControl = Reader.NameTable?.Add("ToolbarControl");
            Toolbar = Reader.NameTable?.Add("Toolbar");
            ToolbarRoot = Reader.NameTable?.Add("ToolbarRoot");
            PopMenuRef = Reader.NameTable?.Add("PopMenuRef");
            PopMenuItem = Reader.NameTable?.Add("PopMenuItem");
            // Field names do not always match the text they hold. XStringRef holds XlateStringRef;
            // further down, XString holds XlateString, TBOrient holds ToolbarOrient, and the three
            // toggle fields hold the longer names ending in Toggle. Search by the string literal
            // when tracing which field a comparison uses.
            XStringRef = Reader.NameTable?.Add("XlateStringRef");
            PopMenu = Reader.NameTable?.Add("PopMenu");
            PopMenuRoot = Reader.NameTable?.Add("PopMenuRoot");
            ButtonItem = Reader.NameTable?.Add("ButtonItem");
            ButtonGroup = Reader.NameTable?.Add("ButtonGroup");
            ButtonRoot = Reader.NameTable?.Add("ButtonRoot");
            OverrideItem = Reader.NameTable?.Add("OverrideItem");
            OverrideKey = Reader.NameTable?.Add("OverrideKey");
            Override = Reader.NameTable?.Add("Override");
            OverrideRoot = Reader.NameTable?.Add("OverrideRoot");
            MacroRef = Reader.NameTable?.Add("MacroRef");
            MenuItem = Reader.NameTable?.Add("MenuItem");
            Accelerator = Reader.NameTable?.Add("Accelerator");
            MenuAccelerator = Reader.NameTable?.Add("MenuAccelerator");
            AcceleratorRoot = Reader.NameTable?.Add("AcceleratorRoot");
            MenuRoot = Reader.NameTable?.Add("MenuRoot");
            Macro = Reader.NameTable?.Add("Macro");
            MenuMacro = Reader.NameTable?.Add("MenuMacro");
            MacroGroup = Reader.NameTable?.Add("MacroGroup");
            // Several names here come with a partner ending in Root, as WSESW and WSESWRoot do, so
            // a loader can test for the container element and for its items with separate fields.
            WSESW = Reader.NameTable?.Add("WSESW");
            WSESWRoot = Reader.NameTable?.Add("WSESWRoot");
            WSToolbar = Reader.NameTable?.Add("WSToolbar");
            WSToolbarRoot = Reader.NameTable?.Add("WSToolbarRoot");
            WSPop = Reader.NameTable?.Add("WSPop");
            WSPopRoot = Reader.NameTable?.Add("WSPopRoot");
            Workspace = Reader.NameTable?.Add("Workspace");
            WorkspaceConfig = Reader.NameTable?.Add("WorkspaceConfig");
            WorkspaceConfigRoot = Reader.NameTable?.Add("WorkspaceConfigRoot");
            WorkspaceRoot = Reader.NameTable?.Add("WorkspaceRoot");
            CommonItems = Reader.NameTable?.Add("CommonItems");
            CommonConfiguration = Reader.NameTable?.Add("CommonConfiguration");
            Time = Reader.NameTable?.Add("Time");
            Item = Reader.NameTable?.Add("");
            Date = Reader.NameTable?.Add("Date");
            MajorVersion = Reader.NameTable?.Add("MajorVersion");
            MinorVersion = Reader.NameTable?.Add("MinorVersion");
            IncrementalVersion = Reader.NameTable?.Add("IncrementalVersion");
            UserVersion = Reader.NameTable?.Add("UserVersion");
            UpdateVersion = Reader.NameTable?.Add("UpdateVersion");
            UpdateType = Reader.NameTable?.Add("UpdateType");
            UpdateSource = Reader.NameTable?.Add("UpdateSource");
            Label = Reader.NameTable?.Add("Label");
            AccelKeyCombo = Reader.NameTable?.Add("AccelKeyCombo");
            Image = Reader.NameTable?.Add("Image");
            XString = Reader.NameTable?.Add("XlateString");
            TBOrient = Reader.NameTable?.Add("ToolbarOrient");
            DockedFloatingIgnore = Reader.NameTable?.Add("DockedFloatingIgnoreToggle");
            YesNoIgnore = Reader.NameTable?.Add("YesNoIgnoreToggle");
            OnOffIgnore = Reader.NameTable?.Add("OnOffIgnoreToggle");
            MacroTypeName = Reader.NameTable?.Add("MacroType");
            AccelKeys = Reader.NameTable?.Add("AccelKeys");
            ControlTypeName = Reader.NameTable?.Add("ControlType");
            TBVisible = Reader.NameTable?.Add("ToolbarVisible");
            // UIDName, and further on PUIDName, MacroTypeName, ControlTypeName and
            // MenuMacroIDName, carry a Name suffix that their stored text does not have.
            UIDName = Reader.NameTable?.Add("UID");
            UserData = Reader.NameTable?.Add("UserData");
            PartialMenuFile = Reader.NameTable?.Add("PartialMenuFile");
            Display = Reader.NameTable?.Add("Display");
            MyWorkspace = Reader.NameTable?.Add("myWorkspace");
            // Inside this class an unqualified LocalName refers to this field, which holds the
            // text Name, whereas Reader.LocalName is the local name of the reader's current node;
            // mixing the two up changes what a comparison tests.
            LocalName = Reader.NameTable?.Add("Name");
            Xlate = Reader.NameTable?.Add("xlate");
            ScrollBars = Reader.NameTable?.Add("ScrollBars");
            ScreenMenus = Reader.NameTable?.Add("ScreenMenus");
            LayoutModelTabs = Reader.NameTable?.Add("LayoutModelTabs");
            Description = Reader.NameTable?.Add("Description");
            PUIDName = Reader.NameTable?.Add("pUID");
            RevisionLabel = Reader.NameTable?.Add("RevisionLabel");
            XVal = Reader.NameTable?.Add("xval");
            YVal = Reader.NameTable?.Add("yval");
            // The name table compares text case-sensitively, so rows here and Rows in Rows2 become
            // two separate entries, and an element spelled one way never matches the field for the
            // other.
            Rows1 = Reader.NameTable?.Add("rows");
            Dockrow = Reader.NameTable?.Add("dockrow");
            Dockcolumn = Reader.NameTable?.Add("dockcolumn");
            DockFloat = Reader.NameTable?.Add("DockFloat");
            OrientationType = Reader.NameTable?.Add("Orientation");
            AllowDock = Reader.NameTable?.Add("AllowDock");
            AutoHide = Reader.NameTable?.Add("AutoHide");
            UseTransparency = Reader.NameTable?.Add("UseTransparency");
            TransparencyAmount = Reader.NameTable?.Add("TransparencyAmount");
            Height = Reader.NameTable?.Add("Height");
            Width = Reader.NameTable?.Add("Width");
            Dockxval = Reader.NameTable?.Add("dockxval");
            Dockyval = Reader.NameTable?.Add("dockyval");
            Dockwidth = Reader.NameTable?.Add("dockwidth");
            Dockheight = Reader.NameTable?.Add("dockheight");
            DefaultGroup = Reader.NameTable?.Add("DefaultGroup");
            ClassName = Reader.NameTable?.Add("ClassName");
            CommandName = Reader.NameTable?.Add("CommandName");
            CommandPosition = Reader.NameTable?.Add("CommandPosition");
            Citizen = Reader.NameTable?.Add("Citizen");
            Type = Reader.NameTable?.Add("type");
            Command = Reader.NameTable?.Add("Command");
            HelpString = Reader.NameTable?.Add("HelpString");
            SmallImage = Reader.NameTable?.Add("SmallImage");
            LargeImage = Reader.NameTable?.Add("LargeImage");
            ResourceImage = Reader.NameTable?.Add("ResourceImage");
            MouseButtonRoot = Reader.NameTable?.Add("MouseButtonRoot");
            DigitizerButtonRoot = Reader.NameTable?.Add("DigitizerButtonRoot");
            // LSPFile1 is the field LoadMenuRootRElements checks for single LSPFile elements;
            // LSPFile2 further down is given the same text and so receives the same atomized
            // string.
            LSPFile1 = Reader.NameTable?.Add("LSPFile");
            KeyCombo = Reader.NameTable?.Add("KeyCombo");
            AccKeys = Reader.NameTable?.Add("accKeys");
            AccelChar = Reader.NameTable?.Add("AccelChar");
            VirtualChar = Reader.NameTable?.Add("VirtualChar");
            IsUseVirtual = Reader.NameTable?.Add("bUseVirtual");
            MenuMacroIDName = Reader.NameTable?.Add("MenuMacroID");
            Key = Reader.NameTable?.Add("Key");
            Code = Reader.NameTable?.Add("Code");
            KeyState = Reader.NameTable?.Add("KeyState");
            Alias = Reader.NameTable?.Add("Alias");
            BlankLine = Reader.NameTable?.Add("BlankLine");
            // Several of these texts start lowercase (hasDiesel, mnemonic, mnemonicIndex, diesel,
            // strDiesel, and bUseVirtual above), and because matching is by exact text, their
            // fields match only that spelling.
            HasDiesel = Reader.NameTable?.Add("hasDiesel");
            Mnemonic = Reader.NameTable?.Add("mnemonic");
            MnemonicIndex = Reader.NameTable?.Add("mnemonicIndex");
            Diesel = Reader.NameTable?.Add("diesel");
            IsSeparator = Reader.NameTable?.Add("IsSeparator");
            StrDiesel = Reader.NameTable?.Add("strDiesel");
            Control = Reader.NameTable?.Add("Control");
            UseOwnIcon = Reader.NameTable?.Add("UseOwnIcon");
            NameRef = Reader.NameTable?.Add("NameRef");
            MenuGrp = Reader.NameTable?.Add("MenuGrp");
            PTargetAlias = Reader.NameTable?.Add("pTargetAlias");
            FlyoutName = Reader.NameTable?.Add("FlyoutName");
            StartLine = Reader.NameTable?.Add("StartLine");
            DialogTitle = Reader.NameTable?.Add("DialogTitle");
            SlideLibrary = Reader.NameTable?.Add("SlideLibrary");
            SlideName = Reader.NameTable?.Add("SlideName");
            TabletArea = Reader.NameTable?.Add("TabletArea");
            Rows2 = Reader.NameTable?.Add("Rows");
            Columns = Reader.NameTable?.Add("Columns");
            PanelSetRoot = Reader.NameTable?.Add("PanelSetRoot");
            ToolPanel = Reader.NameTable?.Add("ToolPanel");
            // ModelLayoutIgnore holds StartOn. Nearby, RibbonContentRoot holds RibbonContent,
            // ToolPanelRef holds PanelItemRef and WSDefaultWorkspace holds DefaultWorkspace, so
            // comparisons with these fields look for those texts rather than the field names.
            ModelLayoutIgnore = Reader.NameTable?.Add("StartOn");
            ContextPopMenuRoot = Reader.NameTable?.Add("ContextPopMenuRoot");
            IsRowBreak = Reader.NameTable?.Add("IsRowBreak");
            DoubleClickRoot = Reader.NameTable?.Add("DoubleClickRoot");
            DoubleClickAction = Reader.NameTable?.Add("DoubleClickAction");
            DxfName = Reader.NameTable?.Add("DxfName");
            ToolPanelRoot = Reader.NameTable?.Add("ToolPanelRoot");
            Ribbon = Reader.NameTable?.Add("Ribbon");
            RibbonContentRoot = Reader.NameTable?.Add("RibbonContent");
            WSPanelRoot = Reader.NameTable?.Add("WSPanelRoot");
            WSRibbonRoot = Reader.NameTable?.Add("WSRibbonRoot");
            WSRibbonTabSourceReference = Reader.NameTable?.Add("WSRibbonTabSourceReference");
            WSRibbonPanelSourceReference = Reader.NameTable?.Add("WSRibbonPanelSourceReference");
            WSPanel = Reader.NameTable?.Add("WSPanel");
            WSDefaultWorkspace = Reader.NameTable?.Add("DefaultWorkspace");
            Script = Reader.NameTable?.Add("Script");
            DisplayName = Reader.NameTable?.Add("DisplayName");
            Loader = Reader.NameTable?.Add("Loader");
            PanelSet = Reader.NameTable?.Add("PanelSet");
            Panel = Reader.NameTable?.Add("Panel");
            ToolPanelRef = Reader.NameTable?.Add("PanelItemRef");
            DrawSeparator = Reader.NameTable?.Add("DrawSeparator");
            StatusBar = Reader.NameTable?.Add("StatusBar");
            NavigationBar = Reader.NameTable?.Add("NavigationBar");
            ToolTip = Reader.NameTable?.Add("ToolTip");
            // TTCommandName repeats the text of CommandName, so both fields refer to one name
            // table entry, and a node named CommandName matches whichever of the two a loader
            // tests.
            TTCommandName = Reader.NameTable?.Add("CommandName");
            TTCLICommand = Reader.NameTable?.Add("CLICommand");
            TTEnableHelp = Reader.NameTable?.Add("EnableHelp");
            TTHelpSource = Reader.NameTable?.Add("HelpSource");
            TTHelpTopic = Reader.NameTable?.Add("HelpTopic");
            TTBasicContent = Reader.NameTable?.Add("BasicContent");
            TTExtendedContent = Reader.NameTable?.Add("ExtendedContent");
            TTUriSource = Reader.NameTable?.Add("UriSource");
            TTSourceKey = Reader.NameTable?.Add("SourceKey");
            FileReferences = Reader.NameTable?.Add("FileReferences");
            ToolTipFileReferences = Reader.NameTable?.Add("ToolTipFileReferences");
            FileRefContentSources = Reader.NameTable?.Add("ContentSources");
            FileRefContentSource = Reader.NameTable?.Add("ContentSource");
            RolloverTooltipRoot = Reader.NameTable?.Add("RolloverTooltipRoot");
            QuickPropertiesRoot = Reader.NameTable?.Add("QuickPropertiesRoot");
            QuickObjectType = Reader.NameTable?.Add("QuickObjectType");
            QuickProperties = Reader.NameTable?.Add("QuickProperties");
            QuickObjectPropertyCategory = Reader.NameTable?.Add("QuickObjectPropertyCategory");
            QuickObjectProperty = Reader.NameTable?.Add("QuickObjectProperty");
            QuickClassName = Reader.NameTable?.Add("QuickClassName");
            Tags = Reader.NameTable?.Add("Tags");
            SubtypeGUID = Reader.NameTable?.Add("SubtypeGUID");
            HasSubtypes = Reader.NameTable?.Add("HasSubtypes");
            CustomType = Reader.NameTable?.Add("CustomType");
            Subtypes = Reader.NameTable?.Add("Subtypes");
            Dispid = Reader.NameTable?.Add("Dispid");
            Guid = Reader.NameTable?.Add("Guid");
            CompareByGuid = Reader.NameTable?.Add("CompareByGuid");
            CategoryId = Reader.NameTable?.Add("CategoryId");
            MenuBar = Reader.NameTable?.Add("MenuBar");
            TabId = Reader.NameTable?.Add("TabId");
            PanelId = Reader.NameTable?.Add("PanelId");
            ResizeStyle = Reader.NameTable?.Add("ResizeStyle");
            Show = Reader.NameTable?.Add("Show");
            RibbonRoot = Reader.NameTable?.Add("RibbonRoot");
            RibbonPanelSourceCollection = Reader.NameTable?.Add("RibbonPanelSourceCollection");
            RibbonTabSourceCollection = Reader.NameTable?.Add("RibbonTabSourceCollection");
            RibbonTabSelectors = Reader.NameTable?.Add("RibbonTabSelectors");
            RibbonTabSelector = Reader.NameTable?.Add("RibbonTabSelector");
            Title = Reader.NameTable?.Add("Title");
            RibbonCommandButton = Reader.NameTable?.Add("RibbonCommandButton");
            RibbonControl = Reader.NameTable?.Add("RibbonControl");
            Id = Reader.NameTable?.Add("Id");
            RibbonRow = Reader.NameTable?.Add("RibbonRow");
            RibbonRowPanel = Reader.NameTable?.Add("RibbonRowPanel");
            RibbonFoldPanel = Reader.NameTable?.Add("RibbonFoldPanel");
            Text = Reader.NameTable?.Add("Text");
            Size = Reader.NameTable?.Add("Size");
            ShowText = Reader.NameTable?.Add("ShowText");
            RibbonTabSource = Reader.NameTable?.Add("RibbonTabSource");
            RibbonPanelSourceReference = Reader.NameTable?.Add("RibbonPanelSourceReference");
            RibbonPanelSource = Reader.NameTable?.Add("RibbonPanelSource");
            RibbonSplitButton = Reader.NameTable?.Add("RibbonSplitButton");
            IsSplit = Reader.NameTable?.Add("IsSplit");
            IsSynchronizedWithCurrentItem = Reader.NameTable?.Add("IsSynchronizedWithCurrentItem");
            ListStyle = Reader.NameTable?.Add("ListStyle");
            ListImageSize = Reader.NameTable?.Add("ListImageSize");
            RibbonSeparator = Reader.NameTable?.Add("RibbonSeparator");
            RibbonPanelBreak = Reader.NameTable?.Add("RibbonPanelBreak");
            SeparatorStyle = Reader.NameTable?.Add("SeparatorStyle");
            IsCheckable = Reader.NameTable?.Add("IsCheckable");
            RibbonCommandToggleButton = Reader.NameTable?.Add("RibbonCommandToggleButton");
            RibbonToggleButton = Reader.NameTable?.Add("RibbonToggleButton");
            OnMacro = Reader.NameTable?.Add("OnMacro");
            OffMacro = Reader.NameTable?.Add("OffMacro");
            SystemVariable = Reader.NameTable?.Add("SystemVariable");
            OffCondition = Reader.NameTable?.Add("OffCondition");
            PanelSourceId = Reader.NameTable?.Add("PanelSourceId");
            // Dotted texts such as RibbonContent.MenuMacroId are stored whole, dot included. XML
            // local names may contain dots, so such a field matches only a node whose local name
            // carries the full dotted text.
            RibbonContent_MenuMacroId = Reader.NameTable?.Add("RibbonContent.MenuMacroId");
            ResourceImage_ImageResourceId = Reader.NameTable?.Add("ResourceImage.ImageResourceId");
            ResourceImage_LargeImageResourceId = Reader.NameTable?.Add("ResourceImage.LargeImageResourceId");
            ButtonStyle = Reader.NameTable?.Add("ButtonStyle");
            IsInSlideoutPanel = Reader.NameTable?.Add("IsInSlideoutPanel");
            SourceItemName = Reader.NameTable?.Add("SourceItemName");
            // The four RibbonCommandToggleButton dotted names exist alongside plain OnMacro,
            // OffMacro, SystemVariable and OffCondition entries above, so the plain and dotted
            // spellings are matched by different fields.
            RibbonCommandToggleButton_OffMacro = Reader.NameTable?.Add("RibbonCommandToggleButton.OffMacro");
            RibbonCommandToggleButton_OnMacro = Reader.NameTable?.Add("RibbonCommandToggleButton.OnMacro");
            RibbonCommandToggleButton_SystemVariable = Reader.NameTable?.Add("RibbonCommandToggleButton.SystemVariable");
            RibbonCommandToggleButton_OffCondition = Reader.NameTable?.Add("RibbonCommandToggleButton.OffCondition");
            ControlName = Reader.NameTable?.Add("ControlName");
            SystemVariableValue = Reader.NameTable?.Add("SystemVariableValue");
            SystemVariableName = Reader.NameTable?.Add("SystemVariableName");
            IsEnabledInModelSpace = Reader.NameTable?.Add("IsEnabledInModelSpace");
            IsEnabledInPaperSpace = Reader.NameTable?.Add("IsEnabledInPaperSpace");
            IsEnabledInBlockEditor = Reader.NameTable?.Add("IsEnabledInBlockEditor");
            RibbonSystemVariableDropDownButton = Reader.NameTable?.Add("RibbonSystemVariableDropDownButton");
            SystemVariableDropDownButton_SystemVariableValue = Reader.NameTable?.Add("SystemVariableDropDownButton.SystemVariableValue");
            SourceId = Reader.NameTable?.Add("SourceId");
            RibbonTabSet = Reader.NameTable?.Add("RibbonTabSet");
            RibbonTab = Reader.NameTable?.Add("RibbonTab");
            RibbonPanel = Reader.NameTable?.Add("RibbonPanel");
            MinWidth = Reader.NameTable?.Add("MinWidth");
            MaxWidth = Reader.NameTable?.Add("MaxWidth");
            MinHeight = Reader.NameTable?.Add("MinHeight");
            MaxHeight = Reader.NameTable?.Add("MaxHeight");
            ExtendedMinWidth = Reader.NameTable?.Add("ExtendedMinWidth");
            Rule = Reader.NameTable?.Add("Rule");
            Tabs = Reader.NameTable?.Add("Tabs");
            RibbonWorkspaceCollection = Reader.NameTable?.Add("RibbonWorkspaceCollection");
            RibbonWorkspace = Reader.NameTable?.Add("RibbonWorkspace");
            RibbonWorkspace_Tabs = Reader.NameTable?.Add("RibbonWorkspace.Tabs");
            RibbonWorkspaceTabCollection = Reader.NameTable?.Add("RibbonWorkspaceTabCollection");
            RibbonWorkspaceTab = Reader.NameTable?.Add("RibbonWorkspaceTab");
            IsVisibleInTab = Reader.NameTable?.Add("IsVisibleInTab");
            IsFloating = Reader.NameTable?.Add("IsFloating");
            RibbonWorkspace_ToolPaletteGroup = Reader.NameTable?.Add("RibbonWorkspace.ToolPaletteGroup");
            InitialFloatingLocation = Reader.NameTable?.Add("InitialFloatingLocation");
            AutoHideMode = Reader.NameTable?.Add("AutoHideMode");
            LockMode = Reader.NameTable?.Add("LockMode");
            ShowPanelTitleInHorizontalOrientation = Reader.NameTable?.Add("ShowPanelTitleInHorizontalOrientation");
            ShowPanelTitleInVerticalOrientation = Reader.NameTable?.Add("ShowPanelTitleInVerticalOrientation");
            IsActive = Reader.NameTable?.Add("IsActive");
            RibbonProperty_HiddenInEditor = Reader.NameTable?.Add("RibbonProperty.HiddenInEditor");
            HiddenInEditor = Reader.NameTable?.Add("HiddenInEditor");
            Module = Reader.NameTable?.Add("Module");
            WSQuickAccessToolbarRoot = Reader.NameTable?.Add("WSQuickAccessToolbarRoot");
            WSQuickAccessToolbarReference = Reader.NameTable?.Add("WSQuickAccessToolbarReference");
            QuickAccessToolbarRoot = Reader.NameTable?.Add("QuickAccessToolbarRoot");
            QuickAccessToolbar = Reader.NameTable?.Add("QuickAccessToolbar");
            ToolbarId = Reader.NameTable?.Add("ToolbarId");
            LSPFiles = Reader.NameTable?.Add("LSPFiles");
            LSPFile2 = Reader.NameTable?.Add("LSPFile");
            Behavior = Reader.NameTable?.Add("Behavior");
            RibbonDataBoundDropDown = Reader.NameTable?.Add("RibbonDataBoundDropDown");
            KeyTip = Reader.NameTable?.Add("KeyTip");
            DefaultDisplayType = Reader.NameTable?.Add("DefaultDisplay");
            RibbonButton = Reader.NameTable?.Add("RibbonButton");
            RibbonGalleryControl = Reader.NameTable?.Add("RibbonGalleryControl");
            DisplayMode = Reader.NameTable?.Add("DisplayMode");
            DisplayType = Reader.NameTable?.Add("DisplayType");
            HelpId = Reader.NameTable?.Add("HelpId");
            QuickAccessToolbarItems = Reader.NameTable?.Add("QuickAccessToolbarItems");
            QuickAccessToolbarItem = Reader.NameTable?.Add("QuickAccessToolbarItem");
            ToolPaletteGroup = Reader.NameTable?.Add("ToolPaletteGroup");
            RibbonControlBase = Reader.NameTable?.Add("RibbonControlBase");
            // CommandId holds CommandID with a capital D; because of case-sensitive matching, it
            // differs from the spelling used by other Id names such as TabId, PanelId and HelpId.
            CommandId = Reader.NameTable?.Add("CommandID");
            CommandType = Reader.NameTable?.Add("CommandType");
            Grouping = Reader.NameTable?.Add("Grouping");
            GroupName = Reader.NameTable?.Add("GroupName");
            DialogBoxLauncher = Reader.NameTable?.Add("DialogBoxLauncher");
            QuickAccessToolbarStandardItem = Reader.NameTable?.Add("QuickAccessToolbarStandardItem");
            TooltipTitle = Reader.NameTable?.Add("TooltipTitle");
            FloatingGroup = Reader.NameTable?.Add("FloatingGroup");
            FloatingOrder = Reader.NameTable?.Add("FloatingOrder");
            FloatingOrientation = Reader.NameTable?.Add("FloatingOrientation");
            WorkspaceBehavior = Reader.NameTable?.Add("WorkspaceBehavior");
            ResizePriority = Reader.NameTable?.Add("ResizePriority");
            TopJustify = Reader.NameTable?.Add("TopJustify");
            DefaultSize = Reader.NameTable?.Add("DefaultSize");
            MinimumSize = Reader.NameTable?.Add("MinimumSize");
            MaximumSize = Reader.NameTable?.Add("MaximumSize");
            PanelResizeOrder = Reader.NameTable?.Add("PanelResizeOrder");
            AnchorPosition = Reader.NameTable?.Add("AnchorPosition");
            // Each entry stands alone, so a new name needs only one more assignment of this form
            // plus the field that stores it.
            FloatingAutoHideMode = Reader.NameTable?.Add("FloatingAutoHideMode");
        }

        #region Methods

        #region LoadGenericRootElement
        /// <summary>
        /// Reads the element the reader is positioned on and fills the matching part of obj. A
        /// CustSection goes into obj itself, a WorkspaceRoot into obj.Workspaces, a MenuGroup into
        /// obj.MenuGroup, and any other element into obj.MenuGroup through LoadMenuRootRElements.
        /// One element is handled per call.
        /// </summary>
        public void LoadGenericRootElementHandler(CustomizationSection obj)
        {
            // MoveToContent skips whitespace, comments, processing instructions and the XML
            // declaration, so a call made at the start of a file lands on the first element rather
            // than on the prolog.
            Reader.MoveToContent();
            // After MoveToContent the node can still be text, an end tag or the end of input. Such
            // a node goes to UnknownNode with no target object, and nothing is loaded.
            if (Reader.NodeType != System.Xml.XmlNodeType.Element)
            {
                this.UnknownNode(null);
                return;
            }

            // The flags array is new on each call, so every root type starts out as not yet
            // loaded; LoadMenuRootRElements sets one index per root type it loads. Because the
            // array is local, a root repeated in a later call of this method is not detected.
            bool[] arrParams = new bool[20];

            // Example: for a reader on a CustSection element, the first branch wins and
            // LoadCustSection reads it into obj. For a ToolbarRoot element, none of the three
            // names match, so the last branch hands it to LoadMenuRootRElements, which loads it
            // into obj.MenuGroup.Toolbars and sets flag 6.
            if (Reader.LocalName == CustSection)
            {
                this.LoadCustSection(obj, false, true);
            }
            else if (Reader.LocalName == WorkspaceRoot)
            {
                this.LoadWorkspaceRoot(obj.Workspaces, false, true);
            }
            else if (Reader.LocalName == MenuGroup)
            {
                this.LoadMenuGroup(obj.MenuGroup, false, true);
            }
            else
            {
                // Any element that is not one of the three named roots is treated as a child root
                // of a menu group; names that do not match there either end in UnknownNode inside
                // that method.
                this.LoadMenuRootRElements(obj.MenuGroup, false, true, ref arrParams);
            }

        }

        /// <summary>
        /// Loads one menu-group child root from the current element into the collection of
        /// dbMenuGroup that matches its name. arrParams is shared by reference with the caller and
        /// marks each root type as loaded. A flagged branch runs only while its flag is false and
        /// sets the flag after loading. Within one array's lifetime, a second element of the same
        /// type therefore skips its branch, matches no later branch and reaches UnknownNode.
        /// </summary>
        private void LoadMenuRootRElements(MenuGroup dbMenuGroup, bool bCanNull, bool bCheckXsi, ref bool[] arrParams)
        {
            // This check keeps a node that is not an element from being matched by name; such a
            // node goes to UnknownNode together with the group, and nothing is read.
            if (Reader.NodeType != System.Xml.XmlNodeType.Element)
            {
                this.UnknownNode(dbMenuGroup);
                return;
            }
            // Flag 1 guards AcceleratorRoot, and the flagged branches below follow the same
            // test-then-set pattern, each with its own index.
            if ((!arrParams[1] && Reader.LocalName == AcceleratorRoot))
            {
                this.LoadAcceleratorRoot(false, true, dbMenuGroup.Accelerators);
                arrParams[1] = true;
            }
            else if ((!arrParams[2] && Reader.LocalName == OverrideRoot))
            {
                this.LoadOverrideRoot(false, true, dbMenuGroup.TemporaryOverrides);
                arrParams[2] = true;
            }
            else if ((!arrParams[3] && Reader.LocalName == MouseButtonRoot))
            {
                // Mouse and digitizer buttons share LoadButtonRoot. Only the ButtonType argument,
                // the target collection and the flag (3 or 4) keep the two apart.
                this.LoadButtonRoot(false, true, CuiSerializationReader.ButtonType.MouseButton, dbMenuGroup.MouseButtons);
                arrParams[3] = true;
            }
            else if ((!arrParams[4] && Reader.LocalName == DigitizerButtonRoot))
            {
                this.LoadButtonRoot(false, true, CuiSerializationReader.ButtonType.DigitizerButton, dbMenuGroup.DigitizerButtons);
                arrParams[4] = true;
            }
            else if ((!arrParams[5] && Reader.LocalName == PopMenuRoot))
            {
                this.LoadPopMenuRoot(false, true, dbMenuGroup.PopMenus);
                arrParams[5] = true;
            }
            else if (Reader.LocalName == ContextPopMenuRoot)
            {
                // ContextPopMenuRoot has no flag, so every occurrence is loaded, into the same
                // PopMenus collection that the flagged PopMenuRoot branch above fills.
                this.LoadPopMenuRoot(false, true, dbMenuGroup.PopMenus);
            }
            else if (!arrParams[6] && Reader.LocalName == ToolbarRoot)
            {
                this.LoadToolbarRoot(false, true, dbMenuGroup.Toolbars);
                arrParams[6] = true;
            }
            else if ((!arrParams[7] && Reader.LocalName == ScreenMenuRoot))
            {
                // Screen, image and tablet menu roots use flags 7, 8 and 9 respectively, and each
                // loads into its own collection of the group.
                this.LoadScreenMenuRoot(false, true, dbMenuGroup.ScreenMenus);
                arrParams[7] = true;
            }
            else if ((!arrParams[8] && Reader.LocalName == ImageMenuRoot))
            {
                this.LoadImageMenuRoot(false, true, dbMenuGroup.ImageMenus);
                arrParams[8] = true;
            }
            else if ((!arrParams[9] && Reader.LocalName == TabletMenuRoot))
            {
                this.LoadTabletMenuRoot(false, true, dbMenuGroup.TabletMenus);
                arrParams[9] = true;
            }
            else if (Reader.LocalName == LSPFile1)
            {
                // A single LSPFile element has no flag, so each occurrence adds one entry.
                // ReadElementString returns the element's text and moves the reader past its end
                // tag, so the file name is consumed here without a separate loader. An LSPFile
                // element with child elements makes it throw.
                dbMenuGroup.LspFiles.Add(Reader.ReadElementString());
            }
            else if ((!arrParams[10] && Reader.LocalName == DoubleClickRoot))
            {
                // DoubleClickRoot, ToolPanelRoot and PanelSetRoot use flags 10, 11 and 12 and fill
                // the DoubleClickActions, ToolPanels and PanelSets collections.
                this.LoadDoubleClickRoot(false, true, dbMenuGroup.DoubleClickActions);
                arrParams[10] = true;
            }
            else if ((!arrParams[11] && Reader.LocalName == ToolPanelRoot))
            {
                this.LoadToolPanelRoot(false, true, dbMenuGroup.ToolPanels);
                arrParams[11] = true;
            }
            else if ((!arrParams[12] && Reader.LocalName == PanelSetRoot))
            {
                this.LoadPanelSetRoot(false, true, dbMenuGroup.PanelSets);
                arrParams[12] = true;
            }
            else if ((!arrParams[13] && Reader.LocalName == QuickPropertiesRoot))
            {
                // QuickPropertiesRoot and RolloverTooltipRoot are read by the same loader. Only
                // the target list differs: QuickPropertiesObjectTypes here and
                // RolloverTooltipObjectTypes in the next branch, with flags 13 and 14.
                this.LoadQuickPropertiesRoot(false, true, dbMenuGroup.QuickPropertiesObjectTypes);
                arrParams[13] = true;
            }
            else if ((!arrParams[14] && Reader.LocalName == RolloverTooltipRoot))
            {
                this.LoadQuickPropertiesRoot(false, true, dbMenuGroup.RolloverTooltipObjectTypes);
                arrParams[14] = true;
            }
            else if ((!arrParams[16] && Reader.LocalName == RibbonRoot))
            {
                // RibbonRoot, flag 16, is tested before the Ribbon element, flag 15, and
                // LoadLegacyRibbon reads the Ribbon form. Both fill dbMenuGroup.RibbonRoot, and
                // since their flags are separate, one of each can load into the same RibbonRoot.
                this.LoadRibbonRoot(false, true, dbMenuGroup.RibbonRoot);
                arrParams[16] = true;
            }
            else if ((!arrParams[15] && Reader.LocalName == Ribbon))
            {
                this.LoadLegacyRibbon(false, true, dbMenuGroup.RibbonRoot);
                arrParams[15] = true;
            }
            else if ((!arrParams[18] && Reader.LocalName == QuickAccessToolbarRoot))
            {
                // Unlike the other loaders here, LoadQuickAccessToolbarRoot receives the whole
                // menu group rather than one of its collections.
                this.LoadQuickAccessToolbarRoot(false, true, dbMenuGroup);
                arrParams[18] = true;
            }
            else if ((!arrParams[19] && Reader.LocalName == LSPFiles))
            {
                // The LSPFiles wrapper loads into the same LspFiles list as the single LSPFile
                // branch above, so both forms add to one list; the wrapper is flagged at 19, the
                // single form is not.
                this.LoadLSPFiles(false, true, dbMenuGroup.LspFiles);
                arrParams[19] = true;
            }
            else
            {
                // Reached for an element name that matches no branch, and for a second element of
                // a root type already flagged; the group goes along with the node to UnknownNode.
                this.UnknownNode(dbMenuGroup);
            }
        }
        #endregion
        #endregion
    }
}
