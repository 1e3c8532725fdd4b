/*
 * Checks that ribbon customization data survives a save and a fresh read through
 * CustomizationSection. One test builds a ribbon in memory: a tab, a panel whose row holds each
 * ribbon item kind, and a tab selector cloned from a small hand-written .cui. It saves the ribbon
 * as .cuix under a German culture, reads it back and compares each property it set. The other test
 * opens a sample .cui copied beside the test assembly and walks from tab to panel reference,
 * panel, row, button and macro. Working file paths come from PathOf on the base class.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using EvnoTec.ZaldeLix.Customization;
using Xunit;

namespace EvnoTec.Tests
{
    public class ReaderRoundTripTests : HostedTest
    {
        [Fact]
        public void EveryRibbonElementAndATabSelectorComeBackFromACuix()
        {
            // The hand-written .cui holds one selector with rule SELECTED and a single tab "OLD".
            // It serves only as the template cloned below.
            File.WriteAllText(PathOf("sel.cui"), "<CustSection><FileVersion MajorVersion=\"0\" MinorVersion=\"6\" IncrementalVersion=\"1\" UserVersion=\"1\" />" +
                "<MenuGroup Name=\"SEL\"><MenuRoot><RibbonRoot><RibbonTabSelectors><RibbonTabSelector UID=\"SEL_1\" Rule=\"SELECTED\" Tabs=\"OLD\" />" +
                "</RibbonTabSelectors></RibbonRoot></MenuRoot></MenuGroup></CustSection>");
            var cs = new CustomizationSection { MenuGroupName = "RIB" };
            // Buttons point to this macro by its ElementID, and the read-back reaches its command
            // string through MenuMacroReference.
            var macro = new MenuMacro(new MacroGroup("User", cs.MenuGroup), "Line", "^C^C_line", "ID_Line");
            RibbonRoot root = cs.MenuGroup.RibbonRoot;
            var panel = new RibbonPanelSource(root) { Name = "Draw" };
            root.RibbonPanelSources.Add(panel);
            // The launcher command is compared on panel2 after reading.
            panel.DialogBoxLauncher.CommandID = "OPTIONS";
            var row = new RibbonRow(panel);
            var split = new RibbonSplitButton(row) { Text = "Split", Behavior = RibbonSplitButtonBehavior.SplitNoFollow, ListStyle = RibbonSplitButtonListStyle.Descriptive, ButtonStyle = RibbonButtonStyle.SmallWithoutText,
                KeyTip = "SP", Grouping = true, Description = "Splits", TooltipTitle = "Split tip", SmallImage = "split.bmp" };
            split.Command.CommandID = "SPLITCMD";
            split.Items.Add(new RibbonCommandButton(split) { Text = "Inner", MacroID = macro.ElementID });
            // The row panel holds one nested empty row, which is read back with Assert.Single.
            var rowPanel = new RibbonRowPanel(row) { ResizeStyle = RibbonRowPanelResizeStyle.NeverWrap, ResizePriority = 7, TopJustify = false };
            rowPanel.Items.Add(new RibbonRow(rowPanel));
            // The three sizes are all different, so a mix-up between them on write or read would
            // fail the tuple comparison on fold2.
            var fold = new RibbonFoldPanel(row) { ResizeStyle = RibbonFoldPanelResizeStyle.DoNotResize, DefaultSize = RibbonFoldPanelItemSize.Small, MaximumSize = RibbonFoldPanelItemSize.Medium, MinimumSize = RibbonFoldPanelItemSize.Large };
            fold.Items.Add(new RibbonToggleButton(fold) { Text = "Folded" });
            // The order of this array is the order asserted by type on the read-back row. The
            // later casts use fixed indexes items[0] to items[8], so reordering or inserting items
            // means updating both.
            foreach (RibbonItem item in new RibbonItem[] {
                new RibbonCommandButton(row) { Text = "Line", MacroID = macro.ElementID, ButtonStyle = RibbonButtonStyle.LargeWithHorizontalText },
                split, new RibbonToggleButton(row) { Text = "Ortho", ButtonStyle = RibbonButtonStyle.SmallWithText },
                new RibbonSeparator(row) { SeparatorStyle = RibbonSeparatorStyle.Spacer },
                new RibbonControl(row) { Id = "Layers", MinWidth = 60.5, MaxWidth = 120, KeyTip = "LY", LargeImage = "layers.png" },
                new RibbonDataBoundDropDown(row) { Id = "Styles", Text = "Style", KeyTip = "ST", ListStyle = RibbonSplitButtonListStyle.Icon, ButtonStyle = RibbonButtonStyle.LargeWithoutText },
                new RibbonGalleryControl(row) { Id = "Blocks", DisplayMode = GalleryDisplayMode.ComboBox }, rowPanel, fold })
                row.Items.Add(item);
            panel.Items.Add(row);
            // The break is the panel's second item, which the read-back checks at index 1.
            panel.Items.Add(new RibbonPanelBreak());
            var tab = new RibbonTabSource(root) { Name = "Home", KeyTip = "H", DefaultDisplay = DefaultDisplay.DoNotAddToWorkspace, WorkspaceBehavior = TabWorkspaceBehavior.MergeTabOnly, DisplayType = ContextualTabDisplayType.FullWithoutFocus };
            root.RibbonTabSources.Add(tab);
            // The tab refers to the panel only by ElementID. After reading, the panel is found
            // again through FindPanel with that id.
            tab.Items.Add(new RibbonPanelSourceReference { PanelId = panel.ElementID, ResizeStyle = RibbonPanelResizeStyle.CollapseLast });
            // The cloned selector is the one expected as the single selector after reading. Its
            // tab list and rule are then rewritten, so selector2.Tabs must hold only the new tab's
            // id.
            RibbonTabSelector selector = root.RibbonTabSelectors.Clone(new CustomizationSection(PathOf("sel.cui")).MenuGroup.RibbonRoot.RibbonTabSelectors[0], null);
            selector.Remove("OLD");
            selector.Append(tab.ElementID);
            selector.Rule = "$(if,$(eq,$(getvar,cmdactive),1),1,0)";
            RibbonRoot root2;
            // Only the save and the first read run under de-DE. The finally block sets
            // InvariantCulture rather than the previous culture, so everything after this runs
            // invariant even when saving throws.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // SaveAs reports success as a bool.
                Assert.True(cs.SaveAs(PathOf("ribbon.cuix")));
                root2 = new CustomizationSection(PathOf("ribbon.cuix")).MenuGroup.RibbonRoot;
            }
            finally
            {
                CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            }
            RibbonTabSource tab2 = root2.FindTab(tab.ElementID);
            Assert.Equal(("H", DefaultDisplay.DoNotAddToWorkspace, TabWorkspaceBehavior.MergeTabOnly, ContextualTabDisplayType.FullWithoutFocus), (tab2.KeyTip, tab2.DefaultDisplay, tab2.WorkspaceBehavior, tab2.DisplayType));
            RibbonPanelSourceReference ref2 = tab2.Items[0];
            Assert.Equal(RibbonPanelResizeStyle.CollapseLast, ref2.ResizeStyle);
            // The converter maps the enum value to its resource key, here "IDS_CollapseLast".
            Assert.Equal("IDS_CollapseLast", new EnumDescConverter(typeof(RibbonPanelResizeStyle)).ConvertToString(ref2.ResizeStyle));
            RibbonPanelSource panel2 = root2.FindPanel(ref2.PanelId);
            Assert.Equal("OPTIONS", panel2.DialogBoxLauncher.CommandID);
            Assert.IsType<RibbonPanelBreak>(panel2.Items[1]);
            // Items is cast to RibbonItem so the element types can be compared in order.
            var items = ((RibbonRow)panel2.Items[0]).Items.Cast<RibbonItem>().ToArray();
            Assert.Equal(new[] { typeof(RibbonCommandButton), typeof(RibbonSplitButton), typeof(RibbonToggleButton), typeof(RibbonSeparator), typeof(RibbonControl),
                typeof(RibbonDataBoundDropDown), typeof(RibbonGalleryControl), typeof(RibbonRowPanel), typeof(RibbonFoldPanel) }, items.Select(i => i.GetType()));
            var button2 = (RibbonCommandButton)items[0];
            // The macro command is reached through the button's MenuMacroReference, which shows
            // that the MacroID link was restored on read.
            Assert.Equal(("Line", RibbonButtonStyle.LargeWithHorizontalText, "^C^C_line"), (button2.Text, button2.ButtonStyle, button2.MenuMacroReference.macro.Command));
            var split2 = (RibbonSplitButton)items[1];
            Assert.Equal(("Split", RibbonSplitButtonBehavior.SplitNoFollow, RibbonSplitButtonListStyle.Descriptive, RibbonButtonStyle.SmallWithoutText), (split2.Text, split2.Behavior, split2.ListStyle, split2.ButtonStyle));
            Assert.Equal(("SP", true, "Splits", "Split tip", "split.bmp", "SPLITCMD"), (split2.KeyTip, split2.Grouping, split2.Description, split2.TooltipTitle, split2.SmallImage, split2.Command.CommandID));
            Assert.Equal("Inner", Assert.IsType<RibbonCommandButton>(Assert.Single(split2.Items.Cast<RibbonItem>())).Text);
            Assert.Equal(("Ortho", RibbonButtonStyle.SmallWithText), (items[2].Text, ((RibbonToggleButton)items[2]).ButtonStyle));
            Assert.Equal(RibbonSeparatorStyle.Spacer, ((RibbonSeparator)items[3]).SeparatorStyle);
            var control2 = (RibbonControl)items[4];
            Assert.Equal(("Layers", 60.5, 120.0, "LY", "layers.png"), (control2.Id, control2.MinWidth, control2.MaxWidth, control2.KeyTip, control2.LargeImage));
            // This second, separate read runs after the culture is back to invariant. It must give
            // the same 60.5 as the read made under de-DE.
            RibbonRow rowReadElsewhere = (RibbonRow)new CustomizationSection(PathOf("ribbon.cuix")).MenuGroup.RibbonRoot.FindPanel(ref2.PanelId).Items[0];
            Assert.Equal(60.5, ((RibbonControl)rowReadElsewhere.Items[4]).MinWidth);
            var dropDown2 = (RibbonDataBoundDropDown)items[5];
            Assert.Equal(("Styles", "Style", "ST", RibbonSplitButtonListStyle.Icon, RibbonButtonStyle.LargeWithoutText), (dropDown2.Id, dropDown2.Text, dropDown2.KeyTip, dropDown2.ListStyle, dropDown2.ButtonStyle));
            Assert.Equal(("Blocks", GalleryDisplayMode.ComboBox), (items[6].Id, ((RibbonGalleryControl)items[6]).DisplayMode));
            var rowPanel2 = (RibbonRowPanel)items[7];
            Assert.Equal((RibbonRowPanelResizeStyle.NeverWrap, 7, false), (rowPanel2.ResizeStyle, rowPanel2.ResizePriority, rowPanel2.TopJustify));
            Assert.IsType<RibbonRow>(Assert.Single(rowPanel2.Items.Cast<RibbonItem>()));
            var fold2 = (RibbonFoldPanel)items[8];
            Assert.Equal((RibbonFoldPanelResizeStyle.DoNotResize, RibbonFoldPanelItemSize.Small, RibbonFoldPanelItemSize.Medium, RibbonFoldPanelItemSize.Large),
                (fold2.ResizeStyle, fold2.DefaultSize, fold2.MaximumSize, fold2.MinimumSize));
            Assert.Equal("Folded", Assert.IsType<RibbonToggleButton>(Assert.Single(fold2.Items.Cast<RibbonItem>())).Text);
            // Exactly one selector is expected in the read-back root.
            RibbonTabSelector selector2 = Assert.Single(root2.RibbonTabSelectors.Cast<RibbonTabSelector>());
            // The rule is an expression string with nested parentheses and commas, and it must
            // come back unchanged.
            Assert.Equal(selector.Rule, selector2.Rule);
            Assert.Equal(new[] { tab.ElementID }, selector2.Tabs);
        }

        /// <summary>
        /// Reads a fixed sample file instead of one written by the test, so it checks the reader
        /// alone.
        /// </summary>
        [Fact]
        public void TheSampleCuiOpensWithItsRibbonTabPanelRowAndButton()
        {
            // The sample is loaded from data/sample.cui under the application base directory, so
            // the file must be copied to the test output.
            var cs = new CustomizationSection(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "data", "sample.cui"));

            RibbonRoot root = cs.MenuGroup.RibbonRoot;
            // The tab is found by its alias; its ElementID and name are then checked separately.
            RibbonTabSource tab = root.FindTabWithAlias("ID_TabSample");
            Assert.Equal(("RBNU_TAB_0001", "Sample"), (tab.ElementID, tab.Name));
            // The tab must hold exactly one panel reference, and its PanelId leads to the panel.
            RibbonPanelSource panel = root.FindPanel(Assert.Single(tab.Items.Cast<RibbonPanelSourceReference>()).PanelId);
            Assert.Equal(("RBNU_PNL_0001", "Sample"), (panel.ElementID, panel.Name));
            // Panel, row and button each must have exactly one child, so any extra item in the
            // sample fails here.
            var row = Assert.IsType<RibbonRow>(Assert.Single(panel.Items.Cast<RibbonItem>()));
            var button = Assert.IsType<RibbonCommandButton>(Assert.Single(row.Items.Cast<RibbonItem>()));
            Assert.Equal(("Line", RibbonButtonStyle.LargeWithText), (button.Text, button.ButtonStyle));
            Assert.Equal("^C^C_line", button.MenuMacroReference.macro.Command);
        }
    }
}
