/*
 * Wraps one CustomizationSection and drives its loading, its repair before saving, its saving and
 * its links to other customizations. Open picks a reader by file extension: package files are
 * parsed part by part with CUIParser, XML files are parsed from a single stream, and any other
 * file is converted by the host into a package that is then read as a package. Save first repairs
 * dangling submenu, flyout and dashboard panel references in memory, then writes only the parts
 * whose modified flags are set, or every part when saveAll is chosen, followed by pending loose
 * images. A main wrapper keeps its partial wrappers in PartialCUIs keyed by menu group name, and
 * each partial points back through ParentCUI, so adding, removing or renaming a partial edits both
 * sides and the main customization's workspaces. The section, the parent link and both image
 * tables live in keyed slots inherited from ElementDataMgd, so Init has to run before any image
 * table is read.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.ComponentModel;
using System.Collections.Generic;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Every constructor stores the section in the mCustomizationSection slot before anything else
    /// reads cuixDb. The constructor that takes only a section reads no file, so its tables stay
    /// empty until Open is called.
    /// </summary>
    class CustWrap : ElementDataMgd
    {
        #region Fields

        /// <summary>
        /// Maps a macro UID to an ArrayList of the elements that reference it. AddMacroRef creates
        /// a list on first use, RemoveMacroRef shrinks it, and getListRefMacro hands it out. The
        /// default comparer is used, so UID keys are case-sensitive. The capacity of 2000 is only
        /// an initial size, not a limit.
        /// </summary>
        private Hashtable MacroRefTable { get; set; } = new Hashtable(2000);

        /// <summary>
        /// Decides how open failures and empty-menu warnings reach the user: true shows a dialog
        /// through Messages.Show, false writes text through Messages.WriteMessage. Only the
        /// five-argument constructor can set it to false.
        /// </summary>
        private bool IsShowMsgBox { get; set; } = true;

        private CustWrapMessages Messages { get; set; } = new CustWrapMessages();

        /// <summary>
        /// Partial wrappers keyed by menu group name, with the default case-sensitive comparer.
        /// addPartialCustWrapToHashtable keys by the upper-cased name from getMenuGroupName, while
        /// updateParentCUI and UpdateMenuGroupName store under the names they are given, so lookups
        /// must use exactly the form that was stored.
        /// </summary>
        private Hashtable PartialCUIs { get; set; } = new Hashtable();

        /// <summary>
        /// Used by LookupMigratedHelpString as a two-step lookup: MigrateUIDToTag turns a UID into
        /// a tag, and this table turns the tag into an XlateString. IsMigratingHelpStrings is true
        /// only when this table is non-null and holds at least one entry.
        /// </summary>
        private Hashtable MigrateHelpStringsTable { get; set; }
        private Hashtable MigrateUIDToTag { get; set; }

        /// <summary>
        /// Name of the macro group that GetMacroGrp falls back to. When no group has this name,
        /// GetMacroGrpByName builds a new group with it.
        /// </summary>
        public static string UserMacroGrp { get; set; } = "User";

        /// <summary>
        /// Copied from CustomizationSection when the type is initialized. Open and OpenCui compare
        /// file extensions against these two values ignoring case, so an upper-case extension still
        /// selects the same reader.
        /// </summary>
        private static string EXTENSION_XML { get; set; } = CustomizationSection.EXTENSION_XML;

        private static string EXTENSION_OPC { get; set; } = CustomizationSection.EXTENSION_OPC;

        /// <summary>
        /// Filled once by the static constructor with twelve pairs. Keys and values are stored
        /// exactly as written, and Dictionary lookups on them are case-sensitive.
        /// </summary>
        private static Dictionary<string, string> QATStandardItemMapping { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Default part list for OpenMenuPackage when the caller passes null or an empty array.
        /// Parts are parsed in this order, so Header.cui is always read first, and any name missing
        /// from the package is skipped. These are the same twenty part names that
        /// SaveToMenuPackageFormat writes.
        /// </summary>
        internal static string[] AllPartsToLoad { get; set; } = new string[]
        {
            "Header.cui", "WorkspaceRoot.cui", "MenuGroup.cui", "AcceleratorRoot.cui", "OverrideRoot.cui",
            "MouseButtonRoot.cui", "PopMenuRoot.cui", "ToolbarRoot.cui", "DoubleClickRoot.cui",
            "QuickPropertiesRoot.cui", "RolloverTooltipRoot.cui", "RibbonRoot.cui", "QuickAccessToolbarRoot.cui",
            "ToolPanelRoot.cui", "PanelSetRoot.cui", "ScreenMenuRoot.cui", "ImageMenuRoot.cui",
            "TabletMenuRoot.cui", "DigitizerButtonRoot.cui", "LSPFiles.cui"
        };

        /// <summary>
        /// Images read from the open package, keyed case-insensitively by ImageInfo.Name.
        /// GetLooseImagesFromPackage rebuilds it after an open and after a save. addLooseImage
        /// reads it to copy a packaged bitmap into the loose cache of another wrapper.
        /// </summary>
        public Hashtable PackagedImages
        {
            get { return ValueForHashtable["mPackagedImages"]; }
        }

        /// <summary>
        /// Pending image changes keyed by bare file name, with case ignored. addLooseImage adds
        /// entries, and SaveLooseImages applies them to the package and then empties the table.
        /// </summary>
        public Hashtable LooseImageCache
        {
            get { return ValueForHashtable["mLooseImageCache"]; }
        }
        #endregion

        #region Init
        /// <summary>
        /// Runs once before the type is first used. Dictionary.Add throws on a repeated key, so a
        /// duplicated key here would make type initialization fail and leave CustWrap unusable.
        /// </summary>
        static CustWrap()
        {
            QATStandardItemMapping.Add("ID_QNew", "ZcQATNew");
            QATStandardItemMapping.Add("ID_Open", "ZcQATOpen");
            QATStandardItemMapping.Add("ID_Save", "ZcQATSave");
            QATStandardItemMapping.Add("ID_Print", "ZcQATPlot");
            QATStandardItemMapping.Add("ID_U", "ZcQATUndo");
            QATStandardItemMapping.Add("ID_Redo", "ZcQATRedo");
            QATStandardItemMapping.Add("ID_Matchprop", "ZcQATMatchProp");
            QATStandardItemMapping.Add("ID_Pub", "ZcQATPublish");
            QATStandardItemMapping.Add("ID_Preview", "ZcQATPlotPrev");
            QATStandardItemMapping.Add("ID_Ai_propch", "ZcQATProperties");
            QATStandardItemMapping.Add("ID_SSMPalette", "ZcQATSSM");
            QATStandardItemMapping.Add("ID_Render", "ZcQATRender");
        }

        /// <summary>
        /// Gives each instance its own pair of case-insensitive image tables. With this comparer,
        /// "Save.PNG" and "save.png" name the same entry. Every constructor calls it before it
        /// touches the section.
        /// </summary>
        internal void Init()
        {
            ValueForHashtable["mPackagedImages"] = new Hashtable(new Util.CaseInsensitiveComparer());
            ValueForHashtable["mLooseImageCache"] = new Hashtable(new Util.CaseInsensitiveComparer());
        }

        #endregion

        #region ConstructorGuts
        internal CustWrap(CustomizationSection custSection)
        {
            Init();
            ValueForCustomizationSection["mCustomizationSection"] = custSection;
        }

        /// <summary>
        /// Opens the file at once with dialogs enabled and no items skipped. FileNotFoundException
        /// escapes when the path does not exist.
        /// </summary>
        internal CustWrap(string fileName, CustomizationSection custSection, string[] partsToLoad)
        {
            Init();
            ValueForCustomizationSection["mCustomizationSection"] = custSection;
            ConstructorGuts(fileName, partsToLoad, null);
        }

        /// <summary>
        /// Same as the shorter overload, but IsShowMsgBox is set before ConstructorGuts runs, so a
        /// parse failure during construction is already reported in the chosen way.
        /// </summary>
        internal CustWrap(string fileName, bool showMsgBox, CustomizationSection custSection, 
            string[] partsToLoad, string[] itemsToSkip)
        {
            Init();
            ValueForCustomizationSection["mCustomizationSection"] = custSection;
            IsShowMsgBox = showMsgBox;
            ConstructorGuts(fileName, partsToLoad, itemsToSkip);
        }

        /// <summary>
        /// Checks that the file exists and throws FileNotFoundException without a message if it
        /// does not. The string that Open returns is dropped, so a file that exists but fails to
        /// parse still yields a constructed wrapper; that failure is reported only through
        /// Messages.
        /// </summary>
        private void ConstructorGuts(string fileName, string[] partsToLoad, 
            string[] itemsToSkip)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException();
            }

            Open(fileName, partsToLoad, itemsToSkip);
        }


        #endregion

        #region File Open

        /// <summary>
        /// The path is stored on the section before the extension test because OpenMenuPackage,
        /// OpenCui and OpenMnu all read CUIFileName from the section, not from their parameter. The
        /// result is the path the section ends up with, or null when a reader reported a parse
        /// failure instead of throwing.
        /// </summary>
        internal string Open(string fileName, string[] partsToLoad, string[] itemsToSkip)
        {
            ValueForCustomizationSection["mCustomizationSection"].CUIFileName
                = fileName;

            string fileExt = Path.GetExtension(ValueForCustomizationSection["mCustomizationSection"].
                CUIFileName);
            // A package extension goes to the part-by-part reader, which is the only reader that
            // honours partsToLoad and itemsToSkip.
            if (String.Compare(fileExt, EXTENSION_OPC, true, CultureInfo.InvariantCulture) == 0)
            {
                return OpenMenuPackage(fileName, partsToLoad, itemsToSkip);
            }

            if (String.Compare(fileExt, EXTENSION_XML, true, CultureInfo.InvariantCulture) == 0)
            {
                return OpenCui(fileName);
            }

            // Any extension that matches neither constant, including no extension at all, is sent
            // to the host converter.
            return OpenMnu(fileName);
        }

        /// <summary>
        /// Opens the package read-only and parses each requested part into the section. Errors are
        /// handled in three ways: IOException and UnauthorizedAccessException are rethrown as
        /// FileOpenException carrying the file name; any other exception is shown or written as a
        /// message and the method returns null. The finally block closes a part stream left open by
        /// a failing parse and disposes the package on every path.
        /// </summary>
        private string OpenMenuPackage(string fileName, string[] partsToLoad, string[] itemsToSkip)
        {
            MenuPackage package = null;
            Stream partStream = null;
            try
            {
                package = new MenuPackage();
                package.OpenPackageForRead(ValueForCustomizationSection["mCustomizationSection"].CUIFileName);
                // A package that fails to open is turned into UnauthorizedAccessException, so the
                // caller receives the "File access error" FileOpenException.
                if (!package.IsOpen)
                {
                    throw new UnauthorizedAccessException();
                }

                CUIParser cuiParser = new CUIParser();
                cuiParser.Cs = ValueForCustomizationSection["mCustomizationSection"];
                // CurrentFileVersion and ItemsToSkip are static on CUIParser, so they are shared
                // by every parser and must be set before the first Deserialize call.
                CUIParser.CurrentFileVersion = cuiParser.Cs.CuiFileVersion;

 
				if (itemsToSkip != null)
				{
					// Each entry is added to the shared skip list used while the parts below are
					// parsed.
					foreach (string s in itemsToSkip)
					{
                        CUIParser.ItemsToSkip.Add(s);
					}
				}

				string [] partsToParse;
				// A null or zero-length partsToLoad means load everything. For example, passing {
				// "Header.cui", "RibbonRoot.cui" } reads only those two parts, in that order.
				if (partsToLoad == null || partsToLoad.Length == 0)
				{
					partsToParse = AllPartsToLoad;
				}
				else
				{
					partsToParse = partsToLoad;
				}
				foreach (string s in partsToParse)
				{
					// A part missing from the package gives a null stream and is skipped without
					// error, so a package lacking, for example, TabletMenuRoot.cui still loads.
					partStream = package.GetPartStreamForRead(s);
					if (partStream != null)
					{
						cuiParser.Deserialize(partStream);
						partStream.Close();
						// Nulling the variable after closing keeps the finally block from closing
						// the same stream a second time.
						partStream = null;
					}
				}
                // Empties the shared skip list after all parts are parsed, so the skips do not
                // reach a later open.
                CUIParser.ItemsToSkip.Clear();

				// Runs while the package is still open, because images are read from its parts.
				GetLooseImagesFromPackage(package);

				// ReadOnly comes from the file system attribute of the package file, not from how
				// the package was opened.
				ValueForCustomizationSection["mCustomizationSection"].ReadOnly
					= ((File.GetAttributes(ValueForCustomizationSection["mCustomizationSection"].CUIFileName)
					    & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
            }
            catch (IOException e)
            {
                throw new FileOpenException(
                    String.Format("Error reading file: {0}.",
                        Path.GetFileName(ValueForCustomizationSection["mCustomizationSection"].CUIFileName)), e);
            }
            catch (UnauthorizedAccessException e)
            {
                throw new FileOpenException(
                    String.Format("File access error: {0}.",
                        Path.GetFileName(ValueForCustomizationSection["mCustomizationSection"].CUIFileName)), e);
            }
            catch (Exception e)
            {
                string text = "The customization file you are attempting to open is invalid. " +
                              "Select a different customization file and try again.";
                // The text has no format placeholder, so the exception message does not appear in
                // what the user sees.
                text = String.Format(text, e.Message);
                if (IsShowMsgBox) {
                    Messages.Show(text,"Customization File I/O Error");
                }
                else {
                    Messages.WriteMessage(text);
                }
                // Returning null instead of throwing lets ConstructorGuts finish, so the caller
                // learns of the failure only from this null.
                return null;
            }
            finally
            {
                if (partStream != null)
                {
                    partStream.Close();
                }

                if (package != null)
                {
                    package.Dispose();
                }
            }

			return ValueForCustomizationSection["mCustomizationSection"].CUIFileName;
        }

        /// <summary>
        /// Rebuilds PackagedImages from every part of type "Image", storing each as an ImageInfo
        /// under its Name. When the package is null or closed it returns before clearing, so the
        /// previous contents stay. When no image parts exist the table ends up empty.
        /// </summary>
        private void GetLooseImagesFromPackage(MenuPackage package)
        {
            if (package == null || !package.IsOpen)
            {
                return;
            }

            // Clearing first means an image deleted from the package since the last read is not
            // left behind in the table.
            ValueForHashtable["mPackagedImages"].Clear();
            StringCollection partNames = package.GetPartListByType("Image");
            if (partNames != null && partNames.Count > 0)
            {
                StringEnumerator ie = partNames.GetEnumerator();
                while (ie.MoveNext())
                {
                    string partName = ie.Current;
                    // A listed name is read only if the package still reports the part, and a part
                    // that yields no stream is left out of the table.
                    if (package.HasPart(partName))
                    {
                        Stream stream = package.GetPartStreamForRead(partName);
                        if (stream != null)
                        {
                            MenuPackage.ImageInfo iInfo = new MenuPackage.ImageInfo(partName, stream);
                            ValueForHashtable["mPackagedImages"][iInfo.Name] = iInfo;
                            // Each part stream is closed once its ImageInfo is built, so only one
                            // image stream is open at a time.
                            stream.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses an XML customization from a single stream and then changes CUIFileName to the
        /// package extension. After that change a later Save writes a package next to the XML file
        /// instead of overwriting it. ReadOnly is taken from the XML file's attributes before the
        /// rename. IOException and UnauthorizedAccessException are rethrown as FileOpenException;
        /// any other exception closes the stream, is reported through Messages, and makes the
        /// method return null.
        /// </summary>
        private string OpenCui(string fileName)
        {
            FileStream fs = null;
            try
            {
                // FileShare.Read lets other readers open the file while it is parsed, but blocks
                // writers.
                fs = new FileStream(ValueForCustomizationSection["mCustomizationSection"].CUIFileName,
                    FileMode.Open, FileAccess.Read, FileShare.Read);

                CUIParser p = new CUIParser();
                p.Cs = ValueForCustomizationSection["mCustomizationSection"];
                
                // The whole document is read in one call, so partsToLoad and itemsToSkip have no
                // effect for this format.
                p.Deserialize(fs);
                fs.Close();

                ValueForCustomizationSection["mCustomizationSection"].ReadOnly
                    = ((File.GetAttributes(ValueForCustomizationSection["mCustomizationSection"].CUIFileName)
                        & FileAttributes.ReadOnly)
                       == FileAttributes.ReadOnly);

                // Example: a section opened from "menu.xml" ends with the same name carrying
                // EXTENSION_OPC, and that new name is what Open returns.
                ValueForCustomizationSection["mCustomizationSection"].CUIFileName
                    = Path.ChangeExtension(ValueForCustomizationSection["mCustomizationSection"].CUIFileName,
                        EXTENSION_OPC);
            }
            catch (IOException e)
            {
                string text = "Error reading file: {0}.";
                text = String.Format(text,
                    Path.GetFileName(ValueForCustomizationSection
                        ["mCustomizationSection"].CUIFileName));
                throw new FileOpenException(text, e);
            }
            catch (UnauthorizedAccessException e)
            {
                string text = "File access error: {0}.";
                text = String.Format(text,
                    Path.GetFileName(ValueForCustomizationSection
                        ["mCustomizationSection"].CUIFileName));
                throw new FileOpenException(text, e);
            }
            catch (Exception e)
            {
                if (fs != null)
                {
                    fs.Close();
                }
                string text = "The customization file you are attempting to open is invalid. " +
                              "Select a different customization file and try again.";
                text = String.Format(text, e.Message);
                if (IsShowMsgBox) {
                    Messages.Show(text ,"Customization File I/O Error");
                }
                else {
                    Messages.WriteMessage(text);
                }
                return null;
            }
            return ValueForCustomizationSection["mCustomizationSection"].CUIFileName;
        }

        /// <summary>
        /// Has the host convert the file into a package, switches CUIFileName to the package
        /// extension, and loads every part of that package. CustomizationSection.IsParsing stays
        /// true for the whole conversion and load, and finally resets it even when an exception
        /// escapes. The return value is whatever OpenMenuPackage returned, so a package that cannot
        /// be read leaves CUIFileName null and the method returns null.
        /// </summary>
        private string OpenMnu(string fileName)
        {
            try
            {
                CustomizationSection.IsParsing = true;
                // Only the file at fileName is converted. The code that follows assumes the
                // package sits beside it under the same name with the package extension.
                int rc = Util.HostService.ConvertMnuToCUIX(fileName);
                ValueForCustomizationSection["mCustomizationSection"].CUIFileName =
                    Path.ChangeExtension(ValueForCustomizationSection["mCustomizationSection"].CUIFileName,
                        EXTENSION_OPC);
                // All parts are loaded and nothing is skipped, because null is passed for both
                // lists.
                ValueForCustomizationSection["mCustomizationSection"].CUIFileName
                    = OpenMenuPackage(
                        ValueForCustomizationSection["mCustomizationSection"].CUIFileName, null, null);
                CustomizationSection.IsParsing = false;
            }
            catch (FileSaveException)
            {
                // FileSaveException is passed through unchanged instead of being wrapped as a
                // FileOpenException.
                throw;
            }
            catch (IOException e)
            {
                string text = "Error reading file: {0}.";
                text = String.Format(text,
                    Path.GetFileName(ValueForCustomizationSection["mCustomizationSection"].CUIFileName));
                throw new FileOpenException(text, e);
            }
            catch (UnauthorizedAccessException e)
            {
                string text = "File access error: {0}.";
                text = String.Format(text,
                    Path.GetFileName(ValueForCustomizationSection["mCustomizationSection"].CUIFileName));
                throw new FileOpenException(text, e);
            }
            catch (Exception e)
            {
                // Only dialog mode shows the full exception text. The log path writes just the
                // fixed title.
                string text = string.Format("Exception: {0}.\n", e.ToString());
                if (IsShowMsgBox)
                {
                    Messages.Show(text, "MNU/MNS Conversion failed");
                }
                else
                {
                    Messages.WriteMessage("MNU/MNS Conversion failed");
                }
                return null;
            }
            finally
            {
                CustomizationSection.IsParsing = false;
            }
            return ValueForCustomizationSection["mCustomizationSection"].CUIFileName;
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Replaces oldName with newName in every menu-group reference this customization holds:
        /// toolbar flyouts, macros (through RenameMenuGroup), image menu slide libraries and
        /// workspace ribbon tab references. Example with "GRP1" renamed to "GRP2": a flyout whose
        /// MenuGroup is "grp1" is left alone because flyouts are compared with ==, but a slide
        /// library "grp1" is changed because String.Compare ignores case there. recursiveCall true
        /// does only this local pass; false also updates the wider structure described below.
        /// </summary>
        internal void UpdateMenuGroupName(string oldName, string newName, bool recursiveCall)
        {
            // Update Toolbar references
            if (cuixDb.MenuGroup == null)
            {
                // Without a menu group nothing is changed, not even the workspace or parent steps
                // further down.
                return;
            }
            ToolbarCollection allToolbars = cuixDb.MenuGroup.Toolbars;
            foreach (Toolbar dbToolbar in allToolbars)
            {
                foreach (ToolbarItemBase obj in dbToolbar.ToolbarItems)
                {
                    ToolbarFlyout tbFlyout = obj as ToolbarFlyout;
                    // Only flyouts are changed, and each one is marked modified so its part is
                    // written on the next save.
                    if (tbFlyout != null && tbFlyout.MenuGroup == oldName)
                    {
                        tbFlyout.MenuGroup = newName;
                        tbFlyout.SetIsModified();
                    }
                }
            }

            // Update HelpStrings
            foreach (MacroGroup mg in cuixDb.MenuGroup.MacroGroups)
            {
                foreach (MenuMacro mm in mg.MenuMacros)
                {
                    // Macro help-string references are renamed by MenuMacro itself, which decides
                    // which of its references match.
                    mm.RenameMenuGroup(oldName, newName);
                }
            }

            // Update Image References 
            foreach (ImageMenu ism in cuixDb.MenuGroup.ImageMenus)
            {
                foreach (ImageMenuItem imi in ism.ImageMenuItems)
                {
                    if (String.Compare(imi.SlideLibrary, oldName, true) == 0)
                    {
                        imi.SlideLibrary = newName;
                    }
                }
            }

            // Update Workspace ribbon tab references
            foreach (Workspace ws in cuixDb.Workspaces)
            {
                foreach (WSRibbonTabSourceReference wsTabRef in ws.WorkspaceRibbonRoot.WorkspaceTabs)
                {
                    if (String.Compare(wsTabRef.MenuGroup, oldName, true) == 0)
                    {
                        wsTabRef.MenuGroup = newName;
                    }
                }
            }

            // The wider update runs only on the outer call. Every nested call passes true, which
            // stops the main wrapper and its partials from calling each other back and forth.
            if (!recursiveCall)
            {
                // For the main customization, workspace pop menus, toolbars and the quick access
                // toolbar are renamed on exact matches, and then every partial gets the local
                // pass.
                if (ParentCUI == null)
                {
                    foreach (Workspace ws in cuixDb.HeaderSection.Workspaces)
                    {
                        foreach (WorkspacePopMenu wsPop in ws.WorkspacePopMenus)
                        {
                            if (wsPop.MenuGroup == oldName)
                            {
                                wsPop.MenuGroup = newName;
                                wsPop.SetIsModified();
                            }
                        }

                        foreach (WorkspaceToolbar wsTool in ws.WorkspaceToolbars)
                        {
                            if (wsTool.MenuGroup == oldName)
                            {
                                wsTool.MenuGroup = newName;
                                wsTool.SetIsModified();
                            }
                        }

                        WorkspaceQuickAccessToolbar wsQuick = ws.WorkspaceQuickAccessToolbar;
                        if (wsQuick != null && wsQuick.MenuGroup == oldName)
                        {
                            wsQuick.MenuGroup = newName;
                        }
                    }
                    
                    {
                        // The recursive calls pass true and so never change PartialCUIs, which
                        // keeps the live Values view safe to enumerate during this loop.
                        foreach (CustWrap cuiWrap in getPartialCUIs())
                        {
                            cuiWrap.UpdateMenuGroupName(oldName, newName, true);
                        }
                    }
                }
                else
                {
                    // This is a partial CUI
                    ParentCUI.UpdateMenuGroupName(oldName, newName, true);
                    // The partial moves itself to the new key in the parent's table, and the
                    // header is marked modified so the rename is written on the next save.
                    ParentCUI.PartialCUIs.Remove(oldName);
                    ParentCUI.PartialCUIs[newName] = this;
                    cuixDb.SetHeaderSectionIsModified();
                }
            }
        }
        /// <summary>
        /// Moves obj from the list for oldMacUID to the list for newMacUI. A null old UID only
        /// adds, and a null new UID only removes. A null obj throws ArgumentNullException before
        /// anything changes.
        /// </summary>
        public void UpdateMacroRef(string oldMacUID, string newMacUI, ElementBase obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException();
            }

            if (oldMacUID != null)
            {
                RemoveMacroRef(oldMacUID, obj);
            }
            if (newMacUI != null)
            {
                AddMacroRef(newMacUI, obj);
            }
        }
        /// <summary>
        /// UIDs that are null, empty or only whitespace are ignored. ArrayList.Remove drops only
        /// the first occurrence of obj, and a list left empty stays in MacroRefTable.
        /// </summary>
        public void RemoveMacroRef(string macUI, ElementBase obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException();
            }
            if ((macUI == null) || (macUI.Trim().Length == 0))
            {
                return;
            }
            ArrayList ary = MacroRefTable[macUI] as ArrayList;
            if (ary != null)
            {
                ary.Remove(obj);
            }
        }

        /// <summary>
        /// Appends without checking for duplicates, so adding the same element twice stores it
        /// twice, and one RemoveMacroRef then removes only one copy. A null uid makes the Hashtable
        /// indexer throw ArgumentNullException.
        /// </summary>
        public void AddMacroRef(string uid, ElementBase obj)
        {
            ArrayList ary = (ArrayList)MacroRefTable[uid];
            if (ary == null)
            {
                ary = new ArrayList();
                MacroRefTable.Add(uid, ary);
            }
            ary.Add(obj); 
        }

        /// <summary>
        /// Returns the table's live Values collection, not a copy, so adding or removing partials
        /// while a caller enumerates it makes the enumerator throw.
        /// </summary>
        public ICollection getPartialCUIs()
        {
            return PartialCUIs.Values;
        }

        #region getMenuMacro Methods
        /// <summary>
        /// Gives null both for a null UID and for a UID that is missing or maps to an element of
        /// another type.
        /// </summary>
        public MenuMacro getMenuMacro(string uid)
        {
            if (uid != null)
            {
                return ValueForCustomizationSection["mCustomizationSection"].UIDTable[uid] as MenuMacro;
            }
            else
            {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Forces the package extension, for example "C:\work\menu.xml" becomes "C:\work\menu" with
        /// EXTENSION_OPC, then marks every part modified. That way every part is written to the new
        /// file even when Save does not choose saveAll.
        /// </summary>
        internal bool SaveAs(string filename)
        {
            string ext = Path.GetExtension(filename);
            if (String.Compare(ext, EXTENSION_OPC,true) != 0) {
                filename = Path.ChangeExtension(filename, EXTENSION_OPC);
            }

            ValueForCustomizationSection["mCustomizationSection"].CUIFileName = filename;
            ValueForCustomizationSection["mCustomizationSection"].MarkAllPartsModified();

            return Save();
        }

        /// <summary>
        /// Steps run in a fixed order: an incompatible file version may not overwrite
        /// CUIOriginalFileName (names compared ignoring case) and throws FileSaveException;
        /// FileValidation repairs the in-memory data; the file version is updated; then saveAll is
        /// decided and the package is written. Saving an incompatible version under a different
        /// name is allowed.
        /// </summary>
        internal bool Save()
        {
            if (!ValueForCustomizationSection["mCustomizationSection"].IsFileVersionCompatible
                && (Util.IsEqualNoCase(ValueForCustomizationSection["mCustomizationSection"].CUIFileName,
                    ValueForCustomizationSection["mCustomizationSection"].CUIOriginalFileName)))
            {
                string text = "Customization file '{0}' is an incompatible format and can not be overwritten.";
                text = String.Format(text,
                    Path.GetFileName(ValueForCustomizationSection["mCustomizationSection"].CUIFileName));
                throw new FileSaveException(text, null);
            }
            // FileValidation returns true on every path, so saving always goes on past this point.
            if (!FileValidation())
            {
                return false;
            }
            cuixDb.UpdateFileVersion();
            bool saveAll = false;
            {
                string fileName = ValueForCustomizationSection["mCustomizationSection"].CUIFileName;
                string fileExt = Path.GetExtension(fileName);
                // A name without the package extension is switched to one, and because that target
                // holds nothing yet, every part is written.
                if (String.Compare(fileExt, EXTENSION_OPC,true) != 0)
                {
                    fileName = Path.ChangeExtension(fileName, EXTENSION_OPC);
                    ValueForCustomizationSection["mCustomizationSection"].CUIFileName = fileName;
                    saveAll = true;
                }
                else if(System.String.Compare(System.IO.Path.GetExtension(
                    ValueForCustomizationSection["mCustomizationSection"].CUIOriginalFileName), EXTENSION_OPC, true) != 0)
                {
                    // The original file was not a package, so every part is written
                    saveAll = true; 
                }
            }
            // The result is true when writing succeeds. Write failures reach the caller as
            // FileSaveException, not as false.
            return SaveToMenuPackageFormat(saveAll);
        }

        /// <summary>
        /// Called when we are preparing to save the customizations.
        /// NOTE: This function will manipulate the in-memory 
        /// representation of the CUIX in order to fix up any
        /// inconsistencies that are found.
        /// </summary>
        private bool FileValidation()
        {

            // Broken references are removed before the emptiness scan on purpose: IsPopMenuEmpty
            // treats a reference it cannot resolve as content, so a menu whose only items point
            // nowhere would otherwise count as non-empty.
            findAndFixBrokenSubMenus();
            findAndFixBrokenToolbarFlyouts();

            verifyAndFixDashboardPanels();
            // Both lists are shared by every IsPopMenuEmpty call below, so each menu is classified
            // once even when several menus reference it.
            ArrayList arrEmpty = new ArrayList();
            ArrayList arrNone = new ArrayList();
            foreach (PopMenu pop in cuixDb.MenuGroup.PopMenus)
            {
                // Every menu in the group is classified, and arrEmpty collects empty menus in the
                // order the recursion finishes them, so a submenu comes before a menu that refers
                // to it.
                IsPopMenuEmpty(pop, arrEmpty, arrNone);
            }

            // Just first 5 empty menus
            for (int ii = 0; ii < arrEmpty.Count && ii < 5; ii++)
            {
                // At most five empty menus are handled. Any beyond the fifth are neither reported
                // nor deleted during this save.
                PopMenu pop = arrEmpty[ii] as PopMenu;
                string strLog = null;

                if (pop != null && pop.TopLevelMenu)
                {
                    strLog = String.Format(LocalDbCuiResources.GetString("IDS_CUI_EMPTY_TOPLEVEL_MENU_MSG"), pop.Name);
                }
                else if (pop != null && !pop.TopLevelMenu)
                {
                    // An empty submenu that some chain of menus leads back to a top-level menu is
                    // only reported. An empty submenu with no such chain is removed from PopMenus.
                    PopMenu topMenu = findTopLevelMenu(pop);
                    if (topMenu != null)
                    {
                        strLog = String.Format(LocalDbCuiResources.GetString("IDS_CUI_EMPTY_SUB_MENU_MSG"), pop.Name);
                    }
                    else
                    {
                        strLog = String.Format(LocalDbCuiResources.GetString("IDS_DeletingMenu"), pop.Name);
                        cuixDb.MenuGroup.PopMenus.Remove(pop);
                    }
                }
                if (IsShowMsgBox)
                {
                    Messages.Show(strLog, LocalDbCuiResources.GetString("IDS_CUI_EMPTY_POPMENU_TITLE"));
                }
                else
                {
                    // In log mode a newline is appended, because WriteMessage output is line based
                    // while the dialog is not.
                    Messages.WriteMessage(strLog + "\n");
                }
            }
            return true;
        }

        /// <summary>
        /// Removes every submenu reference whose MenuReference does not resolve to a PopMenu in
        /// this section's UIDTable. Items are scanned from the end so removing one does not shift
        /// the indexes still to be visited.
        /// </summary>
        private void findAndFixBrokenSubMenus()
        {
            foreach (PopMenu pop in cuixDb.MenuGroup.PopMenus)
            {
                // Work backwards through list so that we can easily delete from it.
                for (int ndx = pop.PopMenuItems.Count - 1; ndx >= 0; ndx--)
                {
                    PopMenuItemBase x = pop.PopMenuItems[ndx];
                    PopMenuRef popRef = x as PopMenuRef;
                    if (popRef != null)
                    {
                        // Only this section's UIDTable is searched, so a reference to a menu that
                        // lives in another customization counts as broken and is removed.
                        PopMenu subMenu = getPopMenu(popRef.MenuReference);
                        if (subMenu == null)
                        {
                            pop.PopMenuItems.Remove(x);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Both lookups return null for a null UID, for an unknown UID, or for a UID that names an
        /// element of a different type.
        /// </summary>
        public PopMenu getPopMenu(string uid)
        {
            return uid == null ? null : ValueForCustomizationSection["mCustomizationSection"].UIDTable[uid] as PopMenu;
        }
        public Toolbar getToolbar(string uid)
        {
            return uid == null ? null : ValueForCustomizationSection["mCustomizationSection"].UIDTable[uid] as Toolbar;
        }

        /// <summary>
        /// Removes toolbar flyouts whose target toolbar alias cannot be found. The flyout's
        /// MenuGroup is compared with this group's name ignoring case; when it names another group
        /// the partial with that exact key is searched instead. Example: in group "MAIN", a flyout
        /// with group "main" and reference "TB_X" is checked against this group's toolbars and
        /// removed if no toolbar has alias TB_X.
        /// </summary>
        private void findAndFixBrokenToolbarFlyouts()
        {
            // Toolbars have flyouts (an id) which point to Toolbars which may be deleted from
            // the CUIX file.  When this situation occurs the menu is broken.  This method fixes this.
            foreach (Toolbar tb in cuixDb.MenuGroup.Toolbars)
            {
                // Work backwards through list so that we can easily delete from it.
                for (int ndx = tb.ToolbarItems.Count - 1; ndx >= 0; ndx--)
                {
                    ToolbarItemBase x = tb.ToolbarItems[ndx];
                    ToolbarFlyout tbFlyout = x as ToolbarFlyout;

                    if (tbFlyout != null)
                    {
                        Toolbar flyoutToolbar = null;
                        if (tbFlyout.MenuGroup.Equals(cuixDb.MenuGroup.Name,
                            StringComparison.InvariantCultureIgnoreCase))
                        {
                            flyoutToolbar = cuixDb.MenuGroup.Toolbars.FindToolbarWithAlias
                                (tbFlyout.ToolbarReference);
                        }
                        else
                        {
                            // Partials are looked up with the flyout's group name exactly as
                            // written, because PartialCUIs compares keys case-sensitively.
                            CustWrap cw = getPartialCUI(tbFlyout.MenuGroup);
                            if (cw == null)
                            {
                                // A flyout that points into a group not loaded as a partial is
                                // kept, because there is nothing here to check it against.
                                continue;
                            }
                            flyoutToolbar = cw.ValueForCustomizationSection["mCustomizationSection"].MenuGroup.Toolbars
                                .FindToolbarWithAlias(tbFlyout.ToolbarReference);
                        }
                        if (flyoutToolbar == null)
                        {
                            tb.ToolbarItems.Remove(x);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the partial stored under exactly this key, or null for a null name or a missing
        /// key. The default Hashtable comparer makes the match case-sensitive, so "extra" does not
        /// find an entry stored as "EXTRA".
        /// </summary>
        public CustWrap getPartialCUI(string dbMenuGroup)
        {
            if (dbMenuGroup == null)
            {
                return null;
            }
            CustWrap cw;
            if (PartialCUIs.ContainsKey(dbMenuGroup))
            {
                cw = PartialCUIs[dbMenuGroup] as CustWrap;
            }
            else
            {
                return null;
            }
            return cw;
        }

        /// <summary>
        /// Go thru tool panels, mark any referenced tool panels, and then delete unreferenced tool panels.
        /// Go thru panels sets and make sure ToolPanels referenced by the panels exist.  Delete invalid panels.
        /// If a panel has no UpperToolpanel and a LowerToolPanel, add the Lower to the Upper and delete the LowerToolPanel.
        /// NOTES:
        ///     If we ever allow for more than 2 tool panels per panel then the logic here needs to be modified.
        /// </summary>
        private void verifyAndFixDashboardPanels()
        {
            // Findings are collected during the scan and removals happen only afterwards, so no
            // collection is changed while it is being enumerated. A tool panel may be added to
            // used more than once; that only matters for Contains, which still works.
            ArrayList used = new ArrayList();
            ArrayList unused = new ArrayList();
            ArrayList badFlyouts = new ArrayList();
            ArrayList invalidPanels = new ArrayList();

            // identify unusedPanels and validate Panels
            if (cuixDb.MenuGroup.PanelSets.Count > 0)
            {
                // Only the first panel set is examined. With no panel sets at all, used stays
                // empty and every ToolPanel in the group is removed further down.
                foreach (Panel panel in cuixDb.MenuGroup.PanelSets[0].Panels)
                {
                    // Top ToolPanel
                    ToolPanel tp = panel.UpperToolPanel;
                    // Set when the panel has no upper tool panel, and then decides below whether
                    // the lower one is promoted or the whole panel is dropped.
                    bool isPanelInvalid = false;
                    // upper is null for floating toolpanelsets
                    if (tp != null)
                    {
                        // mark toolPanel and any flyout panels as being used.
                        used.Add(tp);
                        // Flyouts inside a panel that is in use keep their target tool panels
                        // alive. A flyout whose alias matches no tool panel is queued for removal.
                        foreach (ToolbarItemBase tbi in tp.ToolbarItems)
                        {
                            ToolbarFlyout tbFlyout = tbi as ToolbarFlyout;
                            if (tbFlyout != null)
                            {
                                ToolPanel tpFlyout =
                                    cuixDb.MenuGroup.ToolPanels.FindToolPanelWithAlias(tbFlyout.ToolbarReference);
                                if (tpFlyout == null)
                                {
                                    badFlyouts.Add(tbFlyout);
                                }
                                else
                                {
                                    used.Add(tpFlyout);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Example: a panel with only a lower tool panel keeps it by promotion
                        // below; a panel with neither is queued in invalidPanels.
                        isPanelInvalid = true;
                    }
                    // Bottom ToolPanel
                    tp = panel.LowerToolPanel;

                    // The lower tool panel and its flyout targets are marked as used in the same
                    // way as the upper one.
                    if (tp != null)
                    {
                        // mark toolPanel and any flyout panels as being used.
                        used.Add(tp);
                        foreach (ToolbarItemBase tbi in tp.ToolbarItems)
                        {
                            ToolbarFlyout tbFlyout = tbi as ToolbarFlyout;
                            if (tbFlyout != null)
                            {
                                ToolPanel tpFlyout = cuixDb.MenuGroup.ToolPanels.
                                    FindToolPanelWithAlias(tbFlyout.ToolbarReference);
                                if (tpFlyout == null)
                                {
                                    badFlyouts.Add(tbFlyout);
                                }
                                else
                                {
                                    used.Add(tpFlyout);
                                }
                            }
                        }

                        if (isPanelInvalid)
                        {
                            // Fills the empty upper slot with the lower panel and clears the lower
                            // slot, so the panel keeps a single tool panel at the top.
                            panel.UpperPanel = panel.LowerPanel;
                            panel.LowerPanel = null;
                        }
                    }
                    else if (isPanelInvalid)
                    {
                        // A panel with neither tool panel is removed after the scan.
                        invalidPanels.Add(panel);
                    }
                    else
                    {
                        // there is only one ToolPanel in this panel.
                        panel.LowerPanel = null;
                    }
                }
            }

            // Make list of the unused ToolPanels
            foreach (ToolPanel tp in cuixDb.MenuGroup.ToolPanels)
            {
                // A tool panel counts as unused when no panel in the first set references it
                // either directly or as a flyout target.
                if (used.Contains(tp) == false)
                {
                    unused.Add(tp);
                }
            }

            // Remove unused ToolPanels from the CUI
            for (int ii = unused.Count - 1; ii >= 0; ii--)
            {
                // Each item is removed through its own Parent collection, which need not be the
                // collection the loop read from.
                ToolPanel tp = unused[ii] as ToolPanel;
                if (tp != null)
                {
                    tp.Parent.ToolPanels.Remove(tp);
                }
            }

            // Remove bad Flyouts
            for (int ii = badFlyouts.Count - 1; ii >= 0; ii--)
            {
                // Flyouts whose target was missing are removed from the toolbar items of the tool
                // panel that holds them.
                ToolbarFlyout tbf = badFlyouts[ii] as ToolbarFlyout;
                if (tbf != null)
                {
                    tbf.Parent.ToolbarItems.Remove(tbf);
                }
            }

            // Remove invalid panels
            for (int ii = invalidPanels.Count - 1; ii >= 0; ii--)
            {
                // Invalid panels are removed last, so they are no longer in the panel set once
                // this method returns.
                Panel panel = invalidPanels[ii] as Panel;
                if (panel != null)
                {
                    panel.Parent.Panels.Remove(panel);
                }
            }
        }

        /// <summary>
        /// A menu is empty when every item is a submenu reference to another empty menu. Any other
        /// item kind, or a reference that resolves to a non-empty or missing menu, makes it
        /// non-empty, and a menu with no items or a null item list is empty. Example: A holds only
        /// a reference to B and B has no items, so B and then A are added to arrEmpty; if B also
        /// held a command, both would go to arrNone.
        /// </summary>
        private bool IsPopMenuEmpty(PopMenu pop, ArrayList arrEmpty, ArrayList arrNone)
        {
            if (pop == null)
            {
                // A null menu, which is what an unresolved reference becomes, is reported as not
                // empty and is recorded in neither list.
                return false;
            }

            // None dont check further!
            if (arrNone.Contains(pop))
            {
                // Earlier results are reused from the two lists instead of being computed again.
                return false;
            }

            // Empty, computed once
            if (arrEmpty.Contains(pop))
            {
                return true;
            }

            bool poEmpty = true; 

            if (pop.PopMenuItems != null)
            {
                for (int ndx = pop.PopMenuItems.Count - 1; ndx >= 0; ndx--)
                {
                    PopMenuRef popRef = pop.PopMenuItems[ndx] as PopMenuRef;

                    // The loop does not stop at the first non-empty item, so every referenced
                    // submenu is still classified and recorded.
                    if ((popRef == null) || (!IsPopMenuEmpty(getPopMenu(popRef.MenuReference), arrEmpty, arrNone)))
                    {
                        poEmpty = false;
                    }
                }
            }

            if (poEmpty)
            {
                arrEmpty.Add(pop);
            }
            else
            {
                arrNone.Add(pop);
            }

            return poEmpty;
        }

        /// <summary>
        /// Searches every menu for a submenu reference whose MenuReference equals
        /// submenu.ElementID, then climbs through that reference's parent until a top-level menu is
        /// reached. Only the first referencing menu found is followed. The result is null when no
        /// menu refers to the submenu.
        /// </summary>
        private PopMenu findTopLevelMenu(PopMenu submenu)
        {
            foreach (PopMenu pop in cuixDb.MenuGroup.PopMenus)
            {  
                // Look at all the submenus
                foreach (PopMenuItemBase popItem in pop.PopMenuItems)
                {
                    PopMenuRef popRef = popItem as PopMenuRef;
                    if (popRef != null && popRef.MenuReference == submenu.ElementID)
                    {
                        if (popRef.Parent.TopLevelMenu)
                        {
                            return popRef.Parent;
                        }
                        else 
                        {
                            return findTopLevelMenu(popRef.Parent);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Opens the existing package for writing or creates a new one, then writes each part that
        /// saveAll or its modified flag selects. The MNR entry, loose images and the image table
        /// are handled next, and makeClean runs only after every write has succeeded, so a failed
        /// save leaves the modified flags set for the next try. IOException and
        /// UnauthorizedAccessException become FileSaveException; any other exception passes through
        /// unchanged.
        /// </summary>
        private bool SaveToMenuPackageFormat(bool saveAll)
        {
            try
            {
                MenuPackage package = new MenuPackage();
                if (File.Exists(ValueForCustomizationSection["mCustomizationSection"].CUIFileName))
                {
                    package.OpenPackageForWrite(ValueForCustomizationSection["mCustomizationSection"].CUIFileName);
                }
                else
                {
                    package.CreatePackage(ValueForCustomizationSection["mCustomizationSection"].CUIFileName);
                }

                // A package that could not be opened or created is reported through the
                // UnauthorizedAccessException path, which explains the failure by whether the file
                // exists.
                if (!package.IsOpen)
                {
                    throw new UnauthorizedAccessException();
                }

                CUIParser cuiParser = new CUIParser();
                cuiParser.Cs = ValueForCustomizationSection["mCustomizationSection"];
                // One parser is reused for every part; RootElementName is changed for each part
                // inside SaveMenuPackagePart.
                cuiParser.MenuPackageSerialization = true;

                // The header part holds the section object itself, not one of its collections.
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].HeaderSectionIsModified)
                {
                    SaveMenuPackagePart(package, cuiParser, "Header.cui", "CustSection",
                                        ValueForCustomizationSection["mCustomizationSection"]);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].WorkspacesAreModified)
                {
                    SaveMenuPackagePart(package, cuiParser, "WorkspaceRoot.cui", "WorkspaceRoot",
                                        ValueForCustomizationSection["mCustomizationSection"].Workspaces);
                }
                // The MenuGroup part is selected by the MacroGroups modified flag.
                if(saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.MacroGroups))
                {
                    SaveMenuPackagePart(package, cuiParser, "MenuGroup.cui", "MenuGroup",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.Accelerators))
                {
                    SaveMenuPackagePart(package, cuiParser, "AcceleratorRoot.cui", "AcceleratorRoot",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup.Accelerators);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.TemporaryOverrides))
                {
                    SaveMenuPackagePart(package, cuiParser, "OverrideRoot.cui", "OverrideRoot",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup.TemporaryOverrides);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.MouseButtons))
                {
                    SaveMenuPackagePart(package, cuiParser, "MouseButtonRoot.cui", "MouseButtonRoot",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup.MouseButtons);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.PopMenus))
                {
                    SaveMenuPackagePart(package, cuiParser, "PopMenuRoot.cui", "PopMenuRoot",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup.PopMenus);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.Toolbars))
                {
                    SaveMenuPackagePart(package, cuiParser, "ToolbarRoot.cui", "ToolbarRoot",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup.Toolbars);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.DoubleClickActions))
                {
                    SaveMenuPackagePart(package, cuiParser, "DoubleClickRoot.cui", "DoubleClickRoot",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup.DoubleClickActions);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.QuickPropertiesObjectTypes))
                {
                    SaveMenuPackagePart(package, cuiParser, "QuickPropertiesRoot.cui", "QuickPropertiesRoot",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup.QuickPropertiesObjectTypes);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.RolloverTooltipObjectTypes))
                {
                    SaveMenuPackagePart(package, cuiParser, "RolloverTooltipRoot.cui", "RolloverTooltipRoot",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup.RolloverTooltipObjectTypes);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.RibbonRoot))
                {
                    SaveMenuPackagePart(package, cuiParser, "RibbonRoot.cui", "RibbonRoot",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup.RibbonRoot);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.QuickAccessToobars))
                {
                    SaveMenuPackagePart(package, cuiParser, "QuickAccessToolbarRoot.cui", "QuickAccessToolbarRoot",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup.QuickAccessToolbars);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.DashboardToolPanels))
                {
                    SaveMenuPackagePart(package, cuiParser, "ToolPanelRoot.cui", "ToolPanelRoot",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup.ToolPanels);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.DashboardPanelSets))
                {
                    SaveMenuPackagePart(package, cuiParser, "PanelSetRoot.cui", "PanelSetRoot",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup.PanelSets);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.ScreenMenus))
                {
                    SaveMenuPackagePart(package, cuiParser, "ScreenMenuRoot.cui", "ScreenMenuRoot",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup.ScreenMenus);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.ImageMenus))
                {
                    SaveMenuPackagePart(package, cuiParser, "ImageMenuRoot.cui", "ImageMenuRoot",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup.ImageMenus);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.TabletMenus))
                {
                    SaveMenuPackagePart(package, cuiParser, "TabletMenuRoot.cui", "TabletMenuRoot",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup.TabletMenus);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.DigitizerButtons))
                {
                    SaveMenuPackagePart(package, cuiParser, "DigitizerButtonRoot.cui", "DigitizerButtonRoot",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup.DigitizerButtons);
                }
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MenuGroup.IsModified(MenuGroup.ItemsCollection.LspFile))
                {
                    SaveMenuPackagePart(package, cuiParser, "LSPFiles.cui", "LSPFiles",
                                        ValueForCustomizationSection["mCustomizationSection"].MenuGroup.LspFiles);
                }
                
                // Only the modified date of the VirtualMNRRoot part is touched; no content is
                // written to it.
                if (saveAll || ValueForCustomizationSection["mCustomizationSection"].MNRRebuildRequired)
                {
                    package.UpdatePartModifiedDate("VirtualMNRRoot");
                }

                // Images are written before the table is rebuilt, so PackagedImages then holds the
                // newly added images and no longer holds deleted ones.
                SaveLooseImages(package);
                GetLooseImagesFromPackage(package);

                package.Dispose();

                // Resets the modified flags. It is reached only when every write above completed.
                ValueForCustomizationSection["mCustomizationSection"].makeClean();
            }
            catch (IOException e)
            {
                string text = "Error writing file '{0}'";
                text = String.Format(text,
                    Path.GetFileName(ValueForCustomizationSection["mCustomizationSection"].CUIFileName));
                throw new FileSaveException(text, e);
            }
            catch (UnauthorizedAccessException e)
            {
                // The message depends on whether the target file exists: an existing file is
                // reported as write protected, a missing one as not creatable, and the missing
                // case shows the full path instead of the bare name.
                string text = String.Empty;
                {
                    if (File.Exists(ValueForCustomizationSection["mCustomizationSection"].CUIFileName))
                    {
                        text = "Customization file '{0}' is write protected.";
                        text = String.Format(text,
                            Path.GetFileName(ValueForCustomizationSection["mCustomizationSection"].CUIFileName));
                    }
                    else
                    {
                        text = "Write permission denied. Unable to create: '{0}'";
                        text = String.Format(text,
                            ValueForCustomizationSection["mCustomizationSection"].CUIFileName);
                    }
                }
                throw new FileSaveException(text, e);
            }

            return true;
        }

        /// <summary>
        /// Replaces one part's content with the serialized rootElement and updates the part's date.
        /// When the package gives no stream, the part is skipped silently and its date is left
        /// unchanged.
        /// </summary>
        private void SaveMenuPackagePart(MenuPackage package, CUIParser parser, 
            string streamName, string rootName, object rootElement)
        {
            Stream partStream = package.GetPartStreamForWrite(streamName, true);
            if (partStream != null)
            {
                // RootElementName must be set before Serialize, because the same parser writes
                // every part.
                parser.RootElementName = rootName;
                parser.Serialize(partStream, rootElement);
                package.UpdatePartModifiedDate(streamName);
            }

            if (partStream != null)
            {
                partStream.Close();
            }
        }

        /// <summary>
        /// Applies every cached image change. An Add entry is written only when no part with that
        /// name exists yet, so a changed image stored under an existing name is not rewritten. Any
        /// other action deletes the part, and errors during that delete are ignored. The cache is
        /// emptied at the end whatever happened to the entries.
        /// </summary>
        private void SaveLooseImages(MenuPackage package)
        {
            foreach (CachedImage iInfo in ValueForHashtable["mLooseImageCache"].Values)
            {
                string partName = iInfo.Name;
                if (iInfo.Action == CachedImage.ActionType.Add)
                {
                    // Expect new or changed images, if name exists no changes occurred, else insert
                    if (!package.HasPart(partName))
                    {
                        using (Stream stream = package.GetPartStreamForWrite(partName, true))
                        {
                            if (stream != null)
                            {
                                // A file path takes precedence; its bytes are copied into the part
                                // unchanged.
                                if (!String.IsNullOrEmpty(iInfo.PathName))
                                {
                                    byte[] bytes = File.ReadAllBytes(iInfo.PathName);
                                    stream.Write(bytes, 0 , bytes.GetLength(0));
                                }
                                else if (iInfo.Bitmap != null)
                                {
                                    // The cached bitmap is copied, and only the copy is disposed
                                    // after writing, so the cached bitmap stays usable.
                                    Bitmap bitmap = new Bitmap(iInfo.Bitmap);
                                    try
                                    {
                                        bitmap.Save(stream, ImageFormat.Png); // This is the preferred format since the file is smaller
                                    }
                                    catch (Exception)
                                    {
                                        bitmap.Save(stream, ImageFormat.Bmp); // For some reason there are bad images
                                    }
                                    bitmap.Dispose();
                                }
                                stream.Close();
                            }
                        }
                    }
                }
                else if (package.HasPart(partName) && package.IsOpen)
                {
                    try
                    {
                        // The part is deleted through the underlying ZipPackage using the URI that
                        // the package builds for the name.
                        Uri partUri = package.CreateMenuPartUri(partName);
                        package.ZipPackage.DeletePart(partUri);
                    }
                    catch (Exception)
                    {
                        // File likely already removed at cui level, not there to remove at package level
                    }
                }
            } // for each
            ValueForHashtable["mLooseImageCache"].Clear(); // Clear it always
        }

        /// <summary>
        /// Returns the name to store in the customization and queues the image in the loose cache.
        /// Empty input gives an empty string. A name with no dot, or with a dot only at index 0,
        /// such as "ICON16" or ".png", is returned unchanged and nothing is cached. For
        /// "img\save.png" the cache key is "save.png", so two sources with the same file name
        /// overwrite each other.
        /// </summary>
        internal string addLooseImage(String imgSrcPath, CustomizationSection cuixdb)
        {
            if (String.IsNullOrEmpty(imgSrcPath))
            {
                return string.Empty;
            }

            if (imgSrcPath.IndexOf('.') <= 0)
            {
                return imgSrcPath;
            }
            string fullPathName = imgSrcPath;
            string fileName = Path.GetFileName(imgSrcPath);
            
            // Try host first
            Bitmap bitmap = CustomizationSection.HostServices.GetBitmap(imgSrcPath, cuixdb != null ? cuixdb.MenuGroupName : null, true, true);
            // A bitmap supplied by the host is cached as a bitmap entry, and its file name is
            // returned without any file system check.
            if (bitmap != null)
            {
                ValueForHashtable["mLooseImageCache"][fileName] = new CachedImage(fileName, bitmap, CachedImage.ActionType.Add);
                return fileName;
            }
            
            if (File.Exists(imgSrcPath))
            {
                // A file that exists is cached by its full path, which makes SaveLooseImages copy
                // its bytes.
                FileInfo fileInfo = new FileInfo(imgSrcPath);
                fullPathName = fileInfo.FullName;
            }
            else if (Path.IsPathRooted(imgSrcPath))
            {
                // A rooted path to a missing file is returned unchanged and nothing is cached.
                return imgSrcPath;
            }
            else
            {
                    // A relative path is resolved through the host search first, then against the
                    // folder of this customization's file.
                    fullPathName = CustomizationSection.HostServices.FindFile(imgSrcPath);
                if (String.IsNullOrEmpty(fullPathName) && !String.IsNullOrEmpty(ValueForCustomizationSection
                    ["mCustomizationSection"].CUIFileName))
                {
                    string dbPath = Path.Combine(Path.GetDirectoryName(ValueForCustomizationSection
                        ["mCustomizationSection"].CUIFileName), imgSrcPath);
                    if (File.Exists(dbPath))
                    {
                            fullPathName = dbPath;
                    }
                }
                if (String.IsNullOrEmpty(fullPathName))
                {
                    if (cuixdb != null)
                    {
                        // The packaged images of cuixdb's own wrapper are used, which may be a
                        // different wrapper from this one; a match is cached as a bitmap.
                        if (cuixdb.GetCUI().PackagedImages.Contains(fileName))
                        {
                            ValueForHashtable["mLooseImageCache"][fileName] = new CachedImage(fileName, 
                                ((MenuPackage.ImageInfo)cuixdb.GetCUI().PackagedImages[fileName]).Bitmap, 
                                CachedImage.ActionType.Add);
                            return fileName;
                        }
                        // When no source is found, the input is returned unchanged, whether or not
                        // a section was given.
                        return imgSrcPath;
                    }
                    return imgSrcPath;
                }
            }
            ValueForHashtable["mLooseImageCache"][fileName] = new CachedImage(fileName, 
                fullPathName, CachedImage.ActionType.Add);
            return fileName;
        }

        public bool IsMigratingHelpStrings()
        {
            if (MigrateHelpStringsTable != null && MigrateHelpStringsTable.Count > 0) 
            {
                return true;
            }
            return false;
        }

        // used to migrate help strings when user saves to
        // a different CUI file than the original one that
        // they originally opened.
        internal XlateString LookupMigratedHelpString(string uid)
        {
            // Gives null when the UID has no tag; otherwise the tag is looked up in
            // MigrateHelpStringsTable, which may also give null.
            string key = (string)MigrateUIDToTag[uid];
            return ((key == null) ? null : (XlateString)MigrateHelpStringsTable[key]);
        }

        /// <summary>
        /// Builds a name from the resource base plus the lowest positive suffix not already used by
        /// a macro in the group from GetMacroGrp, compared ordinally. Example: if the base is N and
        /// the group holds N1 and N2, the macro is named N3. Macros in other groups are not
        /// checked.
        /// </summary>
        public MenuMacro CreateNewMenuMacro()
        {
            MacroGroup mg = GetMacroGrp();
            string newName = LocalDbCuiResources.GetString("IDPC_COMMAND_NAME");
            string oldName = newName;
            bool dup = true;
            MenuMacroCollection macros = mg.MenuMacros;
            int macroCount = macros.Count;
            int suffix = 0;
            while (dup)
            {
                suffix++;
                newName = oldName + suffix.ToString();
                dup = false;
                for (int i = 0; i < macroCount; i++)
                {
                    if (String.CompareOrdinal(macros[i].macro.Name, newName) == 0)
                    {
                        dup = true;
                        break;
                    }
                }
            }
            // The new macro gets the group, the chosen name and this fixed initial macro string.
            return new MenuMacro(mg, newName, "^C^C", null);
        }

        /// <summary>
        /// Picks the group that new macros go into. In the build environment the first group whose
        /// IsClassZ is true wins; otherwise, or when there is none, the first group whose IsClassZ
        /// is false wins; failing both, the UserMacroGrp group is found or created by
        /// GetMacroGrpByName.
        /// </summary>
        public MacroGroup GetMacroGrp()
        {
            MacroGroup mg;
            MacroGroupCollection mgc = cuixDb.MenuGroup.MacroGroups;
            if (mgc != null)
            {
				if (CustomizationSection.IsBldEnv())
				{
					foreach (MacroGroup it in mgc)
					{
						if (it.IsClassZ())
						{
							return it;
						}
					}
				}
				foreach (MacroGroup it in mgc)
				{
                    if (!it.IsClassZ())
                    {
                        return it;
                    }
                }
            }
            mg = GetMacroGrpByName(UserMacroGrp);
            return mg;
        }

        /// <summary>
        /// Matches names with ==, so the match is case-sensitive. A missing UserMacroGrp name
        /// creates a new group under this menu group; any other missing name, or a null group
        /// collection, gives null.
        /// </summary>
        public MacroGroup GetMacroGrpByName(string name)
        {
            MacroGroupCollection mgc = cuixDb.MenuGroup.MacroGroups;
            if (mgc != null)
            {
                foreach (MacroGroup it in mgc)
                {
                    if (it.Name == name)
                    {
                        return it;
                    }
                }
                if (name == UserMacroGrp)
                {
                    MacroGroup mg = new MacroGroup(UserMacroGrp, CustomizationSection.IsBldEnv(), cuixDb.MenuGroup);
                    return mg;
                }
            }
            return null;
        }

        /// <summary>
        /// Picks the first free name from the ID_INFO3540 base with suffixes 1, 2 and so on. dup
        /// holds the IsNameFree result, so the loop ends at the first free name: if B1 is taken and
        /// B2 is free, the menu is named B2. A top-level menu gets one alias from NextAlias(false)
        /// and is inserted on the host menu bar under the upper-cased group name; otherwise the
        /// alias collection stays empty.
        /// </summary>
        public PopMenu CreatePopMenu(bool topLevelPop)
        {
            string newName = "";
            string oldName = LocalDbCuiResources.GetString("ID_INFO3540");
            int ii = 1;
            bool dup = false;
            while (!dup)
            {
                newName = oldName + ii.ToString();
                dup = cuixDb.MenuGroup.PopMenus.IsNameFree(newName);
                ii++;
            }
            StringCollection sc = new StringCollection(); ;
            if (topLevelPop)
            {
                sc.Add(cuixDb.MenuGroup.PopMenus.NextAlias(false));
            }
            PopMenu pop = new PopMenu(newName, sc, null, cuixDb.MenuGroup);
            if (pop != null & topLevelPop)
            {
                if (CustomizationSection.HostServices != null)
                {
                    // sc[0] exists here because topLevelPop is true, and in that case one alias
                    // was added above.
                    CustomizationSection.HostServices.InsertMenuOnMenuBar(getMenuGroupName(), sc[0]);
                }
            }
            cuixDb.MenuGroup.SetModifiedItems(MenuGroup.ItemsCollection.PopMenus);
            return pop; 
        }

        /// <summary>
        /// Uses the same naming loop as CreatePopMenu with the ID_INFO3655 base, always gets one
        /// alias from NextAlias(true), and never touches the host menu bar.
        /// </summary>
        public PopMenu CreateShortcutMenu()
        {
            string newName = "";
            string oldName = LocalDbCuiResources.GetString("ID_INFO3655");
            int ii = 1;
            bool dup = false;
            while (!dup)
            {
                newName = oldName + ii.ToString();
                dup = cuixDb.MenuGroup.PopMenus.IsNameFree(newName);
                ii++;
            }
            StringCollection sc = new StringCollection(); ;
            sc.Add(cuixDb.MenuGroup.PopMenus.NextAlias(true));
            PopMenu pop = new PopMenu(newName, sc, null, cuixDb.MenuGroup);
            cuixDb.MenuGroup.SetModifiedItems(MenuGroup.ItemsCollection.PopMenus);
            return pop; 
        }

        public QuickAccessToolbar getQuickAccessToolbar(string uid)
        {
            return uid == null ? null : ValueForCustomizationSection["mCustomizationSection"].UIDTable[uid] 
                as QuickAccessToolbar;
        }

        /// <summary>
        /// Returns any element registered under the UID, without a type check, or null for a null
        /// or unknown UID.
        /// </summary>
        public object getMenuObj(string uid)
        {
            return uid == null ? null : ValueForCustomizationSection["mCustomizationSection"].UIDTable[uid];
        }

        /// <summary>
        /// Links the partial to this wrapper and stores it under its upper-cased group name,
        /// replacing any partial already stored under that key. A null argument changes nothing.
        /// </summary>
        internal void addPartialCustWrapToHashtable(CustWrap cui)
        {
            if (cui != null)
            {
                cui.ParentCUI = this;
                this.PartialCUIs[cui.getMenuGroupName()] = cui;
            }
        }

        /// <summary>
        /// Records the partial's file in the header's partial-menu list, places each top-level menu
        /// that has a non-empty alias on the host menu bar, optionally merges its toolbars, menus
        /// and ribbon tabs into every workspace, then registers it and marks header and workspaces
        /// modified. No duplicate check is done here; the string overload does that before calling
        /// this one. Always returns true.
        /// </summary>
        internal bool AddPartialMenu(CustWrap partialFile, bool mergeToWorkspaces)
        {
            // add filename to list of loaded cui files in the header section of the CUI
            cuixDb.HeaderSection.CommonConfiguration.CommonItems.PartialMenuCollection.Add(partialFile.cuixDb.CUIFileName, null);
            // Only top-level menus with a non-empty PopAlias are shown, and only when a host is
            // present.
            foreach (PopMenu pop in partialFile.cuixDb.MenuGroup.PopMenus)
            {
                if (pop.TopLevelMenu)
                {
                    string alias = pop.PopAlias;
                    if (alias != null && alias.Length > 0)
                    {
                        if (CustomizationSection.HostServices != null)
                        {
                            CustomizationSection.HostServices.InsertMenuOnMenuBar(partialFile.getMenuGroupName(), alias);
                        }
                    }
                }
            }
            
            if (mergeToWorkspaces)
            {
                addToolbarsMenusAndPanelsToWorkspace(partialFile);
            }
            // Registration comes after the workspace merge, so the merge cannot see the partial
            // through PartialCUIs.
            addPartialCustWrapToHashtable(partialFile);
            cuixDb.SetHeaderSectionIsModified();
            cuixDb.SetWorkspacesAreModified();
            return true;
        }

        /// <summary>
        /// Checks a path before loading it as a partial, returning false at the first failed check.
        /// No extension gets the package extension appended; any other extension is rejected. A
        /// missing file is searched for through the host, and the file may not share this
        /// customization's base name. Example: "extra" becomes "extra" plus EXTENSION_OPC, and
        /// "extra.txt" is rejected unless that happens to be the package extension.
        /// </summary>
        internal bool AddPartialMenu(string fileIn)
        {
            if (String.IsNullOrEmpty(fileIn))
            {
                return false;
            }
            // make sure we are pointing to file with an opc extension.
            string ext = System.IO.Path.GetExtension(fileIn);
            // cuixPath holds the normalized path that every later check and the final load use.
            string cuixPath = fileIn;

            if (String.IsNullOrEmpty(ext))
            {
                cuixPath = Path.ChangeExtension(cuixPath, CustomizationSection.EXTENSION_OPC);
            }
            else if (!Util.IsEqualNoCase(ext, CustomizationSection.EXTENSION_OPC))
            {
                return false;
            }

            if (!File.Exists(cuixPath))
            {
                // if (tbName is not fully defined) use support path to find it!
                if (CustomizationSection.HostServices == null)
                {
                    return false;
                }
                string fileName = CustomizationSection.HostServices.FindFile(cuixPath);
                if (String.IsNullOrEmpty(fileName))
                {
                    return false;
                }
                    // From here on cuixPath is the full path returned by the host search.
                    cuixPath = fileName; // fileName is fully defined now.
            }

            if (Util.IsEqualNoCase(Path.GetFileNameWithoutExtension(cuixPath), cuixDb.CUIFileBaseName))
            {
                // we can't add ourselves as a partial menu
                return false;
            }

            // When the table and the header list have the same count, the loaded wrappers are
            // searched by file name; otherwise the header list is searched by the full path.
            if (PartialCUIs.Count == cuixDb.PartialCuiFiles.Count)
            {
                if (findPartialCUI(cuixPath) != null)
                {
                    // we are already added
                    return false;
                }
            }
            else if (cuixDb.PartialCuiFiles.Contains(cuixPath))
            {
                // we are already added
                return false;
            }

            CustomizationSection cus = null;
            try
            {
                // quick check to see if we have a cui file and see what the menu group name is...if it already exists, exit
                cus = new CustomizationSection(cuixPath, true, false);
            }
            catch (Exception)
            {
                // not a cui file.
                return false;
            }

            // Opening the file reads its menu group name, which the next two checks compare
            // against.
            if (cus == null)
            {
                return false;
            }

            // if file is also the main cui file then we are done...no need to add ourselves as a partial menu
            if (cuixDb.MenuGroupName == cus.MenuGroupName)
            {
                // A file that holds this customization's own menu group is never added as its own
                // partial.
                return false;
            }

            // disallow naming conflicts
            ArrayList al = CustomizationSection.HostServices.GetLoadedMenuGroupNames();
            // ArrayList.Contains uses Equals, so a group name the host already has loaded is
            // rejected only on an exact-case match.
            if (al.Contains(cus.MenuGroupName))
            {
                return false;
            }

            // press on
            return AddPartialMenu(cus.CUI, true);
        }

        /// <summary>
        /// Adds a partial's content to every workspace of this customization: visible toolbars,
        /// menus that have an alias, and ribbon tabs marked AddToWorkspace, the tabs placed
        /// according to each tab's WorkspaceBehavior. A null wrapper or a missing menu group does
        /// nothing.
        /// </summary>
        public void addToolbarsMenusAndPanelsToWorkspace(CustWrap cui)
        {
            if (cui == null)
            {
                return;
            }

            MenuGroup mnuGroup = cui.cuixDb.MenuGroup;

            if (mnuGroup == null)
            {
                return;
            }

            if (mnuGroup.Toolbars != null)
            {
                foreach (Toolbar tb in mnuGroup.Toolbars)
                {
                    if (tb.ToolbarVisible == ToolbarVisible.show)
                    {
                        AddWSToolbarToAllWorkspaces(tb, cui); // creates a WorkSpaceToolbar
                    }
                }
            }
            if (mnuGroup.PopMenus != null)
            {
                foreach (PopMenu pm in mnuGroup.PopMenus)
                {
                    // Any non-null alias qualifies here, including an empty one.
                    if (pm.PopAlias != null)
                    {
                        AddWSPopToAllWorkspaces(pm, cui);
                    }
                }
            }            
            //// Dashboard panels
            if (mnuGroup.RibbonRoot != null)
            {
                foreach (RibbonTabSource tabSource in mnuGroup.RibbonRoot.RibbonTabSources)
                {
                    if (tabSource.DefaultDisplay == DefaultDisplay.AddToWorkspace)
                    {
                        foreach (Workspace ws in cuixDb.HeaderSection.Workspaces)
                        {
                            switch (tabSource.WorkspaceBehavior)
                            {
                                case TabWorkspaceBehavior.AddTabOnly:
                                    CreateWSTab(ws, tabSource, mnuGroup.Name, null);
                                    break;
                                case TabWorkspaceBehavior.MergeOrAddTab:
                                    ICollection mergedTabs = MergeWSTab(ws, tabSource);
                                    // MergeWSTab gives null when the tab belongs to the
                                    // workspace's own customization, and such a tab is added as a
                                    // new reference.
                                    if (mergedTabs == null || mergedTabs.Count == 0)
                                    {
                                        CreateWSTab(ws, tabSource, mnuGroup.Name, null);
                                    }
                                    break;
                                case TabWorkspaceBehavior.MergeTabOnly:
                                    MergeWSTab(ws, tabSource);
                                    break;
                                default:
                                    //
                                    // Add the tab only if there is no other tab with matching alias.
                                    //
                                    bool foundMatch = false;
                                    // In the default case an existing reference blocks the add
                                    // when it resolves in this customization's ribbon to a tab
                                    // whose aliases RibbonUtil.IsEqual reports as equal.
                                    foreach (WSRibbonTabSourceReference tabRef in ws.WorkspaceRibbonRoot.WorkspaceTabs)
                                    {
                                        RibbonTabSource other = cuixDb.MenuGroup.RibbonRoot.FindTab(tabRef.TabId);
                                        if (other != null && RibbonUtil.IsEqual(other.Aliases, tabSource.Aliases))
                                        {
                                            foundMatch = true;
                                            break;
                                        }
                                    }
                                    // The tab is also not added to a workspace that has no ribbon
                                    // tabs yet.
                                    if (!foundMatch && ws.WorkspaceRibbonRoot.WorkspaceTabs.Count != 0)
                                    {
                                        CreateWSTab(ws, tabSource, mnuGroup.Name, null);
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Display is set to 1 only on newly created entries. Workspaces that already list the
        /// toolbar keep their current setting.
        /// </summary>
        public void AddWSToolbarToAllWorkspaces(Toolbar dbToolbar, CustWrap cui)
        {
            if (cuixDb.HeaderSection == null || cuixDb.HeaderSection.Workspaces == null)
            {
                return;
            }

            foreach (Workspace ws in cuixDb.HeaderSection.Workspaces)
            {
                WorkspaceToolbar tb = CreateWSToolbar(ws, dbToolbar, cui);
                if (tb != null)
                {
                    tb.Display = 1;
                }
            }
        }

        /// <summary>
        /// Returns null when the workspace already lists this toolbar's ElementID under tbFile's
        /// upper-cased group name; otherwise the new entry is returned and the workspace is marked
        /// modified.
        /// </summary>
        public WorkspaceToolbar CreateWSToolbar(Workspace dbWs, Toolbar dbToolbar, 
                                        CustWrap tbFile)
        {
            WorkspaceToolbar result = dbWs.WorkspaceToolbars.FindWorkspaceToolbar(dbToolbar.ElementID, tbFile.getMenuGroupName());
            if (result != null)
            {
                return null;
            }
            result = new WorkspaceToolbar(dbWs, dbToolbar);
            dbWs.SetIsModified();
            return result;
        }

        /// <summary>
        /// CreateWSPop sets Display itself, so its result is not needed here.
        /// </summary>
        public void AddWSPopToAllWorkspaces(PopMenu dbPopMenu, CustWrap cui)
        {
            if (cuixDb.HeaderSection == null || cuixDb.HeaderSection.Workspaces == null)
            {
                return;
            }

            foreach (Workspace ws in cuixDb.HeaderSection.Workspaces)
            {
                WorkspacePopMenu pm = CreateWSPop(ws, dbPopMenu, cui.getMenuGroupName());
            }
        }


        /// <summary>
        /// Returns null when the workspace already has an entry for this menu's ElementID and group
        /// name. A new entry gets the group name and Display 1, and the workspace is marked
        /// modified.
        /// </summary>
        public WorkspacePopMenu CreateWSPop(Workspace dbWs, PopMenu dbPopMenu, string sMenuGroup)
        {
            WorkspacePopMenu result = dbWs.WorkspacePopMenus.FindWorkspacePopMenu(dbPopMenu.ElementID, sMenuGroup);
            if (result != null)
            {
                return null;
            }
            result = new WorkspacePopMenu(dbWs, dbPopMenu);
            result.MenuGroup = sMenuGroup;
            result.Display = 1;
            dbWs.SetIsModified();
            return result;
        }

        /// <summary>
        /// Returns null when the workspace already references this tab for the group. Otherwise the
        /// new reference is inserted before insertBefore, or appended when insertBefore is null or
        /// not found, in which case IndexOf gives -1.
        /// </summary>
        public WSRibbonTabSourceReference CreateWSTab(Workspace dbWs, RibbonTabSource dbTabSource, 
                                            string sMenuGroup, WSRibbonTabSourceReference insertBefore)
        {
            WSRibbonTabSourceReference result;
            result = dbWs.WorkspaceRibbonRoot.FindTabReference(sMenuGroup, dbTabSource.ElementID);
            if (result != null)
            {
                return null;
            }

            int index = -1;
            if (insertBefore != null)
            {
                index = dbWs.WorkspaceRibbonRoot.WorkspaceTabs.IndexOf(insertBefore);
            }

            result = WSRibbonTabSourceReference.Create(dbTabSource);
            result.Parent = dbWs.WorkspaceRibbonRoot;
            // Panel IDs of a tab from another customization are rewritten with RibbonUtil.FormatId
            // and the group name; tabs from the workspace's own customization keep their IDs.
            if (!Object.ReferenceEquals(dbTabSource.CustomizationSection, dbWs.CustomizationSection))
            {
                foreach (WSRibbonPanelSourceReference panelRef in result.Panels)
                {
                    panelRef.PanelId = RibbonUtil.FormatId(sMenuGroup, panelRef.PanelId);
                }
            }

            if (index == -1)
            {
                dbWs.WorkspaceRibbonRoot.WorkspaceTabs.Add(result);
            }
            else
            {
                dbWs.WorkspaceRibbonRoot.WorkspaceTabs.Insert(index, result);
            }
            dbWs.WorkspaceRibbonRoot.SetIsModified();
            return result;
        }


        /// <summary>
        /// The workspace has a single quick access toolbar slot. The call returns null only when
        /// that slot already holds the same group and ElementID; otherwise a new toolbar is created
        /// for the workspace and the workspace is marked modified.
        /// </summary>
        public WorkspaceQuickAccessToolbar CreateWSQuickAccessToolbar(Workspace dbWs, 
                                        QuickAccessToolbar dbQAT, CustWrap tbFile)
        {
            if (dbWs.WorkspaceQuickAccessToolbar != null &&
                dbWs.WorkspaceQuickAccessToolbar.MenuGroup == tbFile.getMenuGroupName() &&
                dbWs.WorkspaceQuickAccessToolbar.ToolbarId == dbQAT.ElementID)
            {
                return null;
            }
            WorkspaceQuickAccessToolbar result = new WorkspaceQuickAccessToolbar(dbWs, dbQAT);
            dbWs.SetIsModified();
            return result;
        }

        /// <summary>
        /// Null arguments throw here, whereas MergeWSTab returns null for them.
        /// </summary>
        public WSRibbonTabSourceReference FindWSTab(Workspace dbWs, RibbonTabSource dbTabSource, string dbMenuGroup)
        {
            if (dbWs == null || dbTabSource == null)
            {
                throw new ArgumentNullException();
            }

            return dbWs.WorkspaceRibbonRoot.FindTabReference(dbMenuGroup, dbTabSource.ElementID);
        }

        /// <summary>
        /// Returns null for null arguments or for a tab from the workspace's own customization.
        /// Otherwise each tab reference that resolves in this customization's ribbon and shares at
        /// least one alias with tabToMerge receives a reference to every panel of tabToMerge, with
        /// IDs formatted using tabToMerge's group name. Calling it again for the same tab appends
        /// the panel references again.
        /// </summary>
        internal ICollection MergeWSTab(Workspace dbWs, RibbonTabSource tabToMerge)
        {
            if (dbWs == null || tabToMerge == null)
            {
                return null;
            }

            //Check if tabToMerge belongs to the workspace's own customization
            if (Object.ReferenceEquals(dbWs.CustomizationSection, tabToMerge.CustomizationSection))
            {
                return null;
            }

            //
            // The merge operation for ribbons workspace configuration looks at tab alias names to match
            // TabWorkspaceBehavior.MergeOrAddTab.  For matched tabs, panels that tab in source tabToMerge 
            // are added to the tab in the workspace configuration.
            //
            string tabGroupName = tabToMerge.CustomizationSection.MenuGroup.Name;

            ArrayList mergedTabs = new ArrayList();
            foreach (WSRibbonTabSourceReference other in 
                    dbWs.WorkspaceRibbonRoot.WorkspaceTabs)
            {
                RibbonTabSource tab = cuixDb.MenuGroup.RibbonRoot.FindTab(other.TabId);
                if (tab != null)
                {
                    foreach (string alias in tabToMerge.Aliases)
                    {
                        // The break after the first shared alias makes each matching tab receive
                        // the panels once, however many aliases match.
                        if (tab.Aliases.Contains(alias))
                        {
                            //merge panels of tabToMerge to tab
                            foreach (RibbonPanelSourceReference panel in tabToMerge.Items)
                            {
                                WSRibbonPanelSourceReference panelRef = WSRibbonPanelSourceReference.Create(panel);
                                if (panelRef != null)
                                {
                                    panelRef.PanelId = RibbonUtil.FormatId(tabGroupName, panel.PanelId);
                                    panelRef.Parent = other;
                                    other.Panels.Add(panelRef);
                                    // The tab reference is added once per merged panel, so two
                                    // panels merged into one tab make two entries; callers only
                                    // count the entries or copy them.
                                    mergedTabs.Add(other);
                                }
                            }
                            break;
                        }
                    }
                }
            }

            if (mergedTabs.Count > 0)
            {
                dbWs.WorkspaceRibbonRoot.SetIsModified();
            }

            return mergedTabs;
        }

        /// <summary>
        /// Does nothing and returns an empty list when the workspace already references the tab
        /// under its own group. A tab from this customization is simply added; a tab from another
        /// one is added or merged according to its WorkspaceBehavior, and any other behavior value
        /// changes nothing. UpdateRevision runs only when the result is non-empty.
        /// </summary>
        public ICollection MergeOrAddTabToWorkspace(Workspace dbWs, RibbonTabSource tabSrcToAddOrMerge)
        {
            if (dbWs == null)
            {
                return null;
            }
            if (tabSrcToAddOrMerge == null)
            {
                return null;
            }

            ArrayList tabsAddedOrMerged = new ArrayList();

            // Decides by object reference whether the tab's section is this wrapper's section.
            bool isExtTab = (tabSrcToAddOrMerge.CustomizationSection != this.cuixDb);

            MenuGroup mnuGroup = tabSrcToAddOrMerge.CustomizationSection.MenuGroup;
            WSRibbonTabSourceReference newTabRef = FindWSTab(dbWs, tabSrcToAddOrMerge, mnuGroup.Name);
            //
            // Add or Merge new tab references
            //
            if (newTabRef == null)
            {
                if (!isExtTab)
                {
                    //
                    // if in this cuix file....just add it.
                    //
                    newTabRef = CreateWSTab(dbWs, tabSrcToAddOrMerge, mnuGroup.Name, null);
                    // CreateWSTab's duplicate check uses the same lookup as FindWSTab above, so it
                    // cannot return null here.
                    tabsAddedOrMerged.Add(newTabRef);
                }
                else
                {
                    switch (tabSrcToAddOrMerge.WorkspaceBehavior)
                    {
                        case TabWorkspaceBehavior.AddTabOnly:
                            //
                            // Add the tab... no matter what.
                            //
                            newTabRef = CreateWSTab(dbWs, tabSrcToAddOrMerge, mnuGroup.Name, null);
                            tabsAddedOrMerged.Add(newTabRef);
                            break;
                        case TabWorkspaceBehavior.MergeOrAddTab:
                            {
                            //
                            // Try to merge content into matching aliased tabs.
                            // If no match found, then add.
                            //
                            ICollection mergedTabs = MergeWSTab(dbWs, tabSrcToAddOrMerge);
                            // When no matching tab took the panels, the tab is added as a new
                            // reference.
                            if (mergedTabs != null && mergedTabs.Count > 0)
                            {
                                foreach (object o in mergedTabs)
                                {
                                    tabsAddedOrMerged.Add(o);
                                }
                            }
                            else
                            {
                                newTabRef = CreateWSTab(dbWs, tabSrcToAddOrMerge, mnuGroup.Name, null);
                                tabsAddedOrMerged.Add(newTabRef);
                            }
                            break;
                            }
                        case TabWorkspaceBehavior.MergeTabOnly:
                            {
                                //
                                // Merge into match aliased tabs.  Do nothing if no match
                                // found.
                                //
                                ICollection mergedTabs = MergeWSTab(dbWs, tabSrcToAddOrMerge);
                                // An empty result leaves the workspace unchanged, because
                                // MergeTabOnly never adds a tab.
                                if (mergedTabs != null)
                                {
                                    foreach (object o in mergedTabs)
                                    {
                                        tabsAddedOrMerged.Add(o);
                                    }
                                }
                            }
                            break;
                    }
                }
            }

            if (tabsAddedOrMerged.Count != 0)
            {
                dbWs.UpdateRevision();
            }

            return tabsAddedOrMerged;
        }

        /// <summary>
        /// A direct reference to the tab is removed when one exists. Otherwise, for a tab from
        /// another customization, panels merged into tabs that share an alias are removed one by
        /// one. Returns whether anything changed.
        /// </summary>
        public bool RemoveTabFromWorkspace(Workspace dbWs, RibbonTabSource tabToRemove)
        {
            if (dbWs == null)
            {
                return false;
            }

            if (tabToRemove == null)
            {
                return false;
            }

            bool isModified = false;

            bool isExtTab = (tabToRemove.CustomizationSection != this.cuixDb);

            WSRibbonTabSourceReference oldTabRef = FindWSTab(dbWs, tabToRemove, tabToRemove.CustomizationSection.MenuGroup.Name);
            if (oldTabRef != null)
            {
                // remove the tab
                dbWs.WorkspaceRibbonRoot.WorkspaceTabs.Remove(oldTabRef);
                // Example of the merged path below: tabToRemove from group EXT with panel P1
                // merged into a tab of this customization; panel IDs that split into group EXT
                // (case ignored) and resource P1 (case-sensitive) are removed, while panels from
                // other groups stay.
                dbWs.WorkspaceRibbonRoot.SetIsModified();
                isModified = true;
            }
            else if (isExtTab && dbWs.WorkspaceRibbonRoot.WorkspaceTabs.Count > 0)
            {
                //
                // unmerge the tab content from each tab.
                //
                for (int index = dbWs.WorkspaceRibbonRoot.WorkspaceTabs.Count - 1; index >= 0; index--)
                {
                    //
                    // go through each tab reference and remove the matching
                    // alias ones
                    //
                    WSRibbonTabSourceReference wsTabRef = dbWs.WorkspaceRibbonRoot.WorkspaceTabs[index];
                    // Only tabs that resolve in this customization's ribbon are searched.
                    RibbonTabSource tab = cuixDb.MenuGroup.RibbonRoot.FindTab(wsTabRef.TabId);
                    if (tab != null)
                    {
                        //
                        // If any of the alias match then remove them
                        //
                        bool allAliasMatch = true;
                        // allAliasMatch ends false when at least one alias of tabToRemove appears
                        // among the tab's aliases, and that is the case in which panels are
                        // removed.
                        foreach (string alias in tabToRemove.Aliases)
                        {
                            if (tab.Aliases.Contains(alias))
                            {
                                allAliasMatch = false;
                            }
                        }
                        //
                        // remove the matched alias panels from the tab.
                        //
                        if (!allAliasMatch && wsTabRef.Panels.Count > 0)
                        {
                            foreach (RibbonPanelSourceReference panelRef in tabToRemove.Items)
                            {
                                for (int jndex = wsTabRef.Panels.Count - 1; jndex >= 0; jndex--)
                                {
                                    WSRibbonPanelSourceReference wsPanelRef = wsTabRef.Panels[jndex];
                                    String panelGroup;
                                    String panelResource;
                                    RibbonUtil.SplitId(wsPanelRef.PanelId, out panelGroup, out panelResource);
                                    if (!String.IsNullOrEmpty(panelGroup))
                                    {
                                        if (String.Compare(panelGroup, tabToRemove.CustomizationSection.MenuGroup.Name, true) == 0)
                                        {
                                            if (String.Compare(panelResource, panelRef.PanelId) == 0)
                                            {
                                                wsTabRef.Panels.Remove(wsPanelRef);
                                                isModified = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (isModified)
            {
                dbWs.WorkspaceRibbonRoot.SetIsModified();
            }

            return isModified;
        }


        /// <summary>
        /// Uses ToUpper, which depends on the current culture. This upper-cased name is the key
        /// addPartialCustWrapToHashtable uses, and the name that CreateWSToolbar,
        /// AddWSPopToAllWorkspaces and the workspace remove helpers pass on.
        /// </summary>
        private string getMenuGroupName()
        {
            return cuixDb.MenuGroup.Name.ToUpper();
        }

        /// <summary>
        /// Returns the live list, or null for an unknown UID. A null UID makes the Hashtable
        /// indexer throw.
        /// </summary>
        public ArrayList getListRefMacro(string macUID)
        {
            return (ArrayList)MacroRefTable[macUID];
        }
        
        /// <summary>
        /// Separators give null. A MacroID that does not resolve makes getMenuMacro return null,
        /// and reading .macro on that null throws NullReferenceException.
        /// </summary>
        public Macro getMacroForToolbarButton(ToolbarButton dbToolbarButton)
        {
            return !dbToolbarButton.IsSeparator ? getMenuMacro(dbToolbarButton.MacroID).macro : null;
        }

        /// <summary>
        /// Returns the first workspace whose name matches ignoring case, or null when there are no
        /// workspaces or none matches.
        /// </summary>
        public Workspace getWorkspace(string wsName)
        {
            if (cuixDb.HeaderSection == null || cuixDb.HeaderSection.Workspaces == null)
            {
                return null;
            }
            foreach (Workspace ws in cuixDb.HeaderSection.Workspaces)
            {
                if (String.Compare(ws.Name, wsName, true) == 0)
                {
                    return ws;
                }
            }
            return null;
        }

        /// <summary>
        /// The copy goes into the group chosen by GetMacroGrp, not into the source macro's group,
        /// and that group is marked modified.
        /// </summary>
        public MenuMacro CloneMenuMacro(MenuMacro dbSouMenuMacro)
        {
            MacroGroup mg = GetMacroGrp();
            MenuMacro mm = new MenuMacro(dbSouMenuMacro, mg, false);
            mg.SetIsModified();
            return mm;
        }

        public void AddWSQuickAccessToolbarToAllWorkspaces(QuickAccessToolbar tb, CustWrap cui)
        {
            if (cuixDb.HeaderSection == null || cuixDb.HeaderSection.Workspaces == null)
            {
                return;
            }

            foreach (Workspace ws in cuixDb.HeaderSection.Workspaces)
            {
                // CreateWSQuickAccessToolbar replaces the single toolbar slot of each workspace
                // unless it already holds this toolbar.
                CreateWSQuickAccessToolbar(ws, tb, cui);
            }
        }

        /// <summary>
        /// Unregisters the partial, removes its group's toolbars, menus and ribbon content from
        /// every workspace, and drops its file name from the header list. A null wrapper or section
        /// gives false and changes nothing.
        /// </summary>
        internal bool RemovePartialMenu(CustWrap cuiFile)
        {
            if (cuiFile == null || cuiFile.cuixDb == null)
            {
                return false;
            }

            removePartialCustWrapFromHashtable(cuiFile);
            // MenuGroupName is passed as it is; the removal helpers compare ignoring case, so its
            // case does not matter.
            removeMenuGroupItemsFromAllWorkspaces(cuiFile.cuixDb.MenuGroupName);
            cuixDb.HeaderSection.CommonConfiguration.CommonItems.PartialMenuCollection.Remove(cuiFile.cuixDb.CUIFileName);
            return true;
        }

        internal void removeMenuGroupItemsFromAllWorkspaces(string menuGroupName)
        {
            removePartialMenuToolbarsFromAllWorkspaces(menuGroupName);
            removePartialMenuPopMenusFromAllWorkspaces(menuGroupName);
            removePartialRibbonContentsFromAllWorkspaces(menuGroupName);
        }

        /// <summary>
        /// Removes every workspace toolbar whose group matches ignoring case. Matches are collected
        /// first and removed afterwards, because removing during the foreach would break the
        /// enumerator; the list is reused and cleared for each workspace. An empty or null name
        /// does nothing.
        /// </summary>
        internal void removePartialMenuToolbarsFromAllWorkspaces(String partialMenuGroupName)
        {
            if (String.IsNullOrEmpty(partialMenuGroupName))
            {
                return;
            }

            ArrayList workspaceToolbarsToGo = new ArrayList();
            foreach (Workspace ws in cuixDb.Workspaces)
            {
                foreach (WorkspaceToolbar tb in ws.WorkspaceToolbars)
                {
                    if (String.Compare(tb.MenuGroup, partialMenuGroupName, true) == 0)
                    {
                        workspaceToolbarsToGo.Add(tb);
                    }
                }

                for (int ii = workspaceToolbarsToGo.Count - 1; ii >= 0; ii--)
                {
                    ws.WorkspaceToolbars.Remove(workspaceToolbarsToGo[ii] as WorkspaceToolbar);
                }
                workspaceToolbarsToGo.Clear();
            } // foreach

        }


        /// <summary>
        /// Same collect-then-remove pattern as the toolbar removal, here for workspace menus.
        /// </summary>
        internal void removePartialMenuPopMenusFromAllWorkspaces(String partialMenuGroupName)
        {
            if (String.IsNullOrEmpty(partialMenuGroupName))
            {
                return;
            }

            ArrayList workspacePopMenusToGo = new ArrayList();
            foreach (Workspace ws in cuixDb.Workspaces)
            {
                foreach (WorkspacePopMenu pm in ws.WorkspacePopMenus)
                {
                    if (String.Compare(pm.MenuGroup, partialMenuGroupName, true) == 0)
                    {
                        workspacePopMenusToGo.Add(pm);
                    }
                }

                for (int ii = workspacePopMenusToGo.Count - 1; ii >= 0; ii--)
                {
                    ws.WorkspacePopMenus.Remove(workspacePopMenusToGo[ii] as WorkspacePopMenu);
                }
                workspacePopMenusToGo.Clear();
            } // foreach
        }

        /// <summary>
        /// Removes the partial group's own tab references, and removes its panels that were merged
        /// into the main group's tabs. Example with partial EXT and main MAIN: a tab reference of
        /// group EXT goes away, a MAIN tab loses panels whose ID names group EXT, and tabs of any
        /// other group are left alone. Workspaces are marked modified only when something was
        /// removed.
        /// </summary>
        internal void removePartialRibbonContentsFromAllWorkspaces(String partialMenuGroupName)
        {
            if (String.IsNullOrEmpty(partialMenuGroupName))
            {
                return;
            }

            bool isModified = false;

            String mainMenuGroupName = cuixDb.MenuGroupName;
            foreach (Workspace ws in cuixDb.Workspaces)
            {
                if (ws.WorkspaceRibbonRoot.WorkspaceTabs.Count > 0)
                {
                    // Iterating from the end keeps the remaining indexes valid while references
                    // are removed.
                    for (int index = ws.WorkspaceRibbonRoot.WorkspaceTabs.Count - 1; index >= 0; index--)
                    {
                        WSRibbonTabSourceReference tabRef = ws.WorkspaceRibbonRoot.WorkspaceTabs[index];
                        if (String.Compare(tabRef.MenuGroup, partialMenuGroupName, true) == 0)
                        {
                            ws.WorkspaceRibbonRoot.WorkspaceTabs.Remove(tabRef);
                            isModified = true;
                        }
                        else if (String.Compare(tabRef.MenuGroup, mainMenuGroupName, true) == 0 &&
                            tabRef.Panels.Count > 0)
                        {
                            //
                            // Tab content added to all workspaces, need to be removed for
                            // the same.
                            //
                            for (int jndex = tabRef.Panels.Count - 1; jndex >= 0; jndex--)
                            {
                                WSRibbonPanelSourceReference panelRef = tabRef.Panels[jndex];
                                // ExtractMenuGroupName reads the group from a panel ID built by
                                // RibbonUtil.FormatId.
                                String panelGroup = RibbonUtil.ExtractMenuGroupName(panelRef.PanelId);
                                if (String.Compare(panelGroup, partialMenuGroupName, true) == 0)
                                {
                                    tabRef.Panels.Remove(panelRef);
                                    isModified = true;
                                }
                            }
                        }
                    }
                }
            } // foreach

            if (isModified)
            {
                cuixDb.SetWorkspacesAreModified();
            }
        }

        /// <summary>
        /// Looks the partial up under its upper-cased group name and clears its back link only when
        /// that key is present.
        /// </summary>
        internal void removePartialCustWrapFromHashtable(CustWrap cui)
        {
            if (cui != null && PartialCUIs.Contains(cui.getMenuGroupName()))
            {
                PartialCUIs.Remove(cui.getMenuGroupName());
                cui.ParentCUI = null;
            }
        }


        /// <summary>
        /// Normalizes the path the same way AddPartialMenu does, and refuses this customization's
        /// own base name. A loaded or loadable wrapper is removed in full through the wrapper
        /// overload, and menuGroupName is then unused. Otherwise the path is dropped from the
        /// header list, and when menuGroupName is given that group's items are removed from
        /// workspaces; this path returns true even when nothing was listed.
        /// </summary>
        internal bool RemovePartialMenu(string fileIn, string menuGroupName)
        {
            if (String.IsNullOrEmpty(fileIn))
            {
                return false;
            }

            // make sure we are pointing to file with an opc extension.
            string ext = System.IO.Path.GetExtension(fileIn);
            string cuixPath = fileIn;

            if (String.IsNullOrEmpty(ext))
            {
                cuixPath = Path.ChangeExtension(cuixPath, CustomizationSection.EXTENSION_OPC);
            }
            else if (!Util.IsEqualNoCase(ext, CustomizationSection.EXTENSION_OPC))
            {
                return false;
            }

            if (Util.IsEqualNoCase(Path.GetFileNameWithoutExtension(cuixPath), cuixDb.CUIFileBaseName))
            {
                // we can't remove ourselves as a partial menu
                return false;
            }

            // Check to see if the CUI is loaded AND if pointing to a file that exists...
            // if so then unload it first and then try to delete it this time from the list.
            CustWrap partialFile = findPartialCUI(cuixPath);
            // When no loaded partial matches, the file is opened to get a wrapper. Any error while
            // opening is ignored and the name-based cleanup below is used instead.
            if (partialFile == null)
            {
                // press on and try to delete it again.
                try
                {
                    if (File.Exists(cuixPath))
                    {
                        CustomizationSection cs = new CustomizationSection(cuixPath);
                        if (cs != null)
                        {
                            partialFile = cs.CUI;
                        }
                    }
                }
                catch (Exception)
                {
                    // file doesn't exist or is bad...continue to attempt removing what we find in the CUI
                }
            }

            if (partialFile != null)
            {
                return RemovePartialMenu(partialFile);
            }

            cuixDb.HeaderSection.CommonConfiguration.CommonItems.PartialMenuCollection.Remove(cuixPath);
            if (!String.IsNullOrEmpty(menuGroupName))
            {
                removeMenuGroupItemsFromAllWorkspaces(menuGroupName);
            }
            return true;
        }

        /// <summary>
        /// Passes the arguments to Replace in the order newFile then oldFile, marks the header
        /// modified, and always returns true.
        /// </summary>
        public bool ReplacePartialMenuName(string newFile, string oldFile)
        {
            cuixDb.HeaderSection.CommonConfiguration.CommonItems.PartialMenuCollection.Replace(newFile, oldFile);
            cuixDb.SetHeaderSectionIsModified();
            return true;
        }

        /// <summary>
        /// Finds each workspace entry by ElementID and the upper-cased group name of cui;
        /// FindWSToolbar compares with ==, so the case must match.
        /// </summary>
        public void RemoveWSToolbarFromAllWorkspaces(Toolbar tb, CustWrap cui)
        {
            if (cuixDb.HeaderSection == null || cuixDb.HeaderSection.Workspaces == null)
            {
                return;
            }

            foreach (Workspace ws in cuixDb.HeaderSection.Workspaces)
            {
                WorkspaceToolbar wsTb = FindWSToolbar(ws, tb, cui.getMenuGroupName());
                if (wsTb != null)
                {
                    ws.WorkspaceToolbars.Remove(wsTb);
                    ws.SetIsModified();
                }
            }
        }

        /// <summary>
        /// Same as the toolbar removal, for workspace menus found through FindWSPop.
        /// </summary>
        public void RemoveWSPopFromAllWorkspaces(PopMenu pop, CustWrap cui)
        {
            if (cuixDb.HeaderSection == null || cuixDb.HeaderSection.Workspaces == null)
            {
                return;
            }

            foreach (Workspace ws in cuixDb.HeaderSection.Workspaces)
            {
                WorkspacePopMenu wsMenu = FindWSPop(ws, pop, cui.getMenuGroupName());
                if (wsMenu != null)
                {
                    ws.WorkspacePopMenus.Remove(wsMenu);
                    ws.SetIsModified();
                }
            }
        }

        /// <summary>
        /// Does nothing when any container on the path is null or the name is not found. Only the
        /// config entry is removed; the workspace itself is left in place.
        /// </summary>
        public void deleteWorkspaceConfig(string name)
        {
            if (cuixDb == null || cuixDb.HeaderSection == null 
                || cuixDb.HeaderSection.Workspaces == null ||
                cuixDb.HeaderSection.Workspaces.WorkspaceConfigurations == null)
            {
                return;
            }

            int index = cuixDb.HeaderSection.Workspaces.WorkspaceConfigurations.indexOf(name);
            if (index >= 0)
            {
                cuixDb.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs.RemoveAt(index);
                cuixDb.SetWorkspacesAreModified();
            }
        }
        /// <summary>
        /// returns the CUI object if it exists since it is in the hashtable, null otherwise
        /// </summary>
        internal CustWrap findPartialCUI(String cuifile)
        {
            // Matches on the file name alone, ignoring case and directory, so two paths in
            // different folders with the same file name find the same wrapper.
            if (String.IsNullOrEmpty(cuifile))
            {
                return null;
            }
            foreach (DictionaryEntry de in PartialCUIs)
            {
                CustWrap cuiWrap = de.Value as CustWrap;
                if (cuiWrap != null && Util.IsEqualNoCase(Path.GetFileName(cuiWrap.cuixDb.CUIFileName), Path.GetFileName(cuifile)))
                {
                    return cuiWrap;
                }
            }
            return null;
        }
        // If WS exists we change the Display and MyWorkspace fields to passed values
        // If not, we create a new WS from the information passed.
        public bool UpdateWorkspaceConfig(string name, bool display, bool myWSFlag)
        {
            // Returns false only when a container on the path is null; every other outcome returns
            // true and marks workspaces modified.
            if (cuixDb == null || cuixDb.HeaderSection == null 
                || cuixDb.HeaderSection.Workspaces == null ||
                cuixDb.HeaderSection.Workspaces.WorkspaceConfigurations == null)
            {
                return false;
            }

            // The new config is built before the lookup but is added only when the name is absent.
            // For an existing name the stored config is updated in place, and this object is
            // discarded.
            WorkspaceConfig wsc = new WorkspaceConfig(cuixDb.HeaderSection, name, display, myWSFlag);
            int index = cuixDb.HeaderSection.Workspaces.WorkspaceConfigurations.indexOf(name);
            //found the item we need to change
            if (index >= 0)
            {
                // we can't change it if it doesn't exist
                wsc = cuixDb.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs[index] as WorkspaceConfig;
                if (wsc != null)
                {
                    wsc.Display = display;
                    wsc.MyWorkspace = myWSFlag;
                }
            }
            else
            {
                cuixDb.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs.Add(wsc);
            }
            
            cuixDb.SetWorkspacesAreModified();
            return true;
        }

        /// <summary>
        /// Matches when both the menu ID and the group name are equal with ==, so the comparison is
        /// ordinal and case-sensitive.
        /// </summary>
        public WorkspacePopMenu FindWSPop(Workspace dbWs, PopMenu dbPopMenu, string dbMenuGroup)
        {
            if (dbWs == null || dbPopMenu == null)
            {
                throw new ArgumentNullException();
            }
            foreach (WorkspacePopMenu pm in dbWs.WorkspacePopMenus)
            {
                if (pm.PopMenuID == dbPopMenu.ElementID &&
                    pm.MenuGroup == dbMenuGroup)
                {
                    return pm;
                }
            }
            return null;
        }

        /// <summary>
        /// Same matching as FindWSPop, using the toolbar ID and group name.
        /// </summary>
        public WorkspaceToolbar FindWSToolbar(Workspace dbWs, 
                                    Toolbar dbToolbar, string dbMenuGroup)
        {
            if (dbWs == null || dbToolbar == null)
            {
                throw new ArgumentNullException();
            }
            foreach (WorkspaceToolbar tb in dbWs.WorkspaceToolbars)
            {
                if (tb.ToolbarId == dbToolbar.ElementID &&
                    tb.MenuGroup == dbMenuGroup)
                {
                    return tb;
                }
            }
            return null;
        }


        /// <summary>
        /// Only the workspace's single quick access toolbar slot is checked.
        /// </summary>
        public WorkspaceQuickAccessToolbar FindWSQuickAccessToolbar(Workspace dbWs, 
                                        QuickAccessToolbar dbToolbar, string dbMenuGroup)
        {
            if (dbWs == null || dbToolbar == null)
            {
                throw new ArgumentNullException();
            }
            WorkspaceQuickAccessToolbar tb = dbWs.WorkspaceQuickAccessToolbar;
            if (tb != null && tb.ToolbarId == dbToolbar.ElementID &&
                tb.MenuGroup == dbMenuGroup)
            {
                return tb;
            }
            return null;
        }

        /// <summary>
        /// Empties every workspace config entry and returns true. No modified flag is set here.
        /// </summary>
        public bool startWorkspaceConfigRoot()
        {
            cuixDb.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs.Clear();
            return true;
        }

        /// <summary>
        /// When newName is free, the config found under oldName is renamed, if there is one. When
        /// newName is taken, the rename proceeds only if the two names differ in case alone, and it
        /// is applied to the entry found for newName. Example: renaming "Draft" to "Model" while
        /// "Model" exists changes nothing. Null containers make it return before any change.
        /// </summary>
        public void renameWorkspaceConfig(string oldName, string newName)
        {
            if (cuixDb == null || cuixDb.HeaderSection == null 
                || cuixDb.HeaderSection.Workspaces == null ||
                cuixDb.HeaderSection.Workspaces.WorkspaceConfigurations == null)
            {
                return;
            }

            WorkspaceConfig wsToRename = null;
            // Check new name
            int index = cuixDb.HeaderSection.Workspaces.WorkspaceConfigurations.indexOf(newName);
            // new name doesn't exist yet
            if (index < 0)
            { // check for old name
                // An oldName that is not found leaves everything unchanged and sets no modified
                // flag.
                index = cuixDb.HeaderSection.Workspaces.WorkspaceConfigurations.indexOf(oldName);
                if (index >= 0)
                {
                    wsToRename = cuixDb.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs[index] as WorkspaceConfig;
                    if (wsToRename != null)
                    {
                        wsToRename.Name = newName;
                    }
                    cuixDb.SetWorkspacesAreModified();
                }
                return;
            }
            // check for changed case check in the new name
            if ((String.Compare(oldName, newName, StringComparison.CurrentCultureIgnoreCase) == 0 &&
                String.Compare(oldName, newName, StringComparison.CurrentCulture) != 0))
            {
                wsToRename = cuixDb.HeaderSection.Workspaces.WorkspaceConfigurations.WorkspaceConfigs[index] as WorkspaceConfig;
                if (wsToRename != null)
                {
                    wsToRename.Name = newName;
                }
                cuixDb.SetWorkspacesAreModified();
            }
        }

        /// <summary>
        /// Finds the workspace ignoring case, renames it, and renames its config through
        /// renameWorkspaceConfig. An unknown name changes nothing.
        /// </summary>
        public void renameWorkspace(string wsName, string newName)
        {
            Workspace dbWs = getWorkspace(wsName);
            if (dbWs != null)
            {
                dbWs.Name = newName;
                renameWorkspaceConfig(wsName, newName);
                dbWs.SetIsModified();
            }
        }

        public void deleteWorkspace(string wsName)
        {
            Workspace dbWs = getWorkspace(wsName);
            if (dbWs != null)
            {
                // The null-conditional chain skips the removal when the header or its workspace
                // collection is null; the config is deleted and workspaces are marked modified
                // either way.
                cuixDb.HeaderSection?.Workspaces?.Remove(dbWs);
                deleteWorkspaceConfig(wsName);
                cuixDb.SetWorkspacesAreModified();
            }
        }

        /// <summary>
        /// Finds a workspace by name ignoring case or creates one with the given UID. A UID passed
        /// for an existing workspace is ignored. Each non-null setting string is converted by the
        /// TypeConverter of its enum type from invariant text, and an unrecognized value makes the
        /// converter throw. Null settings keep their current values, while script is always
        /// assigned, so passing null clears it.
        /// </summary>
        public Workspace UpdateWorkspace(string Name, string UID, 
                                        string scrollBars, string screenMenus,
                                        string layoutModelTabs, string startOn, string statusBar,
                                        string navigationBar, string menuBar, string script)
        {
            bool exists = false;

            Workspace dbWs = getWorkspace(Name);
            if (dbWs == null)
            {
                dbWs = new Workspace(cuixDb);
                dbWs.Name = Name;
                dbWs.ElementID = UID;
            }
            else
            {
                exists = true;
            }

            if (dbWs == null)
            {
                return null;
            }
            // For an existing workspace this overwrites the stored name's case: calling with
            // "DRAFT" for a workspace named "Draft" renames it to "DRAFT".
            dbWs.Name = Name;

            TypeConverter onOffConverter = TypeDescriptor.GetConverter(typeof(OnOffIgnoreToggle));
            TypeConverter modelLayoutConverter = TypeDescriptor.GetConverter(typeof(ModelLayoutIgnoreToggle));
            TypeConverter statusBarsConverter = TypeDescriptor.GetConverter(typeof(ApplicationAndDrawingStatusBarsToggle));
            TypeConverter menuBarConverter = TypeDescriptor.GetConverter(typeof(MenuBarToggle));
            
            
            if (screenMenus != null)
            {
                dbWs.ScreenMenus = (OnOffIgnoreToggle)onOffConverter.ConvertFromInvariantString(screenMenus);
            }
            if (scrollBars != null)
            {
                dbWs.ScrollBars = (OnOffIgnoreToggle)onOffConverter.ConvertFromInvariantString(scrollBars);
            }
            if (layoutModelTabs != null)
            {
                dbWs.LayoutModelTabs = (OnOffIgnoreToggle)onOffConverter.ConvertFromInvariantString(layoutModelTabs);
            }
            if (startOn != null)
            {
                dbWs.StartOn = (ModelLayoutIgnoreToggle)modelLayoutConverter.ConvertFromInvariantString(startOn);
            }
            if (statusBar != null)
            {
                dbWs.StatusBar = (ApplicationAndDrawingStatusBarsToggle)statusBarsConverter.ConvertFromInvariantString(statusBar);
            }
            if (navigationBar != null)
            {
                dbWs.NavigationBar = (OnOffIgnoreToggle)onOffConverter.ConvertFromInvariantString(navigationBar);
            }
            if (menuBar != null)
            {
                dbWs.MenuBar = (MenuBarToggle)menuBarConverter.ConvertFromInvariantString(menuBar);
            }
             dbWs.Script = script;

            // An existing workspace loses its dockable windows, menus and toolbars, so the caller
            // must add them again after this call.
            if (exists)
            {
                dbWs.DockableWindows.Clear();
                dbWs.WorkspacePopMenus.Clear();
                dbWs.WorkspaceToolbars.Clear();
            }

            dbWs.SetIsModified();
            return dbWs;
        }

        /// <summary>
        /// Clears the macro link and marks the item modified. MacroRefTable is not changed here;
        /// the same holds for the two methods below.
        /// </summary>
        public void BlankButtonItem(ButtonItem dbButtonItem)
        {
            dbButtonItem.MacroID = null;
            dbButtonItem.SetIsModified();
        }

        public void BlankScreenMenuItem(ScreenMenuItem smi)
        {
            smi.MacroID = null;
            smi.SetIsModified();
        }

        public void BlankTabletMenuItem(TabletMenuItem tbi)
        {
            tbi.MacroID = null;
            tbi.SetIsModified();
        }

        #endregion
        /// <summary>
        /// Links this wrapper to parent and moves it from oldMenuGroupName to its current
        /// MenuGroupName in the parent's table. That name is stored as it is, not upper-cased. A
        /// null parent changes nothing.
        /// </summary>
        internal void updateParentCUI(CustWrap parent, String oldMenuGroupName)
        {
            if (parent != null)
            {
                ParentCUI = parent;
                parent.PartialCUIs.Remove(oldMenuGroupName);
                parent.PartialCUIs[cuixDb.MenuGroupName] = this;
            }
        }
        #region Properties
        /// <summary>
        /// The section this wrapper manages, read from the keyed slot filled by every constructor.
        /// </summary>
        internal CustomizationSection cuixDb
        {
            get { return ValueForCustomizationSection["mCustomizationSection"]; }
        }

        /// <summary>
        /// Null for a main customization. Set by addPartialCustWrapToHashtable and updateParentCUI,
        /// cleared by removePartialCustWrapFromHashtable; UpdateMenuGroupName uses it to tell a
        /// partial from the main customization.
        /// </summary>
        public CustWrap ParentCUI
        {
            get { return ValueForCustWrap["mParentCUI"]; }
            set { ValueForCustWrap["mParentCUI"] = value; }
        }
        #endregion
        #region CachedImage class
        /// <summary>
        /// One pending image change: either a file path, with Bitmap null, or a bitmap, with
        /// PathName set to an empty string. SaveLooseImages checks PathName first, so a bitmap
        /// entry is saved as image data only because its PathName is empty.
        /// </summary>
        internal class CachedImage
        {
            public string Name { get; private set; }
            public string PathName { get; private set; }
            public Bitmap Bitmap { get; private set; }
            public ActionType Action { get; set; }
            
            public CachedImage(string name, string fullPathName, ActionType action)
            {
                Name = name;
                PathName = fullPathName;
                Bitmap = null;
                Action = action;
            }

            public CachedImage(string name, Bitmap bitmap, ActionType action)
            {
                Name = name;
                PathName = String.Empty;
                Bitmap = bitmap;
                Action = action;
            }

            /// <summary>
            /// Add is 0 and Remove is 1. SaveLooseImages writes Add entries and deletes parts for
            /// any other value; addLooseImage creates only Add entries.
            /// </summary>
            public enum ActionType
            {
                Add = 0,
                Remove
            }
        }
        #endregion
    }

}
