using System;
using System.Globalization;
using System.Collections;
using System.Collections.Specialized;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace EvnoTec.ZaldeLix.Customization
{
	[XmlType]
	public class WorkspaceCollection : CustomizationCollection
	{
		internal WorkspaceConfigurationCollection WorkspaceConfigurations
		{
			get
			{
				// The same key string is used at every access and must stay identical.
				return (WorkspaceConfigurationCollection)ValueForWorkspaceConfigurationCollection["mWorkspaceConfigurations"];
			}
		}

		[XmlIgnore]
		public new HeaderSection Owner
		{
			get
			{
				// The cast throws if the base owner is set to something other than a
				// HeaderSection.
				return (HeaderSection)base.Owner;
			}
			set
			{
				base.Owner = value;
			}
		}

		/// <summary>
		/// 컬렉션의 지정된 인덱스에 있는 엘리먼트를 가져오거나 설정합니다.
		/// </summary>
		public Workspace this[int index]
		{
			get
			{
				return (Workspace)this.List[index];
			}
			set
			{
				this.List[index] = value;
			}
		}

		#region Constructors
		internal WorkspaceCollection() : base(null)
		{
			// Under the parameterless constructor Owner is still null, so the configurations start
			// without an owner. PostProcessCollection later passes the real one.
			ValueForWorkspaceConfigurationCollection["mWorkspaceConfigurations"] = new WorkspaceConfigurationCollection(Owner);
		}

		internal WorkspaceCollection(HeaderSection Owner) : base(Owner)
		{
			ValueForWorkspaceConfigurationCollection["mWorkspaceConfigurations"] = new WorkspaceConfigurationCollection(this.Owner);
		}
		#endregion

		public string GetMyWorkspaceName()
		{
			// The first config flagged MyWorkspace wins. The result is null when none is flagged.
			foreach (WorkspaceConfig wsconfig in ((WorkspaceConfigurationCollection)ValueForWorkspaceConfigurationCollection["mWorkspaceConfigurations"]).WorkspaceConfigs)
				if (wsconfig.MyWorkspace)
					return wsconfig.Name;

			return null;
		}

		public ICollection GetWorkspaceNames()
		{
			// This returns null when there are no configurations, but an empty collection when
			// none of them qualify.
			if (this.WorkspaceConfigurations == null)
				return null;

			//Create our collections we will use
			StringCollection outcoll = new StringCollection();
			StringCollection tempColl = new StringCollection();
			//get all of the known workspace names from the actual workspaces we have
			foreach (Workspace ws in this.List)
				if (ws != null)
					tempColl.Add(ws.Name);

			//use the ordering of the workspace configuration collection
			foreach (WorkspaceConfig WsConfig in this.WorkspaceConfigurations.WorkspaceConfigs)
				if (!string.IsNullOrEmpty(WsConfig?.Name))
					if (WsConfig.Display)
						if (tempColl.Contains(WsConfig.Name) || Regex.IsMatch(WsConfig.Name, "--SEPARATOR [0-9]*--"))
							outcoll.Add(WsConfig.Name);

			//return the names to the user
			return outcoll;
		}

		public void SetMyWorkspaceByName(string name)
		{
			// The == comparison is ordinal and case-sensitive. Every other config is cleared, so a
			// null or unknown name leaves no config marked.
			foreach (WorkspaceConfig wsconfig in ((WorkspaceConfigurationCollection)ValueForWorkspaceConfigurationCollection["mWorkspaceConfigurations"]).WorkspaceConfigs)
				wsconfig.MyWorkspace = wsconfig.Name == name;
		}

		public bool SetDefaultWorkspace(string elementId)
		{
			bool ret = false;

			//Might as well iterate over the entire document again,
			//to make sure one and only one Workspace is marked Default.
			foreach (Workspace ws in List)
			{
				if (ws != null)
				{
					bool IsUpWS = ws.ElementID == elementId;

					//Case on the source data: Is this the default Workspace?
					if (ws.DefaultWorkspace && !IsUpWS)
					{
						//We are currently serialized as the default. We should unset this.
						//Since we could be the last wsh serialized as default, set false here
						ws.SerializedDefaultWorkspace = false;
						continue;
					}
					else if (!ws.DefaultWorkspace & IsUpWS)//We aren't serialized as the default, but we are the ws Workspace...make it so!
					{
						ws.SerializedDefaultWorkspace = true;
						ret = true;
					}
					else if (ws.DefaultWorkspace & IsUpWS)//Are  Workspace and the default Workspace in sync?
					{
						ret = true;
					}
				}
			}
			return ret;
		}

		public bool SetDefaultWorkspaceByName(string name)
		{
			bool ret = false;

			//Might as well iterate over the entire document again,
			//to make sure one and only one Workspace is marked Default.
			CultureInfo ci = CultureInfo.InvariantCulture;
			foreach (Workspace ws in List)
			{
				// The name is compared ignoring case under the invariant culture.
				bool IsUpWS = String.Compare(ws.Name, name, true, ci) == 0;

				//Case on the source data: Is this the default Workspace?
				if (ws.DefaultWorkspace && !IsUpWS)
				{
					//We are currently serialized as the default. We should unset this.
					//Since we could be the last wsh serialized as default, set false here
					ws.SerializedDefaultWorkspace = false;
				}
				else if (!ws.DefaultWorkspace && IsUpWS)//We aren't serialized as the default, but we are the wsh click...make it so!
				{
					ws.SerializedDefaultWorkspace = true;
					ret = true;
				}
				else if (ws.DefaultWorkspace && IsUpWS)//Are wsh click and the default Workspace in sync?
				{
					ret = true;
				}
			}
			return ret;
		}

		// Validation
		//
		protected override void OnValidate(object value)
		{
			base.OnValidate(value);
			// A null value also fails this type test, so only Workspace instances enter the list.
			if ((value is Workspace) == false)
				throw new InvalidCastException("Invalid type.");
		}

		// Methods
		//
		public void Add(Workspace dbWs)
		{
			// While parsing, duplicates are accepted as they appear in the source data. Otherwise
			// a workspace already in the list (by Contains) is not added again.
			if (!CustomizationSection.IsParsing)
			{
				if (Contains(dbWs))
					return;
			}

			OnInsert(this.List.Count, dbWs);
			this.List.Add(dbWs);
		}

		public bool Contains(Workspace value)
		{
			return this.List.Contains(value);
		}

		internal bool Contains(string value)
		{
			// A null or empty name never matches.
			if (String.IsNullOrEmpty(value))
				return false;
			foreach (Workspace ws in this.List)
				if (String.Compare(ws?.Name, value, System.StringComparison.CurrentCultureIgnoreCase) == 0)
					return true;
			return false;
		}

		public void Insert(int index, Workspace value)
		{
			List.Insert(index, value);
		}

		public int IndexOf(Workspace value)
		{
			return this.List.IndexOf(value);
		}

		public void Remove(int index)
		{
			this.List.RemoveAt(index);
		}

		public void Remove(Workspace Workspace)
		{
			if (List.Contains(Workspace))
				List.Remove(Workspace);
		}

		public void CopyTo(Workspace[] array, int index)
		{
			List.CopyTo(array, index);
		}

		#region ICollection Members

		public CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
		{
			Workspace sourceWs = source as Workspace;
			Workspace dbInsertBefore = insertBefore as Workspace;
			if (sourceWs == null)
				throw new InvalidCastException("Invalid type.");

			return Clone(sourceWs, dbInsertBefore, ref action);
		}

		public Workspace Clone(Workspace sourceWorkspace, Workspace insertBefore, ref ContainerCloneAction cAction)
		{
			Workspace newWorkspace = CloneWorkspaceObject(sourceWorkspace, insertBefore, ref cAction);
			if (newWorkspace == null)
				return null;

			// The sub-elements are copied only after the object exists and is positioned. The
			// modified flag is raised once at the end.
			CloneWorkspaceDockableWindows(sourceWorkspace, newWorkspace);
			CloneWorkspacePopMenu(sourceWorkspace, newWorkspace);
			CloneWorkspaceToolbar(sourceWorkspace, newWorkspace);
			CloneWorkspaceRibbon(sourceWorkspace, newWorkspace);
			CloneWorkspaceQAT(sourceWorkspace, newWorkspace);
			CloneWorkspaceProperties(sourceWorkspace, newWorkspace);
			bool? wsConfig = Owner?.GetCUI()?.UpdateWorkspaceConfig(newWorkspace.Name, true, false);

			Owner?.CustomizationSection?.SetWorkspacesAreModified();
			return newWorkspace;
		}

		protected Workspace CloneWorkspaceObject(Workspace sourceWorkspace, Workspace insertBefore, ref ContainerCloneAction cAction)
		{
			if (sourceWorkspace == null)
				return null;

			//an integer to support placing the workspace in an arbitrary location.
			int arbitraryInsertLocation = -1;
			if (insertBefore != null)
			{
				//We are implicitly ordering these things...
				arbitraryInsertLocation = this.IndexOf(insertBefore);

				//If we aren't in the list, we need to error-out
				if (arbitraryInsertLocation < 0)
					return null;
			}

			//Now continue excuting the method.

			//Compute a valid name, given the arguments
			bool unique = true;
			foreach (Workspace ws in List)
			{
				if (Util.IsEqualNoCase(sourceWorkspace.Name, ws?.Name))
				{
					unique = false;
					break;
				}
			}

			string cloneWorkspaceName = sourceWorkspace.Name;
			Workspace outWs = null;

			if (unique)//easiest case, we just carry on merrily
			{
				outWs = new Workspace(Owner?.Parent, cloneWorkspaceName);
			}
			else
			{
				// Check rejects any name collision outright. For an action not handled here, outWs
				// stays null.
				switch (cAction)
				{
					case ContainerCloneAction.Rename:
						//If the name isn't unique, we should go about making it as such
						int index = 1;//I'd prefer a unique name over a name that matches the source...
						while (unique == false)
						{
							// Candidates are the localized prefix, a space, the source name and a
							// counter starting at 1. If the source is "Drafting", the first
							// candidate is "<prefix> Drafting1", then "<prefix> Drafting2" and so
							// on, until no workspace matches it ignoring case.
							cloneWorkspaceName = LocalDbCuiResources.GetString("ID_MENU0048") + " " + sourceWorkspace.Name + index.ToString(); // Copy of...
							unique = true;
							foreach (Workspace ws in List)
							{
								if (Util.IsEqualNoCase(cloneWorkspaceName, ws.Name))
								{
									unique = false;
									break;
								}
							}
							index++;
							continue;
						}
						outWs = new Workspace(Owner?.Parent, sourceWorkspace) { Name = cloneWorkspaceName };
						break;

					case ContainerCloneAction.Replace:
						// Replace reuses the existing same-named workspace instead of creating
						// one. Its pop menus and toolbars are emptied so the clone steps that
						// follow refill them from the source.
						foreach (Workspace ws in List)
						{
							if (Util.IsEqualNoCase(cloneWorkspaceName, ws?.Name))
							{
								outWs = ws;
								//no known case where we want to preserve the toolbars or popmenus
								break;
							}
						}
						if (outWs == null)
							throw new ArgumentNullException();
						outWs.WorkspacePopMenus?.Clear();
						outWs.WorkspaceToolbars?.Clear();
						break;

					case ContainerCloneAction.Check:
						throw new DuplicateContainerException();
				}
			}

			//We would normally just insert at the end of the list.
			//An 'insertBefore' really shouldn't revert to being the last workspace in the collection
			//if it isn't present by name.  Therefore, I moved this up
			if (arbitraryInsertLocation > -1)
			{
				Remove(outWs);
				Insert(arbitraryInsertLocation, outWs);
			}

			return outWs;
		}

		protected void CloneWorkspaceDockableWindows(Workspace sourceWorkspace, Workspace newWorkspace)
		{
			// The target is cleared first because Replace reuses a workspace that may already have
			// dockable windows.
			newWorkspace.DockableWindows.Clear();

			foreach (WorkspaceDockableWindow wdw in sourceWorkspace.DockableWindows)
			{
				WorkspaceDockableWindow outWDW = new WorkspaceDockableWindow(newWorkspace, wdw);
			}
		}

		protected void CloneWorkspacePopMenu(Workspace sourceWorkspace, Workspace newWorkspace)
		{
			if (sourceWorkspace == null)
				return;

			foreach (WorkspacePopMenu wPop in sourceWorkspace.WorkspacePopMenus)
			{
				WorkspacePopMenu newWPop = new WorkspacePopMenu(newWorkspace, wPop);

				//We only want to 'clone' in user-defined 'display == 1' case, but not for 'unToggled ==-1' or '>1' cases
				if (wPop != null && wPop.Display == 1 && sourceWorkspace.CustomizationSection != null && 
					wPop.MenuGroup == sourceWorkspace.CustomizationSection.MenuGroupName)
				{
					//also don't clone if we are not referencing popmenu side (shared popmenu)
					PopMenu sourcePopMenuMap = sourceWorkspace.CustomizationSection.getPopMenu(wPop.PopMenuID);
					if (sourcePopMenuMap != null && sourcePopMenuMap.TopLevelMenu)
					{
						if (Owner?.CustomizationSection?.MenuGroup?.PopMenus != null)
						{
							// targetul cui may have already cloned us, in which case
							// we only need to reference the already created clone.  
							// Otherwise we will end up with duplicate pop menus
							PopMenu targetPopMenuCloneAlreadyPresent = null;
							if (sourcePopMenuMap?.Aliases != null)
							{
								// find any matching clone from the target cui
								foreach (string alias in sourcePopMenuMap.Aliases)
								{
									targetPopMenuCloneAlreadyPresent = Owner.CustomizationSection.MenuGroup.PopMenus.FindPopWithAlias(alias);
									if (targetPopMenuCloneAlreadyPresent != null)
										break;
								}
							}

							ContainerCloneAction action = ContainerCloneAction.Rename;
							// if we find no matching clone, we must create a new one
							// and invent a new name for it, based on the source name.
							// We used to always do the rename, but if the user
							// shift-drags a shared popmenu from workspace to workspace in the workspace browser,
							// we should take the opportunity and respect the global aspect
							// of a shared popmenu
							if (targetPopMenuCloneAlreadyPresent == null)
							{
								targetPopMenuCloneAlreadyPresent = Owner.CustomizationSection.MenuGroup.PopMenus.Clone(sourcePopMenuMap, null, ref action);
							}

							newWPop.MenuGroup = Owner.CustomizationSection.MenuGroupName;
							newWPop.PopMenuID = targetPopMenuCloneAlreadyPresent.ElementID;
						}
					}
				}
			}
		}

		protected void CloneWorkspaceToolbar(Workspace sourceWorkspace, Workspace newWorkspace)
		{
			if (sourceWorkspace?.WorkspaceToolbars == null)
				return;

			foreach (WorkspaceToolbar wTb in sourceWorkspace.WorkspaceToolbars)
			{
				if (wTb == null)
					continue;

				// We want to preserve the QAT and LAT before and after we clone the WS
				// so we will need to ensure that they exist at some point.
				if (wTb.ToolbarId.Contains("ID_QAT"))
				{
					//Go ahead and create the QAT toolbar.
					string toolbarId = "ID_QAT" + newWorkspace.ElementID;
					CustomizationSection cs = Owner?.CustomizationSection;
					if (cs != null)
					{
						Toolbar qatTb = cs.getToolbar(toolbarId);
						if (qatTb == null)
						{
							qatTb = new Toolbar(cs.MenuGroup)
							{
								Name = LocalDbCuiResources.GetString("ID_INFO4001"),
								ElementID = toolbarId
							};
							qatTb.Aliases.Clear();
							qatTb.Aliases.Add("ZW_QUICK_ACCESS_TOOLBAR_" + newWorkspace.ElementID);
							qatTb.ToolbarVisible = ToolbarVisible.hide;
							cs.CustomizationSection.MenuGroup.Toolbars.Add(qatTb);
						}

						if (qatTb != null)
						{
							//Now, connect the ws and its new QAT.
							cs.CreateWSToolbar(newWorkspace, qatTb, cs);
							wTb.Display = 1;

							//Now, get the old qat's info and refresh the controlsidebar info for the new tb.
							Toolbar sourceQat = wTb.CustomizationSection.getToolbar(wTb.ToolbarId);
							if (sourceQat?.ToolbarItems != null)
							{
								// i counts every source item, including nulls and non-buttons, so
								// each copied button keeps its original position.
								int i = 0;
								//copy the items in the source qat to the dest qat
								foreach (ToolbarItemBase controlBase in sourceQat.ToolbarItems)
								{
									if (controlBase != null)
									{
										//make sure its a toolbar command...
										if (controlBase is ToolbarButton)
											new ToolbarButton(controlBase as ToolbarButton, qatTb, i);
									}
									i++;
								}//end foreach control in source ControlsSidebar.Controls
							}//end if source qat controls sidebar is not null
						}//end if tbTarget!=null
					}//end if cs != null
				}//end if Toolbarid contains ID_QAT...
				else
				{
					//we are not an internal qat, but we match the other case too.
					WorkspaceToolbar targetWsTb = new WorkspaceToolbar(newWorkspace, wTb);

					//lastly, connect any user toolbars to their clone.
					//We only want to 'clone' in user-defined 'display == 1' case, but not for 'unToggled ==-1' or '>1' cases
					if (wTb.Display == 1 && sourceWorkspace.CustomizationSection != null && wTb.MenuGroup == sourceWorkspace.CustomizationSection.MenuGroupName)
					{
						//also don't clone toolbars if we are not referencing toolbar side (shared toolbar)
						int sourceTbIdx = sourceWorkspace.CustomizationSection.MenuGroup.Toolbars.IndexOf(wTb.ToolbarId);
						Toolbar sourceToolbarMap = null;
						if (sourceTbIdx > -1)
						{
							sourceToolbarMap = sourceWorkspace.CustomizationSection.MenuGroup.Toolbars[sourceTbIdx];
						}

						if (sourceToolbarMap?.Aliases != null)
						{
							if (Owner?.CustomizationSection?.MenuGroup?.Toolbars != null)
							{
								// targetul cui may have already cloned us, in which case
								// we only need to reference the already created clone.  
								// Otherwise we will end up with duplicate popmenues
								Toolbar targetToolbarCloneAlreadyPresent = null;
								// find any matching clone from the target cui
								foreach (string alias in sourceToolbarMap.Aliases)
								{
									// Reusing a clone the target already holds under a shared
									// alias avoids creating a second copy of the same toolbar.
									targetToolbarCloneAlreadyPresent = Owner.CustomizationSection.MenuGroup.Toolbars.FindToolbarWithAlias(alias);
									if (targetToolbarCloneAlreadyPresent != null)
										break;
								}

								ContainerCloneAction action = ContainerCloneAction.Rename;
								// if we find no matching clone, we must create a new one
								// and invent a new name for it, based on the source name.  
								// We used to always do the rename, but if the user
								// shift-drags a shared toolbar from workspace to workspace in the workspace browser,
								// we should take the opportunity and respect the global aspect
								// of a shared toolbar
								if (targetToolbarCloneAlreadyPresent == null)
								{
									targetToolbarCloneAlreadyPresent = Owner.CustomizationSection.MenuGroup.Toolbars.Clone(sourceToolbarMap, null, ref action);
								}

								targetWsTb.MenuGroup = Owner.CustomizationSection.MenuGroupName;
								targetWsTb.ToolbarId = targetToolbarCloneAlreadyPresent.ElementID;
							}
						}
					}
				}//end else (if not qat workspace toolbar)
			}//end foreach workspace toolbar in Source Workspace.
		}

		/// <summary>
		/// Clone the Ribbon of <paramref name="sourceWorkspace"/> to <paramref name="newWorkspace"/>
		/// </summary>
		/// <param name="sourceWorkspace">The Source Workspace</param>
		/// <param name="newWorkspace">The targret workspace to be cloned</param>
		protected void CloneWorkspaceRibbon(Workspace sourceWorkspace, Workspace newWorkspace)
		{
			if (sourceWorkspace?.WorkspaceRibbonRoot?.WorkspaceTabs == null || newWorkspace?.WorkspaceRibbonRoot == null)
				return;
			WSRibbonRoot sourceRibbon = sourceWorkspace.WorkspaceRibbonRoot;

			WSRibbonRoot targetRibbon = newWorkspace.WorkspaceRibbonRoot;
			// The target ribbon is emptied first, so the result holds only tabs copied from the
			// source.
			targetRibbon.Clear();
		
			// Find all the source workspace tabs
			foreach (WSRibbonTabSourceReference st in sourceRibbon.WorkspaceTabs)
			{
				if (st == null)
					continue;
                WSRibbonTabSourceReference targetTabSourceRef = null;
                // Only tabs that belong to the source's own menu group are retargeted to the
                // target's copy. Tabs from other groups are copied as they are.
                if (sourceWorkspace.CustomizationSection?.MenuGroup?.RibbonRoot != null &&
						st.MenuGroup == sourceWorkspace.CustomizationSection.MenuGroupName)
				{
                    targetTabSourceRef = new WSRibbonTabSourceReference(targetRibbon);
                    //Find the source from source workspace. 
                    //We need to get the Alias and find target RibbonTab source
                    RibbonTabSource sourceTabSource = st.TabSource ??
                        sourceWorkspace.CustomizationSection.MenuGroup.RibbonRoot.FindTab(st.TabId);
					// Skipping here drops this tab from the target ribbon entirely, since the Add
					// below is never reached.
					if (sourceTabSource?.Aliases == null)
                        continue;
					if (Owner?.CustomizationSection?.MenuGroup?.RibbonRoot == null)
						continue;
					//Find the target source's cloned version
					RibbonTabSource targetTabSource = null;
					foreach (string alias in sourceTabSource.Aliases)
					{
						var tempTabSource = Owner.CustomizationSection.MenuGroup.RibbonRoot.FindTabWithAlias(alias);
						if (tempTabSource?.Items != null)
						{
							// An alias match is accepted only if the item counts are equal,
							// because the panel remap below pairs items by position.
							if (tempTabSource.Items.Count == sourceTabSource.Items.Count)
							{
								//Seems target source and original source are having the same 
								targetTabSource = tempTabSource;
								break;
							}
						}
					}

					bool newTargetTabSource = false;
					ContainerCloneAction action = ContainerCloneAction.Rename;
					if (targetTabSource == null)
					{
						targetTabSource =
							Owner.CustomizationSection.MenuGroup.RibbonRoot.RibbonTabSources?.Clone((CustomizationElement)sourceTabSource, (CustomizationElement)null, ref action) as RibbonTabSource;
						//Update world
						newTargetTabSource = true;
					}
					targetTabSourceRef.CopyFrom(st);
					targetTabSourceRef.MenuGroup = Owner.CustomizationSection.MenuGroupName;
					targetTabSourceRef.TabSource = targetTabSource;
					targetTabSourceRef.TabId = targetTabSource?.ElementID;
					if (newTargetTabSource && targetTabSourceRef.Panels != null)
					{
						//When retarget the reference to different source, we need retargert the panel source as well
						StringDictionary remap = new StringDictionary();
						// Panel ids are paired by index between the source tab and its fresh
						// clone. If item 0 is panel "A" in the source and "A1" in the clone, remap
						// maps "A" to "A1". Ids that came out unchanged are left out of the map.
						for (int i = 0; i < sourceTabSource.Items.Count; i++)
						{
							string oldSource = sourceTabSource.Items[i].PanelId;
							string newSource = targetTabSource?.Items[i]?.PanelId;
							if (string.CompareOrdinal(oldSource, newSource) == 0)
								continue;
							remap[oldSource] = newSource;
						}

						foreach (WSRibbonPanelSourceReference targetPanelSourceRef in targetTabSourceRef.Panels)
						{
							if (remap.ContainsKey(targetPanelSourceRef.PanelId))
								targetPanelSourceRef.PanelId = remap[targetPanelSourceRef.PanelId];
						}
					}
				}
				else
				{
					targetTabSourceRef = new WSRibbonTabSourceReference(targetRibbon);
					targetTabSourceRef.CopyFrom(st);
				}

				//Insert the cloned tab source reference of the workspace
                targetRibbon.WorkspaceTabs?.Add(targetTabSourceRef);
			}
		}

		protected void CloneWorkspaceQAT(Workspace sourceWorkspace, Workspace newWorkspace)
		{
			// This data is already bagged, and will be bagged again after copying over..
			if (sourceWorkspace?.WorkspaceQuickAccessToolbar == null)
			{
				// When the source has no QAT, the target's QAT is cleared too, so a reused
				// workspace doesn't keep its old one.
				if (newWorkspace != null)
				{
					newWorkspace.WorkspaceQuickAccessToolbar = null;
				}
				return;
			}

			WorkspaceQuickAccessToolbar targetWorkspaceQAT = new WorkspaceQuickAccessToolbar(newWorkspace, sourceWorkspace.WorkspaceQuickAccessToolbar);

			//Let's really clone the tb...If its a shared one, that is.
			//We only want to 'clone' in user-defined cases, not 0 or 2
			if (sourceWorkspace.CustomizationSection?.MenuGroup?.QuickAccessToolbars != null &&
				sourceWorkspace.WorkspaceQuickAccessToolbar.MenuGroup == sourceWorkspace.CustomizationSection.MenuGroupName)
			{
				//look in the souerce first...
				int sourceTbIdx = sourceWorkspace.CustomizationSection.MenuGroup.QuickAccessToolbars.IndexOf(sourceWorkspace.WorkspaceQuickAccessToolbar.ToolbarId);
				QuickAccessToolbar sourceQatMap = null;
				if (sourceTbIdx > -1)
				{
					sourceQatMap = sourceWorkspace.CustomizationSection.MenuGroup.QuickAccessToolbars[sourceTbIdx];
				}

				if (sourceQatMap?.Aliases != null)
				{
					if (Owner?.CustomizationSection?.MenuGroup?.QuickAccessToolbars != null)
					{
						QuickAccessToolbar targetQatCloneAlreadyPresent = null;
						//we should first try to look for clone in case our target cui had already cloned...
						foreach (string alias in sourceQatMap.Aliases)
						{
							targetQatCloneAlreadyPresent = Owner.CustomizationSection.MenuGroup.QuickAccessToolbars.FindToolbarWithAlias(alias);
							if (targetQatCloneAlreadyPresent != null)
								break;
						}
						ContainerCloneAction action = ContainerCloneAction.Rename;
						if (targetQatCloneAlreadyPresent == null)
						{
							targetQatCloneAlreadyPresent = Owner.CustomizationSection.MenuGroup.QuickAccessToolbars.CloneQuickAccessToolbar(sourceQatMap, null, ref action);
						}
						targetWorkspaceQAT.MenuGroup = Owner.CustomizationSection.MenuGroupName;
						targetWorkspaceQAT.ToolbarId = targetQatCloneAlreadyPresent.ElementID;
					}//endif (wsClone.CustomizationSection.MenuGroup != null)
				}//end if (qatSource.Aliases.Count>0)
			}//endif wsqat!=null
		}

		protected void CloneWorkspaceProperties(Workspace sourceWorkspace, Workspace newWorkspace)
		{
			if (sourceWorkspace == null || newWorkspace == null)
				return;

			//Don't call the Constructorm due to the history of this classes' constructor, we need to
			//clone each individual property over.
			newWorkspace.ScreenMenus = sourceWorkspace.ScreenMenus;
			// Properties are copied one by one onto the existing target rather than building a new
			// workspace.
			newWorkspace.ScrollBars = sourceWorkspace.ScrollBars;
			newWorkspace.LayoutModelTabs = sourceWorkspace.LayoutModelTabs;
			newWorkspace.StartOn = sourceWorkspace.StartOn;
			newWorkspace.StatusBar = sourceWorkspace.StatusBar;
			newWorkspace.NavigationBar = sourceWorkspace.NavigationBar;
			newWorkspace.MenuBar = sourceWorkspace.MenuBar;
			newWorkspace.Description = sourceWorkspace.Description;
			newWorkspace.Script = sourceWorkspace.Script;
		}
		#endregion

		public int IndexOfWorkspaceName(string workspaceName)
		{
			int cnt = this.List.Count;
			// This returns the first index whose name matches ignoring case, or -1 when none does.
			for (int i = 0; i < cnt; ++i)
				if (Util.IsEqualNoCase(workspaceName, ((Workspace)this.List[i]).Name))
					return i;
			return -1;
		}

		protected override void OnInsertComplete(int idx, object obj)
		{
			base.OnInsertComplete(idx, obj);
			if (Owner != null)
			{
				Workspace wsObj = obj as Workspace;
				// Each inserted workspace is reparented to the header section's parent. This is
				// skipped while the collection has no owner.
				if (wsObj != null)//make sure we are working on a workspace type.  According to the base method, nulls are ok
					wsObj.Parent = Owner.Parent;
			}
		}

		internal override void PostProcessCollection(CustomizationElement owner)
		{
			base.PostProcessCollection(owner as HeaderSection);

			// The configuration collection is recreated if missing, so PostProcess and later
			// lookups always have one.
			if (WorkspaceConfigurations == null)
				ValueForWorkspaceConfigurationCollection["mWorkspaceConfigurations"] = new WorkspaceConfigurationCollection(Owner);
			WorkspaceConfigurations?.PostProcess(Owner);

			//Then, postprocess each workspace
			foreach (Workspace ws in List)
			{
				if (ws != null)
				{
					ws.PostProcess((CustomizationSection)Owner.CustomizationSection);
				}
			}
		}
	}
}
