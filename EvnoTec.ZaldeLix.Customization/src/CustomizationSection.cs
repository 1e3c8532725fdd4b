/*
 * Loads, holds and saves one customization file as a tree of header, menu group and file-version
 * parts, kept in ElementBase's keyed stores. Most work is forwarded to a CustWrap stored under
 * "mImpl". Every constructor runs SetVersion, whose work happens once per process. The file-based
 * constructors then complete the file name, build the CustWrap from it, derive a menu group name
 * if none was loaded, run PostProcess and re-issue clashing ribbon tab UIDs for .cui files. Edits
 * set boolean flags and raise Modified, and Save can back up the old file before delegating the
 * write. HostServices is created lazily by reflection from ZcCustomize.dll.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	/// <summary>
	/// IsNullable=false makes XmlSerializer omit an xsi:nil root when the object is null.
	/// </summary>
	[XmlRoot(IsNullable=false)]
	[XmlType]
	public class CustomizationSection:ElementBase {
		/// <summary>
		/// ExactSpelling with Ansi is used because kernel32 exports GetProcAddress only in an ANSI
		/// form, which takes the procedure name as a narrow string.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
		public static extern UIntPtr GetProcAddress(IntPtr hModule, string proName);

		/// <summary>
		/// With no CharSet given, DllImport defaults to Ansi and resolves GetModuleHandleA.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "GetModuleHandle")]
		public static extern IntPtr GetModuleHandle(string lpModuleName);

		public static bool IsParsing {get;set;}
		/// <summary>
		/// Backing field for HostServices. It stays null until that getter loads the host assembly
		/// or a caller assigns a value, and IsBldEnv and IsZcadBldEnv read it directly.
		/// </summary>
		[XmlIgnore]
		private static IHostServices mHostServices = null;

        /// <summary>
        /// Process-wide guard, so SetVersion reads assembly and host versions only for the first
        /// instance built.
        /// </summary>
        private static bool IsSetVersion { get; set; } = false;
        
        /// <summary>
        /// The file-format version this code writes, 0.6.1. PostProcess and IsFileVersionCompatible
        /// compare a loaded file's minor version against CUIFileMinorVersion, and UpdateFileVersion
        /// stamps all three parts into the file version.
        /// </summary>
        [XmlIgnore]
        internal static int CUIFileMajorVersion { get; set; } = 0; 
        [XmlIgnore]
        internal static int CUIFileMinorVersion { get; set; } = 6; 
        [XmlIgnore]
        internal static int CUIFileIncrementalVersion { get; set; } = 1;

        /// <summary>
        /// ConstructorGuts uses EXTENSION_OPC and EXTENSION_XML to complete a name given without an
        /// extension. Save uses EXTENSION_BACKUP to name its backup copy.
        /// </summary>
        public static string EXTENSION_TEMPLATE         = ".mnu";
        public static string EXTENSION_SOURCE           = ".mns";
        public static string EXTENSION_COMPILED         = ".mnc";
        public static string EXTENSION_RESOURCE         = ".mnr";
        public static string EXTENSION_XML              = ".cui";
        public static string EXTENSION_OPC              = ".cuix";
        public static string EXTENSION_BACKUP           = ".bak.cuix";
        public static string EXTENSION_BAK              = ".bak";
        /// <summary>
        /// -1 until SetVersion runs. SetVersion fills both from the executing assembly's version,
        /// and the major part can be replaced by the host's VERNUM. GetRev builds a Revision from
        /// them.
        /// </summary>
        public static int    CurrMajorVer { get; internal set; } = -1; 
        public static int    CurrMinorVer { get; internal set; } = -1;

        internal static bool IsPopulatingQuickProperties {get;set;} = false;

		/// <summary>
		/// Builds an empty section with no file behind it. The last FileVersion argument is 0 when
		/// the host reports a build mode (IsBldEnv) and 1 otherwise.
		/// </summary>
		public CustomizationSection() : base(null) {
            SetVersion();

            ValueForCustWrap         ["mImpl"]   = new CustWrap(this);
            ValueForHeaderSection    ["mHeader"] = new HeaderSection(this);
            ValueForMenuGroup        ["mMenuGroup"] = new MenuGroup(this);
            ValueForFileVersion      ["mFileVersion"] = new FileVersion(CUIFileMajorVersion
					    										,CUIFileMinorVersion
                       											,CUIFileIncrementalVersion
                       											,(IsBldEnv()?0:1));
		}

        /// <summary>
        /// Constructor for Development in EvnoTec.ZaldeLix Users Interface.  A Cui.
        /// Just calls the constructor with readOnly = false.
        /// </summary>
        /// <param name="cuixName"></param>
        public CustomizationSection(string cuixName) : this(cuixName, false, false) { }

        /// <summary>
        /// Constructor for Development in EvnoTec.ZaldeLix Users Interface
        /// </summary>
        /// <param name="cuixName"></param>
        /// <param name="readOnly">When true, you are not allowed to save the file to disk and prompts will not appear when closing the file.</param>
        public CustomizationSection(string cuixName, bool readOnly) : this(cuixName, readOnly, false) { }

        /// <summary>
        /// Constructor for Development in EvnoTec.ZaldeLix Users Interface
        /// </summary>
        /// <param name="cuixName"></param>
        /// <param name="readOnly"> When true, you are not allowed to save the file to disk and prompts will not appear when closing the file.</param>
        /// <param name="showMessageBox">When true, message boxes will appear with given warnings</param>
        public CustomizationSection(string cuixName, bool readOnly, bool showMessageBox) : base(null) {
        	// bCreate is false here, so a missing file is not created before loading.
        	ConstructorGuts(cuixName, null,null,null, readOnly, showMessageBox, false);
        }

        /// <summary>
        /// Constructor that will only load the menu group with supplied menu name. This is typical path for Runtime environment (eg. EvnoTec.ZaldeLix)
		/// </summary>
		/// <param name="cuixName"></param>
		/// <param name="menuGroupName"></param>
		public CustomizationSection(string cuixName, string menuGroupName) : this(cuixName, menuGroupName, false, false, null) {}

        /// <summary>
        /// Constructor that only loads specific parts of the .cuix file.  This could cause
        /// deserialization errors when used in Development Environment, so this path is
        /// most likely intended for Runtime Environments (eg. EvnoTec.ZaldeLix)
        /// </summary>
        /// <param name="cuixName"></param>
        /// <param name="partsToLoad"></param>
        public CustomizationSection(String cuixName, string[] partsToLoad):this(cuixName,null,false,false,partsToLoad) { }

        /// <summary>
        /// Constructor that only loads a specific menu group with the part types listed in partsToLoad.  This
		/// could cause deserialization errors when used in Development Environment, so this path is most likely
        /// intended for Runtime Environments (eg. EvnoTec.ZaldeLix)
        /// </summary>
        /// <param name="cuixName"></param>
        /// <param name="menuGroupName"></param>
        /// <param name="readOnly"></param>
        /// <param name="showMessageBox"></param>
        /// <param name="partsToLoad"></param>
        public CustomizationSection(String cuixName, String menuGroupName, bool readOnly, bool showMessageBox, String[] partsToLoad) : base(null) {
        	// bCreate is true, so a missing file is first created empty and then loaded.
        	ConstructorGuts(cuixName, menuGroupName,partsToLoad,null, readOnly,showMessageBox,true);
		}

        /// <summary>
        /// Same as the overload above, but also hands itemsToSkip to the CustWrap loader.
        /// </summary>
        public CustomizationSection(string cuixName, string menuGroupName, bool readOnly, bool showMessageBox, string[] partsToLoad, string[] itemsToSkip) : base(null) {
        	ConstructorGuts(cuixName, menuGroupName,partsToLoad, itemsToSkip, readOnly,showMessageBox,true);
        }

        /// <summary>
        /// You may specify cuixName or menuGroupName or both. This is just a helper constructor.
        /// </summary>
        /// <param name="cuixName"></param>
        /// <param name="menuGroupName"></param>
        private void ConstructorGuts(string cuixName, string menuGroupName, string[] partsToLoad, string[] itemsToSkip, bool readOnly, bool showMessageBox, bool bCreate) {
        	// The header, menu group and file-version parts are stored before the CustWrap at 147
        	// is built with this section, and the menu group name check after it reads those
        	// parts.
        	SetVersion();

            ValueForHeaderSection    ["mHeader"] = new HeaderSection(this);
            ValueForMenuGroup       ["mMenuGroup"] = new MenuGroup(this);
            ValueForFileVersion      ["mFileVersion"] = new FileVersion(CUIFileMajorVersion
						        									   ,CUIFileMinorVersion
                       									               ,CUIFileIncrementalVersion
                       									               ,(IsBldEnv()?0:1));

            if (cuixName != null) {
            	// The flag is true when cuixName has no extension. For "C:\\menus\\acad" the code
            	// tries "acad.cuix" first and falls back to "acad.cui" when no .cuix exists.
            	bool bHasExtension = string.IsNullOrEmpty(System.IO.Path.GetExtension(cuixName));
            	if (bHasExtension) {
					string sOPC = cuixName+EXTENSION_OPC;
					if (!File.Exists(sOPC))
						sOPC = cuixName + EXTENSION_XML;
					cuixName = sOPC;
            	}

            	// Only the loading overloads pass bCreate. A missing file is created as a
            	// zero-length file, and its stream is closed at once so no handle stays open while
            	// CustWrap reads the file.
            	if (bCreate && !(File.Exists(cuixName))) {
            	    FileStream fs = File.Create(cuixName);
            	    if (fs != null) {
            	    	fs.Close();
            	    }
            	}
                // The file name is recorded before the CustWrap is built, so FileName and
                // CUIFileName already return it during loading.
                Str["mCustomizationSectionFileName"] = cuixName;
                ValueForCustWrap["mImpl"] = new CustWrap(cuixName, showMessageBox, this, partsToLoad, itemsToSkip);
            } else  {
                // With no file name, an empty CustWrap is used. The menu group name then comes
                // only from menuGroupName, because GetFileNameWithoutExtension returns null for
                // null.
                ValueForCustWrap["mImpl"] = new CustWrap(this);
            }
            // OR-ing keeps any ReadOnly already set during loading, so the argument can only
            // switch read-only on.
            ReadOnly |= readOnly;
			
            // A name loaded from the file wins. Otherwise the argument is used, or else the
            // upper-cased base file name, and spaces become underscores. Example: "C:\\x\\my
            // menu.cuix" gives "MY MENU", then "MY_MENU". If both are null, the name stays null.
            if (string.IsNullOrEmpty(ValueForMenuGroup["mMenuGroup"].Name)) {
                if (string.IsNullOrEmpty(menuGroupName)) {
                    menuGroupName = System.IO.Path.GetFileNameWithoutExtension(cuixName)?.ToUpper();
                }
                ValueForMenuGroup["mMenuGroup"].Name = menuGroupName?.Replace(" ", "_");
            }

            // Runs after loading, so the version check sees the file's real version and can switch
            // to read-only before the menu group and header are post-processed.
            PostProcess(null);

            //Fix the UIDs if this is a .cui file:
        	if (String.Compare(System.IO.Path.GetExtension(cuixName),EXTENSION_XML,true)==0) {
        	  // Only .cui files reach this point (case-insensitive extension test). Returning here
        	  // also skips the mOriginalFilename assignment at 176.
        	  if (this.MenuGroup?.RibbonRoot?.RibbonTabSources == null) {
        	  	return;
        	  }
        	  foreach (RibbonTabSource rbs in this.MenuGroup.RibbonRoot.RibbonTabSources) {
	        	   string sUID = rbs.ElementID;
          		   //If UID doesn't exits, then fix the UID.
	          	   if (!(this.UIDTable[sUID] is RibbonTabSource tabWithSameUID) || tabWithSameUID != rbs) {
			           	  rbs.ElementID = this.UIDTable.IssueUID(sUID, rbs.GetUIDPrefix(), rbs);
		       	  	}
        	  }
        	}

        	// CUIOriginalFileName reads this. Save and SaveAs overwrite it after a successful
        	// write.
        	Str["mOriginalFilename"] = cuixName;
        }

        /// <summary>
        /// Starts from the executing assembly's major and minor version. If the host's VERNUM is
        /// "24.1", the text before the first dot gives major 24. With no dot, IndexOf returns -1
        /// and Substring throws. That error, and any conversion error, is swallowed, and finally
        /// still stores MajorVer, which then holds the assembly's major. The minor part always
        /// comes from the assembly.
        /// </summary>
        private void SetVersion() {
            if (IsSetVersion)
                return;

            //initially we're assuming running under Dev Environments:
            CurrMajorVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
            CurrMinorVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor;
            int MajorVer = CurrMajorVer;

            try {
                //assume running under IApp Environment:
               	var szVerNum = Convert.ToString(Util.HostService?.GetSystemVariable("VERNUM"));
                if (!string.IsNullOrEmpty(szVerNum)) {
                    int iDotPos   = szVerNum.IndexOf(".");
                    MajorVer      = Convert.ToInt32(szVerNum.Substring(0, iDotPos));
                }
            }
            catch {}
            finally { 
            	CurrMajorVer = MajorVer;
            }

            if ((CurrMajorVer == -1) || (CurrMinorVer == -1)) {
                // Reading HostServices here can itself trigger the lazy load of ZcCustomize.dll.
                if (HostServices != null) {
                    HostServices.WriteMessage("Warning!! DLL was not built properly!!!! CUI files cannot be read.");
                }
            }

            // Set only at the end, so the whole method, including the warning check, runs once.
            IsSetVersion = true;
        }

        /// <summary>
        /// Only the minor version is compared: a file at 0.7 against the supported 0.6 opens
        /// read-only. The menu group is post-processed before the header, and the header only when
        /// one is stored.
        /// </summary>
        internal  override void PostProcess(ElementBase parent) {
            if (CuiFileVersion.MinorVersion > CUIFileMinorVersion)
                ReadOnly = true;

            this.MenuGroup.PostProcess(this);
			
            if (ValueForHeaderSection["mHeader"] != null)
				this.HeaderSection.PostProcess(this);
        }

        /// <summary>
        /// The null-conditional makes this a no-op when nobody has subscribed to Modified.
        /// </summary>
        public void FireModifiedEvent() {
			Modified?.Invoke(this,EventArgs.Empty);
		}

        internal HeaderSection HeaderSection {
            get => ValueForHeaderSection["mHeader"];
        }

        public MenuGroup MenuGroup {
            get => ValueForMenuGroup["mMenuGroup"];
        }

		public String FileName {
			get => Str["mCustomizationSectionFileName"];
		}

        internal String CUIOriginalFileName {
            get => Str["mOriginalFilename"];
        }

        public bool HeaderSectionIsModified {
			get => ValueForBoolean["mHeaderSectionIsModified"];
		}

        public bool WorkspacesAreModified {
			get => ValueForBoolean["mWorkspacesAreModified"];
		}

        public bool MNRRebuildRequired {
			get => ValueForBoolean["mMnrRebuildRequired"];
		}

        /// <summary>
        /// Kept in a plain auto-property rather than the keyed stores. Set by PostProcess for newer
        /// files and OR-ed with the constructor argument.
        /// </summary>
        public bool ReadOnly { get; internal set; }

        internal UIDTable UIDTable {
			get => ValueForUIDTable["mUidTable"];
		}

        /// <summary>
        /// Stays null until CUIParseLogError records the first error.
        /// </summary>
        public System.Collections.Generic.List<string> CUIParseError {
			get => ValueForListStrs["mParseErrors"];
		}

        public FileVersion CuiFileVersion {
			get => ValueForFileVersion["mFileVersion"];
		}

        /// <summary>
        /// Uses the same test as PostProcess, so true exactly when loading did not force read-only
        /// for version reasons.
        /// </summary>
        internal bool IsFileVersionCompatible {
			get => CuiFileVersion.MinorVersion <= CUIFileMinorVersion;
		}

        public PartialCuiFileCollection PartialCuiFiles 
            => HeaderSection.CommonConfiguration.CommonItems.PartialMenuCollection;

        /// <summary>
        /// On first read, looks for ZcCustomize.dll in the application base directory and, if
        /// found, creates its CustomizationHostServices by reflection. When the file is absent the
        /// field stays null and the lookup repeats on every read. The setter replaces the instance
        /// directly.
        /// </summary>
        public static IHostServices HostServices {
		    get {
		        if (mHostServices==null) {
		            var asm = TryLoadZcCustomize(true);
		            if (asm!=null) {
		                var hostSvcType = asm.GetType("EvnoTec.ZaldeLix.Customization.CustomizationHostServices");
		                mHostServices = Activator.CreateInstance(hostSvcType) as IHostServices;
		            }
		        }
		        return mHostServices;
		    }
		    set { mHostServices = value; }
        }

        // Dynamic Properties
        public WorkspaceCollection Workspaces { 
			get => HeaderSection?.Workspaces;
		}

        /// <summary>
        /// The getter upper-cases and the setter stores the value as given. Setting "Custom" reads
        /// back as "CUSTOM", and the case-sensitive comparison skips the write only for an
        /// identical string.
        /// </summary>
        public virtual String MenuGroupName {
            get => ValueForMenuGroup["mMenuGroup"].Name.ToUpper();

			set {
				if (ValueForMenuGroup["mMenuGroup"].Name != value) {
					ValueForMenuGroup["mMenuGroup"].Name = value;
				}
			}
		}
      
        /// <summary>
        /// Unlike MenuGroupName, the display name is returned without case change.
        /// </summary>
        public virtual String MenuGroupDisplayName {
            get => MenuGroup.DisplayName;

			set {
				if (ValueForMenuGroup["mMenuGroup"].DisplayName != value) {
					ValueForMenuGroup["mMenuGroup"].DisplayName = value;
				}
			}
		}

        internal FileVersion FileVersionInternal {
            get => ValueForFileVersion["mFileVersion"];

			set {
				if (FileVersionInternal != value) {
					ValueForFileVersion["mFileVersion"] = value;
				}
			}
		}

        /// <summary>
        /// Set-once: the setter rejects null and rejects any call once "mImpl" holds a value. Every
        /// constructor here already stores one.
        /// </summary>
        internal CustWrap CUI {
            get => ValueForCustWrap["mImpl"];
            set {
                if (value == null) {
                    throw new System.ArgumentNullException("CustomizationSection.CUI cannot be set to null.");
                }
                if (ValueForCustWrap["mImpl"] != null) {
                    throw new System.ArgumentNullException("CustomizationSection.CUI cannot be reset.");
                }
                ValueForCustWrap["mImpl"] = value;
            }
        }

        /// <summary>
        /// True if any of the three section flags is set or the menu group reports a modified item
        /// collection.
        /// </summary>
        public bool IsModified {
			get => ValueForBoolean["mHeaderSectionIsModified"]
										  || ValueForBoolean["mWorkspacesAreModified"]
										  || ValueForBoolean["mMnrRebuildRequired"]
										  || MenuGroup.AnyModified;
		}

        /// <summary>
        /// FileName and CUIFileName read the same key. The setter also refreshes the cached base
        /// name so CUIFileBaseName stays consistent.
        /// </summary>
        public String CUIFileName {
            get => Str["mCustomizationSectionFileName"];

			set {
                Str["mCustomizationSectionFileName"] = value;
                Str["mBasefileName"] = System.IO.Path.GetFileNameWithoutExtension( Str["mCustomizationSectionFileName"] );
			}
		}

        /// <summary>
        /// The base name is computed lazily because the constructors store only the full path.
        /// "C:\\a\\b.cuix" gives "b". It stays null if no file name is known.
        /// </summary>
        public String CUIFileBaseName {
			get {
				if (Str["mBasefileName"] == null && Str["mCustomizationSectionFileName"] != null) {
                    Str["mBasefileName"] = System.IO.Path.GetFileNameWithoutExtension( Str["mCustomizationSectionFileName"] );
				}
				return  Str["mBasefileName"];
			}
		}

        /// <summary>
        /// The parent link lives on the CustWrap. The getter maps it back to its section, and
        /// setting null clears it.
        /// </summary>
        public CustomizationSection ParentCUI {
            get => ValueForCustWrap["mImpl"].ParentCUI?.cuixDb;

            set => ValueForCustWrap["mImpl"].ParentCUI = value?.ValueForCustWrap["mImpl"];
        }

        public event System.EventHandler Modified;
        
        /// <summary>
        /// The third part follows the same rule as the FileVersion built in the constructors: 0 in
        /// a build environment, 1 otherwise.
        /// </summary>
        internal static Revision GetRev() {
            return new Revision(CurrMajorVer, CurrMinorVer, IsBldEnv()?0:1);
        }

        /// <summary>
        /// Reads the field rather than HostServices, so it returns false until the host services
        /// are loaded or assigned, and never triggers loading itself.
        /// </summary>
        internal static bool IsBldEnv() {
          return mHostServices!=null && mHostServices.QueryMode()>0;
        }
        /// <summary>
        /// Sets the flag before raising Modified, so handlers already see IsModified as true.
        /// </summary>
        internal void SetHeaderSectionIsModified() {
			ValueForBoolean["mHeaderSectionIsModified"] = true;
			FireModifiedEvent();
        }

        public virtual MenuMacro getMenuMacro(string uid) {
            return ValueForCustWrap["mImpl"].getMenuMacro(uid);
        }

        /// <summary>
        /// Creates the list on first use, so CUIParseError returns null while no error has been
        /// logged.
        /// </summary>
        internal void CUIParseLogError(string errorMsg) {
            if (ValueForListStrs["mParseErrors"] == null)
                ValueForListStrs["mParseErrors"] = new System.Collections.Generic.List<string>();
            ValueForListStrs["mParseErrors"].Add(errorMsg);
        }

        /// <summary>
        /// Exceptions from CustWrap.SaveAs propagate here, whereas Save turns a FileSaveException
        /// into false. On success, whatever CUIFileName now holds becomes the original name.
        /// </summary>
        public bool SaveAs(string cuixName) {
            if (ValueForCustWrap["mImpl"].SaveAs(cuixName) == false) {
                return false;
            }
            Str["mOriginalFilename"] = CUIFileName;
            return true;
        }

        /// <summary>
		///  Save file to associated filename.
		/// </summary>
		/// <returns></returns>
		public bool Save() { return Save(false); }

        /// <summary>
        /// With createBackup, "C:\\m\\acad.cuix" is first copied to "C:\\m\\acad.bak.cuix",
        /// replacing any earlier backup. A backup failure throws FileSaveException. A
        /// FileSaveException from the main write returns false, and other exceptions propagate.
        /// </summary>
        public bool Save(bool createBackup) {
            if (createBackup) {
                string sPackageName   = System.IO.Path.ChangeExtension(CUIFileName, EXTENSION_BACKUP);
                try {
                    // delete prior backup
                    if (System.IO.File.Exists(sPackageName)) {
                        // Clearing attributes first lets Delete remove a read-only backup, which
                        // File.Delete otherwise refuses with UnauthorizedAccessException.
                        System.IO.File.SetAttributes(sPackageName, FileAttributes.Normal);
                        System.IO.File.Delete(sPackageName);
                    }
                    // copy prior cuix to backup cuix.
                    if (System.IO.File.Exists(CUIFileName)) {
                        System.IO.File.Copy(CUIFileName, sPackageName, true);
                    }
                } catch (IOException e) {
                    throw new FileSaveException(string.Format("Error writing file '{0}'", System.IO.Path.GetFileName(CUIFileName)), e);
                } catch (UnauthorizedAccessException e) {
                    string sMsg = string.Empty;
                    try {
                        if (System.IO.File.Exists(sPackageName)) {
                            sMsg = "Customization file '{0}' is write protected.";
                            sMsg = string.Format(sMsg, System.IO.Path.GetFileName(CUIFileName));
                        } else {
                            sMsg = "Write permission denied. Unable to create: '{0}'";
                            sMsg = string.Format(sMsg, CUIFileName);
                        }
                    } finally {
                        // Throwing from finally ensures a FileSaveException carrying the original
                        // cause is raised even if building the message fails.
                        throw new FileSaveException(sMsg, e);
                    }
                }
            }

            try {
                // mOriginalFilename is updated only when the underlying save reports success.
                if (ValueForCustWrap["mImpl"].Save()) {
                    Str["mOriginalFilename"] = CUIFileName;
                    return true;
                }
                else
                    return false;
            } catch (FileSaveException) {
                return false;
            }
        }

        /// <summary>
        /// Marks the three section flags and every MenuGroup.ItemsCollection value as modified, so
        /// a later save writes everything. Unlike the Set methods, it does not raise Modified.
        /// </summary>
        internal void MarkAllPartsModified() {
            ValueForBoolean["mHeaderSectionIsModified"]=true;
            ValueForBoolean["mWorkspacesAreModified"]=true;
            ValueForBoolean["mMnrRebuildRequired"]=true;

            Array coll = Enum.GetValues(typeof(MenuGroup.ItemsCollection));
            foreach (MenuGroup.ItemsCollection item in coll) {
                this.MenuGroup.SetModifiedItems(item);
            }
        }

        internal void SetMNRRebuildRequired() {
            ValueForBoolean["mMnrRebuildRequired"]=true;
        }

        /// <summary>
        /// Stamps the format version this code writes (0.6.1) into the serialized fields, replacing
        /// the version read from the file.
        /// </summary>
        internal void UpdateFileVersion() {
			FileVersionInternal.SerializedMajorVersion       = CUIFileMajorVersion;
			FileVersionInternal.SerializedMinorVersion       = CUIFileMinorVersion;
			FileVersionInternal.SerializedIncrementalVersion = CUIFileIncrementalVersion;
		}

        /// <summary>
        /// The chained assignment clears all three flags to false, and then the menu group's item
        /// flags are cleared. No event is raised.
        /// </summary>
        internal void makeClean() {
            ValueForBoolean["mHeaderSectionIsModified"] =
            ValueForBoolean["mWorkspacesAreModified"] =
            ValueForBoolean["mMnrRebuildRequired"]=false;

            this.MenuGroup.ClearModifiedItems();
        }

        public MenuMacro CreateNewMenuMacro() {
            return ValueForCustWrap["mImpl"].CreateNewMenuMacro();
        }
        public PopMenu CreatePopMenu(bool topLevelPop) {
            return ValueForCustWrap["mImpl"].CreatePopMenu(topLevelPop);
        }
        public PopMenu CreateShortcutMenu() {
            return ValueForCustWrap["mImpl"].CreateShortcutMenu();
        }

        public WorkspacePopMenu CreateWSPop(Workspace ws, PopMenu pop, string frmMenugrp) {
            return ValueForCustWrap["mImpl"].CreateWSPop(ws, pop, frmMenugrp);
        }

        /// <summary>
        /// tbFile is dereferenced without a check, so callers must pass a non-null section.
        /// </summary>
        public WorkspaceQuickAccessToolbar CreateWSQuickAccessToolbar(Workspace ws, QuickAccessToolbar tb, CustomizationSection tbFile) {
           return ValueForCustWrap["mImpl"].CreateWSQuickAccessToolbar(ws, tb, tbFile.ValueForCustWrap["mImpl"]);
        }         

        public WSRibbonTabSourceReference CreateWSTab(Workspace ws, RibbonTabSource tab, string frmMenugrp,
        	WSRibbonTabSourceReference insertBefore) {
            // Returns null instead of throwing when no CustWrap is stored.
            return ValueForCustWrap["mImpl"]?.CreateWSTab(ws, tab, frmMenugrp, insertBefore);
        }
        public WorkspaceToolbar CreateWSToolbar(Workspace ws, Toolbar tb, CustomizationSection tbFile) {
            return ValueForCustWrap["mImpl"].CreateWSToolbar(ws, tb, tbFile.ValueForCustWrap["mImpl"]);
        }

        public ICollection MergeOrAddTabToWorkspace(Workspace ws,RibbonTabSource tabSrcToAddOrMerge) {
            return ValueForCustWrap["mImpl"].MergeOrAddTabToWorkspace(ws, tabSrcToAddOrMerge);
        }

        public bool RemoveTabFromWorkspace(Workspace ws, RibbonTabSource tabSrcToRemove) {
            return ValueForCustWrap["mImpl"].RemoveTabFromWorkspace(ws, tabSrcToRemove);
        }

        /// <summary>
        /// Tries three sources in order, each only if the previous one gave no bitmap: the
        /// CustWrap's in-memory packaged images, the package file on disk, then the loose image
        /// cache. "true ==" turns the nullable result of the ?. chain into a plain test.
        /// </summary>
        public System.Drawing.Bitmap getLooseImage(string name) {
            System.Drawing.Bitmap bitmap = null;
            if (ValueForCustWrap["mImpl"]?.PackagedImages != null && ValueForCustWrap["mImpl"].PackagedImages.ContainsKey(name)) {
               bitmap = (ValueForCustWrap["mImpl"].PackagedImages[name] as MenuPackage.ImageInfo)?.Bitmap;
            } if (bitmap == null) {
                bitmap = MenuPackage.GetBitmapFromPackage(CUIFileName, name);
            } if (bitmap == null && true == CUI?.LooseImageCache?.ContainsKey(name)) {
                bitmap = (CUI.LooseImageCache[name] as CustWrap.CachedImage)?.Bitmap;
            }
            return bitmap;
        }

        /// <summary>
        /// Adds a loose image to the customization opc package.
        /// </summary>
        /// <param name="filePath">Full path of the image to be added.</param>
        /// <returns>If the file already exists in the package and it is has a different hash then
        /// a newly generated file name is returned. Otherwise if the file is added or is already
        /// in the package and has the same hash. the original file name is returned</returns>
        public string addLooseImage(string filePath) {
            // Returns an empty string, not null, when there is no CustWrap or no path.
            if (ValueForCustWrap["mImpl"] == null || string.IsNullOrEmpty(filePath)) {
                return string.Empty;
            }
            return ValueForCustWrap["mImpl"].addLooseImage(filePath, this);
        }

        public virtual QuickAccessToolbar getQuickAccessToolbar(string uid) { 
            return ValueForCustWrap["mImpl"].getQuickAccessToolbar(uid);
        }

        public virtual PopMenu getPopMenu(string uid) { 
            return ValueForCustWrap["mImpl"].getPopMenu(uid);
        }

        public CustomizationSection getPartialCUI(string dbMenuGroup) {
            return ValueForCustWrap["mImpl"].getPartialCUI(dbMenuGroup)?.cuixDb;
        }

        /// <summary>
        /// Each partial CustWrap is mapped to its section. A null entry is kept in the list as
        /// null, so the count matches the CustWrap's collection.
        /// </summary>
        public ICollection getPartialCUIs() {
            ArrayList retColl = new ArrayList();
            var partialCUIs = ValueForCustWrap["mImpl"].getPartialCUIs();
            foreach (CustWrap cwPartialCUI in partialCUIs) {
                retColl.Add(cwPartialCUI?.cuixDb);
            }
            return retColl;
        }

        public object getMenuObj(string uid) {
            return ValueForCustWrap["mImpl"].getMenuObj(uid);
        }

        public virtual Toolbar getToolbar(string uid)  {
            return ValueForCustWrap["mImpl"].getToolbar(uid);
        }

        public ArrayList getListRefMacro(string macUID) {
            return ValueForCustWrap["mImpl"].getListRefMacro(macUID);
        }

        public Macro getMacroForToolbarButton(ToolbarButton dbToolbarButton) {
            return ValueForCustWrap["mImpl"].getMacroForToolbarButton(dbToolbarButton);
        }

        public Workspace getWorkspace(string  wsName) {
            return ValueForCustWrap["mImpl"].getWorkspace(wsName);
        }

        public void addPartialCUIToHashtable(CustomizationSection cui) {
            ValueForCustWrap["mImpl"].addPartialCustWrapToHashtable(cui.ValueForCustWrap["mImpl"]);
        }

        /// <summary>
		/// Adds a partial customization file to this file OR saves the file if necessary. This method
		/// modifies this file and its parent file(s), while the file to be merged in remains unchanged.
		/// </summary>
		/// <param name="fileName"></param>
        /// <returns></returns>
		public bool AddPartialMenu(String fileName) {
            return ValueForCustWrap["mImpl"].AddPartialMenu(fileName);
        }

        public bool AddPartialMenu(CustomizationSection partialFile) {
            return ValueForCustWrap["mImpl"].AddPartialMenu(partialFile.ValueForCustWrap["mImpl"], true);
        }
        /// <summary>
		/// Note: This will NOT update display in EvnoTec.ZaldeLix
		/// </summary>
		/// <param name="partialFile"></param>
		/// <returns></returns>
        internal bool AddPartialMenu_NoWorkspaceMerge (CustomizationSection partialFile) { 
            return ValueForCustWrap["mImpl"].AddPartialMenu(partialFile.ValueForCustWrap["mImpl"], false);
        }

        public void addToolbarsMenusAndPanelsToWorkspace(CustomizationSection cui){
            ValueForCustWrap["mImpl"].addToolbarsMenusAndPanelsToWorkspace(cui.ValueForCustWrap["mImpl"]);
        }

        public void AddWSToolbarToAllWorkspaces(Toolbar tb, CustomizationSection cui) {
            ValueForCustWrap["mImpl"].AddWSToolbarToAllWorkspaces(tb, cui?.ValueForCustWrap["mImpl"]);
        }

        public void AddWSPopToAllWorkspaces(PopMenu pop, CustomizationSection cui) {
            ValueForCustWrap["mImpl"].AddWSPopToAllWorkspaces(pop, cui?.ValueForCustWrap["mImpl"]);
        }

        public void AddWSQuickAccessToolbarToAllWorkspaces(QuickAccessToolbar tb, CustomizationSection cui) { 
            ValueForCustWrap["mImpl"].AddWSQuickAccessToolbarToAllWorkspaces(tb, cui?.ValueForCustWrap["mImpl"]);
        }

        internal bool RemovePartialMenu(CustomizationSection cuiFile) {
            return ValueForCustWrap["mImpl"].RemovePartialMenu(cuiFile?.ValueForCustWrap["mImpl"]);
        }

        public bool RemovePartialMenu(String cuixName,string menuGroupName) {
            return ValueForCustWrap["mImpl"].RemovePartialMenu(cuixName, menuGroupName);
        }

        public bool ReplacePartialMenuName(String newFile, String oldFile) {
            return ValueForCustWrap["mImpl"].ReplacePartialMenuName(newFile, oldFile);
        }

        public void SetWorkspacesAreModified() {
            ValueForBoolean["mWorkspacesAreModified"] = true;
            FireModifiedEvent();
        }

        public void RemoveWSToolbarFromAllWorkspaces(Toolbar tb, CustomizationSection cui) { 
            ValueForCustWrap["mImpl"].RemoveWSToolbarFromAllWorkspaces(tb, cui?.ValueForCustWrap["mImpl"]);
        }

        public void RemoveWSPopFromAllWorkspaces(PopMenu pop, CustomizationSection cui) { 
            ValueForCustWrap["mImpl"].RemoveWSPopFromAllWorkspaces(pop, cui?.ValueForCustWrap["mImpl"]);
        }

        public void deleteWorkspaceConfig(string name) {
            ValueForCustWrap["mImpl"].deleteWorkspaceConfig(name);
        }

        #region Misc Functions
        /// <summary>
        /// GetDirectoryName trims the trailing separator from the base directory, so "C:\\App\\"
        /// becomes "C:\\App" before "\\ZcCustomize.dll" is appended. The file check only gates the
        /// load, and Assembly.Load then resolves the simple name through normal probing. Returns
        /// null when the file is absent.
        /// </summary>
        internal static System.Reflection.Assembly TryLoadZcCustomize(bool inZcadDerivativeOnly) {
            System.Reflection.Assembly assembly      = null;

            string assemblyPath = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory) + "\\ZcCustomize.dll";
            if(File.Exists(assemblyPath)) {
                assembly = System.Reflection.Assembly.Load("ZcCustomize");
            }
            return assembly;
        }

        /// <summary>
        /// Clone a menu macro and its macro.  Checks to see if it can just find a similar macro and return it, but will
        /// return a totally new macro if no similar macro is found and the flag isn't set.. NOTE: this will change the MenuGroup name if present to the source.
        /// </summary>
        /// <param name="dbSouMenuMacro">The database source MenuMacro to clone</param>
        /// <param name="useSimilarMacro">Whether or not to use a similat macro</param>
        /// <returns>The cloned or found MenuMacro</returns>
        public MenuMacro CloneMenuMacro(MenuMacro dbSouMenuMacro, Boolean useSimilarMacro) {
            // Looks up a target macro with the source's UID. If the source has no macro, that
            // lookup result (possibly null) is returned. A found macro is reused only if it is not
            // Overrides and its name and command match case-insensitively. Otherwise a similar
            // macro is reused when allowed, or the macro is cloned through CustWrap.
            if (dbSouMenuMacro == null) {
                return null;   
            }

            Macro souMacro = dbSouMenuMacro.macro;
            Macro tarMacro = null;
            MenuMacro foundMacro = FindMenuMacro(dbSouMenuMacro.ElementID);
            if (foundMacro != null) {
                tarMacro = foundMacro.macro;
            }
            // if this menu macro does not have a macro..  
            if (souMacro == null) {   
                return foundMacro;     // it should have same UID both in soure and target CUIs.
            }

            // OK, now check to see if the macro exists in target CUIs based on name and command.  If it does..
            // return that macro.
            if (tarMacro == null || tarMacro.type == MacroType.Overrides || 
                String.Compare(souMacro.Name, tarMacro.Name,true) != 0 ||
                String.Compare(souMacro.Command, tarMacro.Command,true) != 0) {
                // ok, looks like don't have matching macro, so either find a similar macro or clone it.
                MenuMacro tarMenuMacro = null;
                if (useSimilarMacro) {
                    tarMenuMacro = findSimilarMacro(souMacro.Name, souMacro.Command, souMacro.type);
                }
                if (tarMenuMacro != null) {
                    return tarMenuMacro;
                } else {
                    tarMenuMacro = ValueForCustWrap["mImpl"].CloneMenuMacro (dbSouMenuMacro);
                    // The rename runs only when host services exist and the source's menu group is
                    // not loaded in the host. Cloned references to that group are then pointed at
                    // this file's menu group.
                    if (HostServices != null) {
                        ArrayList alLoadedMenuGroupNames = HostServices.GetLoadedMenuGroupNames();
                        if (null != souMacro.CustomizationSection?.MenuGroup && 
                            false == alLoadedMenuGroupNames.Contains(souMacro.CustomizationSection.MenuGroup.Name)) {
                            tarMenuMacro.RenameMenuGroup(souMacro.CustomizationSection.MenuGroup.Name, this.MenuGroup.Name);
                        }
                    }
                }

                return tarMenuMacro;
            } else {
                return foundMacro;
            }
        }

        /// <summary>
		/// Looks through all MenuMacros and return one based on uid
		/// </summary>
		/// <param name="macroId"></param>
		/// <returns></returns>
        public MenuMacro FindMenuMacro(String macroId)  { 
            return MenuGroup?.MacroGroups?.FindMenuMacro(macroId);
        }

        /// <summary> 
		/// Find a MenuMacro that has the same DBCommand ignoring any parameters.  
		/// </summary>
		/// <param name="command">MenuGroupName+"_"+DBCommand"</param>
		/// <returns></returns>
		public MenuMacro FindSimilarMenuMacroByCommand(String command)  {
			return findSimilarMacro(null, command, MacroType.Legacy);
		}

        /// <summary>
        /// An Overrides source never matches, and Overrides candidates are skipped. A Legacy source
        /// matches any other type, while a non-Legacy source matches only non-Legacy macros. A null
        /// name or command acts as a wildcard, and comparisons ignore case. The first match in
        /// group order wins.
        /// </summary>
        internal MenuMacro findSimilarMacro(string srcName, string srcCommand,MacroType srcType) {
            if (srcType==MacroType.Overrides) {
                return null;
            }

            if (MenuGroup?.MacroGroups == null) {
                return null;
            }

            foreach (MacroGroup mg in MenuGroup.MacroGroups) {
                if (mg != null)
                    foreach (MenuMacro mm in mg.MenuMacros) {
                        Macro mac = mm?.macro;
                        if (mac != null && mac.type!=MacroType.Overrides) { //skip overrides, which are not useful.
                            if ((srcType != MacroType.Legacy && mac.type != MacroType.Legacy) 
                            || srcType == MacroType.Legacy) {
                                if ((srcName == null || String.Compare(srcName, mac.Name, true) == 0) && 
                                    (srcCommand == null || String.Compare(srcCommand, mac.Command, true) == 0)) {
                                        return mm;
                                }
                            }
                        }
                    }
            }
            return null;
        }

        /// <summary>
		/// Moves the given items from sourceContainer into container before insertBefore.
		/// </summary>
		/// <param name="sourceContainer"></param>
		/// <param name="container"></param>
		/// <param name="insertBefore"></param>
		/// <param name="movedItems"></param>
        public void MoveItems(CollectionBase sourceContainer, CollectionBase container, object insertBefore, ArrayList movedItems) {
            // Null arguments, or an insertBefore not in the target, make this a no-op before
            // anything is removed.
            if(sourceContainer == null || container == null || movedItems == null) {
                return;
            }

            if (insertBefore != null   && ((IList)container).IndexOf(insertBefore) < 0) {
                return;
            }

            // Items are removed before the insert index is computed, so when source and target are
            // the same list the index reflects the removals. [A,B,C,D] moving [A,B] before D
            // becomes [C,D], then index 1, giving [C,A,B,D].
            foreach(object item in movedItems) {
                if(item != null   && ((IList)sourceContainer).IndexOf(item) != -1) {
                    ((IList)sourceContainer).Remove(item);
                }
            }

            // A null insertBefore appends at the end. Every non-null moved item is inserted, even
            // one that was not in the source.
            int index = (insertBefore == null ? container.Count : ((IList)container).IndexOf(insertBefore));

            foreach(object item in movedItems) {
                if(item != null) {
                    ((IList)container).Insert(index++, item);
                }
            }
        }
        #endregion 

        #region workspace Methods

        public WorkspacePopMenu FindWSPop(Workspace ws, PopMenu dbPopMenu, string dbMenuGroup) {
            return ValueForCustWrap["mImpl"].FindWSPop(ws, dbPopMenu, dbMenuGroup);
        }
        public WorkspaceToolbar FindWSToolbar(Workspace ws, Toolbar dbToolbar, string dbMenuGroup) {
            return ValueForCustWrap["mImpl"].FindWSToolbar(ws, dbToolbar, dbMenuGroup);
        }

        public WorkspaceQuickAccessToolbar FindWSQuickAccessToolbar(Workspace ws, QuickAccessToolbar dbToolbar, string dbMenuGroup) {
            return ValueForCustWrap["mImpl"].FindWSQuickAccessToolbar(ws, dbToolbar, dbMenuGroup);
        }
          
        public WSRibbonTabSourceReference FindWSTab(Workspace ws, RibbonTabSource tab, string menuGroup) {
            return ValueForCustWrap["mImpl"]?.FindWSTab(ws, tab, menuGroup);        
        }

        /// <summary>
        /// Returns false rather than throwing when no CustWrap is stored.
        /// </summary>
        public bool startWorkspaceConfigRoot() {
            return CUI != null && CUI.startWorkspaceConfigRoot();
        }

        public void renameWorkspaceConfig(string oldName, string newName) {
            ValueForCustWrap["mImpl"].renameWorkspaceConfig(oldName, newName);
        }

		public bool UpdateWorkspaceConfig(string name, bool display, bool myWSFlag) {
            return ValueForCustWrap["mImpl"].UpdateWorkspaceConfig(name, display, myWSFlag);
		}

        /// <summary>
        /// No-op when no CustWrap is stored. deleteWorkspace behaves the same way.
        /// </summary>
        public void renameWorkspace(string wsName, string newName) {
        	CUI?.renameWorkspace(wsName, newName);
        }

        public void deleteWorkspace (string wsName) {
            CUI?.deleteWorkspace(wsName);
        }

        /// <summary>
        /// Returns null when no CustWrap is stored.
        /// </summary>
        public Workspace UpdateWorkspace(string Name, string UID,
            string scrollBars, string screenMenus, string layoutModelTabs, string startOn,
            string statusBar, string navigationBar, string menuBar, string script) {
            return CUI?.UpdateWorkspace(Name, UID, scrollBars, screenMenus, layoutModelTabs, startOn,
                statusBar, navigationBar, menuBar, script);
        }

        internal void updateParentCUI(CustomizationSection parent, string oldMenuGroupName) {
            CUI?.updateParentCUI(parent?.CUI, oldMenuGroupName);
        }
        #endregion workspace methods

        #region Property Panel Data

        /// <summary>
        /// Adds three properties, each only when a bag is given. The file name is always read-only,
        /// and the two menu group names follow ReadOnly.
        /// </summary>
        public void FillPropertyBag(IPropertyBag propBag) {
            if(propBag != null) {
                propBag.AddProperty(this, "MenuGroupName", LocalDbCuiResources.GetString("ZcUd_PropName_DisplayName"), typeof(string),Util.PROP_CAT_General, LocalDbCuiResources.GetString("ZcUd_WorkspaceRoot_PropName_Description"), MenuGroupName, ReadOnly);
            }

            if(propBag != null) {
                propBag.AddProperty(this, "MenuGroupDisplayName", LocalDbCuiResources.GetString("ZcUd_PropName_ShowingName"), typeof(string), Util.PROP_CAT_General, LocalDbCuiResources.GetString("ZcUd_WorkspaceRoot_PropDisplayName_Description"), MenuGroupDisplayName, ReadOnly);
            }

            if(propBag != null) {
                propBag.AddProperty(this, "CUIFileName", LocalDbCuiResources.GetString("ZcUd_PropName_FileName"), typeof(string), Util.PROP_CAT_General, LocalDbCuiResources.GetString("ZcUd_WorkspaceRoot_PropFileName_Description"), CUIFileName, true);
            }
        }

        #endregion

        #region Images

		/// <summary>
		/// This method finds images associated with macros, toolbars, etc.
		/// </summary>
		/// <returns></returns>
		public System.Collections.Specialized.StringCollection FindImages() {
            // Image names from all menu macros are collected first, then those from toolbars, into
            // one collection.
            System.Collections.Specialized.StringCollection col = new System.Collections.Specialized.StringCollection();

            foreach(MacroGroup mg in MenuGroup.MacroGroups) {
                foreach(MenuMacro mm in mg.MenuMacros) {
                    mm.FindImages(col);
                }
            }

            foreach(Toolbar tb in MenuGroup.Toolbars) {
                tb.FindImages(col);
            }

            return col;
        }

        #endregion

        /// <summary>
        /// Resets all properties on a button item to those found on a ButtonMacro object.  If btn
        /// implements ButtonImage, then all image properties will be reset as well.
        /// </summary>
        /// <param name="btn"></param>
        public void BlankButtonItem(ButtonItem btn) {
            // Unlike the two Blank methods below, this one has no null check on the CustWrap.
            ValueForCustWrap["mImpl"].BlankButtonItem(btn);
        }

		/// <summary>
		/// Resets ScreenMenuItem properties to default values.
		/// </summary>
		/// <param name="smi"></param>
		public void BlankScreenMenuItem(ScreenMenuItem smi) {
            ValueForCustWrap["mImpl"]?.BlankScreenMenuItem(smi);
		}

		/// <summary>
		/// Resets tabletMenuItem properties to default values.
		/// </summary>
		/// <param name="tbi"></param>
		public void BlankTabletMenuItem(TabletMenuItem tbi) {
            ValueForCustWrap["mImpl"]?.BlankTabletMenuItem(tbi);
		}

        /// <summary>
        /// Only forwards to the menu group. It neither sets the section-level flags nor raises
        /// Modified.
        /// </summary>
        public override void SetIsModified() {
            MenuGroup.SetIsModified();
        }

        /// <summary>
        /// Resolves an element by UID through the same table that the constructor uses to re-issue
        /// clashing ribbon tab IDs.
        /// </summary>
        public CustomizationElement LookupElement(String id) {
            return UIDTable[id];
        }

        /// <summary>
        /// Narrower than IsBldEnv: true only for host mode 2, and like IsBldEnv it reads the field
        /// without triggering a load.
        /// </summary>
        internal static bool IsZcadBldEnv() {
            return mHostServices!=null && mHostServices.QueryMode()==2;
        }

    
    }
}
