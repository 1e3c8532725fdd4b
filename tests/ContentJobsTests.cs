/*
 * Round-trip tests of the customization API. Each test builds a CustomizationSection in memory
 * under its own menu group name, adds macros, menus, toolbars, images or Lisp file names, and
 * checks lookups by ID, name, alias or command. Most tests then save with SaveAs to a path from
 * PathOf and reopen that file through the path constructor, so names, references, aliases and
 * pixels are checked after a real write and read. The clone tests copy elements into a second
 * section and check that group names inside macro commands are rewritten, and that Check, Rename
 * and Replace behave differently. Each test builds its own sections and files, so no test depends
 * on another.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using EvnoTec.ZaldeLix.Customization;
using Xunit;

namespace EvnoTec.Tests
{
    public class ContentJobsTests : HostedTest
    {
        [Fact]
        public void MacrosAreCreatedFoundAndClonedIntoAnotherFile()
        {
            var src = new CustomizationSection { MenuGroupName = "SRC" };
            MenuMacro first = src.CreateNewMenuMacro();
            MenuMacro second = src.CreateNewMenuMacro();
            // Each CreateNewMenuMacro call must yield a fresh name, or two new macros would clash.
            Assert.NotEqual(first.macro.Name, second.macro.Name);
            // The command names the SRC group in SRC.POP1, which the clone below must rewrite.
            var open = new MenuMacro(src.MenuGroup.FindMacroGroup("User"), "Open", "^C^C$P0=SRC.POP1 $p0=*", "ID_Open");
            var button = new ToolbarButton(open.ElementID, null, new Toolbar("Files", src.MenuGroup), -1);

            Assert.Same(open, src.FindMenuMacro("ID_Open"));
            // The lookup ignores case: this lowercase text still finds the command
            // ^C^C$P0=SRC.POP1 $p0=*.
            Assert.Same(open, src.FindSimilarMenuMacroByCommand("^c^c$p0=src.pop1 $p0=*"));
            Assert.Same(button, Assert.Single(src.getListRefMacro("ID_Open").Cast<object>()));

            var dst = new CustomizationSection { MenuGroupName = "DST" };
            // The clone in DST keeps the element ID and turns SRC.POP1 into DST.POP1, leaving the
            // rest of the command unchanged.
            MenuMacro clone = dst.CloneMenuMacro(open, true);
            Assert.Same(clone, dst.FindMenuMacro("ID_Open"));
            Assert.Equal("^C^C$P0=DST.POP1 $p0=*", clone.macro.Command);
            // A second clone of the same macro returns the first copy instead of adding a
            // duplicate.
            Assert.Same(dst.CloneMenuMacro(first, true), dst.CloneMenuMacro(first, true));
        }

        [Fact]
        public void PullDownAndShortcutMenusAreSavedAndReadBack()
        {
            var cs = new CustomizationSection { MenuGroupName = "MENUS" };
            var macro = new MenuMacro(new MacroGroup("User", cs.MenuGroup), "Circle", "^C^C_circle", "ID_Circle");
            // Pull-down menus get POP1 and POP2 in creation order, the shortcut menu gets POP500,
            // and CreatePopMenu(false) gives a submenu with no alias.
            PopMenu draw = cs.CreatePopMenu(true);
            PopMenu second = cs.CreatePopMenu(true);
            PopMenu shortcut = cs.CreateShortcutMenu();
            PopMenu sub = cs.CreatePopMenu(false);
            // Position -1 appends, so draw ends up holding the named item, a separator (no macro)
            // and the reference to sub, in that order.
            new PopMenuItem(macro, null, sub, -1);
            new PopMenuItem(macro, "&Round", draw, -1);
            new PopMenuItem(null, null, draw, -1);
            new PopMenuRef(sub, draw, -1);
            new PopMenuItem(macro, null, second, -1);
            new PopMenuItem(macro, null, shortcut, -1);
            Assert.Equal(new[] { "POP1", "POP2", "POP500" }, new[] { draw.PopAlias, second.PopAlias, shortcut.ShortcutAlias });
            Assert.Empty(sub.Aliases);

            Assert.True(cs.SaveAs(PathOf("menus.cuix")));
            var back = new CustomizationSection(PathOf("menus.cuix"));

            PopMenu pop = back.MenuGroup.PopMenus.FindPopWithAlias("POP1");
            Assert.Equal(draw.Name, pop.Name);
            Assert.True(back.MenuGroup.PopMenus.FindPopWithAlias("POP500").IsShortcut);
            var items = pop.PopMenuItems.Cast<PopMenuItemBase>().ToArray();
            Assert.Equal(3, items.Length);
            Assert.Equal("&Round", ((PopMenuItem)items[0]).Name);
            // The reopened item points at the reopened file's macro object, not at the one built
            // above.
            Assert.Same(back.FindMenuMacro("ID_Circle"), ((PopMenuItem)items[0]).MenuMacroReference);
            Assert.True(((PopMenuItem)items[1]).IsSeparator);
            // The item in sub had no name of its own, so it reads back with the macro's name,
            // Circle.
            Assert.Equal("Circle", ((PopMenuItem)back.getPopMenu(((PopMenuRef)items[2]).MenuReference).PopMenuItems[0]).Name);
        }

        [Fact]
        public void ToolbarsWithButtonsAndFlyoutsAreFoundAndClonedIntoAnotherFile()
        {
            var cs = new CustomizationSection { MenuGroupName = "TB" };
            var macro = new MenuMacro(new MacroGroup("User", cs.MenuGroup), "Line", "^C^C_line", "ID_Line");
            var draw = new Toolbar("Draw", cs.MenuGroup);
            draw.Aliases.Add("TB_Draw");
            var more = new Toolbar("More Draw", cs.MenuGroup);
            more.Aliases.Add("TB_More");
            new ToolbarButton(macro.ElementID, null, more, -1);
            new ToolbarButton(macro.ElementID, "Line", draw, -1);
            // The flyout names group TB and alias TB_More, so it points at the more toolbar.
            new ToolbarFlyout("More", "more tools", "TB", "TB_More", draw, -1);

            ToolbarCollection toolbars = cs.MenuGroup.Toolbars;
            // Name lookup ignores case, and alias lookup accepts the group-qualified form
            // TB.TB_More.
            Assert.Same(draw, toolbars.FindToolbarWithName("draw"));
            Assert.Same(more, toolbars.FindToolbarWithAlias("TB.TB_More"));
            Assert.False(toolbars.IsNameFree("More Draw"));
            Assert.True(toolbars.IsNameFree("Modify"));

            var other = new CustomizationSection { MenuGroupName = "OTHER" };
            var action = ContainerCloneAction.Check;
            // Check succeeds because OTHER has no Draw toolbar yet, and the copy keeps the alias
            // TB_Draw.
            Toolbar copy = other.MenuGroup.Toolbars.Clone(draw, null, ref action);
            Assert.Same(copy, other.MenuGroup.Toolbars.FindToolbarWithAlias("TB_Draw"));
            var items = copy.ToolbarItems.Cast<ToolbarItemBase>().ToArray();
            Assert.Equal("^C^C_line", other.FindMenuMacro(((ToolbarButton)items[0]).MacroID).macro.Command);
            Assert.Equal("More", Assert.IsType<ToolbarFlyout>(items[1]).FlyoutName);
            // Cloning Draw also brings over More Draw, the flyout's target, together with its
            // button, so both toolbars reference ID_Line in OTHER.
            Assert.Equal(new[] { "Draw", "More Draw" }, other.getListRefMacro("ID_Line").Cast<ToolbarButton>().Select(b => b.Parent.Name));

            Assert.True(other.SaveAs(PathOf("other.cuix")));
            var back = new CustomizationSection(PathOf("other.cuix"));
            var flyBack = (ToolbarFlyout)back.MenuGroup.Toolbars.FindToolbarWithName("Draw").ToolbarItems[1];
            // After reopening, the flyout's unqualified alias finds the copied toolbar, and its
            // unnamed button reads back as the macro name Line.
            Toolbar target = back.MenuGroup.Toolbars.FindToolbarWithAlias(flyBack.UnqualifiedAlias);
            Assert.Equal("More Draw", target.Name);
            Assert.Equal("Line", ((ToolbarButton)target.ToolbarItems[0]).Name);
        }

        [Fact]
        public void ImagesAddedToThePackageComeBackAfterReopening()
        {
            string file = PathOf("circle.bmp");
            using (var bmp = new Bitmap(16, 16))
            {
                // A single red pixel in a lossless BMP lets the round trip be checked pixel for
                // pixel.
                bmp.SetPixel(3, 4, Color.Red);
                bmp.Save(file, ImageFormat.Bmp);
            }
            var cs = new CustomizationSection { MenuGroupName = "IMG" };
            var macro = new MenuMacro(new MacroGroup("User", cs.MenuGroup), "Circle", "^C^C_circle", "ID_Circle");
            // The image is stored under its bare file name, and setting SmallImage to the full
            // path likewise keeps only circle.bmp.
            Assert.Equal("circle.bmp", cs.addLooseImage(file));
            macro.macro.SmallImage = file;
            Assert.Equal("circle.bmp", macro.macro.SmallImage);
            Assert.Equal(16, cs.getLooseImage("circle.bmp").Height);

            Assert.True(cs.SaveAs(PathOf("img.cuix")));
            var back = new CustomizationSection(PathOf("img.cuix"));

            Assert.Equal("circle.bmp", back.FindMenuMacro("ID_Circle").macro.SmallImage);
            Bitmap image = back.getLooseImage("circle.bmp");
            Assert.Equal(16, image.Width);
            Assert.Equal(Color.Red.ToArgb(), image.GetPixel(3, 4).ToArgb());
            Assert.Equal(new[] { "circle.bmp" }, back.FindImages().Cast<string>());
        }

        [Fact]
        public void LispFileListChangesAreWrittenByALaterSave()
        {
            var cs = new CustomizationSection { MenuGroupName = "LSP" };
            cs.MenuGroup.LspFiles.Add("a.lsp");
            cs.MenuGroup.LspFiles.Add("b.lsp");
            Assert.True(cs.SaveAs(PathOf("lsp.cuix")));

            var opened = new CustomizationSection(PathOf("lsp.cuix"));
            // Putting c.lsp first and dropping a.lsp should leave c.lsp, b.lsp, and Save without a
            // path writes to the file the section was opened from.
            opened.MenuGroup.LspFiles.Insert(0, "c.lsp");
            opened.MenuGroup.LspFiles.Remove("a.lsp");
            Assert.True(opened.Save());

            var back = new CustomizationSection(PathOf("lsp.cuix"));
            Assert.Equal(new[] { "c.lsp", "b.lsp" }, back.MenuGroup.LspFiles.Cast<string>());
        }

        [Fact]
        public void ElementsAreLookedUpMovedAndClonedWithEachCloneAction()
        {
            var cs = new CustomizationSection { MenuGroupName = "EDIT" };
            var macro = new MenuMacro(new MacroGroup("User", cs.MenuGroup), "Arc", "^C^C_arc", "ID_Arc");
            var draw = new PopMenu("Draw", new System.Collections.Specialized.StringCollection { "POP1" }, null, cs.MenuGroup);
            var modify = new PopMenu("Modify", new System.Collections.Specialized.StringCollection { "POP2" }, null, cs.MenuGroup);
            var a = new PopMenuItem(macro, "A", draw, -1);
            var b = new PopMenuItem(macro, "B", draw, -1);
            var c = new PopMenuItem(macro, "C", modify, -1);
            // Moving a and b before c puts them ahead of c in modify, makes modify their parent
            // and leaves them findable by ID.
            cs.MoveItems(draw.PopMenuItems, modify.PopMenuItems, c, new ArrayList { a, b });
            Assert.Same(b, cs.LookupElement(b.ElementID));
            Assert.Same(modify, b.Parent);
            Assert.Equal(new[] { "A", "B", "C" }, modify.PopMenuItems.Cast<PopMenuItem>().Select(i => i.Name));
            // Moving a list that includes the target menu itself still yields draw, then modify.
            cs.MenuGroup.PopMenus.MoveItems(modify, new ArrayList { draw, modify });
            Assert.Equal(new[] { draw, modify }, cs.MenuGroup.PopMenus.Cast<PopMenu>());

            PopMenuCollection pops = cs.MenuGroup.PopMenus;
            var action = ContainerCloneAction.Check;
            // Check throws because the collection already has a menu named Modify.
            Assert.Throws<DuplicateContainerException>(() => pops.Clone(modify, null, ref action));
            action = ContainerCloneAction.Rename;
            // Rename inserts the copy before draw (index 0), renames it, gives it the next free
            // alias POP3 because POP1 and POP2 are taken, and copies all three items.
            PopMenu renamed = pops.Clone(modify, draw, ref action);
            Assert.Equal(0, pops.IndexOf(renamed));
            Assert.NotEqual("Modify", renamed.Name);
            Assert.Equal("POP3", renamed.PopAlias);
            Assert.Equal(3, renamed.PopMenuItems.Count);

            var other = new CustomizationSection { MenuGroupName = "OTHER" };
            var erase = new MenuMacro(new MacroGroup("User", other.MenuGroup), "Erase", "^C^C_erase", "ID_Erase");
            var foreign = new PopMenu("Modify", null, null, other.MenuGroup);
            new PopMenuItem(erase, null, foreign, -1);
            action = ContainerCloneAction.Replace;
            // Replace returns the existing Modify menu with its items swapped for the foreign
            // menu's single item, and it clones the Erase macro into cs so that the macro belongs
            // to cs.
            Assert.Same(modify, pops.Clone(foreign, null, ref action));
            var item = (PopMenuItem)Assert.Single(modify.PopMenuItems.Cast<PopMenuItemBase>());
            Assert.Equal("^C^C_erase", item.MenuMacroReference.macro.Command);
            Assert.Same(cs, item.MenuMacroReference.CustomizationSection);
        }
    }
}
