/*
 * Round-trips customization sections through disk: each test builds or writes a file, opens it
 * with the CustomizationSection constructor that takes a path, and checks what was read back.
 * Unlike the hosted tests, this class sets no host services and keeps its own temporary folder.
 * The constructor creates the folder and Dispose deletes it with everything in it. xUnit builds a
 * new instance for each test, so each test gets a fresh folder.
 */
using System;
using System.IO;
using System.Linq;
using EvnoTec.ZaldeLix.Customization;
using Xunit;

namespace EvnoTec.Tests
{
    public class CustomizationFileTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "evnotec-" + Guid.NewGuid().ToString("N"));

        public CustomizationFileTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void NewFileWithMacroAndToolbarSavesAsCuixAndOpensAgain()
        {
            var cs = new CustomizationSection();
            cs.MenuGroupName = "TESTGRP";
            var macro = new MenuMacro(new MacroGroup("User", cs.MenuGroup), "Draw line", "^C^C_line", "ID_DrawLine");
            // The button is never added by hand: the test relies on this constructor placing it in
            // the new toolbar, which must hold exactly this one item after reopening.
            new ToolbarButton(macro.ElementID, "Line", new Toolbar("Drawing", cs.MenuGroup), -1);

            string path = Path.Combine(dir, "new.cuix");
            Assert.True(cs.SaveAs(path));

            var reopened = new CustomizationSection(path);
            Assert.Equal("TESTGRP", reopened.MenuGroupName);
            Assert.Equal("^C^C_line", reopened.getMenuMacro("ID_DrawLine").macro.Command);
            Toolbar toolbar = reopened.MenuGroup.Toolbars.FindToolbarWithName("Drawing");
            // The items are cast to their base type first, so Single checks the count and IsType
            // then checks the concrete kind.
            var button = Assert.IsType<ToolbarButton>(Assert.Single(toolbar.ToolbarItems.Cast<ToolbarItemBase>()));
            Assert.Equal("Line", button.Name);
            Assert.Equal("ID_DrawLine", button.MacroID);
        }

        [Fact]
        public void OpensACuiWithAMacroAndAPopMenu()
        {
            string path = Path.Combine(dir, "small.cui");
            File.WriteAllText(path,
                "<CustSection><FileVersion MajorVersion=\"0\" MinorVersion=\"6\" IncrementalVersion=\"1\" UserVersion=\"1\" />" +
                "<MenuGroup Name=\"SMALL\"><MacroGroup Name=\"User\" Citizen=\"A\"><MenuMacro UID=\"MM_1\"><Macro type=\"Any\">" +
                "<Name xlate=\"true\">Circle</Name><Command>^C^C_circle</Command></Macro></MenuMacro></MacroGroup>" +
                "<MenuRoot><PopMenuRoot><PopMenu UID=\"PM_1\"><Alias>POP1</Alias><Name xlate=\"true\">Draw</Name>" +
                "<PopMenuItem UID=\"PMI_1\"><NameRef xlate=\"true\">Circle</NameRef><MenuItem><MacroRef MenuMacroID=\"MM_1\" /></MenuItem></PopMenuItem>" +
                "</PopMenu></PopMenuRoot></MenuRoot></MenuGroup></CustSection>");

            var cs = new CustomizationSection(path);

            // CUIParseError may be null when nothing was recorded, so null counts as no errors.
            Assert.Empty(cs.CUIParseError ?? new System.Collections.Generic.List<string>());
            Assert.Equal("SMALL", cs.MenuGroupName);
            Assert.Equal("^C^C_circle", cs.getMenuMacro("MM_1").macro.Command);
            PopMenu pop = cs.MenuGroup.PopMenus.FindPopWithAlias("POP1");
            Assert.Equal("Draw", pop.Name);
            var item = Assert.IsType<PopMenuItem>(Assert.Single(pop.PopMenuItems.Cast<PopMenuItemBase>()));
            Assert.Equal("MM_1", item.MacroID);
            // The item's macro reference must be the very object the section's lookup returns, not
            // an equal copy.
            Assert.Same(cs.getMenuMacro("MM_1"), item.MenuMacroReference);
        }

        [Fact]
        public void ACuixThatIsNotAPackageOpensAsAnEmptySection()
        {
            string path = Path.Combine(dir, "broken.cuix");
            File.WriteAllText(path, "this is not a zip file");

            var cs = new CustomizationSection(path);

            // A .cuix that does not open as a package does not throw; the section comes back
            // empty, with its menu group named after the file, so "broken.cuix" gives "BROKEN".
            Assert.Equal("BROKEN", cs.MenuGroupName);
            Assert.Empty(cs.MenuGroup.MacroGroups);
            Assert.Empty(cs.MenuGroup.PopMenus);
        }
    }
}
