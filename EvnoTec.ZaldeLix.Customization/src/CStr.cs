/*
 * Gathers the shared vocabulary of the customization library: CStr holds the XML element and
 * attribute names and the ".cui" file names as string constants, and the rest of the file declares
 * enums, host-service interfaces and event delegate types. Most enums carry [XmlType] and a
 * System.ComponentModel Description attribute on each member. Most of those Description strings
 * begin with "IDS_", while MacroType's are plain words. The interfaces only declare members, so
 * every behaviour behind them comes from whatever class implements them. Nothing here holds state,
 * and no call order is needed.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Being internal static with only const members, CStr is reachable just inside this assembly
    /// and is never instantiated. Each constant is inlined at its point of use, so changing one
    /// value changes every name built from it at once.
    /// </summary>
    internal static class CStr
    {
        #region Element Name

        /// <summary>
        /// Each constant in this region is named C_ plus its exact value, for example C_CustSection
        /// is "CustSection". XML names are case-sensitive, so the value must keep its case, not
        /// just its spelling.
        /// </summary>
        internal const String C_CustSection = "CustSection";
        internal const String C_WorkspaceRoot = "WorkspaceRoot";
        internal const String C_MenuGroup = "MenuGroup";
        internal const String C_AcceleratorRoot = "AcceleratorRoot";
        internal const String C_OverrideRoot = "OverrideRoot";
        internal const String C_MouseButtonRoot = "MouseButtonRoot";
        internal const String C_PopMenuRoot = "PopMenuRoot";
        internal const String C_ContextPopMenuRoot = "ContextPopMenuRoot";
        internal const String C_ToolbarRoot = "ToolbarRoot";
        internal const String C_DoubleClickRoot = "DoubleClickRoot";
        internal const String C_QuickPropertiesRoot = "QuickPropertiesRoot";
        internal const String C_RolloverTooltipRoot = "RolloverTooltipRoot";
        internal const String C_RibbonRoot = "RibbonRoot";
        internal const String C_QuickAccessToolbarRoot = "QuickAccessToolbarRoot";
        internal const String C_ToolPanelRoot = "ToolPanelRoot";
        internal const String C_PanelSetRoot = "PanelSetRoot";
        internal const String C_ScreenMenuRoot = "ScreenMenuRoot";
        internal const String C_ImageMenuRoot = "ImageMenuRoot";
        internal const String C_TabletMenuRoot = "TabletMenuRoot";
        internal const String C_DigitizerButtonRoot = "DigitizerButtonRoot";

        /// <summary>
        /// This group lists header, version and file-reference names. C_Header here is "Header",
        /// while the File Name region's Header is "Header.cui".
        /// </summary>
        internal const String C_LSPFiles = "LSPFiles";
        internal const String C_FileVersion = "FileVersion";
        internal const String C_Header = "Header";
        internal const String C_MajorVersion = "MajorVersion";
        internal const String C_MinorVersion = "MinorVersion";
        internal const String C_UserVersion = "UserVersion";
        internal const String C_UpdateVersion = "UpdateVersion";
        internal const String C_UpdateType = "UpdateType";
        internal const String C_UpdateSource = "UpdateSource";
        internal const String C_IncrementalVersion = "IncrementalVersion";
        internal const String C_FileReferences = "FileReferences";
        internal const String C_CommonConfiguration = "CommonConfiguration";
        internal const String C_ToolTipFileReferences = "ToolTipFileReferences";
        internal const String C_ContentSources = "ContentSources";
        internal const String C_ContentSource = "ContentSource";

        /// <summary>
        /// C_ModifiedRev and C_Revision are separate strings. One does not stand in for the other.
        /// </summary>
        internal const String C_CommonItems = "CommonItems";
        internal const String C_Revision = "Revision";
        internal const String C_ModifiedRev = "ModifiedRev";
        internal const String C_PartialMenuFile = "PartialMenuFile";

        /// <summary>
        /// This group lists workspace and display names. C_myWorkspace keeps its lowercase "my"
        /// prefix in both the constant name and the value.
        /// </summary>
        internal const String C_WorkspaceConfigRoot = "WorkspaceConfigRoot";
        internal const String C_Workspace = "Workspace";
        internal const String C_WorkspaceConfig = "WorkspaceConfig";
        internal const String C_Display = "Display";
        internal const String C_myWorkspace = "myWorkspace";
        internal const String C_UID = "UID";
        internal const String C_Name = "Name";
        /// <summary>
        /// C_xlate is used exactly as the lowercase string "xlate". It is a different value from
        /// C_XlateStringRef and C_XlateString further down.
        /// </summary>
        internal const String C_xlate = "xlate";
        internal const String C_StartOn = "StartOn";
        internal const String C_ScrollBars = "ScrollBars";
        internal const String C_ScreenMenus = "ScreenMenus";
        internal const String C_StatusBar = "StatusBar";
        internal const String C_NavigationBar = "NavigationBar";
        internal const String C_MenuBar = "MenuBar";
        internal const String C_LayoutModelTabs = "LayoutModelTabs";
        internal const String C_DefaultWorkspace = "DefaultWorkspace";
        internal const String C_Script = "Script";
        internal const String C_Description = "Description";

        /// <summary>
        /// These five root names all use the "WS" prefix. Each one pairs with a singular name
        /// declared later, for example C_WSToolbarRoot with C_WSToolbar.
        /// </summary>
        internal const String C_WSPopRoot = "WSPopRoot";
        internal const String C_WSToolbarRoot = "WSToolbarRoot";
        internal const String C_WSQuickAccessToolbarRoot = "WSQuickAccessToolbarRoot";
        internal const String C_WSESWRoot = "WSESWRoot";
        internal const String C_WSRibbonRoot = "WSRibbonRoot";

        internal const String C_WSPop = "WSPop";
        /// <summary>
        /// C_pUID ("pUID") and C_UID ("UID") differ only by the leading "p". A lookup written with
        /// one will not match the other.
        /// </summary>
        internal const String C_pUID = "pUID";
        internal const String C_RevisionLabel = "RevisionLabel";

        internal const String C_WSToolbar = "WSToolbar";
        internal const String C_ToolbarOrient = "ToolbarOrient";
        /// <summary>
        /// C_xval, C_yval, C_rows, C_dockrow and C_dockcolumn are lowercase values. C_rows ("rows")
        /// and C_Rows ("Rows", in the tablet menu group) are therefore two distinct names despite
        /// the same spelling.
        /// </summary>
        internal const String C_xval = "xval";
        internal const String C_yval = "yval";
        internal const String C_rows = "rows";
        internal const String C_dockrow = "dockrow";
        internal const String C_dockcolumn = "dockcolumn";

        /// <summary>
        /// The WSESW group adds docking and floating geometry. It has lowercase dock* names
        /// (dockxval, dockyval, dockheight, dockwidth) next to capitalised Height and Width, and
        /// those are separate strings.
        /// </summary>
        internal const String C_WSESW = "WSESW";
        internal const String C_DockFloat = "DockFloat";
        internal const String C_AnchorPosition = "AnchorPosition";
        internal const String C_Orientation = "Orientation";
        internal const String C_AllowDock = "AllowDock";
        internal const String C_AutoHide = "AutoHide";
        internal const String C_UseTransparency = "UseTransparency";
        internal const String C_TransparencyAmount = "TransparencyAmount";
        internal const String C_Height = "Height";
        internal const String C_Width = "Width";
        internal const String C_dockxval = "dockxval";
        internal const String C_dockyval = "dockyval";
        internal const String C_dockheight = "dockheight";
        internal const String C_dockwidth = "dockwidth";

        internal const String C_DefaultGroup = "DefaultGroup";

        /// <summary>
        /// This group names command-related entries: class, command, position, display name, macro
        /// group and menu root.
        /// </summary>
        internal const String C_ClassName = "ClassName";
        internal const String C_CommandName = "CommandName";
        internal const String C_CommandPosition = "CommandPosition";
        internal const String C_DisplayName = "DisplayName";
        internal const String C_MacroGroup = "MacroGroup";
        internal const String C_MenuRoot = "MenuRoot";

        /// <summary>
        /// This group holds the macro names. C_Macro ("Macro"), C_MenuMacro ("MenuMacro") and
        /// C_MacroRef ("MacroRef") are three different strings.
        /// </summary>
        internal const String C_Citizen = "Citizen";
        internal const String C_MenuMacro = "MenuMacro";
        internal const String C_UserData = "UserData";
        internal const String C_Macro = "Macro";
        internal const String C_type = "type";
        internal const String C_Tags = "Tags";
        internal const String C_Command = "Command";
        internal const String C_HelpString = "HelpString";
        internal const String C_SmallImage = "SmallImage";
        internal const String C_LargeImage = "LargeImage";
        internal const String C_CLICommand = "CLICommand";
        internal const String C_ToolTip = "ToolTip";
        internal const String C_EnableHelp = "EnableHelp";
        internal const String C_HelpSource = "HelpSource";
        internal const String C_HelpTopic = "HelpTopic";

        /// <summary>
        /// C_BasicContent and C_ExtendedContent are followed by the content-source and LSP names.
        /// </summary>
        internal const String C_BasicContent = "BasicContent";
        internal const String C_ExtendedContent = "ExtendedContent";
        internal const String C_UriSource = "UriSource";
        internal const String C_SourceKey = "SourceKey";
        internal const String C_LSPFile = "LSPFile";
        internal const String C_MenuAccelerator = "MenuAccelerator";
        internal const String C_Accelerator = "Accelerator";
        internal const String C_KeyCombo = "KeyCombo";
        /// <summary>
        /// C_accKeys ("accKeys") is a different string from C_AccelKeys ("AccelKeys") and from
        /// C_AccelKeyCombo further down. Each must be used where its exact spelling is expected.
        /// </summary>
        internal const String C_accKeys = "accKeys";
        internal const String C_AccelChar = "AccelChar";
        internal const String C_VirtualChar = "VirtualChar";
        /// <summary>
        /// C_bUseVirtual keeps its lowercase "b" prefix in the value itself, as "bUseVirtual".
        /// </summary>
        internal const String C_bUseVirtual = "bUseVirtual";
        internal const String C_MenuItem = "MenuItem";
        internal const String C_MacroRef = "MacroRef";
        internal const String C_MenuMacroID = "MenuMacroID";
        internal const String C_Override = "Override";
        internal const String C_Key = "Key";
        internal const String C_OverrideItem = "OverrideItem";
        internal const String C_Code = "Code";
        internal const String C_KeyState = "KeyState";

        /// <summary>
        /// This group names the mouse and digitizer button entries: group, alias, item and blank
        /// line.
        /// </summary>
        internal const String C_ButtonGroup = "ButtonGroup";
        internal const String C_Alias = "Alias";
        internal const String C_ButtonItem = "ButtonItem";
        internal const String C_BlankLine = "BlankLine";

        internal const String C_PopMenu = "PopMenu";
        /// <summary>
        /// C_hasDiesel ("hasDiesel"), C_diesel ("diesel") and C_strDiesel ("strDiesel") are three
        /// separate lowercase-leading strings.
        /// </summary>
        internal const String C_hasDiesel = "hasDiesel";
        internal const String C_PopMenuItem = "PopMenuItem";
        internal const String C_PopMenuRef = "PopMenuRef";
        internal const String C_IsSeparator = "IsSeparator";
        internal const String C_Loader = "Loader";

        internal const String C_NameRef = "NameRef";

        /// <summary>
        /// This group names the tool panel and panel set entries, including C_PanelItemRef.
        /// </summary>
        internal const String C_ToolPanel = "ToolPanel";
        internal const String C_PanelSet = "PanelSet";
        internal const String C_Panel = "Panel";
        internal const String C_PanelItemRef = "PanelItemRef";

        /// <summary>
        /// In the toolbar group, C_pTargetAlias keeps its lowercase "p" prefix, and
        /// C_ToolbarVisible is separate from C_Show and C_Display.
        /// </summary>
        internal const String C_ToolbarFlyout = "ToolbarFlyout";
        internal const String C_ToolbarButton = "ToolbarButton";
        internal const String C_ToolbarControl = "ToolbarControl";
        internal const String C_Toolbar = "Toolbar";
        internal const String C_ToolbarVisible = "ToolbarVisible";
        internal const String C_Control = "Control";
        internal const String C_UseOwnIcon = "UseOwnIcon";
        internal const String C_pTargetAlias = "pTargetAlias";
        internal const String C_FlyoutName = "FlyoutName";
        internal const String C_IsRowBreak = "IsRowBreak";
        internal const String C_DrawSeparator = "DrawSeparator";

        /// <summary>
        /// This group names the screen menu, image menu and tablet menu entries. C_Rows and
        /// C_Columns here are capitalised.
        /// </summary>
        internal const String C_ScreenMenu = "ScreenMenu";
        internal const String C_StartLine = "StartLine";
        internal const String C_ScreenMenuItem = "ScreenMenuItem";

        internal const String C_ImageMenu = "ImageMenu";
        internal const String C_DialogTitle = "DialogTitle";
        internal const String C_ImageMenuItem = "ImageMenuItem";

        internal const String C_SlideLibrary = "SlideLibrary";
        internal const String C_SlideName = "SlideName";

        internal const String C_TabletMenu = "TabletMenu";
        internal const String C_TabletArea = "TabletArea";
        internal const String C_Rows = "Rows";
        internal const String C_Columns = "Columns";
        internal const String C_TabletMenuItem = "TabletMenuItem";

        internal const String C_DoubleClickAction = "DoubleClickAction";
        internal const String C_DxfName = "DxfName";

        /// <summary>
        /// The Quick Properties group distinguishes C_Guid ("Guid") from C_SubtypeGUID
        /// ("SubtypeGUID") and C_CompareByGuid by exact case.
        /// </summary>
        internal const String C_QuickObjectType = "QuickObjectType";
        internal const String C_SubtypeGUID = "SubtypeGUID";
        internal const String C_HasSubtypes = "HasSubtypes";
        internal const String C_CustomType = "CustomType";
        internal const String C_QuickClassName = "QuickClassName";
        internal const String C_QuickProperties = "QuickProperties";
        internal const String C_Subtypes = "Subtypes";
        internal const String C_QuickObjectProperty = "QuickObjectProperty";
        internal const String C_QuickObjectPropertyCategory = "QuickObjectPropertyCategory";
        internal const String C_Dispid = "Dispid";
        internal const String C_Guid = "Guid";
        internal const String C_CompareByGuid = "CompareByGuid";
        internal const String C_CategoryId = "CategoryId";

        internal const String C_QuickAccessToolbar = "QuickAccessToolbar";
        internal const String C_WSQuickAccessToolbarReference = "WSQuickAccessToolbarReference";
        internal const String C_ToolbarId = "ToolbarId";

        internal const String C_AutoHideMode = "AutoHideMode";

        internal const String C_LockMode = "LockMode";
        internal const String C_ShowPanelTitleInHorizontalOrientation = "ShowPanelTitleInHorizontalOrientation";
        internal const String C_ShowPanelTitleInVerticalOrientation = "ShowPanelTitleInVerticalOrientation";

        /// <summary>
        /// Both C_ID_WSRTSREF and C_ID_WSRPSREF (in the next group) have a value equal to their
        /// upper-case suffix after "C_". An example is "ID_WSRTSREF".
        /// </summary>
        internal const String C_WSRibbonTabSourceReference = "WSRibbonTabSourceReference";
        internal const String C_TabId = "TabId";
        internal const String C_Show = "Show";
        internal const String C_IsActive = "IsActive";
        internal const String C_ID_WSRTSREF = "ID_WSRTSREF";

        internal const String C_ToolPaletteGroup = "ToolPaletteGroup";

        internal const String C_WSRibbonPanelSourceReference = "WSRibbonPanelSourceReference";
        internal const String C_PanelId = "PanelId";
        internal const String C_FloatingGroup = "FloatingGroup";
        internal const String C_FloatingOrder = "FloatingOrder";
        internal const String C_FloatingOrientation = "FloatingOrientation";
        internal const String C_PanelResizeOrder = "PanelResizeOrder";
        internal const String C_FloatingAutoHideMode = "FloatingAutoHideMode";
        internal const String C_ID_WSRPSREF = "ID_WSRPSREF";

        /// <summary>
        /// This group holds the ribbon collection and element names. It includes
        /// C_RibbonControlBase and C_QuickAccessToolbarStandardItem, which sit beside the ribbon
        /// control names.
        /// </summary>
        internal const String C_RibbonPanelSourceCollection = "RibbonPanelSourceCollection";
        internal const String C_RibbonTabSourceCollection = "RibbonTabSourceCollection";

        internal const String C_RibbonTabSelectors = "RibbonTabSelectors";
        internal const String C_RibbonPanelSource = "RibbonPanelSource";
        internal const String C_RibbonTabSource = "RibbonTabSource";
        internal const String C_RibbonTabSelector = "RibbonTabSelector";
        internal const String C_RibbonButton = "RibbonButton";
        internal const String C_RibbonToggleButton = "RibbonToggleButton";
        internal const String C_RibbonCommandButton = "RibbonCommandButton";
        internal const String C_RibbonSeparator = "RibbonSeparator";
        internal const String C_RibbonGalleryControl = "RibbonGalleryControl";
        internal const String C_RibbonControl = "RibbonControl";
        internal const String C_RibbonRow = "RibbonRow";
        internal const String C_RibbonFoldPanel = "RibbonFoldPanel";
        internal const String C_RibbonRowPanel = "RibbonRowPanel";
        internal const String C_RibbonDataBoundDropDown = "RibbonDataBoundDropDown";
        internal const String C_RibbonSplitButton = "RibbonSplitButton";
        internal const String C_RibbonPanelBreak = "RibbonPanelBreak";
        internal const String C_QuickAccessToolbarStandardItem = "QuickAccessToolbarStandardItem";
        internal const String C_RibbonControlBase = "RibbonControlBase";

        internal const String C_Text = "Text";
        internal const String C_HiddenInEditor = "HiddenInEditor";
        internal const String C_KeyTip = "KeyTip";
        internal const String C_DialogBoxLauncher = "DialogBoxLauncher";

        internal const String C_CommandID = "CommandID";
        internal const String C_CommandType = "CommandType";
        internal const String C_DefaultDisplay = "DefaultDisplay";
        internal const String C_WorkspaceBehavior = "WorkspaceBehavior";
        internal const String C_DisplayType = "DisplayType";

        internal const String C_RibbonPanelSourceReference = "RibbonPanelSourceReference";
        internal const String C_Rule = "Rule";

        internal const String C_Tabs = "Tabs";
        internal const String C_ResizeStyle = "ResizeStyle";
        /// <summary>
        /// C_Id ("Id"), C_UID ("UID"), C_TabId and C_PanelId are all separate strings. Matching is
        /// exact, so "Id" never matches "ID" or "UID".
        /// </summary>
        internal const String C_Id = "Id";
        internal const String C_SeparatorStyle = "SeparatorStyle";
        internal const String C_ButtonStyle = "ButtonStyle";
        internal const String C_GroupName = "GroupName";
        internal const String C_TooltipTitle = "TooltipTitle";

        internal const String C_MinWidth = "MinWidth";
        internal const String C_MaxWidth = "MaxWidth";
        internal const String C_DisplayMode = "DisplayMode";

        internal const String C_ResizePriority = "ResizePriority";
        internal const String C_TopJustify = "TopJustify";

        internal const String C_DefaultSize = "DefaultSize";
        internal const String C_MaximumSize = "MaximumSize";
        internal const String C_MinimumSize = "MinimumSize";
        internal const String C_Behavior = "Behavior";
        internal const String C_ListStyle = "ListStyle";

        internal const String C_Grouping = "Grouping";

        /// <summary>
        /// C_QuariRaElement is taken as the literal "QuariRaElement". No other constant here shares
        /// its value.
        /// </summary>
        internal const String C_QuariRaElement = "QuariRaElement";
        internal const String C_XlateStringRef = "XlateStringRef";

        internal const String C_ButtonRoot = "ButtonRoot";
        internal const String C_OverrideKey = "OverrideKey";
        internal const String C_Time = "Time";
        internal const String C_Date = "Date";
        internal const String C_Label = "Label";
        internal const String C_AccelKeyCombo = "AccelKeyCombo";
        internal const String C_Image = "Image";
        internal const String C_XlateString = "XlateString";

        /// <summary>
        /// These four values spell the names of types declared in this file:
        /// DockedFloatingIgnoreToggle, OnOffIgnoreToggle, MacroType and ControlType.
        /// C_YesNoIgnoreToggle names a type declared outside this file.
        /// </summary>
        internal const String C_DockedFloatingIgnoreToggle = "DockedFloatingIgnoreToggle";
        internal const String C_YesNoIgnoreToggle = "YesNoIgnoreToggle";
        internal const String C_OnOffIgnoreToggle = "OnOffIgnoreToggle";
        internal const String C_MacroType = "MacroType";
        internal const String C_AccelKeys = "AccelKeys";
        internal const String C_ControlType = "ControlType";
        internal const String C_ResourceImage = "ResourceImage";

        internal const String C_mnemonic = "mnemonic";
        internal const String C_mnemonicIndex = "mnemonicIndex";
        internal const String C_diesel = "diesel";
        internal const String C_strDiesel = "strDiesel";
        internal const String C_MenuGrp = "MenuGrp";

        internal const String C_Ribbon = "Ribbon";
        internal const String C_RibbonContent = "RibbonContent";

        /// <summary>
        /// The WSPanel group adds C_Title, which is separate from C_TooltipTitle and C_DialogTitle.
        /// </summary>
        internal const String C_WSPanelRoot = "WSPanelRoot";
        internal const String C_WSPanel = "WSPanel";
        internal const String C_Title = "Title";

        internal const String C_Size = "Size";
        internal const String C_ShowText = "ShowText";
        internal const String C_IsSplit = "IsSplit";
        internal const String C_IsSynchronizedWithCurrentItem = "IsSynchronizedWithCurrentItem";
        internal const String C_ListImageSize = "ListImageSize";
        internal const String C_IsCheckable = "IsCheckable";

        internal const String C_RibbonCommandToggleButton = "RibbonCommandToggleButton";
        internal const String C_OnMacro = "OnMacro";
        internal const String C_OffMacro = "OffMacro";
        internal const String C_SystemVariable = "SystemVariable";
        internal const String C_OffCondition = "OffCondition";

        /// <summary>
        /// This group holds the names for ribbon control references and system-variable conditions.
        /// These include model space, paper space and block editor enablement flags.
        /// </summary>
        internal const String C_PanelSourceId = "PanelSourceId";
        internal const String C_IsInSlideoutPanel = "IsInSlideoutPanel";
        internal const String C_SourceItemName = "SourceItemName";
        internal const String C_ControlName = "ControlName";
        internal const String C_SystemVariableValue = "SystemVariableValue";
        internal const String C_SystemVariableName = "SystemVariableName";
        internal const String C_IsEnabledInModelSpace = "IsEnabledInModelSpace";
        internal const String C_IsEnabledInPaperSpace = "IsEnabledInPaperSpace";
        internal const String C_IsEnabledInBlockEditor = "IsEnabledInBlockEditor";

        internal const String C_RibbonSystemVariableDropDownButton = "RibbonSystemVariableDropDownButton";

        internal const String C_SourceId = "SourceId";

        internal const String C_RibbonTabSet = "RibbonTabSet";
        internal const String C_RibbonTab = "RibbonTab";
        internal const String C_RibbonPanel = "RibbonPanel";

        internal const String C_MinHeight = "MinHeight";
        internal const String C_MaxHeight = "MaxHeight";
        internal const String C_ExtendedMinWidth = "ExtendedMinWidth";

        /// <summary>
        /// The RibbonWorkspace group nests a tab collection and tab names, plus the
        /// C_IsVisibleInTab flag.
        /// </summary>
        internal const String C_RibbonWorkspaceCollection = "RibbonWorkspaceCollection";
        internal const String C_RibbonWorkspace = "RibbonWorkspace";
        internal const String C_RibbonWorkspaceTabCollection = "RibbonWorkspaceTabCollection";
        internal const String C_RibbonWorkspaceTab = "RibbonWorkspaceTab";
        internal const String C_IsVisibleInTab = "IsVisibleInTab";

        internal const String C_IsFloating = "IsFloating";
        internal const String C_InitialFloatingLocation = "InitialFloatingLocation";

        internal const String C_Module = "Module";
        internal const String C_HelpId = "HelpId";

        internal const String C_QuickAccessToolbarItems = "QuickAccessToolbarItems";
        internal const String C_QuickAccessToolbarItem = "QuickAccessToolbarItem";

        #endregion

        #region File Name

        /// <summary>
        /// Each file name here is an element name from the region above with ".cui" appended. For
        /// example, C_RibbonRoot "RibbonRoot" pairs with RibbonRoot "RibbonRoot.cui". CustSection
        /// and ContextPopMenuRoot have element names but no file constant. These members drop the
        /// C_ prefix, so CStr.RibbonRoot and CStr.C_RibbonRoot differ in value by the extension.
        /// </summary>
        internal const String Header = "Header.cui";
        internal const String WorkspaceRoot = "WorkspaceRoot.cui";
        internal const String MenuGroup = "MenuGroup.cui";
        internal const String AcceleratorRoot = "AcceleratorRoot.cui";
        internal const String OverrideRoot = "OverrideRoot.cui";
        internal const String MouseButtonRoot = "MouseButtonRoot.cui";
        internal const String PopMenuRoot = "PopMenuRoot.cui";
        internal const String ToolbarRoot = "ToolbarRoot.cui";
        internal const String DoubleClickRoot = "DoubleClickRoot.cui";
        internal const String QuickPropertiesRoot = "QuickPropertiesRoot.cui";
        internal const String RolloverTooltipRoot = "RolloverTooltipRoot.cui";
        internal const String LSPFiles = "LSPFiles.cui";
        internal const String RibbonRoot = "RibbonRoot.cui";
        internal const String QuickAccessToolbarRoot = "QuickAccessToolbarRoot.cui";
        internal const String ToolPanelRoot = "ToolPanelRoot.cui";
        internal const String PanelSetRoot = "PanelSetRoot.cui";
        internal const String ScreenMenuRoot = "ScreenMenuRoot.cui";
        internal const String ImageMenuRoot = "ImageMenuRoot.cui";
        internal const String TabletMenuRoot = "TabletMenuRoot.cui";
        internal const String DigitizerButtonRoot = "DigitizerButtonRoot.cui";

        #endregion
    }

    /// <summary>
    /// The three members get the implicit values Replace 0, Rename 1 and Check 2, so
    /// default(ContainerCloneAction) is Replace.
    /// </summary>
    public enum ContainerCloneAction
    {
        Replace,
        Rename,
        Check
    }

    /// <summary>
    /// [XmlType] enums without XmlEnum attributes are written by XmlSerializer under their member
    /// names. Renaming Merged, for instance, changes the text stored for it. The Description
    /// strings are separate from that stored text.
    /// </summary>
    [XmlType]
    public enum ContextualTabDisplayType
    {
        [Description("IDS_Full")]
        Full,
        [Description("IDS_Merged")]
        Merged,
        [Description("IDS_FullWithoutFocus")]
        FullWithoutFocus
    }

    /// <summary>
    /// Exposes a single read-only CustomizationCollection. An implementer only needs a getter.
    /// </summary>
    public interface ICustomizationContainer
    {
        CustomizationCollection ContainerCollection { get; }
    }

    /// <summary>
    /// The 23 members run from None = 0 to CustomControl = 22. None is the only member without a
    /// Description, so default(ControlType) is the one value with no "IDS_" string attached.
    /// Inserting a member before the end shifts the integer value of every later one.
    /// </summary>
    [XmlType]
    public enum ControlType
    {
        None,
        [Description("IDS_LineTypeControl")]
        LineTypeControl,
        [Description("IDS_LineWeightControl")]
        LineWeightControl,
        [Description("IDS_PlotStyleControl")]
        PlotStyleControl,
        [Description("IDS_LayerControl")]
        LayerControl,
        [Description("IDS_OPTColorControl")]
        OPTColorControl,
        [Description("IDS_ZwBlockVisibilitiesCombo")]
        ZwBlockVisibilitiesCombo,
        [Description("IDS_TxtStyleControl")]
        TxtStyleControl,
        [Description("IDS_DimStyleControl")]
        DimStyleControl,
        [Description("IDS_TblStyleControl")]
        TblStyleControl,
        [Description("IDS_MldStyleControl")]
        MldStyleControl,
        [Description("IDS_ViewControl")]
        ViewControl,
        [Description("IDS_NamedViewControl")]
        NamedViewControl,
        [Description("IDS_ViewportScaleControl")]
        ViewportScaleControl,
        [Description("IDS_RefblknameControl")]
        RefblknameControl,
        [Description("IDS_ArrayEditNameControl")]
        ArrayEditNameControl,
        [Description("IDS_UndoSkinnyButtonControl")]
        UndoSkinnyButtonControl,
        [Description("IDS_RedoSkinnyButtonControl")]
        RedoSkinnyButtonControl,
        [Description("IDS_UCSControl")]
        UCSControl,
        [Description("IDS_FindTextControl")]
        FindTextControl,
        [Description("IDS_PointCloudDisplayControl")]
        PointCloudDisplayControl,
        [Description("IDS_PointCloudCropControl")]
        PointCloudCropControl,
        [Description("IDS_CustomControl")]
        CustomControl
    }

    /// <summary>
    /// The Description strings do not echo the member names: DoNotAddToWorkspace (0) carries
    /// "IDS_Hide", and AddToWorkspace (1) carries "IDS_Show".
    /// </summary>
    [XmlType]
    public enum DefaultDisplay
    {
        [Description("IDS_Hide")]
        DoNotAddToWorkspace,
        [Description("IDS_Show")]
        AddToWorkspace
    }

    /// <summary>
    /// Because floating is set to 1, the rest follow as top 2, bottom 3, left 4, right 5 and ignore
    /// 6. No member is 0, so default(DockableWindowOrient) matches none of the names and a field of
    /// this type needs an explicit assignment to hold a named value.
    /// </summary>
    [XmlType]
    public enum DockableWindowOrient
    {
        [Description("IDS_Floating")]
        floating = 1,
        [Description("IDS_Top")]
        top,
        [Description("IDS_Bottom")]
        bottom,
        [Description("IDS_Left")]
        left,
        [Description("IDS_Right")]
        right,
        [Description("IDS_Ignore")]
        ignore,
    }

    /// <summary>
    /// Unlike DockableWindowOrient, this enum starts at docked = 0, with floating 1 and ignore 2.
    /// Its lowercase member names are the text XmlSerializer writes.
    /// </summary>
    [XmlType]
    public enum DockedFloatingIgnoreToggle
    {
        [Description("IDS_Docked")]
        docked,
        [Description("IDS_Floating")]
        floating,
        [Description("IDS_Ignore")]
        ignore
    }

    /// <summary>
    /// Follows the standard (sender, args) event signature. The argument type is declared in
    /// another file.
    /// </summary>
    public delegate void DoubleClickDxfNameChangedEventHandler(object sender, DoubleClickDxfNameChangedEventArgs e);

    /// <summary>
    /// The implicit values are Window 0, ComboBox 1, LargeButton 2 and StandardButton 3.
    /// LargeButton and StandardButton are separate members.
    /// </summary>
    [XmlType]
    public enum GalleryDisplayMode
    {
        [Description("IDS_Window")]
        Window,
        [Description("IDS_ComboBox")]
        ComboBox,
        [Description("IDS_LargeButton")]
        LargeButton,
        [Description("IDS_StandardButton")]
        StandardButton
    }

    /// <summary>
    /// The values are given explicitly, so reordering the members keeps their numbers. Undetermined
    /// = 0 is what an unassigned field of this type holds.
    /// </summary>
    internal enum HolderCommandType
    {
        Undetermined = 0,
        Macro = 1,
        RibbonCommand = 2
    }

    /// <summary>
    /// Declares what the library asks of the database host: a string by id, reading and writing a
    /// system variable as an untyped Object, and a .mnu-to-CUIX conversion that returns an Int32.
    /// </summary>
    public interface IDbComponentHostService
    {
        String GetString(String id);
        Object GetSystemVariable(String id);
        void SetSystemVariable(String name, Object value);
        Int32 ConvertMnuToCUIX(String fileName);
    }

    /// <summary>
    /// Declares the services the application host supplies to the library, such as messages, file
    /// lookup, the enterprise CustomizationSection, loaded menu group names and image retrieval.
    /// GetLoadedMenuGroupNames returns a non-generic ArrayList, so callers cast each element.
    /// </summary>
    public interface IHostServices
    {
        String GetDieselEvalString(String dieselExpression);
        String RegistryProductRootKey();
        void DisplayMessage(String message, String title);
        void WriteMessage(String message);
        Int32 QueryMode();
        Boolean IsOEM();
        String FindFile(String fileName);
        CustomizationSection EnterpriseCUIFile();
        void InsertMenuOnMenuBar(String menuGroupName, String alias);
        System.Collections.ArrayList GetLoadedMenuGroupNames();
        void GeneratePropertyCollection(ObjectType ot);
        /// <summary>
        /// returnNull defaults to false, and C# fills an optional parameter's default in at each
        /// call site. A caller that omits it, as in GetBitmap(id, group, true), passes false.
        /// GetCachedImage's return_null has no default and must always be supplied.
        /// </summary>
        System.Drawing.Bitmap GetBitmap(String imageId, String groupName, Boolean small, Boolean returnNull = false);
        System.Windows.Media.ImageSource GetImageSource(String imageId, String groupName, Boolean small, Boolean returnNull = false);
        System.Drawing.Bitmap GetCachedImage(String imageId, Boolean return_null);
    }

    public interface IImageContainer
    {
        /// <summary>
        /// Implementers raise ImageUpdated through the ImageUpdatedEventHandler delegate declared
        /// below.
        /// </summary>
        event ImageUpdatedEventHandler ImageUpdated;
    }

    public interface IInternalHostServices
    {
        /// <summary>
        /// The interface's only member is a Boolean query.
        /// </summary>
        Boolean LazyLoading();
    }

    /// <summary>
    /// Each of the six AddProperty overloads shares the same first seven parameters and then adds
    /// readOnly, or typeEditor with converter, optionally followed by validator and/or readOnly.
    /// </summary>
    public interface IPropertyBag
    {
        void AddProperty(Object obj, String memberName, String name, Type type, String category, String description, Object defaultValue);

        void AddProperty(Object obj, String memberName, String name, Type type, String category, String description, Object defaultValue, Boolean readOnly);

        void AddProperty(Object obj, String memberName, String name, Type type, String category, String description, Object defaultValue, String typeEditor, PropertyConverters converter);

        /// <summary>
        /// The ten-argument overloads differ only in the type of the last argument. A Boolean
        /// selects this one, while a String selects the validator overload. A literal null as the
        /// tenth argument converts to String but not to Boolean, so AddProperty(..., editor, conv,
        /// null) resolves to the validator overload.
        /// </summary>
        void AddProperty(Object obj, String memberName, String name, Type type, String category, String description, Object defaultValue, String typeEditor, PropertyConverters converter, Boolean readOnly);

        /// <summary>
        /// An eight-argument call whose eighth argument is a String matches no overload, because
        /// typeEditor always travels with converter. Only a Boolean eighth argument is accepted,
        /// and it selects the readOnly overload.
        /// </summary>
        void AddProperty(Object obj, String memberName, String name, Type type, String category, String description, Object defaultValue, String typeEditor, PropertyConverters converter, String validator);

        void AddProperty(Object obj, String memberName, String name, Type type, String category, String description, Object defaultValue, String typeEditor, PropertyConverters converter, String validator, Boolean readOnly);
    }

    /// <summary>
    /// MacroID can be read and written, but MenuMacroReference is get-only. An implementer produces
    /// the MenuMacro itself rather than having callers assign it.
    /// </summary>
    public interface IReference
    {
        String MacroID { get; set; }
        MenuMacro MenuMacroReference { get; }
    }

    /// <summary>
    /// Both members are methods rather than properties, so each call runs the implementer's code.
    /// </summary>
    public interface IShortcutKeyCombo
    {
        String ShortcutName();
        String ShortcutKey();
    }

    public interface IValidator
    {
        /// <summary>
        /// isValid keeps its lowercase name and takes a plain System.EventArgs. An implementer
        /// receiving a derived argument type must cast it.
        /// </summary>
        Boolean isValid(System.EventArgs e);
    }

    public delegate void ImageUpdatedEventHandler(object sender, ImageUpdatedEventArgs e);

    /// <summary>
    /// The values Unknown 0 through Reserve 4 are explicit, so they stay fixed if the members are
    /// reordered. The trailing comma after Reserve has no effect.
    /// </summary>
    internal enum MODIFICATIONACTION
    {
        Unknown = 0,
        Remove = 1,
        Add = 2,
        Modify = 3,
        Reserve = 4,
    }

    public delegate void MacroNameChangedEventHandler(object sender, MacroNameChangedEventArgs e);

    /// <summary>
    /// The Description strings here are plain words equal to the member names rather than "IDS_"
    /// strings. The 14 members run from Any = 0 to Legacy = 13.
    /// </summary>
    [XmlType]
    public enum MacroType
    {
        [Description("Any")]
        Any,
        [Description("File")]
        File,
        [Description("Edit")]
        Edit,
        [Description("View")]
        View,
        [Description("Insert")]
        Insert,
        [Description("Format")]
        Format,
        [Description("Tools")]
        Tools,
        [Description("Draw")]
        Draw,
        [Description("Dimension")]
        Dimension,
        [Description("Modify")]
        Modify,
        [Description("Window")]
        Window,
        [Description("Help")]
        Help,
        [Description("Overrides")]
        Overrides,
        [Description("Legacy")]
        Legacy
    }

    public delegate void MacroUIDChangedEventHandler(object sender, MacroUIDChangedEventArgs e);

    /// <summary>
    /// Here off is 0 and on is 1. OnOffIgnoreToggle uses the same names with on 1 and off 2, so the
    /// two are not interchangeable by integer cast.
    /// </summary>
    [XmlType]
    public enum MenuBarToggle
    {
        [Description("IDS_Off")]
        off,
        [Description("IDS_On")]
        on,
    }

    public delegate void MenuGroupNameChangedEventHandler(object sender, MenuGroupNameChangedEventArgs e);

    /// <summary>
    /// The member names mix cases (Model, Layout, ignore), and XmlSerializer writes each exactly as
    /// spelled. The values are Model 0, Layout 1 and ignore 2.
    /// </summary>
    [XmlType]
    public enum ModelLayoutIgnoreToggle
    {
        [Description("IDS_Model")]
        Model,
        [Description("IDS_Layout")]
        Layout,
        [Description("IDS_Ignore")]
        ignore
    }

    /// <summary>
    /// Setting on to 1 makes off 2 and ignore 3, so default(OnOffIgnoreToggle) is 0 and matches no
    /// member. Casting MenuBarToggle.off (0) gives that unnamed 0. Casting MenuBarToggle.on (1)
    /// lands on on, and casting OnOffIgnoreToggle.off (2) to MenuBarToggle gives no named value.
    /// </summary>
    [XmlType]
    public enum OnOffIgnoreToggle
    {
        [Description("IDS_On")]
        on = 1,
        [Description("IDS_Off")]
        off,
        [Description("IDS_Ignore")]
        ignore
    }

    /// <summary>
    /// The values are Horizontal 0 and Vertical 1. The trailing comma after Vertical adds no
    /// member.
    /// </summary>
    [XmlType]
    public enum Orientation
    {
        [Description("IDS_Horizontal")]
        Horizontal,
        [Description("IDS_Vertical")]
        Vertical,
    }

    /// <summary>
    /// The values are Down 0 and Up 1. Unlike most enums in this file, it has no [XmlType] or
    /// Description.
    /// </summary>
    public enum OverrideKeyState
    {
        Down,
        Up,
    }

    /// <summary>
    /// The values are Upper 0 and Lower 1. This enum carries no serialization or Description
    /// attributes.
    /// </summary>
    public enum PanelPosition
    {
        Upper,
        Lower
    }

    /// <summary>
    /// These values are passed as the converter argument of IPropertyBag.AddProperty. The 31
    /// members run from ButtonStyleConverter = 0 to UpdateTypeConverter = 30. NOCONVERTER sits at
    /// 28, so default(PropertyConverters) is ButtonStyleConverter, not NOCONVERTER, and a caller
    /// wanting no converter must name NOCONVERTER explicitly.
    /// </summary>
    public enum PropertyConverters
    {
        ButtonStyleConverter,
        ControlConverter,
        DefaultGroupConverter,
        EnumDescConverter,
        EnumDescConverterESWOrientLeftRight,
        EnumDescConverterKnownControlType,
        EnumDescConverterToolbarControlType,
        FlyoutStyleConverter,
        GalleryControlItemSizeConverter,
        GalleryControlModeConverter,
        LocalizedBooleanConverter,
        NumberErrorReflector,
        OrientationConverter,
        RibbonPanelOrientConverter,
        RibbonPanelResizeStyleConverter,
        RibbonFoldPanelResizeStyleConverter,
        RibbonFoldPanelItemSizeConverter,
        RibbonRowPanelResizeStyleConverter,
        RibbonSeparatorStyleConverter,
        SizeConverter,
        StringCollectionConverter,
        VisibilityConverter,
        YesNoIgnoreToggleConverter,
        RibbonSplitButtonListStyleConverter,
        RibbonImageSizeConverter,
        RibbonSplitButtonBehaviorConverter,
        RibbonButtonStyleConverter,
        GalleryDisplayModeConverter,
        NOCONVERTER,
        ContextualTabDisplayTypeConverter,
        UpdateTypeConverter
    }

    /// <summary>
    /// This is the only delegate here that is internal, so code outside the assembly cannot declare
    /// handlers of this type.
    /// </summary>
    internal delegate void PropertyUpdatedEventHandler(object sender, PropertyUpdatedEventArgs e);

    /// <summary>
    /// The values are Above 0 and Below 1, and each member carries an "IDS_" Description like most
    /// enums in this file.
    /// </summary>
    [XmlType]
    public enum QuickAccessToolbarOrientation
    {
        [Description("IDS_Above")]
        Above,
        [Description("IDS_Below")]
        Below
    }
}
