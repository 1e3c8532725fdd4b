using System;
using System.Runtime.Versioning;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace EvnoTec.ZaldeLix.Customization
{
	internal class CuiSerializationWriter : XmlSerializationWriter
	{
		internal bool WritingObjectTypeWithSubtypes { get; set; }

		internal bool WriteFullContents { get; set; }

		public CuiSerializationWriter(bool menuPackageIO)
		{
			WriteFullContents = !menuPackageIO;
		}

		protected override void InitCallbacks()
		{
		}

		public void SaveGenericRootElement(object obj, string rootElemName)
		{
			WriteStartDocument();
			try
			{
				Writer.WriteComment(LocalDbCuiResources.GetString("IDS_WarningInfo"));
			}
			catch (System.IO.IOException)
			{
				StringBuilder commentStr = new StringBuilder(420);
				commentStr.AppendLine("Warning! Do not edit the contents of this file.");
				commentStr.AppendLine("If you attempt to edit this file using an XML editor, you could lose");
				commentStr.AppendLine("customization and migration functionality. If you need to change");
				commentStr.AppendLine("information in the customization file, use the Customize User Interface");
				commentStr.AppendLine("dialog in the product.");
				commentStr.AppendLine("To access the Customize User dialog, click the Tools menu,");
				commentStr.AppendLine("Customization panel, User Interface button, or enter CUI on the command line.");
				Writer.WriteComment(commentStr.ToString());
			}
			if (obj == null)
			{
				WriteEmptyTag("CustSection");
				return;
			}
			TopLevelElement();
			if (obj is CustomizationSection || rootElemName == null)
			{
				SaveCustSection("CustSection", (CustomizationSection)obj);
			}
			else
			{
				if (rootElemName == "WorkspaceRoot")
				{
					SaveWorkspaceRoot("WorkspaceRoot", (WorkspaceCollection)obj);
				}
				else if (rootElemName == "MenuGroup")
				{
					SaveMenuGroup("MenuGroup", (MenuGroup)obj);
				}
				else if (rootElemName == "AcceleratorRoot")
				{
					SaveAcceleratorRoot("AcceleratorRoot", (AcceleratorCollection)obj);
				}
				else if (rootElemName == "OverrideRoot")
				{
					SaveOverrideRoot("OverrideRoot", (TemporaryOverrideCollection)obj);
				}
				else if (rootElemName == "MouseButtonRoot")
				{
					SaveButtonRoot("MouseButtonRoot", (ButtonGroupCollection)obj);
				}
				else if (rootElemName == "DigitizerButtonRoot")
				{
					SaveButtonRoot("DigitizerButtonRoot", (ButtonGroupCollection)obj);
				}
				else if (rootElemName == "PopMenuRoot")
				{
					SavePopMenuRoot("PopMenuRoot", (PopMenuCollection)obj);
				}
				else if (rootElemName == "ToolbarRoot")
				{
					SaveToolbarRoot("ToolbarRoot", (ToolbarCollection)obj);
				}
				else if (rootElemName == "ScreenMenuRoot")
				{
					SaveScreenMenuRoot("ScreenMenuRoot", (ScreenMenuCollection)obj);
				}
				else if (rootElemName == "ImageMenuRoot")
				{
					SaveImageMenuRoot("ImageMenuRoot", (ImageMenuCollection)obj);
				}
				else if (rootElemName == "TabletMenuRoot")
				{
					SaveTabletMenuRoot("TabletMenuRoot", (TabletMenuCollection)obj);
				}
				else if (rootElemName == "DoubleClickRoot")
				{
					SaveDoubleClickRoot("DoubleClickRoot", (DoubleClickCollection)obj);
				}
				else if (rootElemName == "ToolPanelRoot")
				{
					SaveToolPanelRoot("ToolPanelRoot", (ToolPanelCollection)obj);
				}
				else if (rootElemName == "PanelSetRoot")
				{
					SavePanelSetRoot("PanelSetRoot", (PanelSetCollection)obj);
				}
				else if (rootElemName == "QuickPropertiesRoot")
				{
					SaveQuickPropertiesRoot("QuickPropertiesRoot", (ObjectTypeCollection)obj);
				}
				else if (rootElemName == "RolloverTooltipRoot")
				{
					SaveQuickPropertiesRoot("RolloverTooltipRoot", (ObjectTypeCollection)obj);
				}
				else if (rootElemName == "RibbonRoot")
				{
					SaveRibbonRoot("RibbonRoot", (RibbonRoot)obj);
				}
				else if (rootElemName == "QuickAccessToolbarRoot")
				{
					SaveQuickAccessToolbarRoot("QuickAccessToolbarRoot", (QuickAccessToolbarCollection)obj);
				}
				else
				{
					if (!(rootElemName == "LSPFiles"))
					{
						throw CreateUnknownTypeException(obj);
					}
					SaveLSPFiles("LSPFiles", (LspFileCollection)obj);
				}
			}
		}

		private void SaveCustSection(string n, CustomizationSection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			SaveFileVersion("FileVersion", obj.FileVersionInternal);
			SaveHeader("Header", obj.HeaderSection);
			if (WriteFullContents)
			{
				SaveMenuGroup("MenuGroup", obj.MenuGroup);
			}
			WriteEndElement(obj);
		}

		private void SaveRevision(string n, Revision obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("MajorVersion", "", XmlConvert.ToString(obj.SerializedMajorVersion));
			WriteAttribute("MinorVersion", "", XmlConvert.ToString(obj.SerializedMinorVersion));
			WriteAttribute("UserVersion", "", XmlConvert.ToString(obj.SerializedUserVersion));
			if (obj.SerializedUpdateVersion != 0)
			{
				WriteAttribute("UpdateVersion", "", XmlConvert.ToString(obj.SerializedUpdateVersion));
			}
			if (obj.SerializedUpdateType != 0)
			{
				WriteAttribute("UpdateType", "", obj.SerializedUpdateType.ToString());
			}
			if (!string.IsNullOrEmpty(obj.SerializedUpdateSource))
			{
				WriteAttribute("UpdateSource", "", obj.SerializedUpdateSource);
			}
			WriteEndElement(obj);
		}

		private void SaveFileVersion(string n, FileVersion obj)
		{
			if ((object)obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("MajorVersion", "", XmlConvert.ToString(obj.SerializedMajorVersion));
			WriteAttribute("MinorVersion", "", XmlConvert.ToString(obj.SerializedMinorVersion));
			WriteAttribute("IncrementalVersion", "", XmlConvert.ToString(obj.SerializedIncrementalVersion));
			WriteAttribute("UserVersion", "", XmlConvert.ToString(obj.SerializedUserVersion));
			WriteEndElement(obj);
		}

		private void SaveHeader(string n, HeaderSection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (obj.FileReferences != null)
			{
				SaveFileReferences("FileReferences", obj.FileReferences);
			}
			SaveCommonConfiguration("CommonConfiguration", obj.CommonConfiguration);
			if (WriteFullContents)
			{
				SaveWorkspaceRoot("WorkspaceRoot", obj.Workspaces);
			}
			WriteEndElement(obj);
		}

		private void SaveFileReferences(string n, FileReferences obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (obj.ToolTipFileReferences != null)
			{
				SaveToolTipFileReferences("ToolTipFileReferences", obj.ToolTipFileReferences);
			}
			WriteEndElement(obj);
		}

		private void SaveToolTipFileReferences(string n, ToolTipFileReferences obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (obj.ContentSources != null)
			{
				SaveToolTipDefaultContentSources("ContentSources", obj.ContentSources);
			}
			WriteEndElement(obj);
		}

		private void SaveToolTipDefaultContentSources(string n, ToolTipDefaultContentSources obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			foreach (string dp in obj.ContentSources)
			{
				WriteElementString("ContentSource", null, dp);
			}
			WriteEndElement(obj);
		}

		private void SaveCommonConfiguration(string n, CommonConfiguration obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			SaveCommonItems("CommonItems", obj.CommonItems);
			WriteEndElement(obj);
		}

		private void SaveCommonItems(string n, CommonItems obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			PartialCuiFileCollection partialMenuCollection = obj.PartialMenuCollection;
			if (partialMenuCollection != null)
			{
				for (int i = 0; i < partialMenuCollection.Count; i++)
				{
					string item = partialMenuCollection[i];
					string fileName = System.IO.Path.GetFileName(item);
					string fullName = null;
					if (CustomizationSection.HostServices != null)
					{
						fullName = CustomizationSection.HostServices.FindFile(fileName);
					}
					if (fullName != null)
					{
						item = fileName;
					}
					WriteElementString("PartialMenuFile", null, item.ToLower());
				}
			}
			WriteEndElement(obj);
		}

		private void SaveWorkspaceRoot(string n, WorkspaceCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			SaveWorkspaceConfigRoot("WorkspaceConfigRoot", obj.WorkspaceConfigurations);
			foreach (Workspace workspace in obj)
			{
				SaveWorkspace("Workspace", workspace);
			}
			WriteEndElement(obj);
		}

		private void SaveWorkspaceConfigRoot(string n, WorkspaceConfigurationCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			System.Collections.ArrayList workspaceConfigs = obj.WorkspaceConfigs;
			if (workspaceConfigs != null)
			{
				for (int i = 0; i < workspaceConfigs.Count; i++)
				{
					SaveWorkspaceConfig("WorkspaceConfig", (WorkspaceConfig)workspaceConfigs[i]);
				}
			}
			WriteEndElement(obj);
		}

		private void SaveWorkspaceConfig(string n, WorkspaceConfig obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("Display", "", XmlConvert.ToString(obj.Display));
			WriteAttribute("myWorkspace", "", XmlConvert.ToString(obj.MyWorkspace));
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			SaveXlateString("Name", obj.SerializedName, null);
			WriteEndElement(obj);
		}

		private void SaveXlateString(string n, XlateString obj, string ns = null)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, ns, obj);
			WriteAttribute("xlate", "", XmlConvert.ToString(obj.Xlate));
			WriteAttribute("UID", "", obj.UID);
			WriteValue(obj.Text);
			WriteEndElement(obj);
		}

		private void SaveWorkspace(string n, Workspace obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("StartOn", "", SaveModelLayoutIgnoreToggle(obj.StartOn));
			WriteAttribute("ScrollBars", "", SaveOnOffIgnoreToggle(obj.ScrollBars));
			WriteAttribute("ScreenMenus", "", SaveOnOffIgnoreToggle(obj.ScreenMenus));
			WriteAttribute("StatusBar", "", SaveApplicationAndDrawingStatusBarsToggle(obj.StatusBar));
			WriteAttribute("NavigationBar", "", SaveOnOffIgnoreToggle(obj.NavigationBar));
			WriteAttribute("MenuBar", "", SaveMenuBarToggle(obj.MenuBar));
			WriteAttribute("LayoutModelTabs", "", SaveOnOffIgnoreToggle(obj.LayoutModelTabs));
			if (obj.SerializedDefaultWorkspace)
			{
				WriteAttribute("DefaultWorkspace", "", XmlConvert.ToString(obj.SerializedDefaultWorkspace));
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Script", "", obj.Script);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			SaveXlateString("Name", obj.SerializedName, null);
			SaveXlateString("Description", obj.SerializedDescription, null);
			SaveWSPopRoot("WSPopRoot", obj.WorkspacePopMenus);
			SaveWSToolbarRoot("WSToolbarRoot", obj.WorkspaceToolbars);
			SaveWSQuickAccessToolbarRoot("WSQuickAccessToolbarRoot", obj.WorkspaceQuickAccessToolbar);
			SaveWSESWRoot("WSESWRoot", obj.DockableWindows);
			SaveWSRibbonRoot("WSRibbonRoot", obj.WorkspaceRibbonRoot);
			WriteEndElement(obj);
		}

		private void SaveWSPopRoot(string n, WorkspacePopMenuCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			foreach (WorkspacePopMenu workspacePopMenu in obj)
			{
				SaveWSPop("WSPop", workspacePopMenu);
			}
			WriteEndElement(obj);
		}

		private void SaveWSPop(string n, WorkspacePopMenu obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("MenuGroup", "", obj.MenuGroup);
			WriteAttribute("pUID", "", obj.PopMenuID);
			WriteAttribute("RevisionLabel", "", obj.RevisionLabel);
			WriteAttribute("Display", "", XmlConvert.ToString(obj.Display));
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private void SaveWSToolbarRoot(string n, WorkspaceToolbarCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			foreach (WorkspaceToolbar workspaceToolbar in obj)
			{
				SaveWSToolbar("WSToolbar", workspaceToolbar);
			}
			WriteEndElement(obj);
		}

		private void SaveWSToolbar(string n, WorkspaceToolbar obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("MenuGroup", "", obj.MenuGroup);
			WriteAttribute("pUID", "", obj.ToolbarId);
			WriteAttribute("RevisionLabel", "", obj.RevisionLabel);
			WriteAttribute("Display", "", XmlConvert.ToString(obj.Display));
			WriteAttribute("ToolbarOrient", "", SaveToolbarOrient(obj.ToolbarOrient));
			WriteAttribute("xval", "", XmlConvert.ToString(obj.XCoordinate));
			WriteAttribute("yval", "", XmlConvert.ToString(obj.YCoordinate));
			WriteAttribute("rows", "", XmlConvert.ToString(obj.Rows));
			WriteAttribute("dockrow", "", XmlConvert.ToString(obj.DockRow));
			WriteAttribute("dockcolumn", "", XmlConvert.ToString(obj.DockColumn));
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private string SaveToolbarOrient(ToolbarOrient v)
		{
			switch (v)
			{
			case ToolbarOrient.floating:
				return "floating";
			case ToolbarOrient.top:
				return "top";
			case ToolbarOrient.bottom:
				return "bottom";
			case ToolbarOrient.left:
				return "left";
			case ToolbarOrient.right:
				return "right";
			default:
				return ((long)v).ToString();
			}
		}

		private string SaveESWOrient(DockableWindowOrient v)
		{
			switch (v)
			{
			case DockableWindowOrient.floating:
				return "floating";
			case DockableWindowOrient.top:
				return "top";
			case DockableWindowOrient.bottom:
				return "bottom";
			case DockableWindowOrient.left:
				return "left";
			case DockableWindowOrient.right:
				return "right";
			case DockableWindowOrient.ignore:
				return "ignore";
			default:
				return ((long)v).ToString();
			}
		}

		private void SaveWSESWRoot(string n, WorkspaceDockableWindowCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("Name", "", obj.Name);
			foreach (WorkspaceDockableWindow workspaceDockableWindow in obj)
			{
				SaveWSESW("WSESW", workspaceDockableWindow);
			}
			WriteEndElement(obj);
		}

		private void SaveWSESW(string n, WorkspaceDockableWindow obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("Display", "", SaveYesNoIgnoreToggle(obj.Display));
			WriteAttribute("DockFloat", "", SaveDockedFloatingIgnoreToggle(obj.DockFloat));
			if (obj.AnchorPosition != 0)
			{
				WriteAttribute("AnchorPosition", "", XmlConvert.ToString(obj.AnchorPosition));
			}
			WriteAttribute("Orientation", "", SaveESWOrient(obj.Orientation));
			WriteAttribute("AllowDock", "", SaveYesNoIgnoreToggle(obj.AllowDock));
			WriteAttribute("AutoHide", "", SaveOnOffIgnoreToggle(obj.AutoHide));
			WriteAttribute("UseTransparency", "", SaveYesNoIgnoreToggle(obj.UseTransparency));
			if (obj.TransparencyAmount != 0)
			{
				WriteAttribute("TransparencyAmount", "", XmlConvert.ToString(obj.TransparencyAmount));
			}
			WriteAttribute("xval", "", XmlConvert.ToString(obj.XCoordinate));
			WriteAttribute("yval", "", XmlConvert.ToString(obj.YCoordinate));
			WriteAttribute("Height", "", XmlConvert.ToString(obj.Height));
			WriteAttribute("Width", "", XmlConvert.ToString(obj.Width));
			WriteAttribute("dockxval", "", XmlConvert.ToString(obj.DockColumn));
			WriteAttribute("dockyval", "", XmlConvert.ToString(obj.DockRow));
			WriteAttribute("dockwidth", "", XmlConvert.ToString(obj.DockWidth));
			WriteAttribute("dockheight", "", XmlConvert.ToString(obj.DockHeight));
			WriteAttribute("DefaultGroup", "", obj.DefaultGroup);
			WriteAttribute("ClassName", "", obj.ClassName);
			WriteAttribute("CommandName", "", obj.CommandName);
			WriteAttribute("CommandPosition", "", XmlConvert.ToString(obj.CommandPosition));
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			SaveXlateString("Name", obj.SerializedName, null);
			WriteEndElement(obj);
		}

		private string SaveDockedFloatingIgnoreToggle(DockedFloatingIgnoreToggle v)
		{
			switch (v)
			{
			case DockedFloatingIgnoreToggle.docked:
				return "docked";
			case DockedFloatingIgnoreToggle.floating:
				return "floating";
			case DockedFloatingIgnoreToggle.ignore:
				return "ignore";
			default:
				return ((long)v).ToString();
			}
		}

		private string SaveYesNoIgnoreToggle(YesNoIgnoreToggle v)
		{
			switch (v)
			{
			case YesNoIgnoreToggle.yes:
				return "yes";
			case YesNoIgnoreToggle.no:
				return "no";
			case YesNoIgnoreToggle.ignore:
				return "ignore";
			default:
				return ((long)v).ToString();
			}
		}

		private string SaveOnOffIgnoreToggle(OnOffIgnoreToggle v)
		{
			switch (v)
			{
			case OnOffIgnoreToggle.on:
				return "on";
			case OnOffIgnoreToggle.off:
				return "off";
			case OnOffIgnoreToggle.ignore:
				return "ignore";
			default:
				return ((long)v).ToString();
			}
		}

		private string SaveApplicationAndDrawingStatusBarsToggle(ApplicationAndDrawingStatusBarsToggle v)
		{
			switch (v)
			{
			case ApplicationAndDrawingStatusBarsToggle.AllOff:
				return "AllOff";
			case ApplicationAndDrawingStatusBarsToggle.ApplicationOnly:
				return "ApplicationOnly";
			case ApplicationAndDrawingStatusBarsToggle.AllOn:
				return "AllOn";
			case ApplicationAndDrawingStatusBarsToggle.DrawingStatusBarOnly:
				return "DrawingStatusBarOnly";
			default:
				return ((long)v).ToString();
			}
		}

		private string SaveMenuBarToggle(MenuBarToggle v)
		{
			switch (v)
			{
			case MenuBarToggle.off:
				return "off";
			case MenuBarToggle.on:
				return "on";
			default:
				return ((long)v).ToString();
			}
		}

		private void SaveMenuGroup(string n, MenuGroup obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("Name", "", obj.Name);
			if (obj.DisplayName != null)
			{
				WriteAttribute("DisplayName", "", obj.DisplayName);
			}
			MacroGroupCollection macroGroups = obj.MacroGroups;
			if (macroGroups != null)
			{
				for (int i = 0; i < macroGroups.Count; i++)
				{
					SaveMacroGroup("MacroGroup", macroGroups[i]);
				}
			}
			if (WriteFullContents)
			{
				SaveMenuRoot("MenuRoot", obj);
			}
			WriteEndElement(obj);
		}

		private void SaveMacroGroup(string n, MacroGroup obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("Name", "", obj.Name);
			WriteAttribute("Citizen", "", obj.Citizen);
			MenuMacroCollection menuMacros = obj.MenuMacros;
			if (menuMacros != null)
			{
				for (int i = 0; i < menuMacros.Count; i++)
				{
					SaveMenuMacro("MenuMacro", menuMacros[i]);
				}
			}
			WriteEndElement(obj);
		}

		private void SaveMenuMacro(string n, MenuMacro obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("UserData", "", obj.UserData);
			SaveRevision("Revision", obj.CompatibilityRevision);
			MacroCollection macros = obj.Macros;
			if (macros != null)
			{
				for (int i = 0; i < macros.Count; i++)
				{
					SaveMacro("Macro", macros[i]);
				}
			}
			WriteEndElement(obj);
		}

		private void SaveMacro(string n, Macro obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("type", "", SaveMacroType(obj.type));
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			System.Collections.Specialized.StringCollection tags = obj.Tags;
			if (tags != null)
			{
				for (int i = 0; i < tags.Count; i++)
				{
					WriteElementString("Tags", null, tags[i]);
				}
			}
			SaveXlateString("Name", obj.SerializedName, null);
			WriteElementString("Command", obj.Command);
			SaveXlateString("HelpString", obj.SerializedHelpString, null);
			SaveImage("SmallImage", obj.SmallImage);
			SaveImage("LargeImage", obj.LargeImage);
			SaveXlateString("CLICommand", obj.SerializedCLICommand, null);
			SaveToolTip("ToolTip", obj.ToolTip);
			WriteEndElement(obj);
		}

		private void SaveImage(string n, string imageName)
		{
			if (imageName == null)
			{
				return;
			}
			WriteStartElement(n);
			WriteAttribute("Name", "", imageName);
			WriteEndElement();
		}

		private void SaveToolTip(string n, ToolTip tooltip)
		{
			if (tooltip != null && tooltip.HasContent)
			{
				WriteStartElement(n, null, tooltip);
				if (tooltip.HasCommandName)
				{
					WriteAttribute("CommandName", "", tooltip.CommandName);
				}
				if (tooltip.HasEnableHelp)
				{
					WriteAttribute("EnableHelp", "", XmlConvert.ToString(tooltip.EnableHelp));
				}
				if (tooltip.HasHelpSource)
				{
					WriteAttribute("HelpSource", "", tooltip.HelpSource);
				}
				if (tooltip.HasHelpTopic)
				{
					WriteAttribute("HelpTopic", "", tooltip.HelpTopic);
				}
				if (tooltip.HasBasicContent)
				{
					SaveXlateString("BasicContent", tooltip.SerializedBasicContent, "");
				}
				SaveExtendedContent("ExtendedContent", tooltip.ExtendedContent);
				WriteEndElement(tooltip);
			}
		}

		private void SaveExtendedContent(string n, ToolTipContent obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, "");
			WriteAttribute("UriSource", "", obj.UriSource);
			WriteAttribute("SourceKey", "", obj.SourceKey);
			WriteEndElement();
		}

		private string SaveMacroType(MacroType v)
		{
			switch (v)
			{
			case MacroType.Any:
				return "Any";
			case MacroType.File:
				return "File";
			case MacroType.Edit:
				return "Edit";
			case MacroType.View:
				return "View";
			case MacroType.Insert:
				return "Insert";
			case MacroType.Format:
				return "Format";
			case MacroType.Tools:
				return "Tools";
			case MacroType.Draw:
				return "Draw";
			case MacroType.Dimension:
				return "Dimension";
			case MacroType.Modify:
				return "Modify";
			case MacroType.Window:
				return "Window";
			case MacroType.Help:
				return "Help";
			case MacroType.Overrides:
				return "Overrides";
			case MacroType.Legacy:
				return "Legacy";
			default:
				return ((long)v).ToString();
			}
		}

		private void SaveMenuRoot(string n, MenuGroup obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n);
			SaveAcceleratorRoot("AcceleratorRoot", obj.Accelerators);
			SaveOverrideRoot("OverrideRoot", obj.TemporaryOverrides);
			SaveButtonRoot("MouseButtonRoot", obj.MouseButtons);
			SaveButtonRoot("DigitizerButtonRoot", obj.DigitizerButtons);
			SavePopMenuRoot("PopMenuRoot", obj.PopMenus);
			SaveToolbarRoot("ToolbarRoot", obj.Toolbars);
			SaveScreenMenuRoot("ScreenMenuRoot", obj.ScreenMenus);
			SaveImageMenuRoot("ImageMenuRoot", obj.ImageMenus);
			SaveTabletMenuRoot("TabletMenuRoot", obj.TabletMenus);
			SaveDoubleClickRoot("DoubleClickRoot", obj.DoubleClickActions);
			SaveToolPanelRoot("ToolPanelRoot", obj.ToolPanels);
			SavePanelSetRoot("PanelSetRoot", obj.PanelSets);
			SaveQuickPropertiesRoot("QuickPropertiesRoot", obj.QuickPropertiesObjectTypes);
			SaveQuickPropertiesRoot("RolloverTooltipRoot", obj.RolloverTooltipObjectTypes);
			SaveRibbonRoot("RibbonRoot", obj.RibbonRoot);
			SaveQuickAccessToolbarRoot("QuickAccessToolbarRoot", obj.QuickAccessToolbars);
			SaveLSPFiles("LSPFiles", obj.LspFiles);
			if (obj.LspFiles != null)
			{
				System.Collections.Specialized.StringEnumerator enumerator = obj.LspFiles.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						string current = enumerator.Current;
						WriteElementString("LSPFile", null, current);
					}
				}
				finally
				{
					(enumerator as System.IDisposable)?.Dispose();
				}
			}
			WriteEndElement();
		}

		private void SaveAcceleratorRoot(string n, AcceleratorCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (obj != null)
			{
				foreach (MenuAccelerator menuAccelerator in obj)
				{
					SaveMenuAccelerator("MenuAccelerator", menuAccelerator);
				}
			}
			WriteEndElement(obj);
		}

		private void SaveMenuAccelerator(string n, MenuAccelerator obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			SaveAccelerator("Accelerator", obj);
			WriteEndElement(obj);
		}

		private void SaveAccelerator(string n, MenuAccelerator obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n);
			SaveAccelKeyCombo("KeyCombo", obj.KeyCombo);
			SaveMacroID(obj.MacroID);
			WriteEndElement();
		}

		private void SaveAccelKeyCombo(string n, AcceleratorKeyCombo obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("accKeys", "", SaveAccelKeys(obj.ModifierKey));
			WriteAttribute("AccelChar", "", obj.AcceleratorCharacter);
			WriteAttribute("VirtualChar", "", obj.VirtualCharacter);
			WriteAttribute("bUseVirtual", "", XmlConvert.ToString(obj.IsUseVirtual));
			WriteEndElement(obj);
		}

		private string SaveAccelKeys(AcceleratorKey v)
		{
			switch (v)
			{
			case AcceleratorKey.NONE:
				return "NONE";
			case AcceleratorKey.SHIFT:
				return "SHIFT";
			case AcceleratorKey.CTRL:
				return "CTRL";
			case AcceleratorKey.ALT:
				return "ALT";
			case AcceleratorKey.SHIFTCTRL:
				return "SHIFT+CTRL";
			case AcceleratorKey.SHIFTALT:
				return "SHIFT+ALT";
			case AcceleratorKey.CTRLALT:
				return "CTRL+ALT";
			case AcceleratorKey.SHIFTCTRLALT:
				return "SHIFT+CTRL+ALT";
			default:
				return ((long)v).ToString();
			}
		}

		private void SaveMacroID(string macroID)
		{
			if (!string.IsNullOrEmpty(macroID))
			{
				WriteStartElement("MenuItem");
				WriteStartElement("MacroRef");
				WriteAttribute("MenuMacroID", "", macroID);
				WriteEndElement();
				WriteEndElement();
			}
		}

		private void SaveOverrideRoot(string n, TemporaryOverrideCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			foreach (TemporaryOverride temporaryOverride in obj)
			{
				SaveOverride("Override", temporaryOverride);
			}
			WriteEndElement(obj);
		}

		private void SaveOverride(string n, TemporaryOverride obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			SaveOverrideKey("Key", obj.Key);
			SaveXlateString("Name", obj.SerializedName, null);
			SaveXlateString("Description", obj.SerializedDescription, null);
			SaveOverrideItem("OverrideItem", obj.DownOverride);
			SaveOverrideItem("OverrideItem", obj.UpOverride);
			WriteEndElement(obj);
		}

		private void SaveOverrideKey(string n, OverrideKey obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("Code", "", obj.Code);
			WriteEndElement(obj);
		}

		private void SaveOverrideItem(string n, OverrideItem obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("KeyState", "", obj.SerializedKeyState);
			SaveMacroID(obj.MacroID);
			WriteEndElement(obj);
		}

		private void SaveButtonRoot(string n, ButtonGroupCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (obj != null)
			{
				foreach (ButtonGroup buttonGroup in obj)
				{
					SaveButtonGroup("ButtonGroup", buttonGroup);
				}
			}
			WriteEndElement(obj);
		}

		private void SaveButtonGroup(string n, ButtonGroup obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			if (obj.Aliases != null)
			{
				foreach (string alias in obj.Aliases)
				{
					WriteElementString("Alias", null, alias);
				}
			}
			if (obj.ButtonItems != null)
			{
				foreach (ButtonItem buttonItem in obj.ButtonItems)
				{
					SaveButtonItem("ButtonItem", buttonItem);
				}
			}
			WriteEndElement(obj);
		}

		private void SaveButtonItem(string n, ButtonItem obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("BlankLine", "", XmlConvert.ToString(obj.BlankLine));
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			SaveMacroID(obj.MacroID);
			WriteEndElement(obj);
		}

		private void SavePopMenuRoot(string n, PopMenuCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			foreach (PopMenu popMenu in obj)
			{
				SavePopMenu("PopMenu", popMenu);
			}
			WriteEndElement(obj);
		}

		private void SavePopMenu(string n, PopMenu obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("hasDiesel", "", XmlConvert.ToString(obj.HasDiesel));
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			AliasCollection aliases = obj.Aliases;
			if (aliases != null)
			{
				for (int i = 0; i < aliases.Count; i++)
				{
					WriteElementString("Alias", null, aliases[i]);
				}
			}
			SaveXlateString("Name", obj.SerializedName, null);
			SaveXlateString("Description", obj.SerializedDescription, null);
			PopMenuItemCollection popMenuItems = obj.PopMenuItems;
			if (popMenuItems != null)
			{
				for (int j = 0; j < popMenuItems.Count; j++)
				{
					object obj2 = popMenuItems[j];
					if (obj2 is PopMenuItem)
					{
						SavePopMenuItem("PopMenuItem", (PopMenuItem)obj2);
					}
					else if (obj2 is PopMenuRef)
					{
						SavePopMenuRef("PopMenuRef", (PopMenuRef)obj2);
					}
					else if (obj2 != null)
					{
						throw CreateUnknownTypeException(obj2);
					}
				}
			}
			WriteEndElement(obj);
		}

		private void SavePopMenuItem(string n, PopMenuItem obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("IsSeparator", "", XmlConvert.ToString(obj.IsSeparator));
			WriteAttribute("hasDiesel", "", XmlConvert.ToString(obj.HasDiesel));
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Loader", "", obj.Loader);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			SaveMMXlateStringRef("NameRef", obj.SerializedNameRef);
			SaveMacroID(obj.MacroID);
			WriteEndElement(obj);
		}

		private void SaveMMXlateStringRef(string n, XlateStringRef obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("UID", "", obj.UID);
			WriteAttribute("xlate", "", XmlConvert.ToString(obj.Xlate));
			WriteValue(obj.Text);
			WriteEndElement(obj);
		}

		private void SavePopMenuRef(string n, PopMenuRef obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("pUID", "", obj.MenuReference);
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private void SaveToolPanelRoot(string n, ToolPanelCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			foreach (ToolPanel toolPanel in obj)
			{
				SaveToolPanel("ToolPanel", toolPanel);
			}
			WriteEndElement(obj);
		}

		private void SaveLSPFiles(string n, LspFileCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			for (int i = 0; i < obj.Count; i++)
			{
				string fileName = obj.GetFileNameByIndex(i);
				SaveLSPFile("LSPFile", fileName);
			}
			WriteEndElement(obj);
		}

		private void SaveLSPFile(string n, string fileName)
		{
			WriteStartElement(n);
			WriteValue(fileName);
			WriteEndElement();
		}

		private void SavePanelSetRoot(string n, PanelSetCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			foreach (PanelSet panelSet in obj)
			{
				SavePanelSet("PanelSet", panelSet);
			}
			WriteEndElement(obj);
		}

		private void SavePanelSet(string n, PanelSet obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("UID", "", obj.ElementID);
			foreach (Panel panel in obj.Panels)
			{
				SavePanel("Panel", panel);
			}
			WriteEndElement(obj);
		}

		private void SavePanel(string n, Panel obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			SaveXlateString("Name", obj.SerializedName, null);
			SaveXlateString("Description", obj.SerializedDescription, null);
			if (obj.Aliases != null)
			{
				for (int i = 0; i < obj.Aliases.Count; i++)
				{
					WriteElementString("Alias", null, obj.Aliases[i]);
				}
			}
			SaveImage("SmallImage", obj.SmallImage);
			SaveImage("LargeImage", obj.LargeImage);
			SavePanelRef("PanelItemRef", obj.UpperPanel);
			SavePanelRef("PanelItemRef", obj.LowerPanel);
			WriteEndElement(obj);
		}

		private void SavePanelRef(string n, ToolPanelRef obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("UID", "", obj.PanelReference);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private void SaveToolPanel(string n, ToolPanel obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			if (obj.Aliases != null)
			{
				for (int i = 0; i < obj.Aliases.Count; i++)
				{
					WriteElementString("Alias", null, obj.Aliases[i]);
				}
			}
			SaveXlateString("Description", obj.SerializedDescription, null);
			SaveXlateString("Name", obj.SerializedName, null);
			ToolbarItemCollection toolbarItems = obj.ToolbarItems;
			if (toolbarItems != null)
			{
				for (int j = 0; j < toolbarItems.Count; j++)
				{
					object obj2 = toolbarItems[j];
					if (obj2 is ToolbarFlyout)
					{
						SaveToolbarFlyout("ToolbarFlyout", (ToolbarFlyout)obj2);
					}
					else if (obj2 is ToolbarButton)
					{
						SaveToolbarButton("ToolbarButton", (ToolbarButton)obj2);
					}
					else if (obj2 is ToolbarControl)
					{
						SaveToolbarControl("ToolbarControl", (ToolbarControl)obj2);
					}
					else if (obj2 != null)
					{
						throw CreateUnknownTypeException(obj2);
					}
				}
			}
			WriteEndElement(obj);
		}

		private void SaveToolbarRoot(string n, ToolbarCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			foreach (Toolbar obj2 in obj)
			{
				SaveToolbar("Toolbar", obj2);
			}
			WriteEndElement(obj);
		}

		private void SaveToolbar(string n, Toolbar obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("ToolbarOrient", "", SaveToolbarOrient(obj.ToolbarOrient));
			WriteAttribute("ToolbarVisible", "", SaveToolbarVisible(obj.ToolbarVisible));
			WriteAttribute("xval", "", XmlConvert.ToString(obj.XCoordinate));
			WriteAttribute("yval", "", XmlConvert.ToString(obj.YCoordinate));
			WriteAttribute("rows", "", XmlConvert.ToString(obj.Rows));
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			if (obj.Aliases != null)
			{
				for (int i = 0; i < obj.Aliases.Count; i++)
				{
					WriteElementString("Alias", null, obj.Aliases[i]);
				}
			}
			SaveXlateString("Description", obj.SerializedDescription, null);
			SaveXlateString("Name", obj.SerializedName, null);
			ToolbarItemCollection toolbarItems = obj.ToolbarItems;
			if (toolbarItems != null)
			{
				for (int j = 0; j < toolbarItems.Count; j++)
				{
					object obj2 = toolbarItems[j];
					if (obj2 is ToolbarFlyout)
					{
						SaveToolbarFlyout("ToolbarFlyout", (ToolbarFlyout)obj2);
					}
					else if (obj2 is ToolbarButton)
					{
						SaveToolbarButton("ToolbarButton", (ToolbarButton)obj2);
					}
					else if (obj2 is ToolbarControl)
					{
						SaveToolbarControl("ToolbarControl", (ToolbarControl)obj2);
					}
					else if (obj2 != null)
					{
						throw CreateUnknownTypeException(obj2);
					}
				}
			}
			WriteEndElement(obj);
		}

		private void SaveToolbarControl(string n, ToolbarControl obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("Control", "", SaveControlType(obj.ControlType, obj.CustomControlName));
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Loader", "", obj.Loader);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private string SaveControlType(ControlType v, string customControlName)
		{
			switch (v)
			{
			case ControlType.LineTypeControl:
				return "LineTypeControl";
			case ControlType.LineWeightControl:
				return "LineWeightControl";
			case ControlType.PlotStyleControl:
				return "PlotStyleControl";
			case ControlType.LayerControl:
				return "LayerControl";
			case ControlType.OPTColorControl:
				return "OPTColorControl";
			case ControlType.ZwBlockVisibilitiesCombo:
				return "ZwBlockVisibilitiesCombo";
			case ControlType.TxtStyleControl:
				return "TxtStyleControl";
			case ControlType.DimStyleControl:
				return "DimStyleControl";
			case ControlType.TblStyleControl:
				return "TblStyleControl";
			case ControlType.MldStyleControl:
				return "MldStyleControl";
			case ControlType.ViewControl:
				return "ViewControl";
			case ControlType.NamedViewControl:
				return "NamedViewControl";
			case ControlType.ViewportScaleControl:
				return "ViewportScaleControl";
			case ControlType.RefblknameControl:
				return "RefblknameControl";
			case ControlType.ArrayEditNameControl:
				return "ArrayEditNameControl";
			case ControlType.UndoSkinnyButtonControl:
				return "UndoSkinnyButtonControl";
			case ControlType.RedoSkinnyButtonControl:
				return "RedoSkinnyButtonControl";
			case ControlType.UCSControl:
				return "UCSControl";
			case ControlType.FindTextControl:
				return "FindTextControl";
			case ControlType.PointCloudDisplayControl:
				return "PointCloudDisplayControl";
			case ControlType.PointCloudCropControl:
				return "PointCloudCropControl";
			case ControlType.CustomControl:
				return customControlName;
			default:
				return ((long)v).ToString();
			}
		}

		private void SaveToolbarFlyout(string n, ToolbarFlyout obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("UseOwnIcon", "", XmlConvert.ToString(obj.UseOwnIcon));
			WriteAttribute("pTargetAlias", "", obj.ToolbarReference);
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Loader", "", obj.Loader);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			SaveXlateString("FlyoutName", obj.SerializedFlyoutName, null);
			SaveXlateString("Description", obj.SerializedDescription, null);
			SaveImage("SmallImage", obj.SmallImage);
			SaveImage("LargeImage", obj.LargeImage);
			WriteEndElement(obj);
		}

		private void SaveToolbarButton(string n, ToolbarButton obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (obj.IsRowBreak)
			{
				WriteAttribute("IsRowBreak", "", XmlConvert.ToString(obj.IsRowBreak));
			}
			else
			{
				WriteAttribute("IsSeparator", "", XmlConvert.ToString(obj.IsSeparator));
				if (obj.IsSeparator && !obj.DrawSeparator)
				{
					WriteAttribute("DrawSeparator", "", XmlConvert.ToString(obj.DrawSeparator));
				}
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Loader", "", obj.Loader);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			SaveXlateString("Name", obj.SerializedName, null);
			SaveMacroID(obj.MacroID);
			WriteEndElement(obj);
		}

		private string SaveToolbarVisible(ToolbarVisible v)
		{
			switch (v)
			{
			case ToolbarVisible.hide:
				return "hide";
			case ToolbarVisible.show:
				return "show";
			default:
				return ((long)v).ToString();
			}
		}

		private void SaveScreenMenuRoot(string n, ScreenMenuCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			foreach (ScreenMenu obj2 in obj)
			{
				SaveScreenMenu("ScreenMenu", obj2);
			}
			WriteEndElement(obj);
		}

		private void SaveScreenMenu(string n, ScreenMenu obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("StartLine", "", XmlConvert.ToString(obj.StartLine));
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			AliasCollection aliases = obj.Aliases;
			if (aliases != null)
			{
				for (int i = 0; i < aliases.Count; i++)
				{
					WriteElementString("Alias", null, aliases[i]);
				}
			}
			SaveXlateString("Name", obj.SerializedName, null);
			SaveXlateString("Description", obj.SerializedDescription, null);
			ScreenMenuItemCollection screenMenuItems = obj.ScreenMenuItems;
			if (screenMenuItems != null)
			{
				for (int j = 0; j < screenMenuItems.Count; j++)
				{
					SaveScreenMenuItem("ScreenMenuItem", screenMenuItems[j]);
				}
			}
			WriteEndElement(obj);
		}

		private void SaveScreenMenuItem(string n, ScreenMenuItem obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("BlankLine", "", XmlConvert.ToString(obj.BlankLine));
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			SaveXlateString("DisplayName", obj.SerializedName, null);
			SaveMacroID(obj.MacroID);
			WriteEndElement(obj);
		}

		private void SaveImageMenuRoot(string n, ImageMenuCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (obj != null)
			{
				foreach (ImageMenu imageMenu in obj)
				{
					SaveImageMenu("ImageMenu", imageMenu);
				}
			}
			WriteEndElement(obj);
		}

		private void SaveImageMenu(string n, ImageMenu obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			AliasCollection aliases = obj.Aliases;
			if (aliases != null)
			{
				for (int i = 0; i < aliases.Count; i++)
				{
					WriteElementString("Alias", null, aliases[i]);
				}
			}
			SaveXlateString("DialogTitle", obj.SerializedDialogTitle, null);
			SaveXlateString("Description", obj.SerializedDescription, null);
			ImageMenuItemCollection imageMenuItems = obj.ImageMenuItems;
			if (imageMenuItems != null)
			{
				for (int j = 0; j < imageMenuItems.Count; j++)
				{
					SaveImageMenuItem("ImageMenuItem", imageMenuItems[j]);
				}
			}
			WriteEndElement(obj);
		}

		private void SaveImageMenuItem(string n, ImageMenuItem obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("BlankLine", "", XmlConvert.ToString(obj.BlankLine));
			WriteAttribute("SlideLibrary", "", obj.SlideLibrary);
			WriteAttribute("SlideName", "", obj.SlideName);
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			SaveXlateString("DisplayName", obj.SerializedName, null);
			SaveMacroID(obj.MacroID);
			WriteEndElement(obj);
		}

		private void SaveTabletMenuRoot(string n, TabletMenuCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (obj != null)
			{
				foreach (TabletMenu tabletMenu in obj)
				{
					SaveTabletMenu("TabletMenu", tabletMenu);
				}
			}
			WriteEndElement(obj);
		}

		private void SaveTabletMenu(string n, TabletMenu obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("TabletArea", "", XmlConvert.ToString(obj.TabletArea));
			WriteAttribute("Rows", "", XmlConvert.ToString(obj.Rows));
			WriteAttribute("Columns", "", XmlConvert.ToString(obj.Columns));
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			if (obj.Aliases != null)
			{
				foreach (string alias in obj.Aliases)
				{
					WriteElementString("Alias", null, alias);
				}
			}
			TabletMenuItemCollection tabletMenuItems = obj.TabletMenuItems;
			if (obj.TabletMenuItems != null)
			{
				int num = ((obj.TabletMenuItems.Count < obj.TabletArea) ? obj.TabletMenuItems.Count : obj.TabletArea);
				for (int i = 0; i < num; i++)
				{
					SaveTabletMenuItem("TabletMenuItem", tabletMenuItems[i]);
				}
			}
			WriteEndElement(obj);
		}

		private void SaveTabletMenuItem(string n, TabletMenuItem obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("BlankLine", "", XmlConvert.ToString(obj.BlankLine));
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			SaveMacroID(obj.MacroID);
			WriteEndElement(obj);
		}

		private void SaveDoubleClickRoot(string n, DoubleClickCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (obj != null)
			{
				foreach (DoubleClickAction doubleClickAction in obj)
				{
					SaveDoubleClickAction("DoubleClickAction", doubleClickAction);
				}
			}
			WriteEndElement(obj);
		}

		private void SaveDoubleClickAction(string n, DoubleClickAction obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("DxfName", "", obj.DxfName);
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			SaveXlateString("Name", obj.SerializedName, null);
			SaveXlateString("Description", obj.SerializedDescription, null);
			if (obj.DoubleClickCmd != null)
			{
				SaveMacroID(obj.DoubleClickCmd.MacroID);
			}
			WriteEndElement(obj);
		}

		private void SaveQuickPropertiesRoot(string n, ObjectTypeCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			foreach (ObjectType objectType in obj)
			{
				if ((objectType.PropCollection != null && VerifyObjectHasProperties(objectType.PropCollection)) || objectType.SubtypeList.Count > 0)
				{
					SaveObjectType("QuickObjectType", objectType);
				}
			}
			WriteEndElement(obj);
		}

		private bool VerifyObjectHasProperties(PropertyCollection prop)
		{
			foreach (ObjectPropertyBase objectPropertyBase in prop)
			{
				if (objectPropertyBase is ObjectProperty)
				{
					if (objectPropertyBase.state != 1)
					{
						continue;
					}
					return true;
				}
				if (objectPropertyBase is ObjectPropertyCategory)
				{
					ObjectPropertyCategory objectPropertyCategory = objectPropertyBase as ObjectPropertyCategory;
					if (objectPropertyCategory.PropertyList != null && VerifyObjectHasProperties(objectPropertyCategory.PropertyList))
					{
						return true;
					}
				}
			}
			return false;
		}

		private void SaveObjectType(string n, ObjectType obj)
		{
			if (obj == null)
			{
				return;
			}
			bool flag = false;
			if (obj.SubtypeList.Count > 0)
			{
				foreach (ObjectSubtype subtype in obj.SubtypeList)
				{
					flag = true;
					if (subtype.PropCollection != null && VerifyObjectHasProperties(subtype.PropCollection))
					{
						flag = false;
						break;
					}
				}
			}
			if (flag)
			{
				return;
			}
			ObjectSubtype objectSubtype = obj as ObjectSubtype;
			if (objectSubtype != null && !WritingObjectTypeWithSubtypes)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (objectSubtype != null)
			{
				WriteAttribute("SubtypeGUID", "", objectSubtype.GUID);
			}
			else if (obj.SubtypeList.Count > 0)
			{
				WriteAttribute("HasSubtypes", "", "Yes");
			}
			if (!obj.IsEntityType)
			{
				WriteAttribute("CustomType", "", "Yes");
			}
			SaveRevision("ModifiedRev", obj.Revision);
			SaveXlateString("Name", obj.SerializedDisplayName, null);
			WriteElementString("QuickClassName", null, obj.ClassName);
			if (obj.SubtypeList.Count == 0)
			{
				if (obj.PropCollection != null && VerifyObjectHasProperties(obj.PropCollection))
				{
					SavePropertyCollection("QuickProperties", obj.PropCollection);
				}
			}
			else
			{
				bool flag2 = false;
				foreach (ObjectSubtype subtype2 in obj.SubtypeList)
				{
					if (subtype2.PropCollection != null && VerifyObjectHasProperties(subtype2.PropCollection))
					{
						if (!flag2)
						{
							WriteStartElement("Subtypes");
							WritingObjectTypeWithSubtypes = true;
							flag2 = true;
						}
						SaveObjectType("QuickObjectType", subtype2);
					}
				}
				if (flag2)
				{
					WritingObjectTypeWithSubtypes = false;
					WriteEndElement();
				}
			}
			WriteEndElement(obj);
		}

		private void SavePropertyCollection(string n, PropertyCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (obj != null)
			{
				for (int i = 0; i < obj.Count; i++)
				{
					object obj2 = obj[i];
					if (obj2 is ObjectProperty)
					{
						ObjectProperty objectProperty = obj2 as ObjectProperty;
						if (objectProperty.state == 1)
						{
							SaveObjectProperty("QuickObjectProperty", (ObjectProperty)obj2);
						}
					}
					else if (obj2 is ObjectPropertyCategory)
					{
						SaveObjectPropertyCategory("QuickObjectPropertyCategory", (ObjectPropertyCategory)obj2);
					}
					else if (obj2 != null)
					{
						throw CreateUnknownTypeException(obj2);
					}
				}
			}
			WriteEndElement(obj);
		}

		private void SaveObjectProperty(string n, ObjectProperty obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (obj.dispid != -23)
			{
				WriteAttribute("Dispid", "", XmlConvert.ToString(obj.dispid));
			}
			if (obj.guid != null && obj.guid.CompareTo("") != 0)
			{
				WriteAttribute("Guid", "", obj.guid);
			}
			WriteAttribute("CompareByGuid", "", XmlConvert.ToString(obj.compareByGuid));
			SaveRevision("ModifiedRev", obj.Revision);
			SaveXlateString("Name", obj.SerializedName, null);
			WriteEndElement(obj);
		}

		private void SaveObjectPropertyCategory(string n, ObjectPropertyCategory obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("CategoryId", "", XmlConvert.ToString(obj.categoryId));
			SaveRevision("ModifiedRev", obj.Revision);
			SaveXlateString("Name", obj.SerializedName, null);
			if (obj.PropertyList != null && VerifyObjectHasProperties(obj.PropertyList))
			{
				SavePropertyCollection("QuickProperties", obj.PropertyList);
			}
			WriteEndElement(obj);
		}

		private string SaveModelLayoutIgnoreToggle(ModelLayoutIgnoreToggle v)
		{
			switch (v)
			{
			case ModelLayoutIgnoreToggle.Model:
				return "Model";
			case ModelLayoutIgnoreToggle.Layout:
				return "Layout";
			case ModelLayoutIgnoreToggle.ignore:
				return "ignore";
			default:
				return ((long)v).ToString();
			}
		}

		private void SaveQuickAccessToolbarRoot(string n, QuickAccessToolbarCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			foreach (QuickAccessToolbar qatToolbar in obj)
			{
				SaveQATToolbar("QuickAccessToolbar", qatToolbar);
			}
			WriteEndElement(obj);
		}

		private void SaveQATToolbar(string n, QuickAccessToolbar obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("ModifiedRev", obj.Revision);
			if (obj.Aliases != null)
			{
				for (int i = 0; i < obj.Aliases.Count; i++)
				{
					WriteElementString("Alias", null, obj.Aliases[i]);
				}
			}
			SaveXlateString("Name", obj.SerializedName, null);
			SaveXlateString("Description", obj.SerializedDescription, null);
			RibbonItemCollection ribbonItems = obj.RibbonItems;
			if (ribbonItems != null)
			{
				for (int j = 0; j < ribbonItems.Count; j++)
				{
					RibbonItem ribbonItem = ribbonItems[j];
					if (ribbonItem != null)
					{
						SaveRibbonItem(ribbonItem);
					}
				}
			}
			WriteEndElement(obj);
		}

		internal void SaveWSQuickAccessToolbarRoot(string n, WorkspaceQuickAccessToolbar obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			SaveWSQuickAccessToolbarReference("WSQuickAccessToolbarReference", obj);
			WriteEndElement(obj);
		}

		private string SaveQuickAccessToolbarOrientation(QuickAccessToolbarOrientation v)
		{
			switch (v)
			{
			case QuickAccessToolbarOrientation.Above:
				return "Above";
			case QuickAccessToolbarOrientation.Below:
				return "Below";
			default:
				return ((long)v).ToString();
			}
		}

		private void SaveWSQuickAccessToolbarReference(string n, WorkspaceQuickAccessToolbar obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n);
			if (!string.IsNullOrEmpty(obj.MenuGroup))
			{
				WriteAttribute("MenuGroup", "", obj.MenuGroup);
			}
			else if (obj.Parent != null && obj.CustomizationSection != null)
			{
				WriteAttribute("MenuGroup", "", obj.CustomizationSection.MenuGroupName);
			}
			WriteAttribute("ToolbarId", "", obj.ToolbarId);
			WriteAttribute("Orientation", "", SaveQuickAccessToolbarOrientation(obj.Orientation));
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement();
		}

		private string SaveRibbonAutoHideMode(RibbonAutoHideMode v)
		{
			switch (v)
			{
			case RibbonAutoHideMode.None:
				return "None";
			case RibbonAutoHideMode.HidePanelBar:
				return "HidePanelBar";
			case RibbonAutoHideMode.HidePanel:
				return "HidePanel";
			case RibbonAutoHideMode.TruncatePanelBar:
				return "TruncatePanelBar";
			default:
				return ((long)v).ToString();
			}
		}

		internal void SaveWSRibbonRoot(string n, WSRibbonRoot obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("AutoHideMode", "", SaveRibbonAutoHideMode(obj.AutoHideMode));
			WriteAttribute("LockMode", "", obj.LockMode.ToString());
			WriteAttribute("ShowPanelTitleInHorizontalOrientation", "", XmlConvert.ToString(obj.ShowPanelTitleInHorizontalOrientation));
			WriteAttribute("ShowPanelTitleInVerticalOrientation", "", XmlConvert.ToString(obj.ShowPanelTitleInVerticalOrientation));
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			foreach (WSRibbonTabSourceReference workspaceTab in obj.WorkspaceTabs)
			{
				SaveWSRibbonTabSourceReference("WSRibbonTabSourceReference", workspaceTab);
			}
			WriteEndElement(obj);
		}

		internal void SaveWSRibbonTabSourceReference(string n, WSRibbonTabSourceReference obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("MenuGroup", "", obj.MenuGroup);
			WriteAttribute("TabId", "", obj.TabId);
			WriteAttribute("Show", "", XmlConvert.ToString(obj.Show));
			WriteAttribute("IsActive", "", XmlConvert.ToString(obj.IsActive));
			if (string.IsNullOrEmpty(obj.ElementID) && obj.Parent != null)
			{
				CustomizationSection customizationSection = obj.CustomizationSection;
				if (customizationSection != null)
				{
					string prefix = "ID_WSRTSREF";
					obj.ElementID = customizationSection.UIDTable.IssueUID(prefix, "ID_WSRTSREF", obj);
				}
			}
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			if (obj.SerializedToolPaletteGroupName != null && string.IsNullOrEmpty(obj.SerializedToolPaletteGroupName.UID) && obj.Parent != null)
			{
				CustomizationSection customizationSection2 = obj.CustomizationSection;
				if (customizationSection2 != null)
				{
					string prefix2 = "ID_WSRTSREF";
					obj.SerializedToolPaletteGroupName.UID = customizationSection2.UIDTable.IssueUID(prefix2, "ID_WSR", obj);
				}
			}
			SaveXlateString("ToolPaletteGroup", obj.SerializedToolPaletteGroupName, null);
			foreach (WSRibbonPanelSourceReference panel in obj.Panels)
			{
				SaveWSRibbonPanelSourceReference("WSRibbonPanelSourceReference", panel);
			}
			WriteEndElement(obj);
		}

		private string SaveRibbonPanelResizeStyle(RibbonPanelResizeStyle v)
		{
			switch (v)
			{
			case RibbonPanelResizeStyle.Default:
				return "Default";
			case RibbonPanelResizeStyle.CollapseLast:
				return "CollapseLast";
			case RibbonPanelResizeStyle.NoCollapse:
				return "NoCollapse";
			default:
				return ((long)v).ToString();
			}
		}

		private string SaveRibbonPanelOrient(RibbonPanelOrient v)
		{
			switch (v)
			{
			case RibbonPanelOrient.Docked:
				return "Docked";
			case RibbonPanelOrient.Floating:
				return "Floating";
			default:
				return ((long)v).ToString();
			}
		}

		private string SaveRibbonPanelFloatingOrientation(Orientation v)
		{
			switch (v)
			{
			case Orientation.Horizontal:
				return "Horizontal";
			case Orientation.Vertical:
				return "Vertical";
			default:
				return ((long)v).ToString();
			}
		}

		private void SaveWSRibbonPanelSourceReference(string n, WSRibbonPanelSourceReference obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("PanelId", "", obj.PanelId);
			WriteAttribute("Orientation", "", SaveRibbonPanelOrient(obj.Orientation));
			WriteAttribute("Show", "", XmlConvert.ToString(obj.Show));
			WriteAttribute("xval", "", XmlConvert.ToString(obj.XCoordinate));
			WriteAttribute("yval", "", XmlConvert.ToString(obj.YCoordinate));
			WriteAttribute("FloatingGroup", "", XmlConvert.ToString(obj.FloatingGroup));
			WriteAttribute("FloatingOrder", "", XmlConvert.ToString(obj.FloatingOrder));
			WriteAttribute("FloatingOrientation", "", SaveRibbonPanelFloatingOrientation(obj.FloatingOrientation));
			WriteAttribute("PanelResizeOrder", "", XmlConvert.ToString(obj.PanelResizeOrder));
			WriteAttribute("FloatingAutoHideMode", "", SaveRibbonAutoHideMode(obj.FloatingAutoHideMode));
			if (string.IsNullOrEmpty(obj.ElementID) && obj.Parent != null)
			{
				CustomizationSection customizationSection = obj.CustomizationSection;
				if (customizationSection != null)
				{
					string prefix = "ID_WSRPSREF";
					obj.ElementID = customizationSection.UIDTable.IssueUID(prefix, "ID_WSRPSREF", obj);
				}
			}
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private void SaveRibbonRoot(string n, RibbonRoot obj)
		{
			Writer.WriteStartElement(n);
			if (obj.RibbonPanelSources.Count > 0)
			{
				SaveRibbonPanelSourceCollection("RibbonPanelSourceCollection", obj.RibbonPanelSources);
			}
			if (obj.RibbonTabSources.Count > 0)
			{
				SaveRibbonTabSourceCollection("RibbonTabSourceCollection", obj.RibbonTabSources);
			}
			if (obj.RibbonTabSelectors.Count > 0)
			{
				SaveRibbonTabSelectors("RibbonTabSelectors", obj.RibbonTabSelectors);
			}
			Writer.WriteEndElement();
		}

		private void SaveRibbonPanelSourceCollection(string n, RibbonPanelSourceCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			foreach (RibbonPanelSource ribbonPanelSource in obj)
			{
				SaveRibbonPanelSource("RibbonPanelSource", ribbonPanelSource);
			}
			WriteEndElement(obj);
		}

		private void SaveRibbonTabSourceCollection(string n, RibbonTabSourceCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			foreach (RibbonTabSource ribbonTabSource in obj)
			{
				SaveRibbonTabSource("RibbonTabSource", ribbonTabSource);
			}
			WriteEndElement(obj);
		}

		private void SaveRibbonTabSelectors(string n, RibbonTabSelectorCollection obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			foreach (RibbonTabSelector ribbonTabSelector in obj)
			{
				if (ribbonTabSelector.Tabs.Length != 0)
				{
					SaveRibbonTabSelector("RibbonTabSelector", ribbonTabSelector);
				}
			}
			WriteEndElement(obj);
		}

		private void SaveRibbonItem(RibbonItem item)
		{
			if (item is RibbonPanelSource)
			{
				SaveRibbonPanelSource("RibbonPanelSource", item as RibbonPanelSource);
			}
			else if (item is RibbonButton)
			{
				SaveRibbonButton("RibbonButton", item as RibbonButton);
			}
			else if (item is RibbonToggleButton)
			{
				SaveRibbonToggleButton("RibbonToggleButton", item as RibbonToggleButton);
			}
			else if (item is RibbonCommandButton)
			{
				SaveRibbonCommandButton("RibbonCommandButton", item as RibbonCommandButton);
			}
			else if (item is RibbonSeparator)
			{
				SaveRibbonSeparator("RibbonSeparator", item as RibbonSeparator);
			}
			else if (item is RibbonGalleryControl)
			{
				SaveRibbonGalleryControl("RibbonGalleryControl", item as RibbonGalleryControl);
			}
			else if (item is RibbonControl)
			{
				SaveRibbonControl("RibbonControl", item as RibbonControl);
			}
			else if (item is RibbonRow)
			{
				SaveRibbonRow("RibbonRow", item as RibbonRow);
			}
			else if (item is RibbonFoldPanel)
			{
				SaveRibbonFoldPanel("RibbonFoldPanel", item as RibbonFoldPanel);
			}
			else if (item is RibbonRowPanel)
			{
				SaveRibbonRowPanel("RibbonRowPanel", item as RibbonRowPanel);
			}
			else if (item is RibbonDataBoundDropDown)
			{
				SaveRibbonDataBoundDropDown("RibbonDataBoundDropDown", item as RibbonDataBoundDropDown);
			}
			else if (item is RibbonSplitButton)
			{
				SaveRibbonSplitButton("RibbonSplitButton", item as RibbonSplitButton);
			}
			else if (item is RibbonPanelBreak)
			{
				SaveRibbonPanelBreak("RibbonPanelBreak", item as RibbonPanelBreak);
			}
			else if (item is QuickAccessToolbarStandardItem)
			{
				SaveQuickAccessToolbarStandardItem("QuickAccessToolbarStandardItem", item as QuickAccessToolbarStandardItem);
			}
			else if (item is RibbonControlBase)
			{
				SaveRibbonControlBase("RibbonControlBase", item as RibbonControlBase);
			}
		}

		private void SaveRibbonPanelSource(string n, RibbonPanelSource obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Text", "", obj.Text);
			WriteAttribute("HiddenInEditor", "", XmlConvert.ToString(obj.IsHiddenInEditor));
			WriteAttribute("KeyTip", "", obj.KeyTip);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			SaveXlateString("Name", obj.SerializedName, null);
			if (!string.IsNullOrEmpty(obj.DialogBoxLauncher.CommandID))
			{
				SaveRibbonDialogBoxLauncher("DialogBoxLauncher", obj.DialogBoxLauncher);
			}
			if (obj.Aliases != null)
			{
				foreach (string alias in obj.Aliases)
				{
					WriteElementString("Alias", null, alias);
				}
			}
			foreach (RibbonItem item in obj.Items)
			{
				SaveRibbonItem(item);
			}
			WriteEndElement(obj);
		}

		private void SaveRibbonDialogBoxLauncher(string n, RibbonDialogBoxLauncher obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, "", obj);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			if (!string.IsNullOrEmpty(obj.CommandID))
			{
				WriteAttribute("CommandID", "", obj.CommandID);
				WriteAttribute("CommandType", "", SaveCommandType(obj.CommandType));
			}
			WriteAttribute("KeyTip", "", obj.KeyTip);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private string SaveCommandType(HolderCommandType v)
		{
			switch (v)
			{
			case HolderCommandType.Undetermined:
				return "Undetermined";
			case HolderCommandType.Macro:
				return "Macro";
			case HolderCommandType.RibbonCommand:
				return "RibbonCommand";
			default:
				return ((long)v).ToString();
			}
		}

		private void SaveRibbonTabSource(string n, RibbonTabSource obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("Text", "", obj.Text);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("KeyTip", "", obj.KeyTip);
			if (obj.DefaultDisplay != DefaultDisplay.AddToWorkspace)
			{
				WriteAttribute("DefaultDisplay", "", SaveDefaultDisplay(obj.DefaultDisplay));
			}
			if (obj.WorkspaceBehavior != TabWorkspaceBehavior.MergeOrAddTab)
			{
				WriteAttribute("WorkspaceBehavior", "", SaveWorkspaceBehavior(obj.WorkspaceBehavior));
			}
			if (obj.DisplayType != 0)
			{
				WriteAttribute("DisplayType", "", SaveRibbonContextualTabDisplayType(obj.DisplayType));
			}
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			SaveXlateString("Name", obj.SerializedName, null);
			if (obj.Aliases != null)
			{
				foreach (string alias in obj.Aliases)
				{
					WriteElementString("Alias", null, alias);
				}
			}
			foreach (RibbonPanelSourceReference item in obj.Items)
			{
				SaveRibbonPanelSourceReference("RibbonPanelSourceReference", item);
			}
			WriteEndElement(obj);
		}

		private string SaveDefaultDisplay(DefaultDisplay v)
		{
			switch (v)
			{
			case DefaultDisplay.DoNotAddToWorkspace:
				return "DoNotAddToWorkspace";
			case DefaultDisplay.AddToWorkspace:
				return "AddToWorkspace";
			default:
				return ((long)v).ToString();
			}
		}

		private string SaveWorkspaceBehavior(TabWorkspaceBehavior v)
		{
			switch (v)
			{
			case TabWorkspaceBehavior.AddTabOnly:
				return "AddTabOnly";
			case TabWorkspaceBehavior.MergeOrAddTab:
				return "MergeOrAddTab";
			case TabWorkspaceBehavior.MergeTabOnly:
				return "MergeTabOnly";
			default:
				return ((long)v).ToString();
			}
		}

		private string SaveRibbonContextualTabDisplayType(ContextualTabDisplayType v)
		{
			switch (v)
			{
			case ContextualTabDisplayType.Merged:
				return "Merged";
			case ContextualTabDisplayType.Full:
				return "FullWithFocus";
			case ContextualTabDisplayType.FullWithoutFocus:
				return "FullWithoutFocus";
			default:
				return ((long)v).ToString();
			}
		}

		private void SaveRibbonTabSelector(string n, RibbonTabSelector obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			WriteAttribute("Rule", "", obj.Rule);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Tabs", "", obj.RibbonSelectorTabs);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private void SaveRibbonPanelSourceReference(string n, RibbonPanelSourceReference obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("PanelId", "", obj.PanelId);
			WriteAttribute("ResizeStyle", "", SaveRibbonPanelResizeStyle(obj.ResizeStyle));
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private void SaveRibbonRow(string n, RibbonRow obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			foreach (RibbonItem item in obj.Items)
			{
				SaveRibbonItem(item);
			}
			WriteEndElement(obj);
		}

		private string SaveSeparatorStyle(RibbonSeparatorStyle v)
		{
			switch (v)
			{
			case RibbonSeparatorStyle.Line:
				return "Line";
			case RibbonSeparatorStyle.Spacer:
				return "Spacer";
			default:
				return ((long)v).ToString();
			}
		}

		private void SaveRibbonSeparator(string n, RibbonSeparator obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Id", "", obj.Id);
			WriteAttribute("SeparatorStyle", "", SaveSeparatorStyle(obj.SeparatorStyle));
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private void SaveRibbonPanelBreak(string n, RibbonPanelBreak obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Id", "", obj.Id);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private void SaveRibbonCommandButton(string n, RibbonCommandButton obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Id", "", obj.Id);
			WriteAttribute("Text", "", obj.Text);
			WriteAttribute("ButtonStyle", "", SaveRibbonButtonStyle(obj.ButtonStyle));
			WriteAttribute("MenuMacroID", "", obj.MacroID);
			WriteAttribute("KeyTip", "", obj.KeyTip);
			SaveXlateString("GroupName", obj.SerializedGroupName, null);
			SaveXlateString("TooltipTitle", obj.SerializedTooltipTitle, null);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private void SaveRibbonButton(string n, RibbonButton obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Id", "", obj.Id);
			WriteAttribute("Text", "", obj.Text);
			WriteAttribute("ButtonStyle", "", SaveRibbonButtonStyle(obj.ButtonStyle));
			WriteAttribute("KeyTip", "", obj.KeyTip);
			SaveXlateString("GroupName", obj.SerializedGroupName, null);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private void SaveRibbonToggleButton(string n, RibbonToggleButton obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Id", "", obj.Id);
			WriteAttribute("Text", "", obj.Text);
			WriteAttribute("ButtonStyle", "", SaveRibbonButtonStyle(obj.ButtonStyle));
			WriteAttribute("KeyTip", "", obj.KeyTip);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private string SaveGalleryDisplayMode(GalleryDisplayMode v)
		{
			switch (v)
			{
			case GalleryDisplayMode.Window:
				return "Window";
			case GalleryDisplayMode.ComboBox:
				return "ComboBox";
			case GalleryDisplayMode.LargeButton:
				return "LargeButton";
			case GalleryDisplayMode.StandardButton:
				return "StandardButton";
			default:
				return ((long)v).ToString();
			}
		}

		private void SaveRibbonGalleryControl(string n, RibbonGalleryControl obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Id", "", obj.Id);
			WriteAttribute("Text", "", obj.Text);
			if (!double.IsNaN(obj.MinWidth))
			{
				WriteAttribute("MinWidth", "", obj.MinWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			if (!double.IsNaN(obj.MaxWidth))
			{
				WriteAttribute("MaxWidth", "", obj.MaxWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			WriteAttribute("KeyTip", "", obj.KeyTip);
			if (!string.IsNullOrEmpty(obj.SmallImage))
			{
				WriteAttribute("SmallImage", "", obj.SmallImage);
			}
			if (!string.IsNullOrEmpty(obj.LargeImage))
			{
				WriteAttribute("LargeImage", "", obj.LargeImage);
			}
			WriteAttribute("DisplayMode", "", SaveGalleryDisplayMode(obj.DisplayMode));
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private void SaveQuickAccessToolbarStandardItem(string n, QuickAccessToolbarStandardItem obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Id", "", obj.Id);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private void SaveRibbonControlBase(string n, RibbonControlBase obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Id", "", obj.Id);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private void SaveRibbonControl(string n, RibbonControl obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Id", "", obj.Id);
			WriteAttribute("Text", "", obj.Text);
			if (!double.IsNaN(obj.MinWidth))
			{
				WriteAttribute("MinWidth", "", obj.MinWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			if (!double.IsNaN(obj.MaxWidth))
			{
				WriteAttribute("MaxWidth", "", obj.MaxWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			WriteAttribute("KeyTip", "", obj.KeyTip);
			if (!string.IsNullOrEmpty(obj.SmallImage))
			{
				WriteAttribute("SmallImage", "", obj.SmallImage);
			}
			if (!string.IsNullOrEmpty(obj.LargeImage))
			{
				WriteAttribute("LargeImage", "", obj.LargeImage);
			}
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}

		private void SaveRibbonRowPanel(string n, RibbonRowPanel obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("ResizeStyle", "", SaveRibbonRowPanelResizeStyle(obj.ResizeStyle));
			WriteAttribute("ResizePriority", "", obj.ResizePriority.ToString());
			WriteAttribute("TopJustify", "", obj.TopJustify.ToString());
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			foreach (RibbonItem item in obj.Items)
			{
				if (item is RibbonRow)
				{
					SaveRibbonRow("RibbonRow", item as RibbonRow);
				}
			}
			WriteEndElement(obj);
		}

		private string SaveRibbonRowPanelResizeStyle(RibbonRowPanelResizeStyle v)
		{
			switch (v)
			{
			case RibbonRowPanelResizeStyle.DoNotResize:
				return "DoNotResize";
			case RibbonRowPanelResizeStyle.NeverHideText:
				return "NeverHideText";
			case RibbonRowPanelResizeStyle.NeverShrink:
				return "NeverShrink";
			case RibbonRowPanelResizeStyle.NeverWrap:
				return "NeverWrap";
			case RibbonRowPanelResizeStyle.None:
				return "None";
			default:
				return ((long)v).ToString();
			}
		}

		private void SaveRibbonFoldPanel(string n, RibbonFoldPanel obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("ResizeStyle", "", SaveRibbonFoldPanelResizeStyle(obj.ResizeStyle));
			WriteAttribute("ResizePriority", "", obj.ResizePriority.ToString());
			WriteAttribute("TopJustify", "", obj.TopJustify.ToString());
			WriteAttribute("DefaultSize", "", SaveRibbonFoldPanelItemSize(obj.DefaultSize));
			WriteAttribute("MaximumSize", "", SaveRibbonFoldPanelItemSize(obj.MaximumSize));
			WriteAttribute("MinimumSize", "", SaveRibbonFoldPanelItemSize(obj.MinimumSize));
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			foreach (RibbonItem item in obj.Items)
			{
				SaveRibbonItem(item);
			}
			WriteEndElement(obj);
		}

		private string SaveRibbonFoldPanelResizeStyle(RibbonFoldPanelResizeStyle v)
		{
			switch (v)
			{
			case RibbonFoldPanelResizeStyle.None:
				return "None";
			case RibbonFoldPanelResizeStyle.DoNotResize:
				return "DoNotResize";
			default:
				return ((long)v).ToString();
			}
		}

		private string SaveRibbonFoldPanelItemSize(RibbonFoldPanelItemSize v)
		{
			switch (v)
			{
			case RibbonFoldPanelItemSize.Small:
				return "Small";
			case RibbonFoldPanelItemSize.Medium:
				return "Medium";
			case RibbonFoldPanelItemSize.Large:
				return "Large";
			default:
				return ((long)v).ToString();
			}
		}

		private string SaveRibbonSplitButtonListStyle(RibbonSplitButtonListStyle v)
		{
			switch (v)
			{
			case RibbonSplitButtonListStyle.Icon:
				return "Icon";
			case RibbonSplitButtonListStyle.IconText:
				return "IconText";
			case RibbonSplitButtonListStyle.Descriptive:
				return "Descriptive";
			default:
				return ((long)v).ToString();
			}
		}

		private string SaveRibbonSplitButtonBehavior(RibbonSplitButtonBehavior v)
		{
			switch (v)
			{
			case RibbonSplitButtonBehavior.DropDownFollow:
				return "DropDownFollow";
			case RibbonSplitButtonBehavior.DropDownNoFollow:
				return "DropDownNoFollow";
			case RibbonSplitButtonBehavior.SplitFollow:
				return "SplitFollow";
			case RibbonSplitButtonBehavior.SplitNoFollow:
				return "SplitNoFollow";
			case RibbonSplitButtonBehavior.SplitFollowStaticText:
				return "SplitFollowStaticText";
			default:
				return ((long)v).ToString();
			}
		}

		private string SaveRibbonButtonStyle(RibbonButtonStyle v)
		{
			switch (v)
			{
			case RibbonButtonStyle.LargeWithText:
				return "LargeWithText";
			case RibbonButtonStyle.LargeWithHorizontalText:
				return "LargeWithHorizontalText";
			case RibbonButtonStyle.SmallWithText:
				return "SmallWithText";
			case RibbonButtonStyle.SmallWithoutText:
				return "SmallWithoutText";
			case RibbonButtonStyle.LargeWithoutText:
				return "LargeWithoutText";
			default:
				return ((long)v).ToString();
			}
		}

		private void SaveRibbonSplitButton(string n, RibbonSplitButton obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Id", "", obj.Id);
			if (!string.IsNullOrEmpty(obj.Command.CommandID))
			{
				WriteAttribute("CommandID", "", obj.Command.CommandID);
				WriteAttribute("CommandType", "", SaveCommandType(obj.Command.CommandType));
			}
			WriteAttribute("Text", "", obj.Text);
			WriteAttribute("KeyTip", "", obj.KeyTip);
			WriteAttribute("SmallImage", "", obj.SmallImage);
			WriteAttribute("LargeImage", "", obj.LargeImage);
			WriteAttribute("Behavior", "", SaveRibbonSplitButtonBehavior(obj.Behavior));
			WriteAttribute("ListStyle", "", SaveRibbonSplitButtonListStyle(obj.ListStyle));
			WriteAttribute("ButtonStyle", "", SaveRibbonButtonStyle(obj.ButtonStyle));
			WriteAttribute("Grouping", "", XmlConvert.ToString(obj.Grouping));
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			SaveXlateString("Description", obj.SerializedDescription, null);
			SaveXlateString("TooltipTitle", obj.SerializedTooltipTitle, null);
			foreach (RibbonItem item in obj.Items)
			{
				SaveRibbonItem(item);
			}
			WriteEndElement(obj);
		}

		private void SaveRibbonDataBoundDropDown(string n, RibbonDataBoundDropDown obj)
		{
			if (obj == null)
			{
				return;
			}
			WriteStartElement(n, null, obj);
			if (string.IsNullOrEmpty(obj.ElementID))
			{
				obj.IssueUID();
			}
			WriteAttribute("UID", "", obj.ElementID);
			WriteAttribute("Id", "", obj.Id);
			WriteAttribute("Text", "", obj.Text);
			WriteAttribute("SmallImage", "", obj.SmallImage);
			WriteAttribute("LargeImage", "", obj.LargeImage);
			WriteAttribute("ListStyle", "", SaveRibbonSplitButtonListStyle(obj.ListStyle));
			WriteAttribute("ButtonStyle", "", SaveRibbonButtonStyle(obj.ButtonStyle));
			WriteAttribute("KeyTip", "", obj.KeyTip);
			SaveRevision("Revision", obj.CompatibilityRevision);
			SaveRevision("ModifiedRev", obj.Revision);
			WriteEndElement(obj);
		}
	}
}
