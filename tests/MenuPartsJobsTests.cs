/*
 * Checks that the less common parts of a menu group survive saving to a .cuix and opening it
 * again. Each test builds content either through constructors, which register the new part with
 * the menu group passed in, or through a collection's Clone. It then saves and reads the file back
 * through a fresh CustomizationSection, so the checks cover what was written and not the objects
 * in memory. HostedTest supplies the host services and a folder for each test before any of this
 * runs.
 */
using System.IO;
using System.Linq;
using EvnoTec.ZaldeLix.Customization;
using Xunit;

namespace EvnoTec.Tests
{
    public class MenuPartsJobsTests : HostedTest
    {
        [Fact]
        public void AcceleratorsAndTemporaryOverridesAreKeptInTheFile()
        {
            // The override keys come through the reader: the key-text setters need user32 and KeyInterop.
            string cui = PathOf("keys.cui");
            File.WriteAllText(cui,
                "<CustSection><FileVersion MajorVersion=\"0\" MinorVersion=\"6\" IncrementalVersion=\"1\" UserVersion=\"1\" />" +
                "<MenuGroup Name=\"KEYS\"><MacroGroup Name=\"User\"><MenuMacro UID=\"MM_DN\"><Macro type=\"Overrides\"><Name>Ortho on</Name><Command>^P'_.ortho 1</Command></Macro></MenuMacro>" +
                "<MenuMacro UID=\"MM_UP\"><Macro type=\"Overrides\"><Name>Ortho off</Name><Command>^P'_.ortho 0</Command></Macro></MenuMacro></MacroGroup>" +
                "<MenuRoot><OverrideRoot><Override UID=\"OVR_1\"><Key Code=\"0x2A\" /><Name>Ortho</Name>" +
                "<OverrideItem KeyState=\"Down\"><MenuItem><MacroRef MenuMacroID=\"MM_DN\" /></MenuItem></OverrideItem>" +
                "<OverrideItem KeyState=\"Up\"><MenuItem><MacroRef MenuMacroID=\"MM_UP\" /></MenuItem></OverrideItem></Override></OverrideRoot></MenuRoot></MenuGroup></CustSection>");
            var cs = new CustomizationSection(cui);
            MenuGroup mg = cs.MenuGroup;
            // The accelerator and snap macros go into a separate macro group, so the macros parsed
            // from the file stay as they were.
            var keys = new MacroGroup("Keys", mg);
            // The accelerator registers itself with mg; the file brought none, so exactly one must
            // be there after reopening.
            new MenuAccelerator(new MenuMacro(keys, "Copy", "^C^C_copyclip", "ID_Copy"), "CTRL+K", mg);
            // No key is given, so after reopening this override can only be found by its default
            // name "TemporaryOverride1", and its shortcut key is empty.
            new TemporaryOverride(mg, new MenuMacro(keys, "Snap on", "^P'_.snap 1", "ID_SnapOn"), new MenuMacro(keys, "Snap off", "^P'_.snap 0", "ID_SnapOff"));
            // Clone with null as the second argument returns a copy already placed in the
            // collection. Renaming the copy keeps the two names distinct, so each can be found by
            // name after saving.
            mg.TemporaryOverrides.Clone(mg.TemporaryOverrides.FindTemporaryOverrideWithName("Ortho"), null).Name = "Ortho copy";

            // Saving the opened .cui under a .cuix name and reopening it sends both the in-memory
            // additions and the parsed overrides through the package writer and reader.
            Assert.True(cs.SaveAs(PathOf("keys.cuix")));
            mg = new CustomizationSection(PathOf("keys.cuix")).MenuGroup;

            MenuAccelerator acc = Assert.Single(mg.Accelerators.Cast<MenuAccelerator>());
            Assert.Equal(("CTRL+K", "Copy", "^C^C_copyclip"), (acc.ShortcutKey(), acc.ShortcutName(), acc.MenuMacroReference.macro.Command));
            TemporaryOverride ortho = mg.TemporaryOverrides.FindTemporaryOverrideWithName("Ortho");
            // The key code read from the XML must come back as the text "SHIFT" and as the left
            // shift key.
            Assert.Equal("SHIFT", ortho.OverrideShortcutKey);
            Assert.True(ortho.IsLeftShiftKey());
            Assert.Equal("^P'_.ortho 0", ortho.UpOverride.MenuMacroReference.macro.Command);
            TemporaryOverride orthoCopy = mg.TemporaryOverrides.FindTemporaryOverrideWithName("Ortho copy");
            // The clone carries both the key and the down macro of its source.
            Assert.True(orthoCopy.IsShiftKey());
            Assert.Equal("^P'_.ortho 1", orthoCopy.DownOverride.MenuMacroReference.macro.Command);
            // Removing the copy must leave the original in place as the same instance, even though
            // both point at the same macros.
            mg.TemporaryOverrides.Remove(orthoCopy);
            Assert.Same(ortho, mg.TemporaryOverrides.FindTemporaryOverrideWithName("Ortho"));
            TemporaryOverride snap = mg.TemporaryOverrides.FindTemporaryOverrideWithName("TemporaryOverride1");
            // An override created without a key reports an empty string, not null.
            Assert.Equal("", snap.ShortcutKey());
            Assert.Equal("^P'_.snap 1", snap.DownOverride.MenuMacroReference.macro.Command);
            Assert.Equal("^P'_.snap 0", snap.UpOverride.MenuMacroReference.macro.Command);
        }

        [Fact]
        public void MacroCitizenshipFollowsItsMacroGroup()
        {
            string cui = PathOf("citizens.cui");
            File.WriteAllText(cui,
                "<CustSection><FileVersion MajorVersion=\"0\" MinorVersion=\"6\" IncrementalVersion=\"1\" UserVersion=\"1\" /><MenuGroup Name=\"CIT\">" +
                "<MacroGroup Name=\"Locked\" Citizen=\"A\"><MenuMacro UID=\"MM_A\"><Macro type=\"Any\"><Name>A</Name><Command>^C^C_line</Command></Macro></MenuMacro></MacroGroup>" +
                "<MacroGroup Name=\"Build\" Citizen=\"Z\"><MenuMacro UID=\"MM_Z\"><Macro type=\"Any\"><Name>Z</Name><Command>^C^C_arc</Command></Macro></MenuMacro></MacroGroup>" +
                "</MenuGroup></CustSection>");
            // Converting the .cui to a .cuix and opening that copy makes citizenship pass through
            // the package format, not only through the XML reader.
            Assert.True(new CustomizationSection(cui).SaveAs(PathOf("citizens.cuix")));
            var cs = new CustomizationSection(PathOf("citizens.cuix"));

            MenuMacro a = cs.getMenuMacro("MM_A"), z = cs.getMenuMacro("MM_Z");
            // Citizenship follows the macro group. As the next four checks expect, "A" makes a
            // macro citizen A only, while "Z" makes it both Z and A.
            Assert.True(a.isCitizenA());
            Assert.False(a.isCitizenZ());
            Assert.True(z.isCitizenA());
            Assert.True(z.isCitizenZ());
            // A macro in a group with no citizen mark is not citizen A.
            Assert.False(new MenuMacro(new MacroGroup("User", cs.MenuGroup), "U", "^C^C_u", "ID_U").isCitizenA());
            // A second section named OTHER gives a separate collection to clone the groups into.
            MacroGroupCollection groups = new CustomizationSection { MenuGroupName = "OTHER" }.MenuGroup.MacroGroups;
            // Cloning into another section keeps each group's class: Locked stays A and not Z, and
            // Build stays Z.
            MacroGroup locked = groups.Clone(cs.MenuGroup.FindMacroGroup("Locked")), build = groups.Clone(cs.MenuGroup.FindMacroGroup("Build"));
            Assert.Equal((true, false, true), (locked.IsClassA(), locked.IsClassZ(), build.IsClassZ()));
        }

        [Fact]
        public void DoubleClickActionsAreKeptInTheFileAndCopiedWithTheirMacro()
        {
            var cs = new CustomizationSection { MenuGroupName = "DBL" };
            var edit = new MenuMacro(new MacroGroup("User", cs.MenuGroup), "Edit text", "^C^C_textedit", "ID_TextEdit");
            // The DXF name is passed in lower case, yet the event below reports the old one as
            // "TEXT", so the action stores it upper-cased.
            var action = new DoubleClickAction(cs.MenuGroup, "Text", "Edits text", "text", edit);
            string oldName = null;
            // The handler is attached before the rename, so it sees the change from "text" to
            // "mtext".
            cs.MenuGroup.DoubleClickDxfNameChanged += (sender, e) => oldName = e.OldDoubleClickDxfName;
            action.DxfName = "mtext";
            Assert.Equal("TEXT", oldName);

            Assert.True(cs.SaveAs(PathOf("dbl.cuix")));
            var other = new CustomizationSection { MenuGroupName = "OTHER" };
            // The action comes from the reopened file and is cloned into a section that has no
            // macros of its own. The later check on the command shows that the referenced macro
            // travels with the clone.
            DoubleClickAction copy = other.MenuGroup.DoubleClickActions.Clone(
                new CustomizationSection(PathOf("dbl.cuix")).MenuGroup.DoubleClickActions[0], null);
            Assert.True(other.SaveAs(PathOf("other.cuix")));
            copy = new CustomizationSection(PathOf("other.cuix")).MenuGroup.DoubleClickActions[0];

            Assert.Equal("Text", copy.Name);
            Assert.Equal("Edits text", copy.Description);
            Assert.Equal("MTEXT", copy.DxfName);
            Assert.Equal("^C^C_textedit", copy.DoubleClickCmd.MenuMacroReference.macro.Command);
        }

        [Fact]
        public void QuickPropertiesAndRolloverTooltipsAreKeptInTheFile()
        {
            var cs = new CustomizationSection { MenuGroupName = "QP" };
            // Saving first gives the section a file path, which the plain Save further down then
            // writes to.
            Assert.True(cs.SaveAs(PathOf("qp.cuix")));
            var line = new ObjectType { ClassName = "AcDbLine", DisplayName = "Line" };
            cs.MenuGroup.QuickPropertiesObjectTypes.Add(line);
            line.PropCollection.Add(new ObjectProperty { Name = "Layer", dispid = 1 });
            // This property has state 0. After the round trip the collection holds only Layer and
            // Geometry, so the test expects it to be left out.
            line.PropCollection.Add(new ObjectProperty { Name = "Hidden", state = 0 });
            // Categories sit in the same collection as plain properties, in insertion order, and
            // hold their own property list.
            var geometry = new ObjectPropertyCategory { Name = "Geometry", categoryId = 3 };
            line.PropCollection.Add(geometry);
            geometry.PropertyList.Add(new ObjectProperty { Name = "Length", guid = "{1A2B}", compareByGuid = true });
            // IsEntityType is set false only here; the line type never sets it and reads back as
            // true.
            var circle = new ObjectType { ClassName = "AcDbCircle", DisplayName = "Circle", IsEntityType = false };
            cs.MenuGroup.RolloverTooltipObjectTypes.Add(circle);
            circle.PropCollection.Add(new ObjectProperty { Name = "Radius", dispid = 7 });

            Assert.True(cs.Save());
            MenuGroup mg = new CustomizationSection(PathOf("qp.cuix")).MenuGroup;

            var type = (ObjectType)Assert.Single(mg.QuickPropertiesObjectTypes);
            Assert.Equal(("AcDbLine", "Line", true), (type.ClassName, type.DisplayName, type.IsEntityType));
            Assert.Equal(2, type.PropCollection.Count);
            var layer = Assert.IsType<ObjectProperty>(type.PropCollection[0]);
            // compareByGuid was never set for Layer and must read back as false.
            Assert.Equal(("Layer", 1, false), (layer.Name, layer.dispid, layer.compareByGuid));
            var category = Assert.IsType<ObjectPropertyCategory>(type.PropCollection[1]);
            Assert.Equal(("Geometry", 3), (category.Name, category.categoryId));
            var length = Assert.IsType<ObjectProperty>(Assert.Single(category.PropertyList));
            Assert.Equal(("Length", "{1A2B}", true), (length.Name, length.guid, length.compareByGuid));
            var tip = (ObjectType)Assert.Single(mg.RolloverTooltipObjectTypes);
            // IsTooltip is never set; the test expects it to be true for types read from the
            // rollover tooltip collection.
            Assert.Equal(("AcDbCircle", false, true), (tip.ClassName, tip.IsEntityType, tip.IsTooltip));
            Assert.Equal(7, ((ObjectProperty)Assert.Single(tip.PropCollection)).dispid);
        }

        [Fact]
        public void QuickAccessToolbarsAreKeptInTheFileAndCloned()
        {
            var cs = new CustomizationSection { MenuGroupName = "QAT" };
            var save = new MenuMacro(new MacroGroup("User", cs.MenuGroup), "Save", "^C^C_qsave", "ID_QSave");
            // The constructor names the toolbar and registers it at once, which is why that name
            // is no longer free.
            var qat = new QuickAccessToolbar(cs.MenuGroup) { Description = "Mine" };
            Assert.False(cs.MenuGroup.QuickAccessToolbars.IsNameFree(qat.Name));
            qat.RibbonItems.Add(new RibbonCommandButton(qat) { MacroID = save.ElementID, Text = "Save" });
            qat.RibbonItems.Add(new QuickAccessToolbarStandardItem(qat) { Id = "ZcQATUndo" });
            // Clone with null returns a copy already in the collection, so two toolbars are saved.
            QuickAccessToolbar copy = cs.MenuGroup.QuickAccessToolbars.Clone(qat, null);
            copy.Name = "Copy";
            // The alias is set bare as "COPY_QAT"; the lookup below expects it back as
            // "QAT.COPY_QAT" in the menu group named QAT.
            copy.Aliases[0] = "COPY_QAT";

            Assert.True(cs.SaveAs(PathOf("qat.cuix")));
            var reopened = new CustomizationSection(PathOf("qat.cuix"));
            QuickAccessToolbarCollection qats = reopened.MenuGroup.QuickAccessToolbars;

            Assert.Equal(2, qats.Count);
            QuickAccessToolbar first = qats.FindToolbarWithAlias(qat.Aliases[0]);
            Assert.Same(first, reopened.getQuickAccessToolbar(qat.ElementID));
            Assert.Equal((qat.Name, "Mine"), (first.Name, first.Description));
            QuickAccessToolbar second = qats.FindToolbarWithAlias("QAT.COPY_QAT");
            Assert.Same(second, qats.FindToolbarWithName("Copy"));
            // The copy receives its own element ID rather than sharing its source's.
            Assert.NotEqual(first.ElementID, second.ElementID);
            // Both toolbars must keep a button that resolves to the one shared save macro, plus
            // the standard undo item by its Id.
            foreach (QuickAccessToolbar t in new[] { first, second })
            {
                var button = Assert.IsType<RibbonCommandButton>(t.RibbonItems[0]);
                Assert.Equal("^C^C_qsave", reopened.getMenuMacro(button.MacroID).macro.Command);
                Assert.Equal("ZcQATUndo", Assert.IsType<QuickAccessToolbarStandardItem>(t.RibbonItems[1]).Id);
            }
            // rename is passed by ref, so the call may change it.
            var rename = ContainerCloneAction.Rename;
            QuickAccessToolbar renamed = qats.CloneQuickAccessToolbar(first, null, ref rename);
            // After a rename clone the copy has exactly one alias: its name with spaces turned
            // into underscores, so a name "A B" would give "A_B".
            Assert.Equal(renamed.Name.Replace(" ", "_"), Assert.Single(renamed.Aliases.Cast<string>()));
        }

        [Fact]
        public void LegacyMenusButtonsAndDashboardPanelsAreKeptInTheFile()
        {
            // An empty section is saved and reopened first, so the final Save writes back to that
            // same path.
            Assert.True(new CustomizationSection { MenuGroupName = "OLD" }.SaveAs(PathOf("old.cuix")));
            var cs = new CustomizationSection(PathOf("old.cuix"));
            MenuGroup mg = cs.MenuGroup;
            var line = new MenuMacro(new MacroGroup("User", mg), "Line", "^C^C_line", "ID_Line");
            // 3 is the start line and "S_DRAW" the alias; both are checked after reopening.
            var screen = new ScreenMenu(mg, "Draw", null, new System.Collections.Specialized.StringCollection { "S_DRAW" }, 3, false);
            new ScreenMenuItem(screen, line);
            // An item without a macro is stored as a blank line, so the items read back as not
            // blank, then blank.
            new ScreenMenuItem(screen);
            // NumLines is changed twice; the later checks expect the two items and their order to
            // come through unchanged.
            screen.NumLines = 4;
            screen.NumLines = 2;
            // The slide item takes its name "Line" from the macro and stores the slide name and
            // library beside it.
            new ImageMenuItem(new ImageMenu(mg, "Hatches"), line, "ansi31", "acad");
            new TabletMenuItem(new TabletMenu(mg, null, 4, 5), line);
            // AUX groups land in MouseButtons and BUTTONS groups in DigitizerButtons; each is then
            // found as group number 1.
            new ButtonItem(new ButtonGroup(mg, null, BUTTONPREFIX.AUX), line);
            new ButtonItem(new ButtonGroup(mg, null, BUTTONPREFIX.BUTTONS), line);
            var tools = new ToolPanel("Draw tools", mg);
            new ToolbarButton(line.ElementID, "Line", tools, -1);
            // The panel refers to the tool panel in its upper position. After reopening, that
            // reference must be the very tool panel found under the alias "Draw tools".
            new ToolPanelRef(tools, new Panel("Draw", mg.DashboardPanelSet), PanelPosition.Upper);
            Assert.True(cs.Save());
            mg = new CustomizationSection(PathOf("old.cuix")).MenuGroup;

            ScreenMenu s = Assert.Single(mg.ScreenMenus.Cast<ScreenMenu>());
            Assert.Equal(("Draw", "S_DRAW", 3), (s.Name, s.Aliases[0], s.StartLine));
            Assert.Equal(new[] { false, true }, s.ScreenMenuItems.Cast<ScreenMenuItem>().Select(i => i.BlankLine));
            Assert.Equal("^C^C_line", s.ScreenMenuItems[0].MenuMacroReference.macro.Command);
            ImageMenuItem slide = Assert.Single(Assert.Single(mg.ImageMenus.Cast<ImageMenu>()).ImageMenuItems.Cast<ImageMenuItem>());
            Assert.Equal(("Line", "ansi31", "acad", "ID_Line"), (slide.Name, slide.SlideName, slide.SlideLibrary, slide.MacroID));
            TabletMenu tablet = Assert.Single(mg.TabletMenus.Cast<TabletMenu>());
            Assert.Equal((4, 5, "ID_Line"), (tablet.Rows, tablet.Columns, tablet.TabletMenuItems[0].MacroID));
            Assert.Equal("ID_Line", Assert.Single(mg.MouseButtons.GetGroupByNumber(1).ButtonItems.Cast<ButtonItem>()).MacroID);
            Assert.Equal("ID_Line", Assert.Single(mg.DigitizerButtons.GetGroupByNumber(1).ButtonItems.Cast<ButtonItem>()).MacroID);
            Panel panel = Assert.Single(mg.DashboardPanelSet.Panels.Cast<Panel>());
            Assert.Equal("Draw", panel.Name);
            Assert.Same(mg.ToolPanels.FindToolPanelWithAlias("Draw tools"), panel.UpperToolPanel);
            Assert.Equal("ID_Line", ((ToolbarButton)panel.UpperToolPanel.ToolbarItems[0]).MacroID);
        }
    }
}
