using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using EvnoTec.ZaldeLix.Customization;
using Xunit;

namespace EvnoTec.Tests
{
    public class FileJobsTests : HostedTest
    {
        [Fact]
        public void OpensACuiByBaseNameAndSavesItAsTheCuixBesideIt()
        {
            File.WriteAllText(PathOf("browse.cui"),
                "<CustSection><FileVersion MajorVersion=\"0\" MinorVersion=\"6\" IncrementalVersion=\"1\" UserVersion=\"1\" />" +
                "<Header><WorkspaceRoot><Workspace UID=\"WS_1\"><Name>Drafting</Name></Workspace></WorkspaceRoot></Header>" +
                "<MenuGroup Name=\"BROWSE\" DisplayName=\"Browse me\"><MacroGroup Name=\"User\" Citizen=\"A\"><MenuMacro UID=\"MM_1\">" +
                "<Macro type=\"Any\"><Name>Pan</Name><Command>^C^C_pan</Command></Macro></MenuMacro></MacroGroup></MenuGroup></CustSection>");

            // With these two flags the section is read-only and reads browse.cui. It already
            // targets browse.cuix but does not create that file.
            var cs = new CustomizationSection(PathOf("browse"), true, false);
            Assert.True(cs.ReadOnly);
            Assert.Equal(PathOf("browse.cuix"), cs.CUIFileName);
            Assert.Equal("Browse me", cs.MenuGroupDisplayName);
            Assert.Equal("Drafting", Assert.Single(cs.Workspaces.Cast<Workspace>()).Name);
            Assert.False(File.Exists(PathOf("browse.cuix")));

            // Save succeeds here despite ReadOnly and writes the .cuix. Compare the newer-format
            // test, where Save returns false.
            Assert.True(cs.Save());
            // Both browse.cui and browse.cuix now exist, and FileName shows the base name resolves
            // to the .cuix.
            var saved = new CustomizationSection(PathOf("browse"));
            Assert.Equal(PathOf("browse.cuix"), saved.FileName);
            Assert.Equal("^C^C_pan", saved.getMenuMacro("MM_1").macro.Command);
            Assert.Equal("Drafting", Assert.Single(saved.Workspaces.Cast<Workspace>()).Name);
            // A missing .cuix throws with this constructor. The overload that takes a group name,
            // used below, creates the file instead.
            Assert.Throws<FileNotFoundException>(() => new CustomizationSection(PathOf("missing.cuix")));
        }

        [Fact]
        public void RuntimeLoadReadsOnlyTheListedPartsAndCreatesAMissingFile()
        {
            var cs = new CustomizationSection();
            cs.MenuGroupName = "RUNTIME";
            var macro = new MenuMacro(new MacroGroup("User", cs.MenuGroup), "Arc", "^C^C_arc", "ID_Arc");
            new ToolbarButton(macro.ElementID, "Arc", new Toolbar("Draw", cs.MenuGroup), -1);
            cs.SaveAs(PathOf("runtime.cuix"));

            // Only the listed parts are read. Macros load, but the toolbar saved above stays
            // absent.
            var partial = new CustomizationSection(PathOf("runtime.cuix"), new[] { "Header.cui", "MenuGroup.cui" });
            Assert.Equal("^C^C_arc", partial.getMenuMacro("ID_Arc").macro.Command);
            Assert.Empty(partial.MenuGroup.Toolbars);
            // as in a new process, where no Header.cui has been read yet
            typeof(CustomizationSection).Assembly.GetType("EvnoTec.ZaldeLix.Customization.CUIParser").GetProperty("CurrentFileVersion").SetValue(null, null);
            // CurrentFileVersion is static on the parser and was just cleared. A load that reads
            // MenuGroup.cui without Header.cui must still work with it null.
            Assert.Equal("^C^C_arc", new CustomizationSection(PathOf("runtime.cuix"), new[] { "MenuGroup.cui" }).getMenuMacro("ID_Arc").macro.Command);

            // The file is created as soon as the section is constructed, before any Save.
            var created = new CustomizationSection(PathOf("fresh.cuix"), "FRESHGRP");
            Assert.True(File.Exists(PathOf("fresh.cuix")));
            Assert.Equal("FRESHGRP", created.MenuGroupName);
            new MenuMacro(new MacroGroup("User", created.MenuGroup), "Box", "^C^C_box", "ID_Box");
            Assert.True(created.Save());
            Assert.Equal("^C^C_box", new CustomizationSection(PathOf("fresh.cuix")).getMenuMacro("ID_Box").macro.Command);
        }

        [Fact]
        public void NewFileSavesAsCuixKeepsABackupAndTracksChanges()
        {
            var cs = new CustomizationSection();
            Assert.Null(cs.FileName);
            cs.MenuGroupName = "SAVER";
            var macro = new MenuMacro(new MacroGroup("User", cs.MenuGroup), "Move", "^C^C_move", "ID_Move");
            // Adding a macro alone marks the section modified.
            Assert.True(cs.IsModified);

            // A .cui name is saved as the .cuix beside it: "saver.cui" becomes "saver.cuix".
            Assert.True(cs.SaveAs(PathOf("saver.cui")));
            Assert.Equal(PathOf("saver.cuix"), cs.CUIFileName);
            Assert.False(cs.IsModified);

            // Editing a nested macro command must flip IsModified back to true.
            macro.macro.Command = "^C^C_copy";
            Assert.True(cs.IsModified);
            // Save(true) moves the previous content to a backup: "saver.cuix" gives
            // "saver.bak.cuix", which still holds "^C^C_move".
            Assert.True(cs.Save(true));
            Assert.False(cs.IsModified);

            Assert.Equal("^C^C_copy", new CustomizationSection(PathOf("saver.cuix")).getMenuMacro("ID_Move").macro.Command);
            Assert.Equal("^C^C_move", new CustomizationSection(PathOf("saver.bak.cuix")).getMenuMacro("ID_Move").macro.Command);
        }

        [Fact]
        public void AFileOfANewerFormatOpensReadOnlyAndIsNotOverwritten()
        {
            var cs = new CustomizationSection();
            cs.MenuGroupName = "NEWER";
            new MenuMacro(new MacroGroup("User", cs.MenuGroup), "Line", "^C^C_line", "ID_Line");
            cs.SaveAs(PathOf("newer.cuix"));
            // Rewrites the Header.cui part inside the package, raising MinorVersion from 6 to 7,
            // so the file claims a newer format.
            using (var package = System.IO.Packaging.Package.Open(PathOf("newer.cuix"), FileMode.Open))
            {
                var part = package.GetPart(new Uri("/Header.cui", UriKind.Relative));
                string header = new StreamReader(part.GetStream()).ReadToEnd();
                using (var writer = new StreamWriter(part.GetStream(FileMode.Create)))
                    writer.Write(header.Replace("MinorVersion=\"6\"", "MinorVersion=\"7\""));
            }
            // Bytes are taken before opening, to prove the refused Save leaves the file untouched.
            byte[] before = File.ReadAllBytes(PathOf("newer.cuix"));

            var newer = new CustomizationSection(PathOf("newer.cuix"));
            Assert.True(newer.ReadOnly);
            Assert.False(newer.Save());
            Assert.Equal(before, File.ReadAllBytes(PathOf("newer.cuix")));
            // SaveAs to another path still works for a read-only section.
            Assert.True(newer.SaveAs(PathOf("copy.cuix")));
            Assert.Equal("^C^C_line", new CustomizationSection(PathOf("copy.cuix")).getMenuMacro("ID_Line").macro.Command);
        }

        [Fact]
        public void SaveRemovesBrokenSubMenuReferencesAndReportsEmptyMenus()
        {
            var cs = new CustomizationSection();
            cs.MenuGroupName = "REPAIR";
            var macro = new MenuMacro(new MacroGroup("User", cs.MenuGroup), "Erase", "^C^C_erase", "ID_Erase");
            var top = new PopMenu("Edit", new StringCollection { "POP1" }, "ID_Edit", cs.MenuGroup);
            new PopMenuItem(macro, "Erase", top, -1);
            var sub = new PopMenu("More", new StringCollection(), "ID_More", cs.MenuGroup);
            new PopMenuRef(sub, top, -1);
            new PopMenu("Orphan", new StringCollection(), "ID_Orphan", cs.MenuGroup);
            new PopMenu("Empty", new StringCollection { "POP2" }, "ID_Empty", cs.MenuGroup);
            // Taking sub out of the group leaves top holding a PopMenuRef to a menu that is gone.
            // Saving must drop that ref, leaving only the Erase item.
            cs.MenuGroup.PopMenus.Remove(sub);

            // Save reports through Console.Out. It is restored in finally so a failing save does
            // not leave stdout redirected for later tests.
            var console = new StringWriter();
            TextWriter old = Console.Out;
            Console.SetOut(console);
            try { Assert.True(cs.SaveAs(PathOf("repair.cuix"))); }
            finally { Console.SetOut(old); }
            Assert.Single(top.PopMenuItems.Cast<PopMenuItemBase>());

            var reopened = new CustomizationSection(PathOf("repair.cuix"));
            PopMenu edit = reopened.MenuGroup.PopMenus.FindPopWithAlias("POP1");
            Assert.IsType<PopMenuItem>(Assert.Single(edit.PopMenuItems.Cast<PopMenuItemBase>()));
            // Orphan and Empty differ only in having an alias. The one without is deleted on save;
            // the one with POP2 is kept and reported as empty.
            Assert.Null(reopened.getPopMenu("ID_Orphan"));
            Assert.NotNull(reopened.getPopMenu("ID_Empty"));
            // The match is on the message keys, not on any translated text.
            Assert.Contains("IDS_CUI_EMPTY_TOPLEVEL_MENU_MSG", console.ToString());
            Assert.Contains("IDS_DeletingMenu", console.ToString());
        }

        [Fact]
        public void PartialFileMergesIntoEveryWorkspaceAndLeavesWithItsReferences()
        {
            var part = new CustomizationSection();
            part.MenuGroupName = "PART";
            var macro = new MenuMacro(new MacroGroup("User", part.MenuGroup), "Hatch", "^C^C_hatch", "ID_Hatch");
            new ToolbarButton(macro.ElementID, "Hatch", new Toolbar("Hatching", part.MenuGroup), -1);
            new PopMenuItem(macro, "Hatch", new PopMenu("Hatch", new StringCollection { "POP1" }, "ID_HatchMenu", part.MenuGroup), -1);
            // AddToWorkspace is what puts the tab into the workspaces when the partial is merged.
            var tab = new RibbonTabSource(part.MenuGroup.RibbonRoot) { Name = "Hatch", DefaultDisplay = DefaultDisplay.AddToWorkspace };
            part.MenuGroup.RibbonRoot.RibbonTabSources.Add(tab);
            part.SaveAs(PathOf("part.cuix"));

            var main = new CustomizationSection();
            main.MenuGroupName = "MAIN";
            new Workspace(main, "One");
            new Workspace(main, "Two");
            main.SaveAs(PathOf("main.cuix"));
            Assert.True(main.AddPartialMenu(PathOf("part.cuix")));
            // Every workspace, not only the current one, gets exactly one toolbar, pop menu and
            // tab reference tagged with the partial's group.
            foreach (Workspace ws in main.Workspaces)
            {
                Assert.Equal("PART", Assert.Single(ws.WorkspaceToolbars.Cast<WorkspaceToolbar>()).MenuGroup);
                Assert.Equal("PART", Assert.Single(ws.WorkspacePopMenus.Cast<WorkspacePopMenu>()).MenuGroup);
                Assert.Equal(tab.ElementID, Assert.Single(ws.WorkspaceRibbonRoot.WorkspaceTabs.Cast<WSRibbonTabSourceReference>()).TabId);
            }
            Assert.True(main.Save());

            var reopened = new CustomizationSection(PathOf("main.cuix"));
            Assert.Equal(PathOf("part.cuix"), Assert.Single(reopened.PartialCuiFiles.Cast<string>()));
            Assert.Equal("PART", reopened.Workspaces[1].WorkspaceRibbonRoot.WorkspaceTabs[0].MenuGroup);
            // The new path comes first and the old one second. part2.cuix never exists; only the
            // recorded path changes.
            Assert.True(reopened.ReplacePartialMenuName(PathOf("part2.cuix"), PathOf("part.cuix")));
            Assert.True(reopened.Save());
            Assert.Equal(PathOf("part2.cuix"), Assert.Single(new CustomizationSection(PathOf("main.cuix")).PartialCuiFiles.Cast<string>()));

            // This uses the in-memory main, which still lists part.cuix. Removal must also take
            // back every workspace reference the merge added.
            Assert.True(main.RemovePartialMenu(PathOf("part.cuix"), "PART"));
            Assert.Null(main.getPartialCUI("PART"));
            Assert.All(main.Workspaces.Cast<Workspace>(), ws => Assert.Equal(0,
                ws.WorkspaceToolbars.Count + ws.WorkspacePopMenus.Count + ws.WorkspaceRibbonRoot.WorkspaceTabs.Count));
            Assert.True(main.Save());
            var removed = new CustomizationSection(PathOf("main.cuix"));
            Assert.Empty(removed.PartialCuiFiles);
            Assert.Empty(removed.Workspaces[0].WorkspaceToolbars.Cast<WorkspaceToolbar>());
        }

        [Fact]
        public void RenamingTheMenuGroupUpdatesCommandsAndWorkspaceReferences()
        {
            var main = new CustomizationSection();
            main.MenuGroupName = "OLD";
            // The group name is embedded in the command text; renaming the group must rewrite
            // "OLD" to "NEW" here.
            var macro = new MenuMacro(new MacroGroup("User", main.MenuGroup), "Menu", "^C^C$M=OLD.POP1", "ID_Menu");
            var ws = new Workspace(main, "Main");
            new WorkspaceToolbar(ws, new Toolbar("Tools", main.MenuGroup));

            var part = new CustomizationSection();
            part.MenuGroupName = "PARTOLD";
            var tab = new RibbonTabSource(part.MenuGroup.RibbonRoot) { Name = "Extra" };
            part.MenuGroup.RibbonRoot.RibbonTabSources.Add(tab);
            part.SaveAs(PathOf("partold.cuix"));
            // The partial is added as an object, so its later rename is seen through
            // getPartialCUI.
            main.AddPartialMenu(part);
            main.CreateWSTab(ws, tab, "PARTOLD", null);

            // Both renames happen after the references exist, and each reference must follow its
            // own group.
            main.MenuGroupName = "NEW";
            part.MenuGroupName = "PARTNEW";

            Assert.Equal("^C^C$M=NEW.POP1", macro.macro.Command);
            Assert.Equal("NEW", Assert.Single(ws.WorkspaceToolbars.Cast<WorkspaceToolbar>()).MenuGroup);
            Assert.Equal("PARTNEW", Assert.Single(ws.WorkspaceRibbonRoot.WorkspaceTabs.Cast<WSRibbonTabSourceReference>()).MenuGroup);
            Assert.Same(part, main.getPartialCUI("PARTNEW"));
            Assert.True(main.SaveAs(PathOf("renamed.cuix")));
            var reopened = new CustomizationSection(PathOf("renamed.cuix"));
            Assert.Equal("NEW", reopened.MenuGroupName);
            Assert.Equal("^C^C$M=NEW.POP1", reopened.getMenuMacro("ID_Menu").macro.Command);
        }
    }
}
