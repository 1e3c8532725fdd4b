/*
 * Acts as a plain data holder: about three hundred string properties, one bool flag and an
 * override of InitCallbacks. Each property is an auto-implemented get/set pair with no logic. A
 * string reads as null and the flag reads as false until something assigns them, and each keeps
 * exactly the last value written to it. No property validates, trims, parses or copies its value
 * elsewhere, and writing one never changes another. The empty InitCallbacks override adds no setup
 * of its own and does not call the base version, so nothing has to be called in any order before
 * the properties are used.
 */
namespace EvnoTec.ZaldeLix.Customization
{
	internal partial class CuiSerializationReader : XmlSerializationDataMgd
	{
        /// <summary>
        /// CustSection starts out null, like every string slot here, because auto-properties get no
        /// initializer. A reader sees null, not an empty string, until something assigns a value.
        /// Callers that compare or concatenate should test for null first.
        /// </summary>
        internal string CustSection
        {
            get;
            set;
        }

        /// <summary>
        /// FileVersion, ModifiedRev and Revision are stored as opaque text. Nothing here parses
        /// them, compares them or checks them against one another, so "2" and "02" stay distinct
        /// values. Any ordering between versions has to be worked out by whatever reads them.
        /// </summary>
        internal string FileVersion
        {
            get;
            set;
        }

        internal string ModifiedRev
        {
            get;
            set;
        }

        internal string Revision
        {
            get;
            set;
        }

        internal string Header
        {
            get;
            set;
        }

        internal string MenuGroup
        {
            get;
            set;
        }

        internal string ZcCustElement
        {
            get;
            set;
        }

        internal string TabletMenuItem
        {
            get;
            set;
        }

        internal string TabletMenu
        {
            get;
            set;
        }

        internal string TabletMenuRoot
        {
            get;
            set;
        }

        internal string ImageMenuItem
        {
            get;
            set;
        }

        internal string ImageMenu
        {
            get;
            set;
        }

        internal string ImageMenuRoot
        {
            get;
            set;
        }

        internal string ScreenMenuItem
        {
            get;
            set;
        }

        internal string ScreenMenu
        {
            get;
            set;
        }

        internal string ScreenMenuRoot
        {
            get;
            set;
        }

        internal string ToolbarButton
        {
            get;
            set;
        }

        internal string ToolbarFlyout
        {
            get;
            set;
        }

        internal string ToolbarControl
        {
            get;
            set;
        }

        internal string Toolbar
        {
            get;
            set;
        }

        internal string ToolbarRoot
        {
            get;
            set;
        }

        internal string PopMenuRef
        {
            get;
            set;
        }

        internal string PopMenuItem
        {
            get;
            set;
        }

        internal string XStringRef
        {
            get;
            set;
        }

        internal string PopMenu
        {
            get;
            set;
        }

        internal string PopMenuRoot
        {
            get;
            set;
        }

        internal string ButtonItem
        {
            get;
            set;
        }

        internal string ButtonGroup
        {
            get;
            set;
        }

        internal string ButtonRoot
        {
            get;
            set;
        }

        internal string OverrideItem
        {
            get;
            set;
        }

        internal string OverrideKey
        {
            get;
            set;
        }

        internal string Override
        {
            get;
            set;
        }

        internal string OverrideRoot
        {
            get;
            set;
        }

        internal string MacroRef
        {
            get;
            set;
        }

        internal string MenuItem
        {
            get;
            set;
        }

        internal string Accelerator
        {
            get;
            set;
        }

        internal string MenuAccelerator
        {
            get;
            set;
        }

        internal string AcceleratorRoot
        {
            get;
            set;
        }

        internal string MenuRoot
        {
            get;
            set;
        }

        internal string Macro
        {
            get;
            set;
        }

        internal string MenuMacro
        {
            get;
            set;
        }

        internal string MacroGroup
        {
            get;
            set;
        }

        internal string WSESW
        {
            get;
            set;
        }

        internal string WSESWRoot
        {
            get;
            set;
        }

        internal string WSToolbar
        {
            get;
            set;
        }

        internal string WSToolbarRoot
        {
            get;
            set;
        }

        internal string WSPop
        {
            get;
            set;
        }

        internal string WSPopRoot
        {
            get;
            set;
        }

        internal string Workspace
        {
            get;
            set;
        }

        internal string WorkspaceConfig
        {
            get;
            set;
        }

        internal string WorkspaceConfigRoot
        {
            get;
            set;
        }

        internal string WorkspaceRoot
        {
            get;
            set;
        }

        internal string CommonItems
        {
            get;
            set;
        }

        internal string CommonConfiguration
        {
            get;
            set;
        }

        internal string Time
        {
            get;
            set;
        }

        internal string Item
        {
            get;
            set;
        }

        internal string Date
        {
            get;
            set;
        }

        /// <summary>
        /// The version-related slots from here on (major, incremental, minor, user and update) are
        /// five independent strings. Setting MajorVersion to "3" leaves MinorVersion at null, or at
        /// whatever it last held. There is no combined version value and no check that the parts
        /// fit together.
        /// </summary>
        internal string MajorVersion
        {
            get;
            set;
        }

        internal string IncrementalVersion
        {
            get;
            set;
        }

        internal string MinorVersion
        {
            get;
            set;
        }

        internal string UserVersion
        {
            get;
            set;
        }

        internal string UpdateVersion
        {
            get;
            set;
        }

        internal string UpdateType
        {
            get;
            set;
        }

        internal string UpdateSource
        {
            get;
            set;
        }

        internal string Label
        {
            get;
            set;
        }

        internal string AccelKeyCombo
        {
            get;
            set;
        }

        internal string Image
        {
            get;
            set;
        }

        internal string XString
        {
            get;
            set;
        }

        internal string TBOrient
        {
            get;
            set;
        }

        internal string DockedFloatingIgnore
        {
            get;
            set;
        }

        /// <summary>
        /// YesNoIgnore and OnOffIgnore are typed as string, not bool or an enum. Any text is
        /// accepted, including values outside the choices the names suggest, and it comes back
        /// unchanged. Mapping to a choice happens outside these properties.
        /// </summary>
        internal string YesNoIgnore
        {
            get;
            set;
        }

        internal string OnOffIgnore
        {
            get;
            set;
        }

        internal string MacroTypeName
        {
            get;
            set;
        }

        internal string AccelKeys
        {
            get;
            set;
        }

        internal string ControlTypeName
        {
            get;
            set;
        }

        internal string TBVisible
        {
            get;
            set;
        }

        internal string UIDName
        {
            get;
            set;
        }

        internal string UserData
        {
            get;
            set;
        }

        internal string PartialMenuFile
        {
            get;
            set;
        }

        internal string Display
        {
            get;
            set;
        }

        internal string MyWorkspace
        {
            get;
            set;
        }

        internal string LocalName
        {
            get;
            set;
        }

        internal string Xlate
        {
            get;
            set;
        }

        internal string ScrollBars
        {
            get;
            set;
        }

        internal string ScreenMenus
        {
            get;
            set;
        }

        internal string LayoutModelTabs
        {
            get;
            set;
        }

        internal string Description
        {
            get;
            set;
        }

        internal string PUIDName
        {
            get;
            set;
        }

        internal string RevisionLabel
        {
            get;
            set;
        }

        /// <summary>
        /// XVal and YVal hold coordinates as text, with no numeric conversion. Assigning "10.5"
        /// reads back as "10.5", and assigning "abc" is also accepted. A caller doing arithmetic
        /// must parse the value and handle null or bad text itself.
        /// </summary>
        internal string XVal
        {
            get;
            set;
        }

        internal string YVal
        {
            get;
            set;
        }

        /// <summary>
        /// Rows1 and Rows2 further down are two separate backing fields despite the shared stem.
        /// Writing Rows1 = "4" leaves Rows2 unchanged, so code must pick the right one by name.
        /// </summary>
        internal string Rows1
        {
            get;
            set;
        }

        internal string Dockrow
        {
            get;
            set;
        }

        internal string Dockcolumn
        {
            get;
            set;
        }

        internal string DockFloat
        {
            get;
            set;
        }

        internal string OrientationType
        {
            get;
            set;
        }

        internal string AllowDock
        {
            get;
            set;
        }

        internal string AutoHide
        {
            get;
            set;
        }

        internal string UseTransparency
        {
            get;
            set;
        }

        /// <summary>
        /// TransparencyAmount is stored as a string. No range is enforced, so "-5", "500" or "" are
        /// all kept exactly as given. Any limits must be applied where the value is read or
        /// converted.
        /// </summary>
        internal string TransparencyAmount
        {
            get;
            set;
        }

        /// <summary>
        /// Height and Width, like the Dock and Min/Max size slots later on, are plain strings with
        /// no link to each other. Setting Width does not recompute Height or any docked size.
        /// </summary>
        internal string Height
        {
            get;
            set;
        }

        internal string Width
        {
            get;
            set;
        }

        internal string Dockxval
        {
            get;
            set;
        }

        internal string Dockyval
        {
            get;
            set;
        }

        internal string Dockwidth
        {
            get;
            set;
        }

        internal string Dockheight
        {
            get;
            set;
        }

        internal string DefaultGroup
        {
            get;
            set;
        }

        internal string ClassName
        {
            get;
            set;
        }

        internal string CommandName
        {
            get;
            set;
        }

        internal string CommandPosition
        {
            get;
            set;
        }

        internal string Citizen
        {
            get;
            set;
        }

        /// <summary>
        /// Inside this class the simple name Type in an expression binds to this string property.
        /// Code here that means a framework type named Type must therefore qualify it with its
        /// namespace. Otherwise the expression works on the string value, which may be null.
        /// </summary>
        internal string Type
        {
            get;
            set;
        }

        internal string Command
        {
            get;
            set;
        }

        internal string HelpString
        {
            get;
            set;
        }

        internal string SmallImage
        {
            get;
            set;
        }

        internal string LargeImage
        {
            get;
            set;
        }

        internal string ResourceImage
        {
            get;
            set;
        }

        internal string MouseButtonRoot
        {
            get;
            set;
        }

        internal string DigitizerButtonRoot
        {
            get;
            set;
        }

        /// <summary>
        /// LSPFile1, LSPFile2 and the plural LSPFiles are three unrelated slots. Assigning one
        /// never fills, appends to or clears the others, so a list kept in LSPFiles is not derived
        /// from the numbered pair.
        /// </summary>
        internal string LSPFile1
        {
            get;
            set;
        }

        internal string KeyCombo
        {
            get;
            set;
        }

        internal string AccKeys
        {
            get;
            set;
        }

        internal string AccelChar
        {
            get;
            set;
        }

        internal string VirtualChar
        {
            get;
            set;
        }

        internal string IsUseVirtual
        {
            get;
            set;
        }

        internal string MenuMacroIDName
        {
            get;
            set;
        }

        internal string Key
        {
            get;
            set;
        }

        internal string Code
        {
            get;
            set;
        }

        internal string KeyState
        {
            get;
            set;
        }

        internal string Alias
        {
            get;
            set;
        }

        internal string BlankLine
        {
            get;
            set;
        }

        internal string HasDiesel
        {
            get;
            set;
        }

        internal string Mnemonic
        {
            get;
            set;
        }

        /// <summary>
        /// MnemonicIndex holds an index as text. Nothing checks that it is numeric or that it falls
        /// within the length of the Mnemonic string. For example, Mnemonic = "ab" with
        /// MnemonicIndex = "7" is stored without complaint.
        /// </summary>
        internal string MnemonicIndex
        {
            get;
            set;
        }

        internal string Diesel
        {
            get;
            set;
        }

        internal string IsSeparator
        {
            get;
            set;
        }

        internal string StrDiesel
        {
            get;
            set;
        }

        internal string Control
        {
            get;
            set;
        }

        internal string NameRef
        {
            get;
            set;
        }

        internal string UseOwnIcon
        {
            get;
            set;
        }

        internal string MenuGrp
        {
            get;
            set;
        }

        internal string PTargetAlias
        {
            get;
            set;
        }

        internal string FlyoutName
        {
            get;
            set;
        }

        internal string StartLine
        {
            get;
            set;
        }

        internal string DialogTitle
        {
            get;
            set;
        }

        internal string SlideLibrary
        {
            get;
            set;
        }

        internal string SlideName
        {
            get;
            set;
        }

        internal string TabletArea
        {
            get;
            set;
        }

        /// <summary>
        /// Rows2 is independent of Rows1 above and of Columns below. Setting Rows2 = "3" and
        /// Columns = "2" does not yield or store any product or cell count.
        /// </summary>
        internal string Rows2
        {
            get;
            set;
        }

        internal string Columns
        {
            get;
            set;
        }

        internal string PanelSetRoot
        {
            get;
            set;
        }

        internal string ToolPanel
        {
            get;
            set;
        }

        internal string ModelLayoutIgnore
        {
            get;
            set;
        }

        internal string AnchorPosition
        {
            get;
            set;
        }

        internal string AutoHideMode
        {
            get;
            set;
        }

        internal string Behavior
        {
            get;
            set;
        }

        internal string ButtonStyle
        {
            get;
            set;
        }

        internal string CategoryId
        {
            get;
            set;
        }

        internal string CommandId
        {
            get;
            set;
        }

        internal string CommandType
        {
            get;
            set;
        }

        internal string CompareByGuid
        {
            get;
            set;
        }

        internal string ContextPopMenuRoot
        {
            get;
            set;
        }

        internal string ControlName
        {
            get;
            set;
        }

        internal string CustomType
        {
            get;
            set;
        }

        internal string DefaultDisplayType
        {
            get;
            set;
        }

        internal string DefaultSize
        {
            get;
            set;
        }

        internal string DialogBoxLauncher
        {
            get;
            set;
        }

        internal string Dispid
        {
            get;
            set;
        }

        internal string DisplayMode
        {
            get;
            set;
        }

        internal string DisplayName
        {
            get;
            set;
        }

        internal string DisplayType
        {
            get;
            set;
        }

        internal string DoubleClickAction
        {
            get;
            set;
        }

        internal string DoubleClickRoot
        {
            get;
            set;
        }

        internal string DrawSeparator
        {
            get;
            set;
        }

        internal string DxfName
        {
            get;
            set;
        }

        internal string ExtendedMinWidth
        {
            get;
            set;
        }

        internal string FileRefContentSource
        {
            get;
            set;
        }

        internal string FileRefContentSources
        {
            get;
            set;
        }

        internal string FileReferences
        {
            get;
            set;
        }

        internal string FloatingGroup
        {
            get;
            set;
        }

        internal string FloatingOrder
        {
            get;
            set;
        }

        internal string FloatingOrientation
        {
            get;
            set;
        }

        internal string Grouping
        {
            get;
            set;
        }

        internal string GroupName
        {
            get;
            set;
        }

        /// <summary>
        /// Inside this class the simple name Guid in an expression binds to this string property.
        /// Creating or parsing a framework Guid here needs a namespace-qualified type name. The
        /// stored text itself is never checked against any GUID format.
        /// </summary>
        internal string Guid
        {
            get;
            set;
        }

        internal string HasSubtypes
        {
            get;
            set;
        }

        internal string HelpId
        {
            get;
            set;
        }

        internal string HiddenInEditor
        {
            get;
            set;
        }

        internal string Id
        {
            get;
            set;
        }

        internal string InitialFloatingLocation
        {
            get;
            set;
        }

        /// <summary>
        /// IsActive and the other Is- slots that follow are strings, not bools. "true", "True", "1"
        /// and "yes" are all kept as different values, and null is distinct from "false". A
        /// consumer needs its own conversion rule for each.
        /// </summary>
        internal string IsActive
        {
            get;
            set;
        }

        internal string IsCheckable
        {
            get;
            set;
        }

        internal string IsEnabledInBlockEditor
        {
            get;
            set;
        }

        internal string IsEnabledInModelSpace
        {
            get;
            set;
        }

        internal string IsEnabledInPaperSpace
        {
            get;
            set;
        }

        internal string IsFloating
        {
            get;
            set;
        }

        internal string IsInSlideoutPanel
        {
            get;
            set;
        }

        internal string IsRowBreak
        {
            get;
            set;
        }

        internal string IsSplit
        {
            get;
            set;
        }

        internal string IsSynchronizedWithCurrentItem
        {
            get;
            set;
        }

        internal string IsVisibleInTab
        {
            get;
            set;
        }

        internal string KeyTip
        {
            get;
            set;
        }

        internal string ListImageSize
        {
            get;
            set;
        }

        internal string ListStyle
        {
            get;
            set;
        }

        internal string Loader
        {
            get;
            set;
        }

        internal string LockMode
        {
            get;
            set;
        }

        /// <summary>
        /// LSPFile2 is a separate slot from LSPFile1. Writing LSPFile2 = "b" after LSPFile1 = "a"
        /// keeps both values, and neither overwrites the other.
        /// </summary>
        internal string LSPFile2
        {
            get;
            set;
        }

        internal string LSPFiles
        {
            get;
            set;
        }

        internal string MaxHeight
        {
            get;
            set;
        }

        internal string MaximumSize
        {
            get;
            set;
        }

        internal string MaxWidth
        {
            get;
            set;
        }

        internal string MenuBar
        {
            get;
            set;
        }

        internal string MinHeight
        {
            get;
            set;
        }

        internal string MinimumSize
        {
            get;
            set;
        }

        internal string MinWidth
        {
            get;
            set;
        }

        internal string Module
        {
            get;
            set;
        }

        internal string NavigationBar
        {
            get;
            set;
        }

        /// <summary>
        /// OffCondition, OffMacro and OnMacro here are distinct from the RibbonCommandToggleButton_
        /// prefixed slots further down. Writing one set leaves the other set unchanged, so the two
        /// groups can hold different values at the same time.
        /// </summary>
        internal string OffCondition
        {
            get;
            set;
        }

        internal string OffMacro
        {
            get;
            set;
        }

        internal string OnMacro
        {
            get;
            set;
        }

        internal string Panel
        {
            get;
            set;
        }

        internal string PanelId
        {
            get;
            set;
        }

        internal string PanelResizeOrder
        {
            get;
            set;
        }

        internal string PanelSet
        {
            get;
            set;
        }

        internal string PanelSourceId
        {
            get;
            set;
        }

        internal string QuickAccessToolbar
        {
            get;
            set;
        }

        internal string QuickAccessToolbarItem
        {
            get;
            set;
        }

        internal string QuickAccessToolbarItems
        {
            get;
            set;
        }

        internal string QuickAccessToolbarRoot
        {
            get;
            set;
        }

        internal string QuickAccessToolbarStandardItem
        {
            get;
            set;
        }

        internal string QuickClassName
        {
            get;
            set;
        }

        internal string QuickObjectProperty
        {
            get;
            set;
        }

        internal string QuickObjectPropertyCategory
        {
            get;
            set;
        }

        internal string QuickObjectType
        {
            get;
            set;
        }

        internal string QuickProperties
        {
            get;
            set;
        }

        internal string QuickPropertiesRoot
        {
            get;
            set;
        }

        internal string ResizePriority
        {
            get;
            set;
        }

        internal string ResizeStyle
        {
            get;
            set;
        }

        /// <summary>
        /// ResourceImage_ImageResourceId and ResourceImage_LargeImageResourceId are separate from
        /// the ResourceImage slot. The underscore is part of the property name only, and it creates
        /// no nesting or shared storage with ResourceImage.
        /// </summary>
        internal string ResourceImage_ImageResourceId
        {
            get;
            set;
        }

        internal string ResourceImage_LargeImageResourceId
        {
            get;
            set;
        }

        internal string Ribbon
        {
            get;
            set;
        }

        internal string RibbonButton
        {
            get;
            set;
        }

        internal string RibbonCommandButton
        {
            get;
            set;
        }

        internal string RibbonCommandToggleButton
        {
            get;
            set;
        }

        /// <summary>
        /// These four RibbonCommandToggleButton_ slots do not read from or write to OffCondition,
        /// OffMacro, OnMacro or SystemVariable. For example, after OnMacro = "x",
        /// RibbonCommandToggleButton_OnMacro is still null until it is set separately.
        /// </summary>
        internal string RibbonCommandToggleButton_OffCondition
        {
            get;
            set;
        }

        internal string RibbonCommandToggleButton_OffMacro
        {
            get;
            set;
        }

        internal string RibbonCommandToggleButton_OnMacro
        {
            get;
            set;
        }

        internal string RibbonCommandToggleButton_SystemVariable
        {
            get;
            set;
        }

        internal string RibbonContent_MenuMacroId
        {
            get;
            set;
        }

        internal string RibbonContentRoot
        {
            get;
            set;
        }

        internal string RibbonControl
        {
            get;
            set;
        }

        internal string RibbonControlBase
        {
            get;
            set;
        }

        internal string RibbonDataBoundDropDown
        {
            get;
            set;
        }

        internal string RibbonFoldPanel
        {
            get;
            set;
        }

        internal string RibbonGalleryControl
        {
            get;
            set;
        }

        internal string RibbonPanel
        {
            get;
            set;
        }

        internal string RibbonPanelBreak
        {
            get;
            set;
        }

        internal string RibbonPanelSource
        {
            get;
            set;
        }

        internal string RibbonPanelSourceCollection
        {
            get;
            set;
        }

        internal string RibbonPanelSourceReference
        {
            get;
            set;
        }

        internal string RibbonProperty_HiddenInEditor
        {
            get;
            set;
        }

        internal string RibbonRoot
        {
            get;
            set;
        }

        internal string RibbonRow
        {
            get;
            set;
        }

        internal string RibbonRowPanel
        {
            get;
            set;
        }

        internal string RibbonSeparator
        {
            get;
            set;
        }

        internal string RibbonSplitButton
        {
            get;
            set;
        }

        internal string RibbonSystemVariableDropDownButton
        {
            get;
            set;
        }

        internal string RibbonTab
        {
            get;
            set;
        }

        internal string RibbonTabSelector
        {
            get;
            set;
        }

        internal string RibbonTabSelectors
        {
            get;
            set;
        }

        internal string RibbonTabSet
        {
            get;
            set;
        }

        internal string RibbonTabSource
        {
            get;
            set;
        }

        internal string RibbonTabSourceCollection
        {
            get;
            set;
        }

        internal string RibbonToggleButton
        {
            get;
            set;
        }

        internal string RibbonWorkspace
        {
            get;
            set;
        }

        internal string RibbonWorkspace_Tabs
        {
            get;
            set;
        }

        internal string RibbonWorkspace_ToolPaletteGroup
        {
            get;
            set;
        }

        internal string RibbonWorkspaceCollection
        {
            get;
            set;
        }

        internal string RibbonWorkspaceTab
        {
            get;
            set;
        }

        internal string RibbonWorkspaceTabCollection
        {
            get;
            set;
        }

        internal string RolloverTooltipRoot
        {
            get;
            set;
        }

        internal string Rule
        {
            get;
            set;
        }

        internal string Script
        {
            get;
            set;
        }

        internal string SeparatorStyle
        {
            get;
            set;
        }

        internal string Show
        {
            get;
            set;
        }

        internal string ShowPanelTitleInHorizontalOrientation
        {
            get;
            set;
        }

        internal string ShowPanelTitleInVerticalOrientation
        {
            get;
            set;
        }

        internal string ShowText
        {
            get;
            set;
        }

        internal string Size
        {
            get;
            set;
        }

        internal string SourceId
        {
            get;
            set;
        }

        internal string SourceItemName
        {
            get;
            set;
        }

        internal string StatusBar
        {
            get;
            set;
        }

        internal string SubtypeGUID
        {
            get;
            set;
        }

        internal string Subtypes
        {
            get;
            set;
        }

        internal string SystemVariable
        {
            get;
            set;
        }

        /// <summary>
        /// SystemVariableDropDownButton_SystemVariableValue and SystemVariableValue are two backing
        /// fields. Setting either leaves the other as it was, even though their names end the same.
        /// </summary>
        internal string SystemVariableDropDownButton_SystemVariableValue
        {
            get;
            set;
        }

        internal string SystemVariableName
        {
            get;
            set;
        }

        internal string SystemVariableValue
        {
            get;
            set;
        }

        internal string TabId
        {
            get;
            set;
        }

        internal string Tabs
        {
            get;
            set;
        }

        internal string Tags
        {
            get;
            set;
        }

        /// <summary>
        /// Text, Title, ToolTip and TooltipTitle are unrelated free-text slots. None falls back to
        /// another when null, so a reader that wants a fallback must code it.
        /// </summary>
        internal string Text
        {
            get;
            set;
        }

        internal string Title
        {
            get;
            set;
        }

        internal string ToolbarId
        {
            get;
            set;
        }

        internal string ToolPaletteGroup
        {
            get;
            set;
        }

        internal string ToolPanelRef
        {
            get;
            set;
        }

        internal string ToolPanelRoot
        {
            get;
            set;
        }

        internal string ToolTip
        {
            get;
            set;
        }

        internal string ToolTipFileReferences
        {
            get;
            set;
        }

        internal string TooltipTitle
        {
            get;
            set;
        }

        internal string TopJustify
        {
            get;
            set;
        }

        internal string TTBasicContent
        {
            get;
            set;
        }

        internal string TTCLICommand
        {
            get;
            set;
        }

        internal string TTCommandName
        {
            get;
            set;
        }

        internal string TTEnableHelp
        {
            get;
            set;
        }

        internal string TTExtendedContent
        {
            get;
            set;
        }

        internal string TTHelpSource
        {
            get;
            set;
        }

        internal string TTHelpTopic
        {
            get;
            set;
        }

        internal string TTSourceKey
        {
            get;
            set;
        }

        internal string TTUriSource
        {
            get;
            set;
        }

        internal string WorkspaceBehavior
        {
            get;
            set;
        }

        internal string WSDefaultWorkspace
        {
            get;
            set;
        }

        internal string WSPanel
        {
            get;
            set;
        }

        internal string WSPanelRoot
        {
            get;
            set;
        }

        internal string WSQuickAccessToolbarReference
        {
            get;
            set;
        }

        internal string WSQuickAccessToolbarRoot
        {
            get;
            set;
        }

        internal string WSRibbonPanelSourceReference
        {
            get;
            set;
        }

        internal string WSRibbonRoot
        {
            get;
            set;
        }

        internal string WSRibbonTabSourceReference
        {
            get;
            set;
        }

        /// <summary>
        /// FloatingAutoHideMode is separate from AutoHideMode and AutoHide. The three can hold
        /// conflicting values at once, because nothing here reconciles them.
        /// </summary>
        internal string FloatingAutoHideMode
        {
            get;
            set;
        }

        /// <summary>
        /// This is the only non-string property: a bool that starts false and stays at whatever was
        /// last assigned. It has no reset logic of its own. Once set true, it stays true across
        /// later reads until some caller assigns false again.
        /// </summary>
        internal bool FirstImageControlInPanelFinded
        {
            get;
            set;
        }

        /// <summary>
        /// Overrides the base InitCallbacks with an empty body and does not call
        /// base.InitCallbacks. When this method is dispatched on an instance of this class, nothing
        /// is registered and the base implementation does not run.
        /// </summary>
        protected override void InitCallbacks()
        {
        }
	}
}
