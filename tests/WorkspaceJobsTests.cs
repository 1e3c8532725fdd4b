/*
 * Each test builds a CustomizationSection in memory, adds ribbon, toolbar, pop menu, quick access
 * toolbar or workspace objects through its API, and saves it with SaveAs to a path from the
 * inherited PathOf. It then opens that file in a fresh CustomizationSection and checks the
 * reloaded objects. Element IDs assigned while building link the two halves, so lookups after
 * reload use the IDs of the original objects. NewTab is the shared helper that makes a tab holding
 * one reference to a new panel.
 */
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using EvnoTec.ZaldeLix.Customization;
using Xunit;

namespace EvnoTec.Tests
{
    public class WorkspaceJobsTests : HostedTest
    {
        [Fact]
        public void RibbonTabPanelRowAndButtonBuiltThroughTheApiSaveAndOpenAgain()
        {
            var cs = new CustomizationSection { MenuGroupName = "RIB" };
            // The macro is made first so its ElementID can go into the button; after reload the
            // command read through the button proves that ID link was saved.
            var macro = new MenuMacro(new MacroGroup("User", cs.MenuGroup), "Circle", "^C^C_circle", "ID_Circle");
            RibbonRoot root = cs.MenuGroup.RibbonRoot;
            var panel = new RibbonPanelSource(root) { Name = "Draw" };
            // The alias is added upper case but later looked up both lower and upper case, so the
            // test requires FindPanelWithAlias to match regardless of case.
            panel.Aliases.Add("DRAWPANEL");
            root.RibbonPanelSources.Add(panel);
            var row = new RibbonRow();
            panel.Items.Add(row);
            row.Items.Add(new RibbonCommandButton(row) { Text = "Circle", MacroID = macro.ElementID });
            // Scrap exists only to be reordered and then removed, so the saved tab must end up
            // referring to Draw alone.
            var scrap = new RibbonPanelSource(root) { Name = "Scrap" };
            root.RibbonPanelSources.Add(scrap);
            var tab = new RibbonTabSource(root) { Name = "Home" };
            root.RibbonTabSources.Add(tab);
            // Tabs refer to panels only by PanelId, which is why the reopened tab is resolved to
            // its panel through FindPanel.
            var drawReference = new RibbonPanelSourceReference { PanelId = panel.ElementID };
            var scrapReference = new RibbonPanelSourceReference { PanelId = scrap.ElementID };
            tab.Items.Add(drawReference);
            tab.Items.Add(scrapReference);
            // Given scrapReference and the list scrap, draw, the collection afterwards reads scrap
            // then draw, as the next assert requires.
            tab.Items.MoveItems(scrapReference, new ArrayList { scrapReference, drawReference });
            Assert.Equal(new[] { scrapReference, drawReference }, tab.Items.Cast<RibbonPanelSourceReference>());

            // The reopened tab is expected to hold a single panel reference, so removing the panel
            // must also take the scrap reference out of the tab before saving.
            root.RemovePanel(scrap);
            Assert.Null(root.FindPanel(scrap.ElementID));
            Assert.Same(panel, root.FindPanelWithAlias("drawpanel"));
            Assert.True(cs.SaveAs(PathOf("ribbon.cuix")));

            // Reopening builds a new object graph; tab2, panel2 and the rest are new objects found
            // through the original ElementIDs.
            RibbonRoot reopened = new CustomizationSection(PathOf("ribbon.cuix")).MenuGroup.RibbonRoot;
            RibbonTabSource tab2 = reopened.FindTab(tab.ElementID);
            Assert.Equal("Home", tab2.Name);
            RibbonPanelSource panel2 = reopened.FindPanel(Assert.Single(tab2.Items.Cast<RibbonPanelSourceReference>()).PanelId);
            Assert.Equal("Draw", panel2.Name);
            Assert.Same(panel2, reopened.FindPanelWithAlias("DRAWPANEL"));
            // Assert.Single and Assert.IsType both check and return the item, so each line steps
            // one level down from panel to row to button.
            var row2 = Assert.IsType<RibbonRow>(Assert.Single(panel2.Items.Cast<RibbonItem>()));
            var button2 = Assert.IsType<RibbonCommandButton>(Assert.Single(row2.Items.Cast<RibbonItem>()));
            Assert.Equal("Circle", button2.Text);
            Assert.Equal("^C^C_circle", button2.MenuMacroReference.macro.Command);
        }

        [Fact]
        public void ToolbarsMenusAndTheQatGoIntoWorkspacesAndAreKeptInTheFile()
        {
            var cs = new CustomizationSection { MenuGroupName = "MAIN" };
            Workspace one = new Workspace(cs, "One"), two = new Workspace(cs, "Two");
            var toolbar = new Toolbar("Draw", cs.MenuGroup);
            var pop = new PopMenu("File", new StringCollection { "POP1" }, "ID_File", cs.MenuGroup);
            var shared = new PopMenu("Edit", new StringCollection { "POP2" }, "ID_Edit", cs.MenuGroup);
            var qat = new QuickAccessToolbar(cs.MenuGroup);

            // The second CreateWSToolbar for the same pair returns null, and one2 still holds one
            // toolbar after AddWSToolbarToAllWorkspaces, so a toolbar is placed in a workspace at
            // most once.
            Assert.NotNull(cs.CreateWSToolbar(one, toolbar, cs));
            Assert.Null(cs.CreateWSToolbar(one, toolbar, cs));
            cs.AddWSToolbarToAllWorkspaces(toolbar, cs);
            // The File pop is added to Two only; after reload One must not have it.
            Assert.NotNull(cs.CreateWSPop(two, pop, "MAIN"));
            // Shared is added to every workspace and removed again, so One ends with no pop menus
            // at all.
            cs.AddWSPopToAllWorkspaces(shared, cs);
            cs.RemoveWSPopFromAllWorkspaces(shared, cs);
            cs.AddWSQuickAccessToolbarToAllWorkspaces(qat, cs);
            // The QAT is already in One from the add-to-all call, so creating it there again
            // returns null.
            Assert.Null(cs.CreateWSQuickAccessToolbar(one, qat, cs));
            Assert.True(cs.SaveAs(PathOf("ws.cuix")));

            var reopened = new CustomizationSection(PathOf("ws.cuix"));
            // Workspace Two is fetched as "two", so getWorkspace must match names regardless of
            // case.
            Workspace one2 = reopened.getWorkspace("One"), two2 = reopened.getWorkspace("two");
            Toolbar toolbar2 = reopened.getToolbar(toolbar.ElementID);
            Assert.Single(one2.WorkspaceToolbars);
            Assert.NotNull(reopened.FindWSToolbar(one2, toolbar2, "MAIN"));
            Assert.NotNull(reopened.FindWSToolbar(two2, toolbar2, "MAIN"));
            Assert.Null(reopened.FindWSPop(one2, reopened.getPopMenu(pop.ElementID), "MAIN"));
            Assert.Equal(1, reopened.FindWSPop(two2, reopened.getPopMenu(pop.ElementID), "MAIN").Display);
            Assert.Empty(one2.WorkspacePopMenus);
            QuickAccessToolbar qat2 = reopened.getQuickAccessToolbar(qat.ElementID);
            Assert.NotNull(reopened.FindWSQuickAccessToolbar(one2, qat2, "MAIN"));
            Assert.NotNull(reopened.FindWSQuickAccessToolbar(two2, qat2, "MAIN"));
        }

        [Fact]
        public void TabsOfAnotherFileAreAddedOrMergedByTheirWorkspaceBehaviorAndRemovedAgain()
        {
            var cs = new CustomizationSection { MenuGroupName = "MAIN" };
            var ws = new Workspace(cs, "One");
            // A tab of MAIN itself; MergeOrAddTabToWorkspace returns a collection whose single
            // entry is the new workspace tab reference.
            RibbonTabSource home = NewTab(cs, "HOME", TabWorkspaceBehavior.AddTabOnly);
            var homeRef = (WSRibbonTabSourceReference)cs.MergeOrAddTabToWorkspace(ws, home).Cast<object>().Single();
            // Passing homeRef as the last argument puts FIRST ahead of it, as the index 0 check
            // shows.
            WSRibbonTabSourceReference first = cs.CreateWSTab(ws, NewTab(cs, "FIRST", TabWorkspaceBehavior.AddTabOnly), "MAIN", homeRef);
            Assert.Same(first, ws.WorkspaceRibbonRoot.WorkspaceTabs[0]);
            var part = new CustomizationSection { MenuGroupName = "PART" };
            // Four PART tabs cover each behavior: add with alias HOME, merge with alias HOME
            // matching MAIN's home tab, merge-or-add with an unmatched alias, and merge-only with
            // an unmatched alias.
            RibbonTabSource add = NewTab(part, "HOME", TabWorkspaceBehavior.AddTabOnly);
            RibbonTabSource merge = NewTab(part, "HOME", TabWorkspaceBehavior.MergeOrAddTab);
            RibbonTabSource mergeOrAdd = NewTab(part, "OTHER", TabWorkspaceBehavior.MergeOrAddTab);
            RibbonTabSource mergeOnly = NewTab(part, "NOWHERE", TabWorkspaceBehavior.MergeTabOnly);

            // Panels from another menu group are stored with the group name and a dot in front, so
            // panel ID X of PART becomes "PART.X".
            var addRef = (WSRibbonTabSourceReference)cs.MergeOrAddTabToWorkspace(ws, add).Cast<object>().Single();
            Assert.Equal("PART." + add.Items[0].PanelId, addRef.Panels[0].PanelId);
            // A merge tab whose alias matches returns the existing homeRef and appends its panel
            // as homeRef's second entry instead of adding a tab.
            Assert.Same(homeRef, cs.MergeOrAddTabToWorkspace(ws, merge).Cast<object>().Single());
            Assert.Equal("PART." + merge.Items[0].PanelId, homeRef.Panels[1].PanelId);
            Assert.NotSame(homeRef, cs.MergeOrAddTabToWorkspace(ws, mergeOrAdd).Cast<object>().Single());
            // MergeTabOnly with no matching alias returns an empty collection and adds nothing.
            Assert.Empty(cs.MergeOrAddTabToWorkspace(ws, mergeOnly));
            Assert.True(cs.SaveAs(PathOf("tabs.cuix")));
            WSRibbonRoot saved = new CustomizationSection(PathOf("tabs.cuix")).getWorkspace("One").WorkspaceRibbonRoot;
            // Four tabs are saved: FIRST, HOME, the PART add tab and the PART OTHER tab; the
            // merged panel lives inside HOME, not as a tab.
            Assert.Equal(4, saved.WorkspaceTabs.Count);
            Assert.Equal(homeRef.Panels[1].PanelId, saved.FindTabReference("MAIN", home.ElementID).Panels[1].PanelId);

            // Removing the merged tab takes only its panel out of homeRef, while removing the add
            // tab drops a whole reference, so four tabs become three.
            Assert.True(cs.RemoveTabFromWorkspace(ws, merge));
            Assert.Single(homeRef.Panels);
            Assert.True(cs.RemoveTabFromWorkspace(ws, add));
            Assert.Null(cs.FindWSTab(ws, add, "PART"));
            Assert.Equal(3, ws.WorkspaceRibbonRoot.WorkspaceTabs.Count);
        }

        [Fact]
        public void WorkspacesAndTheirConfigurationsAreCreatedRenamedAndDeletedAndKeptInTheFile()
        {
            var cs = new CustomizationSection { MenuGroupName = "MAIN" };
            // The second UpdateWorkspace call with the same name returns the same object and
            // empties its toolbars; non-null arguments replace values, while nulls keep earlier
            // ones, as ScreenMenus still reads on after reload.
            Workspace draft = cs.UpdateWorkspace("Draft", "ID_WS_DRAFT", "off", "on", "off", "Layout", "AllOn", "on", "on", "a.scr");
            new WorkspaceToolbar(draft, new Toolbar("Draw", cs.MenuGroup));
            Assert.Same(draft, cs.UpdateWorkspace("Draft", null, null, null, null, "Model", null, null, null, "b.scr"));
            Assert.Empty(draft.WorkspaceToolbars);
            // A clashing name gets the lowest free number appended: Draft becomes Draft1, then
            // Draft2.
            Assert.Equal("Draft1", new Workspace(cs, "Draft").Name);
            Assert.Equal("Draft2", new Workspace(cs, "Draft").Name);
            new Workspace(cs, "Scratch");
            // After these calls, the rename and the delete, the reload lists only Drafting and
            // makes it current; the call on Draft is the only one with both flags true.
            cs.UpdateWorkspaceConfig("Draft1", true, false);
            cs.UpdateWorkspaceConfig("Draft", true, true);
            cs.UpdateWorkspaceConfig("Scratch", true, false);
            cs.UpdateWorkspaceConfig("Draft1", false, false);
            cs.renameWorkspace("Draft", "Drafting");
            cs.deleteWorkspace("Scratch");
            Assert.True(cs.SaveAs(PathOf("ws.cuix")));

            var reopened = new CustomizationSection(PathOf("ws.cuix"));
            Assert.Equal(new[] { "Drafting" }, reopened.Workspaces.GetWorkspaceNames().Cast<string>());
            Assert.Equal("Drafting", reopened.Workspaces.GetMyWorkspaceName());
            Workspace drafting = reopened.getWorkspace("Drafting");
            Assert.Equal("ID_WS_DRAFT", drafting.ElementID);
            Assert.Equal(ModelLayoutIgnoreToggle.Model, drafting.StartOn);
            Assert.Equal(OnOffIgnoreToggle.on, drafting.ScreenMenus);
            Assert.Equal("b.scr", drafting.Script);
            Assert.Null(reopened.getWorkspace("Scratch"));
            // Copying into a section of another menu group keeps the name and settings.
            Workspace copy = new Workspace(new CustomizationSection { MenuGroupName = "OTHER" }, drafting);
            Assert.Equal("Drafting", copy.Name);
            Assert.Equal(OnOffIgnoreToggle.on, copy.ScreenMenus);
            // Deleting the config of the current workspace also clears the current name.
            reopened.deleteWorkspaceConfig("Drafting");
            Assert.Null(reopened.Workspaces.GetMyWorkspaceName());
            reopened.UpdateWorkspaceConfig("Draft1", true, false);
            Assert.Equal(new[] { "Draft1" }, reopened.Workspaces.GetWorkspaceNames().Cast<string>());
            // startWorkspaceConfigRoot returns true and leaves an empty list of names.
            Assert.True(reopened.startWorkspaceConfigRoot());
            Assert.Empty(reopened.Workspaces.GetWorkspaceNames());
            copy.Name = "DRAFTING";
            var replace = ContainerCloneAction.Replace;
            // With Replace, a copy whose name differs only in case returns the existing drafting
            // object, so Clone matches names regardless of case.
            Assert.Same(drafting, reopened.Workspaces.Clone(copy, null, ref replace));
        }

        [Fact]
        public void EachWorkspaceGetsTheDefaultDockableWindowsWithMatchingCommands()
        {
            var cs = new CustomizationSection { MenuGroupName = "MAIN" };
            // No windows are added by hand, yet the reloaded workspace has eleven, so each new
            // workspace gets the default set.
            new Workspace(cs, "One");
            Assert.True(cs.SaveAs(PathOf("dock.cuix")));

            WorkspaceDockableWindowCollection windows = new CustomizationSection(PathOf("dock.cuix")).getWorkspace("One").DockableWindows;
            Assert.Equal(11, windows.Count);
            // Windows are found by element ID; the test fixes each one's ClassName string and the
            // command name it reports.
            WorkspaceDockableWindow ribbon = windows.FindDockableWindow("ID_WSESW16");
            Assert.Equal("{D5CF410D-3E11-4D0C-AE69-A75C9B788C47}", ribbon.ClassName);
            Assert.Equal("RIBBON", ribbon.getCommandName());
            WorkspaceDockableWindow commandLine = windows.FindDockableWindow("ID_INFO3015");
            Assert.Equal("{B1AC3ED0-9573-4569-A97A-D9CAE382F5D2}", commandLine.ClassName);
            Assert.Equal("COMMANDLINE", commandLine.getCommandName());
            // PopulateFromRegistry on a list that already holds the defaults leaves the count
            // unchanged.
            windows.PopulateFromRegistry();
            Assert.Equal(11, windows.Count);
        }

        [Fact]
        public void OnlyOneWorkspaceStaysDefault()
        {
            // The file is written by hand so that A and B both carry DefaultWorkspace true while C
            // carries none.
            File.WriteAllText(PathOf("two.cui"),
                "<CustSection><FileVersion MajorVersion=\"0\" MinorVersion=\"6\" IncrementalVersion=\"1\" UserVersion=\"1\" />" +
                "<Header><WorkspaceRoot><Workspace UID=\"WS_A\" DefaultWorkspace=\"true\"><Name>A</Name></Workspace>" +
                "<Workspace UID=\"WS_B\" DefaultWorkspace=\"true\"><Name>B</Name></Workspace>" +
                "<Workspace UID=\"WS_C\"><Name>C</Name></Workspace></WorkspaceRoot></Header>" +
                "<MenuGroup Name=\"TWO\" /></CustSection>");
            // Joins the names of default workspaces in order, so A and B both default gives "AB".
            string Defaults(CustomizationSection s) => string.Concat(s.Workspaces.Cast<Workspace>().Where(w => w.DefaultWorkspace).Select(w => w.Name));
            var byId = new CustomizationSection(PathOf("two.cui"));
            Assert.Equal("AB", Defaults(byId));
            // Setting the default by UID leaves only A marked, clearing B.
            Assert.True(byId.Workspaces.SetDefaultWorkspace("WS_A"));
            Assert.Equal("A", Defaults(byId));

            var cs = new CustomizationSection(PathOf("two.cui"));
            // The name is given as "a", so SetDefaultWorkspaceByName matches regardless of case.
            Assert.True(cs.Workspaces.SetDefaultWorkspaceByName("a"));
            Assert.Equal("A", Defaults(cs));
            // Switching to C clears A, and the saved cuix still has C as the sole default.
            Assert.True(cs.Workspaces.SetDefaultWorkspaceByName("C"));
            Assert.Equal("C", Defaults(cs));
            Assert.True(cs.SaveAs(PathOf("two.cuix")));
            Assert.Equal("C", Defaults(new CustomizationSection(PathOf("two.cuix"))));
        }

        /// <summary>
        /// Each call adds one new panel and one tab to the section's ribbon root, gives the tab the
        /// alias used for merge matching, and puts one reference to the panel in Items[0], which
        /// the tests read back as the panel ID.
        /// </summary>
        private static RibbonTabSource NewTab(CustomizationSection cs, string alias, TabWorkspaceBehavior behavior)
        {
            RibbonRoot root = cs.MenuGroup.RibbonRoot;
            var panel = new RibbonPanelSource(root);
            root.RibbonPanelSources.Add(panel);
            var tab = new RibbonTabSource(root) { WorkspaceBehavior = behavior };
            root.RibbonTabSources.Add(tab);
            tab.Aliases.Add(alias);
            tab.Items.Add(new RibbonPanelSourceReference { PanelId = panel.ElementID });
            return tab;
        }
    }
}
